using System;
using System.Collections;
using System.Collections.Generic;
using TorsaRen.Extend;
using System.IO;

namespace TorsaRen.ExcelImportExport
{
    /// <summary>
    /// Plane reads one sheet of one type, Multilayer several sheets of one type, and Heterogeneity
    /// one sheet per type in the list. Column titles and sheet names come from the attributes on
    /// the record classes.
    /// </summary>
    public interface IExcelImportExport
    {
        /// <summary>
        /// 表格模板管理对象
        /// </summary>
        IExcelColumnMng ExcelColumnMng { get; }

        /// <summary>
        /// 生成模板(单一表格)
        /// </summary>
        /// <param name="filename">写入服务器地址的文件名</param>
        KeyText<bool> CreateTemplatePlane<T>(string filename);

        /// <summary>
        /// 导出平台(单一表格)
        /// </summary>
        /// <param name="filename">写入服务器地址的文件名</param>
        /// <param name="values">数据集</param>
        KeyText<bool> ExportPlane<T>(string filename, IList<T> values) where T : class, new();

        /// <summary>
        /// 导出平台(单一表格)
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        Stream ExportPlane<T>(IList<T> values) where T : class, new();

        /// <summary>
        /// 导入平台(单一表格)
        /// </summary>
        /// <param name="filename">服务器地址的文件名</param>
        KeyText<IList<T>> ImportPlane<T>(string filename) where T : class, new();

        /// <summary>
        /// 导入平台(单一表格)
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        KeyText<IList<T>> ImportPlane<T>(Stream stream) where T : class, new();

        /// <summary>
        /// 导出平台(多层次表格)
        /// </summary>
        /// <param name="filename">写入服务器地址的文件名</param>
        /// <param name="values">数据集</param>
        KeyText<bool> ExportMultilayer<T>(string filename, IList<SheetData<T>> values) where T : class, new();

        /// <summary>
        /// 导出平台(多层次表格)
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        Stream ExportMultilayer<T>(IList<SheetData<T>> values) where T : class, new();

        /// <summary>
        /// 导入平台(多层次表格)
        /// </summary>
        /// <param name="filename">服务器地址的文件名</param>
        KeyText<IList<SheetData<T>>> ImportMultilayer<T>(string filename) where T : class, new();

        /// <summary>
        /// 导入平台(多层次表格)
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        KeyText<IList<SheetData<T>>> ImportMultilayer<T>(Stream stream) where T : class, new();

        /// <summary>
        /// 生成模板(混种多元化，不推荐)
        /// </summary>
        /// <param name="filename">写入服务器地址的文件名</param>
        /// <param name="temples">类型集</param>
        KeyText<bool> CreateTemplateHeterogeneity(string filename, IList<Type> temples);

        /// <summary>
        /// 生成模板(混种多元化，不推荐)
        /// </summary>
        /// <param name="temples"></param>
        /// <returns></returns>
        Stream CreateTemplateHeterogeneity(IList<Type> temples);

        /// <summary>
        /// 导出平台(混种多元化，不推荐)
        /// </summary>
        /// <param name="filename">写入服务器地址的文件名</param>
        /// <param name="values">数据集的集合</param>
        KeyText<bool> ExportHeterogeneity(string filename, IList<IList> values);

        /// <summary>
        /// 导出平台(混种多元化，不推荐)
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        Stream ExportHeterogeneity(IList<IList> values);

        /// <summary>
        /// 导入平台(混种多元化，不推荐)
        /// </summary>
        /// <param name="filename">服务器地址的文件名</param>
        /// <param name="temples">类型集</param>
        KeyText<IList<IList>> ImportHeterogeneity(string filename, IList<Type> temples);

        /// <summary>
        /// 导入平台(混种多元化，不推荐)
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="temples"></param>
        /// <returns></returns>
        KeyText<IList<IList>> ImportHeterogeneity(Stream stream, IList<Type> temples);

        IList<T> FindTList<T>(IList<IList> values);
    }
}
