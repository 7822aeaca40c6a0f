/*
 * Describes a database dialect: its kind, its parameter prefix and its mapping from a .NET type to
 * a column type string.
 */
namespace TorsaRen.DB
{
	using System;

	public interface IDbDialect
	{
		DbKind Kind		{ get; }
		string ParaPrefix { get; }
		string GetDBDataTypeString(Type pt, int stringValueSize);
	}
}
