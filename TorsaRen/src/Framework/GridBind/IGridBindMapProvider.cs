using System.Collections.Generic;

namespace TorsaRen.Framework.GridBind
{
    /// <summary>
    /// マッピング方法を指定抽象化する箇所。
    /// 具体的にマッピングを行う場合は実装クラスで継承して実装する。
    /// </summary>
    public interface IGridBindMapProvider
    {
        /// <summary>
        /// データ名
        /// </summary>
        string DataName { get; }

        /// <summary>
        /// GridBindColumnMapを実装して、自作することで別メソッドでグリッドバインドを制御できる。
        /// </summary>
        IList<GridBindColumnMap> GetColumnMaps(int bizScene);
    }

    public class GridBindMapProviderImpl : IGridBindMapProvider {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="columnProperties"></param>
        public GridBindMapProviderImpl(string dataName , params GridBindColumnMap[] columnProperties)
        {
            DataName = dataName;
            // The list constructor copies the array, so later changes to the caller's array do not
            // reach this provider. Calling with no maps gives an empty list, while passing a null
            // array throws ArgumentNullException.
            ColumnProperties = new List<GridBindColumnMap>(columnProperties);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataName"></param>
        /// <param name="columnProperties"></param>
        public GridBindMapProviderImpl(string dataName, IEnumerable<GridBindColumnMap> columnProperties)
        {
            DataName = dataName;
            // The sequence is enumerated once here and copied. A null sequence throws
            // ArgumentNullException.
            ColumnProperties = new List<GridBindColumnMap>(columnProperties);
        }

        /// <summary>
        /// データ名
        /// </summary>
        public string DataName { get; private set; }

        /// <summary>
        /// プロパティリストの保管
        /// </summary>
        private IList<GridBindColumnMap> ColumnProperties { get; set; }

        /// <summary>
        /// プロパティの取得
        /// </summary>
        /// <returns>プロパティリスト</returns>
        public IList<GridBindColumnMap> GetColumnMaps(int bizScene) {
            // The stored list itself is returned, not a copy, so callers that add or remove maps
            // change this provider's state.
            return ColumnProperties;
        }

        /// <summary>
        /// 既定のプロパティの取得
        /// </summary>
        /// <returns>プロパティリスト</returns>
        public IList<GridBindColumnMap> GetDefColumnMaps() {
            // Returns the same list instance as GetColumnMaps.
            return ColumnProperties;
        }
    }
}
