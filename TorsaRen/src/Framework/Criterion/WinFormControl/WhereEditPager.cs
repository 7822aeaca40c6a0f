/*
 * A WinForms user control that pairs a toolbar of saved query conditions with a pager and drives
 * the query cycle for the condition controls placed on it. Saved conditions come from an IWhereRem
 * under a per-control key. Choosing one in the combo box pushes its nodes into the child
 * IWhereControl controls and raises AfterLoadRemWhere. The query button and page changes both call
 * DoQuery, which builds a WhereListPager from the pager state and the Where list, raises Query,
 * pads the elapsed time up to QuerySleep, and redraws the pager from the record count the handler
 * set. Assigning WhereRem refills the combo and posts a private window message so that focus moves
 * to the first enabled WhereCtlString once pending messages are handled.
 */
using System;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using System.ComponentModel;

namespace TorsaRen.Framework.Criterion.WinFormControl {
    /// <summary>
    /// 基于查询常用用户条件、分页、事件对本控件的控制统一处理的一个工具单元
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    [DefaultEvent("Query")]
    [System.ComponentModel.ToolboxItem(true)]
    public partial class WhereEditPager : System.Windows.Forms.UserControl {
        /// <summary>
        /// 查询时延时
        /// </summary>
        [Description("查询时延时")]
        public int QuerySleep {
            get;
            set;
        }

        private IWhereRem rem;
        private string key;
        /// <summary>
        /// Guards the one-time setup in the Load handler, so a later Load does not overwrite the
        /// remembered height or renumber tab stops.
        /// </summary>
        private bool IsReload = false;
        // 对本用户控件下的where控件设置焦点的消息编号
        const int cWhereAtomSetFocus = 0x0658;

        /// <summary>
        /// 全局性的默认的执行执行延时
        /// </summary>
        public static int DefaultQuerySleep = 500;

        /// <summary>
        /// 构造方法
        /// </summary>
        public WhereEditPager() {
            // The static default is copied once at construction, so changing DefaultQuerySleep
            // later affects only controls created after the change.
            QuerySleep = DefaultQuerySleep;
            InitializeComponent();
        }

        /// <summary>
        /// Height captured at the first Load; the toolbar double-click restores it after
        /// collapsing.
        /// </summary>
        private int HeightRem;
        /// <summary>
        /// 查询事件
        /// </summary>
        public event EventHandler<WherePagerEventArgs> Query;

        /// <summary>
        /// 查询数据时出现异常的执行事件，一般执行的方法是进行异常记录保存等操作
        /// </summary>
        public event EventHandler<QueryExceptionEventArgs> QueryExceptionHandler;

        /// <summary>
        /// 将条件保存到数据库表中的帮助类(一般情况下使用当前的各种Where条件控件类与一普通窗体直接结合情况下用)
        /// 如果将WhereRem需要使用自已的实现，则需要自已实现IWhereRem接口，具体参考WhereRemDatabase类
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IWhereRem WhereRem {
            get {
                return rem;
            }
            set {
                // Assigning the same instance again does nothing, so the combo is not reloaded.
                if (rem != value) {
                    rem = value;
                    // When InitWhereCb selects a default item, SelectedIndexChanged fires, and
                    // that item's saved nodes are loaded into the condition controls before the
                    // focus message is posted.
                    InitWhereCb();
                    if (WhereCb.SelectedItem != null)
                        ExWinFm.PostMessage(this.Handle, cWhereAtomSetFocus, IntPtr.Zero, IntPtr.Zero);
                    this.SetControlEnabled();
                }
            }
        }

        /// <summary>
        /// 分页控件的每页记录数
        /// </summary>
        public int PageSize {
            get {
                return this.pagerControl1.PageSize;
            }
            set {
                this.pagerControl1.PageSize = value;
            }
        }

        /// <summary>
        /// Without a rem every condition button is disabled. Delete and Default also need a
        /// selected item, which is what lets their handlers cast SelectedItem without a null check.
        /// </summary>
        private void SetControlEnabled() {
            WhereCb.Enabled = rem != null;
            WhereLabel.Enabled = WhereCb.Enabled;
            SaveTs.Enabled = WhereCb.Enabled;
            DeleteTs.Enabled = SaveTs.Enabled && WhereCb.SelectedItem != null;
            DefaultTs.Enabled = SaveTs.Enabled && WhereCb.SelectedItem != null;
        }

