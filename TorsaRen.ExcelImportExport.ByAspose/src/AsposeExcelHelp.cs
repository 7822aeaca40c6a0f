/*
 * Builds a sample protected worksheet with Aspose.Cells. It merges a header across the first five
 * columns of row 0 and gives it a centred, bold, bordered, filled style. It sets a row height and
 * a column width and adds an averaging formula below the header. The workbook is then written both
 * to a memory stream and to a fixed file path, and nothing is returned.
 */
using Aspose.Cells;
using TorsaRen.Extend;
using System.Linq;
using System.IO;
using TorsaRen.Excel;
using TorsaRen.Framework.GridBind;
using System.Drawing;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    public class AsposeExcelHelp
    {
        public void Test()
        {
            Workbook excel = new Workbook();
            Worksheet excelSheetDetail = excel.Worksheets[0];
            Cells excelSheetDetailCells = excelSheetDetail.Cells;
            // The password protection covers the whole sheet. The flags that follow stop users
            // selecting locked cells but still let them resize columns and rows.
            excelSheetDetail.Protect(ProtectionType.All, "123123", "");
            excelSheetDetail.Protection.IsSelectingLockedCellsAllowed = false;
            excelSheetDetail.Protection.IsFormattingColumnsAllowed = true;
            excelSheetDetail.Protection.IsFormattingRowsAllowed = true;
            Style styleCellMergeCenter = excel.Styles[excel.Styles.Add()];//新增样式  
            styleCellMergeCenter.HorizontalAlignment = TextAlignmentType.Center;//文字居中  
            styleCellMergeCenter.Font.Name = "宋体";//文字字体  
            styleCellMergeCenter.Font.Size = 12;//文字大小  
            // Unlocking this style keeps the header cell editable and selectable despite the sheet
            // protection.
            styleCellMergeCenter.IsLocked = false;
            styleCellMergeCenter.Font.IsBold = true;
            styleCellMergeCenter.ForegroundColor = System.Drawing.Color.FromArgb(0x99, 0xCC, 0xFF);//背景颜色
            styleCellMergeCenter.Pattern = BackgroundType.Solid;

            styleCellMergeCenter.IsTextWrapped = true;
            styleCellMergeCenter.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            styleCellMergeCenter.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            styleCellMergeCenter.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            styleCellMergeCenter.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            // This second fill colour replaces the one assigned earlier, so the header ends up
            // with this colour.
            styleCellMergeCenter.ForegroundColor = Color.FromArgb(0x99, 0xCC, 0x00);//背景颜色
            styleCellMergeCenter.Pattern = BackgroundType.Solid;
            // The merge starts at row 0, column 0 and spans one row and five columns (A1:E1). The
            // value and style are placed on the top-left cell, which stands for the merged region.
            excelSheetDetailCells.Merge(0, 0, 1, 5);
            excelSheetDetailCells[0, 0].PutValue("内容");
            excelSheetDetailCells[0, 0].SetStyle(styleCellMergeCenter);//单元格样式  
            excelSheetDetailCells.SetRowHeight(0, 38);//行高度  
            excelSheetDetailCells.SetColumnWidth(1, 20);//列宽度            

            // The formula in A2 averages B1:E1, cells that lie inside the merged header range.
            excelSheetDetailCells[1, 0].Formula = "=AVERAGE(B1:E1)";



            MemoryStream ms = excel.SaveToStream();
            byte[] fileContent = ms.ToArray();
            excel.Save(@"D:\test.xls");
        }
    }
}
