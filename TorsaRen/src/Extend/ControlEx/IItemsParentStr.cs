/*
 * Receives the same clear, insert, remove and replace-at-index notices, each with its index and
 * values.
 */
namespace TorsaRen.Extend.ControlEx
{
    public interface IItemsParentStr
    {
        void ItemClear();
        void ItemInsert(int index, object value);
        void ItemRemove(int index, object value);
        void ItemSet(int index, object oldValue, object newValue);
    }
}
