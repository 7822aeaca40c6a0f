/*
 * Prepares an Aspose.Cells worksheet as a fill-in form through static helpers. SetStyle first
 * marks the first 256 columns locked and hides gridlines. It then calls SetHeaderStyle, which
 * borders row 0 and keeps it locked, and SetBodyStyle, which borders the rows below and unlocks
 * them. Last, it clears the sheet protection's permissions to insert or delete rows and columns.
 * The header and body sizes come from the sheet's Rows and Columns collections at call time, so
 * the sheet's current contents decide how far the styling reaches. The other helpers lock a row,
 * column or rectangle, protect the workbook structure, or add whole-number, decimal or date
 * validation to one column.
 */
using System;
using Aspose.Cells;
namespace TorsaRen.ExcelImportExport.ByAspose
{
    /// <summary>
    /// 导入导出帮助类
    /// </summary>
    public static class Demo_ExcelOperate
    {
        /// <summary>
        /// 设置样式
        /// </summary>
        /// <param name="workSheet"></param>
        public static void SetStyle(Worksheet workSheet)
        {
            // The loop runs for i = 0 through 255, so it touches 256 columns starting at column 0.
            int i = 0;
            while (i <= 255)
            {

                // Starting from the column's current style and passing a flag with only Locked set
                // means ApplyStyle copies the lock state alone and keeps the column's other
                // formatting.
                Aspose.Cells.Style cellStyle = workSheet.Cells.Columns[i].Style;
                cellStyle.IsLocked = true;
                StyleFlag flag = new StyleFlag();
                flag.Locked = true;

                workSheet.Cells.Columns[i].ApplyStyle(cellStyle, flag);
                ++i;
            }
            workSheet.IsGridlinesVisible = false;

            // The order matters: this call comes after the column pass, so the body's unlocked
            // state overrides the blanket lock. The body starts at row 1, so it does not overlap
            // the header row.
            SetHeaderStyle(workSheet);
            SetBodyStyle(workSheet);
            // Only the Allow permissions change here; nothing in this method calls Protect, and
            // Excel enforces locked cells and these permissions only on a protected sheet.
            Protection sheetPassword = workSheet.Protection;
            sheetPassword.AllowDeletingColumn = false;
            sheetPassword.AllowDeletingRow = false;
            sheetPassword.AllowInsertingColumn = false;
            sheetPassword.AllowInsertingRow = false;
        }
        /// <summary>
        /// 设置表头样式
        /// </summary>
        /// <param name="WorkSheet"></param>
        public static void SetHeaderStyle(Worksheet WorkSheet)
        {
            int ColumnCount = WorkSheet.Cells.Columns.Count;
            // The arguments are first row, first column, row count and column count, so a row
            // count of 1 covers the header row alone.
            Range HeaderRange = WorkSheet.Cells.CreateRange(0, 0, 1, ColumnCount);
            // Styles.Add returns the index of a new style in the workbook's collection, and
            // indexing with it gets that style. Each call adds another style to the workbook.
            Aspose.Cells.Style headerStyle = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            headerStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            headerStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            headerStyle.VerticalAlignment = TextAlignmentType.Center;
            headerStyle.IsLocked = true;
            // Only borders, lock state and vertical alignment are copied onto the header cells;
            // their font and other formatting stay as they are.
            StyleFlag flag = new StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            flag.VerticalAlignment = true;
            HeaderRange.ApplyStyle(headerStyle, flag);

        }
        /// <summary>
        /// 设置表格样式
        /// </summary>
        /// <param name="WorkSheet"></param>
        public static void SetBodyStyle(Worksheet WorkSheet)
        {
            int ColumnCount = WorkSheet.Cells.Columns.Count;
            int RowCount = WorkSheet.Cells.Rows.Count;
            // The range starts at row 1 and spans RowCount rows. For example, a count of 10 covers
            // rows 1 through 10.
            Range BodyRange = WorkSheet.Cells.CreateRange(1, 0, RowCount, ColumnCount);
            Aspose.Cells.Style bodyStyle = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            bodyStyle.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            bodyStyle.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            // The unlock is applied because flag.Locked is true below; without that flag the body
            // would stay locked from the column pass in SetStyle.
            bodyStyle.IsLocked = false;
            StyleFlag flag = new StyleFlag();
            flag.Borders = true;
            flag.Locked = true;
            BodyRange.ApplyStyle(bodyStyle, flag);

        }

