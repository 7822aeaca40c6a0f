/*
 * Stores, for one entity kind, which property of each of the five schedule elements a cell shows.
 * The values are kept as a five-slot array and can be read either as a digit string or by element
 * kind.
 */
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一类实体(ConfigTo)的课表格子里显示哪些要素：ValuesStr 为 5 位数字，按 ViewDataKind 的次序
    /// (班级、科目、教师、场所、设备)，每位是 (int)ViewPropertyKind，如 "01100"。
    /// </summary>
    [Serializable]
    public class VcViewConfigItem
    {
        /// <summary>
        /// There is one slot per ViewDataKind, and the indexer uses the kind's integer value as the
        /// slot index.
        /// </summary>
        private ViewPropertyKind[] m_values = new ViewPropertyKind[5];

        public VcViewConfigItem(string valuesStr)
        {
            ValuesStr = valuesStr;
        }

        public ViewDataKind ConfigTo { get; set; }

        /// <summary>缺位或不是 0..2 的位读作 Invalid。</summary>
        public string ValuesStr
        {
            get
            {
                char[] cs = new char[m_values.Length];
                for (int i = 0; i < cs.Length; i++) cs[i] = (char)('0' + (int)m_values[i]);
                return new string(cs);
            }
            set
            {
                for (int i = 0; i < m_values.Length; i++)
                {
                    // A null string or a position past its end reads as 0, so "011" sets the slots
                    // to 0, 1, 1, 0, 0.
                    int n = value != null && i < value.Length ? value[i] - '0' : 0;
                    // Any character outside '0' through the digit of ShortName becomes Invalid.
                    m_values[i] = n >= 0 && n <= (int)ViewPropertyKind.ShortName ? (ViewPropertyKind)n : ViewPropertyKind.Invalid;
                }
            }
        }

        public ViewPropertyKind this[ViewDataKind kind]
        {
            get { return m_values[(int)kind]; }
            set { m_values[(int)kind] = value; }
        }

        public VcViewConfigItem Clone()
        {
            var ret = this.MemberwiseClone() as VcViewConfigItem;
            // The array is copied so that the clone's settings change independently of the source.
            ret.m_values = (ViewPropertyKind[])m_values.Clone();
            return ret;
        }
    }
}
