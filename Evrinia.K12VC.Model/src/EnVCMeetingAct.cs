/*
 * ORM entity that records one time slot of a meeting within a solution, stored as an int time
 * value.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 教研活动的时点
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCMeetingAct", FieldDefaultPrefix = "F")]
    public class EnVCMeetingAct : ISlnEntity
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue]
        public long MeetingId { get; set; }
        [OrmValue]
        public int TimeValue { get; set; }

        /// <summary>
        /// Builds a new VcTime from the stored int on every read; nothing is cached.
        /// </summary>
        public VcTime Time { get { return new VcTime(TimeValue); } }
    }
}
