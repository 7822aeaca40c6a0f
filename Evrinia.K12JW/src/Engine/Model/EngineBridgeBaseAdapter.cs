using TorsaRen.Extend;
using System;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Engine.Model
{
    /// <summary>
    /// 引擎和服务端进行交互接口描述：
    /// </summary>
    public interface EngineBridgeBaseAdapter<DutyData,ResultDc>:IDutyInfoUpdate
    {
        /// <summary>
        /// 测试通信是否通畅
        /// </summary>
        /// <returns></returns>
        KeyText<bool> TestConnection();


        /// <summary>
        /// 从服务端获取任务：控制交互间隔在300-500毫秒，不可过快否则会压垮站点
        /// </summary>
        /// <returns></returns>
        KeyText<DutyInfo> GetDuty();

        /// <summary>
        /// 获取任务对应的内容
        /// </summary>
        /// <returns></returns>
        KeyText<DutyData> GetDutyData(Guid dutyId,Guid slnId);

        /// <summary>
        ///  
        ///响应任务，表示引擎已经接受任务，正在获取任务数据
        /// </summary>
        KeyText<DutyInfo> ResponseAct(Guid dutyId,string progressInfo);

        /// <summary>
        /// 将引擎的状态报到服务端：使用异步方法进行，可以带有重试能力
        /// </summary>
        void PostDutyInfo(Guid dutyId, string progressInfo);

        /// <summary>
        /// 提交自身工作结束: 如果引擎到这一步不能提交，能保证引擎打死啥都不做
        /// </summary>
        /// <returns></returns>
        KeyText<bool> SubmitEnd(DutyInfo value);

        /// <summary>
        /// 提交引擎计算结果数据
        /// </summary>
        /// <returns></returns>
        KeyText<bool> SubmitResult(Guid dutyId,ResultDc value);
    }
}
