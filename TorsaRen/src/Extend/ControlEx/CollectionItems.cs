/*
 * Lets a control expose an editable object list that forwards every change to the control. The
 * base collection stores the items, and after each clear, insert, removal or replacement it calls
 * the matching callback given at construction. The string and int variants only bind those
 * callbacks to a parent's ItemClear, ItemInsert, ItemRemove and ItemSet.
 */
using System;
using System.Collections.ObjectModel;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 设计器可编辑的项目列表(IList)：每次清空、插入、移除、替换后回调所属控件
    /// </summary>
    public class CollectionItemsBase : Collection<object>
    {
        private readonly Action clear;
        private readonly Action<int, object> insert, remove;
        private readonly Action<int, object, object> set;

        protected CollectionItemsBase(Action clear, Action<int, object> insert, Action<int, object> remove, Action<int, object, object> set)
        {
            this.clear = clear;
            this.insert = insert;
            this.remove = remove;
            this.set = set;
        }

        protected override void ClearItems()
        {
            // Each callback runs after the base change, so the parent sees the collection already
            // updated.
            base.ClearItems();
            clear();
        }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // The old item is read before removal so the callback still receives it together with
            // its former index.
            object old = this[index];
            base.RemoveItem(index);
            remove(index, old);
        }

        protected override void SetItem(int index, object item)
        {
            object old = this[index];
            base.SetItem(index, item);
            set(index, old, item);
        }
    }

    public class CollectionStrItems : CollectionItemsBase
    {
        public CollectionStrItems(IItemsParentStr parent)
            : base(parent.ItemClear, parent.ItemInsert, parent.ItemRemove, parent.ItemSet) { }
    }

    public class CollectionIntItems : CollectionItemsBase
    {
        public CollectionIntItems(IItemsParentInt parent)
            : base(parent.ItemClear, parent.ItemInsert, parent.ItemRemove, parent.ItemSet) { }
    }
}
