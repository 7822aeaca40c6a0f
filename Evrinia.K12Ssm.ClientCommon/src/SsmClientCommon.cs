/*
 * Holds process-wide client state in static properties that the host assigns at startup: service
 * adapter, server address, session, application info, log, settings store and Excel exporter.
 * Other client code reads these directly. TryGetServiceInfo checks WSAdapter for null itself, and
 * HzPyConvert builds a default the first time it is read.
 */
using System;
using System.IO;
using log4net;
using Evrinia.K12Ssm.Model;
using Evrinia.K12Ssm.WSAdapter;
using EnClientAppInfo = Evrinia.K12VC.Model.EnClientAppInfo;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.GridBind;
using TorsaRen.Hzpy;

namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// Ssm 客户端的全局对象，由宿主程序启动时设置（VC 客户端由 VCClientAppCommon 交给这里）
    /// </summary>
    public static class SsmClientCommon
    {
        /// <summary>
        /// 服务适配器；WSUrlViewFm 改地址后重建
        /// </summary>
        public static WSAdapterImpl WSAdapter { get; set; }

        /// <summary>
        /// 服务器地址及其来源
        /// </summary>
        public static WSUrl WSUrl { get; set; }

        /// <summary>
        /// 当前会话（登录信息、用户设置与查询条件）
        /// </summary>
        public static UserEnvironmentImpl UserEnv { get; set; }

        /// <summary>
        /// Source of the client id, version, host name and OS version that
        /// ClientConfirmExceptionToTSFm copies into WSLoginParams.
        /// </summary>
        public static EnClientAppInfo ClientAppInfo { get; set; }

        public static ILog ClientAppLog { get; set; }

        /// <summary>
        /// 客户端设置（窗口位置等）；VC 客户端启动时给它一个内存中的存储，只在本次运行中保留
        /// </summary>
        public static IConfig ClientAppConfig { get; set; }

        /// <summary>
        /// 表格导出到 Excel
        /// </summary>
        public static IBindToExcel BindToExcel { get; set; } = new TorsaRen.ExcelImportExport.ByAspose.BindToExcelImpl();

        private static IHzPyConvert hzPyConvert;
        /// <summary>
        /// 汉字拼音检索；未设置时用程序旁的拼音码表
        /// </summary>
        public static IHzPyConvert HzPyConvert
        {
            get
            {
                // Built once, on the first read, from the code file next to the executable. A
                // value set earlier takes precedence, and setting null makes the next read rebuild
                // the default.
                if (hzPyConvert == null)
                    hzPyConvert = new HzPyConvertImpl(new HzPyMapperImpl(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TestForm.CodeFileName)));
                return hzPyConvert;
            }
            set { hzPyConvert = value; }
        }

        /// <summary>
        /// 取服务器信息，不抛出异常：失败时 Key 为 null，Text 为原因
        /// </summary>
        public static KeyText<WSServerInfo> TryGetServiceInfo()
        {
            if (WSAdapter == null) return new KeyText<WSServerInfo>(null, "未连接服务器");
            try
            {
                return new KeyText<WSServerInfo>(WSAdapter.GetServiceInfo());
            }
            catch (Exception ex)
            {
                // Catching Exception turns every failure, including ones raised inside the adapter
                // itself, into its message text.
                return new KeyText<WSServerInfo>(null, ex.Message);
            }
        }
    }
}
