/*
 * Carries the settings for one squad arrangement run: the number of squads and the flag for the
 * same-name optimisation. It is marked Serializable and holds only plain fields.
 */
using System;

namespace Evrinia.SquadArrage.Model
{
    /// <summary>
    /// 编班配置
    /// </summary>
    [Serializable]
    public class EnASSolution
    {
        int squadCount;
        bool eviteNameLike;

        public EnASSolution() { }

        /// <summary>
        /// 班级数
        /// </summary>
        public int SquadCount
        {
            get { return squadCount; }
            set { squadCount = value; }
        }

        /// <summary>
        /// 优化同姓名
        /// </summary>
        public bool EviteNameLike
        {
            get { return eviteNameLike; }
            set { eviteNameLike = value; }
        }
    }
}
