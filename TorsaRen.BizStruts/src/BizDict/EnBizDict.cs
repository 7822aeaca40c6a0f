/*
 * Plain data row of a grouped dictionary: Kind groups entries, Sequence orders them and IsInvalid
 * flags them, while each entry is keyed by a 32-bit number or a string and carries a 64-bit
 * number, a string and a description as its value. Unlike the log and config entities it carries
 * no ORM attributes.
 */
using System;
using System.Dynamic;

namespace TorsaRen.BizStruts.BizDict
{
    public class EnBizDict
    {
        public long AutoId { get; set; }

        /// <summary>
        /// 类型及其说明
        /// </summary>
        public string Kind { get; set; }

        public string KindDescription { get; set; }

        public bool IsInvalid { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sequence { get; set; }

        public int KeyInt32 { get; set; }

        public string KeyString { get; set; }

        public Int64 ValueInt64 { get; set; }

        public string ValueString { get; set; }

        public string ValueDescription { get; set; }

        //显示用
        public override string ToString()
        {
            // Leaves out AutoId, Sequence, KindDescription and ValueDescription; null strings
            // print as empty text.
            return "Kind:" + this.Kind
                + " IsInvalid:" + this.IsInvalid.ToString() + "   "
                + "KeyInt32:" + this.KeyInt32 + " KeyString:" + this.KeyString + "   "
                + "ValueInt64:" + this.ValueInt64 + " ValueString:" + this.ValueString;
        }

        /// <summary>
        /// Shallow copy; all members are values or immutable strings, so the copy is independent.
        /// </summary>
        public EnBizDict Clone()
        {
            return this.MemberwiseClone() as EnBizDict;
        }
    }
}
