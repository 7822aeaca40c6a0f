// 替身服务器：VC 各服务（排课方案管理、选课管理）的实现
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using ExGZip = TorsaRen.Extend.ExGZip;
using Evrinia.K12VC.WSAdapter.SolutionMngRef;
using Evrinia.K12VC.WSAdapter.XKMngRef;
using Snapshot = System.Collections.Generic.KeyValuePair<Evrinia.K12VC.WSAdapter.SolutionMngRef.DtSolutionSnapshot, byte[]>;
using KeyTextOfBoolean = Evrinia.K12VC.WSAdapter.SolutionMngRef.KeyTextOfBoolean;
using ModelTransient = Evrinia.K12VC.Model.DtScheduleTransient;

namespace Evrinia.StandIn
{
    public abstract class VCServiceBase : ServiceBase
    {
        /// <summary>本校的方案</summary>
        internal EnVCSolution Sln(long id)
        {
            long customer = Me.Customer.AutoId;
            return Data.Solutions.Find(x => x.AutoId == id && x.CustomerId == customer) ?? throw new Exception("方案不存在");
        }

        internal bool NameUsed(long customerId, string name, long exceptId)
        {
            return Data.Solutions.Exists(x => x.CustomerId == customerId && x.Name == name && x.AutoId != exceptId);
        }
    }

