/*
 * Turns a stored timetable solution into per-squad, per-teacher and per-classroom schedule views,
 * plus squad and teacher groupings of those views. The constructor wraps the container's base
 * data, rule and lesson parts in providers and then runs Init, so every public list is filled
 * once, at construction. Init first has BuildScheduleDict create one EntitySchedule per entity
 * named in any lesson. It then writes lesson acts, meetings and stop-rule remarks into the time
 * cells of those schedules. Head-teacher links are attached before BuildTeacherGroup runs, because
 * the teacher grouping reads them.
 */
using TorsaRen;
using TorsaRen.Extend;
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model.WebPublish
{
    public class ViewDataProviderSln
    {
        private String LineSplit;
        public DataContainerSln Data { get; private set; }

        /// <summary>
        /// Passed to every VcTimeMatrix created here and queried through TimeIsEnabled before any
        /// cell is written.
        /// </summary>
        public VcSolution Solution { get; private set; }
        /// <summary>
        /// One schedule per squad named in at least one lesson, ordered by the squad's Sequence;
        /// set by BuildScheduleDict.
        /// </summary>
        public IList<EntitySchedule<EnVCSquad>> ScheduleList_Squad { get; private set; }
        /// <summary>
        /// One schedule per teacher named in at least one lesson, ordered by the teacher's
        /// Sequence.
        /// </summary>
        public IList<EntitySchedule<EnVCTeacher>> ScheduleList_Teacher { get; private set; }
        /// <summary>
        /// Holds non-shared classrooms only; BuildScheduleDict never creates a schedule for a
        /// classroom with IsShare set.
        /// </summary>
        public IList<EntitySchedule<EnVCClassroom>> ScheduleList_Classroom { get; private set; }

        /// <summary>
        /// Holds grade groups, the fallback group and rule groups; one squad schedule can sit in
        /// several groups at once.
        /// </summary>
        public IList<GroupSchedule<EnVCSquad>> ScheduleList_SquadGroup { get; private set; }
        /// <summary>
        /// Holds the rule groups, the head-teacher group and the fallback group; a head teacher
        /// also appears in a second group.
        /// </summary>
        public IList<GroupSchedule<EnVCTeacher>> ScheduleList_TeacherGroup { get; private set; }
        /// <summary>
        /// Shallow copy: the clone shares the same lists, schedules and providers, so a cell
        /// changed through one instance shows in the other.
        /// </summary>
        public ViewDataProviderSln Clone()
        {
            return this.MemberwiseClone() as ViewDataProviderSln;
        }

        /// <summary>
        /// Lookup wrappers over the container parts, used to resolve ids into entities, rule groups
        /// and managers.
        /// </summary>
        private DataProviderBaseData BaseData { get; set; }
        private DataProviderRlnAndRule RuleGroup { get; set; }
        private DataProviderLesson Lesson { get; set; }

        /// <summary>
        /// Init runs last because it reads Solution, BaseData, RuleGroup and Lesson, which must all
        /// be assigned first.
        /// </summary>
        public ViewDataProviderSln(DataContainerSln value, String lineSplit)
        {
            this.Data = value;
            this.Solution = new VcSolution(value.Solution);
            this.LineSplit = lineSplit;
            this.BaseData = new DataProviderBaseData(value.BaseData, false);
            this.RuleGroup = new DataProviderRlnAndRule(value.RlnAndRule, false);
            this.Lesson = new DataProviderLesson(value.Lesson, false);
            this.Init();
        }


        /// <summary>
        /// Fills everything in a fixed order: lesson views, empty schedules, lesson acts, head
        /// teachers, groups, meetings, then stop-rule remarks. Cells are created only when
        /// something is written to them, so a null cell means nothing was placed at that time.
        /// </summary>
        private void Init()
        {
            #region 构造ViewLesson再更新到各实体的Schedule属性
            // Keyed by lesson AutoId; Add throws if two lessons share an id.
            SortedDictionary<Int64, ViewLesson> LessonViewDict = new SortedDictionary<long, ViewLesson>();
            foreach (var lsn in this.Lesson.Data.LessonList)
                LessonViewDict.Add(lsn.AutoId, new ViewLesson(BaseData, lsn));
            SortedDictionary<Int64, EntitySchedule<EnVCSquad>> SchedulDict_Squad = new SortedDictionary<long, EntitySchedule<EnVCSquad>>();
            SortedDictionary<Int64, EntitySchedule<EnVCTeacher>> SchedulDict_Teacher = new SortedDictionary<long, EntitySchedule<EnVCTeacher>>();
            SortedDictionary<Int64, EntitySchedule<EnVCClassroom>> SchedulDict_Classroom = new SortedDictionary<long, EntitySchedule<EnVCClassroom>>();
            // Creates the schedules and sets the three ScheduleList properties that the grouping
            // calls below read.
            BuildScheduleDict(LessonViewDict, SchedulDict_Squad, SchedulDict_Teacher, SchedulDict_Classroom);


            foreach (var lsnAct in this.Lesson.Data.LessonActList)
            {
                // An act at a disabled time is dropped entirely, including its second period.
                if (!Solution.TimeIsEnabled(lsnAct.Time, false))
                    continue;
                // Throws KeyNotFoundException if an act refers to a lesson missing from
                // LessonList.
                ViewLesson viLsn = LessonViewDict[lsnAct.LessonId];
                // A double act also fills Time.GetNext(); default(VcTime) stands for no second
                // cell. If that next time is disabled, it is reset to default, so only the act's
                // own cell is filled.
                VcTime nextTime = lsnAct.IsDblAct ? lsnAct.Time.GetNext() : default(VcTime);
                if (!Solution.TimeIsEnabled(nextTime, false))
                    nextTime = default(VcTime);
                // No ContainsKey check is needed, because BuildScheduleDict made a schedule for
                // every squad of every lesson; a later act at the same time replaces the cell's
                // Lesson.
                foreach (var sqdId in viLsn.Value.EachSquadId())
                {
                    if (SchedulDict_Squad[sqdId].Schedule[lsnAct.Time] == null)
                        SchedulDict_Squad[sqdId].Schedule[lsnAct.Time] = new ViewScheduleCell();
                    SchedulDict_Squad[sqdId].Schedule[lsnAct.Time].Lesson = viLsn;
                    if (nextTime != default(VcTime))
                    {
                        if (SchedulDict_Squad[sqdId].Schedule[nextTime] == null)
                            SchedulDict_Squad[sqdId].Schedule[nextTime] = new ViewScheduleCell();
                        SchedulDict_Squad[sqdId].Schedule[nextTime].Lesson = viLsn;
                    }
                }
                // Same placement as for squads; every teacher of the lesson already has a
                // schedule.
                foreach (var teaId in viLsn.Value.EachTeacherId())
                {
                    if (SchedulDict_Teacher[teaId].Schedule[lsnAct.Time] == null)
                        SchedulDict_Teacher[teaId].Schedule[lsnAct.Time] = new ViewScheduleCell();
                    SchedulDict_Teacher[teaId].Schedule[lsnAct.Time].Lesson = viLsn;
                    if (nextTime != default(VcTime))
                    {
                        if (SchedulDict_Teacher[teaId].Schedule[nextTime] == null)
                            SchedulDict_Teacher[teaId].Schedule[nextTime] = new ViewScheduleCell();
                        SchedulDict_Teacher[teaId].Schedule[nextTime].Lesson = viLsn;
                    }
                }
                // Shared classrooms got no schedule, so the ContainsKey check skips them here.
                foreach (var crmId in viLsn.Value.EachClassroomId())
                {
                    if (SchedulDict_Classroom.ContainsKey(crmId))
                    {
                        if (SchedulDict_Classroom[crmId].Schedule[lsnAct.Time] == null)
                            SchedulDict_Classroom[crmId].Schedule[lsnAct.Time] = new ViewScheduleCell();
                        SchedulDict_Classroom[crmId].Schedule[lsnAct.Time].Lesson = viLsn;
                        if (nextTime != default(VcTime))
                        {
                            if (SchedulDict_Classroom[crmId].Schedule[nextTime] == null)
                                SchedulDict_Classroom[crmId].Schedule[nextTime] = new ViewScheduleCell();
                            SchedulDict_Classroom[crmId].Schedule[nextTime].Lesson = viLsn;
                        }
                    }
                }

            }
            // Must run before BuildTeacherGroup, which reads the ManageInfoList filled here to
            // form the head-teacher group.
            foreach (var schduleItem in SchedulDict_Squad.Values)
                SetHeadTeacher(schduleItem);
            foreach (var schduleItem in SchedulDict_Teacher.Values)
                SetHeadTeacher(schduleItem);
            #endregion

            // These take the lists set by BuildScheduleDict above; moved before it, they would
            // receive null.
            BuildSquadGroup(ScheduleList_Squad);
            BuildTeacherGroup(ScheduleList_Teacher);
            #region 开会
            // Meetings go only into schedules that already exist, so a classroom or teacher with
            // no lessons gets no meeting cell. One ViewMeeting object is shared by all cells of a
            // meeting.
            foreach (var meeting in Lesson.Data.MeetingList)
            {
                var viewMeeting = new ViewMeeting
                {
                    MeetingName = meeting.Name
                };
                // A ClassroomId of 0 or less means no room; the room names are recorded on the
                // meeting even when that room has no schedule.
                if (meeting.ClassroomId > 0)
                {
                    var crmItem = BaseData.TryGetClassroom(meeting.ClassroomId);
                    viewMeeting.ClassroomName = crmItem.Name;
                    viewMeeting.ClassroomShortName = crmItem.ShortName;
                    if (SchedulDict_Classroom.ContainsKey(meeting.ClassroomId))
                    {
                        EntitySchedule<EnVCClassroom> crmSchdue = SchedulDict_Classroom[meeting.ClassroomId];
                        foreach (var TimeItem in meeting.ExTimes)
                        {
                            VcTime crntTime = TimeItem;
                            // Disabled meeting times are skipped; Meeting is set beside any Lesson
                            // already in the cell rather than replacing it.
                            if (Solution.TimeIsEnabled(crntTime, false))
                            {
                                if (crmSchdue.Schedule[crntTime] == null)
                                    crmSchdue.Schedule[crntTime] = new ViewScheduleCell();
                                crmSchdue.Schedule[crntTime].Meeting = viewMeeting;
                            }
                        }
                    }
                }
                // Members without a teacher schedule are ignored.
                foreach (var mmbId in meeting.ExMembeies)
                {
                    if (SchedulDict_Teacher.ContainsKey(mmbId))
                    {
                        EntitySchedule<EnVCTeacher> tchSchdue = SchedulDict_Teacher[mmbId];
                        foreach (var TimeItem in meeting.ExTimes)
                        {
                            VcTime crntTime = TimeItem;
                            if (Solution.TimeIsEnabled(crntTime, false))
                            {
                                if (tchSchdue.Schedule[crntTime] == null)
                                    tchSchdue.Schedule[crntTime] = new ViewScheduleCell();
                                tchSchdue.Schedule[crntTime].Meeting = viewMeeting;
                            }
                        }
                    }
                }
            }
            #endregion
            #region 寻找禁行规则
            // Only rules with at least one Estop value that carries a non-empty remark are
            // processed; that remark is what ends up in the cell.
            foreach (var entityAbsRule in RuleGroup.Data.EntityAbsRuleList)
            {
                if (entityAbsRule.Values.Any(x => x.RuleValue == AbsRule.Estop && !string.IsNullOrEmpty(x.Remark)))
                {
                    IList<EntityIdf> targetEntityList = null;
                    // The rule's entity is expanded: a rule group to its members, a grade to all
                    // its squads, anything else to itself.
                    if (entityAbsRule.Entity.EntityType == typeof(EnVCGroupOfRule))
                    {
                        targetEntityList = RuleGroup.TryGetMemberListByGroupOfRuleId(entityAbsRule.Entity.EntityId);
                    }
                    else if (entityAbsRule.Entity.EntityType == typeof(EnVCGrade))
                    {
                        // Picks the squads whose GradeId equals the rule's grade id and wraps each
                        // one as an EntityIdf.
                        targetEntityList = BaseData.Data.SquadList.
                            Select(x => x.GradeId == entityAbsRule.Entity.EntityId, y => new EntityIdf(y)).ToList();
                    }
                    else
                    {
                        targetEntityList = new List<EntityIdf> { entityAbsRule.Entity };
                    }
                    foreach (var targetEntity in targetEntityList)
                    {
                        foreach (var tm in entityAbsRule.Values)
                        {
                            // Each value is checked again, because the Any above only proves that
                            // one qualifying value exists.
                            if (Solution.TimeIsEnabled(tm.Time, false) &&
                                tm.RuleValue == AbsRule.Estop && !string.IsNullOrEmpty(tm.Remark))
                            {
                                // Targets of other types, or without a schedule, are skipped.
                                // EstopRemark sits beside any lesson or meeting in the cell, and a
                                // later rule at the same time overwrites it.
                                if (targetEntity.EntityType == typeof(EnVCSquad) && SchedulDict_Squad.ContainsKey(targetEntity.EntityId))
                                {
                                    if (SchedulDict_Squad[targetEntity.EntityId].Schedule[tm.Time] == null)
                                        SchedulDict_Squad[targetEntity.EntityId].Schedule[tm.Time] = new ViewScheduleCell();
                                    SchedulDict_Squad[targetEntity.EntityId].Schedule[tm.Time].EstopRemark = tm.Remark;
                                }
                                else if (targetEntity.EntityType == typeof(EnVCTeacher) && SchedulDict_Teacher.ContainsKey(targetEntity.EntityId))
                                {
                                    if (SchedulDict_Teacher[targetEntity.EntityId].Schedule[tm.Time] == null)
                                        SchedulDict_Teacher[targetEntity.EntityId].Schedule[tm.Time] = new ViewScheduleCell();
                                    SchedulDict_Teacher[targetEntity.EntityId].Schedule[tm.Time].EstopRemark = tm.Remark;
                                }
                                else if (targetEntity.EntityType == typeof(EnVCClassroom) && SchedulDict_Classroom.ContainsKey(targetEntity.EntityId))
                                {
                                    if (SchedulDict_Classroom[targetEntity.EntityId].Schedule[tm.Time] == null)
                                        SchedulDict_Classroom[targetEntity.EntityId].Schedule[tm.Time] = new ViewScheduleCell();
                                    SchedulDict_Classroom[targetEntity.EntityId].Schedule[tm.Time].EstopRemark = tm.Remark;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Fills ManageInfoList: for a squad, the entity that manages it; for a teacher, the squads
        /// that teacher manages. Any other T leaves the list unchanged.
        /// </summary>
        private void SetHeadTeacher<T>(EntitySchedule<T> entitySchedule) where T : IRootEntity
        {
            if (typeof(T) == typeof(EnVCSquad))
            {
                // A default EntityIdf result means the squad has no manager, so nothing is added.
                var mgrIdf = this.Lesson.TryGetManagerByEntity(new EntityIdf(entitySchedule.Entity), null);
                if (mgrIdf != default(EntityIdf))
                    entitySchedule.ManageInfoList.Add(this.BaseData.GetEntity(mgrIdf));
            }
            else if (typeof(T) == typeof(EnVCTeacher))
            {
                var mgrIdfList = this.Lesson.TryGetManagerOfList(new EntityIdf(entitySchedule.Entity), null);
                if (mgrIdfList != null && mgrIdfList.Count > 0)
                {
                    foreach (var mgrIdf in mgrIdfList)
                    {
                        // Only managed squads count; other managed types, and ids that BaseData
                        // cannot resolve to an entity, are dropped.
                        if (mgrIdf.EntityTypeName == typeof(EnVCSquad).Name)
                        {
                            var squad = this.BaseData.GetEntity(mgrIdf);
                            if (squad != null)
                                entitySchedule.ManageInfoList.Add(squad);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups squad schedules under three kinds of key: the negated grade id for grade groups,
        /// 0 for the fallback group, and the rule group AutoId for rule groups. For example, a
        /// squad with grade 7 and valid rule groups 12 and 15 is listed under keys -7, 12 and 15.
        /// </summary>
        private void BuildSquadGroup(IList<EntitySchedule<EnVCSquad>> ScheduleList_Squad)
        {
            SortedDictionary<Int64, GroupSchedule<EnVCSquad>> groupScheduleDict = new SortedDictionary<long, GroupSchedule<EnVCSquad>>();
            foreach (var schduleItem in ScheduleList_Squad)
            {
                // A GradeId of 0 or less, or a grade that cannot be found, leaves grade null.
                var grade = schduleItem.Entity.GradeId > 0 ? this.BaseData.TryGetGrade(schduleItem.Entity.GradeId) : null;
                if (grade != null)
                {
                    // The synthetic group takes the grade's name and Sequence and carries the
                    // negated id, which the final sort uses to put grade groups first.
                    if (groupScheduleDict.ContainsKey(-grade.AutoId))
                        groupScheduleDict[-grade.AutoId].MemberList.Add(schduleItem);
                    else
                        groupScheduleDict.Add(-grade.AutoId, new GroupSchedule<EnVCSquad>
                        {
                            GroupEntity = new EnVCGroupOfRule() { MemberTypeName = typeof(EnVCSquad).Name , Name = grade.Name , Sequence = grade.Sequence ,AutoId = -grade.AutoId },
                            MemberList = new List<EntitySchedule<EnVCSquad>> { schduleItem }
                        });
                }
                IList<EnVCGroupOfRule> grpItemList = null;
                grpItemList = this.RuleGroup.TryGetGroupOfRuleListByEntity(new EntityIdf(schduleItem.Entity));
                // Groups flagged IsInvalidAtSltAndOutput are removed; if all of them are removed,
                // the squad counts as having no rule group.
                if (grpItemList != null && grpItemList.Count > 0)
                    grpItemList = grpItemList.Where(x => !x.IsInvalidAtSltAndOutput).ToList();
                if (grpItemList == null || grpItemList.Count == 0)
                {
                    // A squad goes to the fallback group only when it has neither a grade nor a
                    // valid rule group.
                    if (grade == null)
                    {
                        if (groupScheduleDict.ContainsKey(0))
                            groupScheduleDict[0].MemberList.Add(schduleItem);
                        else
                            groupScheduleDict.Add(0, new GroupSchedule<EnVCSquad>
                            {
                                GroupEntity = new EnVCGroupOfRule() { MemberTypeName = typeof(EnVCSquad).Name , Name = "其他" },
                                MemberList = new List<EntitySchedule<EnVCSquad>> { schduleItem }
                            });
                    }
                }
                else
                {
                    foreach (var grp in grpItemList)
                    {
                        if (groupScheduleDict.ContainsKey(grp.AutoId))
                            groupScheduleDict[grp.AutoId].MemberList.Add(schduleItem);
                        else
                            groupScheduleDict.Add(grp.AutoId, new GroupSchedule<EnVCSquad> { GroupEntity = grp, MemberList = new List<EntitySchedule<EnVCSquad>>() { schduleItem } });
                    }
                }
            }
            // The sort key is the group id's sign shifted to 0, 1 or 2, followed by Sequence as
            // text: grade groups get '0', the fallback group '1' and rule groups '2'. For example,
            // a grade group with Sequence 3 sorts as '03', ahead of a rule group with Sequence 1
            // at '21'.
            this.ScheduleList_SquadGroup = groupScheduleDict.Values.OrderBy(x => (Math.Sign(x.GroupEntity.AutoId) + 1).ToString() + x.GroupEntity.Sequence).ToList();
        }

        /// <summary>
        /// Groups teacher schedules under key 0 for head teachers, rule group ids for valid rule
        /// groups, and -1 for teachers with no valid rule group. A head teacher is also placed in
        /// their rule groups or in the fallback group.
        /// </summary>
        private void BuildTeacherGroup(IList<EntitySchedule<EnVCTeacher>> ScheduleList_Teacher)
        {
            SortedDictionary<Int64, GroupSchedule<EnVCTeacher>> groupScheduleDict = new SortedDictionary<long, GroupSchedule<EnVCTeacher>>();
            foreach (var schduleItem in ScheduleList_Teacher)
            {
                if (schduleItem.ManageInfoList != null && schduleItem.ManageInfoList.Count > 0)
                {
                    // The break stops at the first managed squad, so a teacher who manages several
                    // squads joins the head-teacher group once.
                    foreach (var item in schduleItem.ManageInfoList)
                    {
                        // 班主任：管理着班级的老师，只加入一次
                        if (item is EnVCSquad)
                        {
                            if (groupScheduleDict.ContainsKey(0))
                                groupScheduleDict[0].MemberList.Add(schduleItem);
                            else
                                groupScheduleDict.Add(0, new GroupSchedule<EnVCTeacher>
                                {
                                    GroupEntity = new EnVCGroupOfRule() { AutoId = 0, MemberTypeName = typeof(EnVCTeacher).Name ,Name = "班主任", },
                                    MemberList = new List<EntitySchedule<EnVCTeacher>>() { schduleItem }
                                });
                            break;
                        }
                    }
                }
                IList<EnVCGroupOfRule> grpItemList = null;
                grpItemList = this.RuleGroup.TryGetGroupOfRuleListByEntity(new EntityIdf(schduleItem.Entity));
                if (grpItemList != null && grpItemList.Count > 0)
                    grpItemList = grpItemList.Where(x => !x.IsInvalidAtSltAndOutput).ToList();
                // Unlike squads, every teacher without a valid rule group lands in the fallback
                // group, whether or not they are a head teacher.
                if (grpItemList == null || grpItemList.Count == 0)
                {
                    if (groupScheduleDict.ContainsKey(-1))
                        groupScheduleDict[-1].MemberList.Add(schduleItem);
                    else
                        groupScheduleDict.Add(-1, new GroupSchedule<EnVCTeacher> { GroupEntity = new EnVCGroupOfRule { AutoId = -1, MemberTypeName = typeof(EnVCTeacher).Name, Name = "其他" }, MemberList = new List<EntitySchedule<EnVCTeacher>>() { schduleItem } });
                }
                else
                {
                    foreach (var grp in grpItemList)
                    {
                        if (groupScheduleDict.ContainsKey(grp.AutoId))
                            groupScheduleDict[grp.AutoId].MemberList.Add(schduleItem);
                        else
                            groupScheduleDict.Add(grp.AutoId, new GroupSchedule<EnVCTeacher> { GroupEntity = grp, MemberList = new List<EntitySchedule<EnVCTeacher>>() { schduleItem } });
                    }
                }
            }
            // Rule groups (positive ids) get prefix '0', the head-teacher group (id 0) '1' and the
            // fallback group (id -1) '2', each followed by Sequence as text. So the head-teacher
            // group always sorts after every rule group.
            this.ScheduleList_TeacherGroup = groupScheduleDict.Values.OrderBy(x => (x.GroupEntity.AutoId > 0 ? "0" : (x.GroupEntity.AutoId == 0 ? "1" : "2")) + x.GroupEntity.Sequence).ToList();
        }

        /// <summary>
        /// Walks lesson views by subject sequence and then squad names, so each schedule's
        /// LessonList keeps that order. A schedule is created the first time an entity appears,
        /// holding its entity from BaseData, an empty ManageInfoList and a blank time matrix for
        /// the solution.
        /// </summary>
        private void BuildScheduleDict(IDictionary<Int64, ViewLesson> SquadLsnViewDict,
            IDictionary<Int64, EntitySchedule<EnVCSquad>> ScheduleDict_Squad, IDictionary<Int64, EntitySchedule<EnVCTeacher>> ScheduleDict_Teacher, IDictionary<Int64, EntitySchedule<EnVCClassroom>> ScheduleDict_Classroom)
        {
            // The key is text: subject sequence 2 with squad names 'A' gives '2 A'.
            IEnumerable<ViewLesson> viewLesson_OrderBy = SquadLsnViewDict.Values.OrderBy(x => x.SubjectSequence + " " + x.SquadNames);
            EnVCLesson lsn;
            foreach (var viewLsn in viewLesson_OrderBy)
            {
                lsn = viewLsn.Value;
                // SquadLsnViewDict[lsn.AutoId] is the view being walked; the entity returned by
                // the lookup is stored as it is.
                foreach (var sqdId in lsn.EachSquadId())
                    if (ScheduleDict_Squad.ContainsKey(sqdId))
                        ScheduleDict_Squad[sqdId].LessonList.Add(SquadLsnViewDict[lsn.AutoId]);
                    else
                        ScheduleDict_Squad.Add(sqdId, new EntitySchedule<EnVCSquad> { Entity = BaseData.TryGetSquad(sqdId), LessonList = new List<ViewLesson> { SquadLsnViewDict[lsn.AutoId] }, ManageInfoList = new List<IRootEntity>(), Schedule = new VcTimeMatrix<ViewScheduleCell>(this.Solution) });
                foreach (var teaId in lsn.EachTeacherId())
                    if (ScheduleDict_Teacher.ContainsKey(teaId))
                        ScheduleDict_Teacher[teaId].LessonList.Add(SquadLsnViewDict[lsn.AutoId]);
                    else
                        ScheduleDict_Teacher.Add(teaId, new EntitySchedule<EnVCTeacher> { Entity = BaseData.TryGetTeacher(teaId), LessonList = new List<ViewLesson> { SquadLsnViewDict[lsn.AutoId] }, ManageInfoList = new List<IRootEntity>(), Schedule = new VcTimeMatrix<ViewScheduleCell>(this.Solution) });
                foreach (var crmId in lsn.EachClassroomId())
                    if (ScheduleDict_Classroom.ContainsKey(crmId))
                        ScheduleDict_Classroom[crmId].LessonList.Add(SquadLsnViewDict[lsn.AutoId]);
                    else
                    {
                        // Shared classrooms are never added, so each lesson that uses one repeats
                        // this lookup, and such rooms get no schedule anywhere in Init.
                        var crmItem = BaseData.TryGetClassroom(crmId);
                        if (!crmItem.IsShare)
                        {
                            ScheduleDict_Classroom.Add(crmId, new EntitySchedule<EnVCClassroom> { Entity = crmItem, LessonList = new List<ViewLesson> { SquadLsnViewDict[lsn.AutoId] }, ManageInfoList = new List<IRootEntity>(), Schedule = new VcTimeMatrix<ViewScheduleCell>(this.Solution) });
                        }
                    }
            }
            // The public lists are ordered by each entity's Sequence, not by the dictionary's id
            // order.
            this.ScheduleList_Squad = ScheduleDict_Squad.Values.OrderBy(x => x.Entity.Sequence).ToList();
            this.ScheduleList_Teacher = ScheduleDict_Teacher.Values.OrderBy(x => x.Entity.Sequence).ToList();
            this.ScheduleList_Classroom = ScheduleDict_Classroom.Values.OrderBy(x => x.Entity.Sequence).ToList();
        }
    }
}
