using System;
using System.Xml.Serialization;

using TorsaRen.Framework;

using TorsaRen.Framework.ORM;


namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 学生课实体类，对应的数据库表：TXK_StudentLesson
    /// 所属解决方案：排课走班模块
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TXK_StudentLesson", FieldDefaultPrefix = "F")]
    public class EnXK_StudentLesson : ISlnEntity
    {
        /// <summary>
        /// 自增长编号
        /// </summary>
        [OrmPK()]
        public long AutoId { get; set; }
        /// <summary>
        /// 所属解决方案Id
        /// </summary>
        [OrmValue()]
        public long SolutionId { get; set; }
        /// <summary>
        /// 课组Id
        /// </summary>
        [OrmValue()]
        public long GroupId { get; set; }
        /// <summary>
        /// 学生Id
        /// </summary>
        [OrmValue()]
        public long StudentId { get; set; }
        /// <summary>
        /// 科目Id
        /// </summary>
        [OrmValue()]
        public long SubjectId { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public string LessonKind { get; set; }
        /// <summary>
        /// 需要活动数
        /// </summary>
        [OrmValue()]
        public int ActCount { get; set; }
        /// <summary>
        /// 科目分数
        /// </summary>
        [OrmValue()]
        public double SubjectMark { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [OrmValue()]
        public string Remark { get; set; }
        /// <summary>
        /// 课Id
        /// </summary>
        [OrmValue()]
        public long LessonId { get; set; }
    }
}
