/*
 * Indexes a rule-and-relation data container so that rule groups, absolute time rules and group
 * memberships can be looked up by group id or entity identifier, and builds a boolean matrix of
 * allowed double-lesson start times. The constructor does all indexing once, optionally on a clone
 * of the container. The rule-group dictionary must exist before the membership loop, because that
 * loop resolves group ids through TryGetGroupOfRule. The lookup methods only read the resulting
 * dictionaries or scan the container's lists, and return null when nothing matches.
 */
using TorsaRen;
using TorsaRen.Extend;
using System.Collections;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 关系与规则管理的数据访问类
    /// </summary>
    public class DataProviderRlnAndRule
    {
        #region Properties

        /// <summary>
        /// 关系与规则的相关数据
        /// </summary>
        public DataContainerRlnAndRule Data { get; private set; }
        /// <summary>
        /// 规则组唯一标识符与规则组对象的字典对象
        /// </summary>
        private IDictionary<long, EnVCGroupOfRule> GroupOfRuleDict { get; set; }
        /// <summary>
        /// 实体实参与相关绝对规则列表的字典对象
        /// </summary>
        private IDictionary<EntityIdf, IList<VcTimeAbsRule>> Entity2AbsRulesListDict { get; set; }
        /// <summary>
        /// 规则组唯一标识符与相关实体实参列表的字典对象
        /// </summary>
        private IDictionary<long, IList<EntityIdf>> GroupId2EntityListDict { get; set; }
        /// <summary>
        /// 实体实参与相关规则组列表的字典
        /// </summary>
        private IDictionary<EntityIdf, IList<EnVCGroupOfRule>> Entity2GroupOfRuleListDict { get; set; }
        /// <summary>
        /// 双播放器播放时间矩阵
        /// </summary>
        public VcTimeMatrix<bool> DblLsnStartTimeMatrix { get; private set; }

        #endregion Properties

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataContainer"></param>
        /// <param name="cloneEntity"></param>
        public DataProviderRlnAndRule(DataContainerRlnAndRule dataContainer, bool cloneEntity)
        {
            this.Data = cloneEntity ? dataContainer.Clone() : dataContainer;

            // Only the first rule list per entity is kept, and what is stored is that entry's own
            // Values list, so edits through it affect the container.
            this.Entity2AbsRulesListDict = new SortedDictionary<EntityIdf, IList<VcTimeAbsRule>>();
            if (this.Data.EntityAbsRuleList != null)
            {
                foreach (var item in this.Data.EntityAbsRuleList)
                {
                    if (!this.Entity2AbsRulesListDict.ContainsKey(item.Entity))
                        this.Entity2AbsRulesListDict.Add(item.Entity, item.Values);
                }
            }

            this.Entity2GroupOfRuleListDict = new SortedDictionary<EntityIdf, IList<EnVCGroupOfRule>>();
            this.GroupId2EntityListDict = new Dictionary<long, IList<EntityIdf>>();
            // This must be assigned before the relation loop below, since TryGetGroupOfRule reads
            // it there.
            this.GroupOfRuleDict = this.Data.GroupOfRuleList == null ? new SortedDictionary<long, EnVCGroupOfRule>() : this.Data.GroupOfRuleList.ToSortedDictionary(x => x.AutoId);
            if (this.Data.GroupMemberRelationList != null)
            {
                foreach (var idf in this.Data.GroupMemberRelationList)
                {
                    // Only relations whose From is a rule group count, and their To is the member
                    // entity. A relation naming a group id absent from GroupOfRuleDict is dropped,
                    // and a repeated relation adds the member and the group a second time.
                    if (idf.From.EntityTypeName == typeof(EnVCGroupOfRule).Name)
                    {
                        var groupOfRule = this.TryGetGroupOfRule(idf.From.EntityId);
                        if (groupOfRule != null)
                        {
                            IList<EntityIdf> entities;
                            if (!this.GroupId2EntityListDict.TryGetValue(groupOfRule.AutoId, out entities))
                            {
                                entities = new List<EntityIdf>();
                                this.GroupId2EntityListDict.Add(groupOfRule.AutoId, entities);
                            }

                            entities.Add(idf.To);

                            IList<EnVCGroupOfRule> groupOfRules;
                            if (!this.Entity2GroupOfRuleListDict.TryGetValue(idf.To, out groupOfRules))
                            {
                                groupOfRules = new List<EnVCGroupOfRule>();
                                this.Entity2GroupOfRuleListDict.Add(idf.To, groupOfRules);
                            }
                            groupOfRules.Add(groupOfRule);
                        }
                    }
                }
                // 按序列号排序
                var sortedDict = new SortedDictionary<EntityIdf, IList<EnVCGroupOfRule>>();
                foreach (var kv in this.Entity2GroupOfRuleListDict)
                {
                    // OrderBy is a stable sort, so groups with equal Sequence keep the order in
                    // which their relations appeared. This re-sort runs only when the relation
                    // list is non-null.
                    sortedDict.Add(kv.Key, kv.Value.OrderBy(x => x.Sequence).ToList());
                }
                this.Entity2GroupOfRuleListDict = sortedDict;
            }

            // 初始化DblLsnStartTimeMatrix
            this.DblLsnStartTimeMatrix = new VcTimeMatrix<bool>(null);
            // hasTemplet records whether any start time was supplied. If none were, the loop below
            // marks every time in the matrix true, so a null or empty list allows every start time
            // rather than none.
            bool hasTemplet = false;
            if (this.Data.DblLsnStartTimes != null && this.Data.DblLsnStartTimes.Count > 0)
            {
                foreach (var time in this.Data.DblLsnStartTimes)
                {
                    this.DblLsnStartTimeMatrix[time] = true;
                    hasTemplet = true;
                }
            }
            if(!hasTemplet)
            {
                foreach (var time in this.DblLsnStartTimeMatrix)
                {
                    this.DblLsnStartTimeMatrix[time.Time] = true;
                }
            }
        }
        /// <summary>
        /// 根据标识符获取规则组
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCGroupOfRule TryGetGroupOfRule(long id)
        {
            EnVCGroupOfRule groupOfRule;
            this.GroupOfRuleDict.TryGetValue(id, out groupOfRule);
            return groupOfRule;
        }
        /// <summary>
        /// 获取指定实体实参相关的绝对规则列表
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<VcTimeAbsRule> TryGetAbsRulesListByEntity(EntityIdf entity)
        {
            IList<VcTimeAbsRule> groupOfRule;
            this.Entity2AbsRulesListDict.TryGetValue(entity, out groupOfRule);
            return groupOfRule;
        }
        /// <summary>
        /// 获取指定规则组标识符对应的实体实参列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public IList<EntityIdf> TryGetMemberListByGroupOfRuleId(long groupId)
        {
            IList<EntityIdf> entityList;
            this.GroupId2EntityListDict.TryGetValue(groupId, out entityList);
            return entityList;
        }
        /// <summary>
        /// 获取指定实体实参对应的规则组列表
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<EnVCGroupOfRule> TryGetGroupOfRuleListByEntity(EntityIdf entity)
        {
            IList<EnVCGroupOfRule> groupOfRuleList;
            this.Entity2GroupOfRuleListDict.TryGetValue(entity, out groupOfRuleList);
            return groupOfRuleList;
        }
        #region 专门提供 姆长 课 参考配置的方法
        /// <summary>
        /// 根据课程标识符 获取 对应的 API 中心端维护的 姆长 课堂 绝对时间规则列表
        /// </summary>
        /// <param name="gradeId">== 注意：课程标识符 ==</param>
        /// <returns></returns>
        public IList<VcTimeAbsRule> TryGetSquadManagerRulesListByGradeId(long gradeId)
        {
            // Matches on Entity.EntityId only, ignoring the entity type, and returns the first
            // matching entry's own Values list. Null means the list is null or empty, or no entry
            // matches.
            if (this.Data.SquadManagerRuleList == null || this.Data.SquadManagerRuleList.Count == 0) return null;

            var entityTimeAbsRuleList = this.Data.SquadManagerRuleList.FirstOrDefault(x => x.Entity.EntityId == gradeId);
            return entityTimeAbsRuleList == null ? null : entityTimeAbsRuleList.Values;
        }
        /// <summary>
        /// 根据课程标识符 获取 对应的 API 中心端维护的 姆长 课堂 在线人数固定 时间点 列表
        /// </summary>
        /// <param name="gradeId"></param>
        /// <returns></returns>
        public IList<VcTime> TryGetSquadManagerFixedTimeListByGradeId(long gradeId)
        {
            // Uses the same rule as the method above, applied to the fixed time list: it returns
            // the Values of the first entry whose EntityId matches.
            if (this.Data.SquadMangerFixedTimeList == null || this.Data.SquadMangerFixedTimeList.Count == 0) return null;

            var entityTimeList = this.Data.SquadMangerFixedTimeList.FirstOrDefault(x => x.Entity.EntityId == gradeId);
            return entityTimeList == null ? null : entityTimeList.Values;
        }
        #endregion 专门提供 姆长 课 参考配置的方法
    }
}