        private string Key {
            // Computed on first use and cached, so every load, save, delete and default call for
            // this control uses the same key.
            get {
                if (string.IsNullOrEmpty(key))
                    key = ControlRem.GetControlHashCode(this);
                return key;
            }
        }

        private void WherePanelUc_Load(object sender, EventArgs e) {
            if (!IsReload) {
                HeightRem = this.Height;
                this.SetTabIndex();
                IsReload = true;
            }
            this.SetControlEnabled();
        }

        /// <summary>
        /// The private focus message is consumed here and never passed to the base handler.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // 收到设置焦点消息时将焦点设置到默认的条件控件上
            if (m.Msg == cWhereAtomSetFocus)
                this.SetDefaultFocus();
            else
                base.WndProc(ref m);
        }

        private void SetDefaultFocus() {
            System.Collections.Generic.SortedDictionary<long, WhereCtlString> stds =
                new System.Collections.Generic.SortedDictionary<long, WhereCtlString>();
            // Only direct children are ranked. The key Left*32767+Top orders them by Left first,
            // then Top: (10,5) gives 327675 and sorts before (11,0), which gives 360437. Two
            // WhereCtlString children at the same position would make Add throw on the duplicate
            // key.
            foreach (System.Windows.Forms.Control c in this.Controls)
                if (c is WhereCtlString)
                    stds.Add(c.Left * 32767 + c.Top, c as WhereCtlString);
            // Focuses the first control in that order whose Value is enabled. If none is enabled,
            // focus stays where it was.
            foreach (WhereCtlString value in stds.Values) {
                if (value.Value.Enabled) {
                    value.SetFocus();
                    break;
                }
            }
        }

        /// <summary>
        /// Renumbers the TabIndex of tab-stop children from 0 upward, using the same Left-then-Top
        /// key as SetDefaultFocus, so the same duplicate-position rule applies.
        /// </summary>
        private void SetTabIndex() {
            System.Collections.Generic.SortedDictionary<long, System.Windows.Forms.Control> ss = new System.Collections.Generic.SortedDictionary<long, System.Windows.Forms.Control>();

            int index;
            foreach (System.Windows.Forms.Control c in this.Controls)
                if (c.TabStop)
                    ss.Add(c.Left * 32767 + c.Top, c);

            index = 0;
            foreach (System.Windows.Forms.Control c in ss.Values) {
                c.TabIndex = index;
                index++;
            }
        }

        private void InitWhereCb() {
            WhereCb.Items.Clear();
            if (rem == null) {
                WhereCb.Items.Clear();
            } else {
                System.Collections.Generic.IList<WhereRemItem> items = rem.ListWhereRemItems(this.Key);
                // With no saved items the combo stays empty and nothing is selected.
                if (items == null || items.Count == 0)
                    return;
                // Unnamed items are named after their list position and changed in place, so the
                // third item becomes "条件2".
                for (int i = 0; i < items.Count; i++)
                    if (string.IsNullOrEmpty(items[i].Name))
                        items[i].Name = "条件" + i.ToString();
                WhereCb.Items.AddRange(items.ToArray());
                // Selects the first item flagged IsDefault. Later default flags are ignored.
                foreach (WhereRemItem item in items)
                    if (item.IsDefault) {
                        WhereCb.SelectedItem = item;
                        break;
                    }
            }
        }

        /// <summary>
        /// 查询时的条件设置，换页时使用
        /// </summary>
        public WhereList Where {
            // Rebuilt from the child controls on every read, so each query sees their current
            // values.
            get {
                WhereList where = WhereListApply.GetWhereList(this);
                return where;
            }
        }

        //工具栏上的查询按钮事件
        private void QueryTs_Click(object sender, EventArgs e) {
            this.DoQuery();
        }

