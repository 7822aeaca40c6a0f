/*
 * Carries a batch of base data for import in seven lists: grades, squads, subjects, teachers,
 * areas, classrooms and resources. Each entry pairs an item with a DbCrud value. The lists are
 * plain settable properties with no defaults, so any of them may be null. HasData tells whether
 * there is anything to process.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace Evrinia.K12VC.Model
{
    [Serializable]
    public class ImportDataContainerBaseData
    {
        /// <summary>
        /// Each entry pairs a DbCrud value with the grade it goes with; this list starts as null
        /// until set.
        /// </summary>
        List<KeyValue<DbCrud, EnVCGrade>> _gradeList;
        public List<KeyValue<DbCrud, EnVCGrade>> GradeList
        {
            get { return _gradeList; }
            set { _gradeList = value; }
        }
        List<KeyValue<DbCrud, EnVCSquad>> _SquadList;
        public List<KeyValue<DbCrud, EnVCSquad>> SquadList
        {
            get { return _SquadList; }
            set { _SquadList = value; }
        }
        List<KeyValue<DbCrud, EnVCSubject>> _SubjectList;
        public List<KeyValue<DbCrud, EnVCSubject>> SubjectList
        {
            get { return _SubjectList; }
            set { _SubjectList = value; }
        }
        List<KeyValue<DbCrud, EnVCTeacher>> _TeacherList;
        public List<KeyValue<DbCrud, EnVCTeacher>> TeacherList
        {
            get { return _TeacherList; }
            set { _TeacherList = value; }
        }
        List<KeyValue<DbCrud, EnVCArea>> _AreaList;
        public List<KeyValue<DbCrud, EnVCArea>> AreaList
        {
            get { return _AreaList; }
            set { _AreaList = value; }
        }
        List<KeyValue<DbCrud, EnVCClassroom>> _ClassroomList;
        public List<KeyValue<DbCrud, EnVCClassroom>> ClassroomList
        {
            get { return _ClassroomList; }
            set { _ClassroomList = value; }
        }
        List<KeyValue<DbCrud, EnVCResource>> _ResourceList;
        public List<KeyValue<DbCrud, EnVCResource>> ResourceList
        {
            get { return _ResourceList; }
            set { _ResourceList = value; }
        }
        /// <summary>
        /// True as soon as one list is non-null and non-empty; all null or all empty gives false.
        /// For example, a null GradeList and a SquadList with one entry yields true, and the lists
        /// after SquadList are not checked.
        /// </summary>
        public bool HasData
        {
            get
            {
                return (GradeList != null && GradeList.Count > 0) ||
                    (SquadList != null && SquadList.Count > 0) ||
                    (SubjectList != null && SubjectList.Count > 0) ||
                    (TeacherList != null && TeacherList.Count > 0) ||
                    (AreaList != null && AreaList.Count > 0) ||
                    (ClassroomList != null && ClassroomList.Count > 0) ||
                    (ResourceList != null && ResourceList.Count > 0);
            }
        }
    }
}
