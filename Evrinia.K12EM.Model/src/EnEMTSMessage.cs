/*
 * A message between an EnEMUser and an EnTSUser, mapped to TEMTSMessage. It carries a receipt flag
 * and time, plus an answer field.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.Framework.GridBind;

namespace Evrinia.K12EM.Model
{
    [Serializable]
    [OrmEntity(TableName = "TEMTSMessage", FieldDefaultPrefix = "F")]
    public class EnEMTSMessage
    {
        [OrmPK]
        public long AutoId { get; set; }

        [OrmJoinKey(JoinToEntity = typeof(Model.EnEMUser), Index = true)]
        public long UserId { get; set; }

        [OrmJoinKey(JoinToEntity = typeof(Model.EnTSUser))]
        public long ManagerId { get; set; }

        /// <summary>
        /// This property is computed and has only a grid attribute. It returns "给管理员" when UserId
        /// equals ManagerId, for example 5 and 5. Otherwise, for example 5 and 7, it returns null.
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string Kind
        {
            get { return (this.UserId == this.ManagerId) ? "给管理员" : null; }
        }

        [OrmValue(Title = "留言时间")]
        public DateTime TimeOfMessage { get; set; }

        [OrmValue(Title = "留言内容", Size = 200, ValueKind = OrmValueKind.TextLarge)]
        public string Content { get; set; }

        [OrmValue(Title = "已接收")]
        public bool IsReceived { get; set; }

        /// <summary>
        /// Being a non-nullable DateTime, this field holds a value on a new instance even when
        /// IsReceived is false.
        /// </summary>
        [OrmValue(Title = "接收时间")]
        public DateTime TimeOfReceive { get; set; }

        [OrmValue(Title = "回复", Size = 200, ValueKind = OrmValueKind.TextLarge)]
        public string Answer { get; set; }
    }
}
