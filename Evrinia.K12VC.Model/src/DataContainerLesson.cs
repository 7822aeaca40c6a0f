/*
 * Holds one in-memory snapshot of lesson-related data: lesson categories, grade lessons, lessons,
 * pre-schedules, entity locks, lesson activities, lesson-category time cells, two kinds of
 * relation list, and meetings with their times and teacher ids attached. The reader constructor
 * fills every list from an ISlnDataReader in one pass. The parameterless constructor leaves every
 * list null, for callers that set the properties themselves. Clone builds a new container whose
 * lists are new List objects filled with each element's own Clone, so adding to or removing from
 * the copy's lists does not touch the source lists.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.K12VC.Model;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课程数据容器
    /// </summary>
    [Serializable]
    public class DataContainerLesson
    {
        /// <summary>
        /// Every backing list starts null. Clone tests each one, so a null list stays null in the
        /// copy while an empty list becomes a new empty list, and the two cases stay
        /// distinguishable.
        /// </summary>
        private List<EnVCLessonCategory> lessonCategoryList = null;
        private List<EnVCGradeLesson> gradeLessonList = null;
        private List<EnVCLesson> lessonList = null;
        private List<EnVCPreSchedule> preScheduleList = null;
        private List<EntityLock> entityLockList = null;
        private List<EnVCLessonAct> lessonActList = null;
        private List<EntityTimes> lsnCtgyTimesList = null;
        private List<EntityRelation> entityManagerList = null;
        private List<EntityRelation> areaLsnRelationList = null;

        private List<EnVCMeetingEx> meetingList = null;

        #region *.构造器
        /// <summary>
        /// 无参数构造器
        /// </summary>
        public DataContainerLesson() { }
        /// <summary>
        /// 用数据库实例化
        /// </summary>
        public DataContainerLesson(ISlnDataReader reader)
        {
            this.LessonCategoryList = reader.ListLessonCategory().ToList();
            this.GradeLessonList = reader.ListGradeLesson().ToList();
            this.LessonList = reader.ListLesson().ToList();
            this.PreScheduleList = reader.ListPreSchedule().ToList();
            this.EntityLockList = reader.ListEntityLock().ToList();
            this.LessonActList = reader.ListLessonAct().ToList();
            // Only time cells of kind LsnCategoryTime are loaded here; this list is exposed as
            // LsnCtgyTimesList.
            this.LsnCtgyTimesList = reader.ListEntityTime(EntityTimeCellKind.LsnCategoryTime).ToList();
            // Classroom, resource and squad manager relations are merged into one list.
            // Area-lesson relations are read by a separate call into AreaLsnRelationList.
            this.EntityManagerList = reader.ListEntityRelation(EntityRelationKind.ClassroomManger, EntityRelationKind.ResourceManger, EntityRelationKind.SquadManger).ToList();
            this.AreaLsnRelationList = reader.ListEntityRelation(EntityRelationKind.AreaLsn).ToList();

            //会议列表
            var acts = reader.ListMeetingAct();
            // Meeting activities and meeting teachers are read once, before the loop, and then
            // searched for each meeting instead of asking the reader again per meeting.
            var tmbs = reader.ListMeetingTeacher();
            this.MeetingList = new List<EnVCMeetingEx>();
            foreach (var meeting in reader.ListMeeting())
            {
                // Each meeting row is wrapped in an EnVCMeetingEx, which carries the two extra
                // lists filled below.
                EnVCMeetingEx exMeeting = new EnVCMeetingEx(meeting);

                // The first lambda matches activities whose MeetingId equals this meeting's
                // AutoId, and the second picks their Time as the meeting's times.
                exMeeting.ExTimes = acts.Select(x => x.MeetingId == meeting.AutoId, x => x.Time).ToList();
                // Same matching on MeetingId for meeting teachers, keeping their TeacherId values
                // as the meeting's members.
                exMeeting.ExMembeies = tmbs.Select(x => x.MeetingId == meeting.AutoId, x => x.TeacherId).ToList();

                this.MeetingList.Add(exMeeting);
            }
        }
        #endregion

        #region *.类型列表
        /// <summary>
        /// 获取或设置-课程科目类型列表
        /// </summary>
        public List<EnVCLessonCategory> LessonCategoryList
        {
            get { return lessonCategoryList; }
            set { lessonCategoryList = value; }
        }
        /// <summary>
        /// 获取或设置-年部年级列表
        /// </summary>
        public List<EnVCGradeLesson> GradeLessonList
        {
            get { return gradeLessonList; }
            set { gradeLessonList = value; }
        }
        /// <summary>
        /// 获取或设置-课程列表
        /// </summary>
        public List<EnVCLesson> LessonList
        {
            get { return lessonList; }
            set { lessonList = value; }
        }
        /// <summary>
        /// 获取或设置-预排管理
        /// </summary>
        public List<EnVCPreSchedule> PreScheduleList
        {
            get { return preScheduleList; }
            set { preScheduleList = value; }
        }
        /// <summary>
        /// 获取或设置-实体命令锁
        /// </summary>
        public List<EntityLock> EntityLockList
        {
            get { return entityLockList; }
            set { entityLockList = value; }
        }
        /// <summary>
        /// 获取或设置-课程班活动
        /// </summary>
        public List<EnVCLessonAct> LessonActList
        {
            get { return lessonActList; }
            set { lessonActList = value; }
        }
        #endregion

        #region *.关系列表
        /// <summary>
        /// 获取或设置-授课周
        /// </summary>
        public List<EntityTimes> LsnCtgyTimesList
        {
            get { return lsnCtgyTimesList; }
            set { lsnCtgyTimesList = value; }
        }
        /// <summary>
        /// 获取或设置-教室、资源、班级管理员关系列表
        /// </summary>
        public List<EntityRelation> EntityManagerList
        {
            get { return entityManagerList; }
            set { entityManagerList = value; }
        }
        /// <summary>
        /// 获取或设置-课程班类型对应地区列表
        /// </summary>
        public List<EntityRelation> AreaLsnRelationList
        {
            get { return areaLsnRelationList; }
            set { areaLsnRelationList = value; }
        }
        #endregion

        #region *.会议列表
        /// <summary>
        /// 会议列表
        /// </summary>
        public List<EnVCMeetingEx> MeetingList
        {
            get { return meetingList; }
            set { meetingList = value; }
        } 
        #endregion

        #region *.克隆
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public DataContainerLesson Clone()
        {
            // Built with the parameterless constructor, so any list the source lacks is simply
            // never assigned and stays null in the copy.
            DataContainerLesson result = new DataContainerLesson();

            if (this.LessonCategoryList != null)
            {
                result.LessonCategoryList = new List<EnVCLessonCategory>();
                // Elements go through their own Clone, so how deep each element copy is depends on
                // that element type. The copy's List objects are never the source's.
                foreach (EnVCLessonCategory element in this.LessonCategoryList) result.LessonCategoryList.Add(element.Clone());
            }
            if (this.GradeLessonList != null)
            {
                result.GradeLessonList = new List<EnVCGradeLesson>();
                foreach (EnVCGradeLesson element in this.GradeLessonList) result.GradeLessonList.Add(element.Clone());
            }
            if (this.LessonList != null)
            {
                result.LessonList = new List<EnVCLesson>();
                foreach (EnVCLesson element in this.LessonList) result.LessonList.Add(element.Clone());
            }
            if (this.PreScheduleList != null)
            {
                result.PreScheduleList = new List<EnVCPreSchedule>();
                foreach (EnVCPreSchedule element in this.PreScheduleList) result.PreScheduleList.Add(element.Clone());
            }
            if (this.EntityLockList != null)
            {
                result.EntityLockList = new List<EntityLock>();
                foreach (EntityLock element in this.EntityLockList) result.EntityLockList.Add(element.Clone());
            }
            if (this.LessonActList != null)
            {
                result.LessonActList = new List<EnVCLessonAct>();
                foreach (EnVCLessonAct element in this.LessonActList) result.LessonActList.Add(element.Clone());
            }
            if (this.LsnCtgyTimesList != null)
            {
                result.LsnCtgyTimesList = new List<EntityTimes>();
                foreach (EntityTimes element in this.LsnCtgyTimesList) result.LsnCtgyTimesList.Add(element.Clone());
            }
            if (this.EntityManagerList != null)
            {
                result.EntityManagerList = new List<EntityRelation>();
                foreach (EntityRelation element in this.EntityManagerList) result.EntityManagerList.Add(element.Clone());
            }
            if (this.AreaLsnRelationList != null)
            {
                result.AreaLsnRelationList = new List<EntityRelation>();
                foreach (EntityRelation element in this.AreaLsnRelationList) result.AreaLsnRelationList.Add(element.Clone());
            }
            if (this.MeetingList != null)
            {
                result.MeetingList = new List<EnVCMeetingEx>();
                // Meetings are cloned through EnVCMeetingEx.Clone, so what happens to their
                // attached time and member lists depends on that method.
                foreach (EnVCMeetingEx element in this.MeetingList) result.MeetingList.Add(element.Clone());
            }
            // Example: a source with a 3-item LessonList, an empty EntityLockList and a null
            // MeetingList yields a copy with a new 3-item LessonList of clones, a new empty
            // EntityLockList and a null MeetingList.
            return result;
        } 
        #endregion
    }
}
