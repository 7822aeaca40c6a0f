/*
 * Ways a lesson is composed, numbered from Standard = 0. ViewLesson reads only the first subject,
 * class, teacher and room for Standard, and all of them for any other kind.
 */
using System.ComponentModel;
namespace Evrinia.K12VC.Model
{
    public enum LessonCombinedKind
    {
        [Description("标准课")] Standard = default(int),
        [Description("班级多资源课")] MultiResource,
        [Description("合班课")] Assemblage,
        [Description("选修课")] Selective,
        [Description("分层课")] Delamination,
        [Description("单双周课")] OddEvenWeek,
        [Description("拼合型单双周课")] SimulOddEvenWeek,
        //扩展课程
        [Description("游动辅导")] Movement,
    }
}
