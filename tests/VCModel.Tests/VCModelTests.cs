/*
 * Exercises the timetable model over data served by MemSlnReader. A DataContainerSln_Publish
 * snapshot is read from the reader, and the base-data, lesson and rule providers and both
 * ViewDataProviderSln classes index it into lookups and per-entity week grids. Other tests cover
 * the act-time and name-list codecs, view and user settings stored in memory, session helpers, the
 * CountdownEvent latch, DcFBData sorting, EntityIdf keys and the solution time grid. Several tests
 * change the reader or the snapshot and then build a new provider, so inside a test the order of
 * those steps matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evrinia.K12VC.Model;
using Evrinia.K12JW.Model;
using TorsaRen.Framework.Config;
using Xunit;
using WP = Evrinia.K12VC.Model.WebPublish;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VCModel.Tests
{
    public class VCModelTests
    {
        /// <summary>
        /// Builds a key with no SolutionId; the asserts can compare it with keys made elsewhere
        /// because EntityIdf equality ignores SolutionId, as Rules_EntityIdfKeys_IgnoreSolutionId
        /// shows.
        /// </summary>
        static EntityIdf Idf<T>(long id) { return new EntityIdf(typeof(T), id); }
        /// <summary>
        /// Without a reader each call gets a fresh MemSlnReader, so edits in one test never reach
        /// another; passing one lets a test add rows first.
        /// </summary>
        static DataContainerSln_Publish Snapshot(MemSlnReader r = null) { return new DataContainerSln_Publish(r ?? new MemSlnReader()); }

        [Fact]
        public void Snapshot_LoadsSolutionFromReader_AndClonesDeep()
        {
            var c = Snapshot();
            Assert.Equal("一中", c.CustomerName);
            Assert.Equal(2, c.BaseData.SquadList.Count);
            Assert.Single(c.Lesson.EntityManagerList);                       // only the manager kinds
            Assert.Equal(2, c.RlnAndRule.GroupMemberRelationList.Count);
            // The single meeting's time and member lists come back already parsed into VcTime and
            // long values.
            var m = c.Lesson.MeetingList.Single();
            Assert.Equal(new[] { new VcTime(105) }, m.ExTimes);
            Assert.Equal(new long[] { 31 }, m.ExMembeies);
            Assert.Equal("01100", c.UICfg[ViewDataKind.Squad].ValuesStr);

            // Clone must copy deeply: setting Squad1Id on the copy leaves the original at 11, and
            // a cloned rule's Values list is a different instance.
            var copy = c.Lesson.Clone();
            copy.LessonList[0].Squad1Id = 99;
            Assert.Equal(11, c.Lesson.LessonList[0].Squad1Id);
            Assert.NotSame(c.RlnAndRule.EntityAbsRuleList[0].Values, c.RlnAndRule.Clone().EntityAbsRuleList[0].Values);
        }

        [Fact]
        public void BaseDataLookup_ByIdAndName_SortedAndNamesFilled()
        {
            var p = new DataProviderBaseData(Snapshot().BaseData, true);
            Assert.Equal(new long[] { 12, 11 }, p.ListSquad().Select(x => x.AutoId));   // grade seq, then own seq
            Assert.Equal(11, p.TryGetSquad("  1班 ").AutoId);                           // short name, spaces ignored
            Assert.Equal(31, p.TryGetTeacher("张三").AutoId);
            Assert.Null(p.TryGetTeacher(999));
            Assert.Equal("初一", p.TryGetSquad(11).GradeName);
            Assert.Equal("东校区", p.TryGetClassroom(41).AreaName);
            Assert.Equal("李四", p.TryGetEntity(Idf<EnVCTeacher>(32)).Name);
            // An empty EntityIdf gives null, while GetEntity throws; Assert.Throws matches the
            // exact type, so the thrown exception must be System.Exception itself.
            Assert.Null(p.TryGetEntity(new EntityIdf()));
            Assert.Throws<Exception>(() => p.GetEntity(Idf<EnVCTeacher>(999)));
        }

        [Fact]
        public void LessonIndex_PerEntity_Managers_Meetings()
        {
            var p = new DataProviderLesson(Snapshot().Lesson, true);
            // Lesson 101 is the only lesson indexed under classroom 41.
            Assert.Equal(101, p.ListLessonByEntity(Idf<EnVCClassroom>(41)).Single().AutoId);
            Assert.Equal(Idf<EnVCTeacher>(32), p.TryGetManagerByEntity(Idf<EnVCSquad>(11), null));   // SolutionId not compared
            // The reverse lookup: teacher 32 manages squad 11 and nothing else.
            Assert.Equal(Idf<EnVCSquad>(11), p.TryGetManagerOfList(Idf<EnVCTeacher>(32), null).Single());
            // Meeting 71 is found through its member, teacher 31.
            Assert.Equal(71, p.TryGetMeetingListByEntity(Idf<EnVCTeacher>(31)).Single().AutoId);
            Assert.Equal(102, p.TryGetLesson(102).AutoId);
        }

        [Fact]
        public void RuleIndex_RulesGroupsAndDoubleStartTimes()
        {
            // The reader is kept so the second snapshot below picks up the time row added to it.
            var r = new MemSlnReader();
            var p = new DataProviderRlnAndRule(Snapshot(r).RlnAndRule, true);
            Assert.Equal(AbsRule.Estop, p.TryGetAbsRulesListByEntity(Idf<EnVCTeacher>(31)).Single().RuleValue);
            Assert.Equal(new long[] { 62, 61 }, p.TryGetGroupOfRuleListByEntity(Idf<EnVCTeacher>(31)).Select(x => x.AutoId)); // by Sequence
            Assert.Equal(Idf<EnVCTeacher>(31), p.TryGetMemberListByGroupOfRuleId(61).Single());
            Assert.True(p.DblLsnStartTimeMatrix[new VcTime(1499)]);          // none configured: every period allowed

            // Adding a DblLsnStartTime row with an empty EntityIdf and only time 101 narrows the
            // matrix: afterwards 101 is true and 103 is false.
            r.Times.Add(new EntityTimes { Kind = EntityTimeCellKind.DblLsnStartTime, Entity = new EntityIdf(), Values = new List<VcTime> { new VcTime(101) } });
            p = new DataProviderRlnAndRule(Snapshot(r).RlnAndRule, false);
            Assert.True(p.DblLsnStartTimeMatrix[new VcTime(101)]);
            Assert.False(p.DblLsnStartTimeMatrix[new VcTime(103)]);
        }

        [Fact]
        public void Timetables_PerSquadTeacherRoom()
        {
            // The "\n" argument is the same newline text BuildText takes when the split is
            // NewLine.
            var v = new ViewDataProviderSln(Snapshot(), "\n");
            var s11 = v.ScheduleList_Squad.Single(x => x.Entity.AutoId == 11).Schedule;
            var s12 = v.ScheduleList_Squad.Single(x => x.Entity.AutoId == 12).Schedule;
            // VcTime reads as day times 100 plus period: 101 is day 1 period 1, 604 is day 6
            // period 4, and 209 would be a ninth period.
            Assert.Equal(101, s11[new VcTime(101)].Value.AutoId);
            Assert.Same(s11[new VcTime(101)], s11[new VcTime(102)]);      // double act fills the next period
            Assert.Null(s12[new VcTime(604)]);                             // Saturday is disabled
            Assert.NotNull(s12[new VcTime(208)]);
            Assert.Null(s12[new VcTime(209)]);                             // no 9th period
            Assert.Equal(7 * 8, s11.Count());                              // the whole week grid, enabled or not
            // One grid per classroom, and the default data holds classroom 41 only.
            Assert.Single(v.ScheduleList_Classroom);
            Assert.Equal("李四", v.ScheduleList_Squad.Single(x => x.Entity.AutoId == 11).ManageInfoList.Single().Name);
            // Teacher groups come out in this fixed order; the web-publish test below shows that
            // 班主任 holds the squad managers.
            Assert.Equal(new[] { "骨干", "理科组", "班主任", "其他" }, v.ScheduleList_TeacherGroup.Select(x => x.GroupEntity.Name));
            Assert.Equal("初一", v.ScheduleList_SquadGroup.Single().GroupEntity.Name);
        }

        [Fact]
        public void WebPublishTimetables_AddMeetingsRemarksAndHomeroomGroup()
        {
            // The web-publish provider builds cells that carry meetings and estop remarks beside
            // lessons.
            var v = new WP.ViewDataProviderSln(Snapshot(), "\n");
            var t31 = v.ScheduleList_Teacher.Single(x => x.Entity.AutoId == 31).Schedule;
            Assert.Equal("数学教研", t31[new VcTime(105)].Meeting.MeetingName);
            // At 103 the cell carries the EstopRemark of teacher 31's Estop rule rather than a
            // lesson.
            Assert.Equal("外出", t31[new VcTime(103)].EstopRemark);
            // At 102 the cell still shows lesson 101, filled in by its double act as in the squad
            // grid.
            Assert.Equal(101, t31[new VcTime(102)].Lesson.Value.AutoId);
            var homeroom = v.ScheduleList_TeacherGroup.Single(x => x.GroupEntity.Name == "班主任");
            // Only teacher 32, who manages squad 11, lands in the homeroom group.
            Assert.Equal(32, homeroom.MemberList.Single().Entity.AutoId);
        }

        [Fact]
        public void CellText_FollowsViewConfig()
        {
            var c = Snapshot();
            var bd = new DataProviderBaseData(c.BaseData, false);
            // ViewLesson resolves the lesson's ids into names through the base-data provider.
            var lsn = new ViewLesson(bd, c.Lesson.LessonList[0]);
            var cfg = c.UICfg;                                             // squad view "01100", split Blank
            // With squad view "01100" and the Blank split, the two shown parts are joined by a
            // space.
            Assert.Equal("数学 张三", ViewLesson.BuildText(lsn, typeof(EnVCSquad), cfg, "\n"));
            cfg[ViewDataKind.Squad] = new VcViewConfigItem("02100");
            cfg.SplitOfProperty = ViewTextSplit.NewLine;
            // After switching to "02100" and NewLine, the subject shows as its first character and
            // the parts are joined by the passed "\n".
            Assert.Equal("数\n张三", ViewLesson.BuildText(lsn, typeof(EnVCSquad), cfg, "\n"));
            // FousKey depends on the viewing type: "21" for the squad view, the squad's name for
            // the teacher view.
            Assert.Equal("21", ViewLesson.BuildWebCell(lsn, typeof(EnVCSquad), cfg).FousKey);
            Assert.Equal("初一(1)班", ViewLesson.BuildWebCell(lsn, typeof(EnVCTeacher), cfg).FousKey);
            // Grade is not a type BuildText handles, so it throws.
            Assert.Throws<Exception>(() => ViewLesson.BuildText(lsn, typeof(EnVCGrade), cfg, "\n"));

            // For a Selective lesson the web-publish builder starts the text with LessonAlias.
            c.Lesson.LessonList[0].CombinedKind = LessonCombinedKind.Selective;
            c.Lesson.LessonList[0].LessonAlias = "选修A";
            Assert.StartsWith("选修A", WP.ViewBuilder.BuildText(new WP.ViewLesson(bd, c.Lesson.LessonList[0]), typeof(EnVCSquad), cfg, "\n"));
        }

        [Fact]
        public void ViewSettings_RoundTripThroughSolutionConfig()
        {
            // SolutionCfgReader wraps the reader, and SolutionViewCfgMng reads and writes view
            // settings through it.
            var store = new SolutionCfgReader(new MemSlnReader());
            var mng = new SolutionViewCfgMng(store);
            var cfg = mng.UICfg;
            // With nothing stored yet, the defaults are font size 75 and the Blank split.
            Assert.Equal(75, cfg.FontSizeCfg);
            Assert.Equal(ViewTextSplit.Blank, cfg.SplitOfProperty);
            cfg.FontSizeCfg = 12;
            cfg.SplitOfProperty = ViewTextSplit.Comma;
            cfg[ViewDataKind.Teacher] = new VcViewConfigItem("22000");
            // Assigning UICfg back writes its values to the store under keys prefixed with
            // "UICfg", as the FontSizeCfg key shows.
            mng.UICfg = cfg;
            mng.AllLikeUICfg = true;
            Assert.Equal("UICfgFontSizeCfg", store["UICfgFontSizeCfg"].Key);

            // A second manager on the same store reads every value back; with AllLikeUICfg set,
            // PrintCfg is the very object UICfg returns.
            var again = new SolutionViewCfgMng(store);
            Assert.True(again.AllLikeUICfg);
            Assert.Equal(12, again.UICfg.FontSizeCfg);
            Assert.Equal("22000", again.UICfg[ViewDataKind.Teacher].ValuesStr);
            Assert.Same(again.UICfg, again.PrintCfg);
            // The Comma split renders as ", " whatever newline text is passed.
            Assert.Equal(", ", again.UICfg.GetSplitOfPropertyStr("\n"));
        }

        [Fact]
        public void UserPreferences_SavedAndReadThroughConfig()
        {
            // Both UserColorConfig instances share this in-memory config, so a value saved by one
            // is read by the other.
            var config = new ConfigImpl_Memory();
            var colors = new UserColorConfig(config);
            Assert.Equal(Color.FromArgb(0, 192, 0).ToArgb(), colors.RuleToColor(AbsRule.Best).ToArgb());   // RG default
            // LoadDefaultColor_RB switches to the second palette, where Best is 0,0,192;
            // SaveValues stores it for the fresh instance to read.
            colors.LoadDefaultColor_RB();
            colors.SaveValues();
            Assert.Equal(Color.FromArgb(0, 0, 192).ToArgb(), new UserColorConfig(config).RuleBest.ToArgb());
            // UserOPConfig defaults: IsTryExchangeShowResult off, IsAutoToMainDetail on.
            Assert.False(new UserOPConfig(config).IsTryExchangeShowResult);
            Assert.True(new UserOPConfig(config).IsAutoToMainDetail);
        }

        [Fact]
        public void ActTimeCodec_ParsesAndFormats()
        {
            // Acts are split on ';' and empty entries are dropped; "time:length" sets the length,
            // which is 1 when omitted, and length 2 marks a double act.
            var acts = ActTimesString.BuildActList("101:2;;205");
            Assert.Equal(new[] { 101, 205 }, acts.Select(x => x.Time.Value));
            Assert.True(acts[0].IsDblAct);
            Assert.Equal(1, acts[1].Length);
            // GetValues always writes the length, so 205 comes back as "205:1"; an empty list
            // gives null, not an empty string.
            Assert.Equal("101:2;205:1", ActTimesString.GetValues(acts));
            Assert.Null(ActTimesString.GetValues(new List<ActTime>()));
        }

        [Fact]
        public void LessonSlots_PackUnpackAndEntities()
        {
            // The three squad slots pack into ExSquadIdList without zeros: slots 5, 0, 9 give [5,
            // 9].
            var l = new EnVCLesson { Squad1Id = 5, Squad3Id = 9, Subject1Id = 21 };
            Assert.Equal(new long[] { 5, 9 }, l.ExSquadIdList);
            // Assigning fills the slots in order and zeroes the ones left over.
            l.ExSquadIdList = new List<long> { 7, 8 };
            Assert.Equal(new long[] { 7, 8, 0 }, new[] { l.Squad1Id, l.Squad2Id, l.Squad3Id });
            Assert.Equal(2, l.SquadCount);
            Assert.DoesNotContain(Idf<EnVCSquad>(8), l.EachEntity());       // Standard: slot 1 only
            l.CombinedKind = LessonCombinedKind.Selective;
            // A Selective lesson yields entities from every squad slot.
            Assert.Contains(Idf<EnVCSquad>(8), l.EachEntity());
        }

        [Fact]
        public void NameLists_JoinAndSplit()
        {
            var sq = Enumerable.Range(1, 4).Select(i => new EnVCSquad { Name = "班" + i }).ToList();
            // Three names are listed, then ",...等(n)" with the full count: four squads give "班1,
            // 班2, 班3,...等(4)".
            Assert.Equal("班1, 班2, 班3,...等(4)", EntityNameJoinAndSplit.GetBaseDataNameList(sq));
            var result = new List<string>();
            // The input is split on '，', ';', '；' and line breaks, each part trimmed, blanks
            // dropped, and repeats removed through the passed HashSet, so "甲" appears once.
            EntityNameJoinAndSplit.InputValuesSplit(result, new HashSet<string>(), "甲，乙;甲\r\n 丙 ；");
            Assert.Equal(new[] { "甲", "乙", "丙" }, result);
        }

        [Fact]
        public void SessionHelpers_ParamsAndAuthority()
        {
            var login = new WSLoginResult();
            // Parameter names match without regard to case, and setting an existing name replaces
            // its value instead of adding a second entry.
            login.SetParaValue("Token", "a");
            login.SetParaValue("TOKEN", "b");
            Assert.Equal("b", login.GetParaValue("token"));
            Assert.Single(login.ParaList);

            var info = new LoginInfo_Client { User = new EnPFUser(), AuthorityList = new List<int> { 5 } };
            Assert.True(info.HasAuthority(5));
            Assert.False(info.HasAuthority(6));
            // Authority 0 passes although it is not in the list, and once the user is an admin, 6
            // passes as well.
            Assert.True(info.HasAuthority(0));
            info.User.IsAdmin = true;
            Assert.True(info.HasAuthority(6));
            // IsTS is true for "VC4", and SlnVersion reads 5 from "VC5.1".
            Assert.True(new EnClientAppInfo { ClientAppId = "VC4" }.IsTS);
            Assert.Equal(5, new EnClientAppInfo { ClientAppId = "VC5.1" }.SlnVersion);
        }

        [Fact]
        public void CountdownEvent_ReleasesWhenCountReachesZero()
        {
            // Reset sets the count, each Signal lowers it, and WaitOne returns when it reaches
            // zero or the timeout ends.
            var latch = new Evrinia.K12VC.Model.CountdownEvent();
            latch.Reset(2);
            latch.Signal();
            bool signalled = false;
            // The worker sets signalled before the last Signal, so the wait must have ended on
            // that Signal for the assert to pass.
            System.Threading.ThreadPool.QueueUserWorkItem(_ => { System.Threading.Thread.Sleep(200); signalled = true; latch.Signal(); });
            var watch = System.Diagnostics.Stopwatch.StartNew();
            latch.WaitOne(5000);
            Assert.True(signalled);
            // Finishing well below the 5000 ms timeout shows WaitOne returned on the signal.
            Assert.True(watch.ElapsedMilliseconds < 4000);
            // Work added after the count reached zero makes WaitOne wait again.
            latch.AddCount();
            watch.Restart();
            latch.WaitOne(300);
            // Nothing signals again, so WaitOne runs out its 300 ms; the 250 ms bound leaves room
            // for timer resolution.
            Assert.True(watch.ElapsedMilliseconds >= 250);
        }

        [Fact]
        public void Rules_IdsMissingFromBaseData_AreLeftOutOfTheViews()
        {
            var r = new MemSlnReader();
            // Room 42 points at area 99, which is not in the base data.
            r.Rooms.Add(new EnVCClassroom { AutoId = 42, AreaId = 99, Name = "旧室", Sequence = "2" });
            var c = Snapshot(r);
            var bd = new DataProviderBaseData(c.BaseData, false);
            // Room 42 is still listed, and it sorts ahead of 41.
            Assert.Equal(new long[] { 42, 41 }, bd.ListClassroom().Select(x => x.AutoId));
            var lesson = c.Lesson.LessonList[0];
            // Teacher 999 and classroom 998 do not exist, so those names come out null and
            // building the view does not throw.
            lesson.Teacher1Id = 999;
            lesson.Classroom1Id = 998;
            Assert.Null(new ViewLesson(bd, lesson).TeacherNames);
            Assert.Null(new WP.ViewLesson(bd, lesson).ClassroomNames);
            // As a Selective lesson it still resolves the subject and squad from the ids that
            // exist.
            lesson.CombinedKind = LessonCombinedKind.Selective;
            Assert.Equal("数学", new ViewLesson(bd, lesson).SubjectNames);
            Assert.Equal("初一(1)班", new WP.ViewLesson(bd, lesson).SquadNames);
        }

        [Fact]
        public void DcFBData_Sort_GivesDeterministicOrder()
        {
            // Fresh Guids keep the order from resting on ids: Sort puts students by RegisterId,
            // and values by student and then by the schema's PropertyKind.
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), math = Guid.NewGuid(), sex = Guid.NewGuid();
            var d = new DcFBData
            {
                Solution = new FBSolution { Name = "分班" },
                StudentList = new List<FBStudent> { new FBStudent { ID = b, RegisterId = "02" }, new FBStudent { ID = a, RegisterId = "01" } },
                SchemaList = new List<FBStudentPropertySchema> { new FBStudentPropertySchema { ID = math, PropertyKind = 2, PropertyName = "数学" }, new FBStudentPropertySchema { ID = sex, PropertyKind = 1, PropertyName = "性别" } },
                ValueList = new List<FBStudentPropertyValue> { new FBStudentPropertyValue { StudentId = b, SchemaId = sex }, new FBStudentPropertyValue { StudentId = a, SchemaId = math },
                    new FBStudentPropertyValue { StudentId = a, SchemaId = sex } },
            };
            d.Sort();
            Assert.Equal(new[] { a, b }, d.StudentList.Select(x => x.ID));
            Assert.Equal(new[] { a, a, b }, d.ValueList.Select(x => x.StudentId));
            Assert.Equal(new[] { sex, math, sex }, d.ValueList.Select(x => x.SchemaId));
            // ToString lists the schemas as "name: kind" in PropertyKind order, then the student
            // count.
            Assert.Equal("分班 性别: 1,数学: 2 StudentCount: 2", d.ToString());
        }

        [Fact]
        public void Rules_EntityIdfKeys_IgnoreSolutionId()
        {
            // The type is part of the key, so teacher 11 does not match while a squad 11 key built
            // from the entity does.
            var set = new HashSet<EntityIdf> { new EntityIdf(typeof(EnVCSquad), 11) { SolutionId = 1 } };
            Assert.Contains(new EntityIdf(new EnVCSquad { AutoId = 11 }), set);
            Assert.DoesNotContain(Idf<EnVCTeacher>(11), set);
            Assert.Equal(typeof(EnVCGroupOfRule), Idf<EnVCGroupOfRule>(1).EntityType);
            // An EntityIdf built from null has no value.
            Assert.False(new EntityIdf(null).HasValue);
        }

        [Fact]
        public void Rules_SolutionTimeGrid_EnablesOnlyTeachingPeriods()
        {
            var s = new VcSolution(new MemSlnReader().Solution);
            Assert.True(s.TimeIsEnabled(new VcTime(508), false));
            Assert.False(s.TimeIsEnabled(new VcTime(601), false));          // Saturday off
            // With the second argument true, Saturday counts as enabled too.
            Assert.True(s.TimeIsEnabled(new VcTime(601), true));
            Assert.False(s.TimeIsEnabled(new VcTime(109), false));          // 0+4+0+4+0 = 8 periods
            // A default VcTime is never enabled.
            Assert.False(s.TimeIsEnabled(default(VcTime), false));
            // OddAndEvenWeeks runs the cycle over two weeks: 801 is day 8, Monday of week 2, while
            // 1501 is day 15 and falls outside.
            var two = new VcSolution(new EnVCSolution { RecycleMode = TimeRecycleMode.OddAndEvenWeeks, ActiveDayArrRv = "1111100" });
            Assert.True(two.TimeIsEnabled(new VcTime(801), false)); // day 8 = week 2 Monday
            Assert.False(two.TimeIsEnabled(new VcTime(1501), false));
        }
    }
}
