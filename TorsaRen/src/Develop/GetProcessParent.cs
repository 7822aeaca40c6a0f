/*
 * Finds the name of the process that started the current one. The current process id goes to the
 * native GetProcessParent export, which returns the parent's id. That id is then resolved through
 * Process.GetProcessById to read the name.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TorsaRen.Develop
{
    /// <summary>
    /// 获取进程的父进程，用于确认调用者是否DevEnv.exe，如果是则不进行网络部署升级
    /// </summary>
    public static class GetProcessParent
    {
        /// <summary>
        /// 获取进程的父进程
        /// </summary>
        /// <returns>int processId</returns>
        [DllImport("LiveUpdate.WelmeNia.dll", EntryPoint = "GetProcessParent", CallingConvention = CallingConvention.StdCall)]
        private static extern int GetProcessParentFun(int processId);

        /// <summary>
        /// 获取进程的父进程
        /// </summary>
        /// <returns>父进程名称</returns>
        private static string GetProcessParentName()
        {
            int processId = Process.GetCurrentProcess().Id;
            // The native call's return value is used directly as the id of the process to look up.
            Process p = Process.GetProcessById(GetProcessParentFun(processId));
            return p == null ? null : p.ProcessName;
        }
    }
}
