/*
 * Writes entity lists to Excel workbooks and reads them back through Aspose.Cells, in three
 * layouts: one type in one sheet (plane), one type spread over named sheets (multilayer), and one
 * sheet per type (heterogeneity). The plane methods reuse the heterogeneity methods with a single
 * type or list. Every writer builds a fresh workbook, puts column titles in row 0 through
 * SetExcelColumns and data from row 1 on, then saves either to a path or, when the path is empty,
 * to a MemoryStream handed back through a ref parameter. The readers open the source once
 * themselves and then have ExcelAccess_Aspose open it again for each sheet. Sheet names and
 * column-to-property maps come from the IExcelColumnMng held in ExcelColumnMng.
 */
using TorsaRen.Extend;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TorsaRen.Excel;
using Aspose.Cells;
using System.Data;
using System.Reflection;

namespace TorsaRen.ExcelImportExport.ByAspose
{
    /// <summary>
    /// Excel的导入和导出接口实现
    /// </summary>
    public class ExcelImportExportImpl : IExcelImportExport
    {
        /// <summary>
        /// Delegates with null, so the default column manager below is used.
        /// </summary>
        public ExcelImportExportImpl()
            : this(null) { }
        public ExcelImportExportImpl(IExcelColumnMng excelColumnMng)
        {
            // A null manager falls back to ExcelColumnMngImpl, so ExcelColumnMng is never null
            // after construction.
            if (excelColumnMng == null)
                this.ExcelColumnMng = new ExcelColumnMngImpl();
            else this.ExcelColumnMng = excelColumnMng;
        }
        /// <summary>
        /// Supplies sheet names and the ordered column/property maps used by the template, export
        /// and import paths of this class.
        /// </summary>
        public IExcelColumnMng ExcelColumnMng { get; private set; }

        #region Plane Table
        /// <summary>
        /// 平面表结构 创建Excel数据模块
        /// </summary>
        /// <typeparam name="T">与创建Excel数据模版的类型相同</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        public KeyText<bool> CreateTemplatePlane<T>(string fileName)
        {
            // A plane template is a heterogeneous template with exactly one type; the stream stays
            // unused because a path is given.
            MemoryStream stream = null;
            return CreateTemplateHeterogeneity(fileName, ref stream, new List<Type> { typeof(T) });
        }
        /// <summary>
        /// 平面表结构 创建Excel数据模块
        /// </summary>
        /// <typeparam name="T">与创建Excel数据模版的类型相同</typeparam>
        /// <returns>生成的excel数据流</returns>
        public Stream CreateTemplatePlane<T>()
        {
            // stream stays null when saving fails, so callers of this overload get null instead of
            // an error message.
            MemoryStream stream = null;
            CreateTemplateHeterogeneity(null, ref stream, new List<Type> { typeof(T) });
            return stream;
        }
        /// <summary>
        /// 平面式Excel结构，导出数据行
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件物理地址</param>
        /// <param name="values">数据集合</param>
        public KeyText<bool> ExportPlane<T>(string fileName, IList<T> values)
              where T : class, new()
        {
            // values as IList wraps the typed list as the single sheet of a heterogeneous export.
            MemoryStream stream = null;
            return ExportHeterogeneity(fileName, ref stream, new List<IList> { values as IList });
        }
        /// <summary>
        /// 平面式Excel结构，导出数据行
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="values">数据集合</param>
        /// <returns>生成的excel数据流</returns>
        public Stream ExportPlane<T>(IList<T> values)
            where T : class, new()
        {
            // As with the template overload, a failed save leaves the returned stream null.
            MemoryStream stream = null;
            ExportHeterogeneity(null, ref stream, new List<IList> { values as IList });
            return stream;
        }
        /// <summary>
        /// 平面式Excel结构，导入数据行
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件物理地址</param>
        public KeyText<IList<T>> ImportPlane<T>(string fileName)
             where T : class, new()
        {
            // Passing null as the stream makes the shared method read from the path.
            return ImportPlane<T>(fileName, null);
        }
        /// <summary>
        /// 平面式Excel结构，导入数据行
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="stream">Excel文件数据流</param>
        public KeyText<IList<T>> ImportPlane<T>(Stream stream)
             where T : class, new()
        {
            // A null path makes the shared method read from the stream.
            return ImportPlane<T>(null, stream);
        }
        /// <summary>
        /// 平面式Excel结构，导入数据行
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件物理地址</param>
        /// <param name="stream">Excel文件数据流</param>
        private KeyText<IList<T>> ImportPlane<T>(string fileName, Stream stream)
             where T : class, new()
        {
            // This workbook is only used to list the sheet names; the sheet data is read again
            // from the same source by TryLoadExcelData.
            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<T>>(null, ex.Message);
            }

