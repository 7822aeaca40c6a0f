/*
 * Reads and writes Excel workbooks through Aspose.Cells, mapping public properties of objects to
 * sheet columns. Sheet names and the ordered column-to-property maps come from ExcelColumnMng.
 * Each public overload takes either a file name or a stream and forwards to a private method that
 * takes both: a non-empty file name wins, otherwise the stream is used. Export builds a new
 * workbook, writes data rows from row 1 down, then calls SetExcelColumns to fill header row 0 and
 * set styles. Import opens the workbook and reloads each wanted sheet as a string DataTable
 * through TryLoadExcelData, which DataTableObjectConvertImpl turns into objects. Exceptions from
 * opening or saving a workbook are caught and returned as KeyText message text.
 */
using Aspose.Cells;
using TorsaRen.Excel;
using TorsaRen.Extend;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;


namespace TorsaRen.ExcelImportExport.ByAspose
{
    /// <summary>
    /// Aspose.Cells实现Excel的导入导出操作
    /// </summary>
    public class ExcelImportExportImpl_Aspose : IExcelImportExport, IExcelAccess
    {
        /// <summary>
        /// Passing null makes the other constructor fall back to a new ExcelBingMapMngImpl.
        /// </summary>
        public ExcelImportExportImpl_Aspose() : this(null)
        {
        }

        /// <summary>
        /// Every sheet name and column map used by this instance comes from the manager chosen
        /// here, and it is kept for the instance's lifetime.
        /// </summary>
        public ExcelImportExportImpl_Aspose(IExcelBingMapMng excelColumnMng)
        {
            if (excelColumnMng == null)
                ExcelColumnMng = new ExcelBingMapMngImpl();
            else
                ExcelColumnMng = excelColumnMng;
        }


        /// <summary>
        /// 获取表格列管理器
        /// </summary>
        public IExcelBingMapMng ExcelColumnMng { get; private set; }

        /// <summary>
        /// The local stream only fills the ref parameter. When fileName is non-empty the private
        /// method saves to the file and leaves the stream null.
        /// </summary>
        public KeyText<bool> CreateTemplatePlane<T>(string fileName)
        {
            MemoryStream stream = null;
            var excelRes = CreateTemplateHeterogeneity(fileName, ref stream, new List<Type>() { typeof(T) });
            return excelRes;
        }

        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// </summary>
        public Stream CreateTemplatePlane<T>()
        {
            // A null file name makes the private method save to a MemoryStream and hand it back
            // through ref. Because the KeyText result is dropped, a failed save shows up only as a
            // null return.
            MemoryStream stream = null;
            CreateTemplateHeterogeneity(null, ref stream, new List<Type>() { typeof(T) });
            return stream;
        }


        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// </summary>
        public KeyText<bool> ExportPlane<T>(
            string fileName,
            IList<T> values
            ) where T : class, new()
        {
            // The single list is wrapped as a one-element list of lists, so the workbook gets one
            // sheet, named from T's sheet name.
            MemoryStream stream = null;
            var excelRes = ExportHeterogeneity(fileName, ref stream, new List<IList>() { values as IList });
            return excelRes;
        }

        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// </summary>
        public Stream ExportPlane<T>(
            IList<T> values
            ) where T : class, new()
        {
            // The stream is assigned only when SaveToStream succeeds; otherwise it stays null and
            // null is returned.
            MemoryStream stream = null;
            ExportHeterogeneity(null, ref stream, new List<IList>() { values as IList });
            return stream;
        }

        public KeyText<IList<T>> ImportPlane<T>(
            string fileName
            ) where T : class, new()
        {
            return this.ImportPlane<T>(fileName, null);
        }

        public KeyText<IList<T>> ImportPlane<T>(
            Stream stream) where T : class, new()
        {
            return this.ImportPlane<T>(null, stream);
        }


