/*
 * ORM entity that names one lesson category within a solution; EnVCGradeLesson joins its Name
 * through LessonCategoryId.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课别
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCLessonCategory", FieldDefaultPrefix = "F")]
    public class EnVCLessonCategory : ISlnEntity
    {
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue(Title = "名称", Size = 40)]
        public string Name { get; set; }

        public EnVCLessonCategory Clone()
        {
            // Shallow copy; every member is a value type or a string.
            return this.MemberwiseClone() as EnVCLessonCategory;
        }
    }
}
