/*
 * Carries one change notification from a graph model: the model, an action value treated as a set
 * of bits, and the affected node or link. The three Is methods test bits of that action, and
 * IsUpdating gives EndUpdate precedence over Updating.
 */
using System;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout
{
	public class GraphModelContentsChangedEventArgs : EventArgs
	{
		private IGraphModel _model;
		private GraphModelContentsChangedEventAction _action;
		private Object _nodeOrLink;

		public GraphModelContentsChangedEventArgs(IGraphModel model, GraphModelContentsChangedEventAction action, Object nodeOrLink)
		{
			_model = model;
			_action = action;
			_nodeOrLink = nodeOrLink;
		}

		public IGraphModel Model
		{
			get { return _model; }
		}

		public GraphModelContentsChangedEventAction Action
		{
			get { return _action; }
		}

		public Object NodeOrLink
		{
			get { return _nodeOrLink; }
		}

		/// <summary>
		/// Returns false whenever the EndUpdate bit is set, even if Updating is also set, so the
		/// closing event of a batch is not reported as still updating.
		/// </summary>
		public bool IsUpdating()
		{
			if(IsEndUpdate())
				return false;

			if((_action & GraphModelContentsChangedEventAction.Updating) != 0)
				return true;
			else
				return false;
		}

		public bool IsBeginUpdate()
		{
			return ((_action & GraphModelContentsChangedEventAction.BeginUpdate) != 0);
		}

		public bool IsEndUpdate()
		{
			return ((_action & GraphModelContentsChangedEventAction.EndUpdate) != 0);
		}

	}
}
