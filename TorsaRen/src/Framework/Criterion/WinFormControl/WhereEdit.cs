/*
 * A query panel that hosts criterion controls and a tool strip. The Where property collects a
 * WhereList from the child controls plus a row limit, and the query button passes it to the Query
 * event while the panel is disabled. Saved conditions come from an IWhereRem store under a
 * per-control key. The condition combo box lists them, and selecting one copies its nodes into
 * matching child controls through SetValue. The buttons save, remove or mark the default
 * condition. Assigning WhereRem loads the list, selects the default entry and posts a private
 * message that moves focus to the first enabled string criterion. Double-clicking the strip
 * toggles between full and collapsed height.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Threading;

using TorsaRen;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Extend.WinFormEx;

namespace TorsaRen.Framework.Criterion.WinFormControl
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    [ToolboxItem(typeof(System.Drawing.Design.ToolboxItem))]
    [DefaultEvent("Query")]
    public partial class WhereEdit : UserControl
    {
        /// <summary>
        /// Starting value for each new panel's QuerySleep, in milliseconds.
        /// </summary>
        static public int DefaultQuerySleep = 500;

        /// <summary>
        /// Minimum time in milliseconds the panel stays disabled for one query; 0 or less turns the
        /// wait off.
        /// </summary>
        [Description("查询时延时")]
        public int QuerySleep { get; set; }

        public WhereEdit()
        {
            this.QuerySleep = DefaultQuerySleep;
            InitializeComponent();
        }

        public event EventHandler<WhereEventArgs> Query;


        /// <summary>
        /// Base row count for the limit list; 0 or less puts the no-limit entry first and doubles
        /// from 50 instead.
        /// </summary>
        [Description("默认返回数据行")]
        public int DefaultResults { get; set; }

        /// <summary>
        /// When set, query exceptions are passed here instead of being shown in a message box.
        /// </summary>
        public event EventHandler<QueryExceptionEventArgs> QueryExceptionHandler;

        private IWhereRem rem;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWhereRem WhereRem
        {
            get
            {
                return rem;
            }
            set
            {
                // Reassigning the same store does nothing, so the list and the selection are not
                // reset.
                if (rem == value) return;
                rem = value;
                InitWhereCb();
                // Reading Handle creates the window if needed. The message is posted, not sent, so
                // focus moves after the default condition selected above has already been applied.
                if (WhereCb.SelectedItem != null) this.Handle.PostMessage(cWhereAtomSetFocus, IntPtr.Zero, IntPtr.Zero);
                SetControlEnabled();
            }
        }

        private void SetControlEnabled()
        {
            WhereCb.Enabled = rem != null;
            WhereLabel.Enabled = WhereCb.Enabled;
            SaveTs.Enabled = WhereCb.Enabled;
            // Remove and Default both need a selected saved condition as well as a store.
            DeleteTs.Enabled = SaveTs.Enabled && WhereCb.SelectedItem != null;
            DefaultTs.Enabled = SaveTs.Enabled && WhereCb.SelectedItem != null;
        }

        private string key;
        private string Key
        {
            get
            {
                // Computed once from this control and cached; saved conditions are listed, saved,
                // removed and defaulted under this key.
                if (String.IsNullOrEmpty(key)) key = ControlRem.GetControlHashCode(this);
                return key;
            }
        }

        /// <summary>
        /// Lets the first Load record the full height and the tab order only once.
        /// </summary>
        private bool IsReload = false;

        const int cWhereAtomSetFocus = 0x658;

        int HeightRem;
        private void WherePanelUc_Load(object sender, EventArgs e)
        {
            if (!IsReload)
            {
                // Full height kept so the double-click toggle can return to it.
                HeightRem = this.Height;
                SetTabIndex();
                IsReload = true;
            }
            DataCountTs.Text = "";

            // The list is rebuilt on every Load; the previous index is restored, else the selected
            // saved condition's index, or the first entry when there was none.
            int _maxResultCountItemIdx = MaxResultCountCb.SelectedIndex;
            MaxResultCountCb.Items.Clear();
            if (DefaultResults > 0)
                MaxResultCountCb.Items.Add(DefaultResults.ToUniform_LFill(8, ' '));
            else
                MaxResultCountCb.Items.Add("不限数量");

            // Example: DefaultResults 100 gives 100, 200, 400, 800, 1600, 3200 and then the
            // no-limit entry (7 items); 0 gives the no-limit entry, then 100 up to 1600 (6 items).
            int _tmpResults = DefaultResults > 0 ?  DefaultResults : 50;
            for (int _i = 0; _i < 5; _i++)
            {
                _tmpResults = _tmpResults * 2;
                MaxResultCountCb.Items.Add(
                    _tmpResults.ToUniform_LFill(8,' ')
                    );
            }

            if (DefaultResults > 0)
                MaxResultCountCb.Items.Add("不限数量");

            if (_maxResultCountItemIdx == -1 && WhereCb.SelectedItem is WhereRemItem)
                _maxResultCountItemIdx = (WhereCb.SelectedItem as WhereRemItem).MaxResultIdx;
            // An index out of range, such as a saved 6 when only 6 items exist, falls back to 0.
            MaxResultCountCb.SelectedIndex = _maxResultCountItemIdx < 0 || _maxResultCountItemIdx >= MaxResultCountCb.Items.Count ? 0 : _maxResultCountItemIdx;

            SetControlEnabled();
        }       

        protected override void WndProc(ref Message m)
        {
            // The posted focus message is handled here and not passed on to the base procedure.
            if (m.Msg == cWhereAtomSetFocus)
                SetDefaultFocus();            
            else
                base.WndProc(ref m);
        }
        
        private void SetDefaultFocus()
        {
            SortedDictionary<long, WhereCtlString> playlistControls = new SortedDictionary<long, WhereCtlString>();
            foreach (Control _ctl in this.Controls)
                if (_ctl is WhereCtlString) playlistControls.Add(_ctl.Left * 32767 + _ctl.Top, _ctl as WhereCtlString);
            // Only the first string criterion in that order whose Value is enabled gets focus.
            foreach (WhereCtlString _ctl in playlistControls.Values)
                if (_ctl.Value.Enabled)
                {
                    _ctl.SetFocus();
                    break;
                }
        }

        private void SetTabIndex()
        {
            SortedDictionary<long, Control> playlistControls = new SortedDictionary<long, Control>();

            // Only tab stops are numbered, from 0, column by column from the left and top to
            // bottom within a column.
            foreach (Control _ctl in this.Controls)
                if (_ctl.TabStop)
                    playlistControls.Add(_ctl.Left * 32767 + _ctl.Top, _ctl);

            int tabIdx = 0;
            foreach (Control _ctl in playlistControls.Values)
            {
                _ctl.TabIndex = tabIdx;
                tabIdx++;
            }
        }


        /// <summary>
        /// 初始化查询条件集合
        /// </summary>
        private void InitWhereCb()
        {
            WhereCb.Items.Clear();
            if (rem == null)
            {
                WhereCb.Items.Clear();
                return;
            }

            // Items come from the store for this control's key; null or an empty list leaves the
            // box empty.
            IList<WhereRemItem> _rems = rem.ListWhereRemItems(Key);
            if (_rems == null || _rems.Count == 0) return;

            // Unnamed items are renamed in place with a fixed prefix plus their index; for
            // example, index 2 gets the suffix 2.
            for (int _i = 0; _i < _rems.Count; _i++)
                if (String.IsNullOrEmpty(_rems[_i].Name)) _rems[_i].Name = "条件" + _i.ToString();
            WhereCb.Items.AddRange(_rems.ToArray());

            foreach (WhereRemItem _rem in _rems)
                if (_rem.IsDefault)
                {
                    // Selecting raises SelectedIndexChanged, which loads this default condition
                    // into the child controls.
                    WhereCb.SelectedItem = _rem;
                    break;
                }
        }


        public WhereList Where
        {
            get
            {
                // WhereListApply gathers the conditions from the child controls; only the row
                // limit is added here.
                WhereList _values = WhereListApply.GetWhereList(this);

                string _maxResultCountItem = MaxResultCountCb.SelectedItem == null ? null : MaxResultCountCb.SelectedItem.ToString(); 

                // The selected text is trimmed and converted with 0 passed as the fallback; with
                // no selection the string is null.
                _values.MaxResults = _maxResultCountItem.SafeTrim().TryToInt32(0);
                return _values;
            }
        }

        public void DoQuery()
        {
            QueryTs_Click(this, null);
        }

        private void QueryTs_Click(object sender, EventArgs e)
        {
            if (Query == null) return;
            WhereEventArgs _wagt = new WhereEventArgs();
            // RecordCount -1 means the handler reported no count, which leaves the count label
            // empty.
            _wagt.Value = Where;

            _wagt.RecordCount = -1;

            // Disabled for the handler and the wait, and re-enabled in finally even if the
            // exception handler itself throws.
            this.Enabled = false;
            try
            {
                try
                {
                    System.DateTime _BeginTime = System.DateTime.Now;

                    Query(this, _wagt);

                    if (QuerySleep > 0)
                    {
                        TimeSpan _RunTimeSpan = System.DateTime.Now - _BeginTime;
                        // Example: with QuerySleep 500, a query that takes 120 ms sleeps another
                        // 380 ms on the calling thread.
                        if (_RunTimeSpan.TotalMilliseconds < QuerySleep) Thread.Sleep(QuerySleep - (int)_RunTimeSpan.TotalMilliseconds);
                    }

                    DataCountTs.Text = _wagt.RecordCount >= 0 ? "数据: " + _wagt.RecordCount.ToString() : "";
                }
                catch (Exception _err)
                {
                    if (this.QueryExceptionHandler == null)
                        ExUI.ShowErrInfo("查询操作失败，信息：" + _err.Message);
                    else
                    {
                        QueryExceptionEventArgs _QueryerrArgs = new QueryExceptionEventArgs();
                        _QueryerrArgs.Value = _err;
                        this.QueryExceptionHandler(this, _QueryerrArgs);
                    }
                }
            }
            finally
            {
                this.Enabled = true;
            }
        }

        private void SaveTs_Click(object sender, EventArgs e)
        {
            // The selected condition's name is offered as the default; with none, a placeholder
            // name is offered.
            string _Name = WhereCb.SelectedItem == null ? "新条件" : (WhereCb.SelectedItem as WhereRemItem).Name;

            _Name = InputStringFm.GetInputString("条件名称", _Name);
            // An empty input cancels the save.
            if (String.IsNullOrEmpty(_Name)) return;
            _Name = _Name.SafeTrim();

            WhereRemItem _rem = null;
            // A saved condition with the same name is overwritten in place rather than added
            // twice.
            foreach (WhereRemItem _temp in WhereCb.Items)
                if (_temp.Name == _Name)
                {
                    _rem = _temp;
                    break;
                }
            if (_rem == null) _rem = new WhereRemItem();
            _rem.Name = _Name;
            _rem.Key = Key;

            // Stores the limit as an index into the list, which SetValue and Load restore only
            // while it is in range.
            _rem.MaxResultIdx = MaxResultCountCb.SelectedIndex;
            _rem.Where = WhereListApply.GetRemWhereList(this);

            if (BeforeSaveRemWhere != null)
            {
                WhereEventArgs args = new WhereEventArgs();
                args.Value = _rem.Where;
                // Handlers see the node list that is about to be saved before it goes to the
                // store.
                this.BeforeSaveRemWhere(this, args);
            }
            KeyText<bool> _result = this.WhereRem.Save(_rem);
            // On failure the message is shown and the combo box is left unchanged.
            if (!_result.Key)
            {
                ExUI.ShowErrInfo("保存查询条件失败，信息：" + _result.Text);
                return;
            }

            if (WhereCb.Items.IndexOf(_rem) < 0) WhereCb.Items.Add(_rem);
            // The handler is detached so that selecting the saved item does not run SetValue and
            // rewrite the child controls from what was just stored.
            WhereCb.SelectedIndexChanged -= WhereCb_SelectedIndexChanged;
            WhereCb.SelectedItem = _rem;
            WhereCb.SelectedIndexChanged += WhereCb_SelectedIndexChanged;
            SetControlEnabled();
        }

        private void DeleteTs_Click(object sender, EventArgs e)
        {
            WhereRemItem _rem = WhereCb.SelectedItem as WhereRemItem;
            this.WhereRem.Delete(Key, _rem.Name);
            WhereCb.Items.Remove(_rem);
            SetControlEnabled();
        }

        private void WhereCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected saved condition, or null, drives SetValue; null clears every criterion
            // control.
            WhereRemItem _values = WhereCb.SelectedItem == null ? null : WhereCb.SelectedItem as WhereRemItem;
            SetValue(_values);
            SetControlEnabled();
        }

        private void DefaultTs_Click(object sender, EventArgs e)
        {
            WhereRemItem _rem = WhereCb.SelectedItem as WhereRemItem; 
            // Only marks the default in the store; the combo box selection stays as it is.
            KeyText<bool> _result = this.WhereRem.SetDefault(Key, _rem.Name);
            if(_result.Key)
            {
                ExUI.ShowInfo("条件<" + _rem.Name + ">已设置为缺省条件，此窗口下次打开将自动装载此查询条件");
            }
            else
            {
                ExUI.ShowErrInfo("设置缺省查询条件失败，信息：" + _result.Text);
            }
        }

        public event EventHandler<WhereEventArgs> BeforeSaveRemWhere;

        public event EventHandler<WhereEventArgs> AfterLoadRemWhere;
        
        private void SetValue(WhereRemItem values)
        {
            if(values == null)
            {
                // With no condition selected, handlers get an empty WhereList and every criterion
                // control is cleared.
                if (AfterLoadRemWhere != null)
                {
                    WhereEventArgs args = new WhereEventArgs();
                    args.Value = new WhereList();
                    this.AfterLoadRemWhere(this, args);
                }

                foreach (Control _ctl in this.Controls)
                    if (_ctl is IWhereControl) (_ctl as IWhereControl).Value = null;
                return;
            }

            if (AfterLoadRemWhere != null)
            {
                WhereEventArgs args = new WhereEventArgs();
                args.Value = values.Where;
                // Raised before any node is copied, with the saved list itself as its value.
                this.AfterLoadRemWhere(this, args);
            }

            // A saved index out of range, including -1, leaves the row limit as it is.
            if (values.MaxResultIdx >= 0 && values.MaxResultIdx < MaxResultCountCb.Items.Count)
                MaxResultCountCb.SelectedIndex = values.MaxResultIdx;

            foreach (Control _ctl in this.Controls)
                if (_ctl is IWhereControl)
                {
                    IWhereControl _newCtl = _ctl as IWhereControl;
                    // The control's current node supplies its node type and Bind, which together
                    // identify the matching saved node.
                    IWhereNode _atom = _newCtl.Value;
                    if (_atom == null || String.IsNullOrEmpty(_atom.Bind)) {
                        continue;
                    }                    
                    // Cleared first, so a control with no saved node of its type and Bind ends up
                    // empty.
                    _newCtl.Value = null;
                    foreach (IWhereNode _atom2 in values.Where)
                        if (_atom.GetType() == _atom2.GetType() && _atom.Bind == _atom2.Bind)
                        {
                            _newCtl.Value = _atom2;
                            break;
                        }

                }


        }

        private void toolStrip1_DoubleClick(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            // Toggles between the collapsed strip height and the height recorded on the first
            // Load.
            if (this.Height == toolStrip1.Height)
                this.Height = HeightRem;
            else
                this.Height = toolStrip1.Height;
        }
    }
}
