/*
 * Wraps another map provider and adds a selection column for the checked property. It copies each
 * of the inner provider's column maps, makes each copy read-only, and puts the selection column at
 * index zero.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaRen.Framework.GridBind.WinForm
{
    public class GridCheckBindMapProvider : IGridBindMapProvider
    {
        public GridCheckBindMapProvider(IGridBindMapProvider mnger, string checkedPropertyName)
        {
            Mnger = mnger;
            CheckedPropertyName = checkedPropertyName;
        }

        IGridBindMapProvider Mnger { get; set; }

        string CheckedPropertyName { get; set; }

        #region IGridBindMapProvider 成员

        public string DataName => Mnger.DataName;

        public IList<GridBindColumnMap> GetColumnMaps(int bizScene)
        {
            var columnAttrs = new List<GridBindColumnMap>();

            var temp = Mnger.GetColumnMaps(bizScene);
            // A null or empty inner result is skipped, so the returned list then holds only the
            // selection column.
            if (temp != null && temp.Count > 0)
            {
                foreach (var item in temp)
                {
                    var columnMap = item.Clone();
                    // ReadOnly is set on the clone, not on the item the inner provider returned.
                    columnMap.ColumnAttribute.ReadOnly = true;

                    columnAttrs.Add(columnMap);
                }
            }

            {
                // Sequence is set to int.MinValue, the lowest possible value, so no other column
                // can have a smaller sequence.
                var checkColumn = new GridBindColumnMap { PropertyName = CheckedPropertyName, ColumnAttribute = new GridBindColumnAttribute { Title = "选择", Sequence = int.MinValue } };

                columnAttrs.Insert(0, checkColumn);
            }

            return columnAttrs;
        }

        #endregion
    }
}