        /// <summary>
        /// Opens the workbook only to look at its sheet names. The chosen sheet is then read again
        /// through TryLoadExcelData and converted by ImportData_Sheet. The converter's debug text
        /// comes back as the message.
        /// </summary>
        private KeyText<IList<T>> ImportPlane<T>(
            string fileName,
            Stream stream
            ) where T : class, new()
        {
            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else
                    workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                // Failure to open the file or stream ends the import here with a null list and the
                // exception message.
                return new KeyText<IList<T>>(null, ex.Message);
            }

            // Cut to 31 characters, as export cuts sheet names. A 40-character name therefore
            // matches a sheet named with only its first 31 characters.
            var sheetName = ExcelColumnMng.GetSheetName(typeof(T));
            sheetName = sheetName.SafeSubstring(0, 31);

            string debugInfo = null;
            // The comparison is an exact, case-sensitive string match. The first matching sheet is
            // used.
            foreach (Worksheet wsheet in workbook.Worksheets)
            {
                if (wsheet.Name == sheetName)
                {
                    // The workbook opened above is used only for sheet names; the data is loaded
                    // again from the same file or stream. The loader reads a stream from its start.
                    var dtRes = string.IsNullOrEmpty(fileName)
                        ? TryLoadExcelData_StringCell(stream, sheetName)
                        : TryLoadExcelData_StringCell(fileName, sheetName);
                    // A null table means loading failed. Its message is passed on in place of
                    // conversion output.
                    if (dtRes.Key == null)
                        return new KeyText<IList<T>>(null, dtRes.Text);
                    var res = DataTableObjectConvertImpl.ImportData_Sheet(dtRes.Key, typeof(T), ExcelColumnMng, out debugInfo);
                    return new KeyText<IList<T>>(res as IList<T>, debugInfo);
                }
            }

            //如果没有Sheet和对象的对应Sheet名匹配，则尝试加载第一个Sheet页  
            var dtRes2 = string.IsNullOrEmpty(fileName)
                ? TryLoadExcelData_StringCell(stream, workbook.Worksheets[0].Name)
                : TryLoadExcelData_StringCell(fileName, workbook.Worksheets[0].Name);
            // Same failure handling as the matched-sheet path, but applied to the first worksheet.
            if (dtRes2.Key == null)
                return new KeyText<IList<T>>(null, dtRes2.Text);
            var res2 = DataTableObjectConvertImpl.ImportData_Sheet(dtRes2.Key, typeof(T), ExcelColumnMng, out debugInfo);
            return new KeyText<IList<T>>(res2 as IList<T>, debugInfo);
        }

        /// <summary>
        /// 首先创建一个Sheet，然后其中数据按照每个项目分区
        /// </summary>
        public KeyText<bool> ExportMultilayer<T>(
            string fileName,
            IList<SheetData<T>> values
            ) where T : class, new()
        {
            MemoryStream stream = null;
            var excelRes = this.ExportMultilayer(fileName, ref stream, values);
            return excelRes;
        }

        /// <summary>
        /// 首先创建一个Sheet，然后其中数据按照每个项目分区
        /// </summary>
        public Stream ExportMultilayer<T>(
            IList<SheetData<T>> values
            ) where T : class, new()
        {
            MemoryStream stream = null;
            this.ExportMultilayer(null, ref stream, values);
            return stream;
        }


