/*
 * Holds what the server returns when it registers a customer, plus extra key/text parameters that
 * GetParaValue and SetParaValue read and write by case-insensitive key.
 */
using System.Linq;
using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 服务器注册客户返回对象
    /// </summary>
    public class WSCustomerRegResult
    {
        /// <summary>
        /// 客户对象
        /// </summary>
        public EnEMCustomer Customer { get; set; }

        /// <summary>
        /// 客户的授权管理用户
        /// </summary>
        public EnEMUser User { get; set; }

        /// <summary>
        /// 授权信息
        /// </summary>
        public WSLoginResult_Msg Message { get; set; }

        /// <summary>
        /// 其它保留参数
        /// </summary>
        public KeyText<string>[] ParaList { get; set; }

        /// <summary>
        /// 获取参数值
        /// </summary>
        public string GetParaValue(string key)
        {
            // A null or empty list yields null, the same as an unmatched key.
            if (ParaList == null || ParaList.Length == 0)
                return null;

            key = key.SafeToLower();
            foreach (KeyText<string> kt in ParaList)
            {
                if (kt.Key.SafeToLower() == key)
                    return kt.Text;
            }
            return null;
        }

        public void SetParaValue(string key, string value)
        {
            if (ParaList == null)
                ParaList = new KeyText<string>[] { new KeyText<string>(key, value) };

            key = key.SafeToLower();
            foreach (KeyText<string> kt in ParaList)
            {
                if (kt.Key.SafeToLower() == key)
                {
                    // Only the first matching entry is changed in place; later duplicates keep
                    // their text.
                    kt.Text = value;
                    return;
                }
            }

            // A new key is appended in lowercase, so "Mode" is stored as "mode", by copying into a
            // list and back to a fresh array.
            var list = new System.Collections.Generic.List<KeyText<string>>(ParaList);
            list.Add(new KeyText<string>(key, value));
            ParaList = list.ToArray();
        }
    }
}
