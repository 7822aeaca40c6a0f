/*
 * Builds in-memory indexes over a lesson data container so that grade lessons, lessons, lesson
 * activities, meetings, manager links and lesson category time sets can be looked up by id or by
 * entity identifier. The constructor does all the indexing once, optionally working on a clone of
 * the container. Afterward, every lookup method only reads those dictionaries or scans the
 * category list, and returns null when nothing matches. Lists handed back are the ones stored in
 * the indexes, so changes a caller makes to them show up in later lookups. Manager lookups can
 * optionally resolve identifiers through a base-data provider.
 */
using TorsaRen;
using TorsaRen.Extend;
using System.Collections;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 提供课程方面的数据
    /// </summary>
    public class DataProviderLesson
    {
        #region Properties

        /// <summary>
        /// 全部年级课程字典
        /// </summary>
        private IDictionary<long, EnVCGradeLesson> GradeLsnDict { get; set; }
        /// <summary>
        /// 全部课程字典
        /// </summary>
        private IDictionary<long, EnVCLesson> LsnDict { get; set; }
        /// <summary>
        /// 全部课程活动字典
        /// </summary>
        private IDictionary<long, EnVCLessonAct> LsnActDict { get; set; }
        /// <summary>
        /// 全部课堂字典（没有考虑拼接课堂）
        /// </summary>
        private IDictionary<long, EnVCMeetingEx> MeetingDict { get; set; }
        /// <summary>
        /// 实体实参为键，课程列表为值的字典
        /// </summary>
        private IDictionary<EntityIdf, IList<EnVCLesson>> EntityLessonDict { get; set; }
        /// <summary>
        /// 实例实参与对应的管理者实例实参的字典
        /// </summary>
        private IDictionary<EntityIdf, EntityIdf> EntityManagerDict { get; set; }
        /// <summary>
        /// 实例实参与向他汇报的实例实参列表
        /// </summary>
        private IDictionary<EntityIdf, IList<EntityIdf>> ManagerOfDict { get; set; }
        /// <summary>
        /// 课程类别 标识符 与 上课时间 的 键值对 字典
        /// </summary>
        private IDictionary<long, ISet20<VcTime>> LsnCtgyTimeSetDict { get; set; }
        /// <summary>
        /// 实体实参与课堂列表的字典
        /// </summary>
        private IDictionary<EntityIdf, IList<EnVCMeetingEx>> EntityMeetingDict { get; set; }

        /// <summary>
        /// 课程表相关数据
        /// </summary>
        public DataContainerLesson Data { get; private set; }

        #endregion Properties

        #region Contruct Function

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataContainer"></param>
        /// <param name="cloneEntity"></param>
        public DataProviderLesson(DataContainerLesson dataContainer, bool cloneEntity)
        {
            // When cloneEntity is false the provider shares the caller's container, so later
            // changes to it reach Data. The indexes built below are filled only here and are not
            // refreshed afterward.
            this.Data = cloneEntity ? dataContainer.Clone() : dataContainer;

            // A null source list gives an empty sorted dictionary instead of null, so the TryGet
            // methods can call TryGetValue without checking for null. Grade lessons, lessons and
            // activities are keyed by AutoId.
            this.GradeLsnDict = this.Data.GradeLessonList == null ? new SortedDictionary<long, EnVCGradeLesson>() : this.Data.GradeLessonList.TryToDictionary(x => x.AutoId);
            this.LsnDict = this.Data.LessonList == null ? new SortedDictionary<long, EnVCLesson>() : this.Data.LessonList.TryToDictionary(x => x.AutoId);
            this.LsnActDict = this.Data.LessonActList == null ? new SortedDictionary<long, EnVCLessonAct>() : this.Data.LessonActList.TryToDictionary(x => x.AutoId);

            #region 课程字典

            // Each lesson is filed under every entity that EachEntity yields for it, so one lesson
            // can appear in several entity lists. An entity yielded twice for the same lesson gets
            // that lesson twice.
            this.EntityLessonDict = new Dictionary<EntityIdf, IList<EnVCLesson>>();
            if (this.Data.LessonList != null)
            {
                foreach (var item in this.Data.LessonList)
                {
                    foreach (var idf in item.EachEntity())
                    {
                        if (this.EntityLessonDict.ContainsKey(idf))
                            this.EntityLessonDict[idf].Add(item);
                        else
                            this.EntityLessonDict.Add(idf, new List<EnVCLesson> { item });
                    }
                }
            }

            #endregion 课程字典

            #region 实体管理者，被管理者列表

            // Only relations whose To is present and has a value are kept. For an entity with
            // several managers, EntityManagerDict keeps the first relation while ManagerOfDict
            // records the entity under each manager: relations A→M1 then A→M2 give
            // EntityManagerDict[A] = M1, ManagerOfDict[M1] = [A] and ManagerOfDict[M2] = [A].
            this.EntityManagerDict = new SortedDictionary<EntityIdf, EntityIdf>();
            this.ManagerOfDict = new SortedDictionary<EntityIdf, IList<EntityIdf>>();
            if (this.Data.EntityManagerList != null)
            {
                foreach (var item in this.Data.EntityManagerList)
                {
                    if (item.To != null && item.To.HasValue)
                    {
                        if (!this.EntityManagerDict.ContainsKey(item.From))
                            this.EntityManagerDict.Add(item.From, item.To);

                        IList<EntityIdf> ofList;
                        if (!this.ManagerOfDict.TryGetValue(item.To, out ofList))
                        {
                            ofList = new List<EntityIdf>();
                            this.ManagerOfDict.Add(item.To, ofList);
                        }
                        ofList.Add(item.From);
                    }
                }
            }

            #endregion 实体管理者，被管理者列表

            #region 课程类别播放时间集

            // Time sets are keyed by the category's EntityId alone. When the list holds several
            // entries for one id, only the first entry's times are used, placed in a tree-based
            // set.
            this.LsnCtgyTimeSetDict = new SortedDictionary<long, ISet20<VcTime>>();
            if (this.Data.LsnCtgyTimesList != null)
            {
                foreach (var item in this.Data.LsnCtgyTimesList)
                {
                    if (!this.LsnCtgyTimeSetDict.ContainsKey(item.Entity.EntityId))
                        this.LsnCtgyTimeSetDict.Add(item.Entity.EntityId, new RBTreeSet20<VcTime>(item.Values));
                }
            }

            #endregion 课程类别播放时间集

            #region 课堂

            this.MeetingDict = new SortedDictionary<long, EnVCMeetingEx>();
            this.EntityMeetingDict = new SortedDictionary<EntityIdf, IList<EnVCMeetingEx>>();
            if (this.Data.MeetingList != null && this.Data.MeetingList.Count > 0)
            {
                foreach (var meeting in this.Data.MeetingList)
                {
                    // Add throws if two meetings share an AutoId, which aborts construction.
                    MeetingDict.Add(meeting.AutoId, meeting);

                    // The set gathers the entities tied to this meeting without repeats, so a
                    // teacher id listed twice in ExMembeies still yields only one entry for this
                    // meeting in that teacher's list.
                    HashSet20<EntityIdf> set = new HashSet20<EntityIdf>();
                    // A ClassroomId of zero or below adds no classroom, and the meeting is then
                    // indexed only under its extra members, which are treated as teacher ids.
                    if (meeting.ClassroomId > 0)
                        set.Add(new EntityIdf(typeof(EnVCClassroom), meeting.ClassroomId));
                    if (meeting.ExMembeies != null && meeting.ExMembeies.Count > 0)
                        foreach (var item in meeting.ExMembeies)
                            set.Add(new EntityIdf(typeof(EnVCTeacher), item));

                    foreach (var item in set)
                    {
                        IList<EnVCMeetingEx> meetingListTmp;
                        if (EntityMeetingDict.TryGetValue(item, out meetingListTmp))
                            meetingListTmp.Add(meeting);
                        else
                        {
                            meetingListTmp = new List<EnVCMeetingEx> { meeting };
                            EntityMeetingDict.Add(item, meetingListTmp);
                        }
                    }
                }
            }

            #endregion 课堂
        }

        #endregion Contruct Function
        #region Methods

        /// <summary>
        /// 获取课程类型
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public EnVCLessonCategory TryGetLessonCategory(string name)
        {
            if (this.Data.LessonCategoryList == null)
                return null;

            // The query is trimmed and lowercased while category names are only lowercased, so "
            // Math " matches a category named "MATH" but not one stored as " Math".
            name = name.SafeTrim().SafeToLower();

            // Returns the first match in list order, or null when nothing matches or the list is
            // empty.
            return this.Data.LessonCategoryList.FirstOrDefault(x => x.Name.SafeToLower() == name);
        }
        /// <summary>
        /// 获取课程类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCLessonCategory TryGetLessonCategory(long id)
        {
            if (this.Data.LessonCategoryList == null || this.Data.LessonCategoryList.Count == 0)
                return null;

            // Scans the category list linearly rather than using an index, and returns the first
            // category with this AutoId.
            var entityConfigItem = this.Data.LessonCategoryList.FirstOrDefault(x => x.AutoId == id);
            return entityConfigItem;
        }
        /// <summary>
        /// 获取年级课程
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCGradeLesson TryGetGradeLesson(long id)
        {
            EnVCGradeLesson gradeLesson;
            // TryGetValue leaves the out variable at null when the id is missing, which is how
            // these lookups return null for unknown ids.
            this.GradeLsnDict.TryGetValue(id, out gradeLesson);
            return gradeLesson;
        }
        /// <summary>
        /// 获取课程
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCLesson TryGetLesson(long id)
        {
            EnVCLesson lesson;
            this.LsnDict.TryGetValue(id, out lesson);
            return lesson;
        }
        /// <summary>
        /// 获取课程活动
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCLessonAct TryGetLessonAct(long id)
        {
            EnVCLessonAct lessonAct;
            this.LsnActDict.TryGetValue(id, out lessonAct);
            return lessonAct;
        }
        /// <summary>
        /// 据标识符获取课堂（没有考虑拼接课堂）
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EnVCMeetingEx TryGetMeeting(long id)
        {
            EnVCMeetingEx meeting;
            this.MeetingDict.TryGetValue(id, out meeting);
            return meeting;
        }
        /// <summary>
        /// 获取实例实参相应的管理者的实例实参
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="baseDataProvider"></param>
        /// <returns></returns>
        public EntityIdf TryGetManagerByEntity(EntityIdf entity, DataProviderBaseData baseDataProvider)
        {
            EntityIdf idfManager;
            this.EntityManagerDict.TryGetValue(entity, out idfManager);

            // With a base-data provider, the stored identifier is replaced by a fresh one built
            // from the entity that provider returns. Without a provider, or when no manager is
            // recorded, the stored identifier or null is returned as is.
            if (baseDataProvider != null && idfManager != null)
                return new EntityIdf(baseDataProvider.TryGetEntity(idfManager));
            else
                return idfManager;
        }
        /// <summary>
        /// 获取实例实参向他汇报的实例实参列表
        /// </summary>
        /// <param name="teacherIdf"></param>
        /// <param name="baseDataProvider"></param>
        /// <returns></returns>
        public IList<EntityIdf> TryGetManagerOfList(EntityIdf teacherIdf, DataProviderBaseData baseDataProvider)
        {

            IList<EntityIdf> list;
            this.ManagerOfDict.TryGetValue(teacherIdf, out list);

            // Resolution writes the new identifiers back into the list held by ManagerOfDict and
            // returns that same list, so the stored entries stay replaced for later calls.
            if (baseDataProvider != null && list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                    list[i] = new EntityIdf(baseDataProvider.TryGetEntity(list[i]));
            }
            return list;
        }
        /// <summary>
        /// 获取实体实参相关课堂
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<EnVCMeetingEx> TryGetMeetingListByEntity(EntityIdf entity)
        {
            IList<EnVCMeetingEx> lessons;
            // Returns null for an entity with no meetings; otherwise it returns the list stored in
            // the index.
            this.EntityMeetingDict.TryGetValue(entity, out lessons);
            return lessons;
        }
        /// <summary>
        /// 获取课程类别时间集
        /// </summary>
        /// <param name="lessonCategoryId"></param>
        /// <returns></returns>
        public ISet20<VcTime> TryGetLsnCtgyTimeSet(long lessonCategoryId)
        {
            // Null means LsnCtgyTimesList had no entry for this category id when the provider was
            // built.
            if (this.LsnCtgyTimeSetDict.ContainsKey(lessonCategoryId))
                return this.LsnCtgyTimeSetDict[lessonCategoryId];
            else
                return null;
        }
        /// <summary>
        /// 获取指定实体实参相关的课程列表
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public IList<EnVCLesson> ListLessonByEntity(EntityIdf entity)
        {
            // Returns null for an entity with no lessons rather than an empty list.
            if (this.EntityLessonDict.ContainsKey(entity))
                return this.EntityLessonDict[entity];
            else
                return null;
        }
        #endregion Methods
    }
}
