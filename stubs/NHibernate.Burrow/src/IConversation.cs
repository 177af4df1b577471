// Stand-in for the outside library NHibernate.Burrow (not served by any registry): the
// conversation of a workspace, its session and transaction.
using System;

namespace NHibernate.Burrow
{
	public interface IConversation
	{
		/// <summary>Discards the conversation's changes: nothing is committed when the workspace closes.</summary>
		void GiveUp();
	}

	internal class Conversation : IConversation
	{
		internal readonly ISession Session;
		private bool givenUp;

		internal Conversation(ISession session)
		{
			Session = session;
			Session.BeginTransaction();
		}

		public void GiveUp()
		{
			givenUp = true;
			ITransaction tx = Session.GetCurrentTransaction();
			if (tx != null && tx.IsActive)
				tx.Rollback();
			Session.Clear();
		}

		internal void Close()
		{
			try
			{
				ITransaction tx = Session.GetCurrentTransaction();
				if (tx != null && tx.IsActive)
				{
					if (givenUp)
						tx.Rollback();
					else
						tx.Commit();
				}
			}
			finally
			{
				Session.Dispose();
			}
		}
	}
}
