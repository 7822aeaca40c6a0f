using System.Data;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12SA.Model
{
    /// <summary>
    /// 成绩分析步骤状态。
    /// </summary>
    public enum ScoreAnalyzerStep
    {
        // 空白。
        Empty,

        // 等待操作成绩与列模式。
        WaitForConfig,

        // 完成。
        complete
    }

    /// <summary>
    /// 数据源业务规则接口。
    /// </summary>
    public interface IScoreAnalyzerBizRule1
    {
        /// <summary>
        /// 数据名称。
        /// </summary>
        string DataName { get; }

        /// <summary>
        /// 成绩分析步骤状态。
        /// </summary>
        ScoreAnalyzerStep Step { get; }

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
        List<EnASColumnSchemaItem> SourceDataSchema { get; }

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

    /// <summary>
    /// 成绩分析结果规则接口定义。
    /// </summary>
    public interface IScoreAnalyzerDef
    {
        /// <summary>
        /// 成绩分析。平均分。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetResultAnalysis_Average(string stepString);

        /// <summary>
        /// 成绩分析。人数统计。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetResultAnalysis_Count(string stepString);

        /// <summary>
        /// 成绩分析。班级成绩。
        /// </summary>
        /// <param name="stepString">步进表达式</param>
        KeyText<DataTable> GetResultAnalysis_Grade(string stepString);
    }
}
