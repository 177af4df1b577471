using System;
using System.Runtime.CompilerServices;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Burrow;

namespace IntegraDBAccess.Core
{
    /// <summary>
    /// Wraps the Burrow workspace so that a using block opens it and closes it.
    /// </summary>
    public class NHSession : IDisposable
    {

        /// <summary>
        /// Static, so every instance and the static FlushSession share one Burrow framework object.
        /// </summary>
        static BurrowFramework burrow = new BurrowFramework();

        /// <summary>
        /// Instances not yet disposed on this thread, whose workspace Burrow keeps per thread.
        /// </summary>
        [ThreadStatic]
        private static int openInstances;

        private bool disposed;

        /// <summary>
        /// Initialises the workspace only when it is not ready yet, so nested instances do not
        /// initialise it twice.
        /// </summary>
        public NHSession()
        {
            if (!burrow.WorkSpaceIsReady)
                burrow.InitWorkSpace();
            openInstances++;
        }

        /// <summary>
        /// Only the outermost instance closes the workspace (whoever opened it), so a nested
        /// instance leaves it open for the code around it.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            openInstances--;
            if (openInstances == 0 && burrow.WorkSpaceIsReady)
                burrow.CloseWorkSpace();
        }

        public void ClearSession()
        {
            burrow.CurrentConversation.GiveUp();
        }

        /// <summary>
        /// Commits the current transaction and starts a new one, so callers keep an open
        /// transaction afterwards. Does nothing when no transaction is active.
        /// </summary>
        public static void FlushSession()
        {
            if (burrow.GetSession().Transaction.IsActive)
            {
                burrow.GetSession().Transaction.Commit();
                burrow.GetSession().Transaction.Begin();
            }
        }


    }
}
