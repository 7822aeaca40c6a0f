using System;
using System.Collections.Generic;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12SA.Model
{
    #region EnSAScore, EnSAStudent

    /// <summary>
    /// 成绩空值处理。
    /// </summary>
    public enum ScoreEmptyDo
    {
        /// <summary>
        /// 不计入。
        /// </summary>
        Ignore,

        /// <summary>
        /// 按零分。
        /// </summary>
        AsZero,

        /// <summary>
        /// 按平均分。
        /// </summary>
        AsAverage,
    }

    /// <summary>
    /// 成绩级别。
    /// </summary>
    public enum ScoreLevel
    {
        /// <summary>
        /// 按终点。
        /// </summary>
        ByEndPoint,

        /// <summary>
        /// 按学年。
        /// </summary>
        ByYear,

        /// <summary>
        /// 按学期。
        /// </summary>
        ByTerm,

        /// <summary>
        /// 按季度。
        /// </summary>
        ByQuarter,

        /// <summary>
        /// 按月。
        /// </summary>
        ByMonth,

        /// <summary>
        /// 双周。
        /// </summary>
        Biweekly,

        /// <summary>
        /// 每周。
        /// </summary>
        Weekly,

        /// <summary>
        /// 每日。
        /// </summary>
        Daily,
    }

    /// <summary>
    /// SA 成绩记录实体。
    /// </summary>
    [OrmEntity(TableName = "TSAScore", FieldDefaultPrefix = "F")]
    public class EnSAScore
    {
        /// <summary>
        /// 自动编号。
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 用户 Id。
        /// </summary>
        [OrmValue(Index = true)]
        public long CustomerId { get; set; }

        /// <summary>
        /// 负责人 Id。
        /// </summary>
        [OrmValue]
        public long OwnerId { get; set; }

        /// <summary>
        /// 名称。
        /// </summary>
        [OrmValue(Title = "考试名称", Size = 50)]
        public string Name { get; set; }

        /// <summary>
        /// 文件名称。
        /// </summary>
        [OrmValue(Title = "导入自", Size = 200)]
        public string FileName { get; set; }

        /// <summary>
        /// 导入时间。
        /// </summary>
        [OrmValue(Title = "创建时间")]
        public DateTime TimeOfCreate { get; set; }

        /// <summary>
        /// 级别。
        /// </summary>
        [OrmValue]
        public ScoreLevel ScoreLevel { get; set; }
    }

    /// <summary>
    /// SA 学生实体。
    /// </summary>
    [OrmEntity(TableName = "TSAStudent", FieldDefaultPrefix = "F")]
    public class EnSAStudent
    {
        /// <summary>
        /// 自动编号。
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 成绩 Id。
        /// </summary>
        [OrmValue(Index = true)]
        public long ScoreId { get; set; }

        /// <summary>
        /// 注册号。
        /// </summary>
        [OrmValue]
        public string RegisterId { get; set; }

        /// <summary>
        /// 姓名。
        /// </summary>
        [OrmValue]
        public string Name { get; set; }
        
        /// <summary>
        /// 年级。
        /// </summary>
        [OrmValue]
        public string Grade { get; set; }

        /// <summary>
        /// 班级。
        /// </summary>
        [OrmValue]
        public string Squad { get; set; }
    }
    #endregion

    #region EnASStudent

    /// <summary>
    /// SA 学生模型。
    /// </summary>
    [Serializable]
    public class EnASStudent
    {
        /// <summary>
        /// 构造。
        /// </summary>
        public EnASStudent()
        {
            // All three lists start empty, so values can be appended at once and Clone never
            // copies a null list from a freshly built student.
            this.ScoreValues = new List<double>();
            this.StateValues = new List<string>();
            this.TextValues = new List<string>();
        }

        /// <summary>
        /// 自动编号。
        /// </summary>
        public long AutoId { get; set; }

        /// <summary>
        /// 原班级。
        /// </summary>
        public string OldSquad { get; set; }

        /// <summary>
        /// 班级。
        /// </summary>
        public string Squad { get; set; }

        /// <summary>
        /// 姓名。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 总分。
        /// </summary>
        public double ScoreTotal { get; set; }

        /// <summary>
        /// 姓名拼音。
        /// </summary>
        string _namesPY;

        public string NamesPY
        {
            get { return _namesPY; }
            set { _namesPY = value; }
        }

        /// <summary>
        /// 成绩值集合。
        /// </summary>
        public List<double> ScoreValues { get; set; }

        /// <summary>
        /// 状态值集合。
        /// </summary>
        public List<string> StateValues { get; set; }

        /// <summary>
        /// 文本值集合。
        /// </summary>
        public List<string> TextValues { get; set; }

        /// <summary>
        /// 深层复制。
        /// </summary>
        /// <returns></returns>
        public EnASStudent Clone()
        {
            // MemberwiseClone copies AutoId, both squads, the name, the total and NamesPY; the
            // three value lists are then replaced with copies.
            var result = this.MemberwiseClone() as EnASStudent;
            // Separate lists let a copy's values change without touching the original student; the
            // strings inside are shared.
            result.ScoreValues = new List<double>(this.ScoreValues);
            result.StateValues = new List<string>(this.StateValues);
            result.TextValues = new List<string>(this.TextValues);

            return result;
        }

        #region 排序

        /// <summary>
        /// 按总分比较。
        /// </summary>
        /// <param name="x">对象一。</param>
        /// <param name="y">对象二。</param>
        /// <returns>整数。</returns>
        public static int GradeTotalComparison(EnASStudent x, EnASStudent y)
        {
            // Returns 1 when x has the lower total, so sorting with this comparison puts the
            // highest total first: totals 480, 512 and 495 sort as 512, 495, 480. Equal totals
            // compare as 0, and List.Sort does not keep the input order of such ties.
            return x.ScoreTotal < y.ScoreTotal ? 1 : (x.ScoreTotal == y.ScoreTotal ? 0 : -1);
        }

        #endregion
    }
    #endregion

    #region EnSAScoreSchema, EnSAScoreDetail

    /// <summary>
    /// SA 成绩模式实体。
    /// </summary>
    [OrmEntity(TableName = "TSAScoreSchema", FieldDefaultPrefix = "F")]
    public class EnSAScoreSchema
    {
        /// <summary>
        /// 自动编号。
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 成绩 Id。
        /// </summary>
        [OrmValue(Index = true)]
        public long ScoreId { get; set; }

        /// <summary>
        /// 属性名称。
        /// </summary>
        [OrmValue]
        public string PropertyName { get; set; }

        /// <summary>
        /// 属性种类。
        /// </summary>
        [OrmValue]
        public PropertyKind PropertyKind { get; set; }

        /// <summary>
        /// 成绩空值处理。
        /// </summary>
        [OrmValue]
        public ScoreEmptyDo ScoreEmptyDo { get; set; }

        /// <summary>
        /// 满分。
        /// </summary>
        [OrmValue]
        public double ScoreValueFull { get; set; }

        /// <summary>
        /// 在算总分里的权值，默认是 1。
        /// </summary>
        [OrmValue]
        public double WeightAtTotal { get; set; }
    }

    /// <summary>
    /// SA 成绩模式扩展实体。
    /// </summary>
    public class EnSAScoreSchemaEx : EnSAScoreSchema
    {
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
        /// 状态范围。
        /// </summary>
        public List<string> States { get; set; }

        /// <summary>
        /// 输出文本。
        /// </summary>
        /// <returns>字符串。</returns>
        public override string ToString()
        {
            // Four spaces separate the kind from the name, e.g. "ScoreValue    Math".
            return this.PropertyKind + "    " + this.PropertyName;
        }

        /// <summary>
        /// 深层复制。
        /// </summary>
        /// <returns></returns>
        public EnSAScoreSchemaEx Clone()
        {
            var result = this.MemberwiseClone() as EnSAScoreSchemaEx;
            if (this.States != null) result.States = new List<string>(this.States);
            return result;
        }
    }

    /// <summary>
    /// SA 成绩明细实体。
    /// </summary>
    [OrmEntity(TableName = "TSAScoreDetail", FieldDefaultPrefix = "F")]
    public class EnSAScoreDetail
    {
        /// <summary>
        /// 自动编号。
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// 成绩 Id。
        /// </summary>
        [OrmValue(Index = true)]
        public long ScoreId { get; set; }

        /// <summary>
        /// 学员 Id。
        /// </summary>
        [OrmValue]
        public long StudentId { get; set; }

        /// <summary>
        /// 模式 Id。
        /// </summary>
        [OrmValue]
        public long SchemaId { get; set; }

        /// <summary>
        /// 值文本。
        /// </summary>
        [OrmValue]
        public string Value { get; set; }

        /// <summary>
        /// 值修理文本。
        /// </summary>
        [OrmValue]
        public string ValueRepair { get; set; }

        /// <summary>
        /// 分数值。
        /// </summary>
        [OrmValue]
        public double ScoreValue { get; set; }

        /// <summary>
        /// 状态值。
        /// </summary>
        [OrmValue]
        public string StateValue { get; set; }

        /// <summary>
        /// 文本值。
        /// </summary>
        [OrmValue]
        public string TextValue { get; set; }
    }
    #endregion
}
