/*
 * Carries a login response: customer, user, test flag, message, per-user parameters and authority
 * list. GetParaValue and SetParaValue share ParaList, and both pass each key through SafeToLower
 * before comparing. Setting a key overwrites the first matching entry's Text, or appends a new
 * entry by copying the array into a list and back.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// 登陆结果
    /// </summary>
    public class WSLoginResult
    {
        /// <summary>
        /// 客户
        /// </summary>
        public EnEMCustomer Customer { get; set; }
        /// <summary>
        /// 用户
        /// </summary>
        public EnEMUser User { get; set; }
        /// <summary>
        /// 是否应用测试中
        /// </summary>
        public bool IsApplicationTesting { get; set; }
        /// <summary>
        /// 消息。
        /// </summary>
        public WSLoginResult_Msg Message { get; set; }

        /// <summary>
        /// 该用户私有的一些常数列表。
        /// </summary>
        public KeyText<string>[] ParaList { get; set; }

        /// <summary>
        /// 打开定制的权限列表。
        /// </summary>
        public List<int> AuthorityList { get; set; }

        /// <summary>
        /// 获取指定键的值。
        /// </summary>
        /// <param name="key">指定的键。</param>
        /// <returns></returns>
        public string GetParaValue(string key)
        {
            // A null or empty list gives null, the same result as a missing key.
            if (ParaList == null || ParaList.Length <= 0)
                return null;
            key = key.SafeToLower();
            foreach (var kt in ParaList)
                if (kt.Key.SafeToLower() == key)
                    return kt.Text;

            // A stored null Text also yields null, so callers can't tell it from an absent key.
            return null;
        }

        /// <summary>
        /// 设置或者新建某个键的值。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetParaValue(string key, string value)
        {
            if (ParaList == null)
            {
                // This first entry keeps the key as passed. On this path the loop below matches
                // the new entry and returns, so the key is not added twice.
                ParaList = new KeyText<string>[]
                {
                    new KeyText<string>(key, value)
                };
            }

            key = key.SafeToLower();
            foreach (var kt in ParaList)
            {
                if (kt.Key.SafeToLower() == key)
                {
                    // Only the first match is updated, and any later duplicates keep their old
                    // Text.
                    kt.Text = value;
                    return;
                }
            }
            List<KeyText<string>> list = new List<KeyText<string>>(ParaList);
            // Appended entries store the lowered key, not the caller's original casing.
            list.Add(new KeyText<string>(key, value));
            ParaList = list.ToArray();
        }
    }
    /// <summary>
    /// 用户登陆的消息提示。
    /// </summary>
    public class WSLoginResult_Msg
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 网址
        /// </summary>
        public string URL { get; set; }
        /// <summary>
        /// 站点更新情况
        /// </summary>
        public UpdateState UpdateState { get; set; }
    }
}
