/*
 * Carries the two inputs of a lesson-schedule import: the import solution container and the lesson
 * import task.
 */
using Evrinia.K12JW.Model;
using Evrinia.K12VC.Model;

namespace Evrinia.K12JW.Engine.Model
{
    public class DcImportScheduleData
    {
        /// <summary>
        /// 导入方案
        /// </summary>
        public DataContainerSln DcSln { get;  set; }

        /// <summary>
        /// 课表导入任务
        /// </summary>
        public VCCmLessonImport DcImport { get;  set; }
    }
}
