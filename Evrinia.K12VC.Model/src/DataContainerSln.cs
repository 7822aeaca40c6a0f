/*
 * Serializable containers that bundle a solution's data. DataContainerRlnAndRule is filled from an
 * ISlnDataReader: each reader result is copied into a new list, and the double-lesson start times
 * of every record are merged into one flat list. Clone rebuilds each list that is set and replaces
 * each rule, group, relation and fixed-time element with its Clone().
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一个方案的全部数据：方案、基础数据、课务、关系与规则。
    /// </summary>
    [Serializable]
    public class DataContainerSln
    {
        public DataContainerSln() { }

        public EnVCSolution Solution { get; set; }
        public DataContainerBaseData BaseData { get; set; }
        public DataContainerLesson Lesson { get; set; }
        public DataContainerRlnAndRule RlnAndRule { get; set; }
    }

    /// <summary>
    /// 关系与规则数据容器
    /// </summary>
    [Serializable]
    public class DataContainerRlnAndRule
    {
        /// <summary>各列表为 null，Clone 只复制已设的列表。</summary>
        public DataContainerRlnAndRule() { }

        /// <summary>
        /// The reader must be non-null. Each reader result is copied into a list here, so the
        /// container holds its own lists after construction.
        /// </summary>
        public DataContainerRlnAndRule(ISlnDataReader reader)
        {
            EntityAbsRuleList = reader.ListEntityAbsRule().ToList();
            GroupOfRuleList = reader.ListGroupOfRule().ToList();
            GroupMemberRelationList = reader.ListEntityRelation(EntityRelationKind.GroupMember).ToList();
            // 连堂开始时间是全方案的，合并各条记录的时点
            var times = new List<VcTime>();
            foreach (var et in reader.ListEntityTime(EntityTimeCellKind.DblLsnStartTime))
                if (et.Values != null) times.AddRange(et.Values);
            DblLsnStartTimes = times;
            SquadManagerRuleList = reader.ListSquadManagerAbsRule().ToList();
            // Unlike the start times, squad-manager fixed times stay as separate per-record
            // entries.
            SquadMangerFixedTimeList = reader.ListEntityTime(EntityTimeCellKind.SquadManagerFixedTime).ToList();
        }

        /// <summary>实体的绝对规则</summary>
        public List<EntityAbsRules> EntityAbsRuleList { get; set; }
        /// <summary>规则组</summary>
        public List<EnVCGroupOfRule> GroupOfRuleList { get; set; }
        /// <summary>规则组成员关系(From 为组，To 为成员)</summary>
        public List<EntityRelation> GroupMemberRelationList { get; set; }
        /// <summary>连堂课开始时间</summary>
        public IList<VcTime> DblLsnStartTimes { get; set; }
        /// <summary>班主任规则(按年级)</summary>
        public List<EntityAbsRules> SquadManagerRuleList { get; set; }
        /// <summary>班主任固定课(按年级)</summary>
        public List<EntityTimes> SquadMangerFixedTimeList { get; set; }

        /// <summary>
        /// Each element of the rule, group, relation and fixed-time lists is replaced by its
        /// Clone(), so the copy's lists are new lists.
        /// </summary>
        public DataContainerRlnAndRule Clone()
        {
            var ret = new DataContainerRlnAndRule();
            if (EntityAbsRuleList != null) ret.EntityAbsRuleList = EntityAbsRuleList.ToList(x => x.Clone());
            if (GroupOfRuleList != null) ret.GroupOfRuleList = GroupOfRuleList.ToList(x => x.Clone());
            if (GroupMemberRelationList != null) ret.GroupMemberRelationList = GroupMemberRelationList.ToList(x => x.Clone());
            // VcTime items are copied as they are, without Clone; only the list itself is new.
            if (DblLsnStartTimes != null) ret.DblLsnStartTimes = new List<VcTime>(DblLsnStartTimes);
            if (SquadManagerRuleList != null) ret.SquadManagerRuleList = SquadManagerRuleList.ToList(x => x.Clone());
            if (SquadMangerFixedTimeList != null) ret.SquadMangerFixedTimeList = SquadMangerFixedTimeList.ToList(x => x.Clone());
            return ret;
        }
    }
}
