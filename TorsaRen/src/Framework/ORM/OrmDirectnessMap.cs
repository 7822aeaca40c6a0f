/*
 * Builds ORM mapping info for T without attributes: every writable property it is asked about
 * becomes a plain value column.
 */
using System.Reflection;

namespace TorsaRen.Framework.ORM
{
    public class OrmDirectnessMap<T> : OrmInfoMngImpl
	{
		public OrmDirectnessMap() : base(typeof(T))
		{

		}

        protected override OrmPropertyAttribute GetOrmProperty(PropertyInfo propertyInfo)
		{
			if (propertyInfo.CanWrite)
			{
				OrmValueAttribute ormValue = new OrmValueAttribute();
				return ormValue;
			}

			// Read-only properties get no ORM attribute here.
			return null;
		}
	}
}
