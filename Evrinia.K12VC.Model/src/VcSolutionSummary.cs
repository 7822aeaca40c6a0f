/*
 * ORM-mapped summary row of table TVCSolution that carries only the id, the customer and the
 * solution name. CustomerName is a join value resolved through CustomerId onto EnPFCustomer, and
 * Name is the only plain value column.
 */
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    [OrmEntity(TableName = "TVCSolution", FieldDefaultPrefix = "F")]
    public class VcSolutionSummary
    {
        private long m_autoId;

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
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// All fields are longs or strings, so the shallow MemberwiseClone copy shares nothing
        /// mutable with the original.
        /// </summary>
        public VcSolutionSummary Clone()
        {
            return this.MemberwiseClone() as VcSolutionSummary;
        }
    }
}
