/*
 * Supplies dialect objects that hide SQL differences between Oracle, SQL Server and Access.
 * GetDbDialect maps a DbKind to one of three private nested dialects and builds a new one on every
 * call. Each dialect reports its kind and its parameter prefix, and maps a .NET type plus a string
 * size to a column type keyword. Any type a dialect does not list gives null, so callers must
 * handle a null keyword.
 */
using System;

namespace TorsaRen.Extend.DB
{
    /// <summary>
    /// 提供缺省的DB方言类实例
    /// </summary>
    public static class DbDialectProvider
    {
        /// <summary>
        /// Each call builds a new, stateless instance. Any kind other than the three listed throws
        /// a plain Exception rather than returning null.
        /// </summary>
        public static IDbDialect GetDbDialect(DbKind kind)
        {
            if (kind == DbKind.Oracle)
                return new DbDialect_Oracle();
            else if (kind == DbKind.MicrosoftSqlServer)
                return new DbDialect_SqlServer();
            else if (kind == DbKind.MicrosoftAccess)
                return new DbDialect_Access();
            else
                throw new Exception("不支持的DB类型");
        }

        #region DbDialect

        /// <summary>
        /// SQL Server dialect, with "@" as the parameter prefix.
        /// </summary>
        private class DbDialect_SqlServer : IDbDialect
        {
            #region IDbDialect 成员

            public DbKind Kind
            {
                get { return DbKind.MicrosoftSqlServer; }
            }

            public string ParaPrefix
            {
                get { return "@"; }
            }

            /// <summary>
            /// Strings take their length from stringValueSize. For example, 50 gives "nvarchar(50)"
            /// and 0 gives "ntext". Any other nonzero size is put into the parentheses as given.
            /// </summary>
            public string GetDBDataTypeString(Type pt, int stringValueSize)
            {
                if (pt == typeof(string))
                {
                    if (stringValueSize == 0) return "ntext";
                    return "nvarchar(" + stringValueSize + ")";
                }

                // Enums map to int whatever their underlying type is.
                if (pt.IsEnum)
                    return "int";

                if (pt == typeof(int))
                    return "int";

                if (pt == typeof(long))
                    return "bigint";

                if (pt == typeof(DateTime))
                    return "dateTime";

                // decimal(20, 8) keeps 8 digits after the point and 12 before it. Both decimal and
                // double map to it.
                if (pt == typeof(decimal))
                    return "decimal(20, 8)";

                if (pt == typeof(double))
                    return "decimal(20, 8)";

                if (pt == typeof(bool))
                    return "bit";

                if (pt == typeof(System.Guid))
                    return "uniqueidentifier";

                // varbinary(MAX) has no fixed length, so byte arrays of any size fit.
                if (pt == typeof(byte[]))
                    return "varbinary(MAX)";

                // Unlisted types, such as float or short, fall through to null.
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Access dialect. It has no Guid or byte[] mapping, so those types return null here.
        /// </summary>
        private class DbDialect_Access : IDbDialect
        {
            #region IDbDialect 成员

            public DbKind Kind
            {
                get { return DbKind.MicrosoftAccess; }
            }

            public string ParaPrefix
            {
                get { return "@"; }
            }

            /// <summary>
            /// 获得DB对应的类型描述
            /// </summary>
            /// <param name="pt">类型</param>
            /// <param name="stringValueSize">如果类型为string,那么需指定值需大小(不超过255,0表示不限制大小)</param>
            /// <returns>返回相应的关键词</returns>
            public string GetDBDataTypeString(Type pt, int stringValueSize)
            {
                if (pt == typeof(string))
                {
                    // Size 0 gives "memo" for unbounded text, and 100 gives "text(100)".
                    if (stringValueSize == 0) return "memo";
                    return "text(" + stringValueSize + ")";
                }

                if (pt.IsEnum)
                    return "integer";

                if (pt == typeof(int))
                    return "integer";

                // long maps to the same "integer" as int.
                if (pt == typeof(long))
                    return "integer";

                if (pt == typeof(DateTime))
                    return "dateTime";

                if (pt == typeof(decimal) || pt == typeof(double))
                    return "decimal(20, 8)";

                if (pt == typeof(bool))
                    return "bit";

                return null;
            }
            #endregion
        }

        /// <summary>
        /// Oracle dialect, whose parameter prefix is ":" rather than "@".
        /// </summary>
        private class DbDialect_Oracle : IDbDialect
        {
            #region IDbDialect 成员

            public DbKind Kind
            {
                get { return DbKind.Oracle; }
            }

            public string ParaPrefix
            {
                get { return ":"; }
            }

            /// <summary>
            /// 获得Oracle数据类型
            /// </summary>
            /// <param name="pt">类型</param>
            /// <param name="stringValueSize">如果类型为string,那么需指定值需大小(不超过255,0表示不限制大小)</param>
            /// <returns>返回相应的关键词</returns>
            public string GetDBDataTypeString(Type pt, int stringValueSize)
            {
                if (pt == typeof(string))
                {
                    // Size 0 gives "nclob", and 30 gives "nvarchar2(30)".
                    if (stringValueSize == 0) return "nclob";
                    return "nvarchar2(" + stringValueSize + ")";
                }

                if (pt.IsEnum)
                    return "integer";

                if (pt == typeof(int))
                    return "integer";

                // number(19, 0) holds whole numbers of up to 19 digits.
                if (pt == typeof(long))
                    return "number(19, 0)";

                // DateTime maps to Oracle "date".
                if (pt == typeof(DateTime))
                    return "date";

                if (pt == typeof(decimal) || pt == typeof(double))
                    return "decimal(20, 8)";

                // bool is stored in a one-character column.
                if (pt == typeof(bool))
                    return "char";//没有boolean类型

                // A Guid is kept as text in a 40-character column.
                if (pt == typeof(System.Guid))
                    return "nvarchar2(40)";//没有uniqueidentifier类型

                if (pt == typeof(byte[]))
                    return "blob";

                return null;
            }
            #endregion
        }
        #endregion
    }
}
