/*
 * Minimal contract for solution-scoped records: a settable id and a read-only solution id.
 */
namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 有SolutionId属性的类、结构方便归类的接口（该接口来自于表 EnVCSolution）
    /// </summary>
    public interface ISlnEntity
    {
        long AutoId { get; set; }
        long SolutionId { get; }
    }
}
