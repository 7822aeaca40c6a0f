/*
 * Builds the column settings for binding type T's public properties to a grid, once per instance
 * when it is constructed. For each property, each provider is tried in turn, this instance first
 * and then those passed in. A provider is shown each of the property's attributes, and the first
 * non-null result becomes that property's setting. Properties that get no setting are left out.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TorsaRen.Framework.GridBind
{
    public class GridBindColumnMngImplV0<T> : IGridBindColumnMng, IAttributeProvider<GridBindColumnAttribute>
    {
        protected List<GridBindColumnAndPropertyMap> MapsList;

        public GridBindColumnMngImplV0(params IAttributeProvider<GridBindColumnAttribute>[] provides)
        {
            var listProvides = new List<IAttributeProvider<GridBindColumnAttribute>>(provides);
            listProvides.Insert(0, this);

            if (MapsList != null) return;
            MapsList = new List<GridBindColumnAndPropertyMap>();
            foreach (PropertyInfo propertyInfo in typeof (T).GetProperties())
            {
                GridBindColumnAttribute objAttribute = null;
                foreach (IAttributeProvider<GridBindColumnAttribute> provide in listProvides)
                {
                    if (objAttribute != null) break;
                    foreach (Attribute attribute in propertyInfo.GetCustomAttributes(true))
                    {
                        objAttribute = provide.Provide(propertyInfo, attribute);
                        if (objAttribute != null) break;
                    }
                }
                if (objAttribute == null) continue;
                var objNew = new GridBindColumnAndPropertyMap(propertyInfo.Name, objAttribute);
                MapsList.Add(objNew);
            }
            //Sequence 从小到大
            bool needSort = false;
            foreach (var item in MapsList)
            {
                if (item.ColumnAttribute.Sequence != 0)
                {
                    needSort = true;
                    break;
                }
            }
            if (needSort)
            {
                foreach (var item in MapsList)
                {
                    // A zero means no position was given; int.MaxValue sends such columns after
                    // all numbered ones.
                    if (item.ColumnAttribute.Sequence == 0) item.ColumnAttribute.Sequence = int.MaxValue;
                }
                MapsList.Sort(Comparison);
            }
        }

        #region IAttributeProvider<GridBindColumnAttribute> 成员
        public GridBindColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            // Cloning gives this instance its own copy to change, as the Sequence rewrite does.
            if (attribute is GridBindColumnAttribute) return (attribute as GridBindColumnAttribute).Clone();
            return null;
        }
        #endregion

        private int Comparison(GridBindColumnAndPropertyMap x, GridBindColumnAndPropertyMap y)
        {
            // Orders by ascending Sequence; for example, 2 against 5 gives -3, which puts 2 first.
            return x.ColumnAttribute.Sequence - y.ColumnAttribute.Sequence;
        }

        #region IGridBindColumnMng 成员
        public IList<GridBindColumnAndPropertyMap> GetColumnAndPropertyMaps(int bizScene)
        {
            // Returns the stored list itself, so any change a caller makes shows up in later
            // calls.
            return MapsList;
        }

        #endregion
    }
}
