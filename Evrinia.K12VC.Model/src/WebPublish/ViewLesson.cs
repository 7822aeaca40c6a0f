/*
 * Flattens one lesson record into display text for a grid. The constructor stores the lesson, and
 * SetText resolves its subject, class, teacher and classroom ids into names through a
 * DataProviderBaseData. Standard lessons use only the first id of each kind. Combined lessons join
 * every name found with ", " and skip any id that is not found. The text is computed once into
 * settable fields, so later changes to the lesson show only in a newly built instance. The
 * interface id and solution id are read live from the wrapped lesson.
 */
using TorsaRen.Extend;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model.WebPublish
{
    /// <summary>
    /// 展现排课课表事件课务内容的类
    /// </summary>
    public class ViewLesson : ISlnEntity
    {
        /// <summary>
        /// Separator for joined names in combined lessons; for example, classes 7A and 7B give "7A,
        /// 7B".
        /// </summary>
        public const string SplitOfSection = ", ";

        #region 字段成员

        private EnVCLesson _value;
        private string _combinedKindText;
        private string _lessonAlias;
        private string _subjectNames;
        private string _subjectShortNames;
        private string _subjectSequence;
        private int _lessonActCount;
        private int _dblLessonActCount;
        private string _squadNames;
        private string _squadShortNames;
        private string _teacherNames;
        private string _classroomNames;
        private string _resourceNames;
        private string _remark;

        #endregion

        #region 构造方法

        /// <summary>
        /// Leaves Value null. The ISlnEntity members dereference Value, so they need an instance
        /// built with a lesson.
        /// </summary>
        public ViewLesson() { }

        /// <summary>
        /// Both arguments must be non-null, because SetText reads the lesson's fields and calls the
        /// lookups directly. Value is assigned first because SetText reads everything through it.
        /// </summary>
        public ViewLesson(DataProviderBaseData baseDataView, EnVCLesson value)
        {
            // 拷贝课务的值
            Value = value;
            // 设置表示的文字
            SetText(baseDataView);
        }

        #endregion

        #region 内部方法

        /// <summary>
        /// Copies the counts, alias and remark, then fills the name columns by one of two paths
        /// chosen by CombinedKind.
        /// </summary>
        private void SetText(DataProviderBaseData baseDataView)
        {
            LessonActCount = Value.LessonActCount;
            DblLessonActCount = Value.DblLessonActCount;
            LessonAlias = Value.LessonAlias;
            Remark = Value.Remark;

            EnVCSubject subject;
            EnVCSquad squad;

            // 设置表示的文字
            if (Value.CombinedKind == LessonCombinedKind.Standard)
            {
                // A zero GradeLessonId gets the class-special label, and any other id gets the
                // grade-unified label.
                CombinedKindText = Value.GradeLessonId == 0L ? "班级特殊课" : "年级统一课";

                // A missing subject or class leaves the name columns null here. The combined
                // branch below leaves missing ones out of its lists.
                subject = baseDataView.TryGetSubject(Value.Subject1Id);
                if (subject != null)
                {
                    SubjectNames = subject.Name;
                    SubjectSequence = subject.Sequence;
                    // An empty or null short name falls back to the full name, so a subject with
                    // no short name shows the same text in both columns.
                    SubjectShortNames = string.IsNullOrEmpty(subject.ShortName) ? subject.Name : subject.ShortName;
                }

                squad = baseDataView.TryGetSquad(Value.Squad1Id);
                if (squad != null)
                {
                    SquadNames = squad.Name;
                    SquadShortNames = string.IsNullOrEmpty(squad.ShortName) ? squad.Name : squad.ShortName;
                }

                // An id of zero or below skips the lookup and leaves the column null. A positive
                // id that is not found also yields null through ?..
                if (Value.Teacher1Id > 0L)
                {
                    var teacher = baseDataView.TryGetTeacher(Value.Teacher1Id);
                    TeacherNames = teacher?.Name;
                }

                if (Value.Classroom1Id > 0L)
                {
                    var classroom = baseDataView.TryGetClassroom(Value.Classroom1Id);
                    ClassroomNames = classroom?.Name;
                }
            }
            else
            {
                CombinedKindText = ExEnum.GetDescription(Value.CombinedKind);

                var subjects = new List<string>();
                var subjectShortNames = new List<string>();
                foreach (var subjectId in Value.EachSubjectId())
                {
                    subject = baseDataView.TryGetSubject(subjectId);
                    if (subject == null) continue;
                    subjects.Add(subject.Name);
                    subjectShortNames.Add(string.IsNullOrEmpty(subject.ShortName) ? subject.Name : subject.ShortName);
                    // Only the first non-empty sequence is kept. If the first subject's sequence
                    // is empty, the next found subject fills it, and later subjects then leave it
                    // alone.
                    if (string.IsNullOrEmpty(SubjectSequence)) SubjectSequence = subject.Sequence;
                }
                SubjectNames = ExString.Join(SplitOfSection, subjects);
                SubjectShortNames = ExString.Join(SplitOfSection, subjectShortNames);

                var squads = new List<string>();
                var squadShortNames = new List<string>();
                foreach (var squadId in Value.EachSquadId())
                {
                    squad = baseDataView.TryGetSquad(squadId);
                    if (squad == null) continue;
                    squads.Add(squad.Name);
                    squadShortNames.Add(string.IsNullOrEmpty(squad.ShortName) ? squad.Name : squad.ShortName);
                }
                SquadNames = ExString.Join(SplitOfSection, squads);
                SquadShortNames = ExString.Join(SplitOfSection, squadShortNames);

                var teachers = new List<string>();
                // Unlike the standard branch, these ids are looked up without a positive check,
                // and any that are not found are dropped.
                foreach (var teacherId in Value.EachTeacherId())
                {
                    var teacher = baseDataView.TryGetTeacher(teacherId);
                    if (teacher != null) teachers.Add(teacher.Name);
                }
                TeacherNames = ExString.Join(SplitOfSection, teachers);

                var classrooms = new List<string>();
                foreach (var classroomId in Value.EachClassroomId())
                {
                    var classroom = baseDataView.TryGetClassroom(classroomId);
                    if (classroom != null) classrooms.Add(classroom.Name);
                }
                ClassroomNames = ExString.Join(SplitOfSection, classrooms);
            }
        }
        #endregion

        #region 属性成员

        public EnVCLesson Value { get => _value; private set => _value = value; }

        /// <summary>
        /// Sequence values order the grid columns from 50 to 160 in steps of 10; ResourceNames
        /// carries no column attribute.
        /// </summary>
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务构成", Sequence = 50)]
        public string CombinedKindText { get => _combinedKindText; set => _combinedKindText = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务别名", Sequence = 60)]
        public string LessonAlias { get => _lessonAlias; set => _lessonAlias = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目名称", Sequence = 70)]
        public string SubjectNames { get => _subjectNames; set => _subjectNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目简称", Sequence = 80)]
        public string SubjectShortNames { get => _subjectShortNames; set => _subjectShortNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目次序", Sequence = 90)]
        public string SubjectSequence { get => _subjectSequence; set => _subjectSequence = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课节数", Sequence = 100)]
        public int LessonActCount { get => _lessonActCount; set => _lessonActCount = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "连堂次数", Sequence = 110)]
        public int DblLessonActCount { get => _dblLessonActCount; set => _dblLessonActCount = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级名称", Sequence = 120)]
        public string SquadNames { get => _squadNames; set => _squadNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级简称", Sequence = 130)]
        public string SquadShortNames { get => _squadShortNames; set => _squadShortNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "教师", Sequence = 140)]
        public string TeacherNames { get => _teacherNames; set => _teacherNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "教学场所", Sequence = 150)]
        public string ClassroomNames { get => _classroomNames; set => _classroomNames = value; }

        public string ResourceNames { get => _resourceNames; set => _resourceNames = value; }

        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "备注", Sequence = 160)]
        public string Remark { get => _remark; set => _remark = value; }

        #endregion

        /// <summary>
        /// Shallow copy: the clone shares the same lesson object as Value, so a change made to that
        /// lesson through one instance is seen through the other.
        /// </summary>
        public ViewLesson Clone() => this.MemberwiseClone() as ViewLesson;
        /// <summary>
        /// Renders class, subject and teacher on three lines separated by CRLF; a null part renders
        /// as an empty line.
        /// </summary>
        public override string ToString() => $"{SquadNames}\r\n{SubjectNames}\r\n{TeacherNames}";

        #region 实现接口成员
        #region class ISlnEntity

        /// <summary>
        /// Setting AutoId through the interface writes to the wrapped lesson record itself.
        /// </summary>
        long ISlnEntity.AutoId { get => Value.AutoId; set => Value.AutoId = value; }
        long ISlnEntity.SolutionId => Value.SolutionId;

        #endregion
        #endregion
    }

}
