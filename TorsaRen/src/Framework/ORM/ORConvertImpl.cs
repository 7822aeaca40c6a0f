/*
 * Converts between data rows or reader records and instances of T. Once per closed type, a list
 * pairs each writable, non-indexed property with a column name. For each source, the column
 * ordinals are resolved, trying the field name first and then the property name. Fill then creates
 * a T and sets the properties whose column exists and holds a non-null value, converting each
 * value to the property type. ToDataTable reverses this, with one column per mapped property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace TorsaRen.Framework.ORM
{
    /// <summary>
    /// 数据行与实体互转：列名取 ORM 特性的字段名（未指定时为前缀 + 属性名），该列不存在时再按属性名找
    /// </summary>
    public class ORConvertImpl<T> : IOrConvert<T> where T : class, new()
    {
        /// <summary>
        /// Static, so the reflection runs once per T and is shared by all instances.
        /// </summary>
        static readonly List<KeyValuePair<PropertyInfo, string>> Maps = BuildMaps();

        static List<KeyValuePair<PropertyInfo, string>> BuildMaps()
        {
            // Looks up the entity attribute, including inherited ones, to read the default field
            // prefix.
            var entity = CustomAttributeHelper.GetCustomAttribute<OrmEntityAttribute>(typeof(T), true);
            var maps = new List<KeyValuePair<PropertyInfo, string>>();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Read-only properties and indexers cannot be filled, so they get no mapping.
                if (!p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                var attr = CustomAttributeHelper.GetCustomAttribute<OrmPropertyAttribute>(p, true);
                // A property without an ORM attribute maps to its bare name, with no prefix
                // applied. With an attribute but no FieldName, the prefix is prepended: prefix
                // "F_" and property Name give "F_Name". With no entity attribute, null plus the
                // name gives just the name.
                string field = attr == null ? p.Name : attr.FieldName ?? (entity == null ? null : entity.FieldDefaultPrefix) + p.Name;
                maps.Add(new KeyValuePair<PropertyInfo, string>(p, field));
            }
            return maps;
        }

        /// <summary>
        /// Produces one ordinal per map in Maps order, or -1 when neither the field name nor the
        /// property name is found.
        /// </summary>
        static int[] GetOrdinals(Func<string, int> indexOf)
        {
            var ordinals = new int[Maps.Count];
            for (int i = 0; i < Maps.Count; i++)
            {
                ordinals[i] = indexOf(Maps[i].Value);
                if (ordinals[i] < 0) ordinals[i] = indexOf(Maps[i].Key.Name);
            }
            return ordinals;
        }

        static int[] GetOrdinals(IDataRecord source)
        {
            var names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // Names are matched case-insensitively. Filling from the last column to the first
            // leaves the lowest ordinal for a repeated name, as DataColumnCollection.IndexOf
            // would.
            for (int i = source.FieldCount - 1; i >= 0; i--) names[source.GetName(i)] = i;
            return GetOrdinals(name => { int i; return names.TryGetValue(name, out i) ? i : -1; });
        }

        static T Fill(int[] ordinals, Func<int, object> getValue)
        {
            T entity = new T();
            for (int i = 0; i < Maps.Count; i++)
            {
                // An unmatched property keeps whatever value the parameterless constructor gave
                // it.
                if (ordinals[i] < 0) continue;
                // A value that cannot be converted throws, and no entity is returned for that row.
                object value = ConvertValue(getValue(ordinals[i]), Maps[i].Key.PropertyType);
                // 空值保留属性的初值
                if (value != null) Maps[i].Key.SetValue(entity, value, null);
            }
            return entity;
        }

        static object ConvertValue(object value, Type type)
        {
            // DBNull is turned into null, which Fill treats as "leave the property alone".
            if (value == null || value is DBNull) return null;
            // Nullable targets convert to their underlying type: a long value for an int? property
            // goes through ChangeType to int.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.InvariantCulture);
            // String values are parsed by member name, ignoring case; numeric values are mapped by
            // number.
            if (type.IsEnum) return value is string ? Enum.Parse(type, (string)value, true) : Enum.ToObject(type, value);
            // Guid has no IConvertible path, so it is built from the value's text.
            if (type == typeof(Guid)) return new Guid(value.ToString());
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public T ToEntity(DataRow source)
        {
            if (source == null) return null;
            // Ordinals are resolved for each call, since every row may come from a different
            // table.
            return Fill(GetOrdinals(name => source.Table.Columns.IndexOf(name)), i => source[i]);
        }

        public IList<T> ToEntityList(DataTable source)
        {
            // A null table gives null rather than an empty list.
            if (source == null) return null;
            return ToEntityList(ToRows(source));
        }

        static IEnumerable<DataRow> ToRows(DataTable source)
        {
            foreach (DataRow row in source.Rows) yield return row;
        }

        /// <summary>
        /// Reads the reader from its current position to the end; the reader is not closed here.
        /// </summary>
        public IList<T> ToEntityList(IDataReader source)
        {
            var list = new List<T>();
            // Resolved once before reading, as all records share the reader's schema.
            int[] ordinals = GetOrdinals(source);
            while (source.Read()) list.Add(Fill(ordinals, source.GetValue));
            return list;
        }

        public IList<T> ToEntityList(IEnumerable<DataRow> source)
        {
            var list = new List<T>();
            int[] ordinals = null;
            foreach (DataRow row in source)
            {
                // Ordinals come from the first row's table and are reused, so all rows must share
                // that column layout. An empty sequence returns an empty list.
                if (ordinals == null) ordinals = GetOrdinals(name => row.Table.Columns.IndexOf(name));
                list.Add(Fill(ordinals, i => row[i]));
            }
            return list;
        }

        /// <summary>
        /// 每个元素是停在一条记录上的读取器
        /// </summary>
        public IList<T> ToEntityList(IEnumerable<IDataReader> source)
        {
            // Ordinals are resolved per record, since each reader can have its own columns.
            var list = new List<T>();
            foreach (IDataReader record in source)
                list.Add(Fill(GetOrdinals(record), record.GetValue));
            return list;
        }

        public DataTable ToDataTable(IList<T> source)
        {
            var table = new DataTable(typeof(T).Name);
            foreach (var map in Maps)
                table.Columns.Add(map.Value, Nullable.GetUnderlyingType(map.Key.PropertyType) ?? map.Key.PropertyType);
            // A null list still gives a table with the full schema and no rows.
            if (source == null) return table;
            foreach (T item in source)
            {
                var values = new object[Maps.Count];
                // Null property values are stored as DBNull, which DataRow requires.
                for (int i = 0; i < Maps.Count; i++) values[i] = Maps[i].Key.GetValue(item, null) ?? DBNull.Value;
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
