/*
 * A logger that writes entries to the Windows Application event log. Each level method checks the
 * configured Level before writing, while WriteStr writes without a check. The event source
 * defaults to a name derived from the executable's path. The EventLog object is created on the
 * first write, and the source is registered then if it does not exist yet.
 */
using System;
using System.Diagnostics;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Log
{
    /// <summary>
    /// 写入系统事件日志的日志类
    /// </summary>
    public class SimpleLog2SysEvent : SimpleLogBase, ISimpleLog, IAsyncEngine
    {
        /// <summary>
        /// 构造函数，事件源取程序文件名
        /// </summary>
        public SimpleLog2SysEvent(LogLevel level)
            : this(level, null)
        {
        }

        /// <summary>
        /// 构造函数，source为空时取程序文件名作为事件源
        /// </summary>
        public SimpleLog2SysEvent(LogLevel level, string source)
            : base(level)
        {
            this.source = source;
			// A null or empty source falls back to the name that ExIO.GetNameFromFileName derives
			// from the executable path.
			if (string.IsNullOrEmpty(source)) 
				this.source = ExIO.GetNameFromFileName(System.Windows.Forms.Application.ExecutablePath);
        }

        private string source;
        /// <summary>
        /// Stays null until the first WriteLog call, and is reused for every write after that.
        /// </summary>
        private EventLog log = null;

        private void WriteLog(EventLogEntryType logType, string message)
        {
            if (log == null)
            {
                // Registering a new event source normally needs administrative rights, so the
                // first write can throw when the source is missing.
                if (!EventLog.SourceExists(source))
                    EventLog.CreateEventSource(source, "Application");
                log = new EventLog("Application");
                log.Source = source;
            }
            log.WriteEntry(message, logType);
        }

		public void WriteStr(string Str)
		{
			// WriteStr ignores Level and always writes an Information entry.
			this.WriteLog(EventLogEntryType.Information, Str);
		}

        public override void Debug(object message, Exception exception)
        {
            // A message is written only when Level is not below the message's own level in
            // LogLevel order.
            if (this.Level < LogLevel.Debug)
                return;
            WriteLog(EventLogEntryType.Information, GetLogItem(message, exception));
        }

        public override void Info(object message, Exception exception)
        {
            if (this.Level < LogLevel.Info)
                return;
            WriteLog(EventLogEntryType.Information, GetLogItem(message, exception));
        }

        public override void Warn(object message, Exception exception)
        {
            if (this.Level < LogLevel.Warn)
                return;
            WriteLog(EventLogEntryType.Warning, GetLogItem(message, exception));
        }

        public override void Error(object message, Exception exception)
        {
            if (this.Level < LogLevel.Error)
                return;
            WriteLog(EventLogEntryType.Error, GetLogItem(message, exception));
        }

        public override void Fatal(object message, Exception exception)
        {
            if (this.Level < LogLevel.Fatal)
                return;
            // Fatal shares the Error entry type; it differs from Error only in the level check
            // above.
            WriteLog(EventLogEntryType.Error, GetLogItem(message, exception));
        }
    }
}
