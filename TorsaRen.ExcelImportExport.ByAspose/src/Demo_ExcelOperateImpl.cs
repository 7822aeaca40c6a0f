/*
 * Prepares a worksheet as a fill-in form using row and column counts supplied to the constructor,
 * not read from the sheet. The constructor does all the setup at once. It locks the first 256
 * columns, hides gridlines, borders the header row 0 and keeps it locked, borders and unlocks rows
 * 1 through RowCount, and clears the sheet protection's permissions to insert or delete rows and
 * columns. The public methods then work on the stored sheet to lock a row, column or rectangle,
 * protect the workbook structure, or add column validations reaching down to row RowCount. Test
 * builds its own workbook and uses none of the stored state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Aspose.Cells;
namespace TorsaRen.ExcelImportExport.ByAspose
{
    /// <summary>
    /// 导入导出帮助类
    /// </summary>
    public class Demo_ExcelOperateImpl
    {
        /// <summary>
        /// The sheet every instance method works on; the constructor sets it.
        /// </summary>
        Worksheet WorkSheet { get; set; }
        /// <summary>
        /// The width of the header and body ranges, starting at column 0.
        /// </summary>
        int ColumnCount { get; set; }//列数
        /// <summary>
        /// The number of body rows under the header; it is also the last row index covered by the
        /// validation areas.
        /// </summary>
        int RowCount { get; set; }/// <summary>
        /// 初始化行列数
        /// </summary>
        /// <param name="rowCount"></param>
        /// <param name="columnCount"></param>
        public Demo_ExcelOperateImpl(Worksheet workSheet, int rowCount, int columnCount)
        {
            // The fields are assigned before any styling because SetHeaderStyle and SetBodyStyle
            // read ColumnCount, RowCount and WorkSheet.
            RowCount = rowCount;
            ColumnCount = columnCount;
            WorkSheet = workSheet;
            int i = 0;
            // The loop covers columns 0 through 255, 256 in all. Only the lock state is copied,
            // and the column's existing style is kept.
            while (i <= 255)
            {

                Aspose.Cells.Style cellStyle = WorkSheet.Cells.Columns[i].Style;
                cellStyle.IsLocked = true;
                StyleFlag flag = new StyleFlag();
                flag.Locked = true;

                WorkSheet.Cells.Columns[i].ApplyStyle(cellStyle, flag);
                ++i;
            }
            WorkSheet.IsGridlinesVisible = false;

            // The header and body are styled after the column pass, so the body's unlock overrides
            // the blanket lock.
            SetHeaderStyle();
            SetBodyStyle();
            // Only the permission flags change; the constructor does not call Protect, so these
            // take effect once the sheet is protected.
            Protection sheetPassword = WorkSheet.Protection;
            sheetPassword.AllowDeletingColumn = false;
            sheetPassword.AllowDeletingRow = false;
            sheetPassword.AllowInsertingColumn = false;
            sheetPassword.AllowInsertingRow = false;
        }



        /// <summary>
        /// 设置表头样式
        /// </summary>
        private void SetHeaderStyle()
        {
            // The width comes from the constructor's column count, not from the sheet's contents.
            Range HeaderRange = WorkSheet.Cells.CreateRange(0, 0, 1, ColumnCount);
            Aspose.Cells.Style headerStyle = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            headerStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            headerStyle.VerticalAlignment = TextAlignmentType.Center;
            headerStyle.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            flag.VerticalAlignment = true;
            HeaderRange.ApplyStyle(headerStyle, flag);
        }
        /// <summary>
        /// 设置表格样式
        /// </summary>
        private void SetBodyStyle()
        {
            // The range starts below the header and spans RowCount rows. For example, rowCount 20
            // covers rows 1 through 20.
            Range BodyRange = WorkSheet.Cells.CreateRange(1, 0, RowCount, ColumnCount);
            Aspose.Cells.Style bodyStyle = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            bodyStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            // The unlock takes effect because flag.Locked is true; the other styles this class
            // applies keep cells locked.
            bodyStyle.IsLocked = false;
            StyleFlag flag = new StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            BodyRange.ApplyStyle(bodyStyle, flag);

        }

        /// <summary>
        /// 设置行样式
        /// </summary>
        /// <param name="RowIndex"></param>
        public void LockRow(int RowIndex)
        {
            // The flag copies only the lock state from this new style, so the row keeps its fonts
            // and borders.
            Aspose.Cells.Style style = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            style.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Rows[RowIndex].ApplyStyle(style, flag);
        }
        /// <summary>
        /// 设置列样式
        /// </summary>
        /// <param name="RowIndex"></param>
        public void LockColumn(int RowIndex)
        {
            // The column at RowIndex is locked.
            Aspose.Cells.Style style = WorkSheet.Cells.Columns[RowIndex].Style;
            // The column's own style is reused, so only its lock state changes.
            style.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Columns[RowIndex].ApplyStyle(style, flag);
        }
        ///<summary>
        ///设置范围样式样式
        ///</summary>
        /// <param name="StartX"></param>
        /// <param name="StartY"></param>
        /// <param name="EndX"></param>
        /// <param name="EndY"></param>
        public void LockRange(int StartX, int StartY, int EndX, int EndY)
        {
            // The third and fourth arguments are inclusive end positions, so LockRange(1, 2, 3, 4)
            // covers rows 1 to 3 and columns 2 to 4.
            Range HeaderRange = WorkSheet.Cells.CreateRange(StartX, StartY, EndX - StartX + 1, EndY - StartY + 1);
            // The style comes from the top-left cell, and only its lock state is spread across the
            // rectangle.
            Aspose.Cells.Style style = WorkSheet.Cells[StartX, StartY].GetStyle();
            style.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Locked = true;
            HeaderRange.ApplyStyle(style, flag);
        }
        /// <summary>
        /// 添加password
        /// </summary>
        /// <param name="workBook"></param>
        public void ProtectWork(Workbook WorkBook)
        {
            // Structure protection guards the workbook's sheets. Cell locking depends on separate
            // worksheet protection.
            WorkBook.Protect(ProtectionType.Structure, "CH");
        }

        /// <summary>
        /// 设置整型样式
        /// </summary>
        /// <param name="ColumnIndex"></param>
        /// <param name="MinNum"></param>
        /// <param name="MaxNum"></param>
        public void SetColumnInt32(int ColumnIndex,int MinNum,int MaxNum)
        {
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            validation.Type = ValidationType.WholeNumber;//设置非法数据的条件
            validation.Operator = OperatorType.Between;
            // The range bounds go into Formula1 and Formula2 as strings.
            validation.Formula1 = MinNum.ToString();//条件1
            validation.Formula2 = MaxNum.ToString(); //条件2
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入整型";
            var column = WorkSheet.Cells.Columns[ColumnIndex];
            // CellArea is a struct declared without new, so all four fields must be assigned
            // before it is passed to AreaList.Add.
            CellArea cellArea;
            cellArea.StartRow = 0;
            cellArea.StartColumn = ColumnIndex;
            // EndRow is inclusive and the area starts at row 0, so it covers the header row and
            // every body row. For example, RowCount 20 gives rows 0 through 20.
            cellArea.EndRow = RowCount;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }

        public void SetColumnFloat(int ColumnIndex)
        {
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            // Decimal validation over the same area as SetColumnInt32; the bounds let any number
            // through.
            validation.Type = ValidationType.Decimal;//设置非法数据的条件
            validation.Operator = OperatorType.Between;
            // Between needs both bounds; these are the smallest and largest numbers Excel holds,
            // so any number passes and text is refused.
            validation.Formula1 = "-9.99999999999999E+307";//条件1
            validation.Formula2 = "9.99999999999999E+307"; //条件2
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入浮点型";
            var column = WorkSheet.Cells.Columns[ColumnIndex];
            CellArea cellArea;
            cellArea.StartRow = 0;
            cellArea.StartColumn = ColumnIndex;
            cellArea.EndRow = RowCount;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }
        public void SetColumnDate(int ColumnIndex)
        {
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            // A date-type rule is placed on the column from row 0 through RowCount.
            validation.Type = ValidationType.Date;//设置非法数据的条件
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入日期格式";
            var column = WorkSheet.Cells.Columns[ColumnIndex];
            CellArea cellArea;
            cellArea.StartRow = 0;
            cellArea.StartColumn = ColumnIndex;
            cellArea.EndRow = RowCount;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }
        public void Test()
        {
            // This workbook is separate from the WorkSheet field and stays local to this method.
            Workbook WorkBook = new Workbook();
            Worksheet WorkSheet1 = WorkBook.Worksheets[0];
            Cells WorkSheetCell = WorkSheet1.Cells;
            // The first sheet is protected for all content. With selection of locked cells turned
            // off, users can select only cells whose style is unlocked.
            WorkSheet1.Protect(ProtectionType.All, "123123", "");
            WorkSheet1.Protection.IsSelectingLockedCellsAllowed = false;
            WorkSheet1.Protection.IsFormattingColumnsAllowed = true;
            WorkSheet1.Protection.IsFormattingRowsAllowed = true;
            //Create Format 
            Aspose.Cells.Style MainTitleStyle = WorkBook.Styles[WorkBook.Styles.Add()];
            MainTitleStyle.HorizontalAlignment = TextAlignmentType.Center;
            MainTitleStyle.Font.Name = "宋体";
            MainTitleStyle.Font.Size = 12;
            // The title cell is left unlocked, so it can still be selected and edited on the
            // protected sheet.
            MainTitleStyle.IsLocked = false;
            MainTitleStyle.Font.IsBold = true;
            MainTitleStyle.ForegroundColor = Color.FromArgb(153, 204, 255);
            MainTitleStyle.Pattern = BackgroundType.Solid;
            MainTitleStyle.IsTextWrapped = true;
            MainTitleStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            MainTitleStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            MainTitleStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            MainTitleStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            MainTitleStyle.ForegroundColor = Color.FromArgb(153, 204, 0);
            MainTitleStyle.Pattern = BackgroundType.Solid;
            //Merge cells 
            WorkSheetCell.Merge(0, 0, 1, 5);
            //Put value 
            WorkSheetCell[0, 0].PutValue("内容");
            //Set Format for the cell 
            WorkSheetCell[0, 0].SetStyle(MainTitleStyle);
            //Set the row height of the first row 
            WorkSheetCell.SetRowHeight(0, 38);
            //Set the width of the second column 
            WorkSheetCell.SetColumnWidth(1, 20);


            //Apply formula ，计算平均值
            WorkSheetCell[1, 0].Formula = "=AVERAGE(B1:E1)";

            // SaveToStream writes the workbook to memory. The file save below writes a second copy
            // to disk.
            MemoryStream ms = WorkBook.SaveToStream();
            byte[] buffer = ms.ToArray();
            WorkBook.Save("D:\\test.xls");
        }
    }
}
