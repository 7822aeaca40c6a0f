/*
 * Round-trip tests for the Excel import and export layer. Annotated classes are written to .xls or
 * .xlsx files, or to memory streams, through one shared IExcelImportExport instance. They are read
 * back either through that same interface or raw through ExcelAccess_Aspose, which gives a
 * DataTable whose column names are the header titles. Results come back as pairs: Key holds the
 * value or success flag, and Text holds the error message, and the tests check both. Each test
 * instance gets its own temp directory, created in the constructor and deleted in Dispose, so the
 * names passed to FilePath never clash between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TorsaRen.Excel;
using TorsaRen.ExcelImportExport;
using TorsaRen.ExcelImportExport.ByAspose;
using TorsaRen.Framework.ORM;
using Xunit;

namespace ExcelImportExport.Tests
{
    /// <summary>
    /// Four numbered columns, one boolean column with no Sequence, and NotMapped with no attribute.
    /// The template test expects the columns ordered by Sequence, the unnumbered column last, and
    /// NotMapped left out.
    /// </summary>
    [ExcelSheet("学生")]
    public class Student
    {
        [ExcelColumn(Title = "姓名", Sequence = 1)]
        public string Name { get; set; }
        [ExcelColumn(Title = "年龄", Sequence = 2)]
        public int Age { get; set; }
        [ExcelColumn(Title = "入学", Sequence = 3)]
        public DateTime Enrolled { get; set; }
        [ExcelColumnBoolean(Title = "住校", TrueString = "是", FalseString = "否")]
        public bool Boarder { get; set; }
        /// <summary>
        /// An empty Fee cell on import takes this default, so it reads back as 100m.
        /// </summary>
        [ExcelColumn(Title = "学费", Sequence = 4, DefaultValue = "100")]
        public decimal Fee { get; set; }
        public string NotMapped { get; set; }

        /// <summary>
        /// Compares the five mapped properties and ignores NotMapped, so Assert.Equal on two lists
        /// checks only what survives a round trip. GetHashCode uses Age, which Equals also
        /// compares, so equal students hash alike.
        /// </summary>
        public override bool Equals(object o)
        {
            var s = o as Student;
            return s != null && s.Name == Name && s.Age == Age && s.Enrolled == Enrolled && s.Boarder == Boarder && s.Fee == Fee;
        }
        public override int GetHashCode() { return Age; }
    }

    [ExcelSheet("班级")]
    public class Squad
    {
        [ExcelColumn(Title = "班名")]
        public string Name { get; set; }
        // Becomes a column through AttributeProviderOrmProperty2ExcelColumn.
        [OrmValue(Title = "人数")]
        public int Count { get; set; }
    }

    /// <summary>
    /// Boarder is nullable here, so the tests can check what an unset boolean exports as.
    /// </summary>
    [ExcelSheet("值日")]
    public class Duty
    {
        [ExcelColumn(Title = "姓名", Sequence = 1)]
        public string Name { get; set; }
        [ExcelColumnBoolean(Title = "住校", Sequence = 2, TrueString = "是", FalseString = "否")]
        public bool? Boarder { get; set; }
    }

    [ExcelSheet]
    public class Unnamed { [ExcelColumn(Title = "名")] public string Name { get; set; } }

    /// <summary>
    /// The sheet name has 32 characters, one over the 31 that Excel allows, and the test expects
    /// export and import to work anyway.
    /// </summary>
    [ExcelSheet("一二三四五六七八九十一二三四五六七八九十一二三四五六七八九十一二")]
    public class LongNamed { [ExcelColumn(Title = "名")] public string Name { get; set; } }

    public class ExcelImportExportTests : IDisposable
    {
        // One manager for all tests: ExcelColumnMngImpl caches the map per type, whatever providers built it.
        static readonly IExcelImportExport Impl = new ExcelImportExportImpl(new ExcelColumnMngImpl(new AttributeProviderOrmProperty2ExcelColumn()));
        /// <summary>
        /// xUnit builds a new instance for each test, so the Guid gives every test a fresh
        /// directory.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "xlstest_" + Guid.NewGuid().ToString("N"));

        public ExcelImportExportTests() { Directory.CreateDirectory(dir); }
        /// <summary>
        /// Deletes recursively, which also removes every file the test wrote.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        string FilePath(string name) { return Path.Combine(dir, name); }

        /// <summary>
        /// Builds new objects on every call, so expected and actual lists are never the same
        /// instances. The first student has a time of day and a fractional fee, to check both
        /// survive. The second has false and zero values.
        /// </summary>
        static List<Student> Students()
        {
            return new List<Student>
            {
                new Student { Name = "张三", Age = 15, Enrolled = new DateTime(2024, 9, 1, 8, 30, 0), Boarder = true, Fee = 1234.5m },
                new Student { Name = "李四", Age = 16, Enrolled = new DateTime(2023, 9, 1), Boarder = false, Fee = 0m },
            };
        }

        static string[] Headers(DataTable t)
        {
            return t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }

        [Fact]
        public void TemplateForType_HasItsColumnsInSequence()
        {
            var file = FilePath("t.xls");
            Assert.True(Impl.CreateTemplatePlane<Student>(file).Key);
            // Reads the raw sheet so the header titles can be checked directly rather than through
            // the mapping.
            var table = new ExcelAccess_Aspose().TryLoadExcelData(file, "学生");
            // Numbered columns first, the unnumbered one last; unannotated properties are left out.
            Assert.Equal(new[] { "姓名", "年龄", "入学", "学费", "住校" }, Headers(table.Key));
            // A template has only the header row, so no data rows load.
            Assert.Equal(0, table.Key.Rows.Count);
        }

        [Theory]
        [InlineData("s.xls")]
        [InlineData("s.xlsx")]
        public void ExportPlaneThenImportPlane_GivesEqualList(string name)
        {
            var file = FilePath(name);
            Assert.True(Impl.ExportPlane(file, Students()).Key);
            var back = Impl.ImportPlane<Student>(file);
            // Passes Text as the failure message, so a failed import shows its own error.
            Assert.True(string.IsNullOrEmpty(back.Text), back.Text);
            Assert.Equal(Students(), back.Key);
            // Boolean words are written as configured.
            var table = new ExcelAccess_Aspose().TryLoadExcelData(file, "学生").Key;
            // Row 0 is the first student, whose Boarder is true, so the cell holds the configured
            // TrueString.
            Assert.Equal("是", table.Rows[0]["住校"]);
        }

        [Fact]
        public void ExportHeterogeneityThenImportFromOneStream_GivesEveryType()
        {
            var squads = new List<Squad> { new Squad { Name = "一班", Count = 40 } };
            // Each list in the untyped list becomes one sheet, named by its element type. The
            // import needs the type list to know which sheets to read, and FindTList then picks
            // out each typed list.
            var stream = Impl.ExportHeterogeneity(new List<IList> { Students(), squads });
            var back = Impl.ImportHeterogeneity(stream, new List<Type> { typeof(Student), typeof(Squad) });
            Assert.Equal(Students(), Impl.FindTList<Student>(back.Key));
            var squad = Impl.FindTList<Squad>(back.Key).Single();
            Assert.Equal("一班", squad.Name);
            Assert.Equal(40, squad.Count);
        }

        [Fact]
        public void SheetWithoutNameOrOver31Characters_ExportThenImport_GivesItsData()
        {
            var stream = Impl.ExportHeterogeneity(new List<IList> { new List<LongNamed> { new LongNamed { Name = "长" } }, new List<Unnamed> { new Unnamed { Name = "无" } } });
            Assert.NotNull(stream);
            var back = Impl.ImportHeterogeneity(stream, new List<Type> { typeof(LongNamed), typeof(Unnamed) });
            Assert.True(string.IsNullOrEmpty(back.Text), back.Text);
            Assert.Equal("长", Impl.FindTList<LongNamed>(back.Key).Single().Name);
            Assert.Equal("无", Impl.FindTList<Unnamed>(back.Key).Single().Name);
        }

        [Fact]
        public void ExportMultilayerThenImportFromStream_GivesEverySheet()
        {
            // The same type goes on two sheets, told apart only by SheetName. The second sheet
            // holds just the first student.
            var data = new List<SheetData<Student>>
            {
                new SheetData<Student> { SheetName = "初一", Data = Students() },
                new SheetData<Student> { SheetName = "初二", Data = Students().Take(1).ToList() },
            };
            var back = Impl.ImportMultilayer<Student>(Impl.ExportMultilayer(data));
            // Sheets are expected back in the order they were written.
            Assert.Equal(new[] { "初一", "初二" }, back.Key.Select(x => x.SheetName));
            Assert.Equal(Students(), back.Key[0].Data);
            Assert.Single(back.Key[1].Data);
        }

        [Fact]
        public void DataTableToExcelAndBack_KeepsHeadersAndValues()
        {
            var dt = new DataTable("成绩");
            dt.Columns.Add("学号", typeof(long));
            dt.Columns.Add("科目", typeof(string));
            dt.Columns.Add("考试", typeof(DateTime));
            // 20240001234 is larger than int can hold. The test expects it back as the exact digit
            // string, not in exponent form, and the date back as the text "2024-06-07 09:00".
            dt.Rows.Add(20240001234L, "数学", new DateTime(2024, 6, 7, 9, 0, 0));
            // DBNull cells export empty and are expected back as DBNull, not as empty strings.
            dt.Rows.Add(20240001235L, DBNull.Value, DBNull.Value);

            // Grid export (stream, .xlsx) and the converter (file, .xls, font and autofit).
            var stream = new BindToExcelImpl().DataTableToExcel(dt, FileFormat.Xlsx);
            var file = FilePath("d.xls");
            Assert.True(new DataTableExcelConvertImpl_Aspose().DataTableToExcel(dt, FileFormat.Excel97To2003, file, 0, "宋体").Key);

            // Both exporters must give the same headers and the same string values, whatever the
            // format and target.
            foreach (var back in new[] { new ExcelAccess_Aspose().TryLoadExcelData(stream, "成绩").Key, new ExcelAccess_Aspose().TryLoadExcelData(file, "成绩").Key })
            {
                Assert.Equal(new[] { "学号", "科目", "考试" }, Headers(back));
                Assert.Equal(new object[] { "20240001234", "数学", "2024-06-07 09:00" }, back.Rows[0].ItemArray);
                Assert.Equal(new object[] { "20240001235", DBNull.Value, DBNull.Value }, back.Rows[1].ItemArray);
            }
        }

        [Fact]
        public void ArrayToExcelStream_IsInTheAskedFormat()
        {
            // The first array row is the header; the second is the data.
            var data = new[,] { { "姓名" }, { "王五" } };
            foreach (var stream in new[] { new BindToExcelImpl().ArrayToExcel(data, FileFormat.Xlsx, "学生"), new DataTableExcelConvertImpl_Aspose().ArrayToExcel(data, FileFormat.Xlsx, "学生") })
                Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(stream.ToArray(), 0, 2));
        }

        [Fact]
        public void BooleanColumns_UnsetValueExportsEmpty_BlankCellImportsFalse()
        {
            var file = FilePath("b.xls");
            Assert.True(Impl.ExportPlane(file, new List<Duty> { new Duty { Name = "王五" } }).Key);
            // A null Boarder is written as an empty cell, which loads as DBNull.
            Assert.Equal(DBNull.Value, new ExcelAccess_Aspose().TryLoadExcelData(file, "值日").Key.Rows[0]["住校"]);
            // With a default attribute, a whitespace-only string reads as false and "Y" reads as
            // true.
            Assert.False(ExcelDataMap.GetBooleanValue(" ", new ExcelColumnBooleanAttribute()));
            Assert.True(ExcelDataMap.GetBooleanValue("Y", new ExcelColumnBooleanAttribute()));
        }

        [Fact]
        public void ListSheets_GivesSheetNamesInOrder()
        {
            var file = FilePath("h.xlsx");
            Assert.True(Impl.CreateTemplateHeterogeneity(file, new List<Type> { typeof(Student), typeof(Squad) }).Key);
            var sheets = new ExcelAccess_Aspose().TryListExcelSheets(file);
            // CreateTemplateHeterogeneity writes one sheet per type, in the order of the type
            // list.
            Assert.Equal(new[] { "学生", "班级" }, sheets.Key.Select(x => x.TABLE_NAME));

            // A file that does not exist gives a null Key and a message instead of an exception.
            var missing = new ExcelAccess_Aspose().TryListExcelSheets(FilePath("none.xls"));
            Assert.Null(missing.Key);
            Assert.False(string.IsNullOrEmpty(missing.Text));
        }

        [Fact]
        public void ImportFileMissingColumns_ReportsThemAndEmptyCellTakesDefault()
        {
            var file = FilePath("m.xls");
            // The sheet holds only three of the five titles, and the fee cell is null.
            new BindToExcelImpl().ArrayToExcel(new[,] { { "姓名", "年龄", "学费" }, { "王五", "17", null } }, FileFormat.Default, "学生", file);
            var back = Impl.ImportPlane<Student>(file);
            // The missing titles are reported in this exact text and order, yet the row is still
            // imported.
            Assert.Equal("以下列未能发现: 住校, 入学", back.Text);
            var s = back.Key.Single();
            Assert.Equal("王五", s.Name);
            Assert.Equal(17, s.Age);
            Assert.Equal(100m, s.Fee);
        }

        [Fact]
        public void ImportFormulaDateCell_GivesItsValue()
        {
            var file = FilePath("f.xlsx");
            // The workbook is built with NPOI directly, so that the cell holds a formula with a
            // date format rather than a plain value.
            var wb = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = wb.CreateSheet("学生");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("入学");
            var cell = sheet.CreateRow(1).CreateCell(0);
            cell.SetCellFormula("DATE(2001,2,3)");
            cell.CellStyle = wb.CreateCellStyle();
            cell.CellStyle.DataFormat = wb.CreateDataFormat().GetFormat("yyyy-mm-dd");
            // Evaluating stores the formula's computed value in the cell before the file is
            // written.
            new NPOI.XSSF.UserModel.XSSFFormulaEvaluator(wb).EvaluateFormulaCell(cell);
            using (var fs = File.Create(file))
                wb.Write(fs);
            // The sheet has only the 入学 column, yet the row still imports with the date the
            // formula computes.
            Assert.Equal(new DateTime(2001, 2, 3), Impl.ImportPlane<Student>(file).Key.Single().Enrolled);
        }

        [Fact]
        public void ImportErrors_AreReportedNotThrown()
        {
            var file = FilePath("e.xls");
            Impl.ExportPlane(file, Students());
            // A sheet name that is not there.
            var table = new ExcelAccess_Aspose().TryLoadExcelData(file, "不存在");
            Assert.Null(table.Key);
            Assert.StartsWith("装载数据失败", table.Text);
            // Two types on one sheet name.
            var dup = Impl.CreateTemplateHeterogeneity(FilePath("x.xls"), new List<Type> { typeof(Student), typeof(Student) });
            Assert.False(dup.Key);
            Assert.Equal("不支持重复的Sheet名：学生", dup.Text);
            // A file that is no workbook.
            File.WriteAllText(file, "not excel");
            Assert.Null(Impl.ImportPlane<Student>(file).Key);
        }
    }
}
