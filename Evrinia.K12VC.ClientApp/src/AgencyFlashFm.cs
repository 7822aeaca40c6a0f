using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// 启动画面：产品名、公司名与版权信息
    /// </summary>
    public class AgencyFlashFm : Form
    {
        internal Label ProductLab;
        internal Label CompanyLab;

        public AgencyFlashFm()
        {
            InitializeComponent();
            var info = VCClientAppCommon.AgencyInfo;
            // Without agency info the labels keep the empty text set by InitializeComponent.
            if (info == null) return;
            ProductLab.Text = info.ProductName;
            CompanyLab.Text = info.CompanyName + "\r\n" + info.ProductCopyrightInfo;
        }

        private void InitializeComponent()
        {
            this.ProductLab = new Label();
            this.CompanyLab = new Label();
            this.SuspendLayout();
            this.ProductLab.Font = new Font(Control.DefaultFont.FontFamily, 16F, FontStyle.Bold);
            this.ProductLab.Location = new Point(20, 40);
            this.ProductLab.Size = new Size(380, 40);
            this.ProductLab.TextAlign = ContentAlignment.MiddleCenter;
            this.CompanyLab.Location = new Point(20, 120);
            this.CompanyLab.Size = new Size(380, 50);
            this.CompanyLab.TextAlign = ContentAlignment.MiddleCenter;
            this.ClientSize = new Size(420, 200);
            this.Controls.Add(this.ProductLab);
            this.Controls.Add(this.CompanyLab);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "AgencyFlashFm";
            this.ResumeLayout(false);
        }
    }
}
