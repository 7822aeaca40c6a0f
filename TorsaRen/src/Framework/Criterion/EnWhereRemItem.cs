/*
 * Persisted ORM entity for a saved where-condition: an auto primary key, user, key and name
 * strings sized 150, a default flag, a result-index limit, and the condition text stored as a memo
 * value.
 */
using TorsaRen.Extend;
using TorsaRen.Framework.ORM;

namespace TorsaRen.Framework.Criterion
{
    [OrmEntity(FieldDefaultPrefix = "F")]
    public class EnWhereRemItem
    {
        [OrmPK]
        public long AutoId { get; set; }

        [OrmValue(Size = 150)]
        public string UserId { get; set; }

        [OrmValue(Size = 150)]
        public string Key { get; set; }

        [OrmValue(Size = 150)]
        public string Name { get; set; }

        [OrmValue]
        public bool IsDefault { get; set; }

        [OrmValue]
        public int MaxResultIdx { get; set; }

        [OrmValue(ValueKind = OrmValueKind.Memo)]
        public string Where { get; set; }
    }
}
