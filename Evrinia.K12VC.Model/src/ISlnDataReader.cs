/*
 * Read-only source of one solution's data. Besides the solution and its admin user, each method
 * returns a list of one record kind, grouped as base data, execution data, lesson acts, meetings
 * and rule data. ListEntityRelation and ListEntityTime take params filters by relation kind or
 * time-cell kind.
 */
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 方案数据的来源
    /// </summary>
    public interface ISlnDataReader
    {
        // 来源的方案
        EnVCSolution Solution { get; }
        // 方案的客户
        EnPFUser Admin { get; }

        #region 方案的基础数据
        IList<EnVCSolutionCfg> ListConfig();
        IList<EnVCArea> ListArea();
        IList<EnVCGrade> ListGrade();
        IList<EnVCSquad> ListSquad();
        IList<EnVCSubject> ListSubject();
        IList<EnVCResource> ListResource();
        IList<EnVCTeacher> ListTeacher();
        IList<EnVCClassroom> ListClassroom();
        IList<EnVCLessonCategory> ListLessonCategory();

        /// <summary>
        /// Lessons from ListLesson refer to these records through GradeLessonId, and ViewLesson
        /// reads a zero id as a lesson for one class only.
        /// </summary>
        IList<EnVCGradeLesson> ListGradeLesson();
        IList<EnVCLesson> ListLesson(); 

        #endregion

        #region 执行方案
        IList<EnVCPreSchedule> ListPreSchedule();
        IList<EntityLock> ListEntityLock();
        #endregion

        #region 课务

        IList<EnVCLessonAct> ListLessonAct();

        #endregion

        #region 教研安排
        IList<EnVCMeeting> ListMeeting();
        IList<EnVCMeetingAct> ListMeetingAct();
        IList<EnVCMeetingTeacher> ListMeetingTeacher();

        #endregion

        #region 规则排课数据
        IList<EnVCGroupOfLsnSeries> LisGroupOfLsnSeries();
        IList<EnVCGroupOfRule> ListGroupOfRule();
        IList<EnVCGroupOfTchActSumSmooth> ListGroupOfTchActSumSmooth();
        IList<EnVCGroupOfTchMutex> ListGroupOfTchMutex();
        IList<EnVCGroupOfTchStyle> ListGroupOfTchStyle();
        IList<EnVCGroupOfView> ListGroupOfView();
        /// <summary>
        /// The params array lets a caller ask for several relation kinds at once, for example
        /// SquadManger together with GroupMember.
        /// </summary>
        IList<EntityRelation> ListEntityRelation(params EntityRelationKind[] kinds);
        IList<EntityAbsRules> ListEntityAbsRule();
        IList<EntityCombAbsRule> ListEntityCombAbsRule();
        //班主任
        IList<EntityAbsRules> ListSquadManagerAbsRule();
        #endregion


        // 元素上的时点
        IList<EntityTimes> ListEntityTime(params EntityTimeCellKind[] kinds);
    }
}
