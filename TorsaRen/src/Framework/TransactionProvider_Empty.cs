/*
 * A transaction provider that does no database work and only tracks whether a transaction is open,
 * throwing when calls come in the wrong order.
 */
namespace TorsaRen.Framework
{
    using System;

    /// <summary>
    /// 定义一个不执行任何数据库事务的空对象。
    /// </summary>
    public class TransactionProvider_Empty : ITransactionProvider, IDisposable
    {
        private bool InTransaction { get; set; }

        public bool Begin()
        {
            if (this.InTransaction) throw new Exception("不允许重复开始事务！");
            this.InTransaction = true;
            return true;
        }
        /// <summary>
        /// Commit and Rollback only check the state and leave the transaction open; only End clears
        /// it.
        /// </summary>
        public void Commit()
        {
            if (!this.InTransaction) throw new Exception("事务尚未开始！");
        }
        public void Rollback()
        {
            if (!this.InTransaction) throw new Exception("事务尚未开始！");
        }
        public void End()
        {
            if (!this.InTransaction) throw new Exception("事务尚未开始！");
            this.InTransaction = false;
        }

        /// <summary>
        /// Ends a transaction that is still open.
        /// </summary>
        public void Dispose()
        {
            if (this.InTransaction)
                this.End();
        }
    }
}
