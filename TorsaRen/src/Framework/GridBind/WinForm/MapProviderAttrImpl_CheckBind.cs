/*
 * Wraps another IGridBindMapProvider to build a checkbox-selection grid: every wrapped column is
 * cloned and made read-only, and an ItemIsChecked column is ensured. DataName passes straight
 * through. If the wrapped list already has ItemIsChecked, that column is made editable again;
 * otherwise a new one titled 选择 with Sequence int.MinValue is inserted at the front.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorsaRen.Framework.GridBind.WinForm
{
    /// <summary>
    /// checkedItem,带CheckBind属性
    /// 重载Mnger对应方法（检查是否有同名对象，没有则加入），其余不处理
    /// </summary>
    public class MapProviderAttrImpl_CheckBind : IGridBindMapProvider
    {
        public MapProviderAttrImpl_CheckBind(IGridBindMapProvider mnger)
        {
            Mnger = mnger;
        }

        IGridBindMapProvider Mnger { get; set; }

        public string DataName
        {
            get
            {
                return Mnger.DataName;
            }
        }

        /// <summary>
        /// 重载Mnger对应方法（检查是否有同名对象，没有则加入），其余不处理
        /// </summary>
        /// <returns></returns>
        public IList<GridBindColumnMap> GetColumnMaps(int bizScene)
        {
            List<GridBindColumnMap> resList = new List<GridBindColumnMap>();

            var curList = Mnger.GetColumnMaps(bizScene);
            // A null or empty list from the wrapped provider still yields a result, holding only
            // the added ItemIsChecked column.
            if (curList != null && curList.Count > 0)
            {
                GridBindColumnMap newItem = null;

                /* Mnger的ColumnAttribute属性会带入绑定map里，在上层GridDataBind整个框架并不会做更改
                 * 但是这样操作必定会对Mnger的根属性有影响（因为是浅拷贝），导致在临界处理存在隐患
                 * 正常GridBind并不会影响GridBindColumnMap的ColumnAttribute属性，为避免浅拷贝引起的不确定性，所以这里强制Clone
                 */
                foreach (var p in curList)
                {
                    newItem = p.Clone();
                    // Setting ReadOnly on the clone leaves the wrapped provider's own column
                    // attributes unchanged.
                    newItem.ColumnAttribute.ReadOnly = true;
                    resList.Add(newItem);
                }
            }

            // The lookup is an exact, case-sensitive property-name match, so any other spelling
            // gets a second checkbox column.
            var itemIsChecked = resList.FirstOrDefault(x => x.PropertyName == "ItemIsChecked");
            if (itemIsChecked == null)
            {
                // Inserting at index 0 with Sequence int.MinValue places the checkbox first both
                // in the list and after any sort by Sequence.
                resList.Insert(0, new GridBindColumnMap()
                {
                    PropertyName = "ItemIsChecked",
                    ColumnAttribute = new GridBindColumnAttribute()
                    {
                        Title = "选择",
                        Sequence = int.MinValue
                    }
                });
            }
            else
            {
                //建议将ItemIsChecked的Sequence设为最小值，list会自动排序
                if (itemIsChecked.ColumnAttribute != null)
                    itemIsChecked.ColumnAttribute.ReadOnly = false;
            }

            return resList;
        }
    }
}
