// Stand-in for the outside library NHibernate.Burrow (not served by any registry): only the
// members this project calls, built on NHibernate. One workspace per thread holds one session
// and one transaction, committed when the workspace closes.
using System;

namespace NHibernate.Burrow
{
	public class BurrowFramework
	{
		[ThreadStatic]
		private static Conversation current;

		public bool WorkSpaceIsReady
		{
			get { return current != null; }
		}

		public IConversation CurrentConversation
		{
			get { return current; }
		}

		public IFrameworkEnvironment BurrowEnvironment
		{
			get { return FrameworkEnvironment.Instance; }
		}

		public void InitWorkSpace()
		{
			if (current != null)
				throw new InvalidOperationException("The workspace is already initialized.");
			current = new Conversation(FrameworkEnvironment.Instance.GetSessionFactory().OpenSession());
		}

		public void CloseWorkSpace()
		{
			if (current == null)
				throw new InvalidOperationException("There is no workspace to close.");
			Conversation conversation = current;
			current = null;
			conversation.Close();
		}

		public ISession GetSession()
		{
			if (current == null)
				throw new InvalidOperationException("There is no workspace: call InitWorkSpace() first.");
			return current.Session;
		}
	}
}
