/*
 * Lets an OrmPropertyAttribute stand in for an ExcelColumnAttribute. When passed to
 * ExcelColumnMngImpl's constructor, it turns properties that carry only the ORM attribute into
 * Excel columns with the ORM title and sequence, while ReadOnly and DefaultValue keep their
 * defaults. A null return, for another attribute or an empty title, lets the search continue.
 */
using TorsaRen.Framework.ORM;
using TorsaRen.Framework;
using System;
using System.Reflection;

namespace TorsaRen.ExcelImportExport
{
    public class AttributeProviderOrmProperty2ExcelColumn : IAttributeProvider<ExcelColumnAttribute>
    {
        public ExcelColumnAttribute Provide(PropertyInfo propertyInfo, Attribute attribute)
        {
            if (attribute is OrmPropertyAttribute)
            {
                OrmPropertyAttribute exAttr = attribute as OrmPropertyAttribute;
                if (string.IsNullOrEmpty(exAttr.Title))
                    return null;

                ExcelColumnAttribute ormAttr = new ExcelColumnAttribute();
                ormAttr.Title = exAttr.Title;
                ormAttr.Sequence = exAttr.Sequence;
                return ormAttr;
            }
            else
                return null;
        }
    }
}
