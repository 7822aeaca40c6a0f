/*
 * Pairs a reflected property with a maximum length for it.
 */
namespace TorsaRen.DB
{
    using System.Reflection;
    #region class StrProperty2DB
    public class StrProperty2DBCheckInfo
    {
        public PropertyInfo PropertyInfo { get; set; }

        public int MaxLength { get; set; }
    }
    #endregion class StrProperty2DB
}
