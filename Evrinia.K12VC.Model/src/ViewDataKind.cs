using System.ComponentModel;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 视图来源的数据对象类型
    /// </summary>
    public enum ViewDataKind { [Description("班级")] Squad = default(int), [Description("科目")] Subject, [Description("教师")] Teacher, [Description("教学场所")] Classroom, [Description("设备")] Resource }
}
