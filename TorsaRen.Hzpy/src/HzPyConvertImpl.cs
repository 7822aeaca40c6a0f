/*
 * Tests whether a pinyin key spells some run of consecutive characters in a text. It tries each
 * start position, and for each character each reading from the mapper, in full or abbreviated
 * form. Recursion backtracks when a branch fails.
 */
using System.Collections.Generic;

namespace TorsaRen.Hzpy
{
    public class HzPyConvertImpl : IHzPyConvert
    {
        IHzPyMapper Mapper;

        public HzPyConvertImpl(IHzPyMapper mapper)
        {
            this.Mapper = mapper;
        }

        public bool IsKnowTheHz(string text, string key)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(key)) return false;
            // Only the key is lowercased, and readings are compared ordinally, so a reading
            // matches only where its letters equal the lowercased key.
            key = key.ToLower();
            for (int i = 0; i < text.Length; i++)
                if (Match(text, i, key, 0)) return true;
            return false;
        }

        /// <summary>
        /// 从 text[hzIdx] 起逐字匹配 key[keyIdx..]，key 用完即成功
        /// </summary>
        bool Match(string text, int hzIdx, string key, int keyIdx)
        {
            if (keyIdx >= key.Length) return true;
            if (hzIdx >= text.Length) return false;
            IList<string> pyList = Mapper.GetPy(text[hzIdx]);
            // A character with no known reading ends this branch, so no match run can span it.
            if (pyList == null) return false;
            foreach (var py in pyList)
            {
                foreach (var len in GetMatchLengths(py))
                {
                    // Example: with reading "zhang" and key "zh", length 5 is skipped because it
                    // exceeds the key. Length 1 matches "z" and recurses at key index 1. If that
                    // fails, length 2 matches "zh" and recurses at key index 2.
                    if (keyIdx + len <= key.Length && string.CompareOrdinal(key, keyIdx, py, 0, len) == 0
                        && Match(text, hzIdx + 1, key, keyIdx + len)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 一个读音可匹配的长度：全拼、首字母，以及 zh/ch/sh 声母
        /// </summary>
        static IEnumerable<int> GetMatchLengths(string py)
        {
            if (string.IsNullOrEmpty(py)) yield break;
            yield return py.Length;
            if (py.Length > 1) yield return 1;
            if (py.Length > 2 && py[1] == 'h' && (py[0] == 'z' || py[0] == 'c' || py[0] == 's')) yield return 2;
        }
    }
}
