/*
 * Represents one lesson as a database row with numbered slots for subjects, squads, teachers,
 * classrooms and resources. A slot holding zero or a negative value counts as empty. The
 * iterators, list properties and counters read these slots in slot order and skip empty ones, so
 * gaps between filled slots disappear from their results. The list setters write back by position
 * and zero every slot past the list's end. EachEntity turns the filled slots into typed entity
 * identifiers, and a Standard CombinedKind limits it to the first slot of each kind.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Framework.ORM;
using System.Xml.Serialization;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// Its attributes give the ORM the table name and a default field prefix. The fixed slot
    /// properties are the stored form; the Ex*IdList properties are list views built from them on
    /// each access.
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCLesson", FieldDefaultPrefix = "F")]
    public class EnVCLesson : ISlnEntity
    {
        /// <summary>
        /// Primary key of the row.
        /// </summary>
        [OrmPK]
        public long AutoId { get; set; }

        /// <summary>
        /// Marked with Index = true, unlike the other plain value columns here.
        /// </summary>
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }

        /// <summary>
        /// Declared as a join key to EnPFUser; OwnerName below names this property as its key.
        /// </summary>
        [OrmJoinKey(JoinToEntity = typeof(EnPFUser))]
        public long OwnerId { get; set; }

        /// <summary>
        /// Declared as a joined value: it reads UserName from the EnPFUser row that OwnerId points
        /// to, rather than being a column of this table.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "OwnerId", JoinToPropertyName = "UserName")]
        public string OwnerName { get; set; }

        /// <summary>
        /// Join key to EnVCLessonCategory, which LessonCategoryName below reads through.
        /// </summary>
        [OrmJoinKey(JoinToEntity =  typeof(EnVCLessonCategory))]
        public long LessonCategoryId { get; set; }

        /// <summary>
        /// Joined value taking the category's Name through LessonCategoryId.
        /// </summary>
        [OrmJoinValue(JoinKeyPropertyName = "LessonCategoryId", JoinToPropertyName = "Name")]
        public string LessonCategoryName { get; set; }

        /// <summary>
        /// Carries no ORM attribute, unlike its neighbours.
        /// </summary>
        public long RefGradeId { get; set; }

        [OrmValue]
        public long GradeLessonId { get; set; }

        /// <summary>
        /// EachEntity branches on this value: Standard reports only the first slot of each kind,
        /// and any other kind reports every filled slot.
        /// </summary>
        [OrmValue(InterdictNull=true)]
        public LessonCombinedKind CombinedKind { get; set; }

        [OrmValue(InterdictNull = true)]
        public int LessonActCount { get; set; }

        [OrmValue(InterdictNull = true)]
        public int DblLessonActCount { get; set; }

        /// <summary>
        /// Declared with Size = 40.
        /// </summary>
        [OrmValue(Size = 40)]
        public string GroupForBalance { get; set; }

        [OrmValue]
        public string LessonAlias { get; set; }

        [OrmValue]
        public string Sequence { get; set; }

        /// <summary>
        /// Declared with Size = 50.
        /// </summary>
        [OrmValue(Size = 50)]
        public string Remark { get; set; }

        [OrmValue]
        public bool IsOutOfSync { get; set; }

        /// <summary>
        /// Six subject slots. ExSubjectIdList, EachSubjectId, SubjectCount and EachEntity treat
        /// only values above zero as filled.
        /// </summary>
        [OrmValue]
        public long Subject1Id { get; set; }

        [OrmValue]
        public long Subject2Id { get; set; }

        [OrmValue]
        public long Subject3Id { get; set; }

        [OrmValue]
        public long Subject4Id { get; set; }

        [OrmValue]
        public long Subject5Id { get; set; }

        [OrmValue]
        public long Subject6Id { get; set; }

        [OrmValue]
        public string Delamination1 { get; set; }

        [OrmValue]
        public string Delamination2 { get; set; }

        [OrmValue]
        public string Delamination3 { get; set; }

        [OrmValue]
        public string Delamination4 { get; set; }

        [OrmValue]
        public string Delamination5 { get; set; }

        [OrmValue]
        public string Delamination6 { get; set; }

        /// <summary>
        /// Twelve squad slots, twice the count of the subject, classroom and resource groups. The
        /// squad iterator, list and counter all cover all twelve.
        /// </summary>
        [OrmValue]
        public long Squad1Id { get; set; }

        [OrmValue]
        public long Squad2Id { get; set; }

        [OrmValue]
        public long Squad3Id { get; set; }

        [OrmValue]
        public long Squad4Id { get; set; }

        [OrmValue]
        public long Squad5Id { get; set; }

        [OrmValue]
        public long Squad6Id { get; set; }

        [OrmValue]
        public long Squad7Id { get; set; }

        [OrmValue]
        public long Squad8Id { get; set; }

        [OrmValue]
        public long Squad9Id { get; set; }

        [OrmValue]
        public long Squad10Id { get; set; }

        [OrmValue]
        public long Squad11Id { get; set; }

        [OrmValue]
        public long Squad12Id { get; set; }

        /// <summary>
        /// Twelve teacher slots, read and written the same way as the squad slots.
        /// </summary>
        [OrmValue]
        public long Teacher1Id { get; set; }

        [OrmValue]
        public long Teacher2Id { get; set; }

        [OrmValue]
        public long Teacher3Id { get; set; }

        [OrmValue]
        public long Teacher4Id { get; set; }

        [OrmValue]
        public long Teacher5Id { get; set; }

        [OrmValue]
        public long Teacher6Id { get; set; }

        [OrmValue]
        public long Teacher7Id { get; set; }

        [OrmValue]
        public long Teacher8Id { get; set; }

        [OrmValue]
        public long Teacher9Id { get; set; }

        [OrmValue]
        public long Teacher10Id { get; set; }

        [OrmValue]
        public long Teacher11Id { get; set; }

        [OrmValue]
        public long Teacher12Id { get; set; }

        /// <summary>
        /// Six classroom slots.
        /// </summary>
        [OrmValue]
        public long Classroom1Id { get; set; }

        [OrmValue]
        public long Classroom2Id { get; set; }

        [OrmValue]
        public long Classroom3Id { get; set; }

        [OrmValue]
        public long Classroom4Id { get; set; }

        [OrmValue]
        public long Classroom5Id { get; set; }

        [OrmValue]
        public long Classroom6Id { get; set; }
       
        /// <summary>
        /// Six resource slots.
        /// </summary>
        [OrmValue]
        public long Resource1Id { get; set; }

        [OrmValue]
        public long Resource2Id { get; set; }

        [OrmValue]
        public long Resource3Id { get; set; }

        [OrmValue]
        public long Resource4Id { get; set; }

        [OrmValue]
        public long Resource5Id { get; set; }

        [OrmValue]
        public long Resource6Id { get; set; }

        [OrmValue]
        public string ActTimeList { get; set; }

        /// <summary>
        /// 复制课时对象
        /// </summary>
        /// <returns></returns>
        public EnVCLesson Clone()
        {
            // MemberwiseClone makes a shallow copy. Every property here is a number, enum, bool or
            // string, and strings are immutable, so changing a slot on the copy never changes the
            // original.
            return this.MemberwiseClone() as EnVCLesson;
        }

        /// <summary>
        /// 遍历课时的学科项
        /// </summary>
        public IEnumerable<long> EachSubjectId()
        {
            // Runs lazily, so the slots are read when the caller enumerates, not when the method
            // is called. Empty slots are skipped without leaving a gap: with Subject1Id = 0 and
            // Subject2Id = 7 the sequence is just 7. Duplicates are not removed.
            if (Subject1Id > 0)
                yield return this.Subject1Id;

            if (Subject2Id > 0)
                yield return this.Subject2Id;

            if (Subject3Id > 0)
                yield return this.Subject3Id;

            if (Subject4Id > 0)
                yield return this.Subject4Id;

            if (Subject5Id > 0)
                yield return this.Subject5Id;

            if (Subject6Id > 0)
                yield return this.Subject6Id;
        }

        /// <summary>
        /// 遍历课时的班级项
        /// </summary>
        public IEnumerable<long> EachSquadId()
        {
            // Same pattern over the twelve squad slots. Slot order is kept, so Squad3Id is yielded
            // before Squad10Id.
            if (Squad1Id > 0)
                yield return this.Squad1Id;

            if (Squad2Id > 0)
                yield return this.Squad2Id;

            if (Squad3Id > 0)
                yield return this.Squad3Id;

            if (Squad4Id > 0)
                yield return this.Squad4Id;

            if (Squad5Id > 0)
                yield return this.Squad5Id;

            if (Squad6Id > 0)
                yield return this.Squad6Id;

            if (Squad7Id > 0)
                yield return this.Squad7Id;

            if (Squad8Id > 0)
                yield return this.Squad8Id;

            if (Squad9Id > 0)
                yield return this.Squad9Id;

            if (Squad10Id > 0)
                yield return this.Squad10Id;

            if (Squad11Id > 0)
                yield return this.Squad11Id;

            if (Squad12Id > 0)
                yield return this.Squad12Id;
        }

        /// <summary>
        /// 遍历课时的教师项
        /// </summary>
        public IEnumerable<long> EachTeacherId()
        {
            // Same pattern over the twelve teacher slots.
            if (Teacher1Id > 0)
                yield return this.Teacher1Id;

            if (Teacher2Id > 0)
                yield return this.Teacher2Id;

            if (Teacher3Id > 0)
                yield return this.Teacher3Id;

            if (Teacher4Id > 0)
                yield return this.Teacher4Id;

            if (Teacher5Id > 0)
                yield return this.Teacher5Id;

            if (Teacher6Id > 0)
                yield return this.Teacher6Id;

            if (Teacher7Id > 0)
                yield return this.Teacher7Id;

            if (Teacher8Id > 0)
                yield return this.Teacher8Id;

            if (Teacher9Id > 0)
                yield return this.Teacher9Id;

            if (Teacher10Id > 0)
                yield return this.Teacher10Id;

            if (Teacher11Id > 0)
                yield return this.Teacher11Id;

            if (Teacher12Id > 0)
                yield return this.Teacher12Id;
        }

        /// <summary>
        /// 遍历课时的教室项
        /// </summary>
        public IEnumerable<long> EachClassroomId()
        {
            // Same pattern over the six classroom slots.
            if (Classroom1Id > 0)
                yield return this.Classroom1Id;

            if (Classroom2Id > 0)
                yield return this.Classroom2Id;

            if (Classroom3Id > 0)
                yield return this.Classroom3Id;

            if (Classroom4Id > 0)
                yield return this.Classroom4Id;

            if (Classroom5Id > 0)
                yield return this.Classroom5Id;

            if (Classroom6Id > 0)
                yield return this.Classroom6Id;
        }

        /// <summary>
        /// 遍历课时的资源项
        /// </summary>
        public IEnumerable<long> EachResourceId()
        {
            // Same pattern over the six resource slots.
            if (Resource1Id > 0)
                yield return this.Resource1Id;

            if (Resource2Id > 0)
                yield return this.Resource2Id;

            if (Resource3Id > 0)
                yield return this.Resource3Id;

            if (Resource4Id > 0)
                yield return this.Resource4Id;

            if (Resource5Id > 0)
                yield return this.Resource5Id;

            if (Resource6Id > 0)
                yield return this.Resource6Id;
        }
        
        /// <summary>
        /// 依次获取班级Id
        /// </summary>
        [XmlIgnore]
        public IList<long> ExSquadIdList
        {
            get
            {
                // Each get builds a new list. Adding to or removing from the returned list leaves
                // the slots unchanged, so a changed list has to be assigned back through the
                // setter.
                List<long> ret = new List<long>();
                if (Squad1Id > 0)
                    ret.Add(Squad1Id);
                if (Squad2Id > 0)
                    ret.Add(Squad2Id);
                if (Squad3Id > 0)
                    ret.Add(Squad3Id);
                if (Squad4Id > 0)
                    ret.Add(Squad4Id);
                if (Squad5Id > 0)
                    ret.Add(Squad5Id);
                if (Squad6Id > 0)
                    ret.Add(Squad6Id);
                if (Squad7Id > 0)
                    ret.Add(Squad7Id);
                if (Squad8Id > 0)
                    ret.Add(Squad8Id);
                if (Squad9Id > 0)
                    ret.Add(Squad9Id);
                if (Squad10Id > 0)
                    ret.Add(Squad10Id);
                if (Squad11Id > 0)
                    ret.Add(Squad11Id);
                if (Squad12Id > 0)
                    ret.Add(Squad12Id);
                return ret;
            }

            set
            {
                // Writes by position and fills every slot past the list's end with 0, so a null or
                // empty list clears all twelve slots. Items after the twelfth are dropped. Values
                // are stored as given, even zero or negative ones. For example, setting [3, 0, 9]
                // stores 3, 0 and 9 in slots 1 to 3 and zeros in the rest, and a later get returns
                // [3, 9].
                Squad1Id = (value != null && value.Count >= 1) ? value[0] : 0;
                Squad2Id = (value != null && value.Count >= 2) ? value[1] : 0;
                Squad3Id = (value != null && value.Count >= 3) ? value[2] : 0;
                Squad4Id = (value != null && value.Count >= 4) ? value[3] : 0;
                Squad5Id = (value != null && value.Count >= 5) ? value[4] : 0;
                Squad6Id = (value != null && value.Count >= 6) ? value[5] : 0;
                Squad7Id = (value != null && value.Count >= 7) ? value[6] : 0;
                Squad8Id = (value != null && value.Count >= 8) ? value[7] : 0;
                Squad9Id = (value != null && value.Count >= 9) ? value[8] : 0;
                Squad10Id = (value != null && value.Count >= 10) ? value[9] : 0;
                Squad11Id = (value != null && value.Count >= 11) ? value[10] : 0;
                Squad12Id = (value != null && value.Count >= 12) ? value[11] : 0;
            }
        }

        /// <summary>
        /// 依次获取学科Id
        /// </summary>
        [XmlIgnore]
        public IList<long> ExSubjectIdList
        {
            get
            {
                // Fresh list per call; values below one are left out, so the result is never
                // longer than SubjectCount.
                List<long> ret = new List<long>();
                if (Subject1Id > 0)
                    ret.Add(Subject1Id);
                if (Subject2Id > 0)
                    ret.Add(Subject2Id);
                if (Subject3Id > 0)
                    ret.Add(Subject3Id);
                if (Subject4Id > 0)
                    ret.Add(Subject4Id);
                if (Subject5Id > 0)
                    ret.Add(Subject5Id);
                if (Subject6Id > 0)
                    ret.Add(Subject6Id);
                return ret;
            }

            set
            {
                // A null or empty list clears all six subject slots. With seven or more items,
                // only the first six are kept.
                Subject1Id = (value != null && value.Count >= 1) ? value[0] : 0;
                Subject2Id = (value != null && value.Count >= 2) ? value[1] : 0;
                Subject3Id = (value != null && value.Count >= 3) ? value[2] : 0;
                Subject4Id = (value != null && value.Count >= 4) ? value[3] : 0;
                Subject5Id = (value != null && value.Count >= 5) ? value[4] : 0;
                Subject6Id = (value != null && value.Count >= 6) ? value[5] : 0;
            }
        }

        /// <summary>
        /// 依次获取教师Id
        /// </summary>
        [XmlIgnore]
        public IList<long> ExTeacherIdList
        {
            get
            {
                // Fresh list per call, in slot order from Teacher1Id to Teacher12Id.
                List<long> ret = new List<long>();
                if (Teacher1Id > 0)
                    ret.Add(Teacher1Id);
                if (Teacher2Id > 0)
                    ret.Add(Teacher2Id);
                if (Teacher3Id > 0)
                    ret.Add(Teacher3Id);
                if (Teacher4Id > 0)
                    ret.Add(Teacher4Id);
                if (Teacher5Id > 0)
                    ret.Add(Teacher5Id);
                if (Teacher6Id > 0)
                    ret.Add(Teacher6Id);
                if (Teacher7Id > 0)
                    ret.Add(Teacher7Id);
                if (Teacher8Id > 0)
                    ret.Add(Teacher8Id);
                if (Teacher9Id > 0)
                    ret.Add(Teacher9Id);
                if (Teacher10Id > 0)
                    ret.Add(Teacher10Id);
                if (Teacher11Id > 0)
                    ret.Add(Teacher11Id);
                if (Teacher12Id > 0)
                    ret.Add(Teacher12Id);
                return ret;
            }

            set
            {
                // Same positional write as the squad setter. A list of two teachers sets slots 1
                // and 2 and zeros slots 3 to 12, replacing any teachers stored there before.
                Teacher1Id = (value != null && value.Count >= 1) ? value[0] : 0;
                Teacher2Id = (value != null && value.Count >= 2) ? value[1] : 0;
                Teacher3Id = (value != null && value.Count >= 3) ? value[2] : 0;
                Teacher4Id = (value != null && value.Count >= 4) ? value[3] : 0;
                Teacher5Id = (value != null && value.Count >= 5) ? value[4] : 0;
                Teacher6Id = (value != null && value.Count >= 6) ? value[5] : 0;
                Teacher7Id = (value != null && value.Count >= 7) ? value[6] : 0;
                Teacher8Id = (value != null && value.Count >= 8) ? value[7] : 0;
                Teacher9Id = (value != null && value.Count >= 9) ? value[8] : 0;
                Teacher10Id = (value != null && value.Count >= 10) ? value[9] : 0;
                Teacher11Id = (value != null && value.Count >= 11) ? value[10] : 0;
                Teacher12Id = (value != null && value.Count >= 12) ? value[11] : 0;
            }
        }

        /// <summary>
        /// 依次获取教室Id
        /// </summary>
        [XmlIgnore]
        public IList<long> ExClassroomIdList
        {
            get
            {
                // Fresh list of the positive classroom slots.
                List<long> ret = new List<long>();
                if (Classroom1Id > 0)
                    ret.Add(Classroom1Id);
                if (Classroom2Id > 0)
                    ret.Add(Classroom2Id);
                if (Classroom3Id > 0)
                    ret.Add(Classroom3Id);
                if (Classroom4Id > 0)
                    ret.Add(Classroom4Id);
                if (Classroom5Id > 0)
                    ret.Add(Classroom5Id);
                if (Classroom6Id > 0)
                    ret.Add(Classroom6Id);
                return ret;
            }

            set
            {

                // Positional write over six classroom slots; items after the sixth are dropped and
                // missing positions become 0.
                Classroom1Id = (value != null && value.Count >= 1) ? value[0] : 0;
                Classroom2Id = (value != null && value.Count >= 2) ? value[1] : 0;
                Classroom3Id = (value != null && value.Count >= 3) ? value[2] : 0;
                Classroom4Id = (value != null && value.Count >= 4) ? value[3] : 0;
                Classroom5Id = (value != null && value.Count >= 5) ? value[4] : 0;
                Classroom6Id = (value != null && value.Count >= 6) ? value[5] : 0;
            }
        }

        /// <summary>
        /// 依次获取资源Id
        /// </summary>
        [XmlIgnore]
        public IList<long> ExResourceIdList
        {
            get
            {
                // Fresh list of the positive resource slots.
                List<long> ret = new List<long>();
                if (Resource1Id > 0)
                    ret.Add(Resource1Id);
                if (Resource2Id > 0)
                    ret.Add(Resource2Id);
                if (Resource3Id > 0)
                    ret.Add(Resource3Id);
                if (Resource4Id > 0)
                    ret.Add(Resource4Id);
                if (Resource5Id > 0)
                    ret.Add(Resource5Id);
                if (Resource6Id > 0)
                    ret.Add(Resource6Id);
                return ret;
            }

            set
            {
                // Positional write over six resource slots; a null list clears all of them.
                Resource1Id = (value != null && value.Count >= 1) ? value[0] : 0;
                Resource2Id = (value != null && value.Count >= 2) ? value[1] : 0;
                Resource3Id = (value != null && value.Count >= 3) ? value[2] : 0;
                Resource4Id = (value != null && value.Count >= 4) ? value[3] : 0;
                Resource5Id = (value != null && value.Count >= 5) ? value[4] : 0;
                Resource6Id = (value != null && value.Count >= 6) ? value[5] : 0;
            }
        }

        /// <summary>
        /// 课时学科数
        /// </summary>
        public int SubjectCount
        {
            get
            {
                // Counts the same slots that ExSubjectIdList would return, but without building a
                // list. With slots 5, 0, 8, 0, 0, 0 the count is 2.
                return (Subject1Id > 0 ? 1 : 0) + (Subject2Id > 0 ? 1 : 0) + (Subject3Id > 0 ? 1 : 0) + (Subject4Id > 0 ? 1 : 0) + (Subject5Id > 0 ? 1 : 0) + (Subject6Id > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// 班级数
        /// </summary>
        public int SquadCount
        {
            get
            {
                // Counts all twelve squad slots above zero. This always equals the number of items
                // EachSquadId yields.
                return (Squad1Id > 0 ? 1 : 0) + (Squad2Id > 0 ? 1 : 0) + (Squad3Id > 0 ? 1 : 0) + (Squad4Id > 0 ? 1 : 0) + (Squad5Id > 0 ? 1 : 0) + (Squad6Id > 0 ? 1 : 0) +
                       (Squad7Id > 0 ? 1 : 0) + (Squad8Id > 0 ? 1 : 0) + (Squad9Id > 0 ? 1 : 0) + (Squad10Id > 0 ? 1 : 0) + (Squad11Id > 0 ? 1 : 0) + (Squad12Id > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// 教师数
        /// </summary>
        public int TeacherCount
        {
            get
            {
                // Counts all twelve teacher slots above zero.
                return (Teacher1Id > 0 ? 1 : 0) + (Teacher2Id > 0 ? 1 : 0) + (Teacher3Id > 0 ? 1 : 0) + (Teacher4Id > 0 ? 1 : 0) + (Teacher5Id > 0 ? 1 : 0) + (Teacher6Id > 0 ? 1 : 0) +
                       (Teacher7Id > 0 ? 1 : 0) + (Teacher8Id > 0 ? 1 : 0) + (Teacher9Id > 0 ? 1 : 0) + (Teacher10Id > 0 ? 1 : 0) + (Teacher11Id > 0 ? 1 : 0) + (Teacher12Id > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// 教室数
        /// </summary>
        public int ClassroomCount
        {
            get
            {
                // Counts the six classroom slots above zero.
                return (Classroom1Id > 0 ? 1 : 0) + (Classroom2Id > 0 ? 1 : 0) + (Classroom3Id > 0 ? 1 : 0) + (Classroom4Id > 0 ? 1 : 0) + (Classroom5Id > 0 ? 1 : 0) + (Classroom6Id > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// 资源数
        /// </summary>
        public int ResourceCount
        {
            get
            {
                // Counts the six resource slots above zero.
                return (Resource1Id > 0 ? 1 : 0) + (Resource2Id > 0 ? 1 : 0) + (Resource3Id > 0 ? 1 : 0) + (Resource4Id > 0 ? 1 : 0) + (Resource5Id > 0 ? 1 : 0) + (Resource6Id > 0 ? 1 : 0);
            }
        }


        /// <summary>
        /// 全部实体类（表）标识集
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Model.EntityIdf> EachEntity()
        {
            // In a Standard lesson only slot 1 of each kind is reported, even when higher slots
            // are filled. With Squad1Id = 4 and Squad2Id = 8, a Standard lesson yields only squad
            // 4, while any other kind yields both. In either branch the kinds come out in the
            // order classroom, resource, squad, subject, teacher.
            if (this.CombinedKind == LessonCombinedKind.Standard)
            {
                // A Standard lesson with an empty first slot for a kind yields nothing for that
                // kind, even if a later slot of that kind is filled.
                if (this.Classroom1Id > 0)
                    yield return new Model.EntityIdf(typeof(EnVCClassroom), this.Classroom1Id);

                if (this.Resource1Id > 0)
                    yield return new Model.EntityIdf(typeof(EnVCResource), this.Resource1Id);

                if (this.Squad1Id > 0)
                    yield return new Model.EntityIdf(typeof(EnVCSquad), this.Squad1Id);

                if (this.Subject1Id > 0)
                    yield return new Model.EntityIdf(typeof(EnVCSubject), this.Subject1Id);

                if (this.Teacher1Id > 0)
                    yield return new Model.EntityIdf(typeof(EnVCTeacher), this.Teacher1Id);
            }
            else
            {
                // Reuses the per-kind iterators, so empty slots are skipped and slot order is kept
                // within each kind. Since everything is lazy, the slots are read while the caller
                // enumerates.
                foreach (long classroomId in this.EachClassroomId())
                    yield return new Model.EntityIdf(typeof(EnVCClassroom), classroomId);

                foreach (long resourceId in this.EachResourceId())
                    yield return new Model.EntityIdf(typeof(EnVCResource), resourceId);

                foreach (long squadId in this.EachSquadId())
                    yield return new Model.EntityIdf(typeof(EnVCSquad), squadId);

                foreach (long subjectId in this.EachSubjectId())
                    yield return new Model.EntityIdf(typeof(EnVCSubject), subjectId);

                foreach (long teacherId in this.EachTeacherId())
                    yield return new Model.EntityIdf(typeof(EnVCTeacher), teacherId);
            }
        }
    }
}
