/*
 * Bundles one root entity's published timetable: its solution grid, the entity, a list of other
 * root entities, the cell values by time point and a lesson list.
 */
using System.Collections.Generic;

namespace Evrinia.K12VC.Model.WebPublish
{
    /// <summary>
    /// 发布用的一个班级、教师或教室的课表：格子为 ViewScheduleCell(课、会议、禁排备注)。
    /// </summary>
    public class EntitySchedule<T> where T : IRootEntity
    {
        public VcSolution Solution { get; set; }
        public T Entity { get; set; }
        public IList<IRootEntity> ManageInfoList { get; set; }
        public VcTimeMatrix<ViewScheduleCell> Schedule { get; set; }
        public IList<ViewLesson> LessonList { get; set; }
    }
}
