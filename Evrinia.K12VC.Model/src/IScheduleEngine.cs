namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 排课引擎的接口
    /// </summary>
    public interface IScheduleEngine
    {
        /// <summary>
        /// 排课引擎的排课指令
        /// </summary>
        void Schedule(DtSchedulePara param);

        //清除排课课表DtSchedule，回复为待排状态
        void Clean(DtSchedulePara schedulePara);
    }
}
