using System.Windows.Forms;

namespace Evrinia.K12Ssm.ClientCommon
{
    /// <summary>
    /// 由宿主提供的窗体创建方法（启动画面、关于窗口）
    /// </summary>
    public delegate Form DlgGetForm();
}
