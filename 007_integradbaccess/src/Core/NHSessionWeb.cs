using System;
using System.Web;
using NHibernate;
using NHibernate.Burrow;
namespace IntegraDBAccess.Core
{
    /// <summary>
    /// Gestiona el espacio de trabajo de NHibernate Burrow.
    /// </summary>
    public class NHSessionWeb : IDisposable
    {
        /// <summary>
        /// A single static Burrow instance is shared by every NHSessionWeb and by the static
        /// helpers below.
        /// </summary>
        private static BurrowFramework burrow = new BurrowFramework();

        /// <summary>
        /// Instances not yet disposed on this thread, whose workspace Burrow keeps per thread.
        /// </summary>
        [ThreadStatic]
        private static int openInstances;

        private bool disposed;

        /// <summary>
        /// Opens the workspace only if it is not ready yet, so nesting instances does not
        /// initialise it twice.
        /// </summary>
        public NHSessionWeb()
        {
            if (!burrow.WorkSpaceIsReady)
            {
                burrow.InitWorkSpace();
            }
            openInstances++;

        }

        /// <summary>
        /// Only the outermost instance closes the workspace (whoever opened it), so a nested
        /// instance leaves it open for the code around it.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            openInstances--;
            if (openInstances == 0 && burrow.WorkSpaceIsReady)
            {
                burrow.CloseWorkSpace();
            }

        }

        /// <summary>
        /// Abandons the current conversation's changes, then reopens the workspace, so cached
        /// entities are discarded.
        /// </summary>
        public static void ClearSession()
        {
            burrow.CurrentConversation.GiveUp();

            burrow.CloseWorkSpace();
            burrow.InitWorkSpace();
        }


        public static void Refresh(object objectToRefresh)
        {
            burrow.GetSession().Refresh(objectToRefresh);
        }

        /// <summary>
        /// FlushSession
        /// </summary>
        public static void FlushSession()
        {
            if (burrow.GetSession().Transaction.IsActive)
            {
                burrow.GetSession().Transaction.Commit();

                //Pongo la transacción activa otra vez.
                burrow.GetSession().Transaction.Begin();

            }
        }
    }

}