        /// <summary>
        /// Writes one sheet per SheetData entry, all using T's column map, with columns in map
        /// order. Row 0 is left free for the header that SetExcelColumns writes after the data.
        /// </summary>
        private KeyText<bool> ExportMultilayer<T>(
            string fileName,
            ref MemoryStream stream,
            IList<SheetData<T>> values
            ) where T : class, new()
        {
            // Clearing the collection means the saved workbook holds only the sheets added in the
            // loop below.
            var workbook = new Workbook();
            workbook.Worksheets.Clear();

            // 多个Sheet，其中每个Sheet页进行分区
            var clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (var data in values)
            {
                // Add() returns the index of the new sheet, which is used to fetch it.
                Worksheet wsheet = workbook.Worksheets[workbook.Worksheets.Add()];
                var tmpSSafeSubstring = data.SheetName.SafeSubstring(0, 31);
                wsheet.Name = tmpSSafeSubstring;

                // Data starts at row 1; row 0 is reserved for the column titles.
                int rowIndex = 1;
                foreach (var obj in data.Data)
                {
                    int colIndex = 0;
                    foreach (var clmPropertyMap in clmPropertyMapList)
                    {
                        // GetPropertyValue reads the value by reflection and turns bool columns
                        // into their configured strings.
                        var propertyValue = GetPropertyValue(obj, clmPropertyMap);
                        wsheet.Cells[rowIndex, colIndex].PutValue(propertyValue);
                        var pi = typeof(T).GetProperty(clmPropertyMap.PropertyName);
                        // Only properties whose type is exactly DateTime get the
                        // ExcelCommon.DateTimeStyle format, with wrapping taken from the column
                        // attribute. A DateTime? property does not match here. Other cells get a
                        // style only when the column asks for wrapped text.
                        if (pi.PropertyType == typeof(DateTime))
                        {
                            wsheet.Cells[rowIndex, colIndex].SetStyle(new Aspose.Cells.Style() { Custom = ExcelCommon.DateTimeStyle, IsTextWrapped = clmPropertyMap.ColumnAttribute.IsTextWrapped });
                        }
                        else
                        {
                            if (clmPropertyMap.ColumnAttribute.IsTextWrapped)
                                wsheet.Cells[rowIndex, colIndex].SetStyle(new Aspose.Cells.Style() { IsTextWrapped = true });
                        }
                        colIndex += 1;
                    }
                    rowIndex += 1;
                }
                // Called after the data rows exist, because SetExcelColumns reads Cells.MaxRow to
                // decide on and bound column auto-fit.
                SetExcelColumns(typeof(T), clmPropertyMapList, wsheet);
            }

            // The stream is assigned only on a successful SaveToStream, so a failure leaves it
            // null.
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else
                    workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(
                false,
                ex.Message
                );
            }
            return new KeyText<bool>(true);
        }


        /// <summary>
        /// Reads the named property from the object's runtime type. Columns without an
        /// ExcelColumnBooleanAttribute return the raw value. Boolean columns need the value to be a
        /// boxed bool, because the cast below throws on null or on any other type.
        /// </summary>
        private static object GetPropertyValue(object obj, ExcelBindColumnMap clmPropertyMap)
        {
            var pi = obj.GetType().GetProperty(clmPropertyMap.PropertyName);
            var propertyValue = pi.GetValue(obj, null);

            if (!(clmPropertyMap.ColumnAttribute is ExcelColumnBooleanAttribute))
                return propertyValue; // 普通赋值

            // 布尔导出 二值判断
            var boolAttr = clmPropertyMap.ColumnAttribute as ExcelColumnBooleanAttribute;
            bool isTrueStrNull = string.IsNullOrEmpty(boolAttr.TrueString);
            bool isFalseStrNull = string.IsNullOrEmpty(boolAttr.FalseString);
            var pBoolValue = (bool)(propertyValue);
            // With both strings empty the bool itself is written. Otherwise the matching string is
            // written. For example, TrueString "是" and FalseString "否" turn true into "是". If only
            // TrueString is set, false yields the empty or null FalseString.
            if (isTrueStrNull && isFalseStrNull)
                return pBoolValue;
            return pBoolValue
                 ? boolAttr.TrueString
                 : boolAttr.FalseString;
        }

        /// <summary>
        /// 从Excel文件中文件创建多Sheet程序集列表
        /// </summary>
        public KeyText<IList<SheetData<T>>> ImportMultilayer<T>(
            string fileName
            ) where T : class, new()
        {
            return this.ImportMultilayer<T>(fileName, null);
        }


        public KeyText<IList<SheetData<T>>> ImportMultilayer<T>(Stream stream) where T : class, new()
        {
            return this.ImportMultilayer<T>(null, stream);
        }


        /// <summary>
        /// Loads every worksheet in order as a SheetData that carries the sheet's name. The column
        /// map is fetched once and shared by all sheets.
        /// </summary>
        private KeyText<IList<SheetData<T>>> ImportMultilayer<T>(
            string fileName,
            Stream stream
            ) where T : class, new()
        {
            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else
                    workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<SheetData<T>>>(null, ex.Message);
            }

            var listSheetData = new List<SheetData<T>>();
            var clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (Worksheet wsheet in workbook.Worksheets)
            {
                var sheetData = new SheetData<T>();
                sheetData.Data = new List<T>();
                sheetData.SheetName = wsheet.Name;
                var dtRes = string.IsNullOrEmpty(fileName)
                    ? TryLoadExcelData_StringCell(stream, wsheet.Name)
                    : TryLoadExcelData_StringCell(fileName, wsheet.Name);
                // Sheets that fail to load are skipped, as are sheets whose first DataTable column
                // is named "f1" in any letter case, so the result can hold fewer entries than the
                // workbook has sheets.
                if (dtRes.Key == null || dtRes.Key.Columns[0].ColumnName.ToLower() == "f1")
                    continue;
                // Row 0 of the sheet has already become the column names, because exportColumnName
                // defaults to true, so every DataTable row here is a data row turned into a new T.
                for (int j = 0; j < dtRes.Key.Rows.Count; j++)
                {
                    var prod = new T();
                    DataTableObjectConvertImpl.LoadPropertyValues(prod, dtRes.Key.Rows[j], clmPropertyMapList);

                    sheetData.Data.Add(prod);
                }
                listSheetData.Add(sheetData);
            }
            return new KeyText<IList<SheetData<T>>>(listSheetData);
        }

        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// IList<T>允许值为null，此时仅创建文件模板
        /// </summary>
        public KeyText<bool> CreateTemplateHeterogeneity(
            string fileName,
            IList<Type> temples
            )
        {
            MemoryStream stream = null;
            var excelRes = CreateTemplateHeterogeneity(fileName, ref stream, temples);
            return excelRes;
        }

        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// IList<T>允许值为null，此时仅创建文件模板。字节流返回以便客户端写入
        /// </summary>
        public Stream CreateTemplateHeterogeneity(
          IList<Type> temples
          )
        {
            MemoryStream stream = null;
            CreateTemplateHeterogeneity(null, ref stream, temples);
            return stream;
        }

        /// <summary>
        /// Builds a workbook of header-only sheets, one per type, with no data rows.
        /// </summary>
        private KeyText<bool> CreateTemplateHeterogeneity(
          string fileName,
          ref MemoryStream stream,
          IList<Type> temples
          )
        {
            // Reset first, so any failure before or during saving leaves the caller with null.
            stream = null;
            var workbook = new Workbook();
            workbook.Worksheets.Clear();

            // Sheet names are cut to 31 characters, as on export, before they are compared, so two
            // names that differ only after the 31st character are reported as duplicates.
            HashSet<string> sheetNameHashset = new HashSet<string>();
            foreach (var obj in temples)
            {
                // The 31-character cut is applied before the duplicate check. Two types whose
                // names differ only after character 31 are therefore rejected, and the method
                // returns before anything is saved.
                var sheetName = ExcelColumnMng.GetSheetName(obj).SafeSubstring(0, 31);
                if (sheetNameHashset.Contains(sheetName))
                    return new KeyText<bool>(false, "不支持重复的Sheet名：" + sheetName);
                sheetNameHashset.Add(sheetName);
                // Add(name) creates the sheet and names it in one step.
                var wsheet = workbook.Worksheets.Add(sheetName);

                var cells = wsheet.Cells;
                var clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(obj);
                // No data has been written yet, so Cells.MaxRow is -1 and SetExcelColumns skips
                // the font change and auto-fit for these sheets.
                SetExcelColumns(obj, clmPropertyMapList, wsheet);
            }
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else
                    workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(
                false,
                ex.Message
                );
            }

            return new KeyText<bool>(true);
        }

        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// IList<Type> temples表示T的类型
        ///  IList<IList>  存储对应类型的数据
        /// </summary>
        public KeyText<IList<IList>> ImportHeterogeneity(
            string fileName,
            IList<Type> temples
            )
        {
            return this.ImportHeterogeneity(fileName, null, temples);
        }


        public KeyText<IList<IList>> ImportHeterogeneity(
            Stream stream,
            IList<Type> temples
            )
        {
            return this.ImportHeterogeneity(null, stream, temples);
        }
        /// <summary>
        /// The dictionary is filled only to reject duplicate sheet names before anything is read;
        /// these names are compared before the 31-character cut. Opening the workbook here only
        /// checks that the source can be opened. The data itself is read by ImportData, which
        /// reloads the source once per type.
        /// </summary>
        private KeyText<IList<IList>> ImportHeterogeneity(
            string fileName,
            Stream stream,
            IList<Type> temples
            )
        {
            //获取 Sheet:Type 映射关系
            var sheetTypeDic = new Dictionary<string, Type>();
            foreach (var obj in temples)
            {
                var sheetName = ExcelColumnMng.GetSheetName(obj);
                if (sheetTypeDic.ContainsKey(sheetName))
                    return new KeyText<IList<IList>>(null, "不支持重复的Sheet名称：" + sheetName);
                sheetTypeDic.Add(sheetName, obj);
            }

            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else
                    workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<IList>>(null, ex.Message);
            }

            // Uses this instance's column manager, so the public ImportData overloads are the way
            // to supply a different one.
            return ImportData(fileName, stream, ExcelColumnMng, temples);
        }

        /// <summary>
        /// 简易导出，外部决定是否排序去空
        /// </summary>
        public KeyText<bool> ExportHeterogeneity(
            string fileName,
            IList<IList> values
            )
        {
            MemoryStream stream = null;
            var excelRes = ExportHeterogeneity(fileName, ref stream, values);

            return excelRes;
        }


        public Stream ExportHeterogeneity(IList<IList> values)
        {
            MemoryStream stream = null;
            ExportHeterogeneity(null, ref stream, values);
            return stream;
        }
        /// <summary>
        /// 简易导出，外部决定是否排序去空
        /// </summary>
        private KeyText<bool> ExportHeterogeneity(
            string fileName,
            ref MemoryStream stream,
            IList<IList> Arrobj)
        {
            // Each inner list becomes one sheet. The element type is the runtime type of the first
            // item, or the generic argument of the list's type when the list is empty. An empty
            // List<Order> therefore still produces a header-only sheet, while an empty non-generic
            // list produces no sheet.
            var workbook = new Workbook();
            workbook.Worksheets.Clear();

            HashSet<string> sheetNameHashset = new HashSet<string>();
            foreach (var list in Arrobj)
            {
                Type elementType = null;
                if (list.Count > 0)
                    elementType = list[0].GetType();
                else if (list.GetType().IsGenericType)
                    elementType = list.GetType().GetGenericArguments()[0];

                if (elementType == null)
                    continue;

                var clmPropertyMapList = ExcelColumnMng.ListClmPropertyMap(elementType);

                // Sheet names are not checked for duplicates on this path.
                Worksheet wsheet = workbook.Worksheets[workbook.Worksheets.Add()];
                var tmpSSafeSubstring = ExcelColumnMng.GetSheetName(elementType).SafeSubstring(0, 31);
                wsheet.Name = tmpSSafeSubstring;

                int rowIndex = 1;
                foreach (var obj in list)
                {
                    int colIndex = 0;
                    foreach (var clmPropertyMap in clmPropertyMapList)
                    {
                        wsheet.Cells[rowIndex, colIndex].PutValue(GetPropertyValue(obj, clmPropertyMap));
                        // The property is looked up on each item's runtime type, the same type
                        // GetPropertyValue reads from.
                        var pi = obj.GetType().GetProperty(clmPropertyMap.PropertyName);
                        if (pi.PropertyType == typeof(DateTime))
                        {
                            wsheet.Cells[rowIndex, colIndex].SetStyle(new Aspose.Cells.Style() { Custom = ExcelCommon.DateTimeStyle, IsTextWrapped = clmPropertyMap.ColumnAttribute.IsTextWrapped });

                        }
                        else
                        {
                            if (clmPropertyMap.ColumnAttribute.IsTextWrapped)
                                wsheet.Cells[rowIndex, colIndex].SetStyle(new Aspose.Cells.Style() { IsTextWrapped = true });
                        }
                        colIndex += 1;
                    }
                    rowIndex += 1;
                }
                // Runs after the rows are written so that MaxRow covers the data when auto-fit is
                // applied.
                SetExcelColumns(elementType, clmPropertyMapList, wsheet);
            }

            try
            {
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else
                    workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(
                false,
                ex.Message
                );
            }
            return new KeyText<bool>(true);
        }

        /// <summary>
        /// Returns the first inner list that implements IList&lt;T&gt;, or null when none does.
        /// This lets a caller pick one type's rows out of a heterogeneous import result.
        /// </summary>
        public IList<T> FindTList<T>(IList<IList> values)
        {
            foreach (var list in values)
            {
                if (list is IList<T>)
                    return list as IList<T>;
            }
            return null;
        }

        /// <summary>
        /// Writes each column title into row 0 in map order and adds the optional header comment.
        /// It then sets a fixed width or an auto-fit font, marks non-nullable headers red, and
        /// gives DateTime columns a date number format. It must run after the data rows are
        /// written.
        /// </summary>
        private static void SetExcelColumns(Type objType, IList<ExcelBindColumnMap> clmPropertyMapList, Worksheet worksheet)
        {
            // Read before the titles go into row 0. With data in rows 1 to 3 the value is 3, so
            // auto-fit later spans rows 0 to 3.
            int maxDataRowIndex = worksheet.Cells.MaxRow;  // 创建空表时maxDataRowIndex = -1;
            int clmIndex = 0;
            foreach (var clmPropertyMap in clmPropertyMapList)
            {
                worksheet.Cells[0, clmIndex].PutValue(clmPropertyMap.ColumnAttribute.Title);

                // 列注释
                if (!string.IsNullOrEmpty(clmPropertyMap.ColumnAttribute.Comment))
                {
                    // The comment is anchored to the header cell of this column.
                    var commentIndex = worksheet.Comments.Add(0, clmIndex);
                    worksheet.Comments[commentIndex].Note = clmPropertyMap.ColumnAttribute.Comment;
                    worksheet.Comments[commentIndex].AutoSize = true;
                }

                //表头样式与自适应相关
                if (clmPropertyMap.ColumnAttribute.Width > 0)// 如果强行设置宽度的话，则用设置的宽度，否则自适应
                {
                    worksheet.Cells.SetColumnWidth(clmIndex, clmPropertyMap.ColumnAttribute.Width);
                }
                else
                {
                    //表头样式变更:将字体改为仿宋12号字体 (自适应样式变化）

                    if (clmPropertyMapList.Count > 0 && maxDataRowIndex >= 0
                        && worksheet.Cells[0, clmIndex].GetStyle() != null
                        && worksheet.Cells[0, clmIndex].GetStyle().Font.Name == worksheet.Workbook.DefaultStyle.Font.Name
                        && worksheet.Workbook.DefaultStyle.Font.Name == "Arial")
                    {
                        Aspose.Cells.Style style = new Aspose.Cells.Style();

                        worksheet.Workbook.DefaultStyle.Copy(style);
                        style.Font.Name = "仿宋";
                        style.Font.Size = 12;

                        // StyleFlag Font = true limits the applied change to the font, which then
                        // covers the whole column. Auto-fit runs afterwards, so widths are
                        // measured in the new font.
                        worksheet.Cells.ApplyColumnStyle(clmIndex, style, new Aspose.Cells.StyleFlag() { Font = true });
                        worksheet.AutoFitColumn(clmIndex, 0, maxDataRowIndex);
                    }
                }

                // Set after the column-wide font change above, which also reaches row 0, so that
                // change does not replace the red header font.
                if (!clmPropertyMap.ColumnAttribute.IsNullable)
                {
                    var style = worksheet.Cells[0, clmIndex].GetStyle();
                    style.Font.Color = Color.Red;
                    worksheet.Cells[0, clmIndex].SetStyle(style);
                }

                //设置列宽等
                var clmProperty = objType.GetProperty(clmPropertyMap.PropertyName,
                    BindingFlags.Instance | BindingFlags.Public);
                // Applies only when the property type is exactly DateTime, found as a public
                // instance property on objType. It sets built-in number format 14 and the column's
                // wrap flag on the column style.
                if (clmProperty.PropertyType == typeof(DateTime))
                {
                    worksheet.Cells.Columns[clmIndex].Style.Number = 14; // 控制时间的样式
                    worksheet.Cells.Columns[clmIndex].Style.IsTextWrapped = clmPropertyMap.ColumnAttribute.IsTextWrapped;
                }
                clmIndex += 1;
            }
        }

        /// <summary>
        /// 枚举Excel文件中的所有Sheet
        /// </summary>
        /// <param name="xlsFileName">Excel文件名(包含完整路径)</param>
        /// <returns>Sheet页名称列表</returns>
        public KeyText<IList<ExcelSheetInfo>> TryListExcelSheets(string xlsFileName)
        {
            return this.TryListExcelSheets(xlsFileName, null);
        }
        public KeyText<IList<ExcelSheetInfo>> TryListExcelSheets(Stream xlsFileStream)
        {
            return this.TryListExcelSheets(null, xlsFileStream);
        }
        /// <summary>
        /// Opens the workbook and returns its sheet names in workbook order, each as
        /// ExcelSheetInfo.TABLE_NAME. Any exception, including one from opening the workbook,
        /// becomes a null list with the exception message.
        /// </summary>
        private KeyText<IList<ExcelSheetInfo>> TryListExcelSheets(string xlsFileName, Stream xlsFileStream)
        {
            try
            {
                Workbook workbook = null;

                // 包括文件名和文件流的判断
                workbook = string.IsNullOrEmpty(xlsFileName) ? new Workbook(xlsFileStream) : new Workbook(xlsFileName);
                var sheetList = new List<ExcelSheetInfo>();
                for (int i = 0; i < workbook.Worksheets.Count; i++)
                {
                    Worksheet x = workbook.Worksheets[i];
                    sheetList.Add(new ExcelSheetInfo { TABLE_NAME = x.Name });
                }

                return new KeyText<IList<ExcelSheetInfo>>(sheetList);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<ExcelSheetInfo>>(null, ex.Message);
            }
        }



        /// <summary>
        /// 根据Excel用户选择的Sheet名称加载Excel数据
        /// </summary>
        public KeyText<System.Data.DataTable> TryLoadExcelData_StringCell(string fileName, string sheetName, bool exportColumnName = true)
        {
            return this.TryLoadExcelData(fileName, null, sheetName, exportColumnName);
        }

        public KeyText<System.Data.DataTable> TryLoadExcelData_StringCell(Stream dataStream, string sheetName, bool exportColumnName = true)
        {
            return this.TryLoadExcelData(null, dataStream, sheetName, exportColumnName);
        }

        /// <summary>
        /// A null or empty sheetName selects the first sheet; otherwise the sheet is found by name,
        /// and no match returns a message. The used range is exported as strings. For data in
        /// A1:C4, MaxDataRow is 3 and MaxDataColumn is 2, giving 4 rows by 3 columns. With
        /// exportColumnName set, row 0 becomes the column names, leaving 3 data rows.
        /// </summary>
        private KeyText<System.Data.DataTable> TryLoadExcelData(string xlsFileName, Stream dataStream, string sheetName, bool exportColumnName)
        {
            try
            {
                Workbook workbook = null;

                // 包括文件名和文件流的判断
                // The callers have read the stream once already, so it is read from its start.
                if (string.IsNullOrEmpty(xlsFileName) && dataStream.CanSeek)
                    dataStream.Position = 0;
                workbook = string.IsNullOrEmpty(xlsFileName) ? new Workbook(dataStream) : new Workbook(xlsFileName);
                var ws = string.IsNullOrEmpty(sheetName) ? workbook.Worksheets[0] : workbook.Worksheets[sheetName];
                if (ws == null)
                    return new KeyText<System.Data.DataTable>(null, "装载数据失败, 请删除Sheet名称中特殊字符及两端空格");
                var cells = ws.Cells;
                var dt = cells.ExportDataTableAsString(0, 0, cells.MaxDataRow + 1, cells.MaxDataColumn + 1, exportColumnName);
                // TableName is set to the name that was passed in, so it stays null or empty when
                // the first sheet was chosen by default.
                dt.TableName = sheetName;

                return new KeyText<System.Data.DataTable>(dt);
            }
            catch (Exception ex)
            {
                return new KeyText<System.Data.DataTable>(null, ex.Message);
            }
        }


        /// <summary>
        /// 使用class并且构造函数无参数的目标类型
        /// values不可以为null
        /// IList<Type> temples表示T的类型
        ///  IList<IList>  存储对应类型的数据
        /// </summary>
        public KeyText<IList<IList>> ImportData(
          string fileName,
          IExcelBingMapMng excelColumnMng,
          IList<Type> temples
          )
        {
            return ImportData(fileName, null, excelColumnMng, temples);
        }


        public KeyText<IList<IList>> ImportData(Stream stream, IExcelBingMapMng excelColumnMng, IList<Type> temples)
        {
            return ImportData(null, stream, excelColumnMng, temples);
        }

        /// <summary>
        /// For each type, the sheet name comes from the given manager, or from the type's Name when
        /// that is empty, and is cut to 31 characters. Sheets that fail to load are skipped without
        /// any message, so the result can be shorter than temples and its positions need not match
        /// the types. FindTList can locate a list by element type.
        /// </summary>
        private KeyText<IList<IList>> ImportData(
          string fileName,
          Stream stream,
          IExcelBingMapMng excelColumnMng,
          IList<Type> temples
      )
        {
            var tables = new List<IList>() { };
            // Overwritten by each conversion, so only the last converted sheet's message is
            // returned.
            string msg = "";
            foreach (var obj in temples)
            {
                var tSheet = excelColumnMng.GetSheetName(obj);
                if (string.IsNullOrEmpty(tSheet))
                    tSheet = obj.Name;
                // Cut to 31 characters, the same cut export applies.
                tSheet = tSheet.SafeSubstring(0, 31);
                var dtRes = string.IsNullOrEmpty(fileName) ? this.TryLoadExcelData_StringCell(stream, tSheet) : TryLoadExcelData_StringCell(fileName, tSheet);
                if (dtRes.Key != null)
                {
                    var table = DataTableObjectConvertImpl.ImportData_Sheet(dtRes.Key, obj, excelColumnMng, out msg);
                    tables.Add(table);
                }
            }
            return new KeyText<IList<IList>>(tables, msg);
        }

    }
}
