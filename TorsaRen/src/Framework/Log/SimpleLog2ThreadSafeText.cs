/*
 * Makes the text log usable from several threads. Every call goes to an inner SimpleLog2Text and
 * is serialized through one lock object. A System.Timers.Timer, which raises Elapsed on a pool
 * thread, calls Push at the PushTime interval. Process exit also ends the inner log under the
 * lock.
 */
using System;
using TorsaRen.Extend;
using System.Windows.Forms;
using System.Timers;

namespace TorsaRen.Framework.Log
{
    #region 简易日志-线程安全的文本
    /// <summary>
    /// 简易日志-线程安全的文本
    /// </summary>
    public class SimpleLog2ThreadSafeText : ISimpleLog, IAsyncEngine, IDisposable
	{
        private SimpleLog2Text Log;
        private uint PushTime;
        private object LockObj;
        private System.Timers.Timer timer;

        private bool _IgnoreInfo;
        /// <summary>
        /// 忽略 INFO 等级信息的标识 (兼容 Log.Net )
        /// </summary>
        public bool IgnoreInfo
        {
            get { return _IgnoreInfo; }
            set { _IgnoreInfo = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="LogFileName">日志文件名</param>
        /// <param name="Append">如果文件已存在，是否追加尾部</param>
        /// <param name="PushTime">自动更新的时间间隔(毫秒ms)  如果为0不自动更新</param>
        /// <param name="level">记录等级</param>
        public SimpleLog2ThreadSafeText(string LogFileName, bool Append, uint PushTime, LogLevel level)
        {
            // Hooks process exit rather than WinForms application exit, so the log also ends in
            // processes without a message loop.
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(ProcessExit);
            // The inner log gets PushTime 0, so each of its writes flushes at once through its
            // NewLog setter.
            this.Log = new SimpleLog2Text(LogFileName, Append, 0, level);

            this.LockObj = new object();
            this.PushTime = PushTime;
            // The timer is created even when PushTime is 0, because End calls Stop on it without a
            // null check.
            timer = new System.Timers.Timer();
            if (PushTime != 0)
            {
                timer.Interval = PushTime;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(Push);
                timer.Start();
            }
        }

        /// <summary>
        /// 处理进程退出事件
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ProcessExit(object sender, EventArgs e)
        {
            lock (LockObj)
            {
                this.Log.End();
            }
        }

        /// <summary>
        /// 返回该记录器的描述文字
        /// </summary>
        /// <returns></returns>
        public override string ToString()
		{
			return this.Log.LogFileName;
		}

        /// <summary>
        /// 推送
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void Push(object sender, EventArgs e)
        {
            lock (LockObj)
            {
                // Because the inner PushTime is 0, its NewLog flag never becomes true, so this
                // call returns without flushing.
                this.Log.Push(sender, e);
            }
        }

        /// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
            End();
        }

        /// <summary>
		/// 记录等级 v0.32 /v0.31
		/// </summary>
		public LogLevel Level
		{
			get
			{
				// Level is read from the inner log, which received it at construction.
				return this.Log.Level;
			}
		}

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {

        }

        /// <summary>
        /// 写字符串
        /// </summary>
        /// <param name="Str"></param>
        public void WriteStr(string Str)
        {
            lock (LockObj)
            {
                this.Log.WriteStr(Str);
            }
        }

		/// <summary/>
		public void Debug(object message, Exception exception)
		{
            lock (LockObj)
            {
                this.Log.Debug(message, exception);
            }
		}
		/// <summary/>
		public void Info(object message, Exception exception)
		{
            lock (LockObj)
            {
                this.Log.Info(message, exception);
            }
		}
		/// <summary/>
		public void Warn(object message, Exception exception)
		{
            lock (LockObj)
            {
                this.Log.Warn(message, exception);
            }
		}
		/// <summary/>
		public void Error(object message, Exception exception)
		{
            lock (LockObj)
            {
                this.Log.Error(message, exception);
            }
		}
		/// <summary/>
		public void Fatal(Object source, Exception exception)
		{
            lock (LockObj)
            {
                this.Log.Fatal(source, exception);
            }
		}
		/// <summary/>
		public void End()
		{
            lock (LockObj)
            {
                // A tick already in flight still waits for the lock. Once it gets the lock, it
                // finds the inner file closed and returns.
                timer.Stop();
                this.Log.End();
            }
		}

		/// <summary/>
		public void Debug(object message)
		{
			// These overloads pass a null exception, and the lock is taken inside the two-argument
			// call.
			this.Debug(message, null);
		}
		/// <summary/>
		public void Error(object message)
		{
			this.Error(message, null);
		}
		/// <summary/>
		public void Fatal(object message)
		{
			this.Fatal(message, null);
		}
		/// <summary/>
		public void Info(object message)
		{
			this.Info(message, null);
		}
		/// <summary/>
		public void Warn(object message)
		{
			this.Warn(message, null);
		}
	}
	#endregion
}
