/*
 * Grid row contract that wraps a solution entity and exposes type, name and sequence as bound
 * columns, with name 150 wide.
 */
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12VC.Model
{
    public interface IViewEntity
    {
        ISlnEntity Value { get; }

        [GridBindColumn(Title = "类别")]
        string TheTypeText { get; }

        [GridBindColumn(Title = "名称", Width = 150)]
        string Name { get; }

        [GridBindColumn(Title = "次序")]
        string Sequence { get; }
    }

}
