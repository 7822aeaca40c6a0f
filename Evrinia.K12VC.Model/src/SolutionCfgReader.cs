/*
 * Buffers solution configuration items by key. All items are read once from an ISlnDataReader at
 * construction, and every later read and write goes to that in-memory sorted dictionary rather
 * than back to the reader.
 */
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 表示￥方案设置项￥的读写器
    /// </summary>
    public class SolutionCfgReader : ISolutionCfgRW
    {
        public SolutionCfgReader(ISlnDataReader reader)
        {
            IList<EnVCSolutionCfg> list = reader.ListConfig();
            this.CfgBuf = new SortedDictionary<string, EnVCSolutionCfg>();
            foreach (var n in list)
            {
                // When the reader lists a key more than once, only its first item is kept, because
                // Add would throw on a duplicate key.
                if (!this.CfgBuf.ContainsKey(n.Key))
                    this.CfgBuf.Add(n.Key, n);
            }
        }

        private IDictionary<string, EnVCSolutionCfg> m_cfgBuf;
        protected IDictionary<string, EnVCSolutionCfg> CfgBuf
        {
            get { return m_cfgBuf; }
            private set { m_cfgBuf = value; }
        }

        #region ISolutionCfgRW 成员

        public EnVCSolutionCfg this[string key]
        {
            get
            {
                EnVCSolutionCfg en;
                this.CfgBuf.TryGetValue(key, out en);
                // A missing key gives null; a found item is returned through its Clone() rather
                // than as the buffered instance.
                return en == null ? null : en.Clone();
            }
            set
            {
                // 写入缓冲，键名写进配置项
                value.Key = key;
                // The caller's instance itself is stored and replaces any earlier item for the
                // key; a null value throws at value.Key.
                this.CfgBuf[key] = value;
            }
        }
        #endregion
    }
}
