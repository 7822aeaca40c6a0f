/*
 * Defines the client-side contract for account work: login, re-login and logout, registration,
 * profile and password changes, user queries, service address and version checks, and message
 * replies. Most operations return a KeyText typed by their result, and User gives the current
 * account.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;
using TorsaRen.Extend;
using Evrinia.K12EM.Model;

namespace Evrinia.K12EM.Model
{
    public interface IEMClientBizLogic
    {
        //用户登入
        KeyText<EnLoginResult> Login(string loginId, string password);
        KeyText<bool> ReLogin();
        void Logout();

        //用户
        EnEMUser User { get; }
        KeyText<EnEMUser> RegisterNewUser(EnEMUser value);
        KeyText<bool> AddUserInfoModifyRequest(EnEMUserInfoModifyRequest value);
        KeyText<bool> ModifyUserPassword(string oldValue, string newValue);

        //用户查询
        KeyText<IList<ViewEMUser>> QueryUser(WhereList where);

        //客户端服务地址
        string ServiceUrl { get; }
        string ServiceVertionStr { get; }
        KeyText<bool> CheckServiceVersion(string user);

        //消息
        KeyText<bool> AnswerMessage(EnEMTSMessage value);
    }
}
