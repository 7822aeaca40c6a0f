using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 课务的课节同步方式
    /// </summary>
    public enum ActSynchroByTeam { [Description("不做要求")] None = default(int), [Description("一致")] Synchro, [Description("一致并聚集")] SynchroAndCollect }
}
