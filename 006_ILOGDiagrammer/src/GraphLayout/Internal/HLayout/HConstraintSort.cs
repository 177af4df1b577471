using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	internal sealed class HConstraintSort : ArrayStableSort {
		//
		// Constructor.
		//
		internal HConstraintSort() : base() {}

		//
		// Compare two constraints to find out if they are in order.
		// The constraints are in order if 'o1' has a priority not lower than 'o2'.
		//
		protected internal override bool Compare(Object o1, Object o2) {
			bool result;

			// Null constraints are never in order before anything, so they collect at the end.
			if (o1 == null) {
				result = false;
			}
			else if (o2 == null) {
				result = true;
			}
			else {
				// Higher priority sorts first; equal priorities count as in order, so ties keep
				// their input order.
				result = ( ((HierarchicalConstraint) o1).Priority >= ((HierarchicalConstraint) o2).Priority );
			}

			return result;
		}
	}
}
