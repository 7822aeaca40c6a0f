/*
 * Posts a window message without waiting for it to be handled. On Windows NT it calls user32;
 * elsewhere it queues a call to the target control's message handler on that control's UI thread.
 * ExIntPtr offers the same call as an IntPtr extension.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorsaRen.Extend
{
    public static class ExWinFm
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessage32(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 把消息放入窗口的消息队列后即返回。Windows 以外(Mono)没有 user32，改为在控件的界面线程上稍后调用其 WndProc
        /// </summary>
        public static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return PostMessage32(hWnd, msg, wParam, lParam);
            Control control = Control.FromHandle(hWnd);
            // Only a handle owned by a Control in this process can be reached this way; any other
            // handle gives false.
            if (control == null) return false;
            // WndProc is protected, hence the non-public lookup. Invoke still dispatches to the
            // control's own override.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            control.BeginInvoke((MethodInvoker)delegate
            {
                wndProc.Invoke(control, new object[] { Message.Create(hWnd, msg, wParam, lParam) });
            });
            return true;
        }
    }
}

namespace TorsaRen.Extend.WinFormEx
{
    public static class ExIntPtr
    {
        public static bool PostMessage(this IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            return ExWinFm.PostMessage(hWnd, msg, wParam, lParam);
        }
    }
}
