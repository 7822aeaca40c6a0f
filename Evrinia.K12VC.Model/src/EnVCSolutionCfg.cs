/*
 * Maps one key/value configuration row of table TVCSolutionCfg through the ORM attributes, storing
 * a string value and an integer value per Key. BooleanValue has no storage of its own and reads
 * and writes Int32Value.
 */
using System;
using System.Xml.Serialization;
using TorsaRen.Framework.ORM;

namespace Evrinia.K12VC.Model
{
    [Serializable]
    [OrmEntity(TableName = "TVCSolutionCfg", FieldDefaultPrefix = "F")]
    public class EnVCSolutionCfg : ISlnEntity
    {
        [OrmPK()]
        public long AutoId { get; set; }
        [OrmValue(Index = true)]
        public long SolutionId { get; set; }
        [OrmValue()]
        public string Key { get; set; }
        [OrmValue()]
        public string StringValue { get; set; }
        [OrmValue()]
        public int Int32Value { get; set; }
        [XmlIgnore()]
        public bool BooleanValue
        {
            get
            {
                // Only exactly 1 reads as true: 0, 2 or -1 all read false. XmlIgnore keeps this
                // view out of XML, leaving Int32Value to carry the flag.
                return this.Int32Value == 1;
            }
            set
            {
                this.Int32Value = value ? 1 : 0;
            }
        }

		/// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
		public EnVCSolutionCfg Clone()
        {
            return this.MemberwiseClone() as EnVCSolutionCfg;
        }
    }
}