            // The sheet name is cut to 31 characters, the same cut export applies, so a file
            // written by this class finds its own sheet.
            var sheetName = this.ExcelColumnMng.GetSheetName(typeof(T));
            sheetName = sheetName.SafeSubstring(0, 31);

            string message = null;
            // Names are compared with ==, an exact, case-sensitive match; the first matching sheet
            // is read and the method returns.
            foreach (Worksheet sheet in workbook.Worksheets)
                if (sheet.Name == sheetName)
                {
                    // An empty path selects the stream overload, which rewinds a seekable stream
                    // before reading it again.
                    var table = string.IsNullOrEmpty(fileName)
                        ? new ExcelAccess_Aspose().TryLoadExcelData(stream, sheetName)
                        : new ExcelAccess_Aspose().TryLoadExcelData(fileName, sheetName);
                    // A load error is passed through as the message with a null list.
                    if (table.Key == null)
                        return new KeyText<IList<T>>(null, table.Text);
                    // Mapping messages collect in message and are returned alongside the list.
                    var list = ExcelDataMap.ImportData_Sheet(table.Key, typeof(T), this.ExcelColumnMng, ref message);
                    // If the mapped list does not implement IList<T>, the as cast yields null.
                    return new KeyText<IList<T>>(list as IList<T>, message);
                }

            // With no sheet named as expected, the first sheet is read instead; e.g. a file whose
            // only sheet is "Sheet1" is mapped against T's columns anyway.
            var table2 = string.IsNullOrEmpty(fileName)
                ? new ExcelAccess_Aspose().TryLoadExcelData(stream, workbook.Worksheets[0].Name)
                : new ExcelAccess_Aspose().TryLoadExcelData(fileName, workbook.Worksheets[0].Name);
            if (table2.Key == null)
                return new KeyText<IList<T>>(null, table2.Text);
            var list2 = ExcelDataMap.ImportData_Sheet(table2.Key, typeof(T), this.ExcelColumnMng, ref message);
            return new KeyText<IList<T>>(list2 as IList<T>, message);
        }
        #endregion

