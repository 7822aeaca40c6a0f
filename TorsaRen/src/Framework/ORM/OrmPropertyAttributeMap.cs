/*
 * Describes how one reflected property maps to the database: its ORM attribute, whether it is
 * nullable, read/write flags and the info manager that owns it. Subclasses add the specific
 * attribute for primary keys, plain values, join keys and join values. A join key holds its join
 * values in Sons, and each join value links back through Parent and names another map as its
 * DataSource.
 */
using System.Reflection;
using System.Collections.Generic;

namespace TorsaRen.Framework.ORM
{
    public abstract class OrmInfoAndPropertyMap
	{
		public PropertyInfo					PropertyInfo;

		public OrmPropertyAttribute			OrmAttribute;


		public bool							IsNullable = true;

		public bool							ByDBRead;

		public bool							ByDBWrite;

		public IOrmInfoMng	Owner;

        public override string ToString()
        {
            // For property Id, field ID and nullable, this gives "Id : ID(N)"; any null part adds
            // nothing to the text.
            return (PropertyInfo == null ? null : PropertyInfo.Name) + " : " + (OrmAttribute == null ? null : OrmAttribute.FieldName + (IsNullable ? "(N)" : null));
        }
    }

    public class OrmPKInfoAndPropertyMap : OrmInfoAndPropertyMap
	{
        public OrmPKAttribute PkAttribute;
    }

    public class OrmValueInfoAndPropertyMap : OrmInfoAndPropertyMap
	{
		public OrmValueAttribute			ValueAttribute;
    }

    public class OrmJoinKeyInfoAndPropertyMap : OrmInfoAndPropertyMap
    {
        public OrmJoinKeyAttribute JoinFKAttribute;
        public IOrmInfoMng JoinAttributeMng;
        public IList<OrmJoinValueInfoAndPropertyMap> Sons;
    }

    public class OrmJoinValueInfoAndPropertyMap : OrmInfoAndPropertyMap
	{
		public OrmJoinValueAttribute JoinPropertyAttribute;
        public OrmJoinKeyInfoAndPropertyMap Parent;
        public OrmInfoAndPropertyMap DataSource;
		
	}
}
