/*
 * Writes log lines to a text file that is opened only at the first write. Opening writes a
 * separator line and the begin time. When PushTime is non-zero, a WinForms timer flushes the file
 * periodically. When PushTime is zero, every write flushes at once through the NewLog setter. End
 * writes a footer, closes the file and marks the log closed, so a later write reopens it with a
 * note.
 */
using System;
using System.IO;
using TorsaRen.Extend;
using System.Windows.Forms;

namespace TorsaRen.Framework.Log
{
    #region 简易日志-文本(非线程安全)
    /// <summary>
    /// 简易日志-文本(非线程安全)
    /// </summary>
    public class SimpleLog2Text : SimpleLogBase, ISimpleLog, IAsyncEngine, IDisposable
	{
        /// <summary>
        /// This value is written in the header. End sets it to DateTime.MaxValue to mark that the
        /// file was closed.
        /// </summary>
        private DateTime BeginTime;
        private Timer timer;
        private string BeginEndStr = new string( '=' , 40);
        private bool Append;
        /// <summary>
        /// The flush interval in milliseconds. Zero means every write is flushed immediately.
        /// </summary>
        private uint PushTime;
        /// <summary>
        /// Null until the first write and again after End. makeReadyFile uses this to decide
        /// whether to open the file.
        /// </summary>
        private StreamWriter txt = null;
        private bool newLog;

        /// <summary/>
        public SimpleLog2Text(string LogFileName, bool Append, uint PushTime, LogLevel level): base(level)
		{
			this.LogFileName = LogFileName;
			this.Append = Append;
			this.PushTime = PushTime;
			// Ties End to WinForms application exit, so the footer gets written and the file gets
			// closed.
			Application.ApplicationExit += new EventHandler(ApplicationExit);
            BeginTime = DateTime.Now;
        }

        private string _LogFileName;
        /// <summary>
        /// 日志文件
        /// </summary>
        public string LogFileName
        {
            get { return _LogFileName; }
            private set { _LogFileName = value; }
        }

        /// <summary>
        /// 标识记录是否很新，自动更新定时器根据该标识进行推送
        /// </summary>
        private bool NewLog
        {
            get
            {
                return this.newLog;
            }
            // When PushTime is non-zero, the setter only records the flag for Push. When PushTime
            // is zero, setting it true flushes straight away and the flag itself stays false.
            set
            {
                if (this.PushTime != 0)
                    this.newLog = value;
                else
                {
                    if (value && txt != null)
                        txt.Flush();
                }
            }
        }

        /// <summary>
        /// 处理应用程序退出事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ApplicationExit(object sender, EventArgs e)
        {
            End();
        }

        /// <summary>
		/// 返回该记录器的描述文字
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.LogFileName;
		}

        /// <summary>
		/// 确保文件已准备就绪
		/// </summary>
		/// <returns></returns>
		private bool makeReadyFile()
		{
			if( this.txt != null )return true;
			// If the directory cannot be prepared, false is returned and the caller drops the
			// entry.
			if( ! TorsaRen.Extend.ExIO.MakeReadyDir(this.LogFileName)) return false;
			this.txt = new StreamWriter(this.LogFileName , this.Append);
			this.txt.WriteLine(this.BeginEndStr);
			this.txt.WriteLine("Begin: " + this.BeginTime.ToString());
			// After End has run, BeginTime is MaxValue, so a reopened file gets a line saying it
			// was written to after being closed.
			if(this.BeginTime == DateTime.MaxValue)
				this.txt.WriteLine("关闭" + this.LogFileName + "后还试图向其写以下内容：");

            //启动系统时钟
            if (PushTime != 0)
            {
                // A new timer is created at each open, including a reopen after End. As a WinForms
                // timer, its Tick runs through the message loop of the thread that created it.
                timer = new Timer();
                timer.Interval = (int)PushTime;
                timer.Tick += new EventHandler(Push);
                timer.Start();
            }
			return true;
        }

        /// <summary>
        /// 推送
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void Push(object sender, EventArgs e)
        {
            // Flushes only when the file is open and entries have arrived since the last flush.
            if (this.txt == null || !this.NewLog)
                return;
            this.txt.Flush();
            this.NewLog = false;
        }

        /// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
            End();
        }

        /// <summary>
		/// 写字符串
		/// </summary>
		/// <param name="Str"></param>
		public void WriteStr(string Str)
		{
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(Str);
			this.NewLog = true;
		}

		/// <summary/>
		public override void Debug(object message, Exception exception)
		{
			// As in the console log, debug entries are gated on LogLevel.All.
			if(this.Level < LogLevel.All) return;
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(GetLogItemHead(LogLevel.All) + " " + GetLogItem(message, exception));
			this.NewLog = true;
		}
		/// <summary/>
		public override void Info(object message, Exception exception)
		{
			if(Level < LogLevel.Info) return;
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(GetLogItemHead(LogLevel.Info ) + " " + GetLogItem(message, exception));
			this.NewLog = true;
		}
		/// <summary/>
		public override void Warn(object message, Exception exception)
		{
			if(Level < LogLevel.Warn) return;
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(GetLogItemHead(LogLevel.Warn ) + " " + GetLogItem(message, exception));
			this.NewLog = true;
		}
		/// <summary/>
		public override void Error(object message, Exception exception)
		{
			if(Level < LogLevel.Error) return;
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(GetLogItemHead(LogLevel.Error) + " " + GetLogItem(message, exception));
			this.NewLog = true;
		}
		/// <summary/>
		public override void Fatal(Object message, Exception exception)
		{
			if(Level < LogLevel.Fatal) return;
			if( ! this.makeReadyFile()) return;
			this.txt.WriteLine(GetLogItemHead(LogLevel.Fatal) + " " + GetLogItem(message, exception));
			this.NewLog = true;
		}
		/// <summary/>
		public override void End()
		{
			// End does nothing if the file was never opened or was already closed.
			if( this.txt == null) return;
            if (timer != null)
                timer.Stop();
			this.txt.WriteLine("End: " + System.DateTime.Now.ToString());
			this.txt.WriteLine(this.BeginEndStr);
			this.txt.WriteLine("");
			this.txt.Close();
			this.txt = null;
			// With PushTime at zero this has no effect, because the setter only flushes when given
			// true.
			this.NewLog = false;
            this.BeginTime = System.DateTime.MaxValue;
            this.timer = null;
		}
	}
	#endregion
}
