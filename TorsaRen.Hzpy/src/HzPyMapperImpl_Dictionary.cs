/*
 * Builds the same character-to-pinyin lookup, but stores each distinct pinyin once in PyList and
 * has characters refer to it by index. The constructor skips blank and // lines and passes each
 * pinyin piece to LinkHzPy, which assigns indexes and links both directions. GetPy turns the
 * indexes back into strings.
 */
using TorsaRen.Extend;
using System.Collections.Generic;
using System.IO;

namespace TorsaRen.Hzpy
{
    public class HzPyMapperImpl_Dictionary : IHzPyMapper
    {
        public HzPyMapperImpl_Dictionary(string codeFileName)
        {
            this.PyList = new List<string>();
            this.PyToIdx = new Dictionary<string, int>();
            this.Py2Hz = new Dictionary<string, IList<char>>();
            this.Hz2Py = new Dictionary<char, IList<int>>();

            var lineArray = File.ReadAllLines(codeFileName);
            foreach (var pyLine in lineArray)
            {
                var line = pyLine.SafeTrim();
                if (string.IsNullOrEmpty(line)) { continue; }
                if (line.Length >= 2 && line[0] == '/' && line[1] == '/') { continue; }

                var hz = line[0];
                line = line.Substring(1);

                // The entry is created before any pinyin is read, so a character on a line without
                // pinyin still passes IsHz, and GetPy returns an empty list for it.
                if (!Hz2Py.TryGetValue(hz, out var pyIdxList))
                {
                    pyIdxList = new List<int>();
                    Hz2Py.Add(hz, pyIdxList);
                }

                do
                {
                    // SafeCut_Left takes a piece from the front of line and updates line through
                    // ref; blank pieces are dropped, and the loop ends once line is empty.
                    string py = ExString.SafeCut_Left(ref line, 32);
                    py = py.SafeTrim();
                    if (!string.IsNullOrEmpty(py)) LinkHzPy(hz, py, pyIdxList);
                }
                while (!string.IsNullOrEmpty(line));
            }
        }

        IList<string> PyList;
        IDictionary<string, int> PyToIdx;
        protected IDictionary<string, IList<char>> Py2Hz;
        protected IDictionary<char, IList<int>> Hz2Py;


        void LinkHzPy(char hz, string pyStr, IList<int> pyIdxList)
        {
            pyStr = pyStr.ToLower();

            if (!PyToIdx.TryGetValue(pyStr, out var pyIdx))
            {
                PyList.Add(pyStr);
                // A new pinyin gets index PyList.Count minus one after the add, so the first is 0
                // and the second 1, keeping PyList, PyToIdx and Py2Hz in step.
                pyIdx = PyList.Count - 1;
                PyToIdx.Add(pyStr, pyIdx);

                Py2Hz.Add(pyStr, new List<char>());
            }

            var hzList = Py2Hz[pyStr];
            // An existing link returns early, before pyIdxList changes, so a repeated pinyin adds
            // no second index.
            foreach (var v in hzList)
                if (v == hz) return;
            hzList.Add(hz);

            pyIdxList.Add(pyIdx);
        }

        public bool IsHz(char value) => Hz2Py.ContainsKey(value);
        public IList<string> GetPy(char hz)
        {
            if (!Hz2Py.TryGetValue(hz, out var pyIdxList)) return null;
            else
            {
                var pyList = new List<string>();
                foreach (var i in pyIdxList)
                    if (pyList.IndexOf(PyList[i]) < 0) pyList.Add(PyList[i]);
                return pyList;
            }
        }
        public IList<char> GetHz(string py)
        {
            py = py.SafeTrim();
            if (string.IsNullOrEmpty(py)) return null;

            py = py.ToLower();
            if (!Py2Hz.TryGetValue(py, out var hzListRef)) return null;
            else return new List<char>(hzListRef);
        }
    }
}
