/*
 * In-memory ISlnDataReader holding one small timetable solution in public lists. Each filled List
 * method returns its field's own list, so a test can edit the data before or after handing the
 * reader over. Kinds with no data return a new empty list on every call, and the relation and time
 * lookups keep only the requested kinds. Comments mark the acts that fall outside the week or the
 * day.
 */
using System.Collections.Generic;
using System.Linq;
using Evrinia.K12VC.Model;

namespace VCModel.Tests
{
    /// <summary>In-memory ISlnDataReader, the way a library caller hands one in; filled with one small school.</summary>
    class MemSlnReader : ISlnDataReader
    {
        /// <summary>
        /// By the act comments, a TimeValue reads as day times 100 plus section, so 208 is Tuesday,
        /// section 8. The active-day string marks Saturday inactive, and the section sizes add up
        /// to 8 a day.
        /// </summary>
        public EnVCSolution Solution { get; set; } = new EnVCSolution { AutoId = 1, Name = "2026春", RecycleMode = TimeRecycleMode.SingleWeek, ActiveDayArrRv = "1111100", SectionSizeArrRv = "0,4,0,4,0" };
        public EnPFUser Admin { get; set; } = new EnPFUser { AutoId = 1, CustomerName = "一中", IsAdmin = true };
        public List<EnVCSolutionCfg> Cfgs = new List<EnVCSolutionCfg>();
        public List<EnVCArea> Areas = new List<EnVCArea> { new EnVCArea { AutoId = 51, Name = "东校区", Sequence = "1" } };
        public List<EnVCGrade> Grades = new List<EnVCGrade> { new EnVCGrade { AutoId = 1, Name = "初一", Sequence = "1" } };
        /// <summary>
        /// Sequence runs against AutoId (11 has "2", 12 has "1"), so ordering by Sequence gives a
        /// different result from ordering by id. Sequence values are strings.
        /// </summary>
        public List<EnVCSquad> Squads = new List<EnVCSquad> {
            new EnVCSquad { AutoId = 11, SolutionId = 1, GradeId = 1, Name = "初一(1)班", ShortName = "1班", Sequence = "2" },
            new EnVCSquad { AutoId = 12, SolutionId = 1, GradeId = 1, Name = "初一(2)班", ShortName = "2班", Sequence = "1" } };
        public List<EnVCSubject> Subjects = new List<EnVCSubject> { new EnVCSubject { AutoId = 21, Name = "数学", ShortName = "数", Sequence = "1" } };
        public List<EnVCTeacher> Teachers = new List<EnVCTeacher> {
            new EnVCTeacher { AutoId = 31, SolutionId = 1, Name = "张三", Sequence = "1" },
            new EnVCTeacher { AutoId = 32, SolutionId = 1, Name = "李四", Sequence = "2" } };
        public List<EnVCClassroom> Rooms = new List<EnVCClassroom> { new EnVCClassroom { AutoId = 41, AreaId = 51, Name = "物理室", Sequence = "1" } };
        /// <summary>
        /// Lesson 102 has no classroom, unlike 101, which uses room 41 in area 51.
        /// </summary>
        public List<EnVCLesson> Lessons = new List<EnVCLesson> {
            new EnVCLesson { AutoId = 101, Subject1Id = 21, Squad1Id = 11, Teacher1Id = 31, Classroom1Id = 41, LessonActCount = 5 },
            new EnVCLesson { AutoId = 102, Subject1Id = 21, Squad1Id = 12, Teacher1Id = 32, LessonActCount = 5 } };
        public List<EnVCLessonAct> Acts = new List<EnVCLessonAct> {
            new EnVCLessonAct { AutoId = 1, LessonId = 101, TimeValue = 101, IsDblAct = true },  // 周一1-2节
            new EnVCLessonAct { AutoId = 2, LessonId = 102, TimeValue = 604 },                   // 周六：不上课
            new EnVCLessonAct { AutoId = 3, LessonId = 102, TimeValue = 208, IsDblAct = true } }; // 周二第8节：没有第9节
        public List<EnVCMeeting> Meetings = new List<EnVCMeeting> { new EnVCMeeting { AutoId = 71, Name = "数学教研" } };
        public List<EnVCMeetingAct> MeetingActs = new List<EnVCMeetingAct> { new EnVCMeetingAct { MeetingId = 71, TimeValue = 105 } };
        public List<EnVCMeetingTeacher> MeetingTeachers = new List<EnVCMeetingTeacher> { new EnVCMeetingTeacher { MeetingId = 71, TeacherId = 31 } };
        /// <summary>
        /// Both groups take teachers as members, and their Sequence again runs against AutoId.
        /// </summary>
        public List<EnVCGroupOfRule> Groups = new List<EnVCGroupOfRule> {
            new EnVCGroupOfRule { AutoId = 61, Name = "理科组", Sequence = "2", MemberTypeName = "EnVCTeacher" },
            new EnVCGroupOfRule { AutoId = 62, Name = "骨干", Sequence = "1", MemberTypeName = "EnVCTeacher" } };
        /// <summary>
        /// Squad 11 is managed by teacher 32, and teacher 31 belongs to both groups. Only the
        /// squad's identifier carries a SolutionId.
        /// </summary>
        public List<EntityRelation> Relations = new List<EntityRelation> {
            Rln(EntityRelationKind.SquadManger, new EntityIdf(typeof(EnVCSquad), 11) { SolutionId = 1 }, new EntityIdf(typeof(EnVCTeacher), 32)),
            Rln(EntityRelationKind.GroupMember, new EntityIdf(typeof(EnVCGroupOfRule), 61), new EntityIdf(typeof(EnVCTeacher), 31)),
            Rln(EntityRelationKind.GroupMember, new EntityIdf(typeof(EnVCGroupOfRule), 62), new EntityIdf(typeof(EnVCTeacher), 31)) };
        /// <summary>
        /// Teacher 31 is barred (Estop) at time 103, with a remark.
        /// </summary>
        public List<EntityAbsRules> AbsRules = new List<EntityAbsRules> { new EntityAbsRules { Entity = new EntityIdf(typeof(EnVCTeacher), 31),
            Values = new List<VcTimeAbsRule> { new VcTimeAbsRule { Time = new VcTime(103), RuleValue = AbsRule.Estop, Remark = "外出" } } } };
        public List<EntityTimes> Times = new List<EntityTimes>();

