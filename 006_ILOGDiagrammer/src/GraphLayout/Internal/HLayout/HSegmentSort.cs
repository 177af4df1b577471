using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	internal sealed class HSegmentSort : ArrayStableSort {
		//
		// Constructor.
		//
		internal HSegmentSort() : base() {}

		//
		// Compare two segments to find out if they are in order.
		// The segments are inOrder if 's' is "to the left of" 't'.
		//
		protected internal override bool Compare(Object o1, Object o2) {
			bool result;

			// A null first element is never in order before anything, so nulls sort after every
			// segment.
			if (o1 == null) {
				result = false;
			}
			else if (o2 == null) {
				result = true;
			}
			else {
				// Equal sort values count as in order, so ties keep their input order.
				result = ( ((HSegment) o1).GetSortValue() <= ((HSegment) o2).GetSortValue() );
			}

			return result;
		}
	}
}
