/*
 * Static handlers for UI-thread exceptions and unhandled AppDomain exceptions. Each passes its
 * sender and event args unchanged to SsmWinFmApp, so this client shares that handling. They do
 * nothing until they are attached to the matching events.
 */
using System;
using System.Threading;
using Evrinia.K12Ssm.ClientCommon;

namespace Evrinia.K12VC.ClientUI
{
    /// <summary>
    /// 程序异常处理：记录并报告，交给 SsmWinFmApp 的处理
    /// </summary>
    public static class ClientExceptionMng
    {
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            SsmWinFmApp.Application_ThreadException(sender, e);
        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            SsmWinFmApp.CurrentDomain_UnhandledException(sender, e);
        }
    }
}
