/*
 * Holds an ordered set of column descriptions and numbers them within each value kind. The list
 * constructor deep-copies every item through Clone. It then walks the copies in order and gives
 * each score column, each state or sex column, and each text column a zero-based ValueIndex within
 * its own group, counting how many of each there are. Items of any other kind keep the ValueIndex
 * they already had. Clone copies the counters and also deep-copies Items, so a copy can change
 * without touching the source.
 */
using System.Collections.Generic;


namespace Evrinia.SquadArrage.Model
{
    public class ColumnSchema
    {
        int scorePropertyCount;
        int statePropertyCount;
        int textPropertyCount;
        List<EnASColumnSchemaItem> items;

        /// <summary>
        /// Leaves all three counts at zero, with an empty item list.
        /// </summary>
        public ColumnSchema()
        {
            Items = new List<EnASColumnSchemaItem>();
        }

        public ColumnSchema(List<EnASColumnSchemaItem> values)
        {
            Items = new List<EnASColumnSchemaItem>();
            foreach (var item in values)
                Items.Add(item.Clone());
            ScorePropertyCount = 0;
            StatePropertyCount = 0;
            TextPropertyCount = 0;
            // For example, kinds Score, Sex, Score, Text, State get ValueIndex 0, 0, 1, 0, 1,
            // which gives 2 score, 2 state and 1 text column.
            foreach (var item in Items)
            {
                if (item.Kind== ColumnKind.ScoreValue)
                {
                    item.ValueIndex = ScorePropertyCount;
                    ScorePropertyCount++;
                    continue;
                }
                // Sex shares the state counter, so a sex column uses a state slot and is counted
                // in StatePropertyCount.
                if (item.Kind == ColumnKind.StateValue || item.Kind== ColumnKind.Sex)
                {
                    item.ValueIndex = StatePropertyCount;
                    StatePropertyCount++;
                    continue;
                }
                if (item.Kind == ColumnKind.TextValue  )
                {
                    item.ValueIndex = TextPropertyCount;
                    TextPropertyCount++;
                    continue;
                }
            }
        }


        /// <summary>
        /// 成绩数量
        /// </summary>
        public int ScorePropertyCount
        {
            get { return scorePropertyCount; }
            set { scorePropertyCount = value; }
        }

        /// <summary>
        /// 状态的数量
        /// </summary>
        public int StatePropertyCount
        {
            get { return statePropertyCount; }
            set { statePropertyCount = value; }
        }

        /// <summary>
        /// 文本数量
        /// </summary>
        public int TextPropertyCount
        {
            get { return textPropertyCount; }
            set { textPropertyCount = value; }
        }

        public List<EnASColumnSchemaItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        
        public ColumnSchema Clone()
        {
            var typedValue = this.MemberwiseClone() as ColumnSchema;
            // MemberwiseClone copies only the list reference, so a new list of cloned items is
            // built to keep the copy separate.
            typedValue.Items = new List<EnASColumnSchemaItem>();
            foreach (var item in Items)
                typedValue.Items.Add(item.Clone());
            return typedValue;
        }
    }
}
