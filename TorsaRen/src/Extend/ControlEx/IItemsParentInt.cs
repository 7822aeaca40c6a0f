/*
 * Receives notice of list changes: clear, insert, remove, and replace at an index with the old and
 * new values.
 */
namespace TorsaRen.Extend.ControlEx
{
    public interface IItemsParentInt
    {
        void ItemClear();
        void ItemInsert(int index, object value);
        void ItemRemove(int index, object value);
        void ItemSet(int index, object oldValue, object newValue);
    }
}
