/*
 * Tests for the criterion framework. A WhereList of typed nodes is turned into parameterised SQL
 * by GetSqlWhere, given a dialect and a property-to-field map. The same list filters objects in
 * memory through WhereListFilter or the Where extension, survives a string round trip through
 * WhereListConvert, and is built by WinForms editor controls. SampleList feeds the SQL, in-memory
 * and round-trip tests, so its expected SQL and its expected matches A and E describe one set of
 * conditions. Parameters pile up in a list shared by every node of a call, and each parameter name
 * carries the count of parameters already in that list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TorsaRen.DB;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.Criterion.WinFormControl;
using Xunit;

namespace TorsaRen.Tests
{
    public class CriterionTests
    {
        public class Msg
        {
            public string Name { get; set; }
            public string Remark { get; set; }
            public int Age { get; set; }
            public bool IsReceived { get; set; }
            public DateTime Time { get; set; }
        }

        /// <summary>The tree gives TorsaRen.DB.IDbDialect no implementation; this one carries a kind and prefix.</summary>
        class Dialect : IDbDialect
        {
            public Dialect(DbKind kind, string prefix) { Kind = kind; ParaPrefix = prefix; }
            public DbKind Kind { get; }
            public string ParaPrefix { get; }
            public string GetDBDataTypeString(Type pt, int size) => null;
        }

        /// <summary>
        /// Gives each bound name an "F" prefix and flags only IsReceived. In the expected SQL, that
        /// flagged field alone gets an extra "is null" alternative when compared to false.
        /// </summary>
        static Tuple<string, bool> Map(string bind) => Tuple.Create("F" + bind, bind == "IsReceived");

        /// <summary>
        /// The constructor argument is the MaxResults that the round-trip test expects back as 50.
        /// </summary>
        static WhereList SampleList() => new WhereList(50)
        {
            new WhereNodeString("Name", "Ann"),
            new WhereNodeInt("Age", 18, 30),
            new WhereNodeBoolean("IsReceived", false),
            new WhereNodeDate { Bind = "Time", Compare = DateCompare.Contains, CompareValueLow = new DateTime(2024, 3, 1), CompareValueTop = new DateTime(2024, 3, 31), IncludeLow = true, IncludeTop = true },
            new WhereNodeStringMultiattribute("Name,Remark", "nn"),
        };

        /// <summary>
        /// A node returns null when it has nothing to filter on. Such nodes are skipped, so a list
        /// of only these gives an empty string.
        /// </summary>
        static string ToSql(WhereList list, IDbDialect d, List<Tuple<string, object, DbType?>> paras)
        {
            var parts = new List<string>();
            foreach (var n in list)
            {
                var s = n.GetSqlWhere(d, Map, paras);
                if (s != null) parts.Add(s);
            }
            return string.Join(" and ", parts);
        }

        [Theory]
        [InlineData(TorsaRen.Extend.DB.DbKind.MicrosoftSqlServer)]
        [InlineData(TorsaRen.Extend.DB.DbKind.MicrosoftAccess)]
        public void BuildSqlWhere_WhereListGivesParameterisedSql(TorsaRen.Extend.DB.DbKind kind)
        {
            // The prefix comes from the Extend dialect provider. The kind is cast by its int value
            // into the other DbKind enum for the test dialect.
            string p = TorsaRen.Extend.DB.DbDialectProvider.GetDbDialect(kind).ParaPrefix;
            var paras = new List<Tuple<string, object, DbType?>>();
            string sql = ToSql(SampleList(), new Dialect((DbKind)(int)kind, p), paras);

            // Written with "@" and then switched to the dialect's prefix. The int range is inlined
            // as literals and adds no parameter. So after P0 and P1, the date node takes P2Low and
            // P2Top, which brings the count to 4, and the multi-attribute node starts at P4.
            Assert.Equal(("FName = @P0 and (FAge >= 18 and FAge <= 30) and (FIsReceived = @P1 or FIsReceived is null)"
                + " and (FTime >= @P2Low and FTime < @P2Top) and (FName like @P4 or FRemark like @P5)").Replace("@", p), sql);
            var flat = new List<object>();
            foreach (var t in paras) { flat.Add(t.Item1); flat.Add(t.Item2); }
            // The date range is inclusive at both ends, so the top bound becomes the day after 31
            // March with "<". The like values are wrapped in % on both sides.
            Assert.Equal(new object[] { "P0", "Ann", "P1", false, "P2Low", new DateTime(2024, 3, 1), "P2Top", new DateTime(2024, 4, 1), "P4", "%nn%", "P5", "%nn%" }, flat);
        }

        static readonly Msg A = new Msg { Name = "Ann", Remark = "x", Age = 20, Time = new DateTime(2024, 3, 10) };
        static readonly Msg E = new Msg { Name = "ANN", Age = 30, Time = new DateTime(2024, 3, 31, 23, 0, 0) };
        /// <summary>
        /// Only A and E pass SampleList. The second item is received, the third is 40, the fourth
        /// falls on 1 April (excluded by the "&lt;" top bound), and the fifth's Name is Bob. E
        /// matches with "ANN" and 30 at the range's top, so the in-memory string checks ignore case
        /// here.
        /// </summary>
        static Msg[] Items() => new[]
        {
            A,
            new Msg { Name = "Ann", Age = 20, IsReceived = true, Time = new DateTime(2024, 3, 10) },
            new Msg { Name = "Ann", Age = 40, Time = new DateTime(2024, 3, 10) },
            new Msg { Name = "Ann", Age = 20, Time = new DateTime(2024, 4, 1) },
            new Msg { Name = "Bob", Remark = "Ann", Age = 20, Time = new DateTime(2024, 3, 10) },
            E,
        };

        [Fact]
        public void FilterInMemory_SameWhereListSelectsMatchingItems()
        {
            Assert.Equal(new[] { A, E }, new WhereListFilter<Msg>(SampleList()).Query(Items()).ToArray());
            Assert.Equal(new[] { A, E }, Items().Where(SampleList()).ToArray());
        }

        [Fact]
        public void WhereListConvert_RoundTripKeepsNodeTypesAndValues()
        {
            // Adds node kinds that SampleList lacks, so the round trip also covers relative dates,
            // Guid, a multi-attribute int and a code node.
            var list = SampleList();
            list.Add(new WhereNodeDate { Bind = "Time", Compare = DateCompare.CompareByNow, CompareByNow = DateCompareByNow.LastMonth });
            list.Add(new WhereNodeGuid("Id", Guid.NewGuid()));
            list.Add(new WhereNodeIntMultiattribute { Bind = "Age,Id", Compare = ValueCompare.UnEqual, CompareValue = 7 });
            list.Add(new WhereNodeCode_String { Bind = "Code", Compare = CodeCompare_Value.Equal, CompareValue = "01" });

            WhereList back = WhereListConvert.StringToList(WhereListConvert.ListToString(list));

            Assert.Equal(50, back.MaxResults);
            Assert.Equal(list.Count, back.Count);
            for (int i = 0; i < list.Count; i++)
            {
                Assert.Equal(list[i].GetType(), back[i].GetType());
                // ToString and the debug SQL together stand in for a full comparison of each
                // node's settings.
                Assert.Equal(list[i].ToString(), back[i].ToString());
                Assert.Equal(list[i].GetSqlWhere_Dbg(), back[i].GetSqlWhere_Dbg());
            }
        }

        [Fact]
        public void BuildSqlWhere_DisabledNodeAddsNothing()
        {
            // Each node here lacks a value or a bind, so each must add no clause and no parameter,
            // and the in-memory filter must let every item through.
            var disabled = new WhereList
            {
                new WhereNodeString(), new WhereNodeStringContains("Name", ""), new WhereNodeBoolean(),
                new WhereNodeDate { Bind = "Time" }, new WhereNodeInt { Bind = "Age" }, new WhereNodeCode_String { Bind = "Name", Compare = CodeCompare_Value.Equal },
            };
            var paras = new List<Tuple<string, object, DbType?>>();
            Assert.Equal("", ToSql(disabled, new Dialect(DbKind.MicrosoftSqlServer, "@"), paras));
            Assert.Empty(paras);
            Assert.Equal(Items().Length, new WhereListFilter<Msg>(disabled).Query(Items()).ToArray().Length);
        }

        [Fact]
        public void BuildSqlWhere_Rules()
        {
            // Relative periods resolve against the given day, both ends included.
            DateTime f, l;
            // LastMonth from 15 March 2024 gives 1 to 29 February, since 2024 is a leap year.
            // ForAWeek from 15 March 09:00 gives 8 to 15 March, with the time of day dropped.
            WhereNodeDate.GetPeriod(DateCompareByNow.LastMonth, new DateTime(2024, 3, 15), out f, out l);
            Assert.Equal((new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)), (f, l));
            WhereNodeDate.GetPeriod(DateCompareByNow.ForAWeek, new DateTime(2024, 3, 15, 9, 0, 0), out f, out l);
            Assert.Equal((new DateTime(2024, 3, 8), new DateTime(2024, 3, 15)), (f, l));
            var today = new WhereNodeDate { Bind = "Time", Compare = DateCompare.CompareByNow, CompareByNow = DateCompareByNow.Today };
            Assert.True(today.QueryValue(DateTime.Now));
            Assert.False(today.QueryValue(DateTime.Today.AddDays(-1)));

            // StringLen takes the length function of every DbKind, SQLite included.
            var expect = new Dictionary<DbKind, string> { { DbKind.MicrosoftAccess, "len" }, { DbKind.MicrosoftSqlServer, "len" }, { DbKind.Oracle, "length" }, { DbKind.MySQL, "length" }, { DbKind.SQLite, "length" } };
            foreach (var kv in expect)
                Assert.Equal(kv.Value + "(FName) = 3", new WhereNodeStringLen("Name", 3).GetSqlWhere(new Dialect(kv.Key, "@"), Map, new List<Tuple<string, object, DbType?>>()));

            // An old-style node answers the new call through the bridge, and the new nodes the old call.
            var paras = new List<Tuple<string, object, DbType?>>();
            // WhereNodeCodeString answers the newer overload, and its value lands in the shared
            // parameter list.
            Assert.Equal("FRemark = @P0", new WhereNodeCodeString("Remark", "x").GetSqlWhere(new Dialect(DbKind.MicrosoftSqlServer, "@"), Map, paras));
            Assert.Equal("x", paras[0].Item2);
            var kvs = new List<KeyValue<string, object>>();
            // The older overload takes DbInfo and a KeyValue list. Its expected text uses ":" as
            // the prefix.
            Assert.Equal("FName = :P0", new WhereNodeString("Name", "Ann").GetSqlWhere(TorsaRen.Extend.DB.DbInfo.Access, b => "F" + b, kvs));
            Assert.Equal("Ann", kvs[0].Value);
        }

        [Fact]
        public void BuildSqlWhere_MultiattributeNamesAfterACommaAndSpaceAreMapped()
        {
            var d = new Dialect(DbKind.MicrosoftSqlServer, "@");
            var paras = new List<Tuple<string, object, DbType?>>();
            // The space after the comma must be trimmed before mapping, giving FRemark rather than
            // a field built from " Remark". Numbering continues across the three calls because
            // they share paras.
            Assert.Equal("(FAge = @P0 or FRemark = @P1)", new WhereNodeIntMultiattribute("Age, Remark", 5).GetSqlWhere(d, Map, paras));
            Assert.Equal("(FAge = @P2 or FRemark = @P3)", new WhereNodeIntContains("Age, Remark", 5).GetSqlWhere(d, Map, paras));
            // Even Guid.Empty produces a clause and two parameters.
            Assert.Equal("(FName = @P4 or FRemark = @P5)", new WhereNodeGuidMultiattribute("Name, Remark", Guid.Empty).GetSqlWhere(d, Map, paras));
        }

        [Fact]
        public void WhereCtlComboBox_NothingSelectedAssignedBack_StaysNoFilter()
        {
            var ints = new WhereCtlIntComboBox { BindProperty = "Age" };
            // Reading Value with nothing selected and writing it back must not turn into a filter.
            ints.Value = ints.Value;
            Assert.Null(ints.GetRemWhereNode());
            var guids = new WhereCtlGuidComboBox { BindProperty = "Name" };
            guids.Value = guids.Value;
            Assert.Null(guids.GetRemWhereNode());
        }

        [Fact]
        public void WhereEdit_QueryRaisesEditorValuesAsWhereList()
        {
            using (var form = new Form())
            {
                // DoQuery raises Query with one node per editor that holds a value, and with
                // MaxResults taken from DefaultResults.
                var edit = new WhereEdit { QuerySleep = 0, DefaultResults = 20, Dock = DockStyle.Fill };
                var name = new WhereCtlString { BindProperty = "Name", Top = 30 };
                var recv = new WhereCtlBoolean { BindProperty = "IsReceived", Top = 60 };
                var date = new WhereCtlDate { BindProperty = "Time", Top = 90 };
                edit.Controls.AddRange(new Control[] { name, recv, date });
                form.Controls.Add(edit);
                form.Show();
                // The form is shown and its messages pumped so the controls exist before their
                // values are set.
                Application.DoEvents();
                name.Value = new WhereNodeString { Compare = StringCompare.Contains, CompareValue = "nn" };
                recv.Value = new WhereNodeBoolean("IsReceived", false);

                WhereList got = null;
                edit.Query += (s, e) => { got = e.Value; e.RecordCount = 2; };
                edit.DoQuery();

                Assert.Equal(20, got.MaxResults);
                // The date editor was never set, so it adds no node.
                Assert.Equal(new[] { "WhereNodeString: Name Contains 'nn'", "WhereNodeBoolean: IsReceived = False" }, got.ConvertAll(n => n.ToString()).ToArray());
                // Four items contain "nn" in Name, ignoring case, and are not received: A, the Age
                // 40 item, the April item, and E.
                Assert.Equal(4, Items().Where(got).ToArray().Length);
            }
        }

        [Fact]
        public void WhereCtlStringContainsAndMultiattribute_SetFocus_MovesFocusToTheirTextBox()
        {
            using (var form = new Form())
            {
                var contains = new WhereCtlStringContains { BindProperty = "Name" };
                var multi = new WhereCtlStringMultiattribute { BindProperty = "Name,Remark", Top = 30 };
                form.Controls.AddRange(new Control[] { contains, multi });
                form.Show();
                form.Activate();
                Application.DoEvents();
                // The first control holds the focus once the form shows; each call moves it.
                multi.SetFocus();
                Assert.True(multi.ContainsFocus);
                contains.SetFocus();
                Assert.True(contains.ContainsFocus);
            }
        }

        [Fact]
        public void WhereListConvert_NotKeepsItsInnerNode()
        {
            // The Not node wraps an inner node, and the round trip must rebuild both.
            var list = new WhereList { new WhereNodeNot(new WhereNodeString("Name", "ann")), new WhereNodeInt("Age", 18, 30) };

            WhereList back = WhereListConvert.StringToList(WhereListConvert.ListToString(list));

            Assert.IsType<WhereNodeNot>(back[0]);
            Assert.Equal("not (WhereNodeString: Name Equal 'ann')", back[0].ToString());
            Assert.Equal(list[0].GetSqlWhere_Dbg(), back[0].GetSqlWhere_Dbg());
        }

        [Fact]
        public void FilterInMemory_NotOverMultiattributeAgreesWithSql()
        {
            // "ann" appears, ignoring case, in the Name or Remark of the first three items, so Not
            // over the multi-attribute node keeps only items[3].
            var items = new[] { new Msg { Name = "Ann", Remark = "x" }, new Msg { Name = "ANNA" }, new Msg { Name = "Bob", Remark = "ann" }, new Msg { Name = "Cid", Remark = "y" } };
            var not = new WhereList { new WhereNodeNot(new WhereNodeStringMultiattribute("Name,Remark", "ann")) };

            // Not puts its own parentheses around the inner node's parenthesised "or".
            Assert.Equal("not ((FName like @P0 or FRemark like @P1))", ToSql(not, new Dialect(DbKind.MicrosoftSqlServer, "@"), new List<Tuple<string, object, DbType?>>()));
            Assert.Equal(new[] { items[3] }, new WhereListFilter<Msg>(not).Query(items).ToArray());
        }

        [Fact]
        public void WhereEditPager_ShrinkingSearchShowsPageOne()
        {
            using (var form = new Form())
            {
                // With PageSize 1, PageIndex in the handler is also the index of the row to show.
                var edit = new WhereEditPager { QuerySleep = 0, PageSize = 1, Dock = DockStyle.Fill };
                var name = new WhereCtlString { BindProperty = "Name", Top = 30 };
                edit.Controls.Add(name);
                form.Controls.Add(edit);
                form.Show();
                Application.DoEvents();
                var rows = new[] { new Msg { Name = "Ann" }, new Msg { Name = "Dan" }, new Msg { Name = "Bob" } };
                string shown = null;
                edit.Query += (s, e) =>
                {
                    // "an" matches Ann and Dan, ignoring case. Going to the next page shows index
                    // 1, which is Dan.
                    Msg[] all = rows.Where(e.Value.WhereValue).ToArray();
                    shown = e.Value.PageIndex < all.Length ? all[e.Value.PageIndex].Name : null;
                    e.RecordCount = all.Length;
                };
                Control bar = null;
                // The pager's first child holds the buttons and the label; the indexes below are
                // their positions in it.
                foreach (Control c in edit.Controls)
                    if (c is TorsaRen.Extend.ControlEx.PagerControl) bar = c.Controls[0];

                name.Value = new WhereNodeString { Compare = StringCompare.Contains, CompareValue = "an" };
                edit.DoQuery();
                ((Button)bar.Controls[2]).PerformClick(); // 下一页
                Assert.Equal("Dan", shown);
                // The new search matches only Bob. The pager must go back to page 1, or index 1
                // would show nothing.
                name.Value = new WhereNodeString { Compare = StringCompare.Contains, CompareValue = "bo" };
                edit.DoQuery();

                Assert.Equal("Bob", shown);
                Assert.Equal("第 1/1 页 共 1 条", bar.Controls[4].Text);
            }
        }
    }
}
