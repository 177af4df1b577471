using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// ConstraintManager maintains a list ob all constraints added to an instance of HierarchicalLayout.
	/// It offers methods for adding and removing and validating constraints. 
	/// </summary>
	/// <seealso cref="HColumnAffinity">
	/// </seealso>
	/// <seealso cref="HColumnSeparation">
	/// </seealso>
	/// <seealso cref="HCrossingMinimizationConstraint">
	/// </seealso>
	/// <seealso cref="HSameColumn">
	/// </seealso>
	/// <seealso cref="HSameRow">
	/// </seealso>
	/// <seealso cref="HLayeringConstraint">
	/// </seealso>
	/// <seealso cref="HPositionConstraint">
	/// </seealso>
	/// <seealso cref="HVerticalOrdering">
	/// </seealso>
	/// <seealso cref="HHorizontalOrdering">
	/// </seealso>
	/// <seealso cref="HWideNode">
	/// </seealso>
	/// <seealso cref="HWeakPlacementConstraint">
	/// </seealso>
	/// <seealso cref="HierarchicalNodeGroup">
	/// </seealso>
	internal sealed class ConstraintManager
	{
		/// <summary>
		/// Groups and constraints are kept in singly linked lists threaded through their own next
		/// links. Each new item is put at the head.
		/// </summary>
		private const long serialVersionUID = 375937290235458L;
		private HierarchicalNodeGroup _firstGroup;
		private int _numberOfGroups;
		private HierarchicalConstraint _firstConstraint;
		private int _numberOfConstraints;
		/// <summary> Constructor of ConstraintManager
		/// 
		/// </summary>
		internal ConstraintManager()
		{
		}
		/// <summary>
		/// Registers every group and constraint on the model nodes it refers to. Tag 0 marks group
		/// membership, 1 the first subject and 2 the second subject. Subjects that are not model
		/// nodes are skipped.
		/// </summary>
		internal void PrepareWriting(HierarchicalLayout layout)
		{
			if (layout == null)
			{
				return ;
			}
			IGraphModel m = layout.GetGraphModel();
			IJavaStyleEnumerator e = GetGroups();
			while (e.HasMoreElements())
			{
				HierarchicalNodeGroup actGroup = (HierarchicalNodeGroup)e.NextElement();
				object node;
				IJavaStyleEnumerator ie = new JavaStyleEnumerator(actGroup.GetEnumerator());
				while (ie.HasMoreElements())
				{
					node = ie.NextElement();
					if (node != null)
					{
						if (m.IsNode(node))
						{
							layout.AddConstraintOrGroupToSubjectNode(node, 0, actGroup);
						}
					}
				}
			}
			e = GetConstraints();
			while (e.HasMoreElements())
			{
				HierarchicalConstraint actConstraint = (HierarchicalConstraint)(e.NextElement());
				object node = actConstraint.GetFirstSubject();
				if (node != null)
				{
					if (m.IsNode(node))
					{
						layout.AddConstraintOrGroupToSubjectNode(node, 1, actConstraint);
					}
				}
				node = actConstraint.GetSecondSubject();
				if (node != null)
				{
					if (m.IsNode(node))
					{
						layout.AddConstraintOrGroupToSubjectNode(node, 2, actConstraint);
					}
				}
			}
		}
		/// <summary> Return a duplicate of this constraint manager. The instances, stored in 
		/// this manager, are _not_ cloned.
		/// 
		/// </summary>
		internal ConstraintManager Copy()
		{
			ConstraintManager copyManager = new ConstraintManager();
			IJavaStyleEnumerator e = GetGroups();
			while (e.HasMoreElements())
			{
				// Groups are copied first so that GetRecentCopy can redirect constraint subjects
				// from the old groups to their new copies.
				copyManager.AddGroup(((HierarchicalNodeGroup)e.NextElement()).Copy());
			}
			e = GetConstraints();
			while (e.HasMoreElements())
			{
				HierarchicalConstraint constraint = ((HierarchicalConstraint)e.NextElement()).Copy();
				object obj = constraint.GetFirstSubject();
				if (obj is HierarchicalNodeGroup)
				{
					constraint.SetFirstSubject(((HierarchicalNodeGroup)obj).GetRecentCopy());
				}
				obj = constraint.GetSecondSubject();
				if (obj is HierarchicalNodeGroup)
				{
					constraint.SetSecondSubject(((HierarchicalNodeGroup)obj).GetRecentCopy());
				}
				copyManager.AddConstraint(constraint);
			}
			return copyManager;
		}
		/// <summary> Adds a node group</summary>
		internal void AddGroup(HierarchicalNodeGroup group)
		{
			if (group == null)
			{
				return ;
			}
			// A group belongs to at most one manager. It is moved here from its previous owner,
			// and adding it again to the same manager does nothing.
			if (group.GetOwner() == this)
			{
				return ;
			}
			if (group.GetOwner() != null)
			{
				group.GetOwner().RemoveGroup(group);
			}
			group.SetNext(_firstGroup);
			group.SetOwner(this);
			_firstGroup = group;
			_numberOfGroups++;
		}
		/// <summary> Removes a node group</summary>
		internal void RemoveGroup(HierarchicalNodeGroup group)
		{
			if (group == null)
			{
				return ;
			}
			if (group.GetOwner() != this)
			{
				return ;
			}
			if (_firstGroup == group)
			{
				RemoveNextGroup(null);
				return ;
			}
			HierarchicalNodeGroup prevGroup = _firstGroup;
			while (prevGroup != null && prevGroup.GetNext() != group)
			{
				prevGroup = prevGroup.GetNext();
			}
			if (prevGroup != null)
			{
				RemoveNextGroup(prevGroup);
			}
		}
		/// <summary> Removes the group following the group <em>prevGroup</em> from this manager.
		/// </summary>
		internal void RemoveNextGroup(HierarchicalNodeGroup prevGroup)
		{
			HierarchicalNodeGroup actGroup = null;
			if (prevGroup == null)
			{
				actGroup = _firstGroup;
			}
			else
			{
				actGroup = prevGroup.GetNext();
			}
			if (actGroup != null)
			{
				// A group owned by another manager is left in place, so the list and the count
				// stay consistent.
				if (actGroup.GetOwner() != this)
				{
					return ;
				}
				if (prevGroup == null)
				{
					_firstGroup = actGroup.GetNext();
				}
				else
				{
					prevGroup.SetNext(actGroup.GetNext());
				}
				actGroup.SetNext(null);
				actGroup.SetOwner(null);
				_numberOfGroups--;
			}
		}
		/// <summary>  Returns the actual number of groups</summary>
		internal int GetNumberOfGroups()
		{
			return _numberOfGroups;
		}
		/// <summary>Provides an enumeration of all groups.</summary>
		internal IJavaStyleEnumerator GetGroups()
		{
			return new GroupEnumerator(this);
		}
		/// <summary>Removes all groups which are currently empty</summary>
		internal void ValidateGroups(IGraphModel model)
		{
			IJavaStyleEnumerator e = GetGroups();
			HierarchicalNodeGroup prevGroup = null;
			while (e.HasMoreElements())
			{
				HierarchicalNodeGroup actGroup = (HierarchicalNodeGroup)e.NextElement();
				if (!actGroup.Validate(model))
				{
					RemoveNextGroup(prevGroup);
				}
				else
				{
					prevGroup = actGroup;
				}
			}
		}
		/// <summary> Adds to constraint to this constraint manager.
		/// </summary>
		/// <param name="constraint">- the constraint to be added.
		/// </param>
		internal void AddConstraint(HierarchicalConstraint constraint)
		{
			if (constraint == null)
			{
				return ;
			}
			constraint.SetNext(_firstConstraint);
			_firstConstraint = constraint;
			_numberOfConstraints++;
			// ActAfterAdd runs after the constraint is linked, so it already sees the constraint
			// as part of this manager.
			constraint.ActAfterAdd(this);
		}
		/// <summary> Removes the specified constraint from this manager.
		/// </summary>
		internal void RemoveConstraint(HierarchicalConstraint constraint)
		{
			if (constraint == null)
			{
				return ;
			}
			if (_firstConstraint == constraint)
			{
				RemoveNextConstraint(null);
				return ;
			}
			HierarchicalConstraint prevConstraint = _firstConstraint;
			while (prevConstraint != null && prevConstraint.GetNext() != constraint)
			{
				prevConstraint = prevConstraint.GetNext();
			}
			if (prevConstraint != null)
			{
				RemoveNextConstraint(prevConstraint);
			}
		}
		/// <summary> Removes the constraint following the constraint <em>prevConstraint</em> from this manager.
		/// </summary>
		internal void RemoveNextConstraint(HierarchicalConstraint prevConstraint)
		{
			HierarchicalConstraint actConstraint = null;
			if (prevConstraint == null)
			{
				actConstraint = _firstConstraint;
			}
			else
			{
				actConstraint = prevConstraint.GetNext();
			}
			if (actConstraint != null)
			{
				if (prevConstraint == null)
				{
					_firstConstraint = actConstraint.GetNext();
				}
				else
				{
					prevConstraint.SetNext(actConstraint.GetNext());
				}
				actConstraint.SetNext(null);
				_numberOfConstraints--;
			}
		}
		/// <summary>  Returns the actual number of constraints</summary>
		/// <returns> the actual number of constraints
		/// </returns>
		internal int GetNumberOfConstraints()
		{
			return _numberOfConstraints;
		}
		/// <summary>Provides an enumeration of all constraints.</summary>
		/// <returns> enumeration of all constraints
		/// </returns>
		internal IJavaStyleEnumerator GetConstraints()
		{
			return new ConstraintEnumerator(this);
		}
		/// <summary> Throws away invalid constraints</summary>
		internal void ValidateConstraints(IGraphModel model)
		{
			IJavaStyleEnumerator e = GetConstraints();
			HierarchicalConstraint prevConstraint = null;
			while (e.HasMoreElements())
			{
				HierarchicalConstraint actConstraint = (HierarchicalConstraint)(e.NextElement());
				if (!actConstraint.Validate(model))
				{
					RemoveNextConstraint(prevConstraint);
				}
				else
				{
					prevConstraint = actConstraint;
				}
			}
		}
		internal void BeforeLayout(HGraph graph)
		{
			// Groups are prepared before the constraints are checked, since constraints may have
			// groups as subjects.
			IJavaStyleEnumerator groupEnum = GetGroups();
			while (groupEnum.HasMoreElements())
			{
				((HierarchicalNodeGroup)groupEnum.NextElement()).BeforeLayout(graph);
			}
			IJavaStyleEnumerator constraintEnum = GetConstraints();
			while (constraintEnum.HasMoreElements())
			{
				((HierarchicalConstraint)constraintEnum.NextElement()).ValidateForLayout(graph);
			}
		}
		internal void AfterLayout(HGraph graph)
		{
			IJavaStyleEnumerator groupEnum = GetGroups();
			while (groupEnum.HasMoreElements())
			{
				((HierarchicalNodeGroup)groupEnum.NextElement()).AfterLayout(graph);
			}
		}
		private class GroupEnumerator : IJavaStyleEnumerator
		{
			private ConstraintManager __outerThis;
			internal HierarchicalNodeGroup actGroup;
			internal GroupEnumerator(ConstraintManager input__outerThis)
			{
				__outerThis = input__outerThis;
				actGroup = __outerThis._firstGroup;
			}
			public bool HasMoreElements()
			{
				return !(actGroup == null);
			}
			/// <summary>
			/// Throws once the list is exhausted. Callers check HasMoreElements first.
			/// </summary>
			public object NextElement()
			{
				if (actGroup == null)
				{
					throw new Exception("no more groups");
				}
				HierarchicalNodeGroup ret = actGroup;
				actGroup = ret.GetNext();
				return ret;
			}
		}
		private class ConstraintEnumerator : IJavaStyleEnumerator
		{
			private ConstraintManager __outerThis;
			internal HierarchicalConstraint actConstraint;
			internal ConstraintEnumerator(ConstraintManager input__outerThis)
			{
				__outerThis = input__outerThis;
				actConstraint = __outerThis._firstConstraint;
			}
			public bool HasMoreElements()
			{
				return !(actConstraint == null);
			}
			public object NextElement()
			{
				if (actConstraint == null)
				{
					throw new Exception("no more constraints");
				}
				HierarchicalConstraint ret = actConstraint;
				actConstraint = ret.GetNext();
				return ret;
			}
		}
	}
}
