/*
 * Holds timetable display options: row and column layout flags, the separator placed between
 * displayed properties, a font size, and five per-view VcViewConfigItem entries. The items are
 * stored in a lazily created five-slot array that two indexers share. One indexer uses a
 * ViewDataKind value as the slot number. The other picks the slot from an entity type.
 */
using System;
using TorsaRen.Framework.Config;
using TorsaRen.Extend;
using System.Xml.Serialization;

namespace Evrinia.K12VC.Model {
    [Serializable]
    public class VcViewConfig {

        #region -- 常量 --

        public const int FontSizeDef = 10;
        public const int FontSizeMax = 20;

        #endregion

        #region -- 属性 --
        /// <summary>
        /// 班级在上课时空视图-行次序
        /// </summary>
        public bool IsColumnAtSectionsOrder { get; set; }
        /// <summary>
        /// 周日行等于周的结束
        /// </summary>
        public bool IsSundayToEnd { get; set; }
        /// <summary>
        /// 班级在上课时空视图-要素行
        /// </summary>
        public bool IsColumnAtProperty { get; set; }
        /// <summary>
        /// 要素分隔符类型
        /// </summary>
        public ViewTextSplit SplitOfProperty { get; set; }

        /// <summary>
        /// 字体设置
        /// </summary>
        public int FontSizeCfg { get; set; }
        #endregion
        /// <summary>
        /// 数据视图配置项合集
        /// </summary>
        private VcViewConfigItem[] Value;
        /// <summary>
        /// The enum value is used directly as the array index, so it must be 0 to 4. Reading before
        /// any set returns null, and the first set allocates the array.
        /// </summary>
        public VcViewConfigItem this[ViewDataKind idx] { get { return Value == null ? null : Value[(int)idx]; } set { if (Value == null) Value = new VcViewConfigItem[5]; Value[(int)idx] = value; } }
        public VcViewConfigItem this[Type idxType] {
            get {
                if (Value == null) return null;
                // Checks run in order Squad, Subject, Teacher, Classroom, Resource, mapping to
                // slots 0 to 4. Each check also accepts subclasses, and the first match wins. An
                // unknown type reads as null.
                if (idxType == typeof(EnVCSquad) || idxType.IsSubclassOf(typeof(EnVCSquad))) return Value[0];
                if (idxType == typeof(EnVCSubject) || idxType.IsSubclassOf(typeof(EnVCSubject))) return Value[1];
                if (idxType == typeof(EnVCTeacher) || idxType.IsSubclassOf(typeof(EnVCTeacher))) return Value[2];
                if (idxType == typeof(EnVCClassroom) || idxType.IsSubclassOf(typeof(EnVCClassroom))) return Value[3];
                if (idxType == typeof(EnVCResource) || idxType.IsSubclassOf(typeof(EnVCResource))) return Value[4];
                return null;
            }
            set {
                // The array is created even when the type matches none of the checks, and in that
                // case the value is silently dropped.
                if (Value == null) Value = new VcViewConfigItem[5];
                if (idxType == typeof(EnVCSquad) || idxType.IsSubclassOf(typeof(EnVCSquad))) Value[0] = value;
                else if (idxType == typeof(EnVCSubject) || idxType.IsSubclassOf(typeof(EnVCSubject))) Value[1] = value;
                else if (idxType == typeof(EnVCTeacher) || idxType.IsSubclassOf(typeof(EnVCTeacher))) Value[2] = value;
                else if (idxType == typeof(EnVCClassroom) || idxType.IsSubclassOf(typeof(EnVCClassroom))) Value[3] = value;
                else if (idxType == typeof(EnVCResource) || idxType.IsSubclassOf(typeof(EnVCResource))) Value[4] = value;
            }
        }
        /// <summary>
        /// 获取PropertySplit转化的串
        /// </summary>
        /// <param name="newLineStr">换行符类型的转换值</param>
        /// <returns></returns>
        public string GetSplitOfPropertyStr(string newLineStr) {
            // The caller chooses what a line break means, for example "\n" or an HTML break. That
            // string is also returned for any value not listed.
            switch (this.SplitOfProperty) {
                case ViewTextSplit.Blank:
                    return " ";
                case ViewTextSplit.Comma:
                    return ", ";
                case ViewTextSplit.NewLine:
                    return newLineStr;
                case ViewTextSplit.Semicolon:
                    return "; ";
                case ViewTextSplit.ShortHorizontal:
                    return "-";
            }
            return newLineStr;
        }
        public VcViewConfig Clone() {
            var ret = this.MemberwiseClone() as VcViewConfig;
            if (this.Value != null) {
                // Copies each item through its own Clone, so editing the clone's view items leaves
                // this instance's items untouched. Null slots stay null.
                ret.Value = new VcViewConfigItem[Value.Length];
                for (int i = 0; i < Value.Length; i++)
                    ret.Value[i] = Value[i] == null ? null : Value[i].Clone();
            }
            return ret;
        }
    }
}
