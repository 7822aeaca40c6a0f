/*
 * Groups entity identifiers with time-point data: absolute rules per entity, times of one kind per
 * entity, rules on an entity pair, and lesson-category locks. The Clone methods copy the
 * identifiers and lists, so a copy can be edited apart from its source.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一个实体的各时点绝对规则。
    /// </summary>
    [Serializable]
    public class EntityAbsRules
    {
        public EntityIdf Entity { get; set; }
        public IList<VcTimeAbsRule> Values { get; set; }

        public EntityAbsRules Clone()
        {
            var ret = new EntityAbsRules { Entity = Entity == null ? null : Entity.Clone() };
            if (Values != null)
            {
                var list = new List<VcTimeAbsRule>();
                // Each rule is cloned too, so changing a copied rule leaves the source unchanged,
                // and null entries stay null.
                foreach (var x in Values) list.Add(x == null ? null : x.Clone());
                ret.Values = list;
            }
            return ret;
        }
    }

    /// <summary>
    /// 一个实体上某类时点(EntityTimeCellKind)的列表。
    /// </summary>
    [Serializable]
    public class EntityTimes
    {
        public EntityTimeCellKind Kind { get; set; }
        public EntityIdf Entity { get; set; }
        public IList<VcTime> Values { get; set; }

        public EntityTimes Clone()
        {
            // VcTime is a struct, so the new list holds independent copies of the times, and a
            // null list stays null.
            return new EntityTimes { Kind = Kind, Entity = Entity == null ? null : Entity.Clone(), Values = Values == null ? null : new List<VcTime>(Values) };
        }
    }

    /// <summary>
    /// 两个实体组合上的时点绝对规则(EnVCEntityCombTimeAbsRule 按实体对归并)。
    /// </summary>
    [Serializable]
    public class EntityCombAbsRule
    {
        public EntityIdf Entity1 { get; set; }
        public EntityIdf Entity2 { get; set; }
        public IList<VcTimeAbsRule> Values { get; set; }
    }

    /// <summary>
    /// 课别与元素锁定：该课别下该实体的课位被锁定。
    /// </summary>
    [Serializable]
    public class EntityLock
    {
        public long LessonCategoryId { get; set; }
        public EntityIdf Entity { get; set; }

        public EntityLock Clone()
        {
            // The identifier is cloned so the two locks do not share one mutable EntityIdf.
            return new EntityLock { LessonCategoryId = LessonCategoryId, Entity = Entity == null ? null : Entity.Clone() };
        }
    }

    /// <summary>
    /// 方案检查(dlgSolutionCheck)的结果。
    /// </summary>
    public class SolutionCheckResult
    {
    }
}
