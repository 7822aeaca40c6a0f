using System.Collections.Generic;
using TorsaRen.Extend;
using System.Data;

namespace Evrinia.SquadArrage.Model
{
    /// <summary>
    /// 成绩统计分析引擎的规范
    /// </summary>
    public interface IScoreAnalyzerBizRule1
    {
        /// <summary>
        /// 当前分析的名字
        /// </summary>
        string DataName { get; }
        /// <summary>
        /// 当前进展到的步骤
        /// </summary>
        ScoreAnalyzerStep Step { get; }
        /// <summary>
        /// 根据XLS文件名称 返回该XLS文件的工作簿列表
        /// </summary>
        KeyText<IList<string>> ListExcelSheets(string fileName);

        /// <summary>
        /// 装载成绩表数据(第一步)
        /// 装载后 Step = WaitForConfig
        /// 原始数据 SourceData 
        /// 原始数据 Schema SourceDataSchema
        /// </summary>
        KeyText<bool> LoadData_ExcelFile(string fileName, string sheetName);

        // 工作簿的原始表格
        DataTable SourceData { get;}
        // 工作簿成绩表的Schema
        List<EnASColumnSchemaItem> SourceDataSchema { get;}

        /// <summary>
        /// 获取格式化数据的Schema（第二步）
        /// </summary>
        ColumnSchema GetFormatDataSchema();

        /// <summary>
        /// 设置新的Schema (第三步)
        /// </summary>
        KeyText<bool> SetFormatDataSchema(List<EnASColumnSchemaItem> values);

        // 成绩的条数
        int FormatDataCount { get; }
        // 成绩的Datatable
        DataTable FormatDataTable { get;}

        /// <summary>
        /// 根据需求分析操作步骤，获取结果
        /// </summary>
        KeyText<DataTable> GetDataAnalysis_Average(string stepString);
        /// <summary>
        /// Takes a step string like the Average method does, and also returns its result as a
        /// DataTable.
        /// </summary>
        KeyText<DataTable> GetDataAnalysis_Count(string stepString);
        KeyText<DataTable> GetDataAnalysis_Grade(string stepString);
    }
    /// <summary>
    /// 成绩统计分析引擎及主类
    /// </summary>
    public interface IScoreAnalyzerDef
    {
        /// <summary>
        /// 设置需求分析操作步骤
        /// 获取结果
        /// </summary>
        KeyText<DataTable> GetResultAnalysis_Average(string stepString);
        /// <summary>
        /// These repeat the GetDataAnalysis trio of the business rule interface under Result names.
        /// </summary>
        KeyText<DataTable> GetResultAnalysis_Count(string stepString);
        KeyText<DataTable> GetResultAnalysis_Grade(string stepString);

    }

    /// <summary>
    /// Tracks the numbered workflow; the first step, loading a sheet, moves Step to WaitForConfig.
    /// </summary>
    public enum ScoreAnalyzerStep
    {
        /// <summary>
        /// First member, so it is the zero default of any unset ScoreAnalyzerStep field.
        /// </summary>
        Empty,
        WaitForConfig,
        complete
    }    
}