        #region Multilayer Table
        /// <summary>
        /// 导出数据行(数据结构：多层)
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="values">数据集合</param>
        public KeyText<bool> ExportMultilayer<T>(string fileName, IList<SheetData<T>> values) where T : class, new()
        {
            // A path is given, so the stream stays unused.
            MemoryStream stream = null;
            return ExportMultilayer(fileName, ref stream, values);
        }
        /// <summary>
        /// 导出数据行(数据结构：多层)
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="values">数据集合</param>
        /// <returns>生成的excel数据流</returns>
        public Stream ExportMultilayer<T>(IList<SheetData<T>> values) where T : class, new()
        {
            // A failed save leaves the returned stream null.
            MemoryStream stream = null;
            ExportMultilayer(null, ref stream, values);
            return stream;
        }
        /// <summary>
        /// 多层式的Excel结构，导出数据
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="stream">生成的Excel数据流</param>
        /// <param name="values">数据集合</param>
        private KeyText<bool> ExportMultilayer<T>(string fileName, ref MemoryStream stream, IList<SheetData<T>> values) where T : class, new()
        {
            // Clear removes any sheets a new Workbook starts with, so the file holds only the
            // sheets added below.
            Workbook workbook = new Workbook(); //工作簿 
            workbook.Worksheets.Clear();
            // One column map serves all sheets, as every sheet holds items of the same type T.
            var clmPropertyMapList = this.ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (SheetData<T> data in values)
            {
                // Add() returns the new sheet's index, which is used to fetch the sheet.
                Worksheet sheet = workbook.Worksheets[workbook.Worksheets.Add()];//工作表
                // Excel limits sheet names to 31 characters; longer names are cut before
                // assignment.
                var sheetName = data.SheetName.SafeSubstring(0, 31);
                sheet.Name = sheetName;
                // Writes the title row 0 in the same column order that the data loop uses below.
                SetExcelColumns(clmPropertyMapList, sheet);
                //写入行数据
                int rowIndex = 1; // sheet row  
                foreach (T item in data.Data)
                {
                    int colIndex = 0; // sheet column  
                    // Column i of each row takes the value of map entry i, matching title i
                    // written by SetExcelColumns.
                    foreach (var clmPropertyMap in clmPropertyMapList)
                    {
                        object value = GetPropertyValue(item, clmPropertyMap);

                        // Boolean columns may already have been turned into their configured
                        // strings by GetPropertyValue.
                        sheet.Cells[rowIndex, colIndex].PutValue(value);

                        //数据样式：日期
                        if (clmPropertyMap.PropertyInfo.PropertyType == typeof(DateTime))
                            sheet.Cells[rowIndex, colIndex].SetStyle(new Style { Custom = ExcelConst.DateTimeStyle });                      

                        // Advances to the next column in step with the map list.
                        colIndex++;
                    }
                    rowIndex++;
                }

            }//结尾：多工作簿

            // Only the save is guarded; its exception becomes a false result with the message.
            try
            {
                // An empty path saves to memory and hands the stream back through the ref
                // parameter.
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
            return new KeyText<bool>(true);
        }

        #region utils 
        /// <summary>
        /// 获取实例的一个属性值
        /// </summary>
        private static object GetPropertyValue(object obj, ExcelColumnAndPropertyMap clmPropertyMap)
        {
            // Reads the property by reflection from the map's PropertyInfo, so obj must be of the
            // mapped type.
            object value = clmPropertyMap.PropertyInfo.GetValue(obj, null);

            //列判定属性，导出Excel时需要过度处理为指定的条件格式
            if (clmPropertyMap.ColumnInfo is ExcelColumnBooleanAttribute)
            {
                var attr = clmPropertyMap.ColumnInfo as ExcelColumnBooleanAttribute;
                // With both strings empty the raw bool is written; otherwise e.g. TrueString "Y"
                // and FalseString "N" turn true into "Y" and false into "N".
                bool isNull1 = string.IsNullOrEmpty(attr.TrueString);
                bool isNull2 = string.IsNullOrEmpty(attr.FalseString);
                // With a Boolean column attribute, a non-null value must be a boxed bool; a null
                // value is written as an empty cell.
                if (value == null)
                    return null;
                bool boolValue = (bool)value;
                // Both empty: Excel gets a real boolean cell value.
                if (isNull1 && isNull2)
                    return boolValue;
                // If only one string is set, the other branch writes that empty or null string.
                return boolValue ? attr.TrueString : attr.FalseString;
            }
            return value;
        }
        #endregion

        /// <summary>
        /// 多层式的Excel结构，导入数据
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        public KeyText<IList<SheetData<T>>> ImportMultilayer<T>(string fileName) where T : class, new()
        {
            // A null stream makes the shared method read from the path.
            return ImportMultilayer<T>(fileName, null);
        }

        /// <summary>
        /// 多层式的Excel结构，导入数据
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="stream">Excel文件数据流</param>
        public KeyText<IList<SheetData<T>>> ImportMultilayer<T>(Stream stream) where T : class, new()
        {
            // A null path makes the shared method read from the stream.
            return ImportMultilayer<T>(null, stream);
        }
        /// <summary>
        /// 多层式的Excel结构，导入数据
        /// </summary>
        /// <typeparam name="T">数据实体类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="stream">Excel文件数据流</param>
        private KeyText<IList<SheetData<T>>> ImportMultilayer<T>(string fileName, Stream stream) where T : class, new()
        {
            // This workbook is only used to enumerate sheets; each sheet's data is read again by
            // name from the source.
            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<SheetData<T>>>(null, ex.Message);
            }

            //遍历Excel中的每个Sheet
            var sheetList = new List<SheetData<T>>();
            // All sheets are mapped with T's column map.
            var clmPropertyList = this.ExcelColumnMng.ListClmPropertyMap(typeof(T));
            foreach (Worksheet sheet in workbook.Worksheets)
            {
                // The result keeps the full sheet name as read from the file.
                SheetData<T> sheetData = new SheetData<T>();
                sheetData.Data = new List<T>();
                sheetData.SheetName = sheet.Name;

                // For a stream source, TryLoadExcelData rewinds a seekable stream before each
                // reload.
                var loadResult = string.IsNullOrEmpty(fileName)
                    ? new ExcelAccess_Aspose().TryLoadExcelData(stream, sheet.Name)
                    : new ExcelAccess_Aspose().TryLoadExcelData(fileName, sheet.Name);
                // Sheets that fail to load, or whose first column title reads "f1" in any case,
                // are skipped without adding a message.
                if (loadResult.Key == null || loadResult.Key.Columns[0].ColumnName.ToLower() == "f1")
                    continue;//如果是空的Sheet的话，跳过

                // Row 0 of the sheet became the DataTable column names, so every DataTable row
                // here is a data row.
                for (int i = 0; i < loadResult.Key.Rows.Count; i++)   //遍历每行
                {
                    T t = new T();
                    // Values are copied into the new instance by the shared column map.
                    ExcelDataMap.LoadPropertyValues(t, loadResult.Key.Rows[i], clmPropertyList);
                    sheetData.Data.Add(t);
                }
                sheetList.Add(sheetData);
            }
            // This path never returns a message; skipped sheets simply do not appear.
            return new KeyText<IList<SheetData<T>>>(sheetList);
        }
        #endregion

