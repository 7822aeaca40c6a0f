// Stand-in for the commercial Aspose.Cells library, written from its callers in this tree and
// backed by NPOI (see Workbook.cs): worksheets and their collection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Cells
{
    public class WorksheetCollection : IEnumerable
    {
        readonly List<Worksheet> list = new List<Worksheet>();
        public int Count { get { return list.Count; } }

        public Worksheet this[int index] { get { return list[index]; } }

        /// <summary>The sheet of that name (case ignored, as Excel does), or null.</summary>
        public Worksheet this[string name]
        {
            get { return list.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>Adds a sheet named Sheet1, Sheet2, ... (the first name not taken) and returns its index.</summary>
        public int Add()
        {
            int n = list.Count + 1;
            while (this["Sheet" + n] != null)
                n++;
            Add("Sheet" + n);
            return list.Count - 1;
        }

        public Worksheet Add(string name)
        {
            var sheet = new Worksheet { Name = name };
            list.Add(sheet);
            return sheet;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    public class Worksheet
    {
        internal Worksheet()
        {
            Cells = new Cells();
        }

        public string Name { get; set; }

        public Cells Cells { get; private set; }

        /// <summary>Widths are fitted to the contents when the workbook is saved.</summary>
        public void AutoFitColumns()
        {
            Cells.AutoFit = true;
        }
    }
}
