using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// WebService Server Info
    /// </summary>
    public class WSServerInfo
    {
        /// <summary>
        /// Message Para「HasNewMessage:true/false」
        /// 特殊标记,该标记表示是否有新消息,避免无新消息时服务器端从数据库返回空结果给客户端
        /// </summary>
        public const string HasNewMessage = "HasNewMessage";

        private string _Name;

        /// <summary>
        /// WebService Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _ServiceVersion;

        /// <summary>
        /// Web Service Version
        /// </summary>
        public string ServiceVersion
        {
            get { return _ServiceVersion; }
            set { _ServiceVersion = value; }
        }

        private DateTime _ServiceTime;

        /// <summary>
        /// Web Service Time
        /// </summary>
        public DateTime ServiceTime
        {
            get { return _ServiceTime; }
            set { _ServiceTime = value; }
        }
        private bool _YouAreOnline;

        /// <summary>
        /// If Client is online status
        /// </summary>
        public bool YouAreOnline
        {
            get { return _YouAreOnline; }
            set { _YouAreOnline = value; }
        }
        private KeyText<string>[] _ParaList;

        /// <summary>
        /// Extend parameter list
        /// </summary>
        public KeyText<string>[] ParaList
        {
            get { return _ParaList; }
            set { _ParaList = value; }
        }

        /// <summary>
        /// Get the para value by key
        /// Case and space of key is Insensitive
        /// </summary>
        /// <param name="key"></param>
        /// <returns>value null = no the key</returns>
        public string GetParaValue(string key)
        {
            if (ParaList == null || ParaList.Length == 0)
                return null;

            key = key.SafeToLower();
            foreach (KeyText<string> item in ParaList)
            {
                // The first match wins, and a stored null value reads the same as a missing key.
                if (item.Key.SafeToLower() == key)
                    return item.Text;
            }
            return null;
        }

        /// <summary>
        /// Set the para value by key
        /// Case and space of key is Insensitive
        /// </summary>
        /// <param name="key"></param>
        public void SetParaValue(string key, string value)
        {
            // Only the first entry is stored with the key as the caller passed it; the loop below
            // then finds it and sets the same value again before returning.
            if (ParaList == null)
            {
                ParaList = new KeyText<string>[1] { new KeyText<string>(key, value) };
            }

            // Later entries are stored under the lower-cased key, so a stored key's case depends
            // on whether it was the first one added.
            key = key.SafeToLower();
            foreach (KeyText<string> item in ParaList)
            {
                if (item.Key.SafeToLower() == key)
                {
                    // Updates the matching entry in place, so the array keeps its length and
                    // order.
                    item.Text = value;
                    return;
                }
            }

            //Add New Para value
            List<KeyText<string>> list = new List<KeyText<string>>(ParaList);
            list.Add(new KeyText<string>(key, value));
            // Each new key copies the array into a new one, so a caller still holding the old
            // ParaList does not see the added entry.
            ParaList = list.ToArray();
        }
    }//end class WSServerInfo
}
