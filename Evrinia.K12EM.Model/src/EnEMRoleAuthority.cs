/*
 * Maps one row of the TEMRoleAuthority table to an object. OrmEntity names the table and the F
 * column prefix, so each property is bound to the column noted beside its backing field. AutoId is
 * the primary key and CustomerId is the only column flagged for indexing.
 */
using TorsaRen.Framework.ORM;
using System;


namespace Evrinia.K12EM.Model {
    [Serializable(), OrmEntity(TableName = "TEMRoleAuthority", FieldDefaultPrefix = "F")]
    public class EnEMRoleAuthority : ICstmEntity {

        //*******************************************************************
        //!!!!!!!!!!!!!!!!!数据表层游标！！！！！！！！！！！！！！！！！！！！
        //*******************************************************************
        private long aggAutoId;                         //TEMRoleAuthority.FAutoId
        private long aggCustomerId;                 //TEMRoleAuthority.FCustomerId
        private long aggRoleId;                             //TEMRoleAuthority.FRoleId
        private int aggAutoority;                       //TEMRoleAuthority.FAutoority


        //*******************************************************************
        //!!!!!!!!!!!!!!!!!数据表层游标属性列表！！！！！！！！！！！！！！！！
        //*******************************************************************
        [OrmPK()]

        public long AutoId {
            get { return aggAutoId; }
            set { aggAutoId = value; }
        }
        [OrmValue(Index = true)]
        public long CustomerId {
            get { return aggCustomerId; }
            set { aggCustomerId = value; }
        }
        [OrmValue()]
        public long RoleId {
            get { return aggRoleId; }
            set { aggRoleId = value; }
        }
        /// <summary>
        /// Autoority is an int, unlike the long ids around it, so its type matches the int ids of
        /// the Authority constant tree and Authority.GetNodeText(int).
        /// </summary>
        [OrmValue()]
        public int Autoority {
            get { return aggAutoority; }
            set { aggAutoority = value; }
        }

        /// <summary>
        /// Every field starts at 0 until a setter runs, so a freshly built entity has AutoId 0 and
        /// no customer, role or authority.
        /// </summary>
        public EnEMRoleAuthority() {

        }
    }
}
