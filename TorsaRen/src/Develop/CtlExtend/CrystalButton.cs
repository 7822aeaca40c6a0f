using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using TorsaRen.Extend;
using System.Drawing.Drawing2D;

namespace TorsaRen.Develop.CtlExtend
{
    /// <summary>
    /// 水晶按钮
    /// </summary>
    [ToolboxItem(false)]
    public class CrystalButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

        }

        private TorsaRen.Extend.ControlEx.MouseActionType mouseAction = TorsaRen.Extend.ControlEx.MouseActionType.None;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CrystalButton()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// 绘制按钮
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //清除区域
            Graphics gp = e.Graphics;
            // The button repaints its whole client area every time, so the corners outside the
            // rounded shape show the system button colour.
            gp.Clear(SystemColors.ButtonFace);
            Color bgColor = BackColor;//将标准的背景色保存在bgColor中 to save the base background color

            // 改变鼠标动作
            int ext     = 8;//8-阴影宽        to decide how much to move the CrystalButton beneath
            int offset  = 0;
            switch (this.mouseAction)
            {
                case TorsaRen.Extend.ControlEx.MouseActionType.Click:
                    ext    = 4 ;
                    offset = 2 ; 
                    bgColor = Color.LightGray;//to darken the color when LMouse button down 按下左键的时候加深颜色
                    break;
                case TorsaRen.Extend.ControlEx.MouseActionType.Hover:
                    bgColor = Color.LightGray;
                    break;
                default:
                    break;
            }

           //画图
            gp.SmoothingMode = SmoothingMode.AntiAlias;
            // Leaves 8 pixels on the right and bottom for the shadow. A 100 by 40 client area idle
            // gives a 92 by 32 face at (0,0); when clicked, a 90 by 30 face at (2,2).
            Rectangle rectButton = new Rectangle(offset, offset, this.ClientSize.Width - 8 - offset, this.ClientSize.Height - 8 - offset);
            
            // A corner value of 20 is passed as the arc's bounding size, so the corners have a 10
            // pixel radius.
            GraphicsPath path = GetGraphicsPath(rectButton, 20);
            // The gradient runs 6 pixels past the face height, so the bottom never quite reaches
            // white.
            LinearGradientBrush fillLinearBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, rectButton.Height+6),bgColor , Color.White);

            Rectangle RDownRect = rectButton;
            RDownRect.Offset(ext, ext);

            GraphicsPath pathDown = GetGraphicsPath(RDownRect, 20);
            // The path gradient goes from black at the centre to the button face colour at the
            // edge, so the shadow fades into the cleared background.
            PathGradientBrush downPathBrush = new PathGradientBrush(pathDown);
            downPathBrush.CenterColor = Color.Black;
            downPathBrush.SurroundColors = new Color[] { SystemColors.ButtonFace };

            //创建顶部透明矩形面板 to create a transparent panel appearing at the upper part in the form
            Rectangle rctTranspTop = rectButton;
            // Insets the highlight 5 pixels on each side, then fixes its height at 15 so it covers
            // only the top of the face.
            rctTranspTop.Inflate(-5, -5); //参数影响第二个矩形的初始坐标和大小 to draw the second rectangle arround the first rectangle with a some distance. 
                                          //The sign "-"  shows the distance. In order to drawing in side, the sign are "-"
            rctTranspTop.Height = 15;     //设置第二个矩形的高度的 Set  the initial height of the rectangle
           
            GraphicsPath pathTop = GetGraphicsPath(rctTranspTop, 20);//创建圆角矩形 Create a rounded rectangle

            //定义顶部透明面板的渐变板刷 Create a brush of gradual changing color for the transparent panel
            LinearGradientBrush topLinearBrush = new LinearGradientBrush(rctTranspTop, Color.FromArgb(255, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical);

            //绘制黑色阴影 draw black shadow
            gp.FillPath(downPathBrush, pathDown);

            //绘制水晶按钮 to show the button
            gp.FillPath(fillLinearBrush, path);

            //绘制透明矩形面板 to show the transparent panel appearing at the upper part in the form
            gp.FillPath(topLinearBrush, pathTop);
            //创建位图 Settle a image not decided yet
            Rectangle rect = new Rectangle(rectButton.Location, rectButton.Size);
            // Off-screen bitmap drawn with the same brushes; it is never shown.
            Bitmap bit = new Bitmap(rect.Width, rect.Height);
            Graphics mp = Graphics.FromImage(bit);

            mp.SmoothingMode = SmoothingMode.AntiAlias;

            mp.FillPath(fillLinearBrush, path);
            mp.FillPath(topLinearBrush, pathTop);

            //定义区域
            Region region = new Region(path);
            region.Union(pathDown);
            this.Region = region;

            //定义字体并写字
            GraphicsPath gPath = new GraphicsPath();
            // Moves the text by the press offset again on top of the face's own offset, so a
            // clicked caption shifts 4 pixels.
            RectangleF tmpRect = path.GetBounds();
            Rectangle rTmp = new Rectangle((int)tmpRect.X + offset, (int)tmpRect.Y + offset, (int)tmpRect.Width, (int)tmpRect.Height);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            // The text is added as a path outline with the font size in the font's own unit, so
            // the caption is drawn as an outline, not filled.
            gPath.AddString(this.Text, this.Font.FontFamily, (int)this.Font.Style, this.Font.Size, rTmp, stringFormat); 

            Pen penForDrawBaseEllipse = new Pen(this.ForeColor, 1.0f);
            gp.DrawPath(penForDrawBaseEllipse, gPath);
            mp.DrawPath(penForDrawBaseEllipse, gPath);
            mp.Dispose();
            bit.Dispose();

        }

        #region 重载按钮的显示 to override the function of draw button 
        //在这里把按钮绘画按照 圆角矩形的原理从新画了一个不同的按钮 To draw the button into a rectangle whose coner are roundness
        private GraphicsPath GetGraphicsPath(Rectangle rc, int r) // the parameter "r" is the radius,the parameter of "rc" is the rectangle of the button 
        {
            //rc是矩形 .r为矩形的倒角
            int x = rc.X;
            int y = rc.Y;
            int width = rc.Width;
            int height = rc.Height;

            GraphicsPath path = new GraphicsPath();
            // The four quarter arcs run clockwise from the top-left corner; CloseFigure then joins
            // them with straight edges.
            path.AddArc(x, y, r, r, 180.00f, 90.00f);//德尔塔角度，看图 180度为左上方角度

            path.AddArc(x + width - r, y, r, r, 270.00f, 90.00f);//270度

            path.AddArc(x + width - r, y + height - r, r, r, 0f, 90f);//0度
            
            path.AddArc(x, y + height - r, r, r, 90.00f, 90.00f);

            path.CloseFigure();
            return path;
        }
        #endregion

    }
}
