/*
 * Holds the result of a client login: the customer, the user and their authority codes.
 * HasAuthority answers permission checks, building a sorted set from AuthorityList the first time
 * it is needed and reusing it afterwards. Clone copies the login, copying Customer and User
 * through their own Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaRen.Extend;

namespace Evrinia.K12VC.Model
{
    /// <summary>
    /// 客户端登录返回信息
    /// </summary>
    public class LoginInfo_Client
    {
        private EnPFCustomer customer;
        /// <summary>
        /// 登录的机构
        /// </summary>
        public EnPFCustomer Customer
        {
            get { return customer; }
            set { customer = value; }
        }

        private EnPFUser user;
        /// <summary>
        /// 登入的用户
        /// </summary>
        public EnPFUser User
        {
            get { return user; }
            set { user = value; }
        }

        private List<int> authorityList;
        /// <summary>
        /// 拥有的权限列表
        /// </summary>
        public List<int> AuthorityList
        {
            get { return authorityList; }
            set { authorityList = value; }
        }

        /// <summary>
        /// This cache starts out null and is filled by HasAuthority. Nothing rebuilds it, so
        /// changes made to AuthorityList after the first check are not seen.
        /// </summary>
        private ISet20<int> authoritySet;
        private ISet20<int> AuthoritySet
        {
            get { return authoritySet; }
            set { authoritySet = value; }
        }

        public bool HasAuthority(int authority)
        {
            // Admin users and authority 0 always pass, without building the set. User must not be
            // null.
            if (this.User.IsAdmin || authority == 0) return true;
            // A null AuthorityList gives an empty set. For example, with list [3,7], checking 7
            // returns true and checking 5 returns false.
            if (this.AuthoritySet == null) this.AuthoritySet = this.AuthorityList == null ? new TorsaRen.Extend.SortedSet20<int>() : new TorsaRen.Extend.SortedSet20<int>(this.AuthorityList);
            return this.AuthoritySet.Contains(authority);
        }

        public LoginInfo_Client Clone()
        {
            // The authority cache is not copied, so the clone builds its own set on first use.
            // Customer and User must be non-null.
            var value = new LoginInfo_Client()
            {
                Customer = this.Customer.Clone(),
                User = this.User.Clone(),
                AuthorityList = this.AuthorityList == null ? null : new List<int>(this.AuthorityList),
            };
            return value;
        }
    }
}
