/*
 * Works out, once per type, which public properties map to Excel columns and under which sheet
 * name, and caches the result in a static dictionary shared by all instances. For each property,
 * providers are tried in order: this instance first, which accepts an ExcelColumnAttribute as-is,
 * then those passed to the constructor. The first attribute any provider turns into an
 * ExcelColumnAttribute defines the column. Titles are trimmed, default to the property name and
 * must be unique, and columns are sorted when any Sequence is set. ListClmPropertyMap returns the
 * cached list itself, so changes to it persist for later calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TorsaRen.Framework;
using TorsaRen.Extend;

namespace TorsaRen.ExcelImportExport
{
    public class ExcelColumnMngImpl : IExcelColumnMng, IAttributeProvider<ExcelColumnAttribute>
    {
        /// <summary>
        /// Keyed by type only, so the entry built by whichever instance first asks for a type is
        /// served to every instance, whatever providers they were given; all access goes through
        /// lock(Buf).
        /// </summary>
        private static IDictionary<Type, ExcelColumnAndPropertyMapBufItem> Buf
            = new Dictionary<Type, ExcelColumnAndPropertyMapBufItem>();

        public ExcelColumnMngImpl(params IAttributeProvider<ExcelColumnAttribute>[] provides)
        {
            this.Provides = provides;
        }

        private IAttributeProvider<ExcelColumnAttribute>[] provides;
        private IAttributeProvider<ExcelColumnAttribute>[] Provides
        {
            get { return this.provides; }
            set { this.provides = value; }
        }

        #region IExcelColumnMng 成员

        public string GetSheetName(Type type)
        {
            return GetBufItem(type).SheetName;
        }

        public IList<ExcelColumnAndPropertyMap> ListClmPropertyMap(Type type)
        {
            return GetBufItem(type).ExcelColumnAndPropertyMapList;
        }

        #endregion

        #region IExcelColumnMng 成员

        /// <summary>
        /// Linear search of the cached map by property name; returns null when the property has no
        /// column.
        /// </summary>
        public string GetClmTitle<T>(string propertyName)
        {
            var clms = ListClmPropertyMap(typeof(T));
            foreach (var x in clms)
                if (x.PropertyInfo.Name == propertyName)
                    return x.ColumnInfo.Title;
            return null;
        }

        #endregion

        #region Provide

        /// <summary>
        /// Looks up under the lock, builds outside it so the reflection scan doesn't block other
        /// callers, then adds only if no other thread got there first. In a race both threads
        /// build, the first result is cached and the second caller returns its own copy.
        /// </summary>
        private ExcelColumnAndPropertyMapBufItem GetBufItem(Type type)
        {
            ExcelColumnAndPropertyMapBufItem bufItem = null;
            lock (Buf)
            {
                if (Buf.TryGetValue(type, out bufItem))
                    return bufItem;
            }

            bufItem = CreateBufItem(type);
            lock (Buf)
            {
                if (!Buf.ContainsKey(type))
                    Buf.Add(type, bufItem);
            }
            return bufItem;
        }

        private ExcelColumnAndPropertyMapBufItem CreateBufItem(Type type)
        {
            // This instance goes first, so a property's own ExcelColumnAttribute wins over
            // anything another provider could derive, e.g. a property with both ExcelColumn and
            // OrmProperty attributes takes the ExcelColumn title.
            List<IAttributeProvider<ExcelColumnAttribute>> ps = new List<IAttributeProvider<ExcelColumnAttribute>>(Provides);
            ps.Insert(0, this);

            ExcelColumnAndPropertyMapBufItem ret = new ExcelColumnAndPropertyMapBufItem();
            ExcelSheetAttribute sheetAttr = (ExcelSheetAttribute)Attribute.GetCustomAttribute(type, typeof(ExcelSheetAttribute));
            ret.SheetName = sheetAttr == null || string.IsNullOrEmpty(sheetAttr.Name) ? type.Name : sheetAttr.Name;
            ret.ExcelColumnAndPropertyMapList = new List<ExcelColumnAndPropertyMap>();

            Dictionary<string, bool> dict = new Dictionary<string, bool>();

            foreach (var x in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                ExcelColumnAttribute t = null;
                // Providers form the outer loop: every attribute is offered to one provider before
                // the next provider is tried. Properties for which no provider returns a value get
                // no column.
                foreach (var y in ps)
                {
                    var attributes = x.GetCustomAttributes(true);
                    foreach (Attribute attributeItem in attributes)
                    {
                        t = y.Provide(x, attributeItem);
                        if (t != null)
                            break;
                    }
                    if (t != null)
                        break;
                }
                
                if (t != null)
                {
                    ExcelColumnAndPropertyMap excelColumnAndPropertyMap = new ExcelColumnAndPropertyMap();
                    excelColumnAndPropertyMap.PropertyInfo = x;
                    excelColumnAndPropertyMap.ColumnInfo = t;
                    // ColumnInfo refers to the attribute object kept in the cache, so the trimmed
                    // title and the property-name fallback below stay in the cached entry.
                    excelColumnAndPropertyMap.ColumnInfo.Title = excelColumnAndPropertyMap.ColumnInfo.Title.SafeTrim();
                    if (string.IsNullOrEmpty(excelColumnAndPropertyMap.ColumnInfo.Title))
                        excelColumnAndPropertyMap.ColumnInfo.Title = excelColumnAndPropertyMap.PropertyInfo.Name;

                    // Compared with the dictionary's default ordinal, case-sensitive string
                    // comparer after the fallback; one duplicate aborts the whole type.
                    if (dict.ContainsKey(excelColumnAndPropertyMap.ColumnInfo.Title))
                    {
                        throw new Exception("不允许出现同名的列：" + type.Name + "." + x.Name + " 列名：" + excelColumnAndPropertyMap.ColumnInfo.Title);
                    }
                    dict.Add(excelColumnAndPropertyMap.ColumnInfo.Title, true);

                    ret.ExcelColumnAndPropertyMapList.Add(excelColumnAndPropertyMap);
                }
            }

            // 256 or more mapped columns throws, so 255 is the most a type may have.
            if (ret.ExcelColumnAndPropertyMapList.Count >= 256)
                throw new Exception("导入导出列数量超过255，Excel不支持！");

            //检查排序
            bool existSequence = false;
            foreach (var x in ret.ExcelColumnAndPropertyMapList)
            {
                if (x.ColumnInfo.Sequence != 0)
                {
                    existSequence = true;
                    break;
                }
            }

            // Unset (0) sequences become int.MaxValue so they sort after every set one: 2, 0, 1
            // become 2, MaxValue, 1 and sort as 1, 2, MaxValue. When all are 0 the order from
            // GetProperties is kept. List.Sort is not stable, so equal sequences may come out in
            // any order.
            if (existSequence)
            {
                foreach (var x in ret.ExcelColumnAndPropertyMapList)
                {
                    if (x.ColumnInfo.Sequence == 0)
                        x.ColumnInfo.Sequence = int.MaxValue;
                }
                (ret.ExcelColumnAndPropertyMapList as List<ExcelColumnAndPropertyMap>).Sort(Comparison);
            }

            return ret;
        }

        /// <summary>
        /// Accepts attributes that are already ExcelColumnAttribute, including
        /// ExcelColumnBooleanAttribute, and returns the same instance.
        /// </summary>
        public ExcelColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            if (attribute is ExcelColumnAttribute)
                return (attribute as ExcelColumnAttribute);
            else
                return null;
        }

        private static int Comparison(ExcelColumnAndPropertyMap x, ExcelColumnAndPropertyMap y)
        {
            return x.ColumnInfo.Sequence - y.ColumnInfo.Sequence;
        }

        #endregion
    }

    /// <summary>
    /// Cache entry per type: the resolved sheet name and the filtered, titled and ordered column
    /// maps.
    /// </summary>
    internal class ExcelColumnAndPropertyMapBufItem
    {
        public string SheetName
        {
            get;
            set;
        }

        public IList<ExcelColumnAndPropertyMap> ExcelColumnAndPropertyMapList
        {
            get;
            set;
        }
    }
}