        /// <summary>
        /// Static because field initializers cannot call instance members.
        /// </summary>
        static EntityRelation Rln(EntityRelationKind k, EntityIdf from, EntityIdf to) { return new EntityRelation { Kind = k, From = from, To = to }; }

        public IList<EnVCSolutionCfg> ListConfig() { return Cfgs; }
        public IList<EnVCArea> ListArea() { return Areas; }
        public IList<EnVCGrade> ListGrade() { return Grades; }
        public IList<EnVCSquad> ListSquad() { return Squads; }
        public IList<EnVCSubject> ListSubject() { return Subjects; }
        /// <summary>
        /// A fresh list on every call, so anything a caller adds to it is not kept.
        /// </summary>
        public IList<EnVCResource> ListResource() { return new List<EnVCResource>(); }
        public IList<EnVCTeacher> ListTeacher() { return Teachers; }
        public IList<EnVCClassroom> ListClassroom() { return Rooms; }
        public IList<EnVCLessonCategory> ListLessonCategory() { return new List<EnVCLessonCategory>(); }
        public IList<EnVCGradeLesson> ListGradeLesson() { return new List<EnVCGradeLesson>(); }
        public IList<EnVCLesson> ListLesson() { return Lessons; }
        public IList<EnVCPreSchedule> ListPreSchedule() { return new List<EnVCPreSchedule>(); }
        public IList<EntityLock> ListEntityLock() { return new List<EntityLock>(); }
        public IList<EnVCLessonAct> ListLessonAct() { return Acts; }
        public IList<EnVCMeeting> ListMeeting() { return Meetings; }
        public IList<EnVCMeetingAct> ListMeetingAct() { return MeetingActs; }
        public IList<EnVCMeetingTeacher> ListMeetingTeacher() { return MeetingTeachers; }
        public IList<EnVCGroupOfLsnSeries> LisGroupOfLsnSeries() { return new List<EnVCGroupOfLsnSeries>(); }
        public IList<EnVCGroupOfRule> ListGroupOfRule() { return Groups; }
        public IList<EnVCGroupOfTchActSumSmooth> ListGroupOfTchActSumSmooth() { return new List<EnVCGroupOfTchActSumSmooth>(); }
        public IList<EnVCGroupOfTchMutex> ListGroupOfTchMutex() { return new List<EnVCGroupOfTchMutex>(); }
        public IList<EnVCGroupOfTchStyle> ListGroupOfTchStyle() { return new List<EnVCGroupOfTchStyle>(); }
        public IList<EnVCGroupOfView> ListGroupOfView() { return new List<EnVCGroupOfView>(); }
        /// <summary>
        /// With no kinds passed, params gives an empty array and the result is empty.
        /// </summary>
        public IList<EntityRelation> ListEntityRelation(params EntityRelationKind[] kinds) { return Relations.Where(x => kinds.Contains(x.Kind)).ToList(); }
        public IList<EntityAbsRules> ListEntityAbsRule() { return AbsRules; }
        public IList<EntityCombAbsRule> ListEntityCombAbsRule() { return new List<EntityCombAbsRule>(); }
        public IList<EntityAbsRules> ListSquadManagerAbsRule() { return new List<EntityAbsRules>(); }
        /// <summary>
        /// Times starts empty, so every kind returns nothing until a test fills it.
        /// </summary>
        public IList<EntityTimes> ListEntityTime(params EntityTimeCellKind[] kinds) { return Times.Where(x => kinds.Contains(x.Kind)).ToList(); }
    }
}
