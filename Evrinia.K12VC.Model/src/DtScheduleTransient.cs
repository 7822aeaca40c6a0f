/*
 * Serializable snapshot that pairs one solution id with its lesson acts and pre-schedules. It only
 * holds data, and both lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 一次保存(或回退得到)的课表状态：方案的全部课位与预排。
    /// </summary>
    [Serializable]
    public class DtScheduleTransient
    {
        public long SolutionId { get; set; }
        public List<EnVCLessonAct> LessonActList { get; set; }
        public List<EnVCPreSchedule> PreScheduleList { get; set; }
    }
}
