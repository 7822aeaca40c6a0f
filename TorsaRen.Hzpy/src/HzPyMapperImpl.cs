/*
 * Builds a two-way lookup between single characters and their lowercase pinyin strings from a text
 * file that is read once in the constructor. Each usable line gives a character followed by
 * space-separated pinyin. Both dictionaries are filled in the same pass, and the query methods
 * only read them, returning copied lists or null.
 */
using TorsaRen.Extend;
using System;
using System.Collections.Generic;
using System.IO;

namespace TorsaRen.Hzpy
{
    public class HzPyMapperImpl : IHzPyMapper
    {
        /// <summary>
        /// Every list keeps first-seen order and holds no duplicates, because each addition is
        /// checked with IndexOf first.
        /// </summary>
        protected IDictionary<string, IList<char>> Py2Hz = new Dictionary<string, IList<char>>();
        protected IDictionary<char, IList<string>> Hz2Py = new Dictionary<char, IList<string>>();
        public HzPyMapperImpl(string codeFileName)
        {
            var lineArray = File.ReadAllLines(codeFileName);
            foreach (var line in lineArray)
            {
                var pyLine = line.SafeTrim();
                if (string.IsNullOrEmpty(pyLine)) { continue; }
                // Lines starting with // are skipped as comments; checking Length first keeps a
                // one-character line from indexing past its end.
                if (pyLine.Length >= 2 && pyLine[0] == '/' && pyLine[1] == '/') { continue; }

                var hz = pyLine[0];
                // A line holding only the character yields no pinyin, so that character gets no
                // Hz2Py entry and IsHz reports false for it.
                var pyArray = pyLine.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var p in pyArray)
                {
                    var pyStr = p.ToLower();

                    //1.Py-Hz
                    if (Py2Hz.TryGetValue(pyStr, out var hzList))
                    {
                        if (hzList.IndexOf(hz) < 0) hzList.Add(hz);
                    }
                    else Py2Hz.Add(pyStr, new List<char>() { hz });

                    //2.Hz-Py
                    if (Hz2Py.TryGetValue(hz, out var pyList))
                    {
                        if (pyList.IndexOf(pyStr) < 0) pyList.Add(pyStr);
                    }
                    else Hz2Py.Add(hz, new List<string>() { pyStr });
                }
            }
        }

        public bool IsHz(char hz) => Hz2Py.ContainsKey(hz);
        public IList<string> GetPy(char hz)
        {
            if (Hz2Py.TryGetValue(hz, out var pyList))
            {
                // Returning a copy lets callers change the result without altering the shared map.
                var pyListCopy = new List<string>(pyList);
                return pyListCopy;
            }
            else return null;
        }
        public IList<char> GetHz(string py)
        {
            if (Py2Hz.TryGetValue(py.SafeToLower(), out var hzList))
            {
                var hzListCopy = new List<char>(hzList);
                return hzListCopy;
            }
            else return null;
        }
    }
}
