/*
 * Carries the outcome of a customer registration: the customer and user records, a message, and a
 * key/value parameter list. Keys in that list are matched without regard to letter case, because
 * both sides are compared after SafeToLower.
 */
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    public class WSCustomerRegResult
    {
        private EnPFCustomer _Customer;
        private EnPFUser _User;
        private WSLoginResult_Msg _Msg;
        private KeyText<string>[] _ParaList;

        public EnPFCustomer Customer { get { return _Customer; } set { _Customer = value; } }
        public EnPFUser User { get { return _User; } set { _User = value; } }

        public WSLoginResult_Msg Message { get { return _Msg; } set { _Msg = value; } }

        public KeyText<string>[] ParaList { get { return _ParaList; } set { _ParaList = value; } }

        /// <summary>
        /// Scans the list in order and returns the Text of the first entry whose lowered key
        /// matches. Returns null when the list is null, empty, or has no match.
        /// </summary>
        public string GetParaValue(string key)
        {
            if (ParaList == null || ParaList.Length == 0)
                return null;
            key = key.SafeToLower();
            foreach (KeyText<string> item in ParaList)
            {
                if (item.Key.SafeToLower() == key)
                    return item.Text;
            }
            return null;
        }

        /// <summary>
        /// A matching entry is changed in place. A new key is added by copying the array into a
        /// List and replacing the array, so a caller holding the old array never sees the added
        /// pair.
        /// </summary>
        public void SetParaValue(string key, string value)
        {
            if (ParaList == null)
                ParaList = new KeyText<string>[]{new KeyText<string>(key,value)};
            key = key.SafeToLower();

            foreach (KeyText<string> item in ParaList)
            {
                if (item.Key.SafeToLower() == key)
                {
                    item.Text = value;
                    return;
                }
            }
            var tempList = new System.Collections.Generic.List<KeyText<string>>(ParaList);
            tempList.Add(new KeyText<string>(key, value));
            ParaList = tempList.ToArray();
        }
    }
}
