/*
 * Enumerates outcomes of merging imported data into existing records: three failure kinds, an
 * unchanged or empty result, and add, update or delete actions.
 */
using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    public enum DataMergeResult : int
    {
        [Description("未知")] Unknown = 0,
        [Description("导入的值错误")] NewValueIsFail = 1,
        [Description("数据重复")] IsDuplicate = 2,
        [Description("数据关系错误")] RelationIsFail = 3,
        [Description("=")] IsSame = 4,
        [Description("空数据")] IsEmpty = 5,
        [Description("增加")] ToAdd = 6,
        [Description("更新")] ToUpdate = 7,
        [Description("删除")] ToDelete = 8,
    }
}
