/*
 * A filter node over long values. The one-value constructor builds an Equal test, and the
 * two-value constructor builds a Contains range with both ends inclusive. Bind may hold several
 * names separated by commas. GetSqlWhere builds one WhereNodeInt per name, each carrying the same
 * comparison and bounds, and joins their SQL with "or". ToString renders a readable form chosen by
 * Compare.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace TorsaRen.Framework.Criterion
{
	#region 描述某个属性范围的 节点 v0.2  2007-04-02
	/// <summary>
	/// 描述某个属性范围的 节点
	/// </summary>
	[Serializable]
	public class WhereNodeIntContains: WhereNodeBase
	{
		/// <summary/>
		public WhereNodeIntContains()
		{
		}
		/// <summary/>
		public WhereNodeIntContains(string bind, long value)
		{
			Bind = bind;
			Compare = ValueCompare.Equal;
			CompareValue = value;
		}
		/// <summary/>
		public WhereNodeIntContains(string bind, long low, long top)
		{
			Bind = bind;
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
			// A node built with the parameterless constructor has Compare at the enum's default 0,
			// so it stays disabled until Compare is set.
			get { return (Compare > 0); }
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
		private long _CompareValue;
		/// <summary>
		/// 比较的值
		/// </summary>
		public long CompareValue
		{
			get { return _CompareValue; } 
			set { _CompareValue = value; }
		}

		private long _CompareValueLow;
		/// <summary>
		/// 比较的下限
		/// </summary>
		public long CompareValueLow
		{
			get { return _CompareValueLow; } 
			set { _CompareValueLow = value; }
		}

		private long _CompareValueTop;
		/// <summary>
		/// 比较的上限
		/// </summary>
		public long CompareValueTop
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
			if(! Enabled) return GetToString_Disable();

			string strNodeType = GetType().Name;
			string bind = GetToStringDefaultHead();
			switch (Compare)
			{
				case ValueCompare.Equal:
					return String.Concat(bind,  " = ", CompareValue);
				case ValueCompare.UnEqual:
					return String.Concat(bind,  " <> ", CompareValue);
				case ValueCompare.Contains:
					// The Contains case shows the node type name and the raw Bind rather than the
					// default head. For Low 1, Top 9 and both ends inclusive this gives "1 <=
					// Bind <= 9", with a double space before Bind.
					return String.Concat(strNodeType, NameInfoSplit, CompareValueLow, 
						IncludeLow ? " <= " : " < " , " ",
						Bind,
						IncludeTop ? " <= " : " < ", CompareValueTop);
				// StartsWith uses only the lower bound and EndsWith only the upper one, each with
				// its own Include flag choosing between the strict and inclusive operator.
				case ValueCompare.StartsWith:
					return String.Concat(bind, 
						IncludeLow ? " >= " : " > ",
						CompareValueLow);
				case ValueCompare.EndsWith:
					return String.Concat(bind, 
						IncludeTop ? " <= " : " < ",
						CompareValueTop);
			}
			// Any Compare value not handled above falls back to the base text.
			return base.ToString();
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
			if (string.IsNullOrEmpty(Bind) || !Enabled)
				return null;

			#region 过程逻辑说明
			//Bind 中以逗号分隔的多个绑定名，各自生成条件后以 or 连接，多于一个时整体加括号
			#endregion
			
			string[] bindArr = Bind.Split(',');
			// count counts the non-blank names, not the pieces of SQL produced. So two names get
			// parentheses even if one of them yields no SQL. If every name is blank, null is
			// returned.
			int count = 0;
			string strSql = null;
			foreach (string item in bindArr)
			{
				string bind = item.Trim();
				if (string.IsNullOrEmpty(bind))
					continue;
				count++;
				// Before each name, the text so far gets " or " appended, or stays null while
				// still empty. For example, Bind "A, ,B" gives "(A-sql or B-sql)" once the blank
				// entry is skipped.
				strSql = string.IsNullOrEmpty(strSql) ? null : strSql + " or ";

				WhereNodeInt node = new WhereNodeInt()
				{
					Bind			= bind, 
					Compare			= this.Compare,
					CompareValue	= this.CompareValue, 
					CompareValueLow	= this.CompareValueLow, 
					CompareValueTop	= this.CompareValueTop, 
					IncludeLow		= this.IncludeLow,
					IncludeTop		= this.IncludeTop,
				};
				// The same paras list is passed to every node in turn.
				strSql += node.GetSqlWhere(dbInfo, bindToFieldName, paras);
			}
			if (count > 1) strSql = "(" + strSql + ")";
			return strSql;
		}
	}
	#endregion
}
