/*
 * Boolean condition that tests a column or value for true or false. Compare > 0 enables it.
 * GetSqlWhere binds one Boolean parameter; when the test is for false on a nullable column, it
 * also accepts NULL. QueryValue applies the same rule in memory, treating null as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorsaRen.DB;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 布尔条件(是/不是)
    /// </summary>
    [Serializable]
    public class WhereNodeBoolean : WhereNodeBase
    {
        public WhereNodeBoolean()
        {
        }

        public WhereNodeBoolean(string bind, bool value)
        {
            Bind = bind;
            // This constructor always produces an enabled node.
            Compare = value ? BooleanCompare.IsTrue : BooleanCompare.IsFalse;
        }

        public BooleanCompare Compare { get; set; }

        public override bool Enabled => Compare > 0;

        public override string ToString()
        {
            return Enabled ? GetToStringDefaultHead() + " = " + (Compare == BooleanCompare.IsTrue) : GetToString_Disable();
        }

        public override string GetSqlWhere(IDbDialect dbInfo, DlgBindToFieldInfo bindToFieldInfo, IList<Tuple<string, object, DbType?>> paras)
        {
            if (string.IsNullOrEmpty(Bind) || !Enabled)
                return null;
            var id = new IdentityInfo(dbInfo, Bind, bindToFieldInfo, paras);
            bool v = Compare == BooleanCompare.IsTrue;
            // Typed as DbType.Boolean, unlike the string nodes, which leave the type null.
            paras.Add(new Tuple<string, object, DbType?>(id.ParaName, v, DbType.Boolean));
            // 可空列上的 null 视同 false
            if (id.IsNullable && !v)
                return "(" + id.FieldName + " = " + id.ParaIdentity + " or " + id.FieldName + " is null)";
            return id.FieldName + " = " + id.ParaIdentity;
        }

        public override bool QueryValue(object value)
        {
            if (!Enabled)
                return true;
            // Null counts as false, which matches the SQL branch that accepts NULL for IsFalse on
            // a nullable column. Other values go through Convert.ToBoolean, so the string "True"
            // counts as true.
            bool v = value != null && Convert.ToBoolean(value);
            return v == (Compare == BooleanCompare.IsTrue);
        }
    }
}
