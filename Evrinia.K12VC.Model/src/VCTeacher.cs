/*
 * Defines serializable ORM entities for scheduling teacher meetings within a solution: a schedule
 * row that links a grade lesson and a lesson to a time string, a meeting row, a meeting-teacher
 * link row, and a meeting subclass that also carries time and member lists. Each of the three
 * mapped classes is tagged with its table name and the "F" field prefix, marks AutoId with OrmPK,
 * and declares SolutionId with Index = true. Every class offers a Clone built on MemberwiseClone.
 * The subclass also copies its two lists, so a clone can be edited apart from the original.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    #region 会议安排表
    /// <summary>
    /// 会议安排
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCPreSchedule", FieldDefaultPrefix = "F")]
    public class EnVCPreSchedule : ISlnEntity
    {
        private long fAutoId;
        /// <summary>
        /// 自动ID
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }
        /// <summary>
        /// Index = true marks this column for indexing. The field starts at 0 until a caller
        /// assigns a solution.
        /// </summary>
        private Int64 fSolutionId = 0;
        [OrmValue(Index = true)]
        public Int64 SolutionId
        {
            get { return fSolutionId; }
            set { fSolutionId = value; }
        }

        private long fGradeLessonId;

        /// <summary>
        /// 年级课程ID
        /// </summary>
        [OrmValue()]
        public long GradeLessonId
        {
            get { return fGradeLessonId; }
            set { fGradeLessonId = value; }
        }

        private long fLessonId;

        [OrmValue()]
        public long LessonId
        {
            get { return fLessonId; }
            set { fLessonId = value; }
        }

        /// <summary>
        /// Held as one raw string. This class does no parsing or validation of its contents, so
        /// null and empty are both possible.
        /// </summary>
        private string fActTimeList;

        /// <summary>
        /// 时间字符串
        /// </summary>
        [OrmValue()]
        public string ActTimeList
        {
            get { return fActTimeList; }
            set { fActTimeList = value; }
        }

        /// <summary>
        /// Shallow copy. Every field here is a value type or an immutable string, so changing the
        /// clone never touches the original. The as-cast cannot yield null, because MemberwiseClone
        /// keeps the runtime type, which is at least EnVCPreSchedule.
        /// </summary>
        public EnVCPreSchedule Clone()
        {
            return this.MemberwiseClone() as EnVCPreSchedule;
        }
    }
    #endregion
    #region 课题页的会议模型定义

    /// <summary>
    /// 会议
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCMeeting", FieldDefaultPrefix = "F")]
    public class EnVCMeeting : IRootEntity, ISlnEntity
    {
        private long fAutoId;

        /// <summary>
        /// 会议Id
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }
        private Int64 fSolutionId = 0;

        [OrmValue(Index = true)]
        public Int64 SolutionId
        {
            get { return fSolutionId; }
            set { fSolutionId = value; }
        }
        /// <summary>
        /// A nullable string that starts as null. Unlike the long ids in this class it has no zero
        /// default, and it is declared with Index = true.
        /// </summary>
        private string fOutAppId = null;

        [OrmValue(Index = true)]
        public string OutAppId
        {
            get { return fOutAppId; }
            set { fOutAppId = value; }
        }

        /// <summary>
        /// OrmJoinKey points this id at EnPFUser. OwnerName names this property as its join key, so
        /// the two must stay in step.
        /// </summary>
        private long fOwnerId;
        /// <summary>
        /// 主持人Id
        /// </summary>
        [OrmJoinKey(JoinToEntity = typeof(EnPFUser))]
        public long OwnerId
        {
            get { return fOwnerId; }
            set { fOwnerId = value; }
        }

        /// <summary>
        /// The attribute reads UserName from the EnPFUser joined through OwnerId. The setter still
        /// lets code assign a value in memory.
        /// </summary>
        private string fOwnerName;

        /// <summary>
        /// 主持人名称
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "OwnerId", JoinToPropertyName = "UserName")]
        public string OwnerName
        {
            get { return fOwnerName; }
            set { fOwnerName = value; }
        }

        private string fName;

        /// <summary>
        /// 会议名称
        /// </summary>
        [OrmValue()]
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }

        /// <summary>
        /// Kept as a single text column. Nothing in this class splits it or checks the
        /// comma-separated format its summary describes.
        /// </summary>
        private string fSequence;

        /// <summary>
        /// 天序号字符串(各天序号由英文逗号分隔)
        /// </summary>
        [OrmValue()]
        public string Sequence
        {
            get { return fSequence; }
            set { fSequence = value; }
        }

        /// <summary>
        /// 会议类型文本(固定)
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText
        {
            // Getter only, with no Orm attribute, so it has no backing field. It returns the same
            // text for every meeting and feeds the grid column titled by GridBindColumn.
            get
            {
                return "教师活动";
            }
        }

        private long fClassroomId;
        /// <summary>
        /// 教室Id
        /// </summary>
        [OrmValue()]
        public long ClassroomId
        {
            get { return fClassroomId; }
            set { fClassroomId = value; }
        }
        /// <summary>
        /// A plain bool column that defaults to false until set.
        /// </summary>
        private bool fIsInvalidAtSltAndOutput;
        /// <summary>
        /// 选择和输出时是否无效
        /// </summary>
        [OrmValue()]
        public bool IsInvalidAtSltAndOutput
        {
            get { return fIsInvalidAtSltAndOutput; }
            set { fIsInvalidAtSltAndOutput = value; }
        }
        private string fRemark;
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue()]
        public string Remark
        {
            get { return fRemark; }
            set { fRemark = value; }
        }

        /// <summary>
        /// Called through an EnVCMeeting reference on an EnVCMeetingEx, this method runs instead of
        /// the hiding one. It returns an EnVCMeetingEx whose lists are shared with the original.
        /// </summary>
        public EnVCMeeting Clone()
        {
            return this.MemberwiseClone() as EnVCMeeting;
        }
    }
    /// <summary>
    /// Extends a meeting with two lists that carry no Orm attributes, unlike the base columns.
    /// </summary>
    [Serializable]
    public class EnVCMeetingEx : EnVCMeeting
    {
        /// <summary>
        /// All fields keep their defaults here, so ExTimes and ExMembeies stay null.
        /// </summary>
        public EnVCMeetingEx()
        {
        }

        public EnVCMeetingEx(EnVCMeeting value)
        {
            // Everything this instance takes from value comes through this CopyProperty call. The
            // constructor assigns neither list, so both stay null afterwards.
            value.CopyProperty<EnVCMeeting, EnVCMeetingEx>(this, "Times", "Membeies");
        }

        /// <summary>
        /// Null until assigned, and Clone keeps a null list as null.
        /// </summary>
        private List<VcTime> fExTimes;

        /// <summary>
        /// 额外属性:会议时间(预定)
        /// </summary>
        public List<VcTime> ExTimes
        {
            get { return fExTimes; }
            set { fExTimes = value; }
        }

        private List<long> fExMembeies;

        /// <summary>
        /// 额外属性:参加会议的教师
        /// </summary>
        public List<long> ExMembeies
        {
            get { return fExMembeies; }
            set { fExMembeies = value; }
        }
        public new EnVCMeetingEx Clone()
        {
            // The new modifier hides the base Clone only when the static type is EnVCMeetingEx.
            // MemberwiseClone first copies the list references, which the next steps replace.
            EnVCMeetingEx tempMeeting = this.MemberwiseClone() as EnVCMeetingEx;
            // The null checks matter because the List<T> copy constructor throws
            // ArgumentNullException on null. A list that is null on the original stays null on the
            // clone.
            if (this.ExTimes!=null)
                tempMeeting.ExTimes = new List<VcTime>(this.ExTimes);
            if (this.ExMembeies!=null)
                tempMeeting.ExMembeies = new List<long>(this.ExMembeies);
            return tempMeeting;
        }
    }

    /// <summary>
    /// 会议-教师
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCMeetingTeacher", FieldDefaultPrefix = "F")]
    public class EnVCMeetingTeacher : ISlnEntity
    {
        /// <summary>
        /// The explicit 0 matches the default for long. The property is typed Int64, which is the
        /// same type.
        /// </summary>
        private long fAutoId = 0;
        /// <summary>
        /// 自动Id
        /// </summary>
        [OrmPK]
        public Int64 AutoId
        {
            get { return fAutoId; }
            set { fAutoId = value; }
        }

        private long fSolutionId;
        /// <summary>
        /// 课题页Id
        /// </summary>
        [OrmValue(Index = true)]
        public long SolutionId
        {
            get { return fSolutionId; }
            set { fSolutionId = value; }
        }

        /// <summary>
        /// A plain OrmValue rather than an OrmJoinKey like OwnerId, so these attributes declare no
        /// join to a meeting row.
        /// </summary>
        private long fMeetingId;

        /// <summary>
        /// 会议Id
        /// </summary>
        [OrmValue()]
        public long MeetingId
        {
            get { return fMeetingId; }
            set { fMeetingId = value; }
        }
        private long fTeacherId;

        /// <summary>
        /// 教师Id
        /// </summary>
        [OrmValue()]
        public long TeacherId
        {
            get { return fTeacherId; }
            set { fTeacherId = value; }
        }

        /// <summary>
        /// All fields are long, so this shallow copy is fully independent of the original.
        /// </summary>
        public EnVCMeetingTeacher Clone()
        {
            return this.MemberwiseClone() as EnVCMeetingTeacher;
        }
    }
    #endregion
}
