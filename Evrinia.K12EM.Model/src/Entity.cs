/*
 * Holds two data classes. EnEMRoleUser maps one TEMRoleUser row that links a role to a user within
 * a customer. EnClientAppInfo carries the id, version, host name and OS version reported for a
 * client application. EnEMRoleUser follows the same ORM pattern as the role-authority entity, with
 * AutoId as key and CustomerId indexed. EnClientAppInfo is a plain holder whose only logic is
 * IsOEM, which is derived from the length of ClientAppId.
 */
using TorsaRen;
using TorsaRen.Framework;
using TorsaRen.Framework.ORM;
using System;

namespace Evrinia.K12EM.Model {
    [Serializable(), OrmEntity(TableName = "TEMRoleUser", FieldDefaultPrefix = "F")]
    public class EnEMRoleUser : ICstmEntity {

        //*******************************************************************
        //!!!!!!!!!!!!!!!!!数据表层游标！！！！！！！！！！！！！！！！！！！！
        //*******************************************************************
        private long aggAutoId;                         //TEMRoleUser.FAutoId
        private long aggCustomerId;                 //TEMRoleUser.FCustomerId
        private long aggRoleId;                             //TEMRoleUser.FRoleId
        /// <summary>
        /// UserId pairs with RoleId, so each row assigns one role to one user, and a user with
        /// several roles needs several rows.
        /// </summary>
        private long aggUserId;                         //TEMRoleUser.FUserId


        //*******************************************************************
        //!!!!!!!!!!!!!!!!!数据表层游标属性列表！！！！！！！！！！！！！！！！
        //*******************************************************************
        [OrmPK()]

        public long AutoId {
            get { return aggAutoId; }
            set { aggAutoId = value; }
        }
        /// <summary>
        /// OrmValueAttribute is the full name of the OrmValue attribute used on the other
        /// properties. C# resolves both spellings to the same attribute, applied here with Index =
        /// true.
        /// </summary>
        [OrmValueAttribute(Index = true)]
        public long CustomerId {
            get { return aggCustomerId; }
            set { aggCustomerId = value; }
        }
        [OrmValue()]
        public long RoleId {
            get { return aggRoleId; }
            set { aggRoleId = value; }
        }
        [OrmValue()]
        public long UserId {
            get { return aggUserId; }
            set { aggUserId = value; }
        }

        public EnEMRoleUser() {

        }
    }

    /// <summary>
    /// This class carries no OrmEntity or Serializable attribute, so unlike the entities in this
    /// file it has no table binding.
    /// </summary>
    public class EnClientAppInfo {
        private string aggClientAppId;                          //应用程序Guid，开发时确定
        private string aggClientAppVersion;                 //版本号
        private string aggClientHostName;                       //主机名
        private string aggClientOSVersion;                      //操作系统版本

        public string ClientAppId {
            get {
                return aggClientAppId;
            }
            set {
                aggClientAppId = value;
            }
        }

        public string ClientAppVersion {
            get {
                return aggClientAppVersion;
            }
            set {
                aggClientAppVersion = value;
            }
        }

        public string ClientHostName {
            get {
                return aggClientHostName;
            }
            set {
                aggClientHostName = value;
            }
        }

        public string ClientOSVersion {
            get {
                return aggClientOSVersion;
            }
            set {
                aggClientOSVersion = value;
            }
        }

        /// <summary>
        /// !!!!!供合作单位使用判断!!!!!
        /// </summary>
        public bool IsOEM {
            get {
                // Returns true only when ClientAppId is longer than 3 characters: a 36-character
                // Guid string gives true and a three-character id gives false. ClientAppId must be
                // set before this is read, because its Length is taken directly.
                return (ClientAppId.Length > 3);
            }
        }
    }
}
