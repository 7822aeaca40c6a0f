/*
 * Packs a time point into one integer and derives a solution's time grid from its cycle mode,
 * active-day string and section counts. VcSolution bounds and enumerates the grid. VcTimeMatrix
 * stores values sparsely by the packed integer and walks the grid through VcSolution.EachTime, so
 * unset cells read as default. VcTimeAbsRule attaches a rule and a remark to one time point.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 时点。Value = 日 * 100 + 节：日为循环内的第几天(1..14，第1天为第一周周一，第8天为第二周周一)，
    /// 节为当天第几节(1..99，早晨、上午、中午、下午、晚上各时段依次连续编号)。
    /// 0 即 default(VcTime)，表示没有时点。
    /// </summary>
    [Serializable]
    public struct VcTime : IComparable<VcTime>
    {
        public const int MaxDay = 14;
        public const int MaxSection = 99;

        /// <summary>
        /// With a single int field, default(VcTime) has value 0, which is the no-time state.
        /// </summary>
        private readonly int m_value;
        public VcTime(int value) { m_value = value; }
        public int Value { get { return m_value; } }
        /// <summary>
        /// Example: Value 305 gives Day 3 and Section 5.
        /// </summary>
        public int Day { get { return m_value / 100; } }
        public int Section { get { return m_value % 100; } }

        /// <summary>同一天的下一节(连堂的第二节)；没有时点时仍为没有。</summary>
        public VcTime GetNext() { return m_value == 0 ? default(VcTime) : new VcTime(m_value + 1); }

        public int CompareTo(VcTime other) { return m_value.CompareTo(other.m_value); }
        public override bool Equals(object obj) { return obj is VcTime && ((VcTime)obj).m_value == m_value; }
        public override int GetHashCode() { return m_value; }
        public static bool operator ==(VcTime a, VcTime b) { return a.m_value == b.m_value; }
        public static bool operator !=(VcTime a, VcTime b) { return a.m_value != b.m_value; }
        /// <summary>
        /// Example: 305 prints "3-5", and the no-time value prints an empty string.
        /// </summary>
        public override string ToString() { return m_value == 0 ? "" : Day + "-" + Section; }
    }

    /// <summary>
    /// 方案的时间格：RecycleMode 定循环天数(单周 7，两周/单双周 14，连续课表按 ActiveDayArrRv 的长度)；
    /// ActiveDayArrRv 每天一位，'1' 为上课日(空为周一至周五)；
    /// SectionSizeArrRv 为早晨、上午、中午、下午、晚上各时段的节数，逗号分隔(空为 "0,4,0,4,0")。
    /// 方案为 null 时是整个时点编码范围(14 天 × 99 节，全部可用)。
    /// </summary>
    public class VcSolution
    {
        private readonly bool[] m_activeDays;

        public VcSolution(EnVCSolution solution)
        {
            if (solution == null)
            {
                // A null m_activeDays makes TimeIsEnabled treat every day as a class day.
                DayCount = VcTime.MaxDay;
                SectionCount = VcTime.MaxSection;
                m_activeDays = null;
                return;
            }
            string days = string.IsNullOrEmpty(solution.ActiveDayArrRv) ? "1111100" : solution.ActiveDayArrRv;
            // DoubleWeeks and OddAndEvenWeeks fall through to 14 days. Flat uses the day string's
            // length capped at 14, so "11111" gives 5 days.
            DayCount = solution.RecycleMode == TimeRecycleMode.SingleWeek ? 7 :
                solution.RecycleMode == TimeRecycleMode.Flat ? Math.Min(days.Length, VcTime.MaxDay) : 14;
            m_activeDays = new bool[DayCount];
            for (int i = 0; i < DayCount; i++)
                m_activeDays[i] = days[i % days.Length] == '1';
            foreach (string s in (string.IsNullOrEmpty(solution.SectionSizeArrRv) ? "0,4,0,4,0" : solution.SectionSizeArrRv).Split(','))
            {
                int n;
                // SectionCount starts at 0, and entries that fail to parse or are not positive add
                // nothing, so the default "0,4,0,4,0" gives 8 sections.
                if (int.TryParse(s.Trim(), out n) && n > 0) SectionCount += n;
            }
            // Capped so that every section fits in the two-digit part of the packed value.
            SectionCount = Math.Min(SectionCount, VcTime.MaxSection);
        }

        public int DayCount { get; private set; }
        public int SectionCount { get; private set; }

        /// <summary>时点在时间格内且为上课日。anyDay 为 true 时不看上课日。</summary>
        public bool TimeIsEnabled(VcTime t, bool anyDay)
        {
            // The range check comes first so that the array index below stays within
            // 0..DayCount-1.
            if (t.Day < 1 || t.Day > DayCount || t.Section < 1 || t.Section > SectionCount) return false;
            return anyDay || m_activeDays == null || m_activeDays[t.Day - 1];
        }

        /// <summary>时间格的每个时点，按日、节顺序。</summary>
        public IEnumerable<VcTime> EachTime()
        {
            // Example: 5 days of 8 sections yields 101..108, then 201..208, and so on up to 508.
            for (int d = 1; d <= DayCount; d++)
                for (int s = 1; s <= SectionCount; s++)
                    yield return new VcTime(d * 100 + s);
        }
    }

    /// <summary>
    /// 按时点存放的值；未设的时点读出 default(T)。枚举时给出时间格的每个时点(可在枚举中改写)。
    /// </summary>
    public class VcTimeMatrix<T> : IEnumerable<VcTimeMatrix<T>.Cell>
    {
        public struct Cell
        {
            public Cell(VcTime time, T value) : this() { Time = time; Value = value; }
            public VcTime Time { get; private set; }
            public T Value { get; private set; }
        }

        private readonly VcSolution m_solution;
        private readonly Dictionary<int, T> m_values = new Dictionary<int, T>();

        public VcTimeMatrix(VcSolution solution)
        {
            // A null solution falls back to the full 14 × 99 grid.
            m_solution = solution ?? new VcSolution(null);
        }

        public T this[VcTime time]
        {
            // A missing key leaves v at default(T).
            get { T v; m_values.TryGetValue(time.Value, out v); return v; }
            set { m_values[time.Value] = value; }
        }

        public IEnumerator<Cell> GetEnumerator()
        {
            // Values stored at time points outside the grid stay in the dictionary but are never
            // enumerated.
            foreach (VcTime t in m_solution.EachTime())
                yield return new Cell(t, this[t]);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// 一个时点上的绝对规则(EnVCEntityTimeAbsRule 的一行)。
    /// </summary>
    [Serializable]
    public class VcTimeAbsRule
    {
        public VcTime Time { get; set; }
        public AbsRule RuleValue { get; set; }
        public string Remark { get; set; }

        /// <summary>
        /// A shallow copy is used: Time is a struct and Remark is an immutable string.
        /// </summary>
        public VcTimeAbsRule Clone() { return this.MemberwiseClone() as VcTimeAbsRule; }
    }
}