    public class SolutionMngService : VCServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new VCSolutionMngSvc(); } }

        static KeyTextOfBoolean Result(bool ok, string text = null) { return new KeyTextOfBoolean { Key = ok, Text = text }; }

        public KeyTextOfEnVCSolution AddSolution(EnVCSolution value)
        {
            var me = Me;
            string err = string.IsNullOrWhiteSpace(value.Name) ? "方案名称不能为空" : NameUsed(me.Customer.AutoId, value.Name, 0) ? "方案<" + value.Name + ">已存在" : null;
            if (err != null)
                return new KeyTextOfEnVCSolution { Text = err };
            value.AutoId = value.SolutionId = Data.NewId();
            value.CustomerId = me.Customer.AutoId;
            value.OwnerId = me.User.AutoId;
            value.TimeOfCreate = value.TimeOfLastOpen = value.TimeOfLastSave = DateTime.Now;
            if (value.SolutionState == SolutionState.Invalid)
                value.SolutionState = SolutionState.AtDesign;
            Data.Solutions.Add(value);
            return new KeyTextOfEnVCSolution { Key = value };
        }

        public KeyTextOfBoolean DeleteSolution(EnVCSolution value)
        {
            EnVCSolution s = Sln(value.AutoId);
            Data.Solutions.Remove(s);
            Data.SolutionCfgs.RemoveAll(x => x.SolutionId == s.AutoId);
            Data.Snapshots.RemoveAll(x => x.Key.SolutionId == s.AutoId);
            Data.Lessons.RemoveAll(x => x.SolutionId == s.AutoId);
            foreach (var g in Data.Groups.Where(x => x.SolutionId == s.AutoId))
                Data.GroupStudents.Remove(g.AutoId);
            Data.Groups.RemoveAll(x => x.SolutionId == s.AutoId);
            return Result(true);
        }

        public KeyTextOfBoolean ModifySolution(EnVCSolution value)
        {
            EnVCSolution s = Sln(value.AutoId);
            if (string.IsNullOrWhiteSpace(value.Name) || NameUsed(s.CustomerId, value.Name, s.AutoId))
                return Result(false, "方案名称为空或已被使用");
            value.CustomerId = s.CustomerId;
            value.OwnerId = s.OwnerId;
            value.SolutionId = s.SolutionId;
            value.TimeOfCreate = s.TimeOfCreate;
            Data.Solutions[Data.Solutions.IndexOf(s)] = value;
            return Result(true);
        }

        /// <summary>方案中的文本（名称、序号、配置值），去掉多余空白后不重复地列出</summary>
        public KeyTextOfListOfString CleanUpSolution(EnVCSolution value)
        {
            EnVCSolution s = Sln(value.AutoId);
            var texts = new[] { s.Name, s.Sequence }.Concat(Data.SolutionCfgs.Where(x => x.SolutionId == s.AutoId).Select(x => x.StringValue))
                .Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => Regex.Replace(x.Trim(), @"\s+", " ")).Distinct();
            return new KeyTextOfListOfString { Key = texts.ToArray() };
        }

        public EnVCSolution GetSolution(long id)
        {
            long customer = Me.Customer.AutoId;
            return Data.Solutions.Find(x => x.AutoId == id && x.CustomerId == customer);
        }

        public EnVCSolution[] QuerySolution(string where)
        {
            long customer = Me.Customer.AutoId;
            return CustomerAndUserMngService.Filter(Data.Solutions.Where(x => x.CustomerId == customer), where).ToArray();
        }

        public EnVCSolutionCfg[] GetSolutionCfgs(EnVCSolution solution)
        {
            EnVCSolution s = Sln(solution.AutoId);
            return Data.SolutionCfgs.Where(x => x.SolutionId == s.AutoId).ToArray();
        }

        /// <summary>按键保存：已有的键改值，新键加入</summary>
        public KeyTextOfBoolean SetSolutionCfgs(EnVCSolution solution, EnVCSolutionCfg[] values)
        {
            EnVCSolution s = Sln(solution.AutoId);
            foreach (EnVCSolutionCfg v in values ?? new EnVCSolutionCfg[0])
            {
                Data.SolutionCfgs.RemoveAll(x => x.SolutionId == s.AutoId && x.Key == v.Key);
                v.AutoId = Data.NewId();
                v.SolutionId = s.AutoId;
                Data.SolutionCfgs.Add(v);
            }
            return Result(true);
        }

        EnVCSolution CopySolution(EnVCSolution src, long customerId, long ownerId, string name)
        {
            var copy = Cv.Convert<EnVCSolution, EnVCSolution>(src);
            copy.AutoId = copy.SolutionId = Data.NewId();
            copy.CustomerId = customerId;
            copy.OwnerId = ownerId;
            copy.Name = name;
            copy.TimeOfCreate = copy.TimeOfLastOpen = copy.TimeOfLastSave = DateTime.Now;
            Data.Solutions.Add(copy);
            foreach (var cfg in Data.SolutionCfgs.Where(x => x.SolutionId == src.AutoId).ToList())
                Data.SolutionCfgs.Add(new EnVCSolutionCfg { AutoId = Data.NewId(), SolutionId = copy.AutoId, Key = cfg.Key, StringValue = cfg.StringValue, Int32Value = cfg.Int32Value });
            return copy;
        }

        void AddSnapshot(long solutionId, string description, bool isRollbackLog, byte[] transient, int count)
        {
            Data.Snapshots.Add(new Snapshot(new DtSolutionSnapshot
            {
                AutoId = Data.NewId(), SolutionId = solutionId, SnapshotTime = DateTime.Now, Description = description,
                IsLogOfRollback = isRollbackLog, CountOfActModified = count
            }, transient));
        }

        public WSDoChargeOPResultOfEnVCSolution CloneSolution5(EnVCSolution value, string newName, DtScheduleTransient transient)
        {
            if (!Paid)
                return new WSDoChargeOPResultOfEnVCSolution { Infomation = UnpaidInfo, FailToUrl = PayUrl("CloneSolution") };
            EnVCSolution s = Sln(value.AutoId);
            if (string.IsNullOrWhiteSpace(newName) || NameUsed(s.CustomerId, newName, 0))
                return new WSDoChargeOPResultOfEnVCSolution { Infomation = "新方案名称为空或已被使用" };
            EnVCSolution copy = CopySolution(s, s.CustomerId, Me.User.AutoId, newName);
            if (transient != null)
                AddSnapshot(copy.AutoId, "克隆自<" + s.Name + ">", false, ExGZip.SerializerObject(Cv.Convert<DtScheduleTransient, ModelTransient>(transient)), transient.LessonActList?.Length ?? 0);
            return new WSDoChargeOPResultOfEnVCSolution { IsSuccessful = true, Data = copy };
        }

        public WSDoChargeOPResultOfBoolean DeliverSolution5(EnVCSolution solution, DtOtherCustomerInfo deliverTo)
        {
            if (!Paid)
                return new WSDoChargeOPResultOfBoolean { Infomation = UnpaidInfo, FailToUrl = PayUrl("DeliverSolution") };
            EnVCSolution s = Sln(solution.AutoId);
            var target = Data.Customers.Find(x => x.AutoId == deliverTo.AutoId);
            if (target == null)
                return new WSDoChargeOPResultOfBoolean { Infomation = "接收方案的学校不存在" };
            string name = s.Name;
            for (int i = 2; NameUsed(target.AutoId, name, 0); i++)
                name = s.Name + "(" + i + ")";
            CopySolution(s, target.AutoId, 0, name);
            return new WSDoChargeOPResultOfBoolean { IsSuccessful = true, Data = true };
        }

        /// <summary>保存课表：压缩的 DtScheduleTransient 存为一个快照</summary>
        public WSDoChargeOPResultOfBoolean SaveSchedule_GZip(EnVCSolution solution, string description, byte[] value)
        {
            if (!Paid)
                return new WSDoChargeOPResultOfBoolean { Infomation = UnpaidInfo, FailToUrl = PayUrl("SaveSchedule") };
            EnVCSolution s = Sln(solution.AutoId);
            var transient = (ModelTransient)ExGZip.DeserializeObject(value);
            AddSnapshot(s.AutoId, description, false, value, transient.LessonActList?.Count ?? 0);
            s.TimeOfLastSave = DateTime.Now;
            s.SolutionVersion++;
            return new WSDoChargeOPResultOfBoolean { IsSuccessful = true, Data = true };
        }

        public DtSolutionSnapshot[] QuerySnapshot(EnVCSolution solution, int count)
        {
            EnVCSolution s = Sln(solution.AutoId);
            var list = Data.Snapshots.Where(x => x.Key.SolutionId == s.AutoId).Select(x => x.Key).OrderByDescending(x => x.AutoId);
            return (count > 0 ? list.Take(count) : list).ToArray();
        }

        public DtScheduleTransient GetRollbackTransient(DtSolutionSnapshot log)
        {
            EnVCSolution s = Sln(log.SolutionId);
            Snapshot snap = Data.Snapshots.Find(x => x.Key.AutoId == log.AutoId && x.Key.SolutionId == s.AutoId);
            if (snap.Value == null)
                return null;
            return Cv.Convert<ModelTransient, DtScheduleTransient>((ModelTransient)ExGZip.DeserializeObject(snap.Value));
        }

        public void WriteRollbackLog(DtSolutionSnapshot snapshot)
        {
            EnVCSolution s = Sln(snapshot.SolutionId);
            AddSnapshot(s.AutoId, "回退到 " + snapshot.SnapshotTime.ToString("yyyy-MM-dd HH:mm:ss") + " " + snapshot.Description, true, null, snapshot.CountOfActModified);
        }

        public void ClearSnapshot(EnVCSolution solution)
        {
            EnVCSolution s = Sln(solution.AutoId);
            Data.Snapshots.RemoveAll(x => x.Key.SolutionId == s.AutoId);
        }
    }

    public class XKMngService : VCServiceBase
    {
        internal override SoapHttpClientProtocol Proxy { get { return new XKMngSvc(); } }

        static Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean Result(bool ok, string text = null)
        {
            return new Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean { Key = ok, Text = text };
        }

        EnXK_Group Group(long id)
        {
            EnXK_Group g = Data.Groups.Find(x => x.AutoId == id) ?? throw new Exception("班级不存在");
            Sln(g.SolutionId);
            return g;
        }

        EnXK_Lesson Lesson(long id)
        {
            EnXK_Lesson l = Data.Lessons.Find(x => x.AutoId == id) ?? throw new Exception("课程不存在");
            Sln(l.SolutionId);
            return l;
        }

        List<EnXK_Student> Students(long groupId)
        {
            List<EnXK_Student> list;
            if (!Data.GroupStudents.TryGetValue(groupId, out list))
                Data.GroupStudents[groupId] = list = new List<EnXK_Student>();
            return list;
        }

        string CheckGroupName(EnXK_Group value)
        {
            return string.IsNullOrWhiteSpace(value.Name) ? "班级名称不能为空"
                : Data.Groups.Exists(x => x.SolutionId == value.SolutionId && x.Name == value.Name && x.AutoId != value.AutoId) ? "班级<" + value.Name + ">已存在" : null;
        }

        public EnXK_Group[] GroupList(long solutionId)
        {
            Sln(solutionId);
            var list = Data.Groups.Where(x => x.SolutionId == solutionId).ToArray();
            foreach (var g in list)
                g.ExStudentCount = Students(g.AutoId).Count;
            return list;
        }

        public EnXK_Lesson[] LessonList(long solutionId)
        {
            Sln(solutionId);
            return Data.Lessons.Where(x => x.SolutionId == solutionId).ToArray();
        }

        /// <summary>班级中每个学生选上该班的每门课</summary>
        public EnXK_StudentLesson[] ListStudentLesson(long solutionId, long groupId)
        {
            EnXK_Group g = Group(groupId);
            int id = 0;
            return (from l in Data.Lessons.Where(x => x.SolutionId == solutionId && x.GroupId == g.AutoId)
                    from s in Students(g.AutoId)
                    select new EnXK_StudentLesson
                    {
                        AutoId = ++id, SolutionId = solutionId, GroupId = g.AutoId, StudentId = s.AutoId, SubjectId = l.SubjectId,
                        LessonKind = l.LessonKind, ActCount = l.ActCount, LessonId = l.AutoId
                    }).ToArray();
        }

        public KeyTextOfEnXK_Group GroupAdd(EnXK_Group value)
        {
            Sln(value.SolutionId);
            value.AutoId = 0;
            string err = CheckGroupName(value);
            if (err == null)
            {
                value.AutoId = Data.NewId();
                Data.Groups.Add(value);
            }
            return new KeyTextOfEnXK_Group { Key = err == null ? value : null, Text = err };
        }

        public Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean GroupDelete(EnXK_Group value)
        {
            EnXK_Group g = Group(value.AutoId);
            Data.Groups.Remove(g);
            Data.Lessons.RemoveAll(x => x.GroupId == g.AutoId);
            Data.GroupStudents.Remove(g.AutoId);
            return Result(true);
        }

        public Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean GroupModify(EnXK_Group value)
        {
            EnXK_Group g = Group(value.AutoId);
            value.SolutionId = g.SolutionId;
            string err = CheckGroupName(value);
            if (err == null)
            {
                g.Name = value.Name;
                g.Remark = value.Remark;
            }
            return Result(err == null, err);
        }

        public Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean SetGroupStudent(EnXK_Group group, EnXK_Student[] studentList, bool isAppend)
        {
            EnXK_Group g = Group(group.AutoId);
            List<EnXK_Student> list = Students(g.AutoId);
            if (!isAppend)
                list.Clear();
            foreach (EnXK_Student s in studentList ?? new EnXK_Student[0])
            {
                if (s.AutoId == 0) s.AutoId = Data.NewId();
                s.SolutionId = g.SolutionId;
                list.RemoveAll(x => x.AutoId == s.AutoId);
                list.Add(s);
            }
            return Result(true);
        }

        public KeyTextOfEnXK_Lesson LessonAdd(EnXK_Lesson value)
        {
            Sln(value.SolutionId);
            if (value.GroupId != 0 && !Data.Groups.Exists(x => x.AutoId == value.GroupId && x.SolutionId == value.SolutionId))
                return new KeyTextOfEnXK_Lesson { Text = "课程所属的班级不存在" };
            value.AutoId = Data.NewId();
            Data.Lessons.Add(value);
            return new KeyTextOfEnXK_Lesson { Key = value };
        }

        public Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean LessonDelete(EnXK_Lesson value)
        {
            Data.Lessons.Remove(Lesson(value.AutoId));
            return Result(true);
        }

        public Evrinia.K12VC.WSAdapter.XKMngRef.KeyTextOfBoolean LessonModify(EnXK_Lesson value)
        {
            EnXK_Lesson l = Lesson(value.AutoId);
            value.SolutionId = l.SolutionId;
            Data.Lessons[Data.Lessons.IndexOf(l)] = value;
            return Result(true);
        }

        public EnXK_Student[] ListStudentByGroup(EnXK_Group group)
        {
            return Students(Group(group.AutoId).AutoId).ToArray();
        }
    }
}
