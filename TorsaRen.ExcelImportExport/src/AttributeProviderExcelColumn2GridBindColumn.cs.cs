/*
 * Converts an ExcelColumnAttribute found on a property into a GridBindColumnAttribute with the
 * same title, read-only flag and sequence, so Excel column metadata can also drive grid binding.
 * Any other attribute, or an Excel column with an empty title, gives null so the caller can move
 * on to the next attribute.
 */
using TorsaRen.Framework;
using TorsaRen.Framework.GridBind;
using System;
using System.Reflection;

namespace TorsaRen.ExcelImportExport
{
    public class AttributeProviderExcelColumn2GridBindColumn : IAttributeProvider<GridBindColumnAttribute>
    {
        public GridBindColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            if (attribute is ExcelColumnAttribute)
            {
                ExcelColumnAttribute exAttr = attribute as ExcelColumnAttribute;
                if (string.IsNullOrEmpty(exAttr.Title))
                    return null;

                GridBindColumnAttribute ormAttr = new GridBindColumnAttribute();
                ormAttr.Title = exAttr.Title;
                ormAttr.ReadOnly = exAttr.ReadOnly;
                ormAttr.Sequence = exAttr.Sequence;
                return ormAttr;
            }
            else
                return null;
        }
    }
}
