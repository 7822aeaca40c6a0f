/*
 * Declares transaction begin, commit, rollback and end calls; Begin returns a bool, and the
 * provider is also IDisposable.
 */
using System;

namespace TorsaRen.Framework
{
    public interface ITransactionProvider : IDisposable
    {
        bool Begin();
        void Commit();
        void Rollback();
        void End();
    }
}
