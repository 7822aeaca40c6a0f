/*
 * Tests the model libraries. ConstTree turns constant ids into texts, parent groups and ordered
 * group nodes, for permission and event-id classes, and each tree stays independent of the others.
 * The class-assignment model numbers columns per kind, sorts students by total and makes deep
 * clones. The login result stores parameters whose names match without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evrinia.K12SA.Model;
using TorsaRen.Framework;
using Xunit;
using EM = Evrinia.K12EM.Model;
using Ssm = Evrinia.K12Ssm.Model;

namespace Models.Tests
{
    /// <summary>Permission and event-id trees of Evrinia.K12EM.Model and Evrinia.K12Ssm.Model.</summary>
    public class ConstTreeTests
    {
        [Fact]
        public void Authority_ResolvesIdsToTextsAndGroups()
        {
            // GetNodeText takes either an int id or a nested group type.
            Assert.Equal("用户与权限管理", Ssm.Authority.GetNodeText(Ssm.Authority.SystemMng.UserAndAuthMng));
            Assert.Equal("系统管理", Ssm.Authority.GetNodeText(typeof(Ssm.Authority.SystemMng)));
            Assert.Equal("员工信息管理", EM.Authority.GetNodeText(1001));
            Assert.Equal("主数据管理", EM.Authority.GetNodeText(typeof(EM.Authority.MainDataMng)));

            // 9999 is looked up as a leaf node, and its Parent carries the nested group type.
            var leaf = ConstTree<Ssm.Authority>.GetTreeNode(9999);
            Assert.Equal(typeof(Ssm.Authority.SystemMng), leaf.Parent.Type);
            // groups are ordered by Sequence: 主数据管理 (10) before 系统管理 (99)
            var root = ConstTree<Ssm.Authority>.GetTreeNode(typeof(Ssm.Authority));
            Assert.Equal(new[] { "主数据管理", "系统管理" }, root.Nodes.Select(x => x.Text));
        }

        [Fact]
        public void EventIds_ResolveToTextsAndGroups()
        {
            Assert.Equal("重连", Ssm.EventId_EMUser.GetNodeText(Ssm.EventId_EMUser.EMApp.ReLink));
            Assert.Equal("登录", Ssm.EventId_EMUser.GetNodeText(9102));
            // Parent.Type tells which nested group an id sits in; here 9102 belongs to WebApp.
            Assert.Equal(typeof(Ssm.EventId_EMUser.WebApp), ConstTree<Ssm.EventId_EMUser>.GetTreeNode(9102).Parent.Type);
            Assert.Equal("分班", EM.EventId_EM.GetNodeText(EM.EventId_EM.SS.SquadArrage));
            Assert.Equal("登出", EM.EventId_EM.GetNodeText(1003));
            Assert.Equal("登出", EM.EventId_TS.GetNodeText(EM.EventId_TS.Logout));
            Assert.Equal("删除客户", EM.EventId_TSMng.GetNodeText(2099));
        }

        [Fact]
        public void Trees_AreSeparate_AnIdOfOneTreeIsUnknownInAnother()
        {
            Assert.Equal("登录", Ssm.EventId_EMUser.GetNodeText(1002));
            // Asking a tree for an id it does not define gives null, even though another tree
            // defines 1002.
            Assert.Null(ConstTree<Ssm.Authority>.GetTreeNode(1002));
            // 1001 is a permission in Authority and Logout in EventId_TSMng
            Assert.Equal("登出", EM.EventId_TSMng.GetNodeText(1001));
        }

        /// <summary>
        /// Collects the public literal constants marked with ConstNodeAttribute, first from the
        /// type itself and then, recursively, from its public nested types.
        /// </summary>
        static IEnumerable<FieldInfo> Consts(Type t) =>
            t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.GetCustomAttribute<ConstNodeAttribute>() != null)
             .Concat(t.GetNestedTypes().SelectMany(Consts));

        [Theory]
        [InlineData(typeof(Ssm.Authority))]
        [InlineData(typeof(Ssm.EventId_EMUser))]
        [InlineData(typeof(EM.Authority))]
        [InlineData(typeof(EM.EventId_TSMng))]
        [InlineData(typeof(EM.EventId_TS))]
        [InlineData(typeof(EM.EventId_EM))]
        public void EveryConstant_ResolvesToItsOwnText_SoNoTwoShareAnId(Type tree)
        {
            // If two constants share an id, the lookup returns the same node for both, so one of
            // them fails unless their texts happen to match. The (int) cast requires every
            // constant to be an int.
            foreach (var f in Consts(tree))
                Assert.Equal(f.GetCustomAttribute<ConstNodeAttribute>().Text, ConstTreeBuilder.GetTreeNode(tree, (int)f.GetValue(null)).Text);
        }
    }

    /// <summary>Class-assignment data (Evrinia.K12SA.Model).</summary>
    public class SquadArrageModelTests
    {
        /// <summary>
        /// ValueIndex starts at -1 so the test can tell the schema's numbering from the caller's
        /// untouched items.
        /// </summary>
        static EnASColumnSchemaItem Col(string name, ColumnKind kind) => new EnASColumnSchemaItem { Name = name, Kind = kind, ValueIndex = -1 };

        [Fact]
        public void ColumnSchema_NumbersColumnsPerKind()
        {
            var cols = new List<EnASColumnSchemaItem> { Col("姓名", ColumnKind.Name), Col("数学", ColumnKind.ScoreValue), Col("性别", ColumnKind.Sex),
                Col("英语", ColumnKind.ScoreValue), Col("住宿", ColumnKind.StateValue), Col("备注", ColumnKind.TextValue) };
            var s = new ColumnSchema(cols);

            // Traced: Name stays -1, 数学 is score 0, 性别 is state 0, 英语 is score 1, 住宿 is state 1
            // and 备注 is text 0.
            Assert.Equal(new[] { -1, 0, 0, 1, 1, 0 }, s.Items.Select(x => x.ValueIndex));
            Assert.Equal(2, s.ScorePropertyCount);
            Assert.Equal(2, s.StatePropertyCount); // Sex shares the state sequence
            Assert.Equal(1, s.TextPropertyCount);
            // the caller's items are cloned, not renumbered
            Assert.All(cols, x => Assert.Equal(-1, x.ValueIndex));
        }

        [Fact]
        public void Students_SortByTotal_HighestFirst()
        {
            var list = new[] { 480d, 512d, 495d }.Select(x => new EnASStudent { ScoreTotal = x }).ToList();
            // GradeTotalComparison works as a Comparison delegate for List.Sort and puts the
            // higher total first.
            list.Sort(EnASStudent.GradeTotalComparison);
            Assert.Equal(new[] { 512d, 495d, 480d }, list.Select(x => x.ScoreTotal));
        }

        [Fact]
        public void Clones_HaveTheirOwnLists()
        {
            // The collection initializer adds to a list the student already owns, so EnASStudent
            // must create ScoreValues itself.
            var st = new EnASStudent { ScoreValues = { 90 } };
            st.Clone().ScoreValues.Add(80);
            Assert.Single(st.ScoreValues);

            var sc = new EnSAScoreSchemaEx { PropertyName = "数学", States = new List<string> { "A" } };
            // Clone copies the plain fields and gives States a list of its own, so adding "B"
            // leaves the original with one entry.
            var copy = sc.Clone();
            copy.States.Add("B");
            Assert.Equal("数学", copy.PropertyName);
            Assert.Single(sc.States);
        }
    }

    /// <summary>Login result parameters (Evrinia.K12EM.Model's WSLoginResult).</summary>
    public class LoginResultParaTests
    {
        [Fact]
        public void ParaValue_GetAndSet_IgnoreCase()
        {
            var r = new EM.WSLoginResult();
            // Getting a parameter before any set gives null.
            Assert.Null(r.GetParaValue("Theme"));
            r.SetParaValue("Theme", "blue");
            r.SetParaValue("Lang", "zh");
            r.SetParaValue("THEME", "red"); // same key: replaced, not added

            // Three sets produce only two entries, because "THEME" replaced "Theme".
            Assert.Equal(2, r.ParaList.Length);
            Assert.Equal("red", r.GetParaValue("theme"));
            Assert.Equal("zh", r.GetParaValue("LANG"));
            Assert.Null(r.GetParaValue("Font"));
        }
    }
}
