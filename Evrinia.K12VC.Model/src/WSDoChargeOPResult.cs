/*
 * Generic result of a charge operation: a success flag, error text, a URL to go to after a
 * failure, and a typed payload that is filled only on success.
 */
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// Marked for runtime serialization, so Data serializes only if T does too.
    /// </summary>
    [Serializable()]
    public class WSDoChargeOPResult<T>
    {
        private bool _IsSuccessful;
        private string _Infomation;
        private T _Data;
        private string _FailToUrl;
        /// <summary>
        /// 转账是否成功
        /// </summary>
        public bool IsSuccessful { get { return _IsSuccessful; } set { _IsSuccessful = value; } }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string Infomation { get { return _Infomation; } set { _Infomation = value; } }

        /// <summary>
        /// 失败 转账链接地址
        /// </summary>
        public string FailToUrl { get { return _FailToUrl; } set { _FailToUrl = value; } }
        /// <summary>
        /// 只有成功的时候 返回数据
        /// </summary>
        public T Data { get { return _Data; } set { _Data = value; } }
    }
}
