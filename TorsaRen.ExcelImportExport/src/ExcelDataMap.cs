/*
 * Turns the rows of a DataTable into typed objects using the column maps from IExcelColumnMng.
 * ImportData_Sheet drops maps whose title is not a column of the table, notes those titles in
 * resultInfo, and builds one instance per row. LoadPropertyValues fills each mapped property from
 * the cell under its title, falling back to DefaultValue for empty cells. SetPropertyValue
 * converts each value by the property's type, with GetBooleanValue handling bool columns that
 * configure their own true and false texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    public static class ExcelDataMap
    {
        /// <summary>
        /// row表每行转换为type实例，汇总到IList形式返回。
        /// </summary>
        public static IList ImportData_Sheet(DataTable table, Type type, IExcelColumnMng excelColumnMng, ref string resultInfo)
        {
            Object t = Activator.CreateInstance(type);
            Type unitType = typeof(List<>);
            // Builds List<type> at run time so the returned IList has the concrete element type,
            // e.g. List<Customer> for typeof(Customer).
            Type listType = unitType.MakeGenericType(new Type[] { type });
            IList result = Activator.CreateInstance(listType) as IList;

            Type resultType = result.GetType();
            var method_Add = resultType.GetMethod("Add");
            // Copied because ListClmPropertyMap may hand back the cached list, which the RemoveAt
            // below would otherwise shrink for later imports.
            var clmPropertyMapList = new List<ExcelColumnAndPropertyMap>(excelColumnMng.ListClmPropertyMap(type));
            // Walks backwards so RemoveAt doesn't shift entries not yet visited, which means
            // missing titles are listed in reverse map order. Existing resultInfo text is extended
            // rather than replaced, so several sheets can share one message.
            for (int i = clmPropertyMapList.Count - 1; i >= 0; i--)
            {
                var tit = clmPropertyMapList[i].ColumnInfo.Title;
                if (!table.Columns.Contains(tit))
                {
                    clmPropertyMapList.RemoveAt(i);
                    resultInfo = string.IsNullOrEmpty(resultInfo) ? "以下列未能发现: " + tit : resultInfo + ", " + tit;
                }

            }

            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Each row gets a fresh instance from the parameterless constructor; an empty
                // table gives an empty list.
                var entity = Activator.CreateInstance(type);
                LoadPropertyValues(entity, table.Rows[i], clmPropertyMapList);
                method_Add.Invoke(result, new object[] { entity });
            }

            return result;
        }

        /// <summary>
        /// row[title] throws when a title isn't a column of the row's table, which ImportData_Sheet
        /// prevents by filtering first. A null or DBNull cell with no DefaultValue leaves the
        /// property at the value the constructor gave it.
        /// </summary>
        public static void LoadPropertyValues(object t, DataRow row, IList<ExcelColumnAndPropertyMap> clmPropertyMapList)
        {
            foreach (var columnHeader in clmPropertyMapList)
            {
                var value = row[columnHeader.ColumnInfo.Title];
                if (value == null || value == DBNull.Value)
                {
                    // The default text goes through the same conversion by property type as cell
                    // values do.
                    if (!string.IsNullOrEmpty(columnHeader.ColumnInfo.DefaultValue))
                        SetPropertyValue(t, columnHeader, columnHeader.ColumnInfo.DefaultValue);
                }
                else
                    SetPropertyValue(t, columnHeader, value);
            }
        }

        #region private
        /// <summary>
        /// 设置属性值
        /// </summary>
        public static void SetPropertyValue(object t, ExcelColumnAndPropertyMap clmPropertyMap, object value)
        {
            // Chooses by exact property type. Any type not listed here reaches the last branch,
            // which assigns null when the text reads NULL in any case, e.g. "null", and otherwise
            // assigns the value's ToString text.
            if (clmPropertyMap.PropertyInfo.PropertyType == typeof(long))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToInt64(value, 0), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(Int32))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToInt32(value, 0), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(float))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToSingle(value, 0), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(double))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDouble(value, 0), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(decimal))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDecimal(value, 0), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(DateTime))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToDateTime(value, DateTime.MinValue), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(Guid))
            {
                clmPropertyMap.PropertyInfo.SetValue(t, ExConvert.TryToGuid(value, Guid.Empty), null);
            }
            else if (clmPropertyMap.PropertyInfo.PropertyType == typeof(bool))
            {
                // Without the boolean attribute, a cell reading "1" is true and anything else goes
                // to ExConvert.TryToBoolean with false as its fallback.
                if (clmPropertyMap.ColumnInfo is ExcelColumnBooleanAttribute)
                {
                    var att = clmPropertyMap.ColumnInfo as ExcelColumnBooleanAttribute;
                    var boolValue = GetBooleanValue(value, att);
                    clmPropertyMap.PropertyInfo.SetValue(t, boolValue, null);
                }
                else
                {
                    var boolValue = (value != null && value.ToString() == "1") || ExConvert.TryToBoolean(value, false);
                    clmPropertyMap.PropertyInfo.SetValue(t, boolValue, null);
                }
            }
            else
                clmPropertyMap.PropertyInfo.SetValue(t, value.ToString().ToUpper() == "NULL" ? null : value.ToString(), null);
        }

        /// <summary>
        /// Picks the rule from which of TrueString and FalseString are set; comparisons trim and
        /// upper-case both sides.
        /// </summary>
        public static bool GetBooleanValue(object value, ExcelColumnBooleanAttribute clmBoolean)
        {
            bool isNullTrue = string.IsNullOrEmpty(clmBoolean.TrueString);
            bool isNullFalse = string.IsNullOrEmpty(clmBoolean.FalseString);
            if (isNullTrue && isNullFalse)
            {
                // True when the trimmed text is non-empty and occurs within "是1Yy", e.g. "Y" or "1"; "N" gives
                // false.
                string text = value?.ToString().SafeTrim();
                return !string.IsNullOrEmpty(text) && "是1Yy".Contains(text);
            }
            else if (isNullTrue)
            {
                if (value == null)
                    return true;

                // Only FalseString is set, so anything that doesn't match it is true; with
                // FalseString "No", " no " gives false and "x" gives true.
                return clmBoolean.FalseString.SafeToUpper() == value.ToString().SafeTrim().SafeToUpper() ? false : true;
            }
            else
            {
                if (value == null)
                    return false;

                // TrueString is set; FalseString, if also set, is never read, and only a match
                // such as " yes " against "Yes" is true.
                return clmBoolean.TrueString.SafeToUpper() == value.ToString().SafeTrim().SafeToUpper();
            }
        }
        #endregion
    }
}
