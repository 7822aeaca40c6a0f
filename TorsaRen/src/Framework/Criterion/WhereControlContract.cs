/*
 * Links condition input controls to the query model. A control exposes its condition node, and the
 * helpers walk a panel to gather either the enabled nodes for a query or the nodes to save.
 */
using System.Windows.Forms;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 产生一个查询条件节点的控件
    /// </summary>
    public interface IWhereControl
    {
        IWhereNode Value { get; set; }
    }

    /// <summary>
    /// 可保存条件的控件；GetRemWhereNode 返回 null 表示无需保存
    /// </summary>
    public interface ICanRemWhereControl : IWhereControl
    {
        IWhereNode GetRemWhereNode();
    }

    /// <summary>
    /// 从条件面板收集各条件控件的值
    /// </summary>
    public static class WhereListApply
    {
        /// <summary>
        /// 面板的直属条件控件中启用的节点
        /// </summary>
        public static WhereList GetWhereList(Control panel)
        {
            var list = new WhereList();
            // Only the panel's direct children are checked; controls inside a nested container on
            // the panel are not reached.
            foreach (Control ctl in panel.Controls)
            {
                // Controls that are not condition controls, or that hold no node, are skipped.
                var node = (ctl as IWhereControl)?.Value;
                if (node != null && node.Enabled)
                    list.Add(node);
            }
            return list;
        }

        /// <summary>
        /// 面板内各可保存控件要保存的节点
        /// </summary>
        public static WhereList GetRemWhereList(Control panel)
        {
            var list = new WhereList();
            foreach (Control ctl in panel.Controls)
            {
                // Unlike GetWhereList, this makes no Enabled check.
                var node = (ctl as ICanRemWhereControl)?.GetRemWhereNode();
                if (node != null)
                    list.Add(node);
            }
            return list;
        }
    }
}

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 装载Guid下拉项的事件参数：处理者填充Value；Parent为装载时的ParentItem
    /// </summary>
    public class WhereCodeEventArgsGuid : TorsaRen.Extend.EventArgs<System.Collections.Generic.List<TorsaRen.Extend.KeyText<System.Guid>>>
    {
        public object Parent { get; set; }
    }
}