        #region Heterogeneity
        /// <summary>
        /// 异构表结构 创建Excel数据模块
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        public KeyText<bool> CreateTemplateHeterogeneity(string fileName, IList<Type> temples)
        {
            // A path is given, so the stream stays unused.
            MemoryStream stream = null;
            return CreateTemplateHeterogeneity(fileName, ref stream, temples);
        }
        /// <summary>
        /// 异构表结构 创建Excel数据模块
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <returns>生成的excel数据流</returns>
        public Stream CreateTemplateHeterogeneity(IList<Type> temples)
        {
            // A failed save or a duplicate sheet name leaves the returned stream null.
            MemoryStream stream = null;
            CreateTemplateHeterogeneity(null, ref stream, temples);
            return stream;
        }
        /// <summary>
        /// 异构表结构 创建Excel数据模块
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="stream">Excel文件数据流</param>
        private KeyText<bool> CreateTemplateHeterogeneity(string fileName, ref MemoryStream stream, IList<Type> temples)
        {
            // Reset first so any early return or failed save leaves the caller's stream null.
            stream = null;
            Workbook workbook = new Workbook(); //工作簿 
            workbook.Worksheets.Clear();

            // Names are compared after the 31-character cut, so two types whose names share their
            // first 31 characters count as duplicates.
            HashSet<string> tableNames = new HashSet<string>();
            foreach (Type type in temples)
            {
                string sheetName = this.ExcelColumnMng.GetSheetName(type).SafeSubstring(0, 31);
                // Returns before saving, so no file or stream is produced.
                if (tableNames.Contains(sheetName))
                    return new KeyText<bool>(false, "不支持重复的Sheet名：" + sheetName);
                tableNames.Add(sheetName);

                // Add(name) creates the sheet under its final name.
                Worksheet sheet = workbook.Worksheets.Add(sheetName);//工作表
                Cells cell = sheet.Cells;

                var clmPropertyMapList = this.ExcelColumnMng.ListClmPropertyMap(type);
                // A template holds only the title row; no data rows are written.
                SetExcelColumns(clmPropertyMapList, sheet);
            }

            try
            {
                // An empty path saves to memory and hands the stream back through the ref
                // parameter.
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
            return new KeyText<bool>(true);
        }
        /// <summary>
        /// 异构表结构，导入数据
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        public KeyText<IList<IList>> ImportHeterogeneity(string fileName, IList<Type> temples)
        {
            // A null stream makes the shared method read from the path.
            return ImportHeterogeneity(fileName, null, temples);
        }
        /// <summary>
        /// 异构表结构，导入数据
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <param name="stream">Excel文件数据流</param>
        public KeyText<IList<IList>> ImportHeterogeneity(Stream stream, IList<Type> temples)
        {
            // A null path makes the shared method read from the stream.
            return ImportHeterogeneity(null, stream, temples);
        }
        /// <summary>
        /// 异构表结构，导入数据
        /// </summary>
        /// <typeparam name="temples">{创建Excel数据模版的类型列表}</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="stream">Excel文件数据流 fileName为空时以stream为数据源</param>
        private KeyText<IList<IList>> ImportHeterogeneity(string fileName, Stream stream, IList<Type> temples)
        {
            // Duplicates are checked on the full names with the default case-sensitive comparer,
            // before any 31-character cut.
            Dictionary<string, Type> sheetNameTypeMap = new Dictionary<string, Type>();
            foreach (Type type in temples)
            {
                var sheetName = this.ExcelColumnMng.GetSheetName(type);
                if (sheetNameTypeMap.ContainsKey(sheetName))
                    return new KeyText<IList<IList>>(null, "不支持重复的Sheet名称：" + sheetName);
                sheetNameTypeMap.Add(sheetName, type);
            }

            // The workbook is not used further; opening it returns an open error before any sheet
            // is read.
            Workbook workbook = null;
            try
            {
                if (string.IsNullOrEmpty(fileName))
                    workbook = new Workbook(stream);
                else workbook = new Workbook(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<IList<IList>>(null, ex.Message);
            }

            // ImportData reads each type's sheet again; its result list has one entry per type in
            // temples order, null where a sheet failed to load.
            return new ExcelAccess_Aspose().ImportData(fileName, this.ExcelColumnMng, temples, stream);
        }
        /// <summary>
        /// 异构表结构，导出数据行：传入列表，如果有多种不同数据类型，需要调用IList<T> CreateTList<T>(..) 方法构建T类型转Ilist
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="values">数据集合</param>
        /// <returns></returns>
        public KeyText<bool> ExportHeterogeneity(string fileName, IList<IList> values)
        {
            // A path is given, so the stream stays unused.
            MemoryStream stream = null;
            return ExportHeterogeneity(fileName, ref stream, values);
        }
        /// <summary>
        /// 异构表结构，导出数据行：传入列表，如果有多种不同数据类型，需要调用IList<T> CreateTList<T>(..) 方法构建T类型转Ilist
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="values">数据集合</param>
        /// <returns>生成的excel数据流</returns>
        public Stream ExportHeterogeneity(IList<IList> values)
        {
            // A failed save leaves the returned stream null.
            MemoryStream stream = null;
            ExportHeterogeneity(null, ref stream, values);
            return stream;
        }
        /// <summary>
        /// 异构表结构，导出数据行：传入列表，如果有多种不同数据类型，需要调用IList<T> CreateTList<T>(..) 方法构建T类型转Ilist
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="fileName">Excel文件绝对路径</param>
        /// <param name="stream">生成的Excel数据流 fileName为空时输出到stream</param>
        /// <param name="Arrobj">数据集合</param>
        private KeyText<bool> ExportHeterogeneity(string fileName, ref MemoryStream stream, IList<IList> Arrobj)
        {
            // Clear leaves only the sheets added for the lists below.
            Workbook workbook = new Workbook(); //工作簿 
            workbook.Worksheets.Clear();
            HashSet<string> sheetNames = new HashSet<string>();
            foreach (IList values in Arrobj)
            {
                // The sheet type is the first element's runtime type; an empty List<Order> falls
                // back to Order, while an empty non-generic list gives no type.
                Type type = null;
                if (values.Count > 0) type = values[0].GetType();
                else if (values.GetType().IsGenericType) type = values.GetType().GetGenericArguments()[0];
                // A list without a type yields no sheet at all.
                if (type == null) continue;

                // The column map comes from the sheet type, so every element must have the
                // properties of that type.
                var clmPropertyMapList = this.ExcelColumnMng.ListClmPropertyMap(type);
                // Add() returns the new sheet's index, which is used to fetch the sheet.
                Worksheet sheet = workbook.Worksheets[workbook.Worksheets.Add()];//工作表
                // Sheet names are cut to Excel's 31-character limit, matching the cut applied on
                // import.
                var sheetName = this.ExcelColumnMng.GetSheetName(type).SafeSubstring(0, 31);
                sheet.Name = sheetName;
                // Writes the title row 0 in the order of the map list used for the data.
                SetExcelColumns(clmPropertyMapList, sheet);

                //写入行数据
                int rowIndex = 1; // sheet row  
                foreach (object item in values)
                {
                    int colIndex = 0; // sheet column  
                    foreach (var clmPropertyMap in clmPropertyMapList)
                    {
                        // Boolean columns are converted to their configured strings by
                        // GetPropertyValue.
                        sheet.Cells[rowIndex, colIndex].PutValue(GetPropertyValue(item, clmPropertyMap));

                        //数据样式：日期
                        if (clmPropertyMap.PropertyInfo.PropertyType == typeof(DateTime))
                            sheet.Cells[rowIndex, colIndex].SetStyle(new Style { Custom = ExcelConst.DateTimeStyle });
                        // Advances to the next column in step with the map list.
                        colIndex++;
                    }
                    // Each element occupies one row.
                    rowIndex++;
                }
            }//结尾：多工作簿

            // Only the save is guarded; its exception becomes a false result with the message.
            try
            {
                // An empty path saves to memory and hands the stream back through the ref
                // parameter.
                if (string.IsNullOrEmpty(fileName))
                    stream = workbook.SaveToStream();
                else workbook.Save(fileName);
            }
            catch (Exception ex)
            {
                return new KeyText<bool>(false, ex.Message);
            }
            return new KeyText<bool>(true);
        }
        /// <summary>
        /// 寻找IList中类型为T的列表
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <returns>匹配类型T的列表</returns>
        public IList<T> FindTList<T>(IList<IList> values)
        {
            // Returns the first list implementing IList<T>; since IList<T> is invariant, a
            // List<Derived> does not match IList<Base>.
            foreach (var val in values)
                if (val is IList<T>)
                    return val as IList<T>;
            // null when no list matches.
            return null;
        }
        #endregion  

        #region utils
        /// <summary>
        /// 建立表的列
        /// </summary>
        private static void SetExcelColumns(IList<ExcelColumnAndPropertyMap> clmPropertyMapList, Worksheet worksheet)
        {
            //创建列（第一行）
            int colIndex = 0;
            // Column order follows the map list, which every writer also uses for data cells.
            foreach (var clmPropertyMap in clmPropertyMapList)
            {
                // Row 0 holds each column's Title, which the importers read back as DataTable
                // column names.
                worksheet.Cells[0, colIndex].PutValue(clmPropertyMap.ColumnInfo.Title);

                //列样式：日期
                if (clmPropertyMap.PropertyInfo.PropertyType == typeof(DateTime))
                    worksheet.Cells.Columns[colIndex].Style.Number = 14;

                // Moves to the next column in step with the map list.
                colIndex++;
            }
        }
        #endregion  
    }
}
