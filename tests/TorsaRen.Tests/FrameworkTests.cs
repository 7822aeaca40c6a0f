/*
 * Tests for several framework parts: grid column maps built from attributes and wrapped with a
 * check column, the in-memory and buffered config stores, a text log, constant trees built from
 * nested classes, ORM conversion between DataTable rows and attributed entities, entity code
 * generation, member copying, a tree built from codes, and GridViewBind driving a real
 * DataGridView. The config tests clear the store first, so item counts start from zero. The grid
 * test saves column layout into the same config that a second grid then reads, and export goes to
 * a spy that records the array it is given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TorsaRen.Excel;
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using TorsaRen.Framework.Log;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.Structure;
using Xunit;

namespace TorsaRen.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// Code (Sequence 1) comes before Name (2), and Remark, which has no number, comes last.
        /// ItemIsChecked is picked up only by the check-column wrapper, and Hidden has no
        /// attribute.
        /// </summary>
        public class Row
        {
            [GridBindColumn(Title = "名称", Sequence = 2)]
            public string Name { get; set; }
            [GridBindColumn(Title = "编号", Sequence = 1, Width = 80)]
            public int Code { get; set; }
            [GridBindColumn(Title = "备注")]
            public string Remark { get; set; }
            public bool ItemIsChecked { get; set; }
            public string Hidden { get; set; }
        }

        /// <summary>
        /// Each constant becomes a leaf and each nested class a group. Groups are ordered by
        /// Sequence. NoAttr has no attribute, so its node text is its type name.
        /// </summary>
        [ConstNode(Text = "权限")]
        public class Tree
        {
            [ConstNode(Text = "登录")]
            public const int Login = 1;
            [ConstNode(Text = "系统", Sequence = 99)]
            public class Sys
            {
                [ConstNode(Text = "日志")]
                public const int Log = 9901;
            }
            [ConstNode(Text = "主数据", Sequence = 10)]
            public class Main
            {
                [ConstNode(Text = "员工")]
                public const int Employee = 1001;
            }
            public static class NoAttr
            {
                [ConstNode(Text = "非法访问")]
                public const int AccessError = 1010;
            }
        }

        public enum Kind { None, Teacher, Student }

        /// <summary>
        /// FieldDefaultPrefix maps Name, Kind, Birthday and Age to F-prefixed fields, and AutoId is
        /// mapped to FId directly. Age starts at -1 so a skipped DBNull is visible. Remark has no
        /// attribute, yet the test expects it filled from a column of the same name.
        /// </summary>
        [OrmEntity(TableName = "TUser", FieldDefaultPrefix = "F")]
        public class EnUser
        {
            [OrmPK(FieldName = "FId")]
            public long AutoId { get; set; }
            [OrmValue(Title = "姓名")]
            public string Name { get; set; }
            [OrmValue]
            public Kind Kind { get; set; }
            [OrmValue]
            public DateTime? Birthday { get; set; }
            [OrmValue]
            public int Age { get; set; } = -1;
            public string Remark { get; set; }
        }

        /// <summary>
        /// Src and Dst match on A and B. They differ in C's type, and L is a list, so the copy
        /// rules can be told apart.
        /// </summary>
        public class Src { public int A { get; set; } public string B { get; set; } public long C { get; set; } public List<int> L { get; set; } }
        public class Dst { public int A { get; set; } public string B { get; set; } public int C { get; set; } public List<int> L { get; set; } }
        public class SubSrc : Src { public int D { get; set; } }

        [Fact]
        public void GridColumnMaps_FromAttributes_InSequenceOrder_WithCheckColumnFirst()
        {
            var maps = new GridBindColumnMngImplV0<Row>().GetColumnAndPropertyMaps(0);
            // Code, Name, Remark, the order given by Sequence.
            Assert.Equal(new[] { "Code", "Name", "Remark" }, ToNames(maps));
            Assert.Equal(80, maps[0].ColumnAttribute.Width);

            var provider = new GridBindMapProviderImpl("行", maps);
            // The wrapper adds an editable ItemIsChecked column first and makes the columns it
            // wraps read-only.
            var check = new MapProviderAttrImpl_CheckBind(provider).GetColumnMaps(0);
            Assert.Equal(new[] { "ItemIsChecked", "Code", "Name", "Remark" }, ToNames(check));
            Assert.Equal("选择", check[0].ColumnAttribute.Title);
            Assert.False(check[0].ColumnAttribute.ReadOnly);
            Assert.True(check[1].ColumnAttribute.ReadOnly);
            // the wrapped provider's own columns are cloned, not changed
            Assert.False(maps[0].ColumnAttribute.ReadOnly);

            var named = new GridCheckBindMapProvider(provider, "Selected").GetColumnMaps(0);
            Assert.Equal("Selected", named[0].PropertyName);
            // A Sequence of int.MinValue sorts the named check column ahead of every other column.
            Assert.Equal(int.MinValue, named[0].ColumnAttribute.Sequence);
        }

        static List<string> ToNames<M>(IEnumerable<M> maps) where M : GridBindColumnMap
        {
            var names = new List<string>();
            foreach (var m in maps) names.Add(m.PropertyName);
            return names;
        }

        [Fact]
        public void ConfigImplMemory_ReadWriteSectionsClear()
        {
            IConfig cfg = new ConfigImpl_Memory();
            cfg.ClearConfigItems();
            // Four items end up stored: A.k1, A.k2, B.flag and C.k. ReadString and TryGetString
            // return their default without storing it, while LoadString stores its default, so its
            // second call still returns "loaded".
            Assert.True(cfg.WriteString("A", "k1", "v1", null));
            cfg.SetString("A", "k2", "v2");
            cfg.SetBoolean("B", "flag", true);
            Assert.Equal("v1", cfg.ReadString("A", "k1", "x"));
            Assert.Equal("x", cfg.ReadString("A", "none", "x"));
            Assert.True(cfg.TryGetBoolean("B", "flag", false));
            Assert.Equal("def", cfg.TryGetString("B", "none", "def"));
            Assert.Equal("loaded", cfg.LoadString("C", "k", "loaded"));
            Assert.Equal("loaded", cfg.LoadString("C", "k", "other"));
            Assert.Equal(4, cfg.GetConfigItemsCount());
            Assert.Equal(2, cfg.ListConfigItemsBySection("A").Count);

            Assert.True(cfg.ClearConfigItemsBySection("A").Key);
            // Clearing section A leaves B.flag and C.k.
            Assert.Equal(2, cfg.GetConfigItemsCount());
            Assert.Null(cfg.TryGetString("A", "k1"));
            cfg.ClearConfigItems();
            Assert.Empty(cfg.ListConfigItems());
        }

        [Fact]
        public void ConfigBuf_ReadsFromCache_WritesThrough()
        {
            IConfig inner = new ConfigImpl_Memory();
            inner.ClearConfigItems();
            inner.SetString("S", "k", "old");
            var buf = new ConfigBuf(inner);
            // The first read fills the buffer, so clearing the inner store afterwards does not
            // change what the buffer returns.
            Assert.Equal("old", buf.TryGetString("S", "k"));
            inner.ClearConfigItems();
            Assert.Equal("old", buf.ReadString("S", "k", null));
            buf.SetString("S", "k", "new");
            Assert.Equal("new", inner.TryGetString("S", "k"));
            // "new" is not a boolean, so the default false comes back.
            Assert.False(buf.TryGetBoolean("S", "k", false));
            buf.LoadItems(new List<ConfigItem> { new ConfigItem { Section = "S", Key = "x", Value = "1" } });
            Assert.Equal(1, buf.GetConfigItemsCount());
            buf.ClearConfigItemsBySection("S");
            Assert.Equal(0, buf.GetConfigItemsCount());
            Assert.Equal(0, inner.GetConfigItemsCount());
        }

        [Fact]
        public void SimpleLog2Text_WritesItsLinesToItsFile()
        {
            // The log file sits in a folder that does not exist yet. Reading it back only works if
            // the logger creates that folder.
            string file = Path.Combine(Path.GetTempPath(), "fwlog_" + Guid.NewGuid().ToString("N"), "a.log");
            // At level Warn, Error and Warn lines are written and Info is dropped. WriteStr writes
            // its text as given.
            var log = new SimpleLog2Text(file, false, 0, LogLevel.Warn);
            log.WriteStr("raw line");
            log.Error("bad thing", new InvalidOperationException("boom"));
            log.Warn("careful");
            log.Info("too chatty");
            // End writes the closing "End: " line before the file is read.
            log.End();
            string text = File.ReadAllText(file);
            Assert.Contains("Begin: ", text);
            Assert.Contains("raw line", text);
            Assert.Contains("[Error] bad thing", text);
            Assert.Contains("boom", text);
            Assert.Contains("[Warn] careful", text);
            Assert.DoesNotContain("too chatty", text);
            Assert.Contains("End: ", text);
        }

        [Fact]
        public void ConstTree_LookupByIdAndByGroupType()
        {
            Assert.Equal("员工", ConstTree<Tree>.GetTreeNode(Tree.Main.Employee).Text);
            var log = ConstTree<Tree>.GetTreeNode(Tree.Sys.Log);
            // A leaf's Parent holds both the group's attribute values and the nested class type.
            Assert.Equal("系统", log.Parent.Value.Text);
            Assert.Equal(typeof(Tree.Sys), log.Parent.Type);
            Assert.Equal("主数据", ConstTree<Tree>.GetTreeNode(typeof(Tree.Main)).Value.Text);
            Assert.Equal("非法访问", ConstTreeBuilder.GetTreeNode(typeof(Tree), Tree.NoAttr.AccessError).Text);
            // A value that no constant holds gives null.
            Assert.Null(ConstTreeBuilder.GetTreeNode(typeof(Tree), 12345));

            var root = ConstTree<Tree>.GetTreeNode(typeof(Tree));
            Assert.Equal("权限", root.Text);
            var order = new List<string>();
            foreach (var n in root.Nodes) order.Add(n.Text);
            // sequence 0 (login, the unattributed group) before 10 before 99
            Assert.Equal(new[] { "登录", "NoAttr", "主数据", "系统" }, order);
        }

        [Fact]
        public void ORConvertImpl_DataTableToEntities_ByFieldNames()
        {
            var dt = new DataTable();
            dt.Columns.Add("FId", typeof(long));
            dt.Columns.Add("FName", typeof(string));
            // FKind holds the int 2, which converts to Kind.Student (None 0, Teacher 1, Student
            // 2). FAge is a decimal, converted to the int property.
            dt.Columns.Add("FKind", typeof(int));
            dt.Columns.Add("Birthday", typeof(string));
            dt.Columns.Add("FAge", typeof(decimal));
            dt.Columns.Add("Remark", typeof(string));
            dt.Rows.Add(7L, "张三", 2, "2020-01-02", 12m, "r");
            // In the second row every value is DBNull, so the properties keep their initial
            // values.
            dt.Rows.Add(8L, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);

            var list = new ORConvertImpl<EnUser>().ToEntityList(dt);
            Assert.Equal(2, list.Count);
            Assert.Equal(7L, list[0].AutoId);
            Assert.Equal("张三", list[0].Name);
            Assert.Equal(Kind.Student, list[0].Kind);
            // no FBirthday column: falls back to the property name, converted to DateTime?
            Assert.Equal(new DateTime(2020, 1, 2), list[0].Birthday);
            Assert.Equal(12, list[0].Age);
            Assert.Equal("r", list[0].Remark);
            // DBNull leaves the property's initial value
            Assert.Null(list[1].Name);
            Assert.Equal(-1, list[1].Age);

            var back = new ORConvertImpl<EnUser>().ToDataTable(list);
            // ToDataTable names the columns by field name, so FName follows FId at index 1.
            Assert.Equal("FName", back.Columns[1].ColumnName);
            Assert.Equal("张三", new ORConvertImpl<EnUser>().ToEntity(back.Rows[0]).Name);
        }

        [Fact]
        public void OrmEntityCodeBuilder_SourceFromDataTable()
        {
            var dt = new DataTable("TStudent");
            dt.Columns.Add("F_Name", typeof(string)).Caption = "姓名";
            dt.Columns.Add("Amount", typeof(int));
            // With the prefix "F_", column F_Name becomes property Name and its caption becomes
            // the Title. Amount has no caption, so its name is used as the Title. The table name
            // becomes the class name.
            string code = OrmEntityCodeBuilder.BuildOrmEntityCode(dt, "F_");
            Assert.Contains("[OrmEntity(TableName = \"TStudent\")]", code);
            Assert.Contains("public class TStudent", code);
            Assert.Contains("[OrmValue(FieldName = \"F_Name\", Title = \"姓名\")]", code);
            Assert.Contains(" Name{ get; set; }", code);
            Assert.Contains("[OrmValue(FieldName = \"Amount\", Title = \"Amount\")]", code);
        }

        [Fact]
        public void EntityThru_CopiesSameNameAndTypeMembers()
        {
            var src = new Src { A = 1, B = "b", C = 5, L = new List<int> { 1 } };
            var dst = EntityThru.GetObject_PropertyClone<Src, Dst>(src);
            Assert.Equal(1, dst.A);
            Assert.Equal("b", dst.B);
            Assert.Equal(0, dst.C);   // long -> int: not copied
            Assert.Null(dst.L);       // reference types other than string: not copied

            // Field cloning copies C as well, and gives a new object rather than the source.
            var clones = EntityThru.GetObjectList_FieldClone(new List<Src> { src });
            Assert.Equal(5, clones[0].C);
            Assert.NotSame(src, clones[0]);
            Assert.Null(EntityThru.GetObject_FieldClone<Src>(null));
            // Fields declared in a base class, private backing fields included, are copied too.
            var sub = EntityThru.GetObject_FieldClone(new SubSrc { A = 1, B = "b", D = 4 });
            Assert.Equal(new object[] { 1, "b", 4 }, new object[] { sub.A, sub.B, sub.D });
        }

        [Fact]
        public void TreeByTreeCode_BuildsForestFromCodes()
        {
            var codes = new List<string> { "0102", "01", "02", "0101", "0301" };
            // A code's parent is the code minus its last two characters. "0301" has no "03" in the
            // list, so it becomes a root.
            var tree = new TreeByTreeCode<string>(codes, x => x, c => c.Length > 2 ? c.Substring(0, c.Length - 2) : null);
            Assert.Equal(new[] { "01", "02", "0301" }, new[] { tree.Nodes[0].Value, tree.Nodes[1].Value, tree.Nodes[2].Value });
            Assert.Equal("0101", tree.Nodes[0].Nodes[0].Value);
            Assert.Equal("0102", tree.Nodes[0].Nodes[1].Value);
            // A leaf's Nodes is null, not an empty list.
            Assert.Null(tree.Nodes[1].Nodes);
        }

        /// <summary>
        /// Records the array handed to the file overload and reports success. The other members
        /// return null.
        /// </summary>
        class ExcelSpy : IBindToExcel
        {
            public string[,] Data;
            public KeyText<bool> ArrayToExcel(string[,] data, FileFormat f, string sheet, string file) { Data = data; return new KeyText<bool>(true); }
            public MemoryStream ArrayToExcel(string[,] data, FileFormat f, string sheet) => null;
            public KeyText<bool> DataSetToExcel(DataSet d, FileFormat f, string file) => null;
            public MemoryStream DataSetToExcel(DataSet d, FileFormat f) => null;
            public KeyText<bool> DataTableToExcel(DataTable d, FileFormat f, string file) => null;
            public MemoryStream DataTableToExcel(DataTable d, FileFormat f) => null;
        }

        [Fact]
        public void GridViewBind_FillsGrid_Current_KeepsLayout_Exports()
        {
            IConfig cfg = new ConfigImpl_Memory();
            cfg.ClearConfigItems();
            var spy = new ExcelSpy();
            using (var form = new Form())
            {
                var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                form.Controls.Add(grid);
                form.Show();
                var bind = new GridViewBind<Row>(grid, cfg, spy);
                bind.Binding(new List<Row> { new Row { Name = "a", Code = 1 }, new Row { Name = "b", Code = 2 } });
                // Only the three attributed properties become columns, ordered as in the maps.
                Assert.Equal(3, grid.Columns.Count);
                Assert.Equal("编号", grid.Columns[0].HeaderText);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("b", grid.Rows[1].Cells["Name"].Value);

                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.Equal("b", bind.Current.Name);

                grid.Columns["Remark"].Width = 123;
                string key = typeof(Row).Name;
                // Changing a width saves the layout at once, under section GridViewBind and the
                // row type's name, as "property,width,position" entries.
                Assert.Contains("Remark,123,2", cfg.TryGetString("GridViewBind", key));
                Assert.True(bind.ExportToExcel("x.xls", FileFormat.Excel97To2003).Key);
                Assert.Equal("编号", spy.Data[0, 0]);
                // Row 0 of the array holds the headers, and data starts at row 1. Column 1 is
                // Name, so [1,1] is the first row's name.
                Assert.Equal("a", spy.Data[1, 1]);
    
                // a second grid over the same config gets the saved layout
                cfg.SetString("GridViewBind", key, "Code,80,0;Name,60,1;Remark,123,2");
                var grid2 = new DataGridView();
                form.Controls.Add(grid2);
                var bind2 = new GridViewBind<Row>(grid2, cfg, null);
                Assert.Equal(123, grid2.Columns["Remark"].Width);
                Assert.Equal(60, grid2.Columns["Name"].Width);
                // display order is not checked: Mono's DataGridView mis-sets DisplayIndex
                Assert.Null(grid2.ContextMenuStrip);
                Assert.Null(bind2.Current);
                Assert.False(bind2.ExportToExcel("y.xls", FileFormat.Xlsx).Key);
            }
        }
    }
}
