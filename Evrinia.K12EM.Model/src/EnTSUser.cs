/*
 * A user record mapped to TTSUser with admin and invalid flags. It also implements IEnUser, which
 * exposes its key and name through Id and Name.
 */
using System;
using TorsaRen.Framework.ORM;
using TorsaRen.BizStruts.BizLog;

namespace Evrinia.K12EM.Model
{
    [Serializable]
    [OrmEntity(TableName = "TTSUser", FieldDefaultPrefix = "F")]
    public class EnTSUser : IEnUser
    {
        [OrmPK]
        public long AutoId { get; set; }

        [OrmValue]
        public string UserName { get; set; }

        [OrmValue]
        public string LoginId { get; set; }

        [OrmValue]
        public string Password { get; set; }

        [OrmValue]
        public bool IsAdmin { get; set; }

        [OrmValue]
        public bool IsInvalid { get; set; }

        [OrmValue]
        public string Remark { get; set; }

        #region IEnUser Members

        /// <summary>
        /// Id is AutoId rendered as text, so 42 becomes "42".
        /// </summary>
        public string Id
        {
            get { return this.AutoId.ToString(); }
        }

        /// <summary>
        /// Name returns UserName unchanged, so a null UserName gives a null Name.
        /// </summary>
        public string Name
        {
            get { return this.UserName; }
        }

        #endregion
    }
}
