/*
 * Shows the current application server address and where it came from, and lets the user replace
 * it through WSUrlConfigFm.
 */
using System;
using System.Windows.Forms;


namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// 服务器地址查看窗口
    /// </summary>
    public partial class WSUrlViewFm : Form
    {

        #region 初始化

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public WSUrlViewFm()
        {
            InitializeComponent();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WSUrlListFm_Load(object sender, EventArgs e)
        {
            SourceLab.Text = "应用服务器地址来源：" + SsmClientCommon.WSUrl.Source;
            UrlTb.Text = SsmClientCommon.WSUrl.Url;
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SettingBtn_Click(object sender, EventArgs e)
        {
            WSUrlConfigFm fm = new WSUrlConfigFm();
            fm.WSUrl = SsmClientCommon.WSUrl.Url;
            // Cancelling the dialog leaves the address and the adapter untouched.
            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SsmClientCommon.WSUrl = new Model.WSUrl() { Source = "UserConfig", Url = fm.WSUrl };
                // Redisplays the new address by rerunning the load handler, which ignores its
                // arguments. The global WSAdapter is then rebuilt on the new URL, keeping the old
                // adapter's HeartbeatSpan, or 120 when there is none.
                WSUrlListFm_Load(null, null);
                //改变全局的WSAdapter
                SsmClientCommon.WSAdapter = new WSAdapter.WSAdapterImpl(SsmClientCommon.WSUrl.Url, SsmClientCommon.WSAdapter == null ? 120 : SsmClientCommon.WSAdapter.HeartbeatSpan);
            }
        }

        #endregion
    }
}
