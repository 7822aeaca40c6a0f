/*
 * Keeps business dictionary entries in memory, cached per kind. The first read of a kind runs
 * GetBizDictBufItem, which queries the data access object once, in Sequence order, and builds the
 * lists and key maps that every reader uses. Readers hand out Clone() results, not the cached
 * instances. ModifyBizDict writes a whole kind back and leaves the reload to the next read.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaRen.Framework.Criterion;

namespace TorsaRen.BizStruts.BizDict
{
    public class BizDictMngImpl : IBizDictMng
    {
        /// <summary>
        /// Holds one kind's cached entries; all four views hold the same entry objects.
        /// </summary>
        protected class BizDictBufItem
        {
            public string Kind        { get; set; }
            public IList<EnBizDict> ItemList_All { get; set; }
            public IList<EnBizDict> ItemList_IsActive { get; set; }
            public IDictionary<string, EnBizDict> StrKeyDict { get; set; }
            public IDictionary<int, EnBizDict> IntKeyDict { get; set; }
        }

        public BizDictMngImpl(IBizDictDac dac) { this.Dac = dac; }

        protected IBizDictDac Dac { get; private set; }

        /// <summary>
        /// Maps each kind to its cached entries, and is also the lock object for every cache read
        /// and write.
        /// </summary>
        private IDictionary<string, BizDictBufItem> BizDictBuf = new Dictionary<string, BizDictBufItem>();
        private BizDictBufItem GetBizDictBufItem(string kind)
        {
            BizDictBufItem buf;
            // The lookup, the load and the add all run under one lock, so a kind is loaded once
            // and never while ModifyBizDict is writing it.
            lock (BizDictBuf)
            if (!BizDictBuf.TryGetValue(kind, out buf))
            {
                var lstAll = Dac.QueryBizDict(
                    new WhereList { new WhereNodeString("Kind", kind) },
                    new List<OrderNode> { new OrderNode("Sequence") }
                    );
                buf = new BizDictBufItem { Kind = kind };
                buf.ItemList_All = new List<EnBizDict>();
                buf.ItemList_IsActive = new List<EnBizDict>();
                buf.StrKeyDict = new Dictionary<string, EnBizDict>();
                buf.IntKeyDict = new Dictionary<int, EnBizDict>();
                foreach (var item in lstAll)
                {
                    buf.ItemList_All.Add(item);
                    // Entries flagged IsInvalid stay in the all-entries list but are left out of
                    // the active list and both key maps, so key lookups never return them.
                    if (item.IsInvalid) continue;
                    buf.ItemList_IsActive.Add(item);
                    // When several active entries share a key, the first in Sequence order wins;
                    // entries with a null KeyString can only be found by int key.
                    if (item.KeyString != null && !buf.StrKeyDict.ContainsKey(item.KeyString))
                        buf.StrKeyDict.Add(item.KeyString, item);
                    if (!buf.IntKeyDict.ContainsKey(item.KeyInt32))
                        buf.IntKeyDict.Add(item.KeyInt32, item);
                }

                BizDictBuf.Add(kind, buf);
            }

            return buf;
        }

        public IList<EnBizDict> ListBizDict_All(string kind)
        {
            BizDictBufItem buf = GetBizDictBufItem(kind);

            List<EnBizDict> ret = new List<EnBizDict>();
            foreach (var item in buf.ItemList_All)
                ret.Add(item.Clone());
            return ret;
        }

        public IList<EnBizDict> ListBizDict(string kind)
        {
            BizDictBufItem buf = GetBizDictBufItem(kind);

            List<EnBizDict> ret = new List<EnBizDict>();
            foreach (var item in buf.ItemList_IsActive)
                ret.Add(item.Clone());
            return ret;
        }

        public EnBizDict GetBizDict(string kind, string key)
        {
            BizDictBufItem buf = GetBizDictBufItem(kind);

            EnBizDict ret;
            // A null key makes Dictionary.TryGetValue throw ArgumentNullException.
            if (buf.StrKeyDict.TryGetValue(key, out ret))
                return ret.Clone();

            return null;
        }

        public EnBizDict GetBizDict(string kind, int key)
        {
            BizDictBufItem buf = GetBizDictBufItem(kind);

            EnBizDict ret;
            if (buf.IntKeyDict.TryGetValue(key, out ret))
                return ret.Clone();

            return null;
        }

        public void ModifyBizDict(string kind, IList<EnBizDict> values)
        {
            // 因沒找到可比較兩個實體物件是否一樣的好方法，只能先把Cache中的KIND範圍清除，然後再全部修改到資料庫，再重新載入
            System.Diagnostics.Debug.Assert(values != null);
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(kind));

            lock (BizDictBuf)
            {
                // Loading while the lock is already held works because C# locks are reentrant; the
                // result is the stored state of the kind before this write.
                var buf = GetBizDictBufItem(kind);
                // Dropping the kind here makes the next read reload it from the database instead
                // of serving the old entries.
                BizDictBuf.Remove(kind);

                // 因是整個 Kind 部分為範圍，所以要先刪除 Kind 相同，但不在 values 中的資料
                var dels = from old in buf.ItemList_All 
                           where !values.Any(x => x.AutoId == old.AutoId)
                           select old;
                // Entries are matched by AutoId. If the stored AutoIds are 1, 2 and 3 and the
                // values carry 2 and 0, then entries 1 and 3 are deleted, entry 2 is modified and
                // the entry with AutoId 0 is added.
                foreach (var del in dels)
                    Dac.DeleteBizDict(del);

                // 修改
                foreach (var v in values)
                    if (v.AutoId == 0)
                        Dac.AddBizDict(v);
                    else
                        Dac.ModifyBizDict(v);
            }
        }
    }
}
