/*
 * Reads a named value from either an ExpandoObject or an ordinary object, and snapshots an
 * object's TypeDescriptor properties into a new ExpandoObject.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.ComponentModel;

namespace TorsaRen.Extend
{
    public static class ExDynamic
    {
        public static object TryGetValue(object data, string propertyname)
        {
            // A missing key and a missing property both yield null, so null does not distinguish
            // an absent member from a null value.
            if (data is ExpandoObject)
            {
                object value;
                ((IDictionary<string, object>)data).TryGetValue(propertyname, out value);
                return value;
            }
            else
            {
                dynamic propertyInfo = data.GetType().GetProperty(propertyname);
                if (propertyInfo == null) return null;
                return propertyInfo.GetValue(data, null);
            }
        }
        public static object ToDynamic(object value)
        {
            IDictionary<string, object> expando = new ExpandoObject();

            // Values are captured at call time, so later changes to the source are not reflected.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value.GetType()))
                expando.Add(property.Name, property.GetValue(value));

            return expando as ExpandoObject;
        }
    }
}
