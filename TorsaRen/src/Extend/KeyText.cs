/*
 * Pairs a key with its text, and the text doubles as the object's string form.
 */
using System;

namespace TorsaRen.Extend
{
    /// <summary>
    /// 键与说明文字：作结果时 Key 为结果值，Text 为消息；作下拉项时显示 Text。
    /// </summary>
    [Serializable]
    public class KeyText<T>
    {
        public KeyText() { }

        public KeyText(T key) { Key = key; }

        public KeyText(T key, string text)
        {
            Key = key;
            Text = text;
        }

        public T Key { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Returns Text unchanged, so a null Text gives null.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
