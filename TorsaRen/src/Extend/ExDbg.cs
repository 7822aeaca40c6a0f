/*
 * Debugging helpers that report whether a debugger is attached and write out an exception chain as
 * text.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace TorsaRen.Extend
{
    public static class ExDbg
    {
        public static bool IsAttached
        {
            get { return Debugger.IsAttached; }
        }

        /// <summary>
        /// 异常及各层内部异常的类型、消息与调用栈；ex 为 null 得空串
        /// </summary>
        public static string GetExceptionInfo(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            // Walks InnerException from outer to inner and writes each level's type, message and
            // stack trace, so the outermost exception comes first.
            for (; ex != null; ex = ex.InnerException)
                sb.AppendLine(ex.GetType().FullName + ": " + ex.Message).AppendLine(ex.StackTrace);
            return sb.ToString();
        }
    }
}
