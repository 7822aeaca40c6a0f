/*
 * Windows Forms test bench for a pinyin code table. The user picks a table file and one of two
 * mapper implementations, and LoadMapper builds that mapper. Text typed into the two input boxes
 * is then looked up live: characters to their readings, and a reading to its characters. Mapper is
 * the shared state; while it is null, both result boxes are cleared.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TorsaRen.Hzpy
{
    /// <summary>
    /// 拼音码表测试：选择码表文件与映射实现，汉字查拼音、拼音查汉字
    /// </summary>
    public class TestForm : Form
    {
        internal TextBox CodeFileTb;
        internal ComboBox MapperCb;
        internal TextBox HzTb;
        internal TextBox PyTb;
        internal TextBox HzResultTb;
        internal TextBox PyResultTb;
        internal Label StateLab;
        IHzPyMapper Mapper;

        /// <summary>
        /// 随程序发布的码表文件(在程序目录下)
        /// </summary>
        public const string CodeFileName = "HzPyCode.txt";

        public TestForm()
        {
            InitializeComponent();
            CodeFileTb.Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CodeFileName);
            // Index 0 selects HzPyMapperImpl. The mapper itself is first built in OnLoad, not
            // here.
            MapperCb.SelectedIndex = 0;
        }

        void InitializeComponent()
        {
            this.Text = "拼音码表测试";
            this.ClientSize = new System.Drawing.Size(520, 300);
            CodeFileTb = new TextBox() { Left = 90, Top = 12, Width = 330 };
            var browseBtn = new Button() { Text = "...", Left = 426, Top = 11, Width = 30 };
            browseBtn.Click += BrowseBtn_Click;
            MapperCb = new ComboBox() { Left = 90, Top = 42, Width = 250, DropDownStyle = ComboBoxStyle.DropDownList };
            MapperCb.Items.AddRange(new object[] { "HzPyMapperImpl", "HzPyMapperImpl_Dictionary" });
            var loadBtn = new Button() { Text = "加载", Left = 346, Top = 41, Width = 75 };
            loadBtn.Click += (s, e) => LoadMapper();
            HzTb = new TextBox() { Left = 90, Top = 82, Width = 200 };
            HzTb.TextChanged += (s, e) => ShowPy();
            HzResultTb = new TextBox() { Left = 90, Top = 110, Width = 400, Height = 60, Multiline = true, ReadOnly = true };
            PyTb = new TextBox() { Left = 90, Top = 180, Width = 200 };
            PyTb.TextChanged += (s, e) => ShowHz();
            PyResultTb = new TextBox() { Left = 90, Top = 208, Width = 400, ReadOnly = true };
            StateLab = new Label() { Left = 12, Top = 250, Width = 480 };
            this.Controls.AddRange(new Control[] {
                new Label() { Text = "码表文件", Left = 12, Top = 15, Width = 75 }, CodeFileTb, browseBtn,
                new Label() { Text = "映射实现", Left = 12, Top = 45, Width = 75 }, MapperCb, loadBtn,
                new Label() { Text = "汉字", Left = 12, Top = 85, Width = 75 }, HzTb, HzResultTb,
                new Label() { Text = "拼音", Left = 12, Top = 183, Width = 75 }, PyTb, PyResultTb, StateLab });
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog() { FileName = CodeFileTb.Text })
                if (dlg.ShowDialog(this) == DialogResult.OK) CodeFileTb.Text = dlg.FileName;
        }

        internal void LoadMapper()
        {
            try
            {
                // Index 1 picks the dictionary-based mapper and any other index picks the plain
                // one. A constructor exception leaves Mapper null and shows its message in the
                // status label.
                if (MapperCb.SelectedIndex == 1) Mapper = new HzPyMapperImpl_Dictionary(CodeFileTb.Text);
                else Mapper = new HzPyMapperImpl(CodeFileTb.Text);
                StateLab.Text = "已加载: " + MapperCb.Text;
            }
            catch (Exception ex)
            {
                Mapper = null;
                StateLab.Text = "加载失败: " + ex.Message;
            }
            // Both views are refreshed so they show results from the newly loaded mapper, or are
            // cleared after a failure.
            ShowPy();
            ShowHz();
        }

        /// <summary>
        /// 逐字显示读音；不认识的字标出
        /// </summary>
        void ShowPy()
        {
            if (Mapper == null) { HzResultTb.Text = ""; return; }
            var sb = new StringBuilder();
            foreach (var hz in HzTb.Text)
            {
                // Characters that IsHz rejects are listed as unknown without calling GetPy.
                if (Mapper.IsHz(hz)) sb.Append(hz).Append(": ").Append(string.Join(" ", Mapper.GetPy(hz))).Append("\r\n");
                else sb.Append(hz).Append(": (未知)\r\n");
            }
            HzResultTb.Text = sb.ToString();
        }

        void ShowHz()
        {
            if (Mapper == null) { PyResultTb.Text = ""; return; }
            // Blank or whitespace-only input skips the lookup. Otherwise the trimmed reading goes
            // to GetHz, and a null result shows nothing.
            var hzList = string.IsNullOrEmpty(PyTb.Text.Trim()) ? null : Mapper.GetHz(PyTb.Text.Trim());
            PyResultTb.Text = hzList == null ? "" : new string(new System.Collections.Generic.List<char>(hzList).ToArray());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadMapper();
        }
    }
}
