/*
 * Converts data rows, tables and readers into lists of entities of type T, and entity lists back
 * into a table. T must be a class with a public parameterless constructor.
 */
using System.Collections.Generic;
using System.Data;

namespace TorsaRen.Framework.ORM
{
    public interface IOrConvert<T> where T : class, new()
    {
        T ToEntity(DataRow source);

        IList<T> ToEntityList(DataTable source);

        IList<T> ToEntityList(IDataReader source);

        IList<T> ToEntityList(IEnumerable<DataRow> source);

        IList<T> ToEntityList(IEnumerable<IDataReader> source);

        DataTable ToDataTable(IList<T> source);
    }
}
