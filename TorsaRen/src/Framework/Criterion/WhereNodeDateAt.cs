using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
	/// <summary>
	/// 描述某个属性范围的 节点
	/// </summary>
	[Serializable]
	public class WhereNodeDateAt: WhereNodeBase
	{
		/// <summary/>
		public WhereNodeDateAt()
		{
		}
		/// <summary/>
		public WhereNodeDateAt(string bind, DateAt dateAt, int value)
		{
			// Single-value form: compares one date part for equality with value, for example a
			// month of 3.
			Bind = bind;
			DateAt = dateAt;
			Compare = ValueCompare.Equal;
			CompareValue = value;
		}
		/// <summary/>
		public WhereNodeDateAt(string bind, DateAt dateAt, int low, int top)
		{
			// Range form: both bounds are inclusive by default, so low 1 and top 3 for a month
			// means 1 <= month <= 3.
			Bind = bind;
			DateAt = dateAt;
			Compare = ValueCompare.Contains;
			CompareValueLow = low;
			CompareValueTop = top;
			IncludeLow = true;
			IncludeTop = true;
		}

		/// <summary>
		/// 该节点是否有效
		/// </summary>
		public override bool Enabled
		{
			// A node counts only when both the date part and the comparison are set above their
			// zero values; a default-constructed node is disabled.
			get { return (DateAt > 0 && Compare > 0); }
		}

		private ValueCompare _Compare;
		/// <summary>
		/// 比较关系
		/// </summary>
		public ValueCompare Compare
		{
            get { return _Compare; } 
            set { _Compare = value; }
		}

		private DateAt _DateAt;
		/// <summary>
		/// 比较 的 时间部分
		/// </summary>
		public DateAt DateAt
		{
			get { return _DateAt; }
			set { _DateAt = value; }
		}

		private int _CompareValue;
		/// <summary>
		/// 比较的值
		/// </summary>
		public int CompareValue
		{
			get { return _CompareValue; } 
			set { _CompareValue = value; }
		}

		private int _CompareValueLow;
		/// <summary>
		/// 比较的下限
		/// </summary>
		public int CompareValueLow
		{
			get { return _CompareValueLow; } 
			set { _CompareValueLow = value; }
		}

		private int _CompareValueTop;
		/// <summary>
		/// 比较的上限
		/// </summary>
		public int CompareValueTop
		{
			get { return _CompareValueTop; } 
			set { _CompareValueTop = value; }
		}

		private bool _IncludeLow;
		/// <summary>
		/// 比较的下限是否 大于等于(>=) 否则为(>)
		/// </summary>
		public bool IncludeLow
		{
			get { return _IncludeLow; } 
			set { _IncludeLow = value; }
		}

		private bool _IncludeTop;
		/// <summary>
		/// 比较的上限是否 小于等于(&lt;=) 否则为(&lt;)
		/// </summary>
		public bool IncludeTop
		{
			get { return _IncludeTop; } 
			set { _IncludeTop = value; }
		}

		/// <summary>
		/// 返回该节点的描述文字
		/// </summary>
		/// <returns>该节点的描述文字</returns>
		public override string ToString()
		{
			// When enabled this returns null, so callers can get null from ToString.
			string strNode = null;
			if (! Enabled)
				return GetToString_Disable();

            return strNode;
		}

		/// <summary>
		/// 返回该节点的SQLWhere
		/// </summary>
		/// <param name="dbInfo">数据库类型</param>
		/// <param name="bindToFieldName">外部绑定名 转 数据库字段名 的委托过程</param>
		/// <param name="paras">参数列表</param>
		/// <returns>该节点的SQLWhere</returns>
		public override string GetSqlWhere(DbInfo dbInfo, DlgBindToFieldName bindToFieldName, IList<KeyValue<string, object>> paras)
		{
			// An empty bind name or a disabled node yields no condition at all, and callers get
			// null.
			if (string.IsNullOrEmpty(Bind) || !Enabled)
				return null;

            // For an enabled node with a bind name this also returns null, so it adds nothing to
            // the where clause.
            return null;
		}
	}
}
