/*
 * Counts edge crossings between two adjacent levels of a hierarchical layout. Run collects the
 * segments leaving the upper level, sorts them by their from position and threads them into a
 * linked list in that order. It then re-sorts the same array by to position and, taking each
 * segment in that order, counts the cells still ahead of it in the list and unlinks it. Each such
 * cell starts before the segment but ends after it, so the counts add up to the number of
 * crossings. Callers go through GetNumberOfCrossings, which runs Init before Run.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	internal sealed class CalcCrossings:HLevelAlgorithm {
		//
		// The number of crossings found by this algorithm
		//
		internal int _numCrossings;
		//
		// _segmentList is a list of Segments, to keep track of the processed
		// Segments. It is a linked list: the head is the first cell,
		// and each cell has a link to the following Segment.
		//
		internal  ListCell	_segmentList;
		/// <summary>
		/// Both sorters are created once and reused on every run of this object.
		/// </summary>
		internal OutSegmentSort	_outSegmentSort = new OutSegmentSort();
		internal InSegmentSort _inSegmentSort = new InSegmentSort();
		//
		// Constructor.
		//
		internal CalcCrossings() {
		}
		
		//
		// Initialize this object to calculate the number of crosings between
		// 'upperLevel' and 'lowerlevel'.
		//
		protected internal override void Init(HLevel upperLevel, HLevel lowerLevel) {
			base.Init(upperLevel,lowerLevel);
			// Drops any list left from a previous pair of levels.
			_segmentList = null;
		}

		//
		// Clean all caches.
		//
                internal override void Clean() {
			base.Clean();
			_segmentList = null;
		}

		//
		// Run this algorithm.
		//
		public override void  Run() {
                        // Both levels are updated before the sorts read the segments' cross
                        // positions.
                        GetUpperLevel().UpdateInfo();
			GetLowerLevel().UpdateInfo();
			
			// The first pass only counts, so the array can be sized exactly; the iterator is
			// fetched again to fill it.
			int count = 0;

			HSegmentIterator i = GetUpperLevel().GetSegmentsFrom();
			while (i.HasNext()) {
				i.Next();
				count++;
			}

			// With no outgoing segments there are no crossings, and no list is built.
			if (count == 0) {
				_numCrossings = 0;
				return;
			}

			HSegment[] array = new HSegment[count];

			count = 0;

			i = GetUpperLevel().GetSegmentsFrom();
			while (i.HasNext()) {
				array[count++] = i.Next();
			}

			// The order matters: the list must be built from the from-order array before the same
			// array is sorted again in place by to order.
			_outSegmentSort.Sort(array);
			MakeSegmentList(array);
			
			_inSegmentSort.Sort(array);
			CountCrossings(array);
		}

		//
		// External interface.
		//
		public int GetNumberOfCrossings(HLevel upperLevel, HLevel lowerLevel) {
			Init(upperLevel,lowerLevel);
			Run();
			return _numCrossings;
		}

		//
		// Private functions.
		//
		private void CountCrossings(HSegment[] segments) {
			_numCrossings = 0;

			for (int i = 0; i < segments.Length; i++) {
				_numCrossings += GetCrossingsAndRemove(segments[i]);
			}
		}

		private void MakeSegmentList(HSegment[] segments) {
			if (segments.Length == 0) {
				_segmentList = null;
				return;
			}

			ListCell lastcell = _segmentList = new ListCell();

			lastcell.segment = segments[0];
			for (int i = 1; i < segments.Length; i++) {
				lastcell.next = new ListCell();
				lastcell = lastcell.next;
				lastcell.segment = segments[i];
			}
		}

		private int GetCrossingsAndRemove(HSegment segment) {
			ListCell pre = null;
			ListCell aux = _segmentList;

			int count = 0;

			// The search always ends because each segment of the array was put in the list by
			// MakeSegmentList and is removed only once. Example: from order A, B, C and to order
			// B, C, A; removing B counts 1 (A), removing C counts 1 (A), removing A counts 0,
			// giving 2 crossings.
			while (aux.segment != segment) {
				pre = aux;
				aux = aux.next;
				count++;
			}
			if (pre != null) {
				pre.next = aux.next;
			}
			else {
				_segmentList = aux.next;
			}

			return count;
		}
		
		internal sealed class ListCell {
			internal HSegment segment;
			internal ListCell next;
		}
		
		internal sealed class OutSegmentSort : ArrayStableSort {
			/// <summary>
			/// Returns true when o1 may stay before o2; equal from positions are settled by to
			/// position, and fully equal pairs count as in order.
			/// </summary>
			protected internal override bool Compare(System.Object o1, System.Object o2) {
				HSegment s  = (HSegment) o1;
				HSegment s1 = (HSegment) o2;
				
				double crossFrom  = s.GetCrossRedFromPosition();
				double crossFrom1 = s1.GetCrossRedFromPosition();
				
				if (crossFrom < crossFrom1)
					return true;
				else if (crossFrom > crossFrom1)
					return false;
				else
					return (s.GetCrossRedToPosition() <= s1.GetCrossRedToPosition());
			}
		}
		
		internal sealed class InSegmentSort : ArrayStableSort {
			protected internal override bool Compare(System.Object o1, System.Object o2) {
				HSegment s  = (HSegment) o1;
				HSegment s1 = (HSegment) o2;
				
				double crossTo  = s.GetCrossRedToPosition();
				double crossTo1 = s1.GetCrossRedToPosition();
				
				if (crossTo < crossTo1)
					return true;
				else if (crossTo > crossTo1)
					return false;
				else
					return (s.GetCrossRedFromPosition() <= s1.GetCrossRedFromPosition());
			}
		}
	}
}
