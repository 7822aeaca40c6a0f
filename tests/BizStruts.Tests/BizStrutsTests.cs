/*
 * Tests three library parts against small local doubles: the business dictionary manager, the
 * business log manager and the authority role-group lookup. MemoryBizDictDac keeps rows in a list
 * and counts each query, so the dictionary test can tell a cached read from a reload.
 * RecordingAppender captures each log entry instead of writing it anywhere. TestEvents and
 * TestAuthority are constant trees whose attributes the managers read to name events and to
 * resolve role groups.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaRen.BizStruts.AuthorityTreeRoleGroup;
using TorsaRen.BizStruts.BizDict;
using TorsaRen.BizStruts.BizLog;
using TorsaRen.Framework;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Log;
using Xunit;

namespace BizStruts.Tests
{
    /// <summary>An in-memory store handed to BizDictMngImpl, as its caller would hand in a database one.</summary>
    class MemoryBizDictDac : IBizDictDac
    {
        /// <summary>
        /// The backing rows; the dictionary test seeds this list directly before building the
        /// manager.
        /// </summary>
        public List<EnBizDict> Rows = new List<EnBizDict>();
        /// <summary>
        /// Incremented once per QueryBizDict call; the test expects 1 after several reads of one
        /// kind and 2 after a modify, which shows caching per kind and a reload after a change.
        /// </summary>
        public int QueryCount;
        /// <summary>
        /// Ids come from the row count plus 100, so a fourth row gets 104, which stays clear of the
        /// seeded ids 1 to 3 and 50.
        /// </summary>
        public EnBizDict AddBizDict(EnBizDict value) { value.AutoId = Rows.Count + 100; Rows.Add(value); return value; }
        public void DeleteBizDict(EnBizDict value) { Rows.RemoveAll(r => r.AutoId == value.AutoId); }
        /// <summary>
        /// Delete by AutoId, then append, so a modified row moves to the end of Rows; callers still
        /// see rows in Sequence order because QueryBizDict sorts them.
        /// </summary>
        public void ModifyBizDict(EnBizDict value) { DeleteBizDict(value); Rows.Add(value); }
        public IList<EnBizDict> QueryBizDict(WhereList where, IList<OrderNode> order)
        {
            QueryCount++;
            // The filter runs over clones, so changes the manager or the test makes to returned
            // objects never reach Rows.
            var found = new WhereListFilter<EnBizDict>(where).Query(Rows.Select(r => r.Clone())).ToList();
            // Asserts that the manager asks for Sequence as its first ordering; the next line
            // sorts ascending by Sequence whatever direction that node carries.
            Assert.Equal("Sequence", order[0].OrderProperty);
            return found.OrderBy(r => r.Sequence).ToList();
        }
    }

    /// <summary>
    /// WriteLog is re-implemented explicitly, so every call made through IBizLogAppender goes into
    /// Written.
    /// </summary>
    class RecordingAppender : BizLogAppenderImpl_Emp, IBizLogAppender
    {
        public List<EnBizLog> Written = new List<EnBizLog>();
        void IBizLogAppender.WriteLog(EnBizLog log) { Written.Add(log); }
    }

    class NetUser : IUser4LogByNet
    {
        public string CustomerId { get; set; } public string CustomerKind { get; set; } public string CustomerName { get; set; }
        public string UserId { get; set; } public string UserKind { get; set; } public string UserName { get; set; } public string UserLoginId { get; set; }
        public string ClientApp { get; set; } public string ClientIP { get; set; } public string ClientHostName { get; set; } public string ClientOS { get; set; }
    }

    /// <summary>
    /// The ConstNode Text on a constant is the event name the log manager is expected to copy into
    /// BizEventName, for example "登录" for 101.
    /// </summary>
    public class TestEvents
    {
        [ConstNode(Text = "用户")]
        public class User
        {
            [ConstNode(Text = "登录")] public const int Login = 101;
            [ConstNode(Text = "退出")] public const int Logout = 102;
        }
    }

    /// <summary>
    /// A role group on a class also applies to constants in nested classes: Root has only Admin,
    /// while Lesson.View has Viewer, Teacher and Admin.
    /// </summary>
    [RoleGroup("Admin")]
    public class TestAuthority
    {
        public const int Root = 1;
        [RoleGroup("Teacher")]
        public static class Lesson
        {
            [RoleGroup("Viewer")] public const int View = 11;
            public const int Edit = 12;
        }
        public static class Open
        {
            public const int Any = 21;
        }
    }

    public class BizStrutsTests
    {
        /// <summary>
        /// AutoId is set to the sequence, so the seeded Sex rows get ids 1 to 3; the Grade row is
        /// given 50 so it cannot clash with them.
        /// </summary>
        static EnBizDict Dict(string kind, int seq, int key, string strKey, bool invalid = false)
            => new EnBizDict { AutoId = seq, Kind = kind, Sequence = seq, KeyInt32 = key, KeyString = strKey, IsInvalid = invalid };

        [Fact]
        public void BusinessDictionaryLooksUpCachedEntriesAndRefreshesAfterModify()
        {
            var dac = new MemoryBizDictDac();
            // Rows are seeded out of order (sequence 2 before 1), so "M" coming first proves the
            // sort. "X" is invalid and has key 9.
            dac.Rows.AddRange(new[] { Dict("Sex", 2, 2, "F"), Dict("Sex", 1, 1, "M"), Dict("Sex", 3, 9, "X", true), new EnBizDict { AutoId = 50, Kind = "Grade", Sequence = 1, KeyInt32 = 1, KeyString = "G1" } });
            var mng = new BizDictMngImpl(dac);

            // ListBizDict leaves out the invalid "X", while ListBizDict_All on the next line keeps
            // it, which gives a count of 3.
            Assert.Equal(new[] { "M", "F" }, mng.ListBizDict("Sex").Select(d => d.KeyString));
            Assert.Equal(3, mng.ListBizDict_All("Sex").Count);
            Assert.Equal(2, mng.GetBizDict("Sex", "F").KeyInt32);
            Assert.Null(mng.GetBizDict("Sex", 9));          // invalid entries are not reachable by key
            Assert.Equal(1, dac.QueryCount);                // one load per kind, then the cache
            mng.GetBizDict("Sex", 1).KeyString = "changed"; // callers get clones
            Assert.Equal("M", mng.GetBizDict("Sex", 1).KeyString);

            // The new list drops "X" and adds "U" with sequence 4 and no AutoId, so the modify
            // both removes a row and inserts one.
            var values = mng.ListBizDict_All("Sex").Where(d => d.KeyString != "X").ToList();
            values.Add(new EnBizDict { Kind = "Sex", Sequence = 4, KeyInt32 = 4, KeyString = "U" });
            mng.ModifyBizDict("Sex", values);
            Assert.Equal(new[] { "M", "F", "U" }, mng.ListBizDict_All("Sex").Select(d => d.KeyString));
            Assert.Equal(2, dac.QueryCount);           // the modified kind is loaded again
            // Grade is a separate kind, so this read cannot see the Sex changes and must return
            // only its one row.
            Assert.Single(mng.ListBizDict("Grade"));
        }

        [Fact]
        public void BusinessLogBuildsEachEntryFromUserAndEvent()
        {
            var appender = new RecordingAppender();
            // "server1" is expected to come back as each entry's Recorder.
            IBizLogMng mng = new BizLogMngImpl<TestEvents>(appender, "server1");
            var user = new NetUser { CustomerId = "7", UserId = "3", UserName = "张三", ClientIP = "127.0.0.1", ClientOS = "Linux" };
            mng.WriteLog(user, "EnVCSolution", "42", TestEvents.User.Login);
            // The second entry has no user, an event id missing from TestEvents, a failure flag
            // and free content, so it exercises the fallback path.
            mng.WriteLog(null, "EnVCSolution", "42", 999, false, "失败");

            var a = appender.Written[0];
            Assert.Equal(new object[] { "7", "3", "张三", "127.0.0.1", "Linux", "server1", "登录", true, "EnVCSolution", "42" },
                new object[] { a.CustomerId, a.UserId, a.UserName, a.ClientIP, a.ClientOS, a.Recorder, a.BizEventName, a.IsSuccessfulEvent, a.BizDataType, a.BizDataId });
            var b = appender.Written[1];
            Assert.Null(b.UserId);
            Assert.Null(b.BizEventName);                    // an id absent from the event tree
            Assert.Equal(999, b.BizEventId);
            Assert.Equal("失败", b.BizEventContent);
            // The appender keeps entries only in Written, and the test expects this query to find
            // none for that data.
            Assert.Empty(mng.QueryBizLog_BizData("EnVCSolution", "42"));
        }

        [Fact]
        public void AuthorityRoleGroupsAreInheritedFromTheirClasses()
        {
            Assert.True(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Root, "Admin"));
            Assert.False(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Root, "Teacher"));
            Assert.True(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Lesson.View, "Viewer"));
            Assert.True(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Lesson.View, "Teacher"));
            Assert.True(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Lesson.Edit, "Admin"));
            Assert.False(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(TestAuthority.Lesson.Edit, "Viewer"));
            // An id that no constant in the tree has is in no role group.
            Assert.False(AuthorityTreeRoleGroupMng<TestAuthority>.HasRoleGroup(404, "Admin"));
        }
    }
}
