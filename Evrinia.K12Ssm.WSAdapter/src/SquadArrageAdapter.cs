/*
 * Wraps a web-service proxy for class arrangement, converting local model objects to the proxy's
 * types and back. One proxy is created lazily, given the module's URI and cookies, and reused by
 * every call. The eligibility check maps its reply with the model converter. The two arrangement
 * calls send the student list as GZip-serialized bytes, deserialize the reply, and copy it into a
 * result typed with IList, reporting a failure only as the exception message in Infomation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TorsaRen.Framework.WSModelConvert;

using TorsaRen.Extend;
using Evrinia.K12Ssm.Model;
using Evrinia.K12SA.Model;


namespace Evrinia.K12Ssm.WSAdapter
{
    public class SquadArrageAdapter
    {
        private WSAdapterImpl ThisModule;
        /// <summary>
        /// Cached proxy; null until the first call to GetSvc builds it.
        /// </summary>
        private Evrinia.K12Ssm.WSAdapter.SquadArrageRef.SquadArrageSvc _Svc;
        protected TorsaRen.Framework.WSModelConvert.IWSModelConverter LocalRemote { get;private set; }
        internal SquadArrageAdapter(WSAdapterImpl thisModule)
        {
            this.ThisModule = thisModule;
            LocalRemote = new TorsaRen.Framework.WSModelConvert.WSModelConverterImpl();
        }

        private Evrinia.K12Ssm.WSAdapter.SquadArrageRef.SquadArrageSvc GetSvc()
        {
            // URI and cookies are applied only when the proxy is first built; later calls reuse it
            // unchanged.
            if (_Svc == null)
            {
                _Svc = new Evrinia.K12Ssm.WSAdapter.SquadArrageRef.SquadArrageSvc();
                ThisModule.SetUriAndCookies(_Svc);
            }
            return _Svc;
        }



        /// <summary> 校验是否可以把已选学生放入指定班级
        /// </summary>
        public TorsaRen.Extend.KeyText<bool> CanDoSquadArrage(int studentCount,
                bool isPerfecter)
        {
            var svc = this.GetSvc();
            // No try here, so a service or conversion exception reaches the caller instead of
            // being folded into the result.
            var result = svc.CanDoSquadArrage(studentCount,isPerfecter
                );
            var re3 = LocalRemote.Convert<Evrinia.K12Ssm.WSAdapter.SquadArrageRef.KeyTextOfBoolean, TorsaRen.Extend.KeyText<bool>>(result);
            return re3;
        }


        /// <summary> 蛇形编班(生成班级编号以）
        /// </summary>
        public WSDoChargeOPResult<IList<Evrinia.K12SA.Model.EnASStudent>> Arrange(
                Evrinia.K12SA.Model.ColumnSchema valueSchemas, Evrinia.K12SA.Model.EnASSolution config,
                IList<Evrinia.K12SA.Model.EnASStudent> values)
        {

            // These conversions and the serialization run outside the try, so their exceptions
            // propagate to the caller rather than becoming a failed result.
            var valueSchemas_Ref = this.ConvertColumnSchemaToRef(valueSchemas);
            var config_Ref = LocalRemote.Convert<Evrinia.K12SA.Model.EnASSolution, Evrinia.K12Ssm.WSAdapter.SquadArrageRef.EnASSolution>(config);
            var values_Ref_Bytes = ExGZip.SerializerObject(values);

            try {
                var svc = this.GetSvc();
                var reByte = svc.Arrange_GZip(valueSchemas_Ref, config_Ref, values_Ref_Bytes);

                // If the payload is not exactly this type, the as cast yields null and the next
                // read throws, which the catch turns into a result carrying that message.
                var re = ExGZip.DeserializeObject(reByte) as WSDoChargeOPResult<List<EnASStudent>>;
                // A new result is built because the payload's type uses List while this method
                // returns IList, and the generic result class cannot be treated as the other; Data
                // keeps the same list reference.
                var reObj =  new WSDoChargeOPResult<IList<EnASStudent>>();
                reObj.Infomation = re.Infomation;
                reObj.IsSuccessful = re.IsSuccessful;
                reObj.FailToUrl = re.FailToUrl;

                reObj.Data = re.Data ;
                

                return reObj;

            } catch( Exception e)
            {
                // Only Infomation is filled; every other field keeps what the new result's
                // constructor gives it.
                var reObj = new WSDoChargeOPResult<IList<EnASStudent>>();
                reObj.Infomation = e.Message;

                return reObj;
            }            
        }


        /// <summary> 完善班级
        /// </summary>
        public WSDoChargeOPResult<IList<Evrinia.K12SA.Model.EnASStudent>> Perfecter(
                Evrinia.K12SA.Model.ColumnSchema valueSchemas, Evrinia.K12SA.Model.EnASSolution config,
                IList<Evrinia.K12SA.Model.EnASStudent> values)
        {

            // Same steps as Arrange, differing only in calling Perfecter_GZip.
            var valueSchemas_Ref = this.ConvertColumnSchemaToRef(valueSchemas);
            var config_Ref = LocalRemote.Convert<Evrinia.K12SA.Model.EnASSolution, Evrinia.K12Ssm.WSAdapter.SquadArrageRef.EnASSolution>(config);
            var values_Ref_Bytes = ExGZip.SerializerObject(values);

            try
            {
                var svc = this.GetSvc();
                var reByte = svc.Perfecter_GZip(valueSchemas_Ref, config_Ref, values_Ref_Bytes);

                var re = ExGZip.DeserializeObject(reByte) as WSDoChargeOPResult<List<EnASStudent>>;
                var reObj = new WSDoChargeOPResult<IList<EnASStudent>>();
                reObj.Infomation = re.Infomation;
                reObj.IsSuccessful = re.IsSuccessful;
                reObj.FailToUrl = re.FailToUrl;

                reObj.Data = re.Data;


                return reObj;

            }
            catch (Exception e)
            {
                var reObj = new WSDoChargeOPResult<IList<EnASStudent>>();
                reObj.Infomation = e.Message;

                return reObj;
            }
        }



        private Evrinia.K12SA.Model.ColumnSchema ConvertColumnSchemaFromRef(Evrinia.K12Ssm.WSAdapter.SquadArrageRef.ColumnSchema value)
        {
            var result = this.LocalRemote.Convert<SquadArrageRef.ColumnSchema, Evrinia.K12SA.Model.ColumnSchema>(value);
            // The converter maps the items, then each item's States is rebuilt by position, so the
            // converted list must keep the source's order and length.
            result.Items = this.LocalRemote.ToList<Evrinia.K12Ssm.WSAdapter.SquadArrageRef.EnASColumnSchemaItem, Evrinia.K12SA.Model.EnASColumnSchemaItem>(value.Items);
            for (int i = 0; i < result.Items.Count; i++)
                result.Items[i].States = new List<string>(value.Items[i].States);
            return result;
        }
        private Evrinia.K12Ssm.WSAdapter.SquadArrageRef.ColumnSchema ConvertColumnSchemaToRef(Evrinia.K12SA.Model.ColumnSchema value)
        {
            var result = this.LocalRemote.Convert<Evrinia.K12SA.Model.ColumnSchema, Evrinia.K12Ssm.WSAdapter.SquadArrageRef.ColumnSchema>(value);
            result.Items = this.LocalRemote.ToArray<Evrinia.K12SA.Model.EnASColumnSchemaItem, SquadArrageRef.EnASColumnSchemaItem>(value.Items);
            // Items are paired by index, and ToArray copies each States list, so later edits to
            // the local list do not change the schema being sent.
            for (int i = 0; i < value.Items.Count; i++)
                result.Items[i].States = value.Items[i].States.ToArray();
            return result;
        }



    }
}
