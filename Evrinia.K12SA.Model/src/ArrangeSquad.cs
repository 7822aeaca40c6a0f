using System.Data;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12SA.Model
{
    /// <summary>
    /// 排班步骤状态。
    /// </summary>
    public enum ArrangeSquadStep
    {
        // 空白。
        Empty,

        // 等待操作成绩与列模式。
        WaitForConfig,

        // 等待编排班级。
        WaitForArrange,

        // 完成。
        complete
    }

    /// <summary>
    /// 数据源业务规则接口。
    /// </summary>
    public interface IArrageSquadBizRule
    {
        /// <summary>
        /// 数据名称。
        /// </summary>
        string DataName { get; }

        /// <summary>
        /// 班级编排步骤状态。
        /// </summary>
        ArrangeSquadStep Step { get; }

        /// <summary>
        /// 枚举Excel表单。
        /// </summary>
        KeyText<IList<string>> ListExcelSheets(string fileName);

        /// <summary>
        /// 加载数据-Excel 文件。
        /// </summary>
        KeyText<bool> LoadData_ExcelFile(string fileName, string sheetName);

        /// <summary>
        /// 源数据。
        /// </summary>
        DataTable SourceData { get; }

        /// <summary>
        /// 源数据模式。
        /// </summary>
        IList<EnASColumnSchemaItem> SourceDataSchema { get; }

        /// <summary>
        /// 获取格式化数据模式。
        /// </summary>
        ColumnSchema GetFormatDataSchema();

        /// <summary>
        /// 设置经格式化后的数据模式。
        /// </summary>
        KeyText<bool> SetFormatDataSchema(List<EnASColumnSchemaItem> values);

        /// <summary>
        /// 格式化数据数量。
        /// </summary>
        int FormatDataCount { get; }

        /// <summary>
        /// 获取格式化数据。
        /// </summary>
        DataTable FormatDataTable { get; }

        /// <summary>
        /// 执行排班。
        /// </summary>
        KeyText<bool> Arrange(EnASSolution config);

        /// <summary>
        /// 执行平衡。
        /// </summary>
        KeyText<bool> Perfecter(EnASSolution config);

        /// <summary>
        /// 姓名相似集合。
        /// </summary>
        DataTable NameLikeStudents { get; }

        /// <summary>
        /// 排班结果数据。
        /// </summary>
        DataTable ResultDataTable { get; }


        /// <summary>
        /// 生成结果数据分析。平均分。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetDataAnalysis_Average(string stepString);

        /// <summary>
        /// 生成结果数据分析。人数统计。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetDataAnalysis_Count(string stepString);

        /// <summary>
        /// 生成结果数据分析。班级成绩。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetDataAnalysis_Grade(string stepString);
    }
}
