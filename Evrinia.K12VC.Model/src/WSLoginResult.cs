/*
 * Holds what the login call returns, what the client sends to it, and the message attached to a
 * result. WSLoginResult and WSLoginParams each keep an array of key/value parameters. Both use the
 * same get and set helpers, which match keys without regard to letter case. WSLoginParams can also
 * turn its client fields into an EnClientAppInfo or copy itself.
 */
using TorsaRen.Extend;
using System.Collections.Generic;
using System.Linq;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 由Login方法返回的结果数据
    /// </summary>
    public class WSLoginResult
    {
        private EnPFCustomer _Customer;
        private EnPFUser _User;
        private bool _IsApplicationTesting;
        private WSLoginResult_Msg _Msg;
        private KeyText<string>[] _ParaList;
        private List<int> _AuthorityList;

        public EnPFCustomer Customer { get { return _Customer; } set { _Customer = value; } }
        public EnPFUser User { get { return _User; } set { _User = value; } }
        public bool IsApplicationTesting { get { return _IsApplicationTesting; } set { _IsApplicationTesting = value; } }

        public WSLoginResult_Msg Message { get { return _Msg; } set { _Msg = value; } }

        /// <summary>
        /// 参数表
        /// </summary>
        public KeyText<string>[] ParaList { get { return _ParaList; } set { _ParaList = value; } }

        /// <summary>
        /// 通过权限计算 得到的权限列表 null = 不支持
        /// </summary>
        public List<int> AuthorityList { get { return _AuthorityList; } set { _AuthorityList = value; } }

        /// <summary>
        /// Linear scan that lowers the requested key once and each stored key per comparison, so
        /// "Grade" finds an entry stored as "grade". Returns null for a null or empty list, or when
        /// nothing matches.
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
        /// When the list is null it is first seeded with the pair; the scan below then finds that
        /// entry and returns. A match is changed in place, which works because KeyText is a class:
        /// a foreach variable of struct type could not be assigned through. A key added after the
        /// scan is stored in lowered form on a copied array one element longer.
        /// </summary>
        public void SetParaValue(string key, string value)
        {
            if (ParaList == null)
                ParaList = new KeyText<string>[] { new KeyText<string>(key, value) };
            key = key.SafeToLower();

            foreach (KeyText<string> item in ParaList)
            {
                if (item.Key.SafeToLower() == key)
                {
                    item.Text = value;
                    return;
                }
            }
            var tempList = new List<KeyText<string>>(ParaList);
            tempList.Add(new KeyText<string>(key, value));
            ParaList = tempList.ToArray();
        }
    }


    /// <summary>
    /// Input for login: whether this is a reconnect, the client application and host details, and
    /// free-form parameters.
    /// </summary>
    public class WSLoginParams
    {
        private bool _IsReLink;
        private string _ClientAppId;
        private string _ClientAppVersion;
        private string _ClientHostName;
        private string _ClientOSVersion;
        private KeyText<string>[] _ParaList;

        /// <summary>
        /// 是否为重新登陆（基础结构已经存在,结构排序数据已经存在）
        /// </summary>
        public bool IsReLink { get { return _IsReLink; } set { _IsReLink = value; } }

        public string ClientAppId { get { return _ClientAppId; } set { _ClientAppId = value; } }
        public string ClientAppVersion { get { return _ClientAppVersion; } set { _ClientAppVersion = value; } }

        public string ClientHostName { get { return _ClientHostName; } set { _ClientHostName = value; } }
        public string ClientOSVersion { get { return _ClientOSVersion; } set { _ClientOSVersion = value; } }

        /// <summary>
        /// Copies the four client fields into a fresh EnClientAppInfo, so later changes to these
        /// properties do not reach it.
        /// </summary>
        public EnClientAppInfo GetClientAppInfo()
        {
            return new EnClientAppInfo()
            {
                ClientAppId = ClientAppId,
                ClientAppVersion = ClientAppVersion,
                ClientHostName = ClientHostName,
                ClientOSVersion = ClientOSVersion
            };
        }

        /// <summary>
        /// 参数表
        /// </summary>
        public KeyText<string>[] ParaList { get { return _ParaList; } set { _ParaList = value; } }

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

        public void SetParaValue(string key, string value)
        {
            if (ParaList == null)
                ParaList = new KeyText<string>[] { new KeyText<string>(key, value) };
            key = key.SafeToLower();

            foreach (KeyText<string> item in ParaList)
            {
                if (item.Key.SafeToLower() == key)
                {
                    item.Text = value;
                    return;
                }
            }
            var tempList = new List<KeyText<string>>(ParaList);
            tempList.Add(new KeyText<string>(key, value));
            ParaList = tempList.ToArray();
        }

        /// <summary>
        /// Shallow copy: the clone shares the same ParaList array and KeyText entries. SetParaValue
        /// on an existing key therefore changes both objects, while adding a new key gives only the
        /// calling object a new array.
        /// </summary>
        public WSLoginParams Clone()
        {
            return this.MemberwiseClone() as WSLoginParams;
        }
    }

    /// <summary>
    /// Message attached to a login or registration result, made of text, a URL and an UpdateState
    /// value.
    /// </summary>
    public class WSLoginResult_Msg
    {
        private string _Content;
        private string _URL;
        private UpdateState _UpdateState;

        public string Content { get { return _Content; } set { _Content = value; } }
        public string URL { get { return _URL; } set { _URL = value; } }
        public UpdateState UpdateState { get { return _UpdateState; } set { _UpdateState = value; } }
    }
}
