/*
 * A Button subclass that paints its own face instead of using the system look. The constructor
 * turns on user painting and hooks four mouse events, whose handlers set or clear two flags and,
 * except on mouse down, repaint at once. OnPaint clears the area with the parent's back color and
 * then picks one drawing routine in a fixed order: disabled, pressed, hovered, focused, normal.
 * Each routine calls drawborder with a state code from 1 to 5 and paintback with a fill color.
 * writetext then centers the caption on top, using textcolor, whose setter invalidates the
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaRen.Develop.CtlExtend
{
	/// <summary>
	/// 内部设计状态需要显示，但外部不需要toolbox选中，
	/// 总结：手动创建组件时为：[ToolboxItem(false)]，作为基类一定要手动创建
	/// </summary>
	[ToolboxItem(false)]
	public class WinxpButton : Button
	{
		#region " 代码区 "
		/// <summary>
		/// Set on mouse down and cleared on mouse up; in OnPaint it outranks hover and focus.
		/// </summary>
		private bool my_mousedown;
		/// <summary>
		/// True between MouseEnter and MouseLeave, so the yellow hover ring shows only while the
		/// cursor is over the button.
		/// </summary>
		private bool my_mousehover;
		/// <summary>
		/// 构造函数
		/// </summary>
		public WinxpButton()
		{
			InitializeComponent();
			// With UserPaint on, the OnPaint override below draws the whole face.
			SetStyle(ControlStyles.UserPaint, true); // 由控件自行绘制
			this.MouseDown += new MouseEventHandler(my_onmousedown);
			this.MouseUp += new MouseEventHandler(my_onmouseup);
			this.MouseEnter += new EventHandler(my_onmouseenter);
			this.MouseLeave += new EventHandler(my_onmouseleave);
			// Default size 75 by 23, the size the worked numbers in the drawing methods use.
			this.Height = 23;
			this.Width = 75;
		}


		#region " 属性区 "
		/// <summary>
		/// 获取设置按钮标签上文字的颜色
		/// </summary>
		[Description("字体颜色。")]
		public Color textcolor
		{
			get { return m_textcolor; }
			set
			{
				m_textcolor = value;
				// Invalidate makes the new text color show without waiting for a state change to
				// trigger a repaint.
				Invalidate();
			}
		}
		#endregion


		#region " 类中私有事件处理区 "
		/// <summary>
		/// 描画按钮，根据按钮状态的不同来描画出来
		/// </summary>
		/// <param name="e"></param>
		/// <remarks></remarks>
		protected override void OnPaint(PaintEventArgs e)
		{

			// The outer outline leaves the corner pixels undrawn, so this fill lets the parent's
			// color show through there.
			e.Graphics.FillRectangle(new SolidBrush(Parent.BackColor), e.ClipRectangle); // 指定设置背景颜色的指向

			// The first true test wins. A button that is pressed while also hovered and focused
			// draws as pressed, and a disabled button ignores all mouse state.
			if (!this.Enabled)
				drawdisablebutton(e.Graphics);
			else
				if (my_mousedown)
					drawmousedownbutton(e.Graphics);
				else
					if (my_mousehover)
						drawmousehoverbutton(e.Graphics);
					else
						if (this.Focused)
							drawcontainfocusbutton(e.Graphics);
						else
							drawnormalbutton(e.Graphics);

			// The caption is drawn last so that it lies over the border and the fill.
			writetext(e.Graphics);
		}

		/// <summary>
		/// 访问按纽后的公共事件处理区
		/// </summary>
		/// <remarks></remarks>
		private void my_onmousedown(object sender, MouseEventArgs e)
		{
			// Only the flag is set in this handler; no repaint is requested here.
			my_mousedown = true;
		}
		/// <summary>
		/// 访问按纽后的公共事件处理区
		/// </summary>
		/// <remarks></remarks>
		private void my_onmouseup(object sender, MouseEventArgs e)
		{
			my_mousedown = false;
			// Draws straight away on a Graphics from CreateGraphics covering the whole client
			// area, instead of waiting for a queued paint.
			PaintEventArgs e1 = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
			OnPaint(e1);
		}
		/// <summary>
		/// 访问按纽后的公共事件处理区
		/// </summary>
		/// <remarks></remarks>
		private void my_onmouseenter(object sender, EventArgs e)
		{
			my_mousehover = true;
			PaintEventArgs e1 = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
			OnPaint(e1);
		}
		/// <summary>
		/// 访问按纽后的公共事件处理区
		/// </summary>
		/// <remarks></remarks>
		private void my_onmouseleave(object sender, EventArgs e)
		{
			my_mousehover = false;
			PaintEventArgs e1 = new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle);
			OnPaint(e1);
		}
		#endregion


		/// <summary>
		/// 画按纽周边边框
		/// </summary>
		/// <param name="g"></param>
		/// <param name="state">状态</param>
		private void drawborder(Graphics g, int state)
		{
			// Draws two rings. First a 2-pixel inner ring whose color depends on state: 1 normal,
			// 2 hover, 3 pressed, 4 disabled, 5 focus. Then a 1-pixel outer outline with beveled
			// corners. Any other state value skips the inner ring.
			Pen p;
			// 内边框颜色随状态变化
			if (state == 1)
			{
				//正常状态啊
				p = new Pen(SystemColors.ControlLightLight, 2);
				// At the default 75 by 23 the ring runs along x=1 (y 1 to 21), y=1 (x 1 to 73),
				// x=74 (y 2 to 21) and y=22 (x 2 to 73).
				g.DrawLine(p, 1, 1, 1, this.Height - 2);
				g.DrawLine(p, 1, 1, this.Width - 2, 1);
				g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 2);
				g.DrawLine(p, 2, this.Height - 1, this.Width - 2, this.Height - 1);
			}
			else
				if (state == 2)
				{
					//光标坐标在按钮上
					p = new Pen(Color.Yellow, 2);
					g.DrawLine(p, 1, 1, 1, this.Height - 2);
					g.DrawLine(p, 1, 1, this.Width - 2, 1);
					g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 2);
					g.DrawLine(p, 2, this.Height - 1, this.Width - 2, this.Height - 1);
				}
				else
					if (state == 3)
					{
						//按钮被按下
						p = new Pen(SystemColors.ControlDark, 2);
						g.DrawLine(p, 1, 1, 1, this.Height - 2);
						g.DrawLine(p, 1, 1, this.Width - 2, 1);
						g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 2);
						g.DrawLine(p, 2, this.Height - 1, this.Width - 2, this.Height - 1);
					}
					else
						if (state == 4)
						{
							//按钮处于不可用状态
							p = new Pen(SystemColors.ControlLight, 2);
							g.DrawLine(p, 1, 1, 1, this.Height - 2);
							g.DrawLine(p, 1, 1, this.Width - 2, 1);
							g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 2);
							g.DrawLine(p, 2, this.Height - 1, this.Width - 2, this.Height - 1);
						}
						else
							if (state == 5)
							{
								//当前按钮获得焦点
								p = new Pen(Color.SkyBlue, 2);
								g.DrawLine(p, 1, 1, 1, this.Height - 2);
								g.DrawLine(p, 1, 1, this.Width - 2, 1);
								g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 2);
								g.DrawLine(p, 2, this.Height - 1, this.Width - 2, this.Height - 1);
							}

			// 描画按钮外边框
			if (state == 4)
			{
				// The disabled state uses a fixed gray outline; every other state uses black.
				p = new Pen(Color.FromArgb(161, 161, 146), 1);
				// Each straight edge stops two pixels short of its corners, for example the left
				// edge runs from y=2 to Height-3.
				g.DrawLine(p, 0, 2, 0, this.Height - 3);
				g.DrawLine(p, 2, 0, this.Width - 3, 0);
				g.DrawLine(p, this.Width - 1, 2, this.Width - 1, this.Height - 3);
				g.DrawLine(p, 2, this.Height - 1, this.Width - 3, this.Height - 1);

				// These four short diagonals, such as (0,2) to (2,0), join the edges and cut each
				// corner at 45 degrees.
				g.DrawLine(p, 0, 2, 2, 0);
				g.DrawLine(p, 0, this.Height - 3, 2, this.Height - 1);
				g.DrawLine(p, this.Width - 3, 0, this.Width - 1, 2);
				g.DrawLine(p, this.Width - 3, this.Height - 1, this.Width - 1, this.Height - 3);
			}
			else
			{
				// Same outline geometry as the disabled branch, in black.
				g.DrawLine(Pens.Black, 0, 2, 0, this.Height - 3);
				g.DrawLine(Pens.Black, 2, 0, this.Width - 3, 0);
				g.DrawLine(Pens.Black, this.Width - 1, 2, this.Width - 1, this.Height - 3);
				g.DrawLine(Pens.Black, 2, this.Height - 1, this.Width - 3, this.Height - 1);

				g.DrawLine(Pens.Black, 0, 2, 2, 0);
				g.DrawLine(Pens.Black, 0, this.Height - 3, 2, this.Height - 1);
				g.DrawLine(Pens.Black, this.Width - 3, 0, this.Width - 1, 2);
				g.DrawLine(Pens.Black, this.Width - 3, this.Height - 1, this.Width - 1, this.Height - 3);
			}
		}
		/// <summary>
		/// 正常状态
		/// </summary>
		/// <param name="g"></param>
		private void drawnormalbutton(Graphics g)
		{
			drawborder(g, 1);
			paintback(g, SystemColors.ControlLightLight);
		}
		/// <summary>
		/// 鼠标定位到按钮上的状态
		/// </summary>
		private void drawmousehoverbutton(Graphics g)
		{
			drawborder(g, 2);
			paintback(g, SystemColors.ControlLightLight);
		}
		/// <summary>
		/// 按下按钮
		/// </summary>
		/// <param name="g"></param>
		private void drawmousedownbutton(Graphics g)
		{
			drawborder(g, 3);
			paintback(g, SystemColors.ControlLight);
		}
		/// <summary>
		/// 按钮处于不可用状态
		/// </summary>
		/// <param name="g"></param>
		private void drawdisablebutton(Graphics g)
		{
			drawborder(g, 4);
			paintback(g, SystemColors.ControlLight);
		}
		/// <summary>
		/// 获得焦点状态
		/// </summary>
		private void drawcontainfocusbutton(Graphics g)
		{
			drawborder(g, 5);
			paintback(g, SystemColors.ControlLightLight);
		}
		/// <summary>
		/// 填充按钮背景
		/// </summary>
		/// <param name="g"></param>
		/// <param name="c"></param>
		private void paintback(Graphics g, Color c)
		{
			// Fills the area inside the rings, inset 3 pixels on every side. At 75 by 23 this is a
			// 69 by 17 rectangle at (3,3).
			g.FillRectangle(new SolidBrush(c), 3, 3, this.Width - 6, this.Height - 6);
		}
		/// <summary>
		/// 让按钮的标题跟着按钮的状态而变
		/// </summary>
		/// <param name="g"></param>
		private void writetext(Graphics g)
		{
			// The measured float size is converted with ToSize, which drops the fractional part.
			Size strsize = g.MeasureString(this.Text, this.Font).ToSize();

			// Integer centering: for a 75-pixel width and a 30-pixel-wide caption, x = 45 / 2 =
			// 22. For height 23 and text height 12, y = 5.
			int x = (this.Width - strsize.Width) / 2;
			int y = (this.Height - strsize.Height) / 2;

			// When enabled, the caption is drawn in black and then again at the same spot in
			// m_textcolor, so the chosen color ends up on top. When disabled, it is drawn once in
			// gray.
			if (this.Enabled)
			{
				g.DrawString(this.Text, this.Font, Brushes.Black, x, y);
				System.Drawing.SolidBrush b = new SolidBrush(m_textcolor);
				g.DrawString(this.Text, this.Font, b, x, y);
			}
			else
				g.DrawString(this.Text, this.Font, Brushes.Gray, x, y);
		}
		#endregion

		#region 设计器自动生成
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not from the finalizer path.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private System.ComponentModel.IContainer components = null;
		#endregion


		/// <summary>
		/// Starts as black, so the two enabled DrawString passes look the same until textcolor is
		/// changed.
		/// </summary>
		private System.Drawing.Color m_textcolor = System.Drawing.Color.Black;
	}
}
