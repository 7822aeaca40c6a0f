/*
 * Wraps one EnVCLesson as a display row. The two-argument constructor resolves the lesson's
 * subject, squad, teacher and classroom ids against a DataProviderBaseData and keeps the results
 * as flat strings. Standard lessons read only the first id of each kind, while any other combined
 * kind joins every name that resolves, using SplitOfSection. BuildText then composes a schedule
 * cell's text from those strings by following the VcViewConfig entry for the schedule entity type,
 * and BuildWebCell adds a focus key and a tooltip for the web view. GridBindColumn attributes set
 * each grid column's title and position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 视图模型中的课务
    /// </summary>
    public class ViewLesson : ISlnEntity
    {
        /// <summary>
        /// Value stays null here and its setter is private, so an instance made this way cannot be
        /// used by SetText, BuildText, BuildWebCell or the ISlnEntity members, which all read
        /// Value.
        /// </summary>
        public ViewLesson()
        { }

        public ViewLesson(DataProviderBaseData baseDataView, EnVCLesson value)
        {
            // Value must be assigned before SetText runs, because every step there reads from it.
            this.Value = value;
            this.SetText(baseDataView);
        }

        /// <summary>
        /// 重置各个显示的文本内容
        /// </summary>
        private void SetText(DataProviderBaseData baseDataView)
        {
            // Counts, alias and remark are copied straight from the entity; only the name fields
            // need lookups in the base data.
            this.LessonActCount = this.Value.LessonActCount;
            this.DblLessonActCount = this.Value.DblLessonActCount;
            this.LessonAlias = this.Value.LessonAlias;
            this.Remark = this.Value.Remark;

            // A standard lesson uses only the first subject, squad, teacher and classroom id; an
            // id the base data cannot resolve leaves that text null.
            if (this.Value.CombinedKind == LessonCombinedKind.Standard)
            {// 标准的、教/场所/资源一体的课务
                // A GradeLessonId of 0 picks the class-specific label; any other value picks the
                // grade-wide label.
                this.CombinedKindText = this.Value.GradeLessonId == 0 ? "班级特殊课" : "年级统一课";

                EnVCSubject subject = baseDataView.TryGetSubject(this.Value.Subject1Id);
                if (subject != null)
                {
                    this.SubjectNames = subject.Name;
                    this.SubjectSequence = subject.Sequence;
                    // An empty or null short name falls back to the full name, so once a subject
                    // is found the short-name column is not left blank.
                    this.SubjectShortNames = String.IsNullOrEmpty(subject.ShortName)
                        ? subject.Name
                        : subject.ShortName;
                }
                EnVCSquad squad = baseDataView.TryGetSquad(this.Value.Squad1Id);
                if (squad != null)
                {
                    this.SquadNames = squad.Name;
                    this.SquadShortNames = String.IsNullOrEmpty(squad.ShortName)
                        ? squad.Name
                        : squad.ShortName;
                }

                // Ids of 0 or below mean no teacher and skip the lookup, and the classroom check
                // below works the same way.
                if (this.Value.Teacher1Id > 0)
                {// 1个教师
                    EnVCTeacher teacher = baseDataView.TryGetTeacher(this.Value.Teacher1Id);
                    if (teacher != null)
                        this.TeacherNames = teacher.Name;
                }
                if (this.Value.Classroom1Id > 0)
                {// 1个场所
                    EnVCClassroom classroom = baseDataView.TryGetClassroom(this.Value.Classroom1Id);
                    if (classroom != null)
                        this.ClassroomNames = classroom.Name;
                }
            }
            else
            {// 合班/走班
                // The label is the description text of the CombinedKind enum value, taken through
                // GetDescription.
                this.CombinedKindText = this.Value.CombinedKind.GetDescription();

                #region 科目展示部分
                {
                    List<String> names = new List<string>();
                    List<String> shortNames = new List<string>();
                    // Ids that do not resolve are skipped for both lists, so names and shortNames
                    // stay the same length and in the same order; for example ids resolving to
                    // Math and Physics, with an unknown id between them, give two entries each.
                    foreach (long xId in this.Value.EachSubjectId())
                    {
                        var subject = baseDataView.TryGetSubject(xId);
                        if (subject == null)
                            continue;
                        names.Add(subject.Name);
                        shortNames.Add(String.IsNullOrEmpty(subject.ShortName)
                            ? subject.Name
                            : subject.ShortName);
                        // SubjectSequence takes the sequence of the first subject that resolves;
                        // later subjects leave it unchanged.
                        if (String.IsNullOrEmpty(this.SubjectSequence))
                            this.SubjectSequence = subject.Sequence;
                    }
                    // SplitOfSection is passed as the separator for both subject strings, so full
                    // names and short names use the same delimiter.
                    this.SubjectNames = ExString.Combination<String>(ViewLesson.SplitOfSection, names);
                    this.SubjectShortNames = ExString.Combination<String>(ViewLesson.SplitOfSection, shortNames);
                }
                #endregion

                #region 班级展示部分
                {
                    List<String> names = new List<string>();
                    List<String> shortNames = new List<string>();
                    // Squads follow the same skip-and-fallback rule as subjects, but no squad
                    // sequence is recorded.
                    foreach (long xId in this.Value.EachSquadId())
                    {
                        var squad = baseDataView.TryGetSquad(xId);
                        if (squad == null)
                            continue;
                        names.Add(squad.Name);
                        shortNames.Add(String.IsNullOrEmpty(squad.ShortName)
                            ? squad.Name
                            : squad.ShortName);
                    }
                    this.SquadNames = ExString.Combination<String>(ViewLesson.SplitOfSection, names);
                    this.SquadShortNames = ExString.Combination<String>(ViewLesson.SplitOfSection, shortNames);
                }
                #endregion

                #region 教师展示部分
                {
                    // Teachers and classrooms keep only full names; there is no short-name string
                    // for either.
                    List<String> names = new List<string>();
                    foreach (long xId in this.Value.EachTeacherId())
                    {
                        EnVCTeacher teacher = baseDataView.TryGetTeacher(xId);
                        if (teacher != null)
                            names.Add(teacher.Name);
                    }
                    this.TeacherNames = ExString.Combination<String>(ViewLesson.SplitOfSection, names);
                }
                #endregion

                #region 场所展示部分
                {
                    List<String> names = new List<string>();
                    foreach (long xId in this.Value.EachClassroomId())
                    {
                        EnVCClassroom classroom = baseDataView.TryGetClassroom(xId);
                        if (classroom != null)
                            names.Add(classroom.Name);
                    }
                    this.ClassroomNames = ExString.Combination<String>(ViewLesson.SplitOfSection, names);
                }
                #endregion
            }
        }

        /// <summary>
        /// This is the separator passed to every multi-name string that the combined-lesson branch
        /// builds.
        /// </summary>
        public const string SplitOfSection = ", ";

        /// <summary>
        /// 课务的实体模型
        /// </summary>
        private EnVCLesson m_value;
        /// <summary>
        /// The private setter leaves the two-argument constructor as the only place Value is
        /// assigned.
        /// </summary>
        public EnVCLesson Value
        {
            get { return this.m_value; }
            private set { this.m_value = value; }
        }

        #region GridBind可排序的属性值

        /// <summary>
        /// 课务构成
        /// </summary>
        private string m_combinedKindText;
        /// <summary>
        /// Sequence values rise in steps of 10, from 50 here to 160 on Remark, which gives the
        /// grid's column order.
        /// </summary>
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务构成", Sequence = 50)]
        public string CombinedKindText
        {
            get { return this.m_combinedKindText; }
            set { this.m_combinedKindText = value; }
        }

        /// <summary>
        /// 课务别名
        /// </summary>
        private string m_lessonAlias;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课务别名", Sequence = 60)]
        public string LessonAlias
        {
            get { return this.m_lessonAlias; }
            set { this.m_lessonAlias = value; }
        }

        /// <summary>
        /// 科目名称
        /// </summary>
        private string m_subjectNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目名称", Sequence = 70)]
        public string SubjectNames
        {
            get { return this.m_subjectNames; }
            set { this.m_subjectNames = value; }
        }

        /// <summary>
        /// 科目简称
        /// </summary>
        private string m_subjectShortNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目简称", Sequence = 80)]
        public string SubjectShortNames
        {
            get { return this.m_subjectShortNames; }
            set { this.m_subjectShortNames = value; }
        }

        /// <summary>
        /// 科目次序
        /// </summary>
        private string m_subjectSequence;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "科目次序", Sequence = 90)]
        public string SubjectSequence
        {
            get { return this.m_subjectSequence; }
            set { this.m_subjectSequence = value; }
        }


        /// <summary>
        /// 周课节数
        /// </summary>
        private int m_lessonActCount;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "课节数", Sequence = 100)]
        public int LessonActCount
        {
            get { return this.m_lessonActCount; }
            set { this.m_lessonActCount = value; }
        }

        /// <summary>
        /// 连堂次数
        /// </summary>
        private int m_dblLessonActCount;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "连堂次数", Sequence = 110)]
        public int DblLessonActCount
        {
            get { return this.m_dblLessonActCount; }
            set { this.m_dblLessonActCount = value; }
        }

        /// <summary>
        /// 班级名称
        /// </summary>
        private string m_squadNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级名称", Sequence = 120)]
        public string SquadNames
        {
            get { return this.m_squadNames; }
            set { this.m_squadNames = value; }
        }

        /// <summary>
        /// 班级简称
        /// </summary>
        private string m_squadShortNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "班级简称", Sequence = 130)]
        public string SquadShortNames
        {
            get { return this.m_squadShortNames; }
            set { this.m_squadShortNames = value; }
        }

        /// <summary>
        /// 教师
        /// </summary>
        private string m_teacherNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "教师", Sequence = 140)]
        public string TeacherNames
        {
            get { return this.m_teacherNames; }
            set { this.m_teacherNames = value; }
        }

        /// <summary>
        /// 教学场所
        /// </summary>
        private string m_classroomNames;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "教学场所", Sequence = 150)]
        public string ClassroomNames
        {
            get { return this.m_classroomNames; }
            set { this.m_classroomNames = value; }
        }

        /// <summary>
        /// 教学资源
        /// </summary>
        private string m_resourceNames;
        /// <summary>
        /// ResourceNames has no GridBindColumn attribute and is not filled by SetText; BuildText
        /// appends it only when a caller has set it to a non-empty value.
        /// </summary>
        public string ResourceNames
        {
            get { return this.m_resourceNames; }
            set { this.m_resourceNames = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string m_remark;
        [TorsaRen.Framework.GridBind.GridBindColumn(Title = "备注", Sequence = 160)]
        public string Remark
        {
            get { return this.m_remark; }
            set { this.m_remark = value; }
        }

        #endregion

        /// <summary>
        /// The clone shares the same EnVCLesson Value, so setting AutoId through ISlnEntity on
        /// either copy changes both.
        /// </summary>
        public ViewLesson Clone()
        {
            return this.MemberwiseClone() as ViewLesson;
        }

        /// <summary>
        /// Squad, subject and teacher text on three lines separated by CRLF; BuildWebCell uses this
        /// string as the tooltip.
        /// </summary>
        public override string ToString()
        {
            return this.SquadNames + "\r\n" + this.SubjectNames
                + "\r\n" + this.TeacherNames;
        }

        #region  ISlnEntity 成员

        /// <summary>
        /// The explicit ISlnEntity members forward to Value, so the AutoId setter writes into the
        /// wrapped lesson entity itself.
        /// </summary>
        long ISlnEntity.AutoId
        {
            get
            {
                return this.Value.AutoId;
            }
            set
            {
                this.Value.AutoId = value;
            }
        }

        long ISlnEntity.SolutionId
        {
            get { return Value.SolutionId; }
        }

        #endregion

        /// <summary>
        /// 构造展示课务的文本
        /// </summary>
        public static String BuildText(ViewLesson viewLsn, Type scheduleEntityType, VcViewConfig config, string newLineStr)
        {
            // A null lesson gives null text instead of an exception.
            if (viewLsn == null)
                return null;

            #region 检测类型
            // The config must hold an entry for the schedule entity type, for example
            // typeof(EnVCSquad); without one an exception naming the type is thrown.
            var configItem = config[scheduleEntityType];
            if (configItem == null)
                throw new Exception("不能处理的类型：" + scheduleEntityType.Name);
            #endregion

            var splitStr = config.GetSplitOfPropertyStr(newLineStr);
            // Parts are appended in a fixed order: squad, subject, teacher, classroom, resource.
            // Each part adds the separator only when the buffer already holds text, so the result
            // never starts with one. For example, SquadNames "1A" and TeacherNames "T1" in Name
            // mode with separator "/" give "1A/T1".
            var sb = new StringBuilder();
            // Squad and subject parts are appended even when empty, whereas the teacher, classroom
            // and resource parts below are skipped when empty.
            if (configItem[ViewDataKind.Squad] == ViewPropertyKind.Name)
            {
                if (sb.Length > 0) sb.Append(splitStr);
                sb.Append(viewLsn.SquadNames);
            }
            if (configItem[ViewDataKind.Squad] == ViewPropertyKind.ShortName)
            {
                if (sb.Length > 0) sb.Append(splitStr);
                // In ShortName mode an empty squad short name falls back to the full squad names.
                sb.Append(String.IsNullOrEmpty(viewLsn.SquadShortNames) ? viewLsn.SquadNames : viewLsn.SquadShortNames);
            }

            if (configItem[ViewDataKind.Subject] == ViewPropertyKind.Name)
            {
                if (sb.Length > 0) sb.Append(splitStr);
                // For a Selective lesson a non-empty alias replaces the subject names, in both
                // Name and ShortName mode.
                if (viewLsn.Value.CombinedKind == LessonCombinedKind.Selective
                    && !String.IsNullOrEmpty(viewLsn.LessonAlias))
                    sb.Append(viewLsn.LessonAlias);
                else
                    sb.Append(viewLsn.SubjectNames);
            }
            if (configItem[ViewDataKind.Subject] == ViewPropertyKind.ShortName)
            {
                if (sb.Length > 0) sb.Append(splitStr);
                if (viewLsn.Value.CombinedKind == LessonCombinedKind.Selective
                    && !String.IsNullOrEmpty(viewLsn.LessonAlias))
                    sb.Append(viewLsn.LessonAlias);
                else
                    sb.Append(String.IsNullOrEmpty(viewLsn.SubjectShortNames) ? viewLsn.SubjectNames : viewLsn.SubjectShortNames);
            }

            if (configItem[ViewDataKind.Teacher] == ViewPropertyKind.Name)
            {
                // Empty teacher text is skipped completely, so no separator is added without text
                // after it.
                if (!String.IsNullOrEmpty(viewLsn.TeacherNames))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(viewLsn.TeacherNames);
                }
            }
            if (configItem[ViewDataKind.Teacher] == ViewPropertyKind.ShortName)
            {
                var teacherText = String.IsNullOrEmpty(viewLsn.TeacherNames)
                    ? viewLsn.TeacherNames : viewLsn.TeacherNames;
                if (!String.IsNullOrEmpty(teacherText))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(teacherText);
                }
            }

            if (configItem[ViewDataKind.Classroom] == ViewPropertyKind.Name)
            {
                if (!String.IsNullOrEmpty(viewLsn.ClassroomNames))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(viewLsn.ClassroomNames);
                }
            }
            if (configItem[ViewDataKind.Classroom] == ViewPropertyKind.ShortName)
            {
                var classroomText = String.IsNullOrEmpty(viewLsn.ClassroomNames)
                    ? viewLsn.ClassroomNames : viewLsn.ClassroomNames;
                if (!String.IsNullOrEmpty(classroomText))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(classroomText);
                }
            }

            if (configItem[ViewDataKind.Resource] == ViewPropertyKind.Name)
            {
                if (!String.IsNullOrEmpty(viewLsn.ResourceNames))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(viewLsn.ResourceNames);
                }
            }
            if (configItem[ViewDataKind.Resource] == ViewPropertyKind.ShortName)
            {
                var ResourceText = String.IsNullOrEmpty(viewLsn.ResourceNames)
                    ? viewLsn.ResourceNames : viewLsn.ResourceNames;
                if (!String.IsNullOrEmpty(ResourceText))
                {
                    if (sb.Length > 0) sb.Append(splitStr);
                    sb.Append(ResourceText);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 构造web端的排课组件控件
        /// </summary>
        public static ViewWebCell BuildWebCell(ViewLesson sqdLsn
            , Type entityType, VcViewConfig config, string lineSplit = "\r\n")
        {
            if (sqdLsn == null)
                return null;

            // BuildText runs before the type check below, so a type missing from the config throws
            // there first.
            ViewWebCell result = new ViewWebCell()
            {
                Text = ViewLesson.BuildText(sqdLsn, entityType, config, lineSplit),
            };
            // Only squad, teacher and classroom types are handled; any other type that has a
            // config entry reaches the final throw.
            if (entityType == typeof(EnVCSquad))
            {
                // Squad cells focus on the first subject id as text, while teacher and classroom
                // cells focus on the joined squad names.
                result.FousKey = sqdLsn.Value.Subject1Id.ToString();
                // The tooltip is set when the lesson spans more than one squad or the cell text is
                // longer than 8 characters, for example a 9-character text; otherwise TipText
                // stays null.
                if (sqdLsn.Value.SquadCount > 1
                    || (result.Text != null && result.Text.Length > 8))
                    result.TipText = sqdLsn.ToString();

                return result;
            }
            else if (entityType == typeof(EnVCTeacher))
            {
                result.FousKey = sqdLsn.SquadNames;
                if (sqdLsn.Value.SquadCount > 1
                    || (result.Text != null && result.Text.Length > 8))
                    result.TipText = sqdLsn.ToString();

                return result;
            }
            else if (entityType == typeof(EnVCClassroom))
            {
                result.FousKey = sqdLsn.SquadNames;
                if (sqdLsn.Value.SquadCount > 1
                    || (result.Text != null && result.Text.Length > 8))
                    result.TipText = sqdLsn.ToString();

                return result;
            }

            throw new Exception("不能处理的类型：" + entityType.Name);
        }

    }
}
