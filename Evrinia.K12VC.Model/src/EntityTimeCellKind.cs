/*
 * Kinds of time cell an entity can carry, with fixed values 0 to 6 and 0 marking an invalid kind;
 * ISlnDataReader.ListEntityTime filters its results by these.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 实体元素时点的类别
    /// </summary>
    public enum EntityTimeCellKind : int
    {
        [Description("无效")] Invalid = 0,
        [Description("规则")] AbsRule = 1,
        [Description("连堂课开始时间")] DblLsnStartTime = 2,
        [Description("课别时点")] LsnCategoryTime = 3,
        [Description("班主任固定课")] SquadManagerFixedTime = 4,
        [Description("特殊组时点")] AtypicalGroupTime = 5,
        [Description("班主任规则")] SquadManagerAbsRule = 6,
    }
}
