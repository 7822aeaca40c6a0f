using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 需要UI触发的事件类型
    /// </summary>
    public enum UIEventKind : int
    {
        // 当前方案改变
        NowSolutionChanged,
        // 当前方案的名称被修改
        NowSolutionNameChanged,
        // 当前方案的课表被修改
        NowSolutionScheduleChanged,
        // 基础数据变化
        BaseDataChanged,
        // 课务变化
        LessonChanged,
        // 规则变化
        RuleChanged,
        // 课表变化
        ScheduleChanged,
        // 课表修改状态变化
        ScheduleIsModifiedChanged,
        // 课表显示状态变化
        ViewStyleChanged
    }

    //UI状态管理部分，当前正在操作的状态 
    public enum UIStatus
    {
        /// <summary>
        /// 类目： 1、排课状态主页面
        /// 页面名称：排课状态主页面
        /// 说明：由该页面进入其他功能页面
        /// </summary>
        [Description("排课状态")] ScheduleState = 0,

        /// <summary>
        /// 类目： 2、主页面
        /// 页面名称：主页面
        /// 说明：由该页面进入其他功能页面
        /// </summary>
        [Description("主页")] HomeState = 1,

        /// <summary>
        /// 类目： 3、基础资料管理
        /// 页面名称：班级管理
        /// 说明：用于维护班级信息
        /// </summary>
        [Description("基础数据")] BaseDataMng = 2,

        /// <summary>
        /// 类目： 4、课务安排
        /// 页面名称：课务管理
        /// 说明：用于管理课务计划
        /// </summary>
        [Description("课务安排")] LessonMng = 3,

        /// <summary>
        /// 类目： 自动排课配置
        /// 页面名称：排课规则管理
        /// 说明：用于管理教师排课规则
        /// </summary>
        [Description("规则定义")] RuleMng = 4,

        /// <summary>
        /// 类目： 5、排课功能
        /// 页面名称：手动排课
        /// 说明：通过滑动或拖动调整课表结果
        /// </summary>
        [Description("手工调整")] ScheduleByHand = 5,

        /// <summary>
        /// 类目： 6、课表输出
        /// 页面名称：输出课表界面
        /// 说明：用于展现或输出课表信息
        /// </summary>
        [Description("课表输出")] ScheduleOutput = 6,
    }
}
