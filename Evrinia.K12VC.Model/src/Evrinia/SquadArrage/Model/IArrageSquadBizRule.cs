using System.Collections.Generic;
using System.Data;
using TorsaRen.Extend;

namespace Evrinia.SquadArrage.Model
{
    /// <summary>
    /// Steps run in order: list sheets, load a sheet, set the schema, arrange, optionally refine,
    /// then analyse.
    /// </summary>
    public interface IArrageSquadBizRule
    {

        #region 接口元素（准备数据）

            /// <summary>
            /// 资源名称
            /// </summary>
            string DataName { get;}

            /// <summary>
            /// 准备步骤
            /// </summary>
            ArrangeSquadStep Step { get; }

            /// <summary>
            /// 列出Excel文档中的所有工作表
            /// </summary>
            /// <param name="fileName"></param>
            /// <returns></returns>
            KeyText<IList<string>> ListExcelSheets(string fileName);

            /// <summary>
            /// 读入Excel文档中某个工作表的数据
            /// </summary>
            /// <param name="fileName"></param>
            /// <param name="sheetName"></param>
            /// <returns></returns>
            KeyText<bool> LoadData_ExcelFile(string fileName, string sheetName);

             /// <summary>
            /// 源数据（学生名单）
            /// </summary>
            DataTable SourceData { get; }

            /// <summary>
            /// 源数据的结构
            /// </summary>
            IList<EnASColumnSchemaItem> SourceDataSchema { get; }

            /// <summary>
            /// 当前编班数据的结构
            /// </summary>
            /// <returns></returns>
            ColumnSchema GetFormatDataSchema();

            /// <summary>
            /// 设置当前编班数据的结构
            /// </summary>
            /// <param name="values"></param>
            /// <returns></returns>
            KeyText<bool> SetFormatDataSchema(List<EnASColumnSchemaItem> values);

            /// <summary>
            /// 给学生分班数量
            /// </summary>
            int FormatDataCount { get;}

            /// <summary>
            /// 格式化后的数据（学生名单）
            /// </summary>
            DataTable FormatDataTable { get; }

        #endregion


        #region （排班）

            /// <summary>
            /// 给学生分班
            /// </summary>
            /// <param name="config"></param>
            /// <returns></returns>
            KeyText<bool> Arrange(EnASSolution config);

            /// <summary>
            /// 优化班级
            /// </summary>
            /// <param name="config"></param>
            /// <returns></returns>
            KeyText<bool> Perfecter(EnASSolution config);

            /// <summary>
            /// 同姓名学生
            /// </summary>
            DataTable NameLikeStudents { get; }

            /// <summary>
            /// 分班结果
            /// </summary>
            DataTable ResultDataTable { get; }

        #endregion


        #region (排班结果分析）

            /// <summary>
            /// The three analyses report per-class averages, counts and grades; stepString picks
            /// the stage of results to analyse.
            /// </summary>
            KeyText<DataTable> GetDataAnalysis_Average(string stepString);

            KeyText<DataTable> GetDataAnalysis_Count(string stepString);

            KeyText<DataTable> GetDataAnalysis_Grade(string stepString);

            #endregion

        }
}
