/*
 * Three WHERE-condition nodes built on WhereNodeBase compare a bound column with a code value: a
 * string code, an integer code, and a hierarchical tree code matched by prefix. Each node keeps an
 * operator and a value, and Enabled decides whether it contributes at all. GetSqlWhere checks Bind
 * and Enabled, then builds an IdentityInfo from the database info, Bind, the name-mapping delegate
 * and the shared paras list. It appends the value to paras under that identity's parameter name
 * and returns a fragment joining the field name and the parameter identity. ToString gives a
 * readable form of the same condition, or the base class's disabled text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
    #region 代码字符串

    /// <summary>
    /// 编码字符串比较符
    /// </summary>
    public enum CodeCompare
    {
        /// <summary>
        /// Invalid is 0 so that the Compare &gt; 0 test in Enabled treats an unset operator, which
        /// is the field's default, as disabled.
        /// </summary>
        [Description("无效值")]
        Invalid = 0,
        /// <summary>
        /// 等于
        /// </summary>
        [Description("等于")]
        Equal = 1,
        /// <summary>
        /// 不等于
        /// </summary>
        [Description("不等于")]
        UnEqual = 2
    }

    /// <summary>
    /// 代码字符串
    /// </summary>
    [Serializable]
    public class WhereNodeCodeString : WhereNodeBase
    {
        /// <summary>
        /// 操作标记
        /// </summary>
        private CodeCompare _Compare;

        /// <summary>
        /// 值
        /// </summary>
        private string _CompareValue;


        #region 公共

        /// <summary>
        /// Leaves Compare at Invalid, so the node stays disabled until both Compare and
        /// CompareValue are set.
        /// </summary>
        public WhereNodeCodeString()
            : base()
        {
        }

        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="value"></param>
        public WhereNodeCodeString(string bind, string value)
            : base()
        {
            // Shortcut for an equality test; the node is enabled only if value is non-empty.
            this.Bind = bind;
            this.Compare = CodeCompare.Equal;
            this.CompareValue = value;
        }


        /// <summary>
        /// 操作标记
        /// </summary>
        public CodeCompare Compare
        {
            get { return _Compare; }
            set { _Compare = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string CompareValue
        {
            get { return _CompareValue; }
            set { _CompareValue = value; }
        }

        /// <summary>
        ///  是否有效 
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Both an operator and a non-empty value are required; for example, Equal with ""
                // is disabled, and GetSqlWhere then returns null.
                return this.Compare > 0 && !string.IsNullOrEmpty(this.CompareValue);
            }
        }

        public override string ToString()
        {
            if (this.Enabled)
            {
                // The value is written without quotes, and any operator other than Equal prints as
                // "<>".
                return this.GetToStringDefaultHead() + " " + (this.Compare == CodeCompare.Equal ? "=" : "<>") + " " + this.CompareValue;
            }
            else
            {
                return this.GetToString_Disable();
            }
        }

        /// <summary>
        /// 获取Sql语句判断WHERE部分
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="bindToFieldName"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            // Null tells the caller that this node adds no condition; in that case nothing is
            // added to paras.
            if (string.IsNullOrEmpty(this.Bind) || !this.Enabled)
            {
                return null;
            }
            // 找到比较目标
            IdentityInfo id = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            // 判断
            switch (this.Compare)
            {
                // The value travels as a parameter rather than being inlined, so the returned SQL
                // contains only the field name and the parameter identity.
                case CodeCompare.Equal:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue));

                    // 返回SQL表达式
                    return id.FieldName + " = " + id.ParaIdentity;
                case CodeCompare.UnEqual:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue));

                    return id.FieldName + " <> " + id.ParaIdentity;
                default:
                    // Reached only for an operator value with no case here, because Enabled has
                    // already excluded Invalid.
                    throw new System.Exception("程序错误，未知的比较符： " + this.Compare);
            }
        }

        #endregion
    }

    #endregion

    #region 代码整数

    /// <summary>
    /// 代码整数
    /// </summary>
    [Serializable]
    public class WhereNodeCodeInt : WhereNodeBase
    {
        /// <summary>
        /// 操作标记
        /// </summary>
        private CodeCompare _Compare;

        /// <summary>
        /// 值
        /// </summary>
        private long _CompareValue;



        #region 公共

        /// <summary>
        /// Compare starts at Invalid and CompareValue at 0, so the node is disabled until Compare
        /// is set.
        /// </summary>
        public WhereNodeCodeInt()
            : base()
        {
        }


        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="value"></param>
        public WhereNodeCodeInt(string bind, long value)
            : base()
        {
            // Shortcut for an equality test on an integer code.
            this.Bind = bind;
            this.Compare = CodeCompare.Equal;
            this.CompareValue = value;
        }

        /// <summary>
        /// 操作标记
        /// </summary>
        public CodeCompare Compare
        {
            get { return _Compare; }
            set { _Compare = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public long CompareValue
        {
            get { return _CompareValue; }
            set { _CompareValue = value; }
        }

        /// <summary>
        ///  是否有效 
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Unlike the string node, the value is not checked: new WhereNodeCodeInt("Level",
                // 0) is enabled and yields an equality test against 0.
                return this.Compare > 0;
            }
        }

        public override string ToString()
        {
            if (this.Enabled)
            {
                return this.GetToStringDefaultHead() + " " + (this.Compare == CodeCompare.Equal ? "=" : "<>") + " " + this.CompareValue;
            }
            else
            {
                return this.GetToString_Disable();
            }
        }

        /// <summary>
        /// 获取Sql语句判断WHERE部分
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="bindToFieldName"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            // Only an empty Bind or an unset operator stops this node, because any long value is
            // accepted.
            if (string.IsNullOrEmpty(this.Bind) || !this.Enabled)
            {
                return null;
            }
            // 找到比较目标
            IdentityInfo id = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            // 判断
            switch (this.Compare)
            {
                // The long value is added to the parameter list as is, with no conversion to text.
                case CodeCompare.Equal:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue));

                    // 返回SQL表达式
                    return id.FieldName + " = " + id.ParaIdentity;
                case CodeCompare.UnEqual:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue));

                    return id.FieldName + " <> " + id.ParaIdentity;
                default:
                    throw new System.Exception("程序错误，未知的比较符： " + this.Compare);
            }
        }

        #endregion
    }

    #endregion

    #region 树代码


    /// <summary>
    /// 树代码比较符
    /// </summary>
    public enum TreeCodeCompare
    {
        /// <summary>
        /// Invalid and Disable share the value 0, so either one makes Enabled false.
        /// </summary>
        [Description("无效值")]
        Invalid = 0,

        /// <summary>
        /// 等于
        /// </summary>
        [Description("等于")]
        Equal = 1,


        /// <summary>
        /// 包含
        /// </summary>
        [Description("包含")]
        Include = 2,

        /// <summary>
        /// 不包含
        /// </summary>
        [Description("不包含")]
        UnInclude = 3,

        /// <summary>
        /// Same value as Invalid.
        /// </summary>
        Disable = Invalid,

        /// <summary>
        /// 路径：列中的代码是比较值的前缀(上级)
        /// </summary>
        [Description("路径")]
        Path = 4
    }

    /// <summary>
    /// 树代码
    /// </summary>
    [Serializable]
    public class WhereNodeCodeTree : WhereNodeBase
    {
        /// <summary>
        /// 操作标记
        /// </summary>
        private TreeCodeCompare _Compare;

        /// <summary>
        /// 值
        /// </summary>
        private string _CompareValue;



        #region 公共

        /// <summary>
        /// Compare starts at Invalid, so the node stays disabled until it is configured.
        /// </summary>
        public WhereNodeCodeTree()
            : base()
        {
        }

        /// <summary>
        /// 包含
        /// </summary>
        /// <param name="bind"></param>
        /// <param name="value"></param>
        public WhereNodeCodeTree(string bind, string value)
            : base()
        {
            this.Bind = bind;
            // This shortcut defaults to Include, a prefix match rather than equality: ("Org",
            // "01") matches every code that starts with "01".
            this.Compare = TreeCodeCompare.Include;
            this.CompareValue = value;
        }

        /// <summary>
        /// 操作标记
        /// </summary>
        public TreeCodeCompare Compare
        {
            get { return _Compare; }
            set { _Compare = value; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string CompareValue
        {
            get { return _CompareValue; }
            set { _CompareValue = value; }
        }

        /// <summary>
        ///  是否有效 
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Any operator above 0 counts as enabled, including Path, as long as the value is
                // non-empty.
                return this.Compare > 0 && !string.IsNullOrEmpty(this.CompareValue);
            }
        }

        public override string ToString()
        {
            if (this.Enabled)
            {
                // The quoted value and trailing % here are display text only; GetSqlWhere passes
                // the value as a parameter instead.
                switch (this.Compare)
                {
                    case TreeCodeCompare.Equal:
                        return this.GetToStringDefaultHead() + " = " + "'" + this.CompareValue + "'";
                    case TreeCodeCompare.Include:
                        return this.GetToStringDefaultHead() + " like " + "'" + this.CompareValue + "%'";
                    case TreeCodeCompare.UnInclude:
                        return this.GetToStringDefaultHead() + " not like " + "'" + this.CompareValue + "%'";
                    default:
                        // Any enabled operator other than the three cases above throws here.
                        throw new System.Exception("程序错误！");
                }
            }
            else
            {
                return this.GetToString_Disable();
            }
        }

        /// <summary>
        /// 获取Sql语句判断WHERE部分
        /// </summary>
        /// <param name="dbInfo"></param>
        /// <param name="bindToFieldName"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
        {
            // Unbound or disabled nodes return null and add no parameter.
            if (string.IsNullOrEmpty(this.Bind) || !this.Enabled)
            {
                return null;
            }
            // 找到比较目标
            IdentityInfo id = new IdentityInfo(dbInfo, this.Bind, bindToFieldName, paras);

            // 判断
            switch (this.Compare)
            {
                case TreeCodeCompare.Equal:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue));


                    // 返回SQL表达式
                    return id.FieldName + " = " + id.ParaIdentity;
                // The % is appended to the parameter value so that LIKE matches by prefix:
                // CompareValue "0102" becomes "0102%", which matches "0102" and "010203" but not
                // "0201".
                case TreeCodeCompare.Include:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue + "%"));

                    return id.FieldName + " like " + id.ParaIdentity;
                case TreeCodeCompare.UnInclude:
                    // 无需处理，则注入参数
                    paras.Add(new KeyValue<string, object>(id.ParaName, this.CompareValue + "%"));

                    // "not" is placed before the whole LIKE expression, giving "not field like
                    // param" with the same "value%" parameter that Include uses.
                    return "not " + id.FieldName + " like " + id.ParaIdentity;
                default:
                    // Operators with no case here throw, even those that Enabled accepts.
                    throw new System.Exception("程序错误，未知的比较符： " + this.Compare);
            }
        }

        #endregion
    }


    #endregion
}
