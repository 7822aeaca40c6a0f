/*
 * Describes one timetable slot stored through ORM attributes in table TVCLessonAct, with each
 * mapped column taking an F prefix by default. The stored fields are ids, three flags and an
 * integer time. The extra properties carry no ORM attribute and are recomputed from those fields
 * on every read. Clone gives an independent copy, and ToString gives a one-line summary.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课表的实际节
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCLessonAct", FieldDefaultPrefix = "F")]
    public class EnVCLessonAct : ISlnEntity
    {
        #region 基本信息

        private long _autoId;
        /// <summary>
        /// 课表节自动序列号
        /// </summary>
        [OrmPK]
        public long AutoId
        {
            get { return _autoId; }
            set { _autoId = value; }
        }

        private long _solutionId;
        /// <summary>
        /// 课表方案
        /// </summary>
        [OrmValue(Index = true)]
        public long SolutionId
        {
            get { return _solutionId; }
            set { _solutionId = value; }
        }

        private long _lessonId;
        /// <summary>
        /// 所对应的课程
        /// </summary>
        [OrmValue(Index = true)]
        public long LessonId
        {
            get { return _lessonId; }
            set { _lessonId = value; }
        }

        private bool _isPreSchedule;
        /// <summary>
        /// 是否由预排课表产生
        /// </summary>
        [OrmValue]
        public bool IsPreSchedule
        {
            get { return _isPreSchedule; }
            set { _isPreSchedule = value; }
        }

        private bool _isDblAct;
        /// <summary>
        /// 是否双节
        /// </summary>
        [OrmValue]
        public bool IsDblAct
        {
            get { return _isDblAct; }
            set { _isDblAct = value; }
        }

        private bool _isLocked;
        /// <summary>
        /// 该节是否被锁定
        /// </summary>
        [OrmValue]
        public bool IsLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }

        /// <summary>
        /// This integer is the only stored time data; Time and ToString both turn it into a VcTime.
        /// </summary>
        private int _timeValue;
        /// <summary>
        /// 上课的时间
        /// </summary>
        [OrmValue]
        public int TimeValue
        {
            get { return _timeValue; }
            set { _timeValue = value; }
        }

        #endregion

        #region 附加信息

        /// <summary>
        /// 活动的长度（1就是单节，2就是双节）
        /// </summary>
        public int Length
        {
            get
            {
                // Only IsDblAct decides the length, so the result is always 1 or 2 and never
                // anything else.
                if (IsDblAct)
                    return 2;
                return 1;
            }
        }

        /// <summary>
        /// 单双周。
        /// 课表节总是每一周都有
        /// </summary>
        public TimeOddEven OddEven
        { 
            get
            {
                // This constant ignores every stored field, so every instance reports every-week
                // no matter how it was saved.
                return TimeOddEven.EveryWeek;
            }
        }

        /// <summary>
        /// 当前节是否空闲，即还可以放置课表
        /// 被预排占位或锁定则节课无法放置课程
        /// </summary>
        public bool IsFree
        {
            get
            {
                // Both flags must be false for the slot to count as free. For example,
                // IsPreSchedule false with IsLocked true gives false. IsDblAct and TimeValue play
                // no part.
                return !IsPreSchedule && !IsLocked;
            }
        }

        /// <summary>
        /// 活动上课的时间
        /// </summary>
        public VcTime Time
        {
            get
            {
                // A new VcTime is built on each read, so a change to TimeValue shows up at once.
                return new VcTime(TimeValue);
            }
        }

        #endregion

        /// <summary>
        /// 获取针对该对象的副本
        /// </summary>
        /// <returns></returns>
        public EnVCLessonAct Clone()
        {
            // Every field is a long, bool or int, so the shallow copy shares no state with the
            // original.
            return this.MemberwiseClone() as EnVCLessonAct;
        }

        /// <summary>
        /// 获取有关该实例的字符串表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Flags print as 1 or 0, and the time uses VcTime's own string form.
            VcTime tm = new VcTime(TimeValue);
            return this.AutoId + "  LessonId: " + this.LessonId + "  IsDbl: " + (this.IsDblAct ? "1" : "0")
                + "  IsPreSchedule: " + (this.IsPreSchedule ? "1" : "0" ) + "  IsLocked: " + (this.IsLocked ? "1" : "0")
                + "  Time: " + tm;
        }
    }
}
