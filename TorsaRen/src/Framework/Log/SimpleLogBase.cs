/*
 * Defines the log levels, the simple-log contract and a base class for implementing it.
 * SimpleLogBase keeps a level fixed at construction. Its one-argument Debug…Fatal calls forward to
 * abstract two-argument forms with a null exception, so a subclass writes only those five.
 * GetLogItemHead and GetLogItem build the timestamp-and-level prefix and the message text a
 * subclass can write. IUser4Log and IUser4LogByNet carry the customer, user and, for network
 * access, client details for business logs.
 */
using System;

namespace TorsaRen.Framework.Log
{
    /// <summary>
    /// 记录等级：数值越大记录越详细
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Values run from Off = 0 up to All = 6 in declaration order.
        /// </summary>
        Off = 0,
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        All
    }

    /// <summary>
    /// 简易日志
    /// </summary>
    public interface ISimpleLog : IAsyncEngine
    {
        /// <summary>
        /// The detail level this log was configured with.
        /// </summary>
        LogLevel Level { get; }
        void WriteStr(string Str);
        void Debug(object message, Exception exception);
        void Info(object message, Exception exception);
        void Warn(object message, Exception exception);
        void Error(object message, Exception exception);
        void Fatal(object message, Exception exception);
        void Debug(object message);
        void Info(object message);
        void Warn(object message);
        void Error(object message);
        void Fatal(object message);
    }

    /// <summary>
    /// 简易日志的基类：单参数的方法转到双参数的抽象方法
    /// </summary>
    public abstract class SimpleLogBase
    {
        /// <summary>
        /// The private setter means the level cannot change after construction.
        /// </summary>
        protected SimpleLogBase(LogLevel level)
        {
            Level = level;
        }

        public LogLevel Level { get; private set; }

        public abstract void Debug(object message, Exception exception);
        public abstract void Info(object message, Exception exception);
        public abstract void Warn(object message, Exception exception);
        public abstract void Error(object message, Exception exception);
        public abstract void Fatal(object message, Exception exception);

        /// <summary>
        /// Passing null for the exception makes GetLogItem leave out the exception line.
        /// </summary>
        public void Debug(object message) { Debug(message, null); }
        public void Info(object message) { Info(message, null); }
        public void Warn(object message) { Warn(message, null); }
        public void Error(object message) { Error(message, null); }
        public void Fatal(object message) { Fatal(message, null); }

        /// <summary>
        /// No-op by default; a subclass overrides these when it needs setup or teardown.
        /// </summary>
        public virtual void Start() { }
        public virtual void End() { }

        /// <summary>
        /// 记录头：时间与等级
        /// </summary>
        protected string GetLogItemHead(LogLevel level)
        {
            // Local time to the millisecond in 24-hour form, then the enum member name, as in "
            // [Warn]".
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "]";
        }

        /// <summary>
        /// 记录内容：消息，有异常时另起一行写异常
        /// </summary>
        protected string GetLogItem(object message, Exception exception)
        {
            // With a null exception, concatenating null adds nothing. Otherwise the exception's
            // ToString, which includes its type, message and stack trace, follows on a new line. A
            // null message becomes an empty string.
            return message + (exception == null ? null : Environment.NewLine + exception);
        }
    }

    /// <summary>
    /// 写业务日志的用户信息
    /// </summary>
    public interface IUser4Log
    {
        /// <summary>
        /// Identifies the customer and user a business log entry belongs to.
        /// </summary>
        string CustomerId { get; }
        string CustomerKind { get; }
        string CustomerName { get; }
        string UserId { get; }
        string UserKind { get; }
        string UserName { get; }
        string UserLoginId { get; }
    }

    /// <summary>
    /// 经网络访问的用户，另带客户端信息
    /// </summary>
    public interface IUser4LogByNet : IUser4Log
    {
        /// <summary>
        /// Client-side details added when the user comes in over the network.
        /// </summary>
        string ClientApp { get; }
        string ClientIP { get; }
        string ClientHostName { get; }
        string ClientOS { get; }
    }
}
