/*
 * Builds an in-memory lookup service over one base-data container of terms, squads, subjects,
 * teachers, areas, classrooms and resources. The constructor sorts each list once, indexes squads,
 * subjects and teachers by AutoId in dictionaries, and then copies term and area names onto squads
 * and classrooms. After construction nothing in the shown code changes these lists. List methods
 * return copies, Each methods stream the stored order lazily, and TryGet methods look up by id or
 * by normalised name. The entity methods route an EntityIdf to the matching TryGet by exact type.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.K12VC.Model;

namespace Evrinia.K12VC.Model
{
    /// <summary>LINQ方式的基础数据服务</summary>
    public class DataProviderBaseData
    {
        /// <summary>期数据</summary>
        private IList<EnVCGrade> GradeSortedList { get; set; }
        /// <summary>班级数据</summary>
        private IList<EnVCSquad> SquadSortedList { get; set; }
        /// <summary>学科数据</summary>
        private IList<EnVCSubject> SubjectSortedList { get; set; }
        /// <summary>教师数据</summary>
        private IList<EnVCTeacher> TeacherSortedList { get; set; }
        /// <summary>校区数据</summary>
        private IList<EnVCArea> AreaSortedList { get; set; }
        /// <summary>教室数据</summary>
        private IList<EnVCClassroom> ClassroomSortedList { get; set; }
        /// <summary>资源数据</summary>
        private IList<EnVCResource> ResourceSortedList { get; set; }
        /// <summary>班级数据</summary>
        private IDictionary<long, EnVCSquad> SquadDict { get; set; }
        /// <summary>学科数据</summary>
        private IDictionary<long, EnVCSubject> SubjectDict { get; set; }
        /// <summary>教师数据</summary>
        private IDictionary<long, EnVCTeacher> TeacherDict { get; set; }

        /// <summary>构造函数</summary>
        /// <param name="dataContainer">基础数据容器</param>
        /// <param name="cloneEntity">克隆实体</param>
        public DataProviderBaseData(DataContainerBaseData dataContainer, bool cloneEntity)
        {
            // When cloneEntity is false, Data is the caller's container itself, so the name fields
            // written at the end of this constructor land on the caller's squad and classroom
            // objects.
            Data = cloneEntity ? dataContainer.Clone() : dataContainer;

            // Areas are built first because the classroom sort key below calls TryGetArea, which
            // searches this list. A null source list becomes an empty list, so later lookups
            // return null instead of throwing.
            AreaSortedList = (Data.AreaList == null) ? new List<EnVCArea>() :
                Data.AreaList.OrderBy(x => x.Sequence).ToList();

            // Classrooms sort by their area's sequence first, brought to width 40, then by their
            // own sequence, so each area's rooms stay together. A classroom with AreaId 0 uses 40
            // spaces (ToUniform of null) in place of an area key. This reads AreaSortedList through TryGetArea, so
            // that list must already be built. An AreaId that matches no area is treated like 0.
            ClassroomSortedList = (Data.ClassroomList == null) ? new List<EnVCClassroom>() :
                Data.ClassroomList.OrderBy(x => (x.AreaId == 0L ? null : TryGetArea(x.AreaId)?.Sequence).ToUniform(40) + x.Sequence).ToList();

            // Terms must be sorted before squads, because the squad sort key calls TryGetGrade on
            // this list.
            GradeSortedList = (Data.GradeList == null) ? new List<EnVCGrade>() :
                Data.GradeList.OrderBy(x => x.Sequence).ToList();

            // With no squad data, both the list and the dictionary start empty, so
            // TryGetSquad(long) and TryGetSquadList find nothing rather than hitting a null
            // dictionary.
            if (Data.SquadList == null)
            {
                SquadSortedList = new List<EnVCSquad>();
                SquadDict = new SortedDictionary<long, EnVCSquad>();
            }
            else
            {
                // Squads sort by their term's sequence first, then their own, in the same way as
                // classrooms. TryGetGrade reads GradeSortedList, so that list must be built above
                // this line. A GradeId that matches no term is treated like 0.
                SquadSortedList = Data.SquadList.OrderBy(
                    x => (x.GradeId == 0L ? null : TryGetGrade(x.GradeId)?.Sequence).ToUniform(40) + x.Sequence).ToList();
                // The dictionary is keyed by AutoId and filled from the already sorted list.
                // TryGetSquad(long) and TryGetSquadList read it instead of scanning.
                SquadDict = SquadSortedList.TryToDictionary(x => x.AutoId);
            }

            if (Data.SubjectList == null)
            {
                SubjectSortedList = new List<EnVCSubject>();
                SubjectDict = new SortedDictionary<long, EnVCSubject>();
            }
            else
            {
                // Subjects sort on their own Sequence only. The dictionary below then serves id
                // lookups for TryGetSubject(long) and TryGetSubjectList.
                SubjectSortedList = Data.SubjectList.OrderBy(x => x.Sequence).ToList();
                SubjectDict = SubjectSortedList.TryToDictionary(x => x.AutoId);
            }

            if (Data.TeacherList == null)
            {
                TeacherSortedList = new List<EnVCTeacher>();
                TeacherDict = new SortedDictionary<long, EnVCTeacher>();
            }
            else
            {
                // Teachers follow the same pattern: a list sorted by Sequence for scans and name
                // lookups, and an AutoId dictionary for id lookups.
                TeacherSortedList = Data.TeacherList.OrderBy(x => x.Sequence).ToList();
                TeacherDict = TeacherSortedList.TryToDictionary(x => x.AutoId);
            }

            // Resources, like areas, terms and classrooms, get no dictionary, so their id lookups
            // are linear scans of this list.
            ResourceSortedList = (Data.ResourceList == null) ? new List<EnVCResource>() :
                Data.ResourceList.OrderBy(x => x.Sequence).ToList();

            // 提取期名称 
            if (Data.SquadList != null)
            {
                // This walks the source list, whose items are the same objects as those in
                // SquadSortedList. The sort above has already run, so GradeName and GradeSequence
                // set here play no part in squad order.
                foreach (EnVCSquad squad in Data.SquadList)
                {
                    // A GradeId of 0 or below is skipped. When no term matches, the squad keeps
                    // whatever GradeName and GradeSequence it already had.
                    if (squad.GradeId > 0)
                    {
                        // Each squad does its own linear search of the terms, so the cost grows
                        // with squads times terms.
                        EnVCGrade grade = GradeSortedList.FirstOrDefault(x => x.AutoId == squad.GradeId);
                        if (grade != null)
                        {
                            squad.GradeName = grade.Name;
                            squad.GradeSequence = grade.Sequence;
                        }
                    }
                }
            }

            // 提取校区名称
            if (Data.ClassroomList != null)
            {
                // Classrooms get their area name and sequence in the same way, again from the
                // source list, after the classroom sort.
                foreach (EnVCClassroom classroom in Data.ClassroomList)
                {
                    // An AreaId of 0 or below, or one that matches no area, leaves AreaName and
                    // AreaSequence unchanged.
                    if (classroom.AreaId > 0)
                    {
                        EnVCArea area = AreaSortedList.FirstOrDefault(x => x.AutoId == classroom.AreaId);
                        if (area != null)
                        {
                            classroom.AreaName = area.Name;
                            classroom.AreaSequence = area.Sequence;
                        }
                    }
                }
            }
        }

        /// <summary>数据</summary>
        public DataContainerBaseData Data { get; private set; }

        #region List数据方法
        /// <summary>获得期数据</summary>
        public IList<EnVCGrade> ListGrade()
        {
            // Returns a new list, so a caller may add, remove or reorder items without disturbing
            // the stored order. The entity objects themselves are shared, not copied.
            return new List<EnVCGrade>(GradeSortedList);
        }

        /// <summary>获得班级数据</summary>
        public IList<EnVCSquad> ListSquad()
        {
            return new List<EnVCSquad>(SquadSortedList);
        }

        /// <summary>获得班级数据</summary>
        /// <param name="gradeId">期编号</param>
        public IList<EnVCSquad> ListSquad(long gradeId)
        {
            // Keeps the term-then-sequence order of SquadSortedList. Passing 0 returns the squads
            // with no term.
            List<EnVCSquad> list = new List<EnVCSquad>();
            foreach(EnVCSquad squad in SquadSortedList)
            {
               if(squad.GradeId == gradeId) list.Add(squad);
            }
            return list;
        }

        /// <summary>获得学科数据</summary>
        public IList<EnVCSubject> ListSubject()
        {
            return new List<EnVCSubject>(SubjectSortedList);
        }

        /// <summary>获得教师数据</summary>
        public IList<EnVCTeacher> ListTeacher()
        {
            return new List<EnVCTeacher>(TeacherSortedList);
        }

        /// <summary>获得教室数据</summary>
        public IList<EnVCClassroom> ListClassroom()
        {
            return new List<EnVCClassroom>(ClassroomSortedList);
        }

        /// <summary>获得校区数据</summary>
        public IList<EnVCArea> ListArea()
        {
            return new List<EnVCArea>(AreaSortedList);
        }

        /// <summary>获得资源数据</summary>
        public IList<EnVCResource> ListResource()
        {
            return new List<EnVCResource>(ResourceSortedList);
        }


        #endregion

        #region Each数据方法

        /// <summary>获得期数据</summary>
        public IEnumerable<EnVCGrade> EachGrade()
        {
            // A lazy iterator: nothing is read until the caller enumerates, and the caller sees
            // the stored list directly rather than a copy.
            foreach (EnVCGrade data in GradeSortedList)
                yield return data;
        }

        /// <summary>获得班级数据</summary>
        public IEnumerable<EnVCSquad> EachSquad()
        {
            foreach (EnVCSquad data in SquadSortedList)
                yield return data;
        }

        /// <summary>获得班级数据</summary>
        /// <param name="gradeId">期编号</param>
        public IEnumerable<EnVCSquad> EachSquad(long gradeId)
        {
            // Lazy counterpart of ListSquad(gradeId), with the same filter and order.
            foreach (EnVCSquad data in SquadSortedList)
                if(data.GradeId == gradeId) yield return data;
        }

        /// <summary>获得学科数据</summary>
        public IEnumerable<EnVCSubject> EachSubject()
        {
            foreach (EnVCSubject data in SubjectSortedList)
                yield return data;
        }

        /// <summary>获得教师数据</summary>
        public IEnumerable<EnVCTeacher> EachTeacher()
        {
            foreach (EnVCTeacher data in TeacherSortedList)
                yield return data;
        }

        /// <summary>获得教室数据</summary>
        public IEnumerable<EnVCClassroom> EachClassroom()
        {
            foreach (EnVCClassroom data in ClassroomSortedList)
                yield return data;
        }

        /// <summary>获得校区数据</summary>
        public IEnumerable<EnVCArea> EachArea()
        {
            foreach (EnVCArea data in AreaSortedList)
                yield return data;
        }

        /// <summary>获得资源数据</summary>
        public IEnumerable<EnVCResource> EachResource()
        {
            foreach (EnVCResource data in ResourceSortedList)
                yield return data;
        }

        #endregion

        #region TryGet数据方法

        /// <summary>获得班级数据</summary>
        /// <param name="id">编号</param>
        public EnVCSquad TryGetSquad(long id) 
        {
            EnVCSquad data;
            // On a miss, TryGetValue sets data to null, which is returned as not found.
            SquadDict.TryGetValue(id, out data);
            return data;
        }

        /// <summary>获得班级数据</summary>
        /// <param name="idList">编号列表</param>
        public IList<EnVCSquad> TryGetSquadList(IList<long> idList)
        {
            List<EnVCSquad> s_list = new List<EnVCSquad>();
            // A null or empty id list yields an empty list, never null.
            if (idList != null && idList.Count > 0)
            { 
                EnVCSquad data;
                foreach (long id in idList)
                {
                    // Ids with no squad are skipped silently. An id repeated in idList adds the
                    // same squad once per occurrence.
                    if(SquadDict.TryGetValue(id, out data)) s_list.Add(data);
                }
            }
            // Results are re-sorted by the squad's own Sequence only, not by term first. Squads
            // from different terms can therefore interleave, unlike in ListSquad. OrderBy is
            // stable, so ties keep idList order.
            s_list = s_list.OrderBy(x => x.Sequence).ToList();
            return s_list;
        }

        /// <summary>获得学科数据</summary>
        /// <param name="id">编号</param>
        public EnVCSubject TryGetSubject(long id)
        {
            EnVCSubject data;
            SubjectDict.TryGetValue(id, out data);
            return data;
        }

        /// <summary>获得学科数据</summary>
        /// <param name="idList">编号列表</param>
        public IList<EnVCSubject> TryGetSubjectList(IList<long> idList)
        {
            List<EnVCSubject> s_list = new List<EnVCSubject>();
            if (idList != null && idList.Count > 0)
            {
                EnVCSubject data;
                foreach (long id in idList)
                {
                    if (SubjectDict.TryGetValue(id, out data)) s_list.Add(data);
                }
            }
            s_list = s_list.OrderBy(x => x.Sequence).ToList();
            return s_list;
        }

        /// <summary>获得教师数据</summary>
        /// <param name="id">编号</param>
        public EnVCTeacher TryGetTeacher(long id)
        {
            EnVCTeacher data;
            TeacherDict.TryGetValue(id, out data);
            return data;
        }

        /// <summary>获得教师数据</summary>
        /// <param name="idList">编号列表</param>
        public IList<EnVCTeacher> TryGetTeacherList(IList<long> idList)
        {
            List<EnVCTeacher> s_list = new List<EnVCTeacher>();
            if (idList != null && idList.Count > 0)
            {
                 EnVCTeacher data;
                 foreach (long id in idList)
                 {
                     if (TeacherDict.TryGetValue(id, out data)) s_list.Add(data);
                 }
            }
            s_list = s_list.OrderBy(x => x.Sequence).ToList();
            return s_list;
        }

        /// <summary>获得教室数据</summary>
        /// <param name="id">编号</param>
        public EnVCClassroom TryGetClassroom(long id)
        {
            // A linear scan of the sorted list. If two classrooms share an AutoId, the one earlier
            // in area-then-sequence order wins.
            return ClassroomSortedList.FirstOrDefault(x => x.AutoId == id);
        }

        /// <summary>获得期数据</summary>
        /// <param name="id">编号</param>
        public EnVCGrade TryGetGrade(long id)
        {
            return GradeSortedList.FirstOrDefault(x => x.AutoId == id);
        }

        /// <summary>获得校区数据</summary>
        /// <param name="id">编号</param>
        public EnVCArea TryGetArea(long id)
        {
            return AreaSortedList.FirstOrDefault(x => x.AutoId == id);
        }

        /// <summary>获得资源数据</summary>
        /// <param name="id">编号</param>
        public EnVCResource TryGetResource(long id)
        {
            return ResourceSortedList.FirstOrDefault(x => x.AutoId == id);
        }

        /// <summary>获得班级数据</summary>
        /// <param name="name">姓名</param>
        public EnVCSquad TryGetSquad(string name)
        {
            // The query and every candidate pass through the same SafeTrim and SafeToLower calls,
            // so a match depends only on what those calls leave. If several squads match, the
            // first in sorted order is returned.
            name = name.SafeTrim().SafeToLower();
            // A squad matches on either its Name or its ShortName. Teachers, classrooms, terms,
            // areas and resources match on Name alone.
            EnVCSquad data = SquadSortedList.FirstOrDefault(x =>
                x.Name.SafeTrim().SafeToLower() == name ||
                x.ShortName.SafeTrim().SafeToLower() == name);
            return data;
        }

        /// <summary>获得学科数据</summary>
        /// <param name="name">姓名</param>
        public EnVCSubject TryGetSubject(string name)
        {
            name = name.SafeTrim().SafeToLower();
            EnVCSubject data = SubjectSortedList.FirstOrDefault(x =>
                x.Name.SafeTrim().SafeToLower() == name ||
                x.ShortName.SafeTrim().SafeToLower() == name);
            return data;
        }

        /// <summary>获得教师数据</summary>
        /// <param name="name">姓名</param>
        public EnVCTeacher TryGetTeacher(string name)
        {
            name = name.SafeTrim().SafeToLower();
            // If two teachers normalise to the same name, the one with the lower Sequence is
            // returned.
            return TeacherSortedList.FirstOrDefault(x => x.Name.SafeTrim().SafeToLower() == name);
        }

        /// <summary>获得教室数据</summary>
        /// <param name="name">姓名</param>
        public EnVCClassroom TryGetClassroom(string name)
        {
            name = name.SafeTrim().SafeToLower();
            return ClassroomSortedList.FirstOrDefault(x => x.Name.SafeTrim().SafeToLower() == name);
        }

        /// <summary>获得期数据</summary>
        /// <param name="name">姓名</param>
        public EnVCGrade TryGetGrade(string name)
        {
            name = name.SafeTrim().SafeToLower();
            return GradeSortedList.FirstOrDefault(x => x.Name.SafeTrim().SafeToLower() == name);
        }

        /// <summary>获得校区数据</summary>
        /// <param name="name">姓名</param>
        public EnVCArea TryGetArea(string name)
        {
            name = name.SafeTrim().SafeToLower();
            return AreaSortedList.FirstOrDefault(x => x.Name.SafeTrim().SafeToLower() == name);
        }

        /// <summary>获得资源数据</summary>
        /// <param name="name">姓名</param>
        public EnVCResource TryGetResource(string name)
        {
            name = name.SafeTrim().SafeToLower();
            return ResourceSortedList.FirstOrDefault(x => x.Name.SafeTrim().SafeToLower() == name);
        }
        #endregion

        #region 根据类型和编号获得实体Entity
        /// <summary>根据类型和编号获得实体Entity</summary>
        /// <param name="entityIdf">实体标识</param>
        public IRootEntity GetEntity(EntityIdf entityIdf)
        {
            IRootEntity entity = TryGetEntity(entityIdf);
            // This throws both for an unrecognised type and for a recognised type whose id is not
            // found, and the message names only the type.
            if (entity == null) throw new Exception("不能识别的类型：" + entityIdf.EntityTypeName);
            return entity;
        }

        /// <summary>根据类型和编号获得实体Entity</summary>
        /// <param name="entityIdf">实体标识</param>
        public IRootEntity TryGetEntity(EntityIdf entityIdf)
        {
            // A null identifier, or one without a value, gives null without checking the type.
            if (entityIdf == null || !entityIdf.HasValue) return null;
            // Types are compared by exact equality, so a subclass of one of these entity types
            // falls through and yields null.
            Type entityType = entityIdf.EntityType;
            if (entityType == typeof(EnVCGrade)) return TryGetGrade(entityIdf.EntityId);
            if (entityType == typeof(EnVCSquad)) return TryGetSquad(entityIdf.EntityId);
            if (entityType == typeof(EnVCSubject)) return TryGetSubject(entityIdf.EntityId);
            if (entityType == typeof(EnVCTeacher)) return TryGetTeacher(entityIdf.EntityId);  
            if (entityType == typeof(EnVCArea)) return TryGetArea(entityIdf.EntityId); 
            if (entityType == typeof(EnVCClassroom)) return TryGetClassroom(entityIdf.EntityId);
            if (entityType == typeof(EnVCResource)) return TryGetResource(entityIdf.EntityId);
            return null;
        }

        /// <summary>根据类型和编号获得实体Entity</summary>
        /// <param name="entityIdfList">实体标识列表</param>
        public IList<IRootEntity> TryGetEntityList(IList<EntityIdf> entityIdfList)
        {
            List<IRootEntity> s_list = new List<IRootEntity>();
            if (entityIdfList != null && entityIdfList.Count > 0)
            {
                IRootEntity entity;
                foreach (EntityIdf entityIdf in entityIdfList)
                {
                    entity = TryGetEntity(entityIdf);
                    if (entity != null) s_list.Add(entity);
                }
            }
            // The sort key is a string, so Sequence is compared as text after the type text. If
            // Sequence is numeric, a sequence of 10 sorts before 9 within the same type. Items are
            // grouped by TheTypeText first.
            s_list = s_list.OrderBy(x => x.TheTypeText + " " + x.Sequence).ToList();
            return s_list;
        }
        #endregion
    }
}