        /// <summary>
        /// 执行查询操作
        /// </summary>
        public void DoQuery() {
            // With no subscriber nothing runs, and the pager is not redrawn.
            if (this.Query == null)
                return;
            TorsaRen.Framework.WherePagerEventArgs e = new WherePagerEventArgs();
            e.Value = new TorsaRen.Framework.Criterion.WhereListPager() {
                PageIndex = pagerControl1.PageIndex,
                PageSize = pagerControl1.PageSize
            };
            // Clamps the pager values: an index of -3 becomes 0 and a size of 0 becomes 1.
            e.Value.PageIndex = e.Value.PageIndex < 0 ? 0 : e.Value.PageIndex;
            e.Value.PageSize = e.Value.PageSize < 1 ? 1 : e.Value.PageSize;
            e.Value.WhereValue = this.Where;
            // Sentinel value; the Query handler is expected to set the real count, which
            // DrawControl then receives.
            e.RecordCount = -1;
            // The control is disabled for the whole query and re-enabled in the finally block,
            // even when the handler throws.
            this.Enabled = false;
            try {
                try {
                    DateTime startTime = DateTime.Now;
                    this.Query(this, e);
                    // The wait runs on the calling thread. With QuerySleep 500 and a 120 ms query
                    // it sleeps for 380 ms; a query that takes 600 ms gets no sleep.
                    if (QuerySleep > 0) {//保证查询进度条显示必备的延时
                        TimeSpan diff = DateTime.Now - startTime;
                        if (diff.TotalMilliseconds < QuerySleep)
                            System.Threading.Thread.Sleep(QuerySleep - (int)diff.TotalMilliseconds);
                    }

                    pagerControl1.DrawControl(e.RecordCount);
                } catch (Exception exception) {
                    // Exceptions from the handler or from DrawControl go to QueryExceptionHandler
                    // when one is attached, otherwise to an error box, and are never rethrown.
                    if (this.QueryExceptionHandler == null)
                        TorsaRen.Extend.ExUI.ShowErrInfo("查询操作失败，信息：" + exception.Message);
                    else {
                        QueryExceptionEventArgs e2 = new QueryExceptionEventArgs();
                        e2.Value = exception;
                        QueryExceptionHandler(this, e2);
                    }
                }
            } finally {
                this.Enabled = true;
            }
        }

        private void SaveTs_Click(object sender, EventArgs e) {
            string name = WhereCb.SelectedItem == null ?
                "新条件" :
                (WhereCb.SelectedItem as WhereRemItem).Name;
            // An empty answer cancels the save.
            name = TorsaRen.Extend.ControlEx.InputStringFm.GetInputString("条件名称", name);
            if (string.IsNullOrEmpty(name))
                return;
            name = name.SafeTrim();
            WhereRemItem item = null;
            // Looks for an existing item by exact, case-sensitive name. A match is overwritten in
            // place; otherwise a new item is created.
            foreach (object it in WhereCb.Items) {
                if ((it as WhereRemItem).Name == name) {
                    item = it as WhereRemItem;
                    break;
                }
            }
            if (item == null)
                item = new WhereRemItem();
            item.Name = name;
            item.Key = this.Key;
            item.PageSize = this.pagerControl1.PageSize;
            item.Where = WhereListApply.GetRemWhereList(this);
            // Subscribers receive item.Where itself, so changes they make are saved with it.
            if (this.BeforeSaveRemWhere != null) {
                WhereEventArgs evs = new WhereEventArgs();
                evs.Value = item.Where;
                BeforeSaveRemWhere(this, evs);
            }
            KeyText<bool> result = WhereRem.Save(item);
            if (!result.Key) {
                ExUI.ShowErrInfo("保存查询条件失败，信息：" + result.Text);
            } else {
                // A new item is appended; an overwritten one is already in the list.
                if (WhereCb.Items.IndexOf(item) < 0)
                    WhereCb.Items.Add(item);
                // The handler is detached while the saved item is selected, so SetValue does not
                // push the just-saved values back into the controls.
                WhereCb.SelectedIndexChanged -= new EventHandler(WhereCb_SelectedIndexChanged);
                WhereCb.SelectedItem = item;
                WhereCb.SelectedIndexChanged += new EventHandler(WhereCb_SelectedIndexChanged);
                this.SetControlEnabled();
            }
        }

        private void DeleteTs_Click(object sender, EventArgs e) {
            WhereRemItem item = (WhereCb.SelectedItem as WhereRemItem);
            // The combo entry is removed after Delete returns, whatever the store reports.
            WhereRem.Delete(this.Key, item.Name);
            WhereCb.Items.Remove(item);
            this.SetControlEnabled();
        }

