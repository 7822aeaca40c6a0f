/*
 * Turns a solved timetable container into display-ready schedules for each squad, teacher and
 * classroom, plus grouped lists of squad and teacher schedules. The constructor wraps the
 * container's parts in providers, then Init builds one lesson view per lesson and one empty time
 * matrix per entity. It then places every activity at an enabled time into the matrices of its
 * squads, teachers and non-shared classrooms, and records head-teacher links. Last, it sorts the
 * schedules into groups. The steps share state through the BaseData, RuleGroup, Lesson and
 * ScheduleList_* members, so their order in Init matters.
 */
using TorsaRen.Extend;
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    public class ViewDataProviderSln
    {
        /// <summary>
        /// Solution, LineSplit and the three providers must be set before Init runs, because Init
        /// and every helper it calls read them; all results are computed once here and then held in
        /// the read-only-from-outside properties.
        /// </summary>
        public ViewDataProviderSln(DataContainerSln value, string lineSplit)
        {
            Data = value;
            Solution = new VcSolution(value.Solution);
            LineSplit = lineSplit;

            BaseData = new DataProviderBaseData(value.BaseData, false);
            RuleGroup = new DataProviderRlnAndRule(value.RlnAndRule, false);
            Lesson = new DataProviderLesson(value.Lesson, false);

            Init();
        }

        private void Init()
        {
            // Keyed by lesson AutoId, so one ViewLesson instance is shared by every squad, teacher
            // and classroom schedule that shows the lesson; Add throws if two lessons share an
            // AutoId.
            SortedDictionary<long, ViewLesson> SquadLsnViewDict = new SortedDictionary<long, ViewLesson>();
            foreach (var lsn in Lesson.Data.LessonList)
                SquadLsnViewDict.Add(lsn.AutoId, new ViewLesson(BaseData, lsn));

            SortedDictionary<long, EntitySchedule<EnVCSquad>> ScheduleDict_Squad = new SortedDictionary<long, EntitySchedule<EnVCSquad>>();// AutoId-Entity
            SortedDictionary<long, EntitySchedule<EnVCTeacher>> ScheduleDict_Teacher = new SortedDictionary<long, EntitySchedule<EnVCTeacher>>();// AutoId-Entity
            SortedDictionary<long, EntitySchedule<EnVCClassroom>> ScheduleDict_Classroom = new SortedDictionary<long, EntitySchedule<EnVCClassroom>>();
            // Besides filling the three dictionaries, this sets ScheduleList_Squad,
            // ScheduleList_Teacher and ScheduleList_Classroom, which BuildSquadGroup and
            // BuildTeacherGroup read below.
            BuildScheduleDict(SquadLsnViewDict, ScheduleDict_Squad,
                              ScheduleDict_Teacher, ScheduleDict_Classroom);

            ViewLesson viewLsn;
            VcTime secondTime;
            // Activities at a disabled time are skipped entirely, so they appear in no matrix,
            // though their lessons still appear in each entity's LessonList.
            foreach (var lsnAct in Lesson.Data.LessonActList)
                if (Solution.TimeIsEnabled(lsnAct.Time, false))
                {
                    // Throws KeyNotFoundException if an activity names a lesson id that is not in
                    // the lesson list.
                    viewLsn = SquadLsnViewDict[lsnAct.LessonId];

                    // A double activity also fills the next slot, but only if that slot is
                    // enabled. Otherwise secondTime stays default(VcTime), which means no second slot.
                    secondTime = lsnAct.IsDblAct ? Solution.TimeIsEnabled(lsnAct.Time.GetNext(), false) ? lsnAct.Time.GetNext() : default(VcTime) : default(VcTime);

                    // Squad and teacher entries are indexed without a check because
                    // BuildScheduleDict created one for every squad and teacher id of every
                    // lesson; if two activities hit the same slot, the later one in LessonActList
                    // overwrites the earlier.
                    foreach (var sqdId in viewLsn.Value.EachSquadId())
                    {
                        ScheduleDict_Squad[sqdId].Schedule[lsnAct.Time] = viewLsn;
                        if (secondTime != default(VcTime)) ScheduleDict_Squad[sqdId].Schedule[secondTime] = viewLsn;
                    }
                    foreach (var tchId in viewLsn.Value.EachTeacherId())
                    {
                        ScheduleDict_Teacher[tchId].Schedule[lsnAct.Time] = viewLsn;
                        if (secondTime != default(VcTime)) ScheduleDict_Teacher[tchId].Schedule[secondTime] = viewLsn;
                    }
                    // The ContainsKey check is needed because BuildScheduleDict leaves shared
                    // classrooms out of the dictionary.
                    foreach (var clsId in viewLsn.Value.EachClassroomId())
                        if (ScheduleDict_Classroom.ContainsKey(clsId))
                        {
                            ScheduleDict_Classroom[clsId].Schedule[lsnAct.Time] = viewLsn;
                            if (secondTime != default(VcTime)) ScheduleDict_Classroom[clsId].Schedule[secondTime] = viewLsn;
                        }
                }

            // 负责老师
            foreach (var schedule in ScheduleDict_Squad.Values) SetHeadTeacher(schedule);
            // Must run before BuildTeacherGroup, which puts teachers into the 班主任 group only when
            // this call has added a squad to their ManageInfoList.
            foreach (var schedule in ScheduleDict_Teacher.Values) SetHeadTeacher(schedule);

            // Both builders receive the lists made by BuildScheduleDict, whose items are the same
            // objects as the dictionary values, so the ManageInfoList entries added above are
            // visible here.
            BuildSquadGroup(ScheduleList_Squad);
            BuildTeacherGroup(ScheduleList_Teacher);
        }

        #region 数据提供器

        /// <summary>
        /// Stored but not read anywhere in this class.
        /// </summary>
        private string LineSplit;
        private DataProviderBaseData BaseData;
        private DataProviderRlnAndRule RuleGroup;
        private DataProviderLesson Lesson;

        /// <summary>
        /// 负责老师
        /// </summary>
        /// <param name="entitySchedule"></param>
        private void SetHeadTeacher<T>(EntitySchedule<T> entitySchedule) where T : IRootEntity
        {
            // Dispatches on the closed generic type; for any T other than squad or teacher (such
            // as classroom) nothing is added.
            if (typeof(T) == typeof(EnVCSquad))
            {
                // A squad gets at most one entry, its manager teacher, added as returned by
                // BaseData.GetEntity without a null check.
                var tchId = Lesson.TryGetManagerByEntity(new EntityIdf(entitySchedule.Entity), null);
                if (tchId != null)
                    entitySchedule.ManageInfoList.Add(BaseData.GetEntity(tchId));
            }
            else if (typeof(T) == typeof(EnVCTeacher))
            {
                // The reverse link: a teacher collects every managed entity whose type name is the
                // squad type, and entities that BaseData cannot resolve are dropped.
                var entityIdfList = Lesson.TryGetManagerOfList(new EntityIdf(entitySchedule.Entity), null);
                if (entityIdfList != null && entityIdfList.Count > 0)
                {
                    IRootEntity entity;
                    foreach (var entityIdf in entityIdfList)
                        if (entityIdf.EntityTypeName == typeof(EnVCSquad).Name)
                        {
                            entity = BaseData.GetEntity(entityIdf);
                            if (entity != null) entitySchedule.ManageInfoList.Add(entity);
                        }
                }
            }
        }

        /// <summary>
        /// 构建班级分组
        /// </summary>
        private void BuildSquadGroup(IList<EntitySchedule<EnVCSquad>> ScheduleList_Squad)
        {
            // Keys share one space: negative for grade groups, 0 for 其他 and the rule group's
            // AutoId for custom groups; a squad can land in its grade group and in several custom
            // groups at once.
            SortedDictionary<long, GroupSchedule<EnVCSquad>> GroupScheduleDict = new SortedDictionary<long, GroupSchedule<EnVCSquad>>();
            EnVCGrade grade;
            IList<EnVCGroupOfRule> ruleGroupList;
            foreach (var schedule in ScheduleList_Squad)
            {
                // 年级分组
                grade = schedule.Entity.GradeId <= 0 ? null : BaseData.TryGetGrade(schedule.Entity.GradeId);
                if (grade != null)
                {
                    // Negating the grade id keeps grade groups apart from custom groups when
                    // custom AutoIds are positive; for example grade 3 goes under key -3, and its
                    // GroupEntity gets the same AutoId so the final sort can tell it is a grade
                    // group.
                    long key = -grade.AutoId;
                    if (GroupScheduleDict.ContainsKey(key))
                        GroupScheduleDict[key].MemberList.Add(schedule);
                    else
                        GroupScheduleDict.Add(key, new GroupSchedule<EnVCSquad>()
                        {
                            GroupEntity = new EnVCGroupOfRule()
                            {
                                MemberTypeName = typeof(EnVCSquad).Name,
                                Name = grade.Name,
                                Sequence = grade.Sequence,
                                AutoId = -grade.AutoId,
                            },
                            MemberList = new List<EntitySchedule<EnVCSquad>>() { schedule }
                        });
                }

                // 自定义分组
                ruleGroupList = RuleGroup.TryGetGroupOfRuleListByEntity(new EntityIdf(schedule.Entity));
                // Groups flagged IsInvalidAtSltAndOutput are dropped; if all are dropped, the
                // squad is treated as having no custom group.
                if (ruleGroupList != null && ruleGroupList.Count > 0)
                    ruleGroupList = ruleGroupList.Where(x => !x.IsInvalidAtSltAndOutput).ToList();

                // A squad with no grade and no valid custom group goes to 其他 (key 0); a squad with
                // a grade but no custom group is already placed in its grade group and is not
                // added again.
                if (ruleGroupList == null || ruleGroupList.Count == 0)
                {
                    if (grade == null)
                    {
                        long key = 0;
                        if (GroupScheduleDict.ContainsKey(key))
                            GroupScheduleDict[key].MemberList.Add(schedule);
                        else
                            GroupScheduleDict.Add(key, new GroupSchedule<EnVCSquad>()
                            {
                                GroupEntity = new EnVCGroupOfRule()
                                {
                                    MemberTypeName = typeof(EnVCSquad).Name,
                                    Name = "其他",
                                },
                                MemberList = new List<EntitySchedule<EnVCSquad>>() { schedule },
                            });
                    }
                }
                else
                {
                    long key;
                    foreach (var ruleGroup in ruleGroupList)
                    {
                        key = ruleGroup.AutoId;
                        if (GroupScheduleDict.ContainsKey(key))
                            GroupScheduleDict[key].MemberList.Add(schedule);
                        else
                            GroupScheduleDict.Add(key, new GroupSchedule<EnVCSquad>()
                            {
                                GroupEntity = ruleGroup,
                                MemberList = new List<EntitySchedule<EnVCSquad>>() { schedule }
                            });
                    }
                }
            }

            // Sorts by a string: Math.Sign(AutoId)+1 gives "0" for grade groups, "1" for 其他 and
            // "2" for custom groups, followed by Sequence; e.g. Sequence 4 of a grade group gives
            // "04". Because the comparison is on strings, Sequence 10 ("010") sorts before
            // Sequence 9 ("09").
            ScheduleList_SquadGroup = GroupScheduleDict.Values.OrderBy(x => (Math.Sign(x.GroupEntity.AutoId) + 1).ToString() + x.GroupEntity.Sequence).ToList();
        }

        /// <summary>
        /// 构建老师分组
        /// </summary>
        private void BuildTeacherGroup(IList<EntitySchedule<EnVCTeacher>> ScheduleList_Teacher)
        {
            // Keys: 0 for 班主任, -1 for 其他, the rule group's AutoId for custom groups; a head
            // teacher with custom groups is listed in both kinds.
            SortedDictionary<long, GroupSchedule<EnVCTeacher>> GroupScheduleDict = new SortedDictionary<long, GroupSchedule<EnVCTeacher>>();
            IList<EnVCGroupOfRule> ruleGroupList;
            // 班主任分组 AutoId 为 0
            foreach (var schedule in ScheduleList_Teacher)
            {
                // ManageInfoList was filled by SetHeadTeacher during Init, so this builder must
                // run after it.
                if (schedule.ManageInfoList != null && schedule.ManageInfoList.Count > 0)
                {
                    foreach (var manageInfo in schedule.ManageInfoList)
                        if (manageInfo is EnVCSquad)
                        {
                            long key = 0;
                            if (GroupScheduleDict.ContainsKey(key))
                                GroupScheduleDict[key].MemberList.Add(schedule);
                            else
                                GroupScheduleDict.Add(key, new GroupSchedule<EnVCTeacher>()
                                {
                                    GroupEntity = new EnVCGroupOfRule()
                                    {
                                        AutoId = key,
                                        MemberTypeName = typeof(EnVCTeacher).Name,
                                        Name = "班主任",
                                    },
                                    MemberList = new List<EntitySchedule<EnVCTeacher>>() { schedule }
                                });
                            // Stops at the first managed squad so a teacher managing several
                            // squads is added to 班主任 only once.
                            break;
                        }
                }

                // 自定义分组
                ruleGroupList = RuleGroup.TryGetGroupOfRuleListByEntity(new EntityIdf(schedule.Entity));
                if (ruleGroupList != null && ruleGroupList.Count > 0)
                    ruleGroupList = ruleGroupList.Where(x => !x.IsInvalidAtSltAndOutput).ToList();

                // Unlike the squad builder, 其他 here depends only on custom groups, so a head
                // teacher without custom groups appears both in 班主任 and in 其他.
                if (ruleGroupList == null || ruleGroupList.Count == 0)
                {
                    long key = -1;
                    if (GroupScheduleDict.ContainsKey(key))
                        GroupScheduleDict[key].MemberList.Add(schedule);
                    else
                        GroupScheduleDict.Add(key, new GroupSchedule<EnVCTeacher>()
                        {
                            GroupEntity = new EnVCGroupOfRule()
                            {
                                AutoId = key,
                                MemberTypeName = typeof(EnVCTeacher).Name,
                                Name = "其他",
                            },
                            MemberList = new List<EntitySchedule<EnVCTeacher>>() { schedule },
                        });
                }
                else
                {
                    long key;
                    foreach (var ruleGroup in ruleGroupList)
                    {
                        key = ruleGroup.AutoId;
                        if (GroupScheduleDict.ContainsKey(key))
                            GroupScheduleDict[key].MemberList.Add(schedule);
                        else
                            GroupScheduleDict.Add(key, new GroupSchedule<EnVCTeacher>()
                            {
                                GroupEntity = ruleGroup,
                                MemberList = new List<EntitySchedule<EnVCTeacher>>() { schedule }
                            });
                    }
                }
            }

            // Ranks positive ids (custom groups) as "0", the 班主任 group (id 0) as "1" and 其他 (id
            // -1) as "2", then appends Sequence; as in the squad sort, the order is by string, so
            // "010" precedes "09".
            ScheduleList_TeacherGroup = GroupScheduleDict.Values.OrderBy(x => (x.GroupEntity.AutoId > 0 ? "0" : x.GroupEntity.AutoId == 0 ? "1" : "2") + x.GroupEntity.Sequence).ToList();
        }

        private void BuildScheduleDict(IDictionary<long, ViewLesson> SquadLsnViewDict,
                                       IDictionary<long, EntitySchedule<EnVCSquad>> ScheduleDict_Squad,
                                       IDictionary<long, EntitySchedule<EnVCTeacher>> ScheduleDict_Teacher,
                                       IDictionary<long, EntitySchedule<EnVCClassroom>> ScheduleDict_Classroom)
        {
            // Lessons are visited ordered by the string SubjectSequence + " " + SquadNames, which
            // fixes the order of every LessonList built below.
            IEnumerable<ViewLesson> viewLesson = SquadLsnViewDict.Values.OrderBy(x => x.SubjectSequence + " " + x.SquadNames);
            EnVCLesson lesson;
            EnVCClassroom classroom;
            foreach (var viewItem in viewLesson)
            {
                lesson = viewItem.Value;
                // The first lesson that names a squad creates its schedule with an empty time
                // matrix sized by Solution; later lessons only append to LessonList.
                foreach (var sqdId in lesson.EachSquadId())
                    if (ScheduleDict_Squad.ContainsKey(sqdId))
                        ScheduleDict_Squad[sqdId].LessonList.Add(SquadLsnViewDict[lesson.AutoId]);
                    else
                        ScheduleDict_Squad.Add(sqdId, new EntitySchedule<EnVCSquad>()
                        {
                            Entity = BaseData.TryGetSquad(sqdId),
                            LessonList = new List<ViewLesson>() { SquadLsnViewDict[lesson.AutoId] },
                            ManageInfoList = new List<IRootEntity>(),
                            Schedule = new VcTimeMatrix<ViewLesson>(Solution)
                        });
                foreach (var tchId in lesson.EachTeacherId())
                    if (ScheduleDict_Teacher.ContainsKey(tchId))
                        ScheduleDict_Teacher[tchId].LessonList.Add(SquadLsnViewDict[lesson.AutoId]);
                    else
                        ScheduleDict_Teacher.Add(tchId, new EntitySchedule<EnVCTeacher>()
                        {
                            Entity = BaseData.TryGetTeacher(tchId),
                            LessonList = new List<ViewLesson>() { SquadLsnViewDict[lesson.AutoId] },
                            ManageInfoList = new List<IRootEntity>(),
                            Schedule = new VcTimeMatrix<ViewLesson>(Solution)
                        });
                foreach (var clsroomId in lesson.EachClassroomId())
                    if (ScheduleDict_Classroom.ContainsKey(clsroomId))
                        ScheduleDict_Classroom[clsroomId].LessonList.Add(SquadLsnViewDict[lesson.AutoId]);
                    else
                    {
                        // Looked up on every lesson that uses a classroom not yet in the
                        // dictionary; a shared classroom is never added, so it gets no schedule
                        // and each later lesson looks it up again.
                        classroom = BaseData.TryGetClassroom(clsroomId);
                        if (!classroom.IsShare)
                            ScheduleDict_Classroom.Add(clsroomId, new EntitySchedule<EnVCClassroom>()
                            {
                                Entity = classroom,
                                LessonList = new List<ViewLesson>() { SquadLsnViewDict[lesson.AutoId] },
                                ManageInfoList = new List<IRootEntity>(),
                                Schedule = new VcTimeMatrix<ViewLesson>(Solution)
                            });
                    }
            }

            // Each public list is ordered by the entity's own Sequence, independently of the
            // lesson order above.
            ScheduleList_Squad = ScheduleDict_Squad.Values.OrderBy(x => x.Entity.Sequence).ToList();
            ScheduleList_Teacher = ScheduleDict_Teacher.Values.OrderBy(x => x.Entity.Sequence).ToList();
            ScheduleList_Classroom = ScheduleDict_Classroom.Values.OrderBy(x => x.Entity.Sequence).ToList();
        }
        #endregion

        #region 结果

        public DataContainerSln Data { get; private set; }
        public VcSolution Solution { get; private set; }
        public IList<EntitySchedule<EnVCSquad>> ScheduleList_Squad { get; private set; }
        public IList<EntitySchedule<EnVCTeacher>> ScheduleList_Teacher { get; private set; }
        public IList<EntitySchedule<EnVCClassroom>> ScheduleList_Classroom { get; private set; }
        public IList<GroupSchedule<EnVCSquad>> ScheduleList_SquadGroup { get; private set; }
        public IList<GroupSchedule<EnVCTeacher>> ScheduleList_TeacherGroup { get; private set; }
        #endregion

        /// <summary>
        /// MemberwiseClone copies the references only, so the clone shares every schedule list,
        /// matrix and provider with the original, and changes through one are seen by the other.
        /// </summary>
        public ViewDataProviderSln Clone()
        {
            return this.MemberwiseClone() as ViewDataProviderSln;
        }
    }

    /// <summary>
    /// One entity's view of the timetable: its lessons in subject order, a time matrix filled with
    /// the ViewLesson placed in each slot, and the linked head-teacher or managed-squad entities.
    /// </summary>
    public class EntitySchedule<T> where T : IRootEntity
    {
        public VcSolution Solution { get; set; }
        public T Entity { get; set; }
        /// <summary>
        /// For a squad this holds its manager teacher; for a teacher, the squads it manages; it
        /// stays empty for classrooms.
        /// </summary>
        public IList<IRootEntity> ManageInfoList { get; set; }
        public VcTimeMatrix<ViewLesson> Schedule { get; set; }
        public IList<ViewLesson> LessonList { get; set; }
    }
}
