/*
 * ORM entity for one grade's lesson settings in a solution. It holds lesson and double-lesson
 * counts, a sync flag and a balance group. Its owner and category names are filled from joins on
 * OwnerId and LessonCategoryId.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 年级课务(一个年级一门科目的课时设定)
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCGradeLesson", FieldDefaultPrefix = "F")]
    public class EnVCGradeLesson : ISlnEntity
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmJoinKey(JoinToEntity = typeof(EnPFUser))]
        public long OwnerId { get; set; }
        /// <summary>
        /// Joined from EnPFUser.UserName through OwnerId.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "OwnerId", JoinToPropertyName = "UserName")]
        public string OwnerName { get; set; }
        [OrmJoinKey(JoinToEntity = typeof(EnVCLessonCategory))]
        public long LessonCategoryId { get; set; }
        /// <summary>
        /// Joined from EnVCLessonCategory.Name through LessonCategoryId.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "LessonCategoryId", JoinToPropertyName = "Name")]
        public string LessonCategoryName { get; set; }
        [OrmValue]
        public long GradeId { get; set; }
        [OrmValue]
        public long SubjectId { get; set; }
        [OrmValue]
        public bool IsOutOfSync { get; set; }
        /// <summary>
        /// Both counts are marked InterdictNull and are plain ints, so a new instance starts at 0.
        /// </summary>
        [OrmValue(InterdictNull = true)]
        public int LessonActCount { get; set; }
        [OrmValue(InterdictNull = true)]
        public int DblLessonActCount { get; set; }
        [OrmValue(Size = 40)]
        public string GroupForBalance { get; set; }

        /// <summary>
        /// Shallow copy; every member is a value type or a string.
        /// </summary>
        public EnVCGradeLesson Clone()
        {
            return this.MemberwiseClone() as EnVCGradeLesson;
        }
    }
}
