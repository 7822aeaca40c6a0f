/*
 * Tags a class or an id field with a role-group name; AllowMultiple lets one field carry several
 * names, and each is read separately by AuthorityTreeRoleGroupMng.
 */
using System;
using System.Dynamic;

namespace TorsaRen.BizStruts.AuthorityTreeRoleGroup
{
    /// <summary>
    /// 授权树权限项角色组分类特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class RoleGroupAttribute : Attribute
    {
        public RoleGroupAttribute(string roleGroupName)
        {
            this.RoleGroupName = roleGroupName;
        }

        /// <summary>
        /// Shallow copy; the name string is shared, which is harmless since strings are immutable.
        /// </summary>
        public RoleGroupAttribute Clone()
        {
            return this.MemberwiseClone() as RoleGroupAttribute;
        }

        public string RoleGroupName
        {
            get;
            set;
        }
    }
}
