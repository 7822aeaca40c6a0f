/*
 * Contract for inspecting a list of column schema items; returns nothing.
 */
using System.Collections.Generic;

namespace Evrinia.SquadArrage.Model
{
    public interface IColumnSchemaAnalyzer
    {
        void Analyzer(IList<EnASColumnSchemaItem> values);
    }
}
