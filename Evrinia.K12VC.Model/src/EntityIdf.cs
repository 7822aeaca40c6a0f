/*
 * Identifies any solution entity by its type short name and numeric id. EntityType maps the short
 * name back to a type through a lazily built, process-wide cache of this assembly's ISlnEntity
 * types in the model namespace.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体标识：类型短名 + 编号。相等与排序只看 EntityTypeName 和 EntityId，不看 SolutionId
    /// (EnVCLesson.EachEntity 生成的键 SolutionId 为 0，关系表来的键带真实方案号)。
    /// </summary>
    [Serializable]
    public class EntityIdf : IComparable<EntityIdf>
    {
        public EntityIdf() { }

        public EntityIdf(Type t, long id)
        {
            // Uses Type.Name rather than FullName, so the stored name is the key that EntityType
            // looks up.
            EntityTypeName = t.Name;
            EntityId = id;
        }

        /// <summary>e 为 null 时得到无值的标识。</summary>
        public EntityIdf(ISlnEntity e)
        {
            if (e == null) return;
            SolutionId = e.SolutionId;
            EntityTypeName = e.GetType().Name;
            EntityId = e.AutoId;
        }

        public long SolutionId { get; set; }
        public string EntityTypeName { get; set; }
        public long EntityId { get; set; }

        static Dictionary<string, Type> s_types;
        /// <summary>由类型短名找到本程序集 Evrinia.K12VC.Model 命名空间下的实体类型，找不到为 null。</summary>
        public Type EntityType
        {
            get
            {
                if (s_types == null)
                {
                    var d = new Dictionary<string, Type>();
                    foreach (Type t in typeof(EntityIdf).Assembly.GetTypes())
                        if (t.Namespace == typeof(EntityIdf).Namespace && typeof(ISlnEntity).IsAssignableFrom(t) && !d.ContainsKey(t.Name)) d.Add(t.Name, t);
                    // The dictionary is filled completely before it is assigned, so other callers
                    // never see a half-built cache.
                    s_types = d;
                }
                Type ret;
                // Dictionary keys cannot be null, so a null name is looked up as an empty string,
                // which finds nothing.
                s_types.TryGetValue(EntityTypeName ?? "", out ret);
                return ret;
            }
        }

        /// <summary>
        /// An id of zero or below counts as no value, and an identifier built from a null entity
        /// has neither a name nor an id.
        /// </summary>
        public bool HasValue { get { return !string.IsNullOrEmpty(EntityTypeName) && EntityId > 0; } }

        public EntityIdf Clone() { return this.MemberwiseClone() as EntityIdf; }

        public int CompareTo(EntityIdf other)
        {
            if (other == null) return 1;
            // Uses ordinal comparison. A null name sorts before any non-null name, and a null
            // other sorts before this instance.
            int c = string.CompareOrdinal(EntityTypeName, other.EntityTypeName);
            return c != 0 ? c : EntityId.CompareTo(other.EntityId);
        }

        public override bool Equals(object obj)
        {
            var o = obj as EntityIdf;
            return o != null && o.EntityId == EntityId && o.EntityTypeName == EntityTypeName;
        }

        public override int GetHashCode() { return (EntityTypeName ?? "").GetHashCode() ^ EntityId.GetHashCode(); }

        public override string ToString() { return EntityTypeName + ":" + EntityId; }
    }
}
