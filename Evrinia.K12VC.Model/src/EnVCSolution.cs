/*
 * ORM entities for a timetabling solution and its publish sites. EnVCSolution holds owner, state,
 * version, naming, period and time-grid settings plus three UTC timestamps.
 * EnVCSolutionPublishSite links a site name, a deposit flag and a browse password to a customer.
 */
using System;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 排课方案。时间格(RecycleMode、ActiveDayArrRv、SectionSizeArrRv)的写法见 VcSolution。
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCSolution", FieldDefaultPrefix = "F")]
    public class EnVCSolution : ICstmEntity
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long CustomerId { get; set; }
        [OrmValue]
        public long OwnerId { get; set; }
        [OrmValue]
        public int SolutionVersion { get; set; }
        [OrmValue]
        public SolutionState SolutionState { get; set; }
        [OrmValue(Size = 40)]
        public string Name { get; set; }
        [OrmValue(Size = 40)]
        public string Sequence { get; set; }
        [OrmValue]
        public bool IsPublic { get; set; }
        [OrmValue]
        public int Year { get; set; }
        [OrmValue]
        public int Month { get; set; }
        [OrmValue]
        public TimeRecycleMode RecycleMode { get; set; }
        [OrmValue]
        public string ActiveDayArrRv { get; set; }
        [OrmValue]
        public string SectionSizeArrRv { get; set; }
        /// <summary>
        /// The creation, last-open and last-save timestamps all carry the UTCTime value kind.
        /// </summary>
        [OrmValue(ValueKind = OrmValueKind.UTCTime)]
        public DateTime TimeOfCreate { get; set; }
        [OrmValue(ValueKind = OrmValueKind.UTCTime)]
        public DateTime TimeOfLastOpen { get; set; }
        [OrmValue(ValueKind = OrmValueKind.UTCTime)]
        public DateTime TimeOfLastSave { get; set; }
        /// <summary>
        /// Carries no ORM attribute, unlike AutoId, and this class never links the two.
        /// </summary>
        public long SolutionId { get; set; }

        public EnVCSolution Clone()
        {
            // Shallow copy; every member is a value type, an enum or a string, so the copy can be
            // edited on its own.
            return this.MemberwiseClone() as EnVCSolution;
        }
    }

    /// <summary>
    /// 方案的发布站点
    /// </summary>
    [Serializable]
    [OrmEntity(TableName = "TVCSolutionPublishSite", FieldDefaultPrefix = "F")]
    public class EnVCSolutionPublishSite
    {
        [OrmPK]
        public long AutoId { get; set; }
        [OrmValue]
        public long CustomerId { get; set; }
        [OrmValue]
        public string SiteName { get; set; }
        [OrmValue]
        public bool IsDepositTS { get; set; }
        /// <summary>浏览密码</summary>
        [OrmValue]
        public string PasswordByBrowse { get; set; }
    }
}
