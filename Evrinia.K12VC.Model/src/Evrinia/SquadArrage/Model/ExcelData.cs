/*
 * Pairs a DataTable with a list of column schema items. Both properties are plain settable
 * references that stay null until assigned, with no copying or checks.
 */
using System.Collections.Generic;
using System.Data;

namespace Evrinia.SquadArrage.Model
{
    public class ExcelData
    {
        List<EnASColumnSchemaItem> columnSchemas;
        DataTable dataTable;

        public List<EnASColumnSchemaItem> ColumnSchemas
        {
            get { return columnSchemas; }
            set { columnSchemas = value; }
        }

        public DataTable DataTable
        {
            get { return dataTable; }
            set { dataTable = value; }
        }
    }
}
