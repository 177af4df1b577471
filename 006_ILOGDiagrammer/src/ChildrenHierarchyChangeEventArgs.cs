/*
 * Carries the data of two container events. ChildrenHierarchyChangeEventArgs reports which
 * container changed its children, the kind of change and the children involved.
 * QueryCollapsedAnchorEventArgs poses a question to handlers: given an original anchor, a handler
 * answers by setting ContainerAnchor. Both are built only inside the assembly, and every value is
 * fixed at construction except ContainerAnchor.
 */
using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer
{
	/// <summary>
	/// Contains arguments for the <see cref="GraphicContainer.ChildrenHierarchyChange"/>
	/// event.
	/// </summary>
	public class ChildrenHierarchyChangeEventArgs : EventArgs
	{
		private ChildrenHierarchyChangeAction _action;
		private GraphicContainer _parent;

		/// <summary>
		/// The collection reference is stored as given, not copied here, so Children yields
		/// whatever the passed enumerable yields when it is read.
		/// </summary>
		private IEnumerable<GraphicObject> _children;

		internal ChildrenHierarchyChangeEventArgs(GraphicContainer parent, ChildrenHierarchyChangeAction action, IEnumerable<GraphicObject> children)
		{
			this._parent = parent;
			this._action = action;
			this._children = children;
		}

		/// <summary>
		/// Gets the container that fires the event.
		/// </summary>
		public GraphicContainer Parent
		{
			get 
			{
				return _parent;
			}
		}

		/// <summary>
		/// Gets the <see cref="ChildrenHierarchyChangeAction"/> value corresponding to the event.
		/// </summary>
		public ChildrenHierarchyChangeAction Action
		{
			get 
			{
				return _action;
			}
		}

		/// <summary>
		/// The collection of children concerned by the change.
		/// </summary>
		public IEnumerable<GraphicObject> Children 
		{
			get 
			{
				return _children;
			}
		}
	}

	/// <summary>
	/// <para>
	/// A query to find a container anchor for a collapsed anchor member
	/// </para>
	/// </summary>
	public class QueryCollapsedAnchorEventArgs : EventArgs
	{
		private Anchor _originalAnchor;
		/// <summary>
		/// Starts null and stays null unless a handler sets it, so code reading the answer must
		/// allow for no container anchor being supplied.
		/// </summary>
		private Anchor _containerAnchor;

		internal QueryCollapsedAnchorEventArgs(Anchor originalAnchor)
		{
			this._originalAnchor = originalAnchor;
		}

		/// <summary>
		/// Gets the original Anchor that has been collapsed in a container.
		/// </summary>
		public Anchor OriginalAnchor
		{
			get
			{
				return _originalAnchor;
			}
		}

		/// <summary>
		/// Gets or sets the anchor of the container who has one of its description collapsing the original anchor.
		/// </summary>
		public Anchor ContainerAnchor
		{
			get 
			{
				return _containerAnchor;
			}
			set
			{
				_containerAnchor = value;
			}
		}
	}
}
