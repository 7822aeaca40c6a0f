/*
 * Extends ISlnEntity, redeclaring both ids as settable and adding name, sequence and type text.
 */
namespace Evrinia.K12VC.Model
{
    public interface IRootEntity : ISlnEntity
    {
        new long AutoId { get; set; }
        new long SolutionId { get; set; }
        string OutAppId { get; }
        string Name { get; set; }
        string Sequence { get; set; }
        string TheTypeText { get; }
    }

}
