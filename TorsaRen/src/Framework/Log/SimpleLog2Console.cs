/*
 * Writes log entries to standard output. Each level method returns at once when Level is below
 * that method's own level. Otherwise it prints the entry head for that level, a space, and the
 * formatted message with its exception.
 */
using System;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Log
{
    #region 简易日志-控制台
    /// <summary>
    /// 简易日志-控制台
    /// </summary>
    public class SimpleLog2Console : SimpleLogBase, ISimpleLog, IAsyncEngine
	{
        /// <summary/>
        public SimpleLog2Console(LogLevel level): base(level)
		{
		}

        /// <summary>
		/// 写字符串
		/// </summary>
		/// <param name="Str"></param>
		public void WriteStr(string Str)
		{
			// WriteStr prints the text as given, with no level check and no head.
			Console.WriteLine(Str);
		}

		/// <summary/>
		public override void Debug(object message, Exception exception)
		{
			// Debug is gated on, and labelled with, LogLevel.All, so debug lines appear only when
			// Level is at least All.
			if(Level < LogLevel.All) return;
			Console.WriteLine(GetLogItemHead(LogLevel.All) + " " + GetLogItem(message, exception));
		}
		/// <summary/>
		public override void Error(object message, Exception exception)
		{
			if(Level < LogLevel.Error) return;
			Console.WriteLine(GetLogItemHead(LogLevel.Error) + " " + GetLogItem(message, exception));
		}
		/// <summary/>
		public override void Fatal(object message, Exception exception)
		{
			if(Level < LogLevel.Fatal) return;
			Console.WriteLine(GetLogItemHead(LogLevel.Fatal) + " " + GetLogItem(message, exception));
		}
		/// <summary/>
		public override void Info(object message, Exception exception)
		{
			if(Level < LogLevel.Info) return;
			Console.WriteLine(GetLogItemHead(LogLevel.Info) + " " + GetLogItem(message, exception));
		}
		/// <summary/>
		public override void Warn(object message, Exception exception)
		{
			if(Level < LogLevel.Warn) return;
			Console.WriteLine(GetLogItemHead(LogLevel.Warn) + " " + GetLogItem(message, exception));
		}
	}
	#endregion
}
