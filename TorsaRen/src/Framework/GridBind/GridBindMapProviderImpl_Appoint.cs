/*
 * Serves one fixed list of column maps, copied from the constructor argument, and returns that
 * same stored list for every business scene and for the default request. Callers that edit the
 * returned list change what later calls return.
 */
using System.Collections.Generic;

namespace TorsaRen.Framework.GridBind
{
    public class GridBindMapProviderImpl_Appoint : IGridBindMapProvider
    {
        public GridBindMapProviderImpl_Appoint(string dataName, params GridBindColumnMap[] columnProperties)
        {
            DataName = dataName;
            // A params call with no maps gives an empty array, so the provider then returns an
            // empty list.
            ColumnProperties = new List<GridBindColumnMap>(columnProperties);
        }

        public GridBindMapProviderImpl_Appoint(string dataName, IEnumerable<GridBindColumnMap> columnProperties)
        {
            DataName = dataName;
            ColumnProperties = new List<GridBindColumnMap>(columnProperties);
        }

        public string DataName { get; private set; }

        IList<GridBindColumnMap> ColumnProperties { get; set; }

        public IList<GridBindColumnMap> GetColumnMaps(int bizScene) => ColumnProperties;

        public IList<GridBindColumnMap> GetDefColumnMaps() => ColumnProperties;
    }

}
