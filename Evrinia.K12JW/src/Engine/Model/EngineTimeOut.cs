namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 使用的超时设置，为了避免解释性语言的随意性，设置部分参数为静态常量，服务器端不可进行设置
    /// </summary>
    public static class EngineTimeOut
    {
        /// <summary>
        /// T1: 引擎可接收任务后到引擎投入主核资源开始执行的最大期待时间，指示进程进入可被引擎投入工作的阶段的时间
        /// </summary>
        public static int DutyWaitForExecMax = 600;

        /// <summary>
        /// T2: 引擎进程接受到任务后，引擎进程在没有进行主体计算前，需要响应任务对象，最大响应时间
        /// </summary>
        public static int DutyExecResponseMax = 300;

        /// <summary>
        /// T3: 引擎结束后到结果对象被建立起来的最大期待时间
        /// </summary>
        public static int EngineBuildResultMax = 300;

        /// <summary>
        /// T4: 引擎最志的响应间隔：在几乎不占用引擎基本计算的时段内，通过该时间的休眠，可以让CPU有机会响应通讯和导致外部对当前执行的强制退出
        /// </summary>
        public static int EngineResponseSelfAct = 10;
    }
}
