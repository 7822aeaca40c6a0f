/*
 * Holds one in-memory snapshot of seven entity lists (areas, grades, squads, subjects, resources,
 * teachers, classrooms). The lists can be filled in one pass from an ISlnDataReader, or assigned
 * one by one through the properties. Clone builds an independent copy by cloning every element, so
 * the copy and the source can be changed separately. A list left null stays null in the copy.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.K12VC.Model;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 用户数据
    /// </summary>
    [Serializable]
    public class DataContainerBaseData
    {
        /// <summary>
        /// Leaves all seven lists null. Clone relies on this and fills in only the lists that are
        /// non-null in the source.
        /// </summary>
        public DataContainerBaseData()
        { 
        }

        /// <summary>
        /// Reads each list from the reader in the order shown and materialises it with ToList. If
        /// any reader call throws, the exception leaves the constructor and no object is produced.
        /// </summary>
        public DataContainerBaseData(ISlnDataReader reader)
        {
            AreaList = reader.ListArea().ToList();
            GradeList = reader.ListGrade().ToList();
            SquadList = reader.ListSquad().ToList();
            SubjectList = reader.ListSubject().ToList();
            ResourceList = reader.ListResource().ToList();
            TeacherList = reader.ListTeacher().ToList();
            ClassroomList = reader.ListClassroom().ToList();
        }

        /// <summary>
        /// 用户校区列表
        /// </summary>
        private List<EnVCArea> _areaList;
        /// <summary>
        /// 用户校区列表
        /// </summary>
        public List<EnVCArea> AreaList
        {
            // The setter keeps the caller's list reference as is, so later changes to that list
            // show through this property. The other six list properties behave the same way.
            set { this._areaList = value; }
            get { return this._areaList; }
        }

        /// <summary>
        /// 用户年级列表
        /// </summary>
        private List<EnVCGrade> _gradeList;
        /// <summary>
        /// 用户年级列表
        /// </summary>
        public List<EnVCGrade> GradeList
        {
            set { this._gradeList = value; }
            get { return this._gradeList; }
        }

        /// <summary>
        /// 用户年级班级列表
        /// </summary>
        private List<EnVCSquad> _squadList;
        /// <summary>
        /// 用户年级班级列表
        /// </summary>
        public List<EnVCSquad> SquadList
        {
            set { this._squadList = value; }
            get { return this._squadList; }
        }

        /// <summary>
        /// 用户科目列表
        /// </summary>
        private List<EnVCSubject> _subjectList;
        /// <summary>
        /// 用户科目列表
        /// </summary>
        public List<EnVCSubject> SubjectList
        {
            set { this._subjectList = value; }
            get { return this._subjectList; }
        }

        /// <summary>
        /// 用户资源列表
        /// </summary>
        private List<EnVCResource> _resourceList;
        /// <summary>
        /// 用户资源列表
        /// </summary>
        public List<EnVCResource> ResourceList
        {
            set { this._resourceList = value; }
            get { return this._resourceList; }
        }


        /// <summary>
        /// 用户教师列表
        /// </summary>
        private List<EnVCTeacher> _teacherList;
        /// <summary>
        /// 用户教师列表
        /// </summary>
        public List<EnVCTeacher> TeacherList
        {
            set { this._teacherList = value; }
            get { return this._teacherList; }
        }

        /// <summary>
        /// 用户教室列表
        /// </summary>
        private List<EnVCClassroom> _classroomList;
        /// <summary>
        /// 用户教室列表
        /// </summary>
        public List<EnVCClassroom> ClassroomList
        {
            set { this._classroomList = value; }
            get { return this._classroomList; }
        }


        #region 基本处理

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public DataContainerBaseData Clone()
        {
            // The target starts with null lists, so a list skipped by the checks below stays null
            // instead of becoming empty.
            DataContainerBaseData retSelf = new DataContainerBaseData();
            // Null and empty stay distinct after cloning: a null AreaList gives a null list in the
            // copy, and an empty one gives a new empty list.
            if (AreaList != null)
            {
                retSelf.AreaList = new List<EnVCArea>();
                // Each element goes through its own Clone, so the copy gets new lists holding new
                // items. For EnVCResource that Clone is memberwise, so field values are copied one
                // level deep.
                foreach (EnVCArea area in AreaList)
                    retSelf.AreaList.Add(area.Clone());
            }

            if (GradeList != null)
            {
                retSelf.GradeList = new List<EnVCGrade>();
                foreach (EnVCGrade gs in GradeList)
                    retSelf.GradeList.Add(gs.Clone());
            }

            if (SquadList != null)
            {
                retSelf.SquadList = new List<EnVCSquad>();
                foreach (EnVCSquad sc in SquadList)
                    retSelf.SquadList.Add(sc.Clone());
            }

            if (SubjectList != null)
            {
                retSelf.SubjectList = new List<EnVCSubject>();
                foreach (EnVCSubject sub in SubjectList)
                    retSelf.SubjectList.Add(sub.Clone());
            }

            if (ResourceList != null)
            {
                retSelf.ResourceList = new List<EnVCResource>();
                foreach (EnVCResource res in ResourceList)
                    retSelf.ResourceList.Add(res.Clone());
            }

            if (TeacherList != null)
            {
                retSelf.TeacherList = new List<EnVCTeacher>();
                foreach (EnVCTeacher res in TeacherList)
                    retSelf.TeacherList.Add(res.Clone());
            }

            if (ClassroomList != null)
            {
                retSelf.ClassroomList = new List<EnVCClassroom>();
                foreach (EnVCClassroom res in ClassroomList)
                    retSelf.ClassroomList.Add(res.Clone());
            }

            // The copy shares no list instances with this object, although items may still share
            // whatever their own Clone does not copy.
            return retSelf;
        }

        #endregion
    }
}