        /// <summary>
        /// 锁定行
        /// </summary>
        /// <param name="WorkSheet"></param>
        /// <param name="RowIndex"></param>
        public static void LockRow(Worksheet WorkSheet, int RowIndex)
        {
            // A new blank style is used, but the flag copies only its lock state, so the row keeps
            // its other formatting.
            Aspose.Cells.Style style = WorkSheet.Workbook.Styles[WorkSheet.Workbook.Styles.Add()];
            style.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Rows[RowIndex].ApplyStyle(style, flag);
        }

        public static void LockColumn(Worksheet WorkSheet, int RowIndex)
        {
            // RowIndex holds the index of the column to lock.
            Aspose.Cells.Style style = WorkSheet.Cells.Columns[RowIndex].Style;
            style.IsLocked = true;
            StyleFlag flag = new StyleFlag();
            flag.Locked = true;
            WorkSheet.Cells.Columns[RowIndex].ApplyStyle(style, flag);
        }
        public static void LockRange(Worksheet WorkSheet, int StartX, int StartY, int EndX, int EndY)
        {
            // The end coordinates are turned into the row count and column count that CreateRange
            // expects.
            Range HeaderRange = WorkSheet.Cells.CreateRange(StartX, StartY, EndX - StartX + 1, EndY - StartY + 1);
            // The style comes from the top-left cell of the rectangle; with only the Locked flag
            // set, the other cells keep their own formatting.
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
        public static void ProtectWork(Workbook WorkBook)
        {
            // Structure protection covers the workbook's sheets, such as adding, deleting or
            // renaming them. Cell locks depend on worksheet protection, which is separate.
            WorkBook.Protect(ProtectionType.Structure, "CH");
        }
        public static void SetColumnInt32(Worksheet WorkSheet, int ColumnIndex, int MinNum, int MaxNum)
        {
            // Validations.Add returns the index of a new empty rule, which is then fetched and
            // filled in.
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            validation.Type = ValidationType.WholeNumber;//设置非法数据的条件
            validation.Operator = OperatorType.Between;
            // The bounds are set as plain numeric formulas.
            validation.Formula1 = MinNum.ToString();//条件1
            validation.Formula2 = MaxNum.ToString(); //条件2
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入整型";
            CellArea cellArea = new CellArea();
            cellArea.StartRow = 0;
            // EndRow is the last counted row, inclusive, and row 0 (the header) is included. With
            // 5 rows, EndRow is 4; with 0 rows, Math.Max keeps it at 0 instead of -1.
            cellArea.EndRow = Math.Max(0, WorkSheet.Cells.Rows.Count-1);
            cellArea.StartColumn = ColumnIndex;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }

        public static void SetColumnFloat(Worksheet WorkSheet, int ColumnIndex)
        {
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            // Decimal validation accepts any number in the bounds below. The area covers the same
            // rows as in SetColumnInt32.
            validation.Type = ValidationType.Decimal;//设置非法数据的条件
            validation.Operator = OperatorType.Between;
            // Between needs both bounds; these are the smallest and largest numbers Excel holds,
            // so any number passes and text is refused.
            validation.Formula1 = "-9.99999999999999E+307";//条件1
            validation.Formula2 = "9.99999999999999E+307"; //条件2
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入浮点型";
            CellArea cellArea = new CellArea();
            cellArea.StartRow = 0;
            cellArea.EndRow = Math.Max(0, WorkSheet.Cells.Rows.Count-1);
            cellArea.StartColumn = ColumnIndex;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }
        public static void SetColumnDate(Worksheet WorkSheet, int ColumnIndex)
        {
            int validationIndex = WorkSheet.Validations.Add();
            Validation validation = WorkSheet.Validations[validationIndex];
            // A date-type rule is placed on the same column area as the other validations. The
            // error title and message are shown when an entry is refused.
            validation.Type = ValidationType.Date;//设置非法数据的条件
            validation.ErrorTitle = "系统提示";
            validation.ErrorMessage = "请输入日期格式";
            CellArea cellArea = new CellArea();
            cellArea.StartRow = 0;
            cellArea.EndRow = Math.Max(0, WorkSheet.Cells.Rows.Count - 1);
            cellArea.StartColumn = ColumnIndex;
            cellArea.EndColumn = ColumnIndex;
            validation.AreaList.Add(cellArea);
        }
    }
}