        /// <summary>
        /// Selecting a condition reloads the child controls and refreshes the button states; a null
        /// selection clears them.
        /// </summary>
        private void WhereCb_SelectedIndexChanged(object sender, EventArgs e) {
            WhereRemItem item = WhereCb.SelectedItem == null ? null : WhereCb.SelectedItem as WhereRemItem;
            this.SetValue(item);
            this.SetControlEnabled();
        }

        private void DefaultTs_Click(object sender, EventArgs e) {
            WhereRemItem item = (WhereCb.SelectedItem as WhereRemItem);
            // Passes the name, not the item, so the store identifies the condition by key and
            // name.
            KeyText<bool> result = WhereRem.SetDefault(this.Key, item.Name);
            if (result.Key)
                ExUI.ShowInfo("条件<" + item.Name + ">已设置为缺省条件，此窗口下次打开将自动装载此查询条件");
            else
                ExUI.ShowErrInfo("设置缺省查询条件失败，信息：" + result.Text);
        }

        /// <summary>
        /// 保存前事件，本事件之后具体的方法通过IWhereRem接口执行
        /// </summary>
        public event EventHandler<WhereEventArgs> BeforeSaveRemWhere;
        /// <summary>
        /// 装载某条保存的查询条件后的执行事件
        /// </summary>
        public event EventHandler<WhereEventArgs> AfterLoadRemWhere;

        private void SetValue(WhereRemItem values) {
            // With no item, subscribers receive an empty WhereList and every IWhereControl child
            // is cleared.
            if (values == null) {//按条件名称筛选时可能会出现此情况(初始化此控件时即为null，此时并未要求条件的事件处理一定处理为空条件)
                if (this.AfterLoadRemWhere != null) {
                    WhereEventArgs ea = new WhereEventArgs();
                    ea.Value = new WhereList();
                    AfterLoadRemWhere(this, ea);
                }
                foreach (System.Windows.Forms.Control c in this.Controls)
                    if (c is IWhereControl)
                        (c as IWhereControl).Value = null;
            } else {
                if (this.AfterLoadRemWhere != null) {
                    WhereEventArgs ea = new WhereEventArgs();
                    ea.Value = values.Where;
                    this.AfterLoadRemWhere(this, ea);
                }
                // The saved page size is applied only when it is positive, so 0 keeps the current
                // size.
                if (values.PageSize > 0)
                    this.pagerControl1.PageSize = values.PageSize;
                foreach (System.Windows.Forms.Control c in this.Controls) {
                    if (c is IWhereControl) {
                        IWhereControl item = (c as IWhereControl);
                        IWhereNode node = item.Value;
                        // Only children that already hold a node with a Bind take part. Others
                        // keep their current value.
                        if (node == null || string.IsNullOrEmpty(node.Bind))
                            continue;
                        // Cleared first, so a child is left empty when no saved node has the same
                        // runtime type and the same Bind.
                        item.Value = null;
                        foreach (IWhereNode wheres in values.Where) {
                            if (node.GetType() == wheres.GetType() && node.Bind == wheres.Bind) {
                                item.Value = wheres;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking the toolbar toggles between the collapsed height (toolbar plus pager,
        /// 30+29=59 with the designer sizes) and the height recorded at the first Load. It is
        /// ignored at design time.
        /// </summary>
        private void toolStrip1_DoubleClick(object sender, EventArgs e) {
            if (this.DesignMode)
                return;
            if (this.Height == toolStrip1.Height + pagerControl1.Height)
                this.Height = HeightRem;
            else
                this.Height = toolStrip1.Height + pagerControl1.Height;
        }

        /// <summary>
        /// A page change reruns the query, so DoQuery picks up the new PageIndex.
        /// </summary>
        private void pagerControl1_OnPageChanged(object sender, EventArgs e) {
            this.DoQuery();
        }
    }

    /// <summary>
    /// Where控件获取项目集合前的EventArgs
    /// </summary>
    public class WhereCtlLoadItemsEventArgs<T> : TorsaRen.Extend.EventArgs<System.Collections.Generic.List<KeyText<T>>> {
        /// <summary>
        /// 被触发前前的onwer，一般应该是Where的控件本身
        /// </summary>
        public Object Parent {
            get;
            set;
        }
    }
}
