using TorsaRen.Extend;
using System;
using System.Collections.Generic;

namespace Evrinia.K12JW.Engine.Model
{
    #region 引擎基础接口描述
    /// <summary>
    /// 任务执行信息更新接口
    /// </summary>
    public interface IDutyInfoUpdate
    {
        /// <summary>
        /// 发送引擎开始执行的信息
        /// <param name="dutyId">任务编号</param>
        /// <param name="execInfo">执行日志</param>
        /// </summary>
        KeyText<bool> UpdateExecInfoBegin(Guid dutyId, string execInfo);

        /// <summary>
        /// 发送引擎结束执行的信息
        /// <param name="dutyId">任务编号</param>
        /// <param name="execInfo">执行日志</param>
        /// </summary>
        KeyText<bool> UpdateExecInfoEnd(Guid dutyId, string execInfo);
    }
    
    /// <summary>
    /// 引擎核心接口描述
    /// </summary>
    public interface IEngine<ResultDc>
    {
        #region 属性
        /// <summary>
        /// 当前引擎的描述
        /// </summary>
        string EngineInfo { get; }

        /// <summary>
        /// 解决方案编号
        /// </summary>
        Guid SolutionId { get; }

        /// <summary>
        /// 引擎当前状态
        /// </summary>
        string State { get; }

        /// <summary>
        /// 启动时间
        /// </summary>
        DateTime TimeOfBeginExecute { get; }

        /// <summary>
        /// 结束时间
        /// </summary>
        DateTime TimeOfEndExecute { get; }

        /// <summary>
        /// 评价信息
        /// </summary>
        string EvaluateInfo { get;}
        #endregion

        #region 方法
        /// <summary>
        /// 执行任务
        /// </summary>
        /// <returns></returns>
        KeyText<bool> BeginExecute(string dutyKind);

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <returns></returns>
        IList<string> GetProgress();

        /// <summary>
        /// 中止执行
        /// </summary>
        KeyText<bool> StopExecute(string reason);

        /// <summary>
        /// 引擎收到指令后必须终止和服务端的一切交互
        /// </summary>
        /// <returns></returns>
        KeyText<bool> CancelExecute();


        /// <summary>
        /// 获取引擎计算结果数据
        /// </summary>
        /// <returns></returns>
        KeyText<ResultDc> GetResult();
        #endregion
    }
    #endregion
}
