// Stand-in for the commercial Aspose.Cells library, written from its callers in this tree
// (TorsaRen.ExcelImportExport.ByAspose) and backed by NPOI: it offers only the members they call.
// A workbook is kept in memory and turned into an NPOI HSSF (.xls) or XSSF (.xlsx) workbook on save.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public class Workbook
    {
        bool xlsx;

        /// <summary>A new workbook holds one empty sheet and saves to a stream as .xls.</summary>
        public Workbook()
        {
            Worksheets = new WorksheetCollection();
            DefaultStyle = new Style();
            Worksheets.Add();
        }

        /// <summary>fileFormat: 5 = Excel97To2003 (.xls), 6 = Xlsx; other formats are not offered.</summary>
        public Workbook(Enum fileFormat) : this()
        {
            int f = Convert.ToInt32(fileFormat);
            if (f != 5 && f != 6)
                throw new NotSupportedException("File format not supported: " + fileFormat);
            xlsx = f == 6;
        }

        public Workbook(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                Load(fs);
        }

        /// <summary>Reads the stream from its start, so one stream can be opened several times.</summary>
        public Workbook(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (stream.CanSeek)
                stream.Position = 0;
            Load(stream);
        }

        public WorksheetCollection Worksheets { get; private set; }

        public Style DefaultStyle { get; private set; }

        /// <summary>Saves as .xlsx when the name ends with .xlsx, otherwise as .xls.</summary>
        public void Save(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                ToNpoi(fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)).Write(fs, true);
        }

        /// <summary>Saves in the workbook's format (.xls unless created or loaded as .xlsx).</summary>
        public MemoryStream SaveToStream()
        {
            var ms = new MemoryStream();
            ToNpoi(xlsx).Write(ms, true);
            ms.Position = 0;
            return ms;
        }

        void Load(Stream stream)
        {
            // NPOI may close the stream it reads, so it reads a copy.
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            Worksheets = new WorksheetCollection();
            DefaultStyle = new Style();
            IWorkbook wb = WorkbookFactory.Create(copy);
            xlsx = wb is XSSFWorkbook;
            var formatter = new DataFormatter { UseCachedValuesForFormulaCells = true };
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet s = wb.GetSheetAt(i);
                Cells cells = Worksheets.Add(s.SheetName).Cells;
                foreach (IRow row in s)
                    foreach (ICell c in row)
                        if (c.CellType != CellType.Blank)
                            cells[c.RowIndex, c.ColumnIndex].PutValue(CellText(c, formatter));
            }
        }

        /// <summary>The text the cell shows; plain numbers keep all their digits.</summary>
        static string CellText(ICell c, DataFormatter formatter)
        {
            CellType t = c.CellType == CellType.Formula ? c.CachedFormulaResultType : c.CellType;
            if (t == CellType.Numeric && c.CellStyle.DataFormat == 0)
                return c.NumericCellValue.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            if (t == CellType.String)
                return c.StringCellValue;
            if (t == CellType.Boolean)
                return c.BooleanCellValue ? "TRUE" : "FALSE";
            return formatter.FormatCellValue(c);
        }

        IWorkbook ToNpoi(bool asXlsx)
        {
            IWorkbook wb = asXlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            if (DefaultStyle.Font.Name != null)
                wb.GetFontAt(0).FontName = DefaultStyle.Font.Name;
            var styles = new Dictionary<string, ICellStyle>();
            Func<Style, ICellStyle> npoiStyle = st =>
            {
                string key = st.Custom ?? ("#" + st.Number);
                ICellStyle cs;
                if (!styles.TryGetValue(key, out cs))
                {
                    cs = wb.CreateCellStyle();
                    cs.DataFormat = st.Custom != null ? wb.CreateDataFormat().GetFormat(st.Custom) : (short)st.Number;
                    styles.Add(key, cs);
                }
                return cs;
            };
            foreach (Worksheet ws in Worksheets)
                ws.Cells.WriteTo(wb.CreateSheet(ws.Name), npoiStyle);
            return wb;
        }
    }
}
