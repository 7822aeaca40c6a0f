/*
 * Carries the lesson and the time cell that focus should move to in the lesson table, for event
 * handlers to read.
 */
using System;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课程表格焦点转移事件参数
    /// </summary>
    public class FocusedCellEventArgs : EventArgs
    {
        EnVCLessonAct _FocuseToAct;
        /// <summary>
        /// 需要将转移的目的课程
        /// </summary>
        public EnVCLessonAct FocuseToAct
        {
            get { return _FocuseToAct; }
            set { _FocuseToAct = value; }
        }
        VcTime _FocuseToTime;
        /// <summary>
        /// 需要将焦点转移的目标时间格
        /// </summary>
        public VcTime FocuseToTime
        {
            get { return _FocuseToTime; }
            set { _FocuseToTime = value; }
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the copy points at the same lesson and time objects as
        /// the original.
        /// </summary>
        public new FocusedCellEventArgs Clone()
        {
            return MemberwiseClone() as FocusedCellEventArgs;
        }
        public override string ToString()
        {
            // Only the target time appears in the text; the lesson is left out.
            return "FocusedTime: " + FocuseToTime;
        }
    }
}
