/*
 * A settings bag for a scheduling run. It carries the lesson categories, subject ids and squads to
 * schedule, along with the schedule kind and whether to continue scheduling. It also has progress
 * flags and a callback for reporting progress. The class only stores these values; it contains no
 * logic of its own.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    public class DtSchedulePara
    {
        private IList<EnVCLessonCategory> lsnCategoryList;

        /// <summary>
        /// HashSet20 comes from TorsaRen.Extend, and this class only stores the set it is given.
        /// </summary>
        private HashSet20<long> subjectIdSet;

        private IList<EnVCSquad> squadList;

        private ScheduleKind kind;

        private bool isDoContinueSchedule;

        /// <summary>
        /// AtSchedule and EndSchedule are plain flags that nothing in this class sets, so their
        /// values depend entirely on whoever holds the parameter object.
        /// </summary>
        private bool atSchedule;

        private bool endSchedule;

        /// <summary>
        /// This is held as a delegate property rather than an event, so assigning it replaces any
        /// handlers already attached, while += combines them through the getter and setter.
        /// </summary>
        private EventHandler<ScheduleEventArgs> scheduleEvent;

        public IList<EnVCLessonCategory> LsnCategoryList
        {
            get { return lsnCategoryList; }
            set { lsnCategoryList = value; }
        }

        public HashSet20<long> SubjectIdSet
        {
            get { return subjectIdSet; }
            set { subjectIdSet = value; }
        }

        public IList<EnVCSquad> SquadList
        {
            get { return squadList; }
            set { squadList = value; }
        }

        public ScheduleKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        public bool IsDoContinueSchedule
        {
            get { return isDoContinueSchedule; }
            set { isDoContinueSchedule = value; }
        }

        public bool AtSchedule
        {
            get { return atSchedule; }
            set { atSchedule = value; }
        }

        /// <summary>
        /// 编排完成
        /// </summary>
        public bool EndSchedule
        {
            get { return endSchedule; }
            set { endSchedule = value; }
        }

        public EventHandler<ScheduleEventArgs> ScheduleEvent
        {
            get { return scheduleEvent; }
            set { scheduleEvent = value; }
        }

       

    }
}
