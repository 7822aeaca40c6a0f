/*
 * Defines the column kinds, the model constants and the schema types that describe columns read
 * from a spreadsheet. ExcelData pairs a list of column schema items with the loaded DataTable.
 * Building a ColumnSchema from a list clones each item, then gives every score, state or text
 * column a ValueIndex counted within its own kind and records how many columns each kind has. The
 * Clone methods copy items and their state lists, so a copy can be edited without changing the
 * source. EnASSolution holds the arrange settings: the number of classes and whether to avoid
 * similar names.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evrinia.K12SA.Model
{
    #region ColumnKind, PropertyKind

    /// <summary>
    /// Each member carries a Description attribute with its display text; ColumnKind repeats these
    /// three value kinds after its fixed-role kinds.
    /// </summary>
    public enum PropertyKind
    {
        [Description("未知")]
        Unknown,
        [Description("成绩值")]
        ScoreValue,
        [Description("状态值")]
        StateValue,
        [Description("文本值")]
        TextValue,
    }

    /// <summary>
    /// 列种类。
    /// </summary>
    public enum ColumnKind
    {
        [Description("未知")]
        Unknown,
        [Description("编号")]
        KeyCode,
        [Description("姓名")]
        Name,
        [Description("原班级")]
        OldSquad,
        [Description("总分")]
        ScoreTotal,
        [Description("性别")]
        Sex,
        [Description("成绩值")]
        ScoreValue,
        [Description("状态值")]
        StateValue,
        [Description("文本值")]
        TextValue,
    }
    #endregion

    /// <summary>
    /// SGArrageSquad 模型常量。
    /// </summary>
    public static class ASConst
    {
        /// <summary>
        /// 原班级列名。
        /// </summary>
        public const string ColumnTitle_OldSquad = "原班级";

        /// <summary>
        /// 班级列名。
        /// </summary>
        public const string ColumnTitle_Squad = "班级";

        /// <summary>
        /// 姓名列名。
        /// </summary>
        public const string ColumnTitle_Name = "姓名";

        /// <summary>
        /// 总分列名。
        /// </summary>
        public const string ColumnTitle_ScoreTotal = "总分";

        /// <summary>
        /// 班级最大数量。
        /// </summary>
        public const int MaxSquadCount = 100;

        /// <summary>
        /// 缺省班级人员数量。
        /// </summary>
        public const int DefaultStudentCount = 50;

        /// <summary>
        /// 状态最大数。
        /// </summary>
        public const int MaxStateCount = 6;


    }

    #region ExcelData, ColumnSchema, EnASColumnSchemaItem

    /// <summary>
    /// Excel 文件数据。
    /// </summary>
    public class ExcelData
    {
        /// <summary>
        /// 列模式。
        /// </summary>
        public List<EnASColumnSchemaItem> ColumnSchemas { get; set; }

        /// <summary>
        /// 数据表。
        /// </summary>
        public DataTable DataTable { get; set; }
    }

    /// <summary>
    /// 列模式。 
    /// </summary>
    [Serializable]
    public class EnASColumnSchemaItem
    {
        /// <summary>
        /// 构造。
        /// </summary>
        public EnASColumnSchemaItem()
        {
            // States starts as an empty list rather than null, because Clone builds a new List
            // from it and that constructor needs a non-null list.
            this.States = new List<string>();
        }

        /// <summary>
        /// 列名。
        /// </summary>
        public string Name { get; set; }

        private ColumnKind _kind;

        /// <summary>
        /// 列种类。
        /// </summary>
        public ColumnKind Kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        /// <summary>
        /// 空白行数。
        /// </summary>
        public int NullValueRowCount { get; set; }

        /// <summary>
        /// 数值行数。
        /// </summary>
        public int NumberRowCount { get; set; }

        /// <summary>
        /// 合计。
        /// </summary>
        public double Sum { get; set; }

        /// <summary>
        /// 值序列索引。
        /// </summary>
        public int ValueIndex { get; set; }

        /// <summary>
        /// 状态范围。
        /// </summary>
        public List<string> States { get; set; }

        /// <summary>
        /// 输出文本。
        /// </summary>
        /// <returns>字符串。</returns>
        public override string ToString()
        {
            // For ValueIndex 2, Kind ScoreValue and Name "Math" this returns "2  ScoreValue
            // Math", with two spaces after the index and four after the kind.
            return this.ValueIndex.ToString() + "  " + this.Kind.ToString() + "    " + this.Name;
        }

        /// <summary>
        /// 深层复制。
        /// </summary>
        /// <returns></returns>
        public EnASColumnSchemaItem Clone()
        {
            // MemberwiseClone copies the scalar fields and would share the States list, so the
            // copy gets its own list.
            var result = this.MemberwiseClone() as EnASColumnSchemaItem;
            result.States = new List<string>(this.States);
            return result;
        }
    }

    /// <summary>
    /// 模式。
    /// </summary>
    public class ColumnSchema
    {
        /// <summary>
        /// 构造。
        /// </summary>
        public ColumnSchema()
        {
            this.Items = new List<EnASColumnSchemaItem>();
        }

        /// <summary>
        /// 构造。
        /// </summary>
        /// <param name="values">列模式项集合。</param>
        public ColumnSchema(List<EnASColumnSchemaItem> values)
        {
            // The items are cloned before ValueIndex is set below, so the caller's items keep
            // their original indexes.
            this.Items = new List<EnASColumnSchemaItem>();

            foreach (var item in values)
            {
                this.Items.Add(item.Clone());
            }

            this.ScorePropertyCount = 0;
            this.StatePropertyCount = 0;
            this.TextPropertyCount = 0;

            // For kinds [Name, ScoreValue, Sex, ScoreValue, StateValue, TextValue], the scores get
            // 0 and 1, Sex gets 0, StateValue gets 1 and the text column gets 0, leaving counts of
            // 2, 2 and 1. Unknown, KeyCode, Name, OldSquad and ScoreTotal items keep whatever
            // ValueIndex they were cloned with.
            foreach (var item in this.Items)
            {
                switch (item.Kind)
                {
                    case ColumnKind.ScoreValue:
                        item.ValueIndex = this.ScorePropertyCount;
                        this.ScorePropertyCount++;
                        break;
                    // Sex columns share the state sequence and count, so a sex column takes a
                    // position among the state values.
                    case ColumnKind.Sex:
                    case ColumnKind.StateValue:
                        item.ValueIndex = this.StatePropertyCount;
                        this.StatePropertyCount++;
                        break;
                    case ColumnKind.TextValue:
                        item.ValueIndex = this.TextPropertyCount;
                        this.TextPropertyCount++;
                        break;
                }
            }
        }

        /// <summary>
        /// 成绩属性个数。
        /// </summary>
        public int ScorePropertyCount { get; set; }

        /// <summary>
        /// 状态属性个数。
        /// </summary>
        public int StatePropertyCount { get; set; }

        /// <summary>
        /// 文本属性个数。
        /// </summary>
        public int TextPropertyCount { get; set; }

        private List<EnASColumnSchemaItem> _items;

        /// <summary>
        /// 项。
        /// </summary>
        public List<EnASColumnSchemaItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// 深层复制。
        /// </summary>
        /// <returns></returns>
        public ColumnSchema Clone()
        {
            // MemberwiseClone carries the three property counts over, but it would share the Items
            // list, so a new list of cloned items replaces it.
            var result = this.MemberwiseClone() as ColumnSchema;
            result.Items = new List<EnASColumnSchemaItem>();

            foreach (var item in this.Items)
            {
                result.Items.Add(item.Clone());
            }

            return result;
        }
    }
    #endregion

    /// <summary>
    /// SA 解决方案。
    /// </summary>
    [Serializable]
    public class EnASSolution
    {
        /// <summary>
        /// 班级数量。
        /// </summary>
        public int SquadCount { get; set; }

        /// <summary>
        /// 避免编排重名。
        /// </summary>
        public bool EviteNameLike { get; set; }
    }
}
