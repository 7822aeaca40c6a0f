/*
 * Copies members of objects into newly constructed instances of a target type by reflection,
 * either through fields or through public read-write properties. Only members whose type is a
 * value type or string take part, so other reference members keep whatever the target's
 * constructor set. The two private list builders reflect a type once and store the result in a
 * per-type cache that every clone method shares. Members are paired by name and must have exactly
 * equal types, and the list methods work out those pairs once before copying each element.
 */
namespace TorsaRen.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public static class EntityThru
    {
        /// <summary>
        /// Per-type caches of reflected members. Reads and adds are both locked on the shared
        /// Dictionary.
        /// </summary>
        private static IDictionary<Type, IDictionary<string, FieldInfo>> FieldBuf
          = new Dictionary<Type, IDictionary<string, FieldInfo>>();
        /// <summary>
        /// Holds, per type, the public instance properties that can be both read and written and
        /// whose type is a value type or string, keyed by name.
        /// </summary>
        private static IDictionary<Type, IDictionary<string, PropertyInfo>> PropertyBuf
          = new Dictionary<Type, IDictionary<string, PropertyInfo>>();

        /// <summary>
        /// Returns the cached name-to-field map for T, building it on first use by walking T and
        /// each of its base classes.
        /// </summary>
        private static IDictionary<string, FieldInfo> GetFieldList<T>()
        {
            IDictionary<string, FieldInfo> rel;
            // Lookup and add each take the lock, but reflection runs outside it, so two threads
            // may both build a map; the first to add it wins, and the other returns its own map
            // with the same contents.
            lock (FieldBuf)
            {
                if (FieldBuf.TryGetValue(typeof(T), out rel))
                    return rel;
            }

            // NonPublic is included, so private fields, including compiler-generated backing
            // fields of auto-properties, are copied too. Each class in the chain is read on its
            // own, since GetFields does not return a base class's private fields.
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
              | BindingFlags.GetField | BindingFlags.SetField | BindingFlags.DeclaredOnly;

            rel = new Dictionary<string, FieldInfo>();
            // The walk goes from T up to object, whose BaseType is null, which ends the loop.
            for (Type type = typeof(T); type != null; type = type.BaseType)
                foreach (FieldInfo item in type.GetFields(bindingFlags))
                    if ((item.FieldType.IsValueType || item.FieldType == typeof(string)) && !rel.ContainsKey(item.Name))
                    {
                        // A base-class field that shares its name with a derived field is left
                        // out: the derived one, met first, keeps the name.
                        rel.Add(item.Name, item);
                    }

            lock (FieldBuf)
            {
                // Checked again because another thread may have added T since the first lookup.
                if (!FieldBuf.ContainsKey(typeof(T)))
                    FieldBuf.Add(typeof(T), rel);
            }
            return rel;
        }

        /// <summary>
        /// Uses the same caching scheme as GetFieldList; without DeclaredOnly, GetProperties also
        /// returns public properties inherited from base classes.
        /// </summary>
        private static IDictionary<string, PropertyInfo> GetPropertyList<T>()
        {
            IDictionary<string, PropertyInfo> rel;
            lock (PropertyBuf)
            {
                if (PropertyBuf.TryGetValue(typeof(T), out rel))
                    return rel;
            }

            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public
              | BindingFlags.GetProperty | BindingFlags.SetProperty;

            PropertyInfo[] propertyInfos = typeof(T).GetProperties(bindingFlags);
            rel = new Dictionary<string, PropertyInfo>();
            // A property without both a getter and a setter is dropped, since copying needs both.
            foreach (PropertyInfo item in propertyInfos)
                if ((item.PropertyType.IsValueType || item.PropertyType == typeof(string))
                    && item.CanRead && item.CanWrite)
                {
                    rel.Add(item.Name, item);
                }

            lock (PropertyBuf)
            {
                if (!PropertyBuf.ContainsKey(typeof(T)))
                    PropertyBuf.Add(typeof(T), rel);
            }

            return rel;
        }

        /// <summary>
        /// Clones each element of an S list into a new T, copying fields that exist in both types
        /// under the same name and with exactly the same type; null gives null and an empty list
        /// gives a new empty list.
        /// </summary>
        public static IList<T> GetObjectList_FieldClone<S, T>(IList<S> source)
            where S : class
            where T : class, new()
        {
            if (source == null) return null;
            if (source.Count == 0) return new List<T>();

            IDictionary<string, FieldInfo> dict_S = GetFieldList<S>();
            IDictionary<string, FieldInfo> dict_T = GetFieldList<T>();

            List<FieldInfoMap> maps = new List<FieldInfoMap>();

            // Example: S has int Id and string Name, and T has long Id and string Name; only Name
            // is paired, so each new T keeps its default Id.
            foreach (var item in dict_S.Values)
            {
                FieldInfo targetField;
                if (dict_T.TryGetValue(item.Name, out targetField))
                {
                    if (item.FieldType == targetField.FieldType)
                        maps.Add(new FieldInfoMap { S = item, T = targetField });
                }
            }

            List<T> rel = new List<T>();
            foreach (var item in source)
            {
                // The parameterless constructor runs first; copied fields then overwrite what it
                // set, and unpaired fields keep their values.
                T newObj = new T();
                foreach (var map in maps)
                    map.T.SetValue(newObj, map.S.GetValue(item));
                rel.Add(newObj);
            }

            return rel;
        }

        /// <summary>
        /// Copies every cached field of T, private ones included, into a new instance for each
        /// element.
        /// </summary>
        public static IList<T> GetObjectList_FieldClone<T>(IList<T> source)
            where T : class, new()
        {
            if (source == null) return null;
            if (source.Count == 0) return new List<T>();

            IDictionary<string, FieldInfo> dict_T = GetFieldList<T>();
            List<T> rel = new List<T>();

            foreach (var item in source)
            {
                T obj = new T();
                foreach (var field in dict_T.Values)
                    field.SetValue(obj, field.GetValue(item));
                rel.Add(obj);
            }
            return rel;
        }

        /// <summary>
        /// Single-object form of the S-to-T field clone; here pairs are matched on each call
        /// instead of being collected first.
        /// </summary>
        public static T GetObject_FieldClone<S, T>(S source)
            where S : class
            where T : class, new()
        {
            if (source == null)
                return null;

            // The target is created only after the null check, so a null source constructs
            // nothing.
            T rel = new T();

            IDictionary<string, FieldInfo> dict_S = GetFieldList<S>();
            IDictionary<string, FieldInfo> dict_T = GetFieldList<T>();

            foreach (var item in dict_S.Values)
            {
                FieldInfo targetField;
                if (dict_T.TryGetValue(item.Name, out targetField))
                {
                    if (item.FieldType == targetField.FieldType)
                        targetField.SetValue(rel, item.GetValue(source));
                }
            }

            return rel;
        }

        /// <summary>
        /// Fields are set directly, so no property setter runs on the new object.
        /// </summary>
        public static T GetObject_FieldClone<T>(T source)
            where T : class, new()
        {
            if (source == null)
                return null;

            T rel = new T();

            IDictionary<string, FieldInfo> dict_T = GetFieldList<T>();

            foreach (var item in dict_T.Values)
            {
                item.SetValue(rel, item.GetValue(source));
            }

            return rel;
        }

        /// <summary>
        /// Property form of the S-to-T list clone: values go through the getters and setters, so
        /// any logic in them runs for each element.
        /// </summary>
        public static IList<T> GetObjectList_PropertyClone<S, T>(IList<S> source)
            where S : class
            where T : class, new()
        {
            if (source == null) return null;
            if (source.Count == 0) return new List<T>();

            IDictionary<string, PropertyInfo> dict_S = GetPropertyList<S>();
            IDictionary<string, PropertyInfo> dict_T = GetPropertyList<T>();

            List<PropertyInfoMap> maps = new List<PropertyInfoMap>();

            foreach (var item in dict_S.Values)
            {
                PropertyInfo targetPro;
                if (dict_T.TryGetValue(item.Name, out targetPro))
                {
                    // An int property on S and an int? property on T are not paired, because the
                    // types differ.
                    if (item.PropertyType == targetPro.PropertyType)
                        maps.Add(new PropertyInfoMap { S = item, T = targetPro });
                }
            }

            List<T> rel = new List<T>();
            foreach (var item in source)
            {
                T newObj = new T();
                foreach (var map in maps)
                    map.T.SetValue(newObj, map.S.GetValue(item, null), null);
                rel.Add(newObj);
            }

            return rel;
        }

        /// <summary>
        /// Private state that no read-write property exposes is not copied, unlike in the field
        /// form.
        /// </summary>
        public static IList<T> GetObjectList_PropertyClone<T>(IList<T> source)
            where T : class, new()
        {
            if (source == null) return null;
            if (source.Count == 0) return new List<T>();

            IDictionary<string, PropertyInfo> dict_T = GetPropertyList<T>();
            List<T> rel = new List<T>();

            foreach (var item in source)
            {
                T obj = new T();
                foreach (var field in dict_T.Values)
                    field.SetValue(obj, field.GetValue(item, null), null);
                rel.Add(obj);
            }
            return rel;
        }

        public static T GetObject_PropertyClone<S, T>(S source)
            where S : class
            where T : class, new()
        {
            if (source == null)
                return null;

            T rel = new T();

            IDictionary<string, PropertyInfo> dict_S = GetPropertyList<S>();
            IDictionary<string, PropertyInfo> dict_T = GetPropertyList<T>();

            foreach (var item in dict_S.Values)
            {
                PropertyInfo targetPro;
                if (dict_T.TryGetValue(item.Name, out targetPro))
                {
                    if (item.PropertyType == targetPro.PropertyType)
                        targetPro.SetValue(rel, item.GetValue(source, null), null);
                }
            }

            return rel;
        }

        /// <summary>
        /// Runs each getter on the source and each setter on the new object.
        /// </summary>
        public static T GetObject_PropertyClone<T>(T source)
            where T : class, new()
        {
            if (source == null)
                return null;

            T rel = new T();

            IDictionary<string, PropertyInfo> dict_T = GetPropertyList<T>();

            foreach (var item in dict_T.Values)
            {
                item.SetValue(rel, item.GetValue(source, null), null);
            }

            return rel;
        }

        /// <summary>
        /// Pairs a source field with the target field it is copied into.
        /// </summary>
        private class FieldInfoMap
        {
            public FieldInfo S { get; set; }
            public FieldInfo T { get; set; }
        }

        /// <summary>
        /// Pairs a source property with the target property it is copied into.
        /// </summary>
        private class PropertyInfoMap
        {
            public PropertyInfo S { get; set; }
            public PropertyInfo T { get; set; }
        }
    }
}
