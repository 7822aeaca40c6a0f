/*
 * A thread-safe countdown latch built on a ManualResetEvent. AddCount and Signal change a shared
 * counter under one lock and close or open the event as the counter rises or reaches zero. Reset
 * sets the counter directly, and the WaitOne overloads block until Signal brings the counter back
 * to zero.
 */
using System;
using System.Threading;

namespace Evrinia.K12VC.Model
{
    public class CountdownEvent
    {
        private ManualResetEvent CallEvent = new ManualResetEvent(false);
        private int Count;
        private object locker = new object();

        public void AddCount()
        {
            lock (locker)
            {
                Count++;
                // Any positive count closes the event, so a waiter arriving after AddCount blocks
                // until a matching Signal.
                if (Count > 0) CallEvent.Reset();
            }
        }

        /// <summary>
        /// Count--，如果为0，则触发
        /// </summary>
        public void Signal()
        {
            lock (locker)
            {
                Count--;
                // The event opens only when the decrement lands exactly on zero. For example,
                // after Reset(2), the first Signal leaves 1 and the second opens the event.
                if (Count == 0) CallEvent.Set();
            }
        }

        /// <summary>
        /// 将Count设置为count
        /// </summary>
        public void Reset(int count)
        {
            lock (locker)
            {
                if (count < 0) throw new Exception("count必须大于等于0");

                Count = count;

                CallEvent.Reset();
            }
        }

        public void WaitOne()
        {
            // After Reset(0) the event stays closed, so this branch opens it before returning.
            if (Count == 0) CallEvent.Set();
            else CallEvent.WaitOne();
        }
        public void WaitOne(int millisecondsTimeout)
        {
            if (Count == 0) CallEvent.Set();
            else CallEvent.WaitOne(millisecondsTimeout);
        }

    }
}
