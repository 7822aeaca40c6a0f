/*
 * Paging bar built from a flow panel of buttons, a page label, a page-number box and a jump
 * button. Every navigation goes through GoPage, which clamps the target, sets PageIndex and raises
 * OnPageChanged. DrawControl takes the record count, stores it, pulls PageIndex back if it lies
 * past the last page, and updates the buttons and labels.
 */
using System;
using System.Windows.Forms;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 翻页条：首页、上一页、下一页、末页与跳页。PageIndex 从 0 起；用户翻页后触发 OnPageChanged，
    /// 查询完成后以记录总数调用 DrawControl 刷新(总数 -1 表示不知道，此时只能逐页向后翻)
    /// </summary>
    public class PagerControl : UserControl
    {
        private Button FirstBtn, PrevBtn, NextBtn, LastBtn, JumpBtn;
        private Label InfoLb;
        private TextBox PageTb;

        public PagerControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, WrapContents = false };
            FirstBtn = NewButton("首页", delegate { GoPage(0); });
            PrevBtn = NewButton("上一页", delegate { GoPage(PageIndex - 1); });
            NextBtn = NewButton("下一页", delegate { GoPage(PageIndex + 1); });
            LastBtn = NewButton("末页", delegate { GoPage(PageCount - 1); });
            InfoLb = new Label() { AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(8, 0, 8, 0) };
            PageTb = new TextBox() { Width = 50 };
            JumpBtn = NewButton("Go", JumpBtn_Click);
            panel.Controls.AddRange(new Control[] { FirstBtn, PrevBtn, NextBtn, LastBtn, InfoLb, PageTb, JumpBtn });
            Controls.Add(panel);
            // PageSize defaults to 100. Drawing with 0 records shows page 1 of 1 with every button
            // disabled.
            PageSize = 100;
            DrawControl(0);
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button btn = new Button() { Text = text, AutoSize = true };
            btn.Click += click;
            return btn;
        }

        public event EventHandler OnPageChanged;

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int RecordCount { get; set; }

        public string JumpText
        {
            get { return JumpBtn.Text; }
            set { JumpBtn.Text = value; }
        }

        /// <summary>
        /// 总页数，至少 1；总数不知道时为 -1
        /// </summary>
        private int PageCount
        {
            // Ceiling division with PageSize floored at 1. For example, 250 records at 100 per
            // page gives (250 + 99) / 100 = 3, and 0 records still gives 1.
            get { return RecordCount < 0 ? -1 : Math.Max(1, (RecordCount + Math.Max(PageSize, 1) - 1) / Math.Max(PageSize, 1)); }
        }

        public void DrawControl(int recordCount)
        {
            RecordCount = recordCount;
            // 总数变少使页号越过末页时回到末页，由 OnPageChanged 重新查询
            if (RecordCount >= 0 && PageIndex > PageCount - 1)
                GoPage(PageCount - 1);
            // With an unknown total, Next stays enabled and Last is disabled, since there is no
            // known last page.
            bool hasNext = RecordCount < 0 || PageIndex < PageCount - 1;
            FirstBtn.Enabled = PrevBtn.Enabled = PageIndex > 0;
            NextBtn.Enabled = hasNext;
            LastBtn.Enabled = hasNext && RecordCount >= 0;
            InfoLb.Text = RecordCount < 0
                ? "第 " + (PageIndex + 1) + " 页"
                : "第 " + (PageIndex + 1) + "/" + PageCount + " 页 共 " + RecordCount + " 条";
            PageTb.Text = (PageIndex + 1).ToString();
        }

        private void GoPage(int pageIndex)
        {
            if (pageIndex < 0) pageIndex = 0;
            // PageCount is -1 when the total is unknown, so only the lower bound applies then.
            if (PageCount > 0 && pageIndex > PageCount - 1) pageIndex = PageCount - 1;
            PageIndex = pageIndex;
            if (OnPageChanged != null) OnPageChanged(this, EventArgs.Empty);
        }

        private void JumpBtn_Click(object sender, EventArgs e)
        {
            // The box holds a 1-based page number. Unreadable text falls back to the current page,
            // so the jump raises OnPageChanged again for that same page.
            GoPage(PageTb.Text.TryToInt32(PageIndex + 1) - 1);
        }
    }
}
