/*
 * Maps one publication of a solution to a site for a customer, stored in the TVCSolutionPublish
 * table. It implements ICstmEntity rather than ISlnEntity and holds a CustomerId alongside
 * SolutionId and SiteId. Unlike the other entities here, it has no Clone method.
 */
using System;
using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 方案发布
    /// </summary>
    [OrmEntity(TableName = "TVCSolutionPublish", FieldDefaultPrefix = "F")]
	public class EnVCSolutionPublish : ICstmEntity
	{
        private Int64 m_AutoId;        /// 自动编号
        private Int64 m_CustomerId;    /// 客户
        private Int64 m_SolutionId;    /// 方案
        private Int64 m_SiteId;        /// 站点

        /// <summary>
        /// 自动编号
        /// </summary>
        [OrmPK]
        public Int64 AutoId
        {
            get { return m_AutoId; }
            set { m_AutoId = value; }
        }
        /// <summary>
        /// 客户
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 CustomerId
        {
            get { return m_CustomerId; }
            set { m_CustomerId = value; }
        }
        /// <summary>
        /// 方案
        /// </summary>
        [OrmValue(Index = true)]
        public Int64 SolutionId
        {
            get { return m_SolutionId; }
            set { m_SolutionId = value; }
        }
        /// <summary>
        /// 站点
        /// </summary>
        [OrmValue]
        public Int64 SiteId
        {
            // SiteId is mapped without an index, unlike CustomerId and SolutionId.
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
	}
}
