using System;
using System.Data;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12SA.Model
{
    /// <summary>
    /// Excel 文件操作职责接口。
    /// </summary>
    public interface IExcelFileLoader
    {
        /// <summary>
        /// 枚举表单。
        /// </summary>
        /// <param name="fileName">文件名。</param>
        /// <returns>成功与否 和 表单名称集合</returns>
        KeyText<IList<string>> ListExcelSheets(string fileName);

        /// <summary>
        /// 读取 Excel 文件。
        /// </summary>
        /// <param name="fileName">Excel 文件名。</param>
        /// <param name="sheetName">表单名称。</param>
        KeyText<ExcelData> LoadExcelData(string fileName, string sheetName);

        /// <summary>
        /// 数据值转成学生列表。
        /// </summary>
        /// <param name="data">数据。</param>
        /// <param name="columnSchema">列模式。</param>
        /// <returns>成功与否 和 学生集合</returns>
        KeyText<IList<EnASStudent>> Convert(DataTable data, ColumnSchema columnSchema);
    }

    /// <summary>
    /// 列模式分析职责。
    /// </summary>
    public interface IColumnSchemaAnalyzer
    {
        /// <summary>
        /// 分析。
        /// </summary>
        /// <param name="values">列模式项集合。</param>
        void Analyzer(IList<EnASColumnSchemaItem> values);
    }

    /// <summary>
    /// 编班引擎职责。
    /// </summary>
    public interface IArrageSquadEngine
    {
        /// <summary>
        /// 执行编班。
        /// </summary>
        /// <param name="valueSchemas">列模式。</param>
        /// <param name="config">配置。</param>
        /// <param name="values">值数列集合。</param>
        /// <returns>成功与否 和 值数列集合。</returns>
        KeyText<IList<EnASStudent>> Arrange(ColumnSchema valueSchemas, EnASSolution config, IList<EnASStudent> values);

        /// <summary>
        /// 执行平衡。
        /// </summary>
        /// <param name="valueSchemas">列模式。</param>
        /// <param name="config">配置。</param>
        /// <param name="values">值数列集合。</param>
        /// <returns>成功与否 和 值数列集合。</returns>
        KeyText<IList<EnASStudent>> Perfecter(ColumnSchema valueSchemas, EnASSolution config, IList<EnASStudent> values);
    }
}
