/*
 * Describes one timed block of a schedule as a start time and a length, and converts blocks to and
 * from text. GetValue writes a block as "start:length", GetValues joins blocks with ';', and
 * BuildActList splits such a string and builds each block with the string constructor, which reads
 * the start through TryCutNum_First and the length through TryCutNum_Ends.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 班表的一个实际矩形框
    /// </summary>
    public class DtScheduleRectangle
    {
        /// <summary>
        /// CreateAt：2012.03.24 添加
        /// </summary>
        VcTime eventStart;

        /// <summary>
        /// CreateAt：2012.03.24 添加
        /// </summary>
        int eventLength;




        #region 构造函数 和 初始化

        /// <summary>
        /// CreateAt：2012.03.24
        /// </summary>
        public DtScheduleRectangle()
        {
        }

        /// <summary>
        /// CreateAt：2012.03.24
        /// </summary>
        public DtScheduleRectangle(string actTimeStr)
        {
            string cur = actTimeStr.SafeTrim();

            // cur is passed by ref, so cutting the start number here changes the text the next
            // line reads the length from; 0 is the fallback start when nothing converts.
            this.Time = new VcTime(ExConvert.TryToInt32(ExString.TryCutNum_First(ref cur), 0));

            // 1 is the fallback length when no number converts.
            this.Length = ExConvert.TryToInt32(ExString.TryCutNum_Ends(ref cur), 1);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public VcTime Time
        {
            get
            {
                return eventStart;
            }
            set
            {
                eventStart = value;
            }
        }

        /// <summary>
        /// 活动时间长度，小时
        /// </summary>
        public int Length
        {
            get
            {
                return eventLength;
            }
            set
            {
                eventLength = value;
            }
        }

        /// <summary>
        /// 是否时间双倍的活动。
        /// 长度是2，我认为就是双倍时间的
        /// </summary>
        public bool IsDblAct
        {
            get
            {
                // Only an exact length of 2 counts, so a length of 3 gives false.
                return this.Length == 2;
            }
        }




        #endregion


        #region ActTimes 部分 FZ

        /// <summary>
        /// CreateAt：2012.03.24
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            // With Time.Value 3 and Length 2 this gives "3:2".
            string result = Time.Value + ":" + Length;

            return result;
        }

        /// <summary>
        /// CreateAt：2012.03.24
        /// </summary>
        public static IList<DtScheduleRectangle> BuildActList(string actTimesStr)
        {
            // Null gives null, while an empty string gives an empty list, so callers must handle
            // both.
            if (actTimesStr == null) return null;

            string[] vs = actTimesStr.Split(';');
            List<DtScheduleRectangle> list = new List<DtScheduleRectangle>();

            if (vs.Length > 0)
            {
                foreach (var a in vs)
                {
                    // Empty pieces, such as the one after the trailing ';' in "3:2;5:1;", are
                    // skipped instead of becoming a block with fallback values.
                    if (string.IsNullOrEmpty(a)) continue;

                    DtScheduleRectangle item = new DtScheduleRectangle(a);
                    list.Add(item);
                }
            }

            return list;
        }


        /// <summary>
        /// CreateAt：2012.03.24
        /// </summary>
        public static string GetValues(IList<DtScheduleRectangle> actTimes)
        {
            // Null and empty lists both give null, not an empty string.
            if (actTimes == null || actTimes.Count == 0) return null;

            // Blocks are joined in list order, so blocks "3:2" and "5:1" give "3:2;5:1".
            string result = string.Join(";", actTimes.Select(x => x.GetValue()).ToArray());

            return result;
        }



        #endregion

    }
}
