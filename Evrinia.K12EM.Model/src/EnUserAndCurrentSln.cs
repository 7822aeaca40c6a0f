using TorsaRen.BizStruts;

namespace Evrinia.K12EM.Model
{
    /// <summary>
    /// Pairs the operating user with the ID of the scheduling plan they currently work on.
    /// </summary>
    public class EnUserAndCurrentSln
    {
        /// <summary>
        /// 操作人
        /// </summary>
        public EnEMUser User { get; set; }

        /// <summary>
        /// 当前方案ID
        /// </summary>
        public long CurrentSlnId { get; set; }
    }
}
