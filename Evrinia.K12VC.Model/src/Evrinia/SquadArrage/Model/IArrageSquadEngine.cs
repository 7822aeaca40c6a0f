/*
 * Declares the contract for arranging a list of students into squads under a column schema and a
 * solution configuration; both operations return the student list wrapped in a KeyText.
 */
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.SquadArrage.Model
{
    public interface IArrageSquadEngine
    {
        /// <summary>
        /// 生成一次排班方案
        /// </summary>
        KeyText<IList<EnASStudent>> Arrange(ColumnSchema valueSchemas, EnASSolution config, IList<EnASStudent> values);

        /// <summary>
        /// 根据个人意愿优化排班
        /// 为每个学生的单次排班造一个单次的排班方案
        /// 然后执行一次 Arrange（）
        /// </summary>
        KeyText<IList<EnASStudent>> Perfecter(ColumnSchema valueSchemas, EnASSolution config, IList<EnASStudent> values);
    }
}
