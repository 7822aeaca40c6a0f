/*
 * Converts lesson time slots to and from a stored string. Each ActTime is written as
 * "time:length", and a list joins these with ';'. BuildActList and GetValues are the two
 * directions of this conversion. They are not exact inverses at the edges: an empty list is saved
 * as null, and null reads back as null rather than as an empty list.
 */
using TorsaRen.Extend;
using System;
using System.Collections.Generic;

namespace Evrinia.K12VC.Model
{
    public static class ActTimesString {
        public static IList<ActTime> BuildActList(string  actTimesStr) {
            // Null input returns null, while an empty string returns an empty list, because its
            // single empty piece is skipped.
            if (actTimesStr == null) return null;
            var vals = actTimesStr.Split(';');
            var ret = new List<ActTime>();
            if (vals.Length > 0) {
                foreach (var item in vals) {
                    // Empty pieces are dropped, so "5:2;;7:1;" yields two ActTime items, not four.
                    if (!string.IsNullOrEmpty(item)) {
                        var at = new ActTime(item);
                        ret.Add(at);
                    }
                }
            }
            return ret;
        }
        public static string GetValues(IList<ActTime> actTimes) {
            if ( actTimes==null ||  actTimes.Count==0)
                return null;
            return string.Join(";", actTimes.Select(x => x.GetValue()).ToArray());
        }
    }
    //表示一个时间 长度为1或2
    public class ActTime {

        public ActTime() { }
        /// <summary>
        /// The start comes from TryCutNum_First with 0 passed as the TryToInt32 fallback, and the
        /// length comes from TryCutNum_Ends with 1 as the fallback.
        /// </summary>
        public ActTime(string actTimeStr) {
            var str = actTimeStr.SafeTrim();
            this.Time = new VcTime(ExString.TryCutNum_First(ref str).TryToInt32(0));
            this.Length = ExString.TryCutNum_Ends(ref str).TryToInt32(1);
        }

        private VcTime time;
        /// <summary>
        /// 起始时间
        /// </summary>
        public VcTime Time { get => time; set => time = value; }

        private int length;
        /// <summary>
        /// 长度为1或2， 1代表1节课， 2代表两节课
        /// </summary>
        public int Length { get => length; set => length = value; }

        /// <summary>
        /// 是否是双节课
        /// </summary>
        public bool IsDblAct {
            get {
                return Length == 2;
            }
        }
        /// <summary>
        /// 生成数据库值
        /// </summary>
        public string GetValue() {
            // A time whose Value is 5 with Length 2 becomes "5:2". This is the form BuildActList
            // splits back apart.
            return Time.Value.ToString() + ":" + Length;
        }
    }
}
