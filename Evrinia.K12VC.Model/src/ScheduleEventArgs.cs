/*
 * Event data for schedule progress messages: a text message plus a flag marking it as detail-level
 * information.
 */
using System;

namespace Evrinia.K12VC.Model
{
    public class ScheduleEventArgs : EventArgs
    {
        private string info;
        private bool isDetailInfo;

        /// <summary>
        /// The constructor sets both values through their properties, and both properties can be
        /// changed later.
        /// </summary>
        public ScheduleEventArgs(string info, bool isDetailInfo)
        {
            Info = info;
            IsDetailInfo = isDetailInfo;
        }

        public string Info
        {
            get { return info; }
            set { info = value; }
        }

        public bool IsDetailInfo
        {
            get { return isDetailInfo; }
            set { isDetailInfo = value; }
        }
    }
}
