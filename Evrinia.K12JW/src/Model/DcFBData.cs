using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.K12JW.Model;

namespace Evrinia.K12JW.Model
{
    // Inside the namespace so System.Linq is found before SGLinq for OrderBy/Select;
    // TryToDictionary comes from SGLinq.
    using System.Linq;

    /// <summary>
    /// 分班数据
    /// </summary>
    public class DcFBData
    {
        /// <summary>
        /// 分班年级
        /// </summary>
        public JWPfSchool School { get; set; }

        /// <summary>
        /// 分班方案
        /// </summary>
        public FBSolution Solution { get; set; }

        /// <summary>
        /// 分班指标
        /// </summary>
        public FBSolutionConfig SolutionCfg { get; set; }


        /// <summary>
        /// 参与分班的学生，必须按班次要求排序
        /// </summary>
        public List<FBStudent> StudentList { get; set; }

        /// <summary>
        /// 班次安排
        /// </summary>
        public List<FBStudentAppointSquad> StudentAppointSquadList { get; set; }

        /// <summary>
        /// 属性
        /// </summary>
        public List<FBStudentPropertySchema> SchemaList { get; set; }
        /// <summary>
        /// 学生属性值
        /// </summary>
        public List<FBStudentPropertyValue> ValueList { get; set; }

        /// <summary>
        /// 对内容进行排序
        /// </summary>
        public void Sort()
        {
            // Sorting on stable keys makes the order of the data independent of how it was loaded,
            // so repeated runs see the same input order. The StudentList summary asks for an order
            // set by class requirements, and this sort replaces that order with RegisterId then
            // StudentName.
            StudentList = StudentList.OrderBy(x=>x.RegisterId).ThenBy(x=>x.StudentName).ToList();
            SchemaList = SchemaList.OrderBy(x => x.PropertyKind).ThenBy(x => x.PropertyName).ToList();

            // Lookups are keyed by ID so each value can be ordered by its owning student and
            // schema rather than by its own fields.
            var studentDict = StudentList.TryToDictionary(x => x.ID);
            var schemaDict = SchemaList.TryToDictionary(x => x.ID);

            // A value whose student or schema is not in the lookup gets a null key at that level
            // and still stays in the list.
            ValueList = ValueList.OrderBy(x => studentDict.TryGetValue(x.StudentId)?.RegisterId)
                .ThenBy(x=> studentDict.TryGetValue(x.StudentId)?.StudentName)
                .ThenBy(x => schemaDict.TryGetValue(x.SchemaId)?.PropertyKind)
                .ThenBy(x => schemaDict.TryGetValue(x.SchemaId)?.PropertyName).ToList();
        }

        public override string ToString()
        {
            // Solution and SchemaList must be non-null here, while a null StudentList is reported
            // as a count of 0.
            return Solution.Name + " " + string.Join(",",SchemaList.Select(x => x.PropertyName + ": "+x.PropertyKind)) + " StudentCount: " + (StudentList == null ? 0 : StudentList.Count);
        }
    }
}
