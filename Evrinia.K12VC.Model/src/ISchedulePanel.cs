/*
 * Contract for a schedule display unit bound to one root entity. It can rebuild or reload its
 * grid, and it handles UI, focused-cell and reference-act events whose handler signatures match
 * the IUIRoot raise methods.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课表展现单元接口
    /// </summary>
    public interface ISchedulePanel
    {
        IRootEntity Entity { get; }
        string EntityText { get; }
        /// <summary>
        /// 加载数据，并重新绘制课表的样子
        /// </summary>
        void RebuildScheduleAndLoadData();
        /// <summary>
        /// 重新加载数据，并重绘课表
        /// </summary>
        void ReLoadScheduleData();
        /// <summary>
        /// 处理UI事件的句柄
        /// </summary>
        void UIEventHandler(object sender, UIEventArgs e);
        void FocusedCellEventHandler(object sender, FocusedCellEventArgs e);
        void ReferenceActEventHandler(object sender, ReferenceActEventArgs e);
    }
}
