/*
 * A lightweight record that holds only the id and name of an EnPFCustomer.
 */
namespace Evrinia.K12VC.Model
{
    public class DtOtherCustomerInfo
    {
        private long autoId;
        private string customerName;

        public DtOtherCustomerInfo() { }
        /// <summary>
        /// The constructor copies just AutoId and CustomerName from the full customer entity, so no
        /// other customer data travels with this object.
        /// </summary>
        public DtOtherCustomerInfo(EnPFCustomer value)
        {
            AutoId = value.AutoId;
            CustomerName = value.CustomerName;
        }

        public long AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }
        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }
    }
}
