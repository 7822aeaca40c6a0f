/*
 * Pairs a group's rule configuration with the list of EntitySchedule members in that group, for
 * any root entity type T. Both are plain settable references with no checks, so either stays null
 * until it is assigned.
 */
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 描述一个排课逻辑分组
    /// </summary>
    public class GroupSchedule<T> where T : IRootEntity
    {
        /// <summary>
        /// 分组的规则配置
        /// </summary>
        private EnVCGroupOfRule m_groupEntity;

        public EnVCGroupOfRule GroupEntity
        {
            get { return m_groupEntity; }
            set { m_groupEntity = value; }
        }

        /// <summary>
        /// 分组的成员列表
        /// </summary>
        private IList<EntitySchedule<T>> m_memberList;

        public IList<EntitySchedule<T>> MemberList
        {
            get { return m_memberList; }
            set { m_memberList = value; }
        }
    }
}
