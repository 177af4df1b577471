using System;
using System.Collections;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer;

namespace ILOG.Diagrammer.Windows.Forms
{
	/// <summary>
	/// Compares graph layout constraints by their priority.
	/// </summary>
	internal class ConstraintComparer : IComparer
	{		
		// constructor
		internal ConstraintComparer( ConstraintEditor editor )
		{
			_editor = editor;
		}

		// ==> IComparer                                                        <==

		#region IComparer Members
		public int  Compare(object x, object y)
		{
			// Both arguments must implement IGraphLayoutConstraint, or the cast throws
			// InvalidCastException; a null argument throws NullReferenceException when its
			// priority is read.
			float priorityOne = ((IGraphLayoutConstraint)x).Priority;
			float priorityTwo = ((IGraphLayoutConstraint)y).Priority;			
			
			// Lower priorities sort first. For example, priorities 2.5 and 1.0 return 1, so 1.0 is
			// placed before 2.5.
			if (priorityOne < priorityTwo)
				return -1;
			else if ( priorityOne > priorityTwo )
				return 1;

			// Equal priorities return 0. A NaN priority also returns 0 against any value, because
			// both comparisons above are false for NaN.
			return 0;
		}

		#endregion

		// ==> Private Fields                                                   <==

		private ConstraintEditor _editor = null;
	}
	
	
	/// <summary>
	/// Context used by the ConstraintEditor to edit the constraints of a
	/// hierarchical layout.
	/// </summary>
	internal class HierarchicalConstraintEditorContext : IConstraintEditorContext
	{
		// constructor
		internal HierarchicalConstraintEditorContext( HierarchicalLayout layout )
		{
			_layout = layout;
		}


		// ==> IConstraintEditorContext                                         <==

		#region IConstraintEditorContext Members

		/// <summary>
		/// Gets the Constraints defined in this context.
		/// </summary>
		public ICollection GetConstraints()
		{
			return _layout.Constraints;
		}

		/// <summary>
		/// Gets the types of Constraints defined by this context.
		/// </summary>
		public System.Type[]  GetConstraintTypes()
		{
			// A new array is built on each call, so a caller may change it without affecting later
			// calls. This list should match the types that AddConstraint can cast to
			// HierarchicalConstraint.
			return new Type[] { typeof(HierarchicalExtremityConstraint),
							typeof(HierarchicalGroupSpreadConstraint),
							typeof(HierarchicalLevelRangeConstraint),
							typeof(HierarchicalRelativeLevelConstraint),
							typeof(HierarchicalRelativePositionConstraint),
							typeof(HierarchicalSameLevelConstraint),
							typeof(HierarchicalSideBySideConstraint),
							typeof(HierarchicalSwimLaneConstraint)
						  };
		}
		
		/// <summary>
		/// Adds a Constraint to this context.
		/// </summary>
		/// <remarks>The Constraint must be of a type defined by
		/// GetConstraintTypes().</remarks>
		public void  AddConstraint(IGraphLayoutConstraint constraint)
		{
			// The cast throws InvalidCastException for a constraint that is not a
			// HierarchicalConstraint. In that case nothing is added.
			_layout.Constraints.Add((HierarchicalConstraint)constraint);
		}

		/// <summary>
		/// Removes a Constraint from this context.
		/// </summary>
		public void  RemoveConstraint(IGraphLayoutConstraint constraint)
		{
			// This cast throws for the same non-hierarchical types that AddConstraint rejects.
			_layout.Constraints.Remove((HierarchicalConstraint)constraint);
		}

		#endregion

		// ==> Private Fields                                                   <==

		private HierarchicalLayout _layout = null;
	}

	
	/// <summary>
	/// Context used by the ConstraintEditor to edit the constraints of a
	/// tree layout.
	/// </summary>
	internal class TreeConstraintEditorContext : IConstraintEditorContext
	{
		// constructor
		internal TreeConstraintEditorContext( TreeLayout layout )
		{
			_layout = layout;
		}

		
		// ==> IConstraintEditorContext                                         <==

		#region IConstraintEditorContext Members

		/// <summary>
		/// Gets the Constraints defined in this context.
		/// </summary>
		public ICollection GetConstraints()
		{
			return _layout.Constraints;
		}

		/// <summary>
		/// Gets the types of Constraints defined by this context.
		/// </summary>
		public System.Type[]  GetConstraintTypes()
		{
			// Only one type is offered, so the editor can create nothing but TreeConstraint
			// instances for a tree layout.
			return new Type[] { typeof(TreeConstraint) };
		}
		
		/// <summary>
		/// Adds a Constraint to this context.
		/// </summary>
		/// <remarks>The Constraint must be of a type defined by
		/// GetConstraintTypes().</remarks>
		public void  AddConstraint(IGraphLayoutConstraint constraint)
		{
			// Any constraint that is not a TreeConstraint makes this cast throw before the
			// collection is touched.
			_layout.Constraints.Add((TreeConstraint)constraint);
		}

		/// <summary>
		/// Removes a Constraint from this context.
		/// </summary>
		public void  RemoveConstraint(IGraphLayoutConstraint constraint)
		{
			_layout.Constraints.Remove((TreeConstraint)constraint);
		}

		#endregion

		// ==> Private Fields                                                   <==

		private TreeLayout _layout = null;
	}
}
