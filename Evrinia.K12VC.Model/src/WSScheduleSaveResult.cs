using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 结算保存的结果
    /// </summary>
    [Serializable]
    public class WSScheduleSaveResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// 失败类型
        /// </summary>
        public ScheduleSaveFailKind FailKind { get; set; }

        /// <summary>
        /// 失败消息
        /// </summary>
        public string FailInfomation { get; set; }

        /// <summary>
        /// 销售人员联系方式
        /// </summary>
        public string SalesContact { get; set; }


        /// <summary>
        /// 支付的二维码
        /// </summary>
        public byte[] PayImage { get; set; }


        /// <summary>
        /// 付款信息
        /// </summary>
        public string PayInformation { get; set; }


        /// <summary>
        /// 是否应该刷新当前显示
        /// </summary>
        public ScheduleSaveRefreshKind RefreshKind { get; set; }

        /// <summary>
        /// 另存为的话，返回另保存的版本
        /// </summary>
        public EnVCSolution SaveAsData { get; set; }
    }
}
