/*
 * ORM-mapped publish-site record for table TVCSolutionPublishSite, with F as the default column
 * prefix set by OrmEntity. CustomerName is marked as a join value read through CustomerId, the key
 * joined to EnPFCustomer, rather than as a value column of its own.
 */
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    [OrmEntity(TableName = "TVCSolutionPublishSite", FieldDefaultPrefix = "F")]
    public class VcPublishSite
    {
        private long m_autoId;

        /// <summary>
        /// AutoId is the primary key of the mapped row.
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return m_autoId; }
            set { m_autoId = value; }
        }

        private long m_customerId;

        [OrmJoinKey(JoinToEntity = typeof(EnPFCustomer))]
        public long CustomerId
        {
            get { return m_customerId; }
            set { m_customerId = value; }
        }

        private string m_customerName;

        [OrmJoinValue(JoinKeyPropertyName = "CustomerId")]
        public string CustomerName
        {
            get { return m_customerName; }
            set { m_customerName = value; }
        }


        private string m_name;

        [OrmValue]
        public string SiteName
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private bool m_isDepositTS;

        [OrmValue]
        public bool IsDepositTS
        {
            get { return m_isDepositTS; }
            set { m_isDepositTS = value; }
        }

        /// <summary>
        /// Every field is a long, a bool or an immutable string, so the shallow MemberwiseClone
        /// copy shares no mutable state with the original.
        /// </summary>
        public VcPublishSite Clone()
        {
            return this.MemberwiseClone() as VcPublishSite;
        }
    }
}
