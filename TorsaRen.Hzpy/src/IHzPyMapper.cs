using System.Collections.Generic;

namespace TorsaRen.Hzpy
{
    /// <summary>
    /// 汉字与拼音的对照
    /// </summary>
    public interface IHzPyMapper
    {
        bool IsHz(char hz);
        /// <summary>
        /// 汉字的读音；未知的字返回 null
        /// </summary>
        IList<string> GetPy(char hz);
        /// <summary>
        /// 读音对应的汉字；未知的读音返回 null
        /// </summary>
        IList<char> GetHz(string py);
    }
}
