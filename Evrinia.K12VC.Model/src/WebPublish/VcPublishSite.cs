/*
 * Defines a publish-site record that the ORM maps to table TVCSolutionPublishSite. Each record
 * links to a customer through CustomerId, and the customer's name is filled in through that join.
 * It also stores a site name and an IsDepositTS flag, and Clone makes a shallow copy.
 */
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model.WebPublish
{
    /// <summary>
    ///  方案发布站点
    /// </summary>
    [OrmEntity(TableName = "TVCSolutionPublishSite", FieldDefaultPrefix = "F")]
    public class VcPublishSite
    {

        private long _AutoId;
        [OrmPK]
        public long AutoId
        {
            get { return _AutoId; }
            set { _AutoId = value; }
        }

        private long _CustomerId;
        /// <summary>
        /// Join key to EnPFCustomer; the ORM uses it to resolve CustomerName.
        /// </summary>
        [OrmJoinKey(JoinToEntity = typeof(EnPFCustomer))]
        public long CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        private string _CustomerName;
        /// <summary>
        /// The join is bound by the string "CustomerId", so renaming that property would break this
        /// mapping.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "CustomerId")]
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        private string _SiteName;
        [OrmValue]
        public string SiteName
        {
            get { return _SiteName; }
            set { _SiteName = value; }
        }


        private bool _IsDepositTS;
        [OrmValue]
        public bool IsDepositTS
        {
            get { return _IsDepositTS; }
            set { _IsDepositTS = value; }
        }

        #region
        /// <summary>
        /// Shallow copy; every field is a value type or a string, so the copy shares no mutable
        /// state.
        /// </summary>
        public VcPublishSite Clone()
        {
            return this.MemberwiseClone() as VcPublishSite;
        }
        #endregion
    }
}
