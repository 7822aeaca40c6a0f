/*
 * Defines the storage contract behind the dictionary cache: a filtered, ordered query for loading,
 * plus single-entry add, modify and delete.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.BizStruts.BizDict
{
    public interface IBizDictDac
    {
        EnBizDict AddBizDict(EnBizDict value);
        void DeleteBizDict(EnBizDict value);
        void ModifyBizDict(EnBizDict value);
        IList<EnBizDict> QueryBizDict(WhereList where, IList<OrderNode> order);
    }
}
