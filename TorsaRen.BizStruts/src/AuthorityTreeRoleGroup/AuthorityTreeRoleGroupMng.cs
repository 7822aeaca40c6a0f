/*
 * Builds, once per T, a map from each integer id constant in T's tree of public nested classes to
 * the role groups named by RoleGroup attributes on that constant, and answers membership questions
 * from it. The static constructor reads T's public static int, short and long fields, then
 * recurses into each public nested class. Ids must therefore be unique and non-zero across the
 * whole tree. A bad id throws while the type initializes, so the first call to HasRoleGroup fails
 * with a TypeInitializationException.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;

using TorsaRen.Extend;

namespace TorsaRen.BizStruts.AuthorityTreeRoleGroup
{
    /// <summary>
    /// 授权树角色组管理类. 任意权限(授权树上的权限项)可以划分到一个或多个角色组中
    /// </summary>
    /// <typeparam name="T">权限树类型,如IBzAuthorityTree</typeparam>
    public static class AuthorityTreeRoleGroupMng<T>
    {
        static AuthorityTreeRoleGroupMng()
        {
            Dictionary<int, IList<string>> roleGroupDict = new Dictionary<int, IList<string>>();
            LoadRoleGroupAttribute(typeof(T), GetRoleGroupAttribute(typeof(T)), roleGroupDict);
            RoleGroupDict = roleGroupDict;
        }

        /// <summary>
        /// Filled once in the static constructor and only read afterwards; keys are id values, and
        /// each list holds only the attributes on that field itself, not those of enclosing
        /// classes.
        /// </summary>
        private static IDictionary<int, IList<string>> RoleGroupDict { get; set; }

        private static void LoadRoleGroupAttribute(Type type, IList<string> parentRoleGroup, IDictionary<int, IList<string>> roleGroupDict)
        {
            System.Diagnostics.Debug.Assert(roleGroupDict != null);

            foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // Long values go through Convert.ToInt32, which throws OverflowException outside
                // the int range; fields of other types, such as strings, are skipped. Constant and
                // static readonly fields both match.
                if (fieldInfo.FieldType == typeof(int) || fieldInfo.FieldType==typeof(short) || fieldInfo.FieldType == typeof(Int64))
                {
                    int value = Convert.ToInt32(fieldInfo.GetValue(null));
                    if (value == 0)
                        throw new Exception("Id不可以为0");

                    IList<string> roleGroup = GetRoleGroupAttribute(fieldInfo);
                    if (roleGroupDict.ContainsKey(value))
                        throw new Exception("重复的Id: " + value);

                    parentRoleGroup.Append(roleGroup);
                    roleGroupDict.Add(value, roleGroup);
                }
            }

            foreach (Type nestedType in type.GetNestedTypes(BindingFlags.Public))
            {
                // Only classes are walked; nested structs, enums and interfaces, and any ids they
                // hold, are ignored.
                if (nestedType.IsClass)
                {
                    IList<string> roleGroup = GetRoleGroupAttribute(nestedType);
                    parentRoleGroup.Append(roleGroup);
                    LoadRoleGroupAttribute(nestedType, roleGroup, roleGroupDict);
                }
            }
        }

        private static IList<string> GetRoleGroupAttribute(Type type)
        {
            IList<string> list = new List<string>();
            // Passing false reads only attributes declared directly on this member.
            foreach (Attribute attribute in type.GetCustomAttributes(false))
            {
                if (attribute is RoleGroupAttribute)
                    list.Add((attribute as RoleGroupAttribute).RoleGroupName);
            }

            return list;
        }

        private static IList<string> GetRoleGroupAttribute(FieldInfo fieldInfo)
        {
            IList<string> list = new List<string>();
            foreach (Attribute attribute in fieldInfo.GetCustomAttributes(false))
            {
                if (attribute is RoleGroupAttribute)
                    list.Add((attribute as RoleGroupAttribute).RoleGroupName);
            }

            return list;
        }
        /// <summary>
        /// 授权树指定权限项是否有指定角色组
        /// </summary>
        public static bool HasRoleGroup(int authority, string roleGroup)
        {
            IList<string> roleGroupList = null;
            if (!RoleGroupDict.TryGetValue(authority, out roleGroupList))
                return false;

            // An id with no RoleGroup attribute belongs to every group. Example: field 101 marked
            // [RoleGroup("Admin")] gives true for "Admin" and false for "Guest", unmarked field
            // 102 gives true for any name, and an unknown id gives false.
            if (roleGroupList == null || roleGroupList.Count == 0)
                return true;

            foreach (string i in roleGroupList)
            {
                // Ordinal, case-sensitive comparison.
                if (i == roleGroup)
                    return true;
            }

            return false;
        }
    }
}
