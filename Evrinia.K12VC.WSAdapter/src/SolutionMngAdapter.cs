/*
 * Wraps a remote solution-management service so callers work only with local model types. Nearly
 * every public method follows one path: convert the local arguments into the SolutionMngRef types
 * with LocalRemote, call the matching operation on the shared service client from GetSvc, and
 * convert the reply back into local types. Each adapter instance keeps one client, built on first
 * use and set up through ThisModule.SetUriAndCookies, and reuses it for every later call.
 * ModifySchedule_GZip is the only method that catches exceptions and turns them into a result; the
 * others let conversion and service exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using Evrinia.K12VC.Model;
using TorsaRen.Framework.Criterion;
using TorsaRen.Extend;
using TorsaRen.Framework.WSModelConvert;
using WSAdapterImpl = Evrinia.K12Ssm.WSAdapter.WSAdapterImpl;

namespace Evrinia.K12VC.WSAdapter
{
    public class SolutionMngAdapter
    {
        /// <summary>
        /// Module that supplies the endpoint address and cookies applied to the service client.
        /// </summary>
        WSAdapterImpl ThisModule;
        /// <summary>
        /// Cached service client; it stays null until the first GetSvc call.
        /// </summary>
        SolutionMngRef.VCSolutionMngSvc _Svc;
        /// <summary>
        /// Converter between local model types and the SolutionMngRef service types, used by every
        /// method except those with no arguments or replies to map.
        /// </summary>
        IWSModelConverter LocalRemote{get;set;}

        internal SolutionMngAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            // Created here so the converter is ready before any service method runs.
            LocalRemote=new WSModelConverterImpl();
        }

        private SolutionMngRef.VCSolutionMngSvc GetSvc()
        {
            // The client is built only once and then reused, so the URI and cookies are applied
            // just at creation, not on every call.
            if (_Svc == null)
            {
                _Svc = new SolutionMngRef.VCSolutionMngSvc();
                // Must run before the client is returned so that even the first request carries
                // the module's address and cookies.
                ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }


        /// <summary>
        ///     增加方案
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<EnVCSolution> AddSolution(EnVCSolution value)
        {
           // The argument is converted before the client is fetched, so a conversion failure on
           // the first call leaves no client created.
           var arg1= LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(value);
            var svc = GetSvc();
            var re1 = svc.AddSolution(arg1);
            // The service's KeyTextOfEnVCSolution reply is mapped back into the generic local
            // KeyText wrapper.
            var re2 = LocalRemote.Convert<SolutionMngRef.KeyTextOfEnVCSolution, KeyText<EnVCSolution>>(re1);
            return re2;
        }
        /// <summary>
        ///     删除方案
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> DeleteSolution(EnVCSolution value)
        {
            var arg1= LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(value);
            var svc = GetSvc();
            var re1 = svc.DeleteSolution(arg1);
            var re2 = LocalRemote.Convert<SolutionMngRef.KeyTextOfBoolean, KeyText<bool>>(re1);
            return re2;
        }
        /// <summary>
        ///     修改方案
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<bool> ModifySolution(EnVCSolution value)
        {
            var arg1= LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(value);
            var svc = GetSvc();
            var re1 = svc.ModifySolution(arg1);
            var re2 = LocalRemote.Convert<SolutionMngRef.KeyTextOfBoolean, KeyText<bool>>(re1);
            return re2;
        }
        /// <summary>
        ///     导出方案中文本CleanUp（词过滤）后的文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public KeyText<IList<string>> CleanUpSolution(EnVCSolution value)
        {
            var arg1= LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(value);
            var svc = GetSvc();
            // The service returns the filtered texts as a KeyTextOfListOfString, which is mapped
            // into a KeyText holding an IList of strings.
            var re1 = svc.CleanUpSolution(arg1);
            var re2 = LocalRemote.Convert<SolutionMngRef.KeyTextOfListOfString, KeyText<IList<string>>>(re1);
            return re2;
        }
        /// <summary>
        ///     得到对象
        /// </summary>
        /// <returns></returns>
        public EnVCSolution GetSolution(long id)
        {
            var svc = GetSvc();
            // The id is a plain long, so it goes to the service without conversion.
            var re1 = svc.GetSolution(id);
            var re2 = LocalRemote.Convert<SolutionMngRef.EnVCSolution, EnVCSolution>(re1);
            return re2;
        }
        /// <summary>
        ///     查询方案
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public IList<EnVCSolution> QuerySolution(WhereList where)
        {
            // The service's QuerySolution takes a string, so the criteria list is flattened with
            // WhereListConvert before the call.
            var w = WhereListConvert.ListToString(where);
            var svc = GetSvc();
            var re1 = svc.QuerySolution(w);
            // ToList maps each returned service entity into a local EnVCSolution.
            var re2 = LocalRemote.ToList<SolutionMngRef.EnVCSolution, EnVCSolution>(re1);
            return re2;
        }


        /// <summary>
        /// 得到方案的保存的场景
        /// </summary>
        /// <returns></returns>
        public IList<EnVCSolutionCfg> GetSolutionCfgs(EnVCSolution solution)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            var svc = GetSvc();
            var re1 = svc.GetSolutionCfgs(arg1);
            var re2 = LocalRemote.ToList<SolutionMngRef.EnVCSolutionCfg, EnVCSolutionCfg>(re1);
            return re2;
        }

        /// <summary>
        /// 保存方案的配置场景
        /// </summary>
        /// <param name="values">值</param>
        /// <returns></returns>
        public KeyText<bool> SetSolutionCfgs(EnVCSolution solution, IList<EnVCSolutionCfg> values)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            // The configuration list is mapped with ToArray into the service's EnVCSolutionCfg
            // type before both arguments are sent together.
            var arg2 = LocalRemote.ToArray<EnVCSolutionCfg, SolutionMngRef.EnVCSolutionCfg>(values);
            var svc = GetSvc();
            var re1 = svc.SetSolutionCfgs(arg1, arg2);
            var re2 = LocalRemote.Convert<SolutionMngRef.KeyTextOfBoolean, KeyText<bool>>(re1);
            return re2;
        }

        /// <summary>
        /// 克隆方案
        /// </summary>
        /// <param name="value">源方案实体</param>
        /// <param name="newName">新方案名</param>
        /// <returns></returns>
        public WSDoChargeOPResult<EnVCSolution> CloneSolution(EnVCSolution value, String newName,DtScheduleTransient transient)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(value);
            var arg3 = LocalRemote.Convert<DtScheduleTransient, SolutionMngRef.DtScheduleTransient>(transient);
            var svc = GetSvc();
            // newName is a plain string and is passed through unconverted; the converted solution
            // and transient go to the service operation CloneSolution5.
            var re1 = svc.CloneSolution5(arg1, newName,arg3);
            var re2 = LocalRemote.Convert<SolutionMngRef.WSDoChargeOPResultOfEnVCSolution, WSDoChargeOPResult<EnVCSolution>>(re1);
            return re2;
        }
        /// <summary>
        /// 下发方案
        /// </summary>
        /// <param name="solution"></param>
        /// <param name="deliverTo"></param>
        /// <returns></returns>
        public WSDoChargeOPResult<bool> DeliverSolution(EnVCSolution solution, DtOtherCustomerInfo deliverTo)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            var arg2 = LocalRemote.Convert<DtOtherCustomerInfo, SolutionMngRef.DtOtherCustomerInfo>(deliverTo);
            var svc = GetSvc();
            // Both the solution and the target customer info are converted before DeliverSolution5
            // is called.
            var re1 = svc.DeliverSolution5(arg1, arg2);
            var re2 = LocalRemote.Convert<SolutionMngRef.WSDoChargeOPResultOfBoolean, WSDoChargeOPResult<bool>>(re1);
            return re2;
        }


        /// <summary>
        ///     保存系统配置
        /// </summary>
        /// <param name="solution"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public WSDoChargeOPResult<WSAdapterResultKind> ModifySchedule_GZip(EnVCSolution solution,
            string description, DtScheduleTransient value)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            // The transient is not mapped with LocalRemote but serialized by
            // ExGZip.SerializerObject and sent as is. This step, the conversion above and GetSvc
            // run outside the try block, so their exceptions reach the caller instead of becoming
            // AdapterFail.
            var arg2 = ExGZip.SerializerObject(value);
            var svc = GetSvc();
            try
            {
                var re1 = svc.SaveSchedule_GZip(arg1, description, arg2);
                // The reply is first mapped to a bool result, then copied field by field into the
                // result the caller gets.
                var re2 = LocalRemote.Convert<SolutionMngRef.WSDoChargeOPResultOfBoolean, WSDoChargeOPResult<bool>>(re1);
                // Data is derived from IsSuccessful: if the service answers IsSuccessful true the
                // caller sees Successful, if it answers false with a message, the caller sees
                // ServiceFail with the same Infomation and FailToUrl.
                var result = new WSDoChargeOPResult<WSAdapterResultKind>()
                {
                    Infomation = re2.Infomation,
                    IsSuccessful = re2.IsSuccessful,
                    FailToUrl = re2.FailToUrl,
                    Data = re2.IsSuccessful ? WSAdapterResultKind.Successful : WSAdapterResultKind.ServiceFail
                };
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the service call or the reply conversion becomes AdapterFail
                // carrying the exception message; IsSuccessful and FailToUrl are left unset.
                return new WSDoChargeOPResult<WSAdapterResultKind>()
                {
                    Data = WSAdapterResultKind.AdapterFail,
                    Infomation = ex.Message
                };
            }
        }

        /// <summary>
        ///     查询方案快照
        /// </summary>
        /// <param name="solution"></param>
        /// <returns></returns>
        public List<DtSolutionSnapshot> QuerySnapshot(EnVCSolution solution, int count)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            var svc = GetSvc();
            // count is passed to the service unchanged; how it limits the snapshots is decided by
            // the service.
            var re1 = svc.QuerySnapshot(arg1, count);
            var re2 = LocalRemote.ToList<SolutionMngRef.DtSolutionSnapshot, DtSolutionSnapshot>(re1);
            return re2;
        }

        /// <summary>
        /// 回退方案
        /// </summary>
        /// <param name="log">快照日志</param>
        public DtScheduleTransient GetRollbackTransient(DtSolutionSnapshot log)
        {
            var arg1 = LocalRemote.Convert<DtSolutionSnapshot, SolutionMngRef.DtSolutionSnapshot>(log);
            var svc = GetSvc();
            // The snapshot is sent to the service and the transient it returns is converted back
            // into the local type.
            var re1 = svc.GetRollbackTransient(arg1);
            var re2 = LocalRemote.Convert<SolutionMngRef.DtScheduleTransient, DtScheduleTransient>(re1);
            return re2;

        }
        /// <summary>
        /// 记录回退日志
        /// </summary>
        /// <param name="snapshot"></param>
        public void WriteRollbackLog(DtSolutionSnapshot snapshot)
        {
            var spt= LocalRemote.Convert<DtSolutionSnapshot, SolutionMngRef.DtSolutionSnapshot>(snapshot);
            var svc = GetSvc();
            // No reply is read, so failures show only as exceptions from the call.
            svc.WriteRollbackLog(spt);
        }
        /// <summary>
        /// 清空方案快照
        /// </summary>
        /// <param name="solution"></param>
        public void ClearSnapshot(EnVCSolution solution)
        {
            var arg1 = LocalRemote.Convert<EnVCSolution, SolutionMngRef.EnVCSolution>(solution);
            var svc = GetSvc();
            // As with WriteRollbackLog, nothing is returned and failures surface only as
            // exceptions.
            svc.ClearSnapshot(arg1);
        }
    }
}
