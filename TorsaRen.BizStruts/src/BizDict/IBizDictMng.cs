/*
 * Defines how business dictionary entries grouped by kind are read and written: a whole kind can
 * be replaced, all or only active entries listed, or one entry looked up by string or int key.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.BizStruts.BizDict
{
    /// <summary>
    /// 對 ON SITE Cache 的 Key 欄位敏感
    /// </summary>
    public interface IBizDictMng
    {
        void ModifyBizDict(string kind, IList<EnBizDict> values);

        IList<EnBizDict> ListBizDict_All(string kind);
        IList<EnBizDict> ListBizDict(string kind);
        EnBizDict GetBizDict(string kind, string key);
        EnBizDict GetBizDict(string kind, int key);
    }
}
