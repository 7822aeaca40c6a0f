/*
 * ORM-mapped configuration record, one row per user, section and key, with the key and the value
 * each held as either a 64-bit number or a string in separate columns.
 */
using System.Dynamic;

using TorsaRen.Framework.ORM;

namespace TorsaRen.BizStruts.BizConfig
{
    [OrmEntity]
    public class EnBizConfigItem
    {
        /// <summary>
        /// Primary key mapped to column FId; each other property names its column explicitly.
        /// </summary>
        [OrmPK(FieldName = "FId")]
        public long Id { get; set; }

        [OrmValue(FieldName = "FUserId")]
        public string UserId { get; set; }

        [OrmValue(FieldName = "FSection")]
        public string Section { get; set; }

        [OrmValue(FieldName = "FKeyInt64")]
        public long KeyInt64 { get; set; }

        [OrmValue(FieldName = "FKeyString")]
        public string KeyString { get; set; }

        [OrmValue(FieldName = "FValueInt64")]
        public long ValueInt64 { get; set; }

        [OrmValue(FieldName = "FValueString")]
        public string ValueString { get; set; }

        /// <summary>
        /// Shallow copy; every member is a number or an immutable string, so the copy can be
        /// changed without touching the original.
        /// </summary>
        public EnBizConfigItem Clone()
        {
            return this.MemberwiseClone() as EnBizConfigItem;    
        }
    }
}
