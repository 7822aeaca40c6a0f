/*
 * Maps a summary view of a solution row through ORM attributes: its key, its name, and the
 * customer name joined in through CustomerId.
 */
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model.WebPublish
{
    [OrmEntity(TableName = "TVCSolution", FieldDefaultPrefix = "F")]
    public class VcSolutionSummary
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmJoinKey(JoinToEntity = typeof(EnPFCustomer))]
        public long CustomerId { get; set; }
        [OrmJoinValue(JoinKeyPropertyName = "CustomerId")]
        public string CustomerName { get; set; }
        [OrmValue]
        public string Name { get; set; }

        /// <summary>
        /// Shallow copy; every property is a long or a string, so the copy shares nothing that can
        /// be changed in place.
        /// </summary>
        public VcSolutionSummary Clone()
        {
            return this.MemberwiseClone() as VcSolutionSummary;
        }
    }
}
