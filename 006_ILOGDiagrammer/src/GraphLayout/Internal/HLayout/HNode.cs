namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using GraphObject = System.Object;
	using InternalRect = ILOG.Diagrammer.GraphLayout.Internal.InternalRect;
	
	/// <summary> Stores a node of the hierarchical graph. There are two kinds of nodes,
	/// real nodes corresponding to the nodes of the input graph and dummy nodes
	/// corresponding to input links.
	/// </summary>
	internal sealed class HNode:HGraphMember
	{
		// pointer to the first segment that starts in this node
		private HSegment _firstFromSegment;
		
		// pointer to the first segment that ends in this node
		private HSegment _firstToSegment;
		
		// number of links that start in this node
		private int _outdegree;
		
		// number of links that end in this node
		private int _indegree;
		
		// the upper left corner of the node box
		private float[] _coord;
		
		// the size of the node box
		private float[] _size;
		
		// the offset of the element box arounds the node to the node box
		private float[] _realBounds;
		
		// the center in the level flow direction before the node was moved
		private float _oldCoordInLevelFlow;
		
		// the size in the edge flow direction before the node was moved
		private float _oldSizeInEdgeFlow;
		
		// true if the node is marked for incremental layout
		private bool _markedForIncremental;
		
		// false if the node can be moved freely in the given direction
		private bool[] _fixedForIncremental;
		private int _specLevelNumber;
		private int _specPositionInLevel;
		
		// hold swim lane for this node
		private HSwimLane _swimLane;
		
		// holds the ports of the real node
		private HPortCache _portCache;
		
		// the level of this node
		private int _levelNumber;
		
		// the position in the level
		private int _positionInLevel;
		
		// General usage variables
		private float _generalFloatValue;
		private int _generalIntValue;


		internal HNode()
		{
			Init();
		}
		
		/// <summary> Initializes/Reinitializes the graph object.</summary>
		private void  Init()
		{
			_firstFromSegment = null;
			_firstToSegment = null;
			_outdegree = 0;
			_indegree = 0;
			
			_coord = new float[2];
			_coord[0] = 0.0f;
			_coord[1] = 0.0f;
			_size = new float[2];
			_size[0] = 0.0f;
			_size[1] = 0.0f;
			_realBounds = null;
			// -1 means not specified or not yet assigned, for the level number and position values
			// alike.
			_specLevelNumber = - 1;
			_specPositionInLevel = - 1;
			
			_levelNumber = - 1;
			_positionInLevel = - 1;
			// MaxValue here is the marker for no old position, tested by the move vector methods
			// and by Mirror.
			_oldCoordInLevelFlow = System.Single.MaxValue;
			_oldSizeInEdgeFlow = 0.0f;
			_markedForIncremental = false;
			_fixedForIncremental = new bool[2];
			_fixedForIncremental[0] = false;
			_fixedForIncremental[1] = false;
			
			_portCache = null;
			_swimLane = null;
		}
		
		
		/// <summary>Service method called after addition to the graph in order to
		/// notify the graph object of this event.
		/// </summary>
		internal void  ActAfterAddToGraph()
		{
			// Only real nodes get a port cache. Every port method below returns early or gives 0
			// when the cache is null, which makes them do nothing on dummy nodes.
			if (!IsDummyNode())
			{
				// real node
				_portCache = new HPortCache();
			}
			else
			{
				// dummy node for overlapping link
				_portCache = null;
			}
		}
		
		/// <summary>Service method called before removal from the graph in order to
		/// notify the graph object of this event.
		/// </summary>
		internal void  ActBeforeRemoveFromGraph()
		{
			HSegment[] array;
			int i;
			
			if (!IsDummyNode())
			{
				// real node
				HGraph graph = GetOwnerGraph();
				
				// save the segments in an array, as they may be removed by the bypass link
				array = GetSegmentsFromArray();
				HSegment[] arrayTo = GetSegmentsToArray();
				
				// The heads are cleared first so that removing a link does not search lists that
				// are being torn down. The degree counters are still decremented by those
				// removals.
				_firstFromSegment = null;
				_firstToSegment = null;
				
				HLink link;
				for (i = 0; i < array.Length; i++)
				{
					link = array[i].GetOwnerLink();
					// Only links still owned by this graph are removed. A bypass link removed by
					// an earlier iteration no longer reports this graph and is skipped.
					if (link != null)
						if (link.GetOwnerGraph() == graph)
							graph.RemoveLink(link);
				}
				
				// delete associated bypass links also
				for (i = 0; i < arrayTo.Length; i++)
				{
					link = arrayTo[i].GetOwnerLink();
					if (link != null)
						if (link.GetOwnerGraph() == graph)
							graph.RemoveLink(link);
				}
			}
			
			// The node is removed from its level after its links are gone. A node with no level
			// number has no level and is skipped.
			if ((GetLevel() != null))
				GetLevel().Remove(this);
		}
		
		/// <summary>Links the specified segment as outgoing segment after the passed location
		/// segment. If the location segment is null then the specified segment will
		/// become the first outgoing segment.
		/// </summary>
		internal void  FromAdd(HSegment segment, HSegment location)
		{
			// Insertion order matters: barycenter and median code read segments in list order, and
			// the list can be reordered later by the sort methods.
			if (location == null)
			{
				segment.SetNextFrom(_firstFromSegment);
				_firstFromSegment = segment;
			}
			else
			{
				segment.SetNextFrom(location.GetNextFrom());
				location.SetNextFrom(segment);
			}
			// The degree is the array size for GetSegmentsFromArray, so it must stay equal to the
			// list length or that array gets null entries or overflows.
			_outdegree++;
			
			if (_portCache != null)
            {
				_portCache.InvalidateFrom();
			}
		}
		
		/// <summary>Links the specified segment as incoming segment after the passed
		/// location segment. If the location segment is null then the specified segment
		/// will become the first incoming segment.
		/// </summary>
		internal void  ToAdd(HSegment segment, HSegment location)
		{
			if (location == null)
			{
				segment.SetNextTo(_firstToSegment);
				_firstToSegment = segment;
			}
			else
			{
				segment.SetNextTo(location.GetNextTo());
				location.SetNextTo(segment);
			}
			_indegree++;
			
			if (_portCache != null)
				_portCache.InvalidateTo();
		}
		
		/// <summary>Unlinks the specified segment from the outgoing segments.  Returns the
		/// previous outgoing segment if these were more than one.
		/// </summary>
		internal HSegment FromRemove(HSegment segment)
		{
			HSegment previousSegment = null;
			
			if (_firstFromSegment == segment)
			{
				_firstFromSegment = segment.GetNextFrom();
			}
			else if ((_firstFromSegment != null))
			{
				previousSegment = _firstFromSegment;
				HSegment tmpSegment = previousSegment.GetNextFrom();
				while ((tmpSegment != null) && (tmpSegment != segment))
				{
					previousSegment = tmpSegment;
					tmpSegment = tmpSegment.GetNextFrom();
				}
				
				if (tmpSegment == segment)
				{
					previousSegment.SetNextFrom(segment.GetNextFrom());
				}
				else
				{
					previousSegment = null;
				}
			}
			else
			{
				previousSegment = null;
			}
			// The out-degree drops even when the segment was not found in the list. Removing a
			// segment this node does not hold makes the count drift below the real list length.
			_outdegree--;
			
			if (_portCache != null)
            {
				_portCache.InvalidateFrom();
			}
			
			return previousSegment;
		}
		
		/// <summary>Unlinks the specified segment from the incoming segments.  Returns the
		/// previous incoming segment if these were more than one.
		/// </summary>
		internal HSegment ToRemove(HSegment segment)
		{
			HSegment previousSegment = null;
			
			if (_firstToSegment == segment)
			{
				_firstToSegment = segment.GetNextTo();
			}
			else if ((_firstToSegment != null))
			{
				previousSegment = _firstToSegment;
				HSegment tmpSegment = previousSegment.GetNextTo();
				while ((tmpSegment != null) && (tmpSegment != segment))
				{
					previousSegment = tmpSegment;
					tmpSegment = tmpSegment.GetNextTo();
				}
				
				if (tmpSegment == segment)
				{
					previousSegment.SetNextTo(segment.GetNextTo());
				}
				else
				{
					previousSegment = null;
				}
			}
			else
			{
				previousSegment = null;
			}
			// As in FromRemove, the in-degree drops even when the segment was not found.
			_indegree--;
			
			if (_portCache != null)
				_portCache.InvalidateTo();
			
			return previousSegment;
		}
		
		/// <summary>Unlinks the specified segment from the incoming or outgoing segments.
		/// </summary>
		internal void  Remove(HSegment segment)
		{
			// Both checks run, so a self loop segment is unlinked from both lists.
			if (segment.GetFrom() == this)
			{
				FromRemove(segment);
			}
			
			if (segment.GetTo() == this)
			{
				ToRemove(segment);
			}
		}
		
		/// <summary>Tests whether the specified segment is contained in the list of starting
		/// segments.
		/// </summary>
		internal bool ContainsFromSegment(HSegment segment)
		{
			return ((segment != null) && segment.IsContainedInFromSegments(_firstFromSegment));
		}
		
		/// <summary>Tests whether the specified segment is contained in the list of ending
		/// segments.
		/// </summary>
		internal bool ContainsToSegment(HSegment segment)
		{
			return ((segment != null) && segment.IsContainedInToSegments(_firstToSegment));
		}
		
		/// <summary>Provides access to the outgoing segments of this node.</summary>
		/// <returns> segment iterator enabling non-destructive iteration over the outgoing
		/// segments of this node.
		/// </returns>
		internal HSegmentIterator GetSegmentsFrom()
		{
			return new AnonClass_1(this);
		}
		private class AnonClass_1 : HSegmentIterator
		{
			public AnonClass_1(HNode input__outerThis)
			{
				__outerThis = input__outerThis;
				_next = __outerThis._firstFromSegment;
			}
			private HNode __outerThis;
			internal HSegment _next;
			public bool HasNext()
			{
				return _next != null;
			}
			public HSegment Next()
			{
				HSegment result = _next;
				_next = _next.GetNextFrom();
				return result;
			}
		}
		
		/// <summary>Provides access to the outgoing segments of this node in reverse order.</summary>
		/// <returns> segment iterator enabling non-destructive iteration over the outgoing
		/// segments of this node.
		/// </returns>
		internal HSegmentIterator GetSegmentsFromInReverseOrder()
		{
			return new AnonClass_2(this);
		}
		private class AnonClass_2 : HSegmentIterator
		{
			public AnonClass_2(HNode input__outerThis)
			{
				__outerThis = input__outerThis;
				// Reverse iterators work on a snapshot array; later list changes do not affect an
				// iteration already under way.
				_array = __outerThis.GetSegmentsFromArray();
				_count = _array.Length - 1;
			}
			private HNode __outerThis;
			internal HSegment[] _array;
			internal int _count;
			public bool HasNext()
			{
				return _count >= 0;
			}
			public HSegment Next()
			{
				return _array[_count--];
			}
		}
		
		/// <summary>Provides access to the incoming segments of this node.</summary>
		/// <returns> segment iterator enabling non-destructive iteration over the incoming
		/// segments of this node.
		/// </returns>
		internal HSegmentIterator GetSegmentsTo()
		{
			return new AnonClass_3(this);
		}
		private class AnonClass_3 : HSegmentIterator
		{
			public AnonClass_3(HNode input__outerThis)
			{
				__outerThis = input__outerThis;
				_next = __outerThis._firstToSegment;
			}
			private HNode __outerThis;
			internal HSegment _next;
			public bool HasNext()
			{
				return _next != null;
			}
			public HSegment Next()
			{
				HSegment result = _next;
				_next = _next.GetNextTo();
				return result;
			}
		}
		
		/// <summary>Provides access to the incoming segments of this node in reverse order.</summary>
		/// <returns> segment iterator enabling non-destructive iteration over the incoming
		/// segments of this node.
		/// </returns>
		internal HSegmentIterator GetSegmentsToInReverseOrder()
		{
			return new AnonClass_4(this);
		}
		private class AnonClass_4 : HSegmentIterator
		{
			public AnonClass_4(HNode input__outerThis)
			{
				__outerThis = input__outerThis;
				_array = __outerThis.GetSegmentsToArray();
				_count = _array.Length - 1;
			}
			private HNode __outerThis;
			internal HSegment[] _array;
			internal int _count;
			public bool HasNext()
			{
				return _count >= 0;
			}
			public HSegment Next()
			{
				return _array[_count--];
			}
		}
		
		/// <summary>Provides access to the incoming and outgoing segments of this node.</summary>
		/// <returns> segment iterator enabling non-destructive iteration over all segments
		/// connected to this node
		/// </returns>
		internal HSegmentIterator GetSegments()
		{
			return new AnonClass_5(this);
		}
		private class AnonClass_5 : HSegmentIterator
		{
			public AnonClass_5(HNode input__outerThis)
			{
				__outerThis = input__outerThis;
				_nextFrom = __outerThis._firstFromSegment;
				_nextTo = __outerThis._firstToSegment;
			}
			private HNode __outerThis;
			internal HSegment _nextFrom;
			internal HSegment _nextTo;
			public bool HasNext()
			{
				return _nextFrom != null || _nextTo != null;
			}
			public HSegment Next()
			{
				// All outgoing segments come first, then all incoming ones. A self loop is
				// returned twice, once from each list.
				if (_nextFrom != null)
				{
					HSegment result = _nextFrom;
					_nextFrom = _nextFrom.GetNextFrom();
					return result;
				}
				else
				{
					HSegment result = _nextTo;
					_nextTo = _nextTo.GetNextTo();
					return result;
				}
			}
		}
		
		/// <summary>Returns the outgoing segments as an Array.</summary>
		private HSegment[] GetSegmentsFromArray()
		{
			HSegment[] result = new HSegment[GetSegmentsFromCount()];
			HSegmentIterator it = GetSegmentsFrom();
			int pos = 0;
			while (it.HasNext())
			{
				result[pos++] = it.Next();
			}
			return result;
		}
		
		/// <summary>Returns the incoming segments as an Array.</summary>
		private HSegment[] GetSegmentsToArray()
		{
			HSegment[] result = new HSegment[GetSegmentsToCount()];
			HSegmentIterator it = GetSegmentsTo();
			int pos = 0;
			while (it.HasNext())
			{
				result[pos++] = it.Next();
			}
			return result;
		}
		
		/// <summary>Sets outgoing segments in order as in the passed array.</summary>
		private void  SetSegmentsFrom(HSegment[] array)
		{
			_outdegree = array.Length;
			if (_outdegree > 0)
			{
				_firstFromSegment = array[0];
				// The tail is cut before relinking so no stale next pointer from before the sort
				// survives. The loop then chains the array in order.
				array[_outdegree - 1].SetNextFrom(null);
			}
			else
			{
				_firstFromSegment = null;
			}
			for (int i = 1; i < _outdegree; i++)
			{
				array[i - 1].SetNextFrom(array[i]);
			}
		}
		
		/// <summary>Sets incoming segments in order as in the passed array.</summary>
		private void  SetSegmentsTo(HSegment[] array)
		{
			_indegree = array.Length;
			if (_indegree > 0)
			{
				_firstToSegment = array[0];
				// Same relinking as SetSegmentsFrom, for the incoming list.
				array[_indegree - 1].SetNextTo(null);
			}
			else
			{
				_firstToSegment = null;
			}
			for (int i = 1; i < _indegree; i++)
			{
				array[i - 1].SetNextTo(array[i]);
			}
		}
		
		/// <summary>Returns the number of segments starting at this node.</summary>
		internal int GetSegmentsFromCount()
		{
			return _outdegree;
		}
		
		/// <summary>Returns the number of segments ending at this node.</summary>
		internal int GetSegmentsToCount()
		{
			return _indegree;
		}
		
		/// <summary>Returns the first segment starting at this node.</summary>
		internal HSegment GetFirstSegmentFrom()
		{
			return _firstFromSegment;
		}
		
		/// <summary>Returns the first segment ending at this node.</summary>
		internal HSegment GetFirstSegmentTo()
		{
			return _firstToSegment;
		}
		
		/// <summary>Returns a segment connected to this node other than the specified one,
		/// preferring outgoing segments. Returns null if there is no such segment.
		/// </summary>
		internal HSegment GetOpposite(HSegment segment)
		{
			HSegment result = null;
			// Outgoing segments are preferred. If the given segment is the first outgoing one and
			// it has no successor, incoming segments are checked next.
			if (_firstFromSegment != null)
			{
				if (_firstFromSegment != segment)
				{
					result = _firstFromSegment;
				}
				else
				{
					if (_firstFromSegment.GetNextFrom() != null)
					{
						result = _firstFromSegment.GetNextFrom();
					}
				}
			}
			
			if (result == null)
			{
				if (_firstToSegment != null)
				{
					if (_firstToSegment != segment)
					{
						result = _firstToSegment;
					}
					else
					{
						if (_firstToSegment.GetNextTo() != null)
						{
							result = _firstToSegment.GetNextTo();
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>Sorts outgoing segments using the provided array sorting algorithm.</summary>
		internal void  SortFromSegments(ArrayStableSort segmentSortAlg)
		{
			if (_firstFromSegment != null)
			{
				HSegment[] array = GetSegmentsFromArray();
				segmentSortAlg.Sort(array);
				SetSegmentsFrom(array);
			}
		}
		
		/// <summary>Sorts incoming segments using the provided array sorting algorithm.</summary>
		internal void  SortToSegments(ArrayStableSort segmentSortAlg)
		{
			if (_firstToSegment != null)
			{
				HSegment[] array = GetSegmentsToArray();
				segmentSortAlg.Sort(array);
				SetSegmentsTo(array);
			}
		}
		
		/// <summary>Calculates the barycenter of the predecessors of this node based on the
		/// vertex ordering of the predecessor level.
		/// </summary>
		internal void  CalcPredBaryCenter(int numNodes)
		{
			double sumWeights = 0.0;
			double weightedSum = 0.0;
			
			double weight, pos;
			float defaultValue = 0.0f;
			
			// some small difference is added to the barycenter value to
			// get a stable result when barycenters are equal
			if (numNodes > 0)
			{
				// The tie breaker is at most 1e-05, far below the gap of 1 between integer
				// positions. Two nodes with equal barycenters keep their current relative order:
				// at positions 3 and 4 in a level of 10 they get offsets 3e-06 and 4e-06.
				weightedSum = 1e-05 * GetPositionInLevel() / numNodes;
			}
			
			HSegmentIterator it = GetSegmentsTo();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				weight = segment.GetPriority();
				pos = segment.GetCrossRedFromPosition();
				
				// A segment with priority 0 adds nothing to either sum. If all segments have
				// priority 0, the sum of weights stays 0 and the node takes the position of the
				// last such segment instead of the division.
				if (weight == 0)
				{
					defaultValue = (float) pos;
				}
				
				sumWeights += weight;
				weightedSum += weight * pos;
			}
			
			// The tie breaker sits in weightedSum and is divided by sumWeights. With total weight
			// 0.5 it is doubled, and with no weighted segments it is dropped in favour of
			// defaultValue.
			if (sumWeights != 0.0)
			{
				SetSortValue((float) (weightedSum / sumWeights));
			}
			else
			{
				SetSortValue(defaultValue);
			}
		}
		
		/// <summary>Calculates the barycenter of the successors of this node based on the
		/// vertex ordering of the successor level.
		/// </summary>
		internal void  CalcSuccBaryCenter(int numNodes)
		{
			double sumWeights = 0.0;
			double weightedSum = 0.0;
			
			double weight, pos;
			float defaultValue = 0.0f;
			
			// some small difference is added to the barycenter value to
			// get a stable result when barycenters are equal
			if (numNodes > 0)
			{
				weightedSum = 1e-05 * GetPositionInLevel() / numNodes;
			}
			
			HSegmentIterator it = GetSegmentsFrom();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				weight = segment.GetPriority();
				pos = segment.GetCrossRedToPosition();
				
				if (weight == 0)
				{
					defaultValue = (float) pos;
				}
				
				sumWeights += weight;
				weightedSum += weight * pos;
			}
			
			if (sumWeights != 0.0)
			{
				SetSortValue((float) (weightedSum / sumWeights));
			}
			else
			{
				SetSortValue(defaultValue);
			}
		}
		
		/// <summary>Calculates the barycenter of the predecessors of this node based on the
		/// vertex ordering of the predecessor level.
		/// The linksides are taken in account.
		/// </summary>
		internal void  CalcPredBaryCenterForPorts()
		{
			double sumWeights = 0.0;
			double weightedSum = 0.0;
			double weight, pos;
			int portconstr;
			
			HSegmentIterator it = GetSegmentsTo();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				
				portconstr = segment.GetFromPortSide();
				
				// Ends on an east or west side dominate the average: a weight of 1000 against
				// 1e-05 for a free side means a side-attached neighbour almost fixes the position.
				// A node with one east segment at 2 and one free segment at 10 gets about
				// 2.00000008.
				if ((portconstr == ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.EAST) || (portconstr == ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.WEST))
				{
					weight = 1000;
				}
				else if (segment.GetFromPortNumber() != - 1)
				{
					weight = 50;
				}
				else if (segment.IsFromSideFixed())
				{
					weight = 50;
				}
				else
				{
					// The tiny weight keeps free segments in the average only as a tie breaker, so
					// a node with only free segments still gets their plain mean.
					weight = 1e-05;
				}
				pos = segment.GetCrossRedFromPosition();
				sumWeights += weight;
				weightedSum += weight * pos;
			}
			
			if (sumWeights != 0.0)
			{
				SetSortValue((float) (weightedSum / sumWeights));
			}
			else
			{
				SetSortValue(0.0f);
			}
		}
		
		/// <summary>Calculates the barycenter of the successors of this node based on the
		/// vertex ordering of the successor level.
		/// The linksides are taken in account.
		/// </summary>
		internal void  CalcSuccBaryCenterForPorts()
		{
			double sumWeights = 0.0;
			double weightedSum = 0.0;
			double weight, pos;
			int portconstr;
			
			HSegmentIterator it = GetSegmentsFrom();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				
				portconstr = segment.GetToPortSide();
				if ((portconstr == ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.EAST) || (portconstr == ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.WEST))
				{
					weight = 1000;
				}
				else if (segment.GetToPortNumber() != - 1)
				{
					weight = 50;
				}
				else if (segment.IsToSideFixed())
				{
					weight = 50;
				}
				else
				{
					weight = 1e-05;
				}
				pos = segment.GetCrossRedToPosition();
				sumWeights += weight;
				weightedSum += weight * pos;
			}
			
			if (sumWeights != 0.0)
			{
				SetSortValue((float) (weightedSum / sumWeights));
			}
			else
			{
				SetSortValue(0.0f);
			}
		}
		
		/// <summary>Calculates the median of the predecessors of this node based on the vertex
		/// ordering of the predecessor level.
		/// </summary>
		/// <param name="factor">The calculated median is multiplied by this factor and the
		/// sort value of the node is increased by this value
		/// </param>
		internal void  AddPredMedian(double factor)
		{
			double pos;
			int numSegments = GetSegmentsToCount();
			switch (numSegments)
			{
				case 0: 
					// no adjacent nodes -> real coord unchanged
					pos = 0.0;
					break;
				
				case 1: 
					pos = GetFirstSegmentTo().GetCrossRedFromPosition();
					break;
				
				case 2: 
					// smaller value of radiant segments
					HSegment firstSegment = GetFirstSegmentTo();
					double firstPos = firstSegment.GetCrossRedFromPosition();
					double secondPos = firstSegment.GetNextTo().GetCrossRedFromPosition();
					// With two neighbours the median is taken as the smaller position, not their
					// mean.
					pos = (firstPos < secondPos)?firstPos:secondPos;
					break;
				
				default: 
					// general case - more than two segments
					double[] poss = new double[numSegments];
					HSegmentIterator it = GetSegmentsTo();
					int posIndex = 0;
					while (it.HasNext())
					{
						poss[posIndex++] = it.Next().GetCrossRedFromPosition();
					}
					
					System.Array.Sort(poss);
					// For an even count this takes the upper of the two middle values: with 4
					// sorted positions it is index 2. The case of 2 above takes the lower one
					// instead.
					pos = poss[numSegments / 2];
					break;
				
			}
			// The median is added to the existing sort value, not assigned. The caller must set or
			// reset the sort value first, or medians from several calls add up.
			SetSortValue((float) (GetSortValue() + factor * pos));
		}
		
		/// <summary>Calculates the median of the successors of this node based on the vertex
		/// ordering of the successor level.
		/// </summary>
		/// <param name="factor">The calculated median is multiplied by this factor and the
		/// sort value of the node is increased by this value
		/// </param>
		internal void  AddSuccMedian(double factor)
		{
			double pos;
			int numSegments = GetSegmentsFromCount();
			switch (numSegments)
			{
				case 0: 
					// no adjacent nodes -> real coord unchanged
					pos = 0.0;
					break;
				
				case 1: 
					pos = GetFirstSegmentFrom().GetCrossRedToPosition();
					break;
				
				case 2: 
					// smaller value of radiant segments
					HSegment firstSegment = GetFirstSegmentFrom();
					double firstPos = firstSegment.GetCrossRedToPosition();
					double secondPos = firstSegment.GetNextFrom().GetCrossRedToPosition();
					pos = (firstPos < secondPos)?firstPos:secondPos;
					break;
				
				default: 
					// general case - more than two segments
					double[] poss = new double[numSegments];
					HSegmentIterator it = GetSegmentsFrom();
					int posIndex = 0;
					while (it.HasNext())
					{
						poss[posIndex++] = it.Next().GetCrossRedToPosition();
					}
					
					System.Array.Sort(poss);
					pos = poss[numSegments / 2];
					break;
				
			}
			SetSortValue((float) (GetSortValue() + factor * pos));
		}
		
		/// <summary>Calculates the forward move vector of the node in incremental mode.</summary>
		internal float CalcForwardMoveVector(int dir, float fracEdges, float fracOldPos, float incrRange)
		{
			if (IsFixedForIncremental(dir))
			{
				SetMoveVector(0.0f);
				return 0.0f;
			}
			
			float sumWeights = 0.0f;
			float weightedSum = 0.0f;
			float weight;
			float aX = GetCenter(dir);
			float oldX = GetOldCoordInLevelFlow();
			float newX;
			
			HSegmentIterator it = GetSegmentsTo();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				weight = segment.GetPriority();
				HNode predNode = segment.GetFrom();
				sumWeights += weight;
				weightedSum += weight * predNode.GetCenter(dir);
			}
			
			if (sumWeights != 0.0)
			{
				// calculate new position by weighted edges and the node position
				float newPos = weightedSum / sumWeights;
				// Single.MaxValue means the node has no old position, so the node goes straight to
				// the weighted center of its neighbours.
				if (oldX == System.Single.MaxValue)
				{
					newX = newPos - aX;
				}
				else
				{
					// If the neighbour center lies within incrRange of the old position, the node
					// jumps to the neighbour center. Otherwise it blends the two: with fracEdges
					// 0.5, fracOldPos 0.5, neighbours at 100, old center 40 and current center 60,
					// the move is 0.5*40 + 0.5*(-20) = 10.
					float diff = ((newPos > oldX)?(newPos - oldX):(oldX - newPos));
					if (diff < incrRange)
					{
						// immediately adjust position by weighted edges and the node position
						newX = newPos - aX;
					}
					else
					{
						newX = fracEdges * (newPos - aX) + fracOldPos * (oldX - aX);
					}
				}
			}
			else if (oldX == System.Single.MaxValue || fracOldPos == 0.0f)
			{
				// No weighted neighbours and no usable old position: MaxValue is returned as the
				// move vector, so callers must treat MaxValue as no move computed rather than as a
				// distance.
				newX = System.Single.MaxValue;
			}
			else
			{
				// With no weighted neighbours the node moves fully back to its old center,
				// whatever fracOldPos is, as long as fracOldPos is not zero.
				newX = oldX - aX;
			}
			
			SetMoveVector(newX);
			return newX;
		}
		
		/// <summary>Calculates the backward move vector of the node in incremental mode.</summary>
		internal float CalcBackwardMoveVector(int dir, float fracEdges, float fracOldPos, float incrRange)
		{
			if (IsFixedForIncremental(dir))
			{
				SetMoveVector(0.0f);
				return 0.0f;
			}
			
			float sumWeights = 0.0f;
			float weightedSum = 0.0f;
			float weight;
			float aX = GetCenter(dir);
			float oldX = GetOldCoordInLevelFlow();
			float newX;
			
			HSegmentIterator it = GetSegmentsFrom();
			while (it.HasNext())
			{
				HSegment segment = it.Next();
				weight = segment.GetPriority();
				HNode succNode = segment.GetTo();
				sumWeights += weight;
				weightedSum += weight * succNode.GetCenter(dir);
			}
			
			if (sumWeights != 0.0)
			{
				// calculate new position by weighted edges and the node position
				float newPos = weightedSum / sumWeights;
				if (oldX == System.Single.MaxValue)
				{
					newX = newPos - aX;
				}
				else
				{
					float diff = ((newPos > oldX)?(newPos - oldX):(oldX - newPos));
					if (diff < incrRange)
					{
						// immediately adjust position by weighted edges and the node position
						newX = newPos - aX;
					}
					else
					{
						newX = fracEdges * (newPos - aX) + fracOldPos * (oldX - aX);
					}
				}
			}
			else if (oldX == System.Single.MaxValue || fracOldPos == 0.0f)
			{
				newX = System.Single.MaxValue;
			}
			else
			{
				newX = oldX - aX;
			}
			
			SetMoveVector(newX);
			return newX;
		}
		
		/// <summary>Calculates the forward move vector of the node in incremental mode.
		/// If the node has exactly one incoming segment and more than one outgoing
		/// segment, CalcBackwardMoveVector is called. Otherwise CalcForwardMoveVector
		/// is called.
		/// </summary>
		internal float CalcForwardSpecialMoveVector(int dir, float fracEdges, float fracOldPos, float incrRange)
		{
			// A node with one incoming and several outgoing segments follows its successors, which
			// outnumber the single predecessor.
			if (GetSegmentsToCount() == 1 && GetSegmentsFromCount() > 1)
			{
				// s ------> -+R
				//   e1        | e2
				//          --+
				return CalcBackwardMoveVector(dir, fracEdges, fracOldPos, incrRange);
			}
			else
			{
				return CalcForwardMoveVector(dir, fracEdges, fracOldPos, incrRange);
			}
		}
		
		/// <summary>Calculates the backward move vector of the node in incremental mode.
		/// If the node has exactly one outgoing segment and more than one incoming
		/// segment, CalcForwardMoveVector is called. Otherwise CalcBackwardMoveVector
		/// is called.
		/// </summary>
		internal float CalcBackwardSpecialMoveVector(int dir, float fracEdges, float fracOldPos, float incrRange)
		{
			// A node with one outgoing and several incoming segments follows its predecessors.
			if (GetSegmentsFromCount() == 1 && GetSegmentsToCount() > 1)
			{
				// r ------> -+s
				//   e1        | e2
				//          --+
				return CalcForwardMoveVector(dir, fracEdges, fracOldPos, incrRange);
			}
			else
			{
				return CalcBackwardMoveVector(dir, fracEdges, fracOldPos, incrRange);
			}
		}
		
		/// <summary>Shifts this node by the specified amounts.</summary>
		internal void  ShiftBy(float dx, float dy)
		{
			// Invalid coordinates are all MaxValue; shifting them would break the invalid marker
			// that IsInvalid tests.
			if (IsInvalid())
			{
				return;
			}
			
			_coord[0] += dx;
			_coord[1] += dy;
		}
		
		/// <summary>Mirrors node coordinate at the h-level and the h-size direction.</summary>
		internal void  Mirror(int coordinateIndex)
		{
			if (IsInvalid())
			{
				return;
			}
			
			// Mirrors about zero while keeping the box upper-left based: a box at 10 with size 5
			// spans 10 to 15 and becomes -15 to -10.
			_coord[coordinateIndex] =  - _coord[coordinateIndex] - _size[coordinateIndex];
			int levelFlow = GetOwnerGraph().GetLevelFlow();
			if (coordinateIndex == levelFlow)
			{
				// The old center is mirrored only in the level flow, and the MaxValue no old
				// position marker must stay untouched. Negating it would turn it into a real
				// coordinate.
				if (_oldCoordInLevelFlow != System.Single.MaxValue)
					_oldCoordInLevelFlow =  - _oldCoordInLevelFlow;
			}
		}
		
		/// <summary>Returns if this node is a dummy node.</summary>
		internal bool IsDummyNode()
		{
			return (GetOwner() is HLink);
		}
		
		/// <summary>Returns the corresponding link for dummy nodes.</summary>
		internal HLink GetOwnerLink()
		{
			if (IsDummyNode())
			{
				return (HLink) GetOwner();
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>Returns the owner graph which means the hierarchical graph containing
		/// this node.
		/// </summary>
		internal override HGraph GetOwnerGraph()
		{
			if (IsDummyNode())
			{
				return GetOwnerLink().GetOwnerGraph();
			}
			else
			{
				return (HGraph) GetOwner();
			}
		}
		
		/// <summary>Sets the coordinate in the specified dimension.</summary>
		internal void  SetCoord(int index, float coord)
		{
			_coord[index] = coord;
		}
		
		/// <summary>Sets the coordinate in the specified dimension and updates all connections
		/// to this node.
		/// </summary>
		internal void  SetCoordWithLinkUpdate(int index, float coord)
		{
			CalcConnectors connectorAlg = GetOwnerGraph().GetConnectorAlgorithm();
			int connectorStyle = GetOwnerGraph().GetConnectorStyle();
			int levelFlow = GetOwnerGraph().GetLevelFlow();
			
			// The shift is taken before the coordinate is overwritten. Segment end points and fork
			// points are moved by this same delta instead of being recomputed.
			float shift = coord - _coord[index];
			_coord[index] = coord;
			
			if (!IsDummyNode())
			{
				HSegmentIterator it = GetSegmentsFrom();
				HSegment segment;
				while (it.HasNext())
				{
					segment = it.Next();
					// Connector style 100 on a non-orthogonal link gets its clipping points
					// recalculated. East/west auxiliary nodes and orthogonal links only get their
					// end points translated.
					if (!IsEastWestPortAuxNode() && connectorStyle == 100 && !segment.GetOwnerLink().IsOrthogonal())
					{
						// recalculate clipping points for connections
						connectorAlg.CalcClippedConnectors(segment.GetOwnerLink());
					}
					else
					{
						coord = segment.GetFromCoord(index);
						segment.GetFromPoint()[index] = coord + shift;
						if (index == levelFlow)
						{
							// Fork points move only in the level flow direction. Along the edge
							// flow they stay where they are.
							segment.SetFromForkPoint(segment.GetFromForkPoint(index) + shift);
						}
					}
				}
				
				it = GetSegmentsTo();
				while (it.HasNext())
				{
					segment = it.Next();
					if (!IsEastWestPortAuxNode() && connectorStyle == 100 && !segment.GetOwnerLink().IsOrthogonal())
					{
						// recalculate clipping points for connections
						connectorAlg.CalcClippedConnectors(segment.GetOwnerLink());
					}
					else
					{
						coord = segment.GetToCoord(index);
						segment.GetToPoint()[index] = coord + shift;
						if (index == levelFlow)
						{
							segment.SetToForkPoint(segment.GetToForkPoint(index) + shift);
						}
					}
				}
			}
			else
			{
				// A dummy node stands in the middle of a link. Its two segments are found through
				// GetOpposite, and a link is reclipped only where the other end is a real node
				// that is not a port auxiliary node.
				if (connectorStyle == 100)
				{
					// recalculate clipping points of the connections of the corresponding link
					HSegment seg = GetFirstSegmentFrom();
					// This assumes a dummy node has at least one segment. If it has none, seg
					// stays null and the call on it throws.
					if (seg == null)
						seg = GetFirstSegmentTo();
					HNode otherEnd = seg.GetOpposite(this);
					if (!otherEnd.IsDummyNode() && !otherEnd.IsEastWestPortAuxNode() && !seg.GetOwnerLink().IsOrthogonal())
						connectorAlg.CalcClippedConnectors(seg.GetOwnerLink());
					seg = GetOpposite(seg);
					otherEnd = seg.GetOpposite(this);
					if (!otherEnd.IsDummyNode() && !otherEnd.IsEastWestPortAuxNode() && !seg.GetOwnerLink().IsOrthogonal())
						connectorAlg.CalcClippedConnectors(seg.GetOwnerLink());
				}
			}
		}
		
		/// <summary>Shifts the coordinate in the specified dimension by the specified amounts.</summary>
		internal void  ShiftCoord(int index, float coord)
		{
			_coord[index] += coord;
		}
		
		/// <summary>Returns the coordinate in the specified dimension.</summary>
		internal float GetCoord(int index)
		{
			return _coord[index];
		}
		
		/// <summary>Returns the coordinate array.</summary>
		internal float[] GetCoordField()
		{
			return _coord;
		}
		
		/// <summary>Returns the center coordinate in the specified dimension.</summary>
		internal float GetCenter(int index)
		{
			return _coord[index] + 0.5f * _size[index];
		}
		
		/// <summary>Returns the x coordinate.</summary>
		internal float GetX()
		{
			return _coord[0];
		}
		
		/// <summary>Returns the y coordinate.</summary>
		internal float GetY()
		{
			return _coord[1];
		}
		
		/// <summary>Sets the size in the specified dimension.</summary>
		internal void  SetSize(int index, float size)
		{
			_size[index] = size;
		}
		
		/// <summary>Returns the size in the specified dimension.</summary>
		internal float GetSize(int index)
		{
			return _size[index];
		}
		
		/// <summary>Returns the width of the node.</summary>
		internal float GetWidth()
		{
			return _size[0];
		}
		
		/// <summary>Returns the height of the node.</summary>
		internal float GetHeight()
		{
			return _size[1];
		}
		
		/// <summary>Returns the x and y offsets of the real bounds from the upper left corner
		/// of the node. If no real bounds have been set, this method returns 0.0.
		/// </summary>
		internal float GetOffsetToRealTopLeft(int index)
		{
			if (_realBounds == null)
			{
				return 0.0f;
			}
			else
			{
				return _realBounds[index];
			}
		}
		
		/// <summary>Returns the x and y minimum dimensions of the node. If no real bounds
		/// have been set, this method is equal to GetCoord(index).
		/// </summary>
		internal float GetRealMinCoord(int index)
		{
			if (_realBounds == null)
			{
				return _coord[index];
			}
			else
			{
				// Real bounds hold the offset of the real box from the layout corner in entries 0
				// and 1, and the real size in entries 2 and 3.
				return _coord[index] + _realBounds[index];
			}
		}
		
		/// <summary>Returns the width and height of the node. If no real bounds have been set,
		/// this method is equal to GetSize().
		/// </summary>
		internal float GetRealSize(int index)
		{
			if (_realBounds == null)
			{
				return GetSize(index);
			}
			else
			{
				return _realBounds[2 + index];
			}
		}
		
		/// <summary>Sets the real and layout bounding boxes. The layout box is given in
		/// graph coordinates and is used for all positioning and layouting
		/// calculations and the real box is given in absolute coordinates and used
		/// for intersection calculations.
		/// </summary>
		internal void  SetBoundingBoxes(InternalRect origBBox, InternalRect realBBox)
		{
			// _realBounds is allocated only when the two boxes differ. If they are equal, any
			// older real bounds are kept, because the field is never reset to null here.
			if (!realBBox.Equals(origBBox))
			{
				_realBounds = new float[4];
				_realBounds[0] = realBBox.X - origBBox.X;
				_realBounds[1] = realBBox.Y - origBBox.Y;
				_realBounds[2] = realBBox.Width;
				_realBounds[3] = realBBox.Height;
			}
			
			SetOldSizeInEdgeFlow(origBBox);
						
			// A negative width or height is normalised so that _coord is always the minimum corner
			// and _size is never negative. X 10 with width -4 becomes coord 6, size 4.
			if (origBBox.Width >= 0)
			{
				_coord[0] = origBBox.X;
				_size[0] = origBBox.Width;
			}
			else
			{
				_coord[0] = origBBox.X + origBBox.Width;
				_size[0] = - origBBox.Width;
			}
			if (origBBox.Height >= 0)
			{
				_coord[1] = origBBox.Y;
				_size[1] = origBBox.Height;
			}
			else
			{
				_coord[1] = origBBox.Y + origBBox.Height;
				_size[1] = - origBBox.Height;
			}

			// The return value of this call is discarded.
			GetOwnerGraph().GetFlowDirection();
			int levelFlow = GetOwnerGraph().GetLevelFlow();
			// The old center is recorded from the normalised box, so incremental layout later
			// pulls the node back toward where it was drawn.
			_oldCoordInLevelFlow = GetCenter(levelFlow);
		}
		
		/// <summary>Marks this node for incremental layout.</summary>
		internal void  MarkForIncremental()
		{
			_markedForIncremental = true;
			MarkToMoveFreeOnIncremental();
		}
		
		/// <summary>Checks if this node is marked for incremental layout.</summary>
		internal bool IsMarkedForIncremental()
		{
			return _markedForIncremental;
		}
		
		/// <summary>Fixes this node at the specified position from moving in incremental layout.</summary>
		internal void  SetFixedForIncremental(int index)
		{
			_fixedForIncremental[index] = true;
		}
		
		/// <summary>Checks if this node is fixed at the specified position from moving in
		/// incremental layout.
		/// </summary>
		internal bool IsFixedForIncremental(int index)
		{
			return _fixedForIncremental[index];
		}

		/// <summary>Returns the center in the level flow direction before the node was moved.</summary>
		internal float GetOldCoordInLevelFlow()
		{
			return _oldCoordInLevelFlow;
		}

		/// <summary>Returns the element size in the edge flow direction before the node was moved.</summary>
		internal float GetOldSizeInEdgeFlow()
		{
			return _oldSizeInEdgeFlow;
		}

		/// <summary>Sets the element size in the edge flow direction before the node was moved.</summary>
		internal void SetOldSizeInEdgeFlow(InternalRect rect)
		{
			if (rect == null)
			{
				return;
			}
			// The edge flow picks which box extent is stored: width when it is the X axis, height
			// otherwise.
			int edgeFlow = GetOwnerGraph().GetEdgeFlow(); //Direction of the flow
			if (edgeFlow == ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.X)
			{
				_oldSizeInEdgeFlow = rect.Width;
			}
			else
			{
				_oldSizeInEdgeFlow = rect.Height;
			}
		}
		/// <summary>Marks this node for incremental layout with no old position.
		/// This means that the node will be moved freely.
		/// </summary>
		internal void  MarkToMoveFreeOnIncremental()
		{
			// MaxValue is the marker for no old position. The move vector methods then place the
			// node freely.
			_oldCoordInLevelFlow = System.Single.MaxValue;
		}
		
		/// <summary>Marks the coordinates of this node as invalid.</summary>
		internal void  MarkInvalid()
		{
			_coord[0] = System.Single.MaxValue;
			_coord[1] = System.Single.MaxValue;
		}
		
		/// <summary>Checks whether the coordinates of this node are marked as invalid.</summary>
		internal bool IsInvalid()
		{
			// Only both coordinates at MaxValue count as invalid. A single MaxValue coordinate is
			// treated as valid.
			return (_coord[0] == System.Single.MaxValue && _coord[1] == System.Single.MaxValue);
		}
		
		/// <summary>Sets the swim lane this node belongs to.</summary>
		internal void  SetSwimLane(HSwimLane swimLane)
		{
			_swimLane = swimLane;
		}
		
		/// <summary>Returns the swim lane this node belongs to.</summary>
		internal HSwimLane GetSwimLane()
		{
			return _swimLane;
		}
		
		/// <summary>Stores the index as specified level number.
		/// If user specified level numbers where used, this index can be different
		/// to the effective level number.
		/// </summary>
		internal void  SetSpecLevelNumber(int levelNumber)
		{
			_specLevelNumber = levelNumber;
		}
		
		/// <summary>Retrieves the index as specified level number.
		/// If user specified level numbers where used, this index can be different
		/// to the effective level number.
		/// </summary>
		internal int GetSpecLevelNumber()
		{
			return _specLevelNumber;
		}
		
		/// <summary>Sets the the level number.</summary>
		internal void  SetLevelNumber(int levelNumber)
		{
			_levelNumber = levelNumber;
		}
		
		/// <summary>Returns the the level number.</summary>
		internal int GetLevelNumber()
		{
			return _levelNumber;
		}
		
		/// <summary>Returns the level object.</summary>
		internal HLevel GetLevel()
		{
			// <code>graph.GetLevels()</code> is not enough, because this array is not
			// compacted.  So we need to query the graph...
			if (_levelNumber < 0)
			{
				return null;
			}
			// The level number is turned into a level object through the graph, not kept as a
			// direct reference.
			return GetOwnerGraph().GetLevel(_levelNumber);
		}
		
		/// <summary>Stores the user specified position within the level.</summary>
		internal void  SetSpecPositionInLevel(int posInLevel)
		{
			_specPositionInLevel = posInLevel;
		}
		
		/// <summary>Returns the user specified position within the level.</summary>
		internal int GetSpecPositionInLevel()
		{
			return _specPositionInLevel;
		}
		
		/// <summary>Stores the index as position within the level.</summary>
		internal void  SetPositionInLevel(int positionInLevel)
		{
			_positionInLevel = positionInLevel;
		}
		
		/// <summary>Retrieves the index as position within the level.</summary>
		internal int GetPositionInLevel()
		{
			return _positionInLevel;
		}
		
		/// <summary>Sets the value to sort by (position within level).</summary>
		// <see cref="#getSortValue()"></see>
		internal void  SetSortValue(float sortValue)
		{
			// The sort value shares _generalFloatValue with the move vector, so computing a move
			// vector overwrites the sort value and the reverse. Only one of the two is meaningful
			// at a time.
			_generalFloatValue = sortValue;
		}
		
		/// <summary>Returns the value on which is sorted (position with the level).</summary>
		// <see cref="#setSortValue(float)"></see>
		internal float GetSortValue()
		{
			return _generalFloatValue;
		}
		
		/// <summary>Sets the move vector of this node.</summary>
		// <see cref="#getMoveVector()"></see>
		internal void  SetMoveVector(float moveVector)
		{
			_generalFloatValue = moveVector;
		}
		
		/// <summary>Returns the move vector of this node.</summary>
		// <see cref="#setMoveVector(float)"></see>
		internal float GetMoveVector()
		{
			return _generalFloatValue;
		}

		/// <summary>Sets marker for decision whether hit a block's or cycle's boundary in
		/// OneSidedSwapAndSift method.
		/// </summary>
		// <see cref="#getRegionEndMarker()"></see>
		internal void  SetRegionEndMarker(int marker)
		{
			// Region end marker, invalid move vector marker, marker and best position all share
			// _generalIntValue; only the one most recently set is meaningful.
			_generalIntValue = marker;
		}
		
		/// <summary>Retrieves marker for decision whether hit a block's or cycle's boundary
		/// in OneSidedSwapAndSift method.
		/// </summary>
		// <seealso cref="#setRegionEndMarker(int)"></seealso>
		internal int GetRegionEndMarker()
		{
			return _generalIntValue;
		}
		
		/// <summary>Sets marker for decision whether move vector could not be set in
		/// OneSidedSwapAtPosition method.
		/// </summary>
		// <see cref="#getInvalidMoveVectorMarker()"></see>
		internal void  SetInvalidMoveVectorMarker(int marker)
		{
			_generalIntValue = marker;
		}
		
		/// <summary>Retrieves marker for decision whether move vector could not be set
		/// in OneSidedSwapAtPosition method.
		/// </summary>
		// <see cref="#setInvalidMoveVectorMarker(int)"></see>
		internal int GetInvalidMoveVectorMarker()
		{
			return _generalIntValue;
		}
		
		/// <summary>Sets marker for decision wether vertex is already moved, i.e  whether its
		/// predecessors are already tried to move in current or previous move
		/// loop.
		/// </summary>
		// <see cref="#getMarker()"></see>
		internal void  SetMarker(int marker)
		{
			_generalIntValue = marker;
		}
		
		/// <summary>Retrieves marker for decision wether vertex is already moved, i.e whether
		/// its predecessors are already tried to move in current or previous move
		/// loop.
		/// </summary>
		// <see cref="#setMarker(int)"></see>
		internal int GetMarker()
		{
			return _generalIntValue;
		}

		/// <summary>Saves the position of this node for later restoring.</summary>
		// <see cref="#restoreBestPosition()"></see>
		internal void  SaveBestPosition()
		{
			_generalIntValue = GetPositionInLevel();
		}
		
		/// <summary>Restores the position of this node when SaveBestPosition was called.</summary>
		// <see cref="#saveBestPosition()"></see>
		internal void  RestoreBestPosition()
		{
			// SaveBestPosition stored the position index in the shared int slot; it comes back as
			// the sort value, so a later level sort puts the node back at that index. Any marker
			// setter called in between overwrites the slot, since all int accessors share
			// _generalIntValue.
			SetSortValue(_generalIntValue);
		}
		
		/// <summary>Creates a dummy node connected to this node for eastern ports.</summary>
		internal HNode CreateEastPortAuxNode()
		{
			if (_portCache == null)
			{
				return null;
			}
			if (_portCache.GetEastPortAuxNode() == null)
			{
				// cache nodes and levels
				HGraph graph = GetOwnerGraph();
                int edgeFlow = graph.GetEdgeFlow();
                int levelFlow = graph.GetLevelFlow();
				
				HNode auxNode = graph.NewHNode();
				// If the owner is fixed along the edge flow, the helper copies its corner and is
				// fixed the same way, so incremental layout keeps them together.
				if (IsFixedForIncremental(edgeFlow))
				{
					auxNode.SetCoord(0, GetCoord(0));
					auxNode.SetCoord(1, GetCoord(1));
					auxNode.SetFixedForIncremental(edgeFlow);
				}
				
				_portCache.SetEastPortAuxNode(auxNode);
				auxNode.GetPortCache().MarkEastWestAuxNode();
				auxNode.SetSwimLane(GetSwimLane());
				auxNode.SetLevelNumber(GetLevelNumber());
				// The east helper sorts just after its owner and the west helper just before it,
				// so the two sit beside the owner in the level with the helpers on either side.
				// The 0.1 offset stays below the gap of 1 between integer positions.
				auxNode.SetSortValue(GetSortValue() + 0.1f);
				
				// set size
				auxNode.SetSize(edgeFlow, GetSize(edgeFlow));
                auxNode.SetSize(levelFlow, graph.GetMinDistBetweenLinks(levelFlow));
				float newSize = 1.0f + graph.GetMinDistBetweenLinks(edgeFlow);
				// The helper is at least one unit more than the link spacing thick along the edge
				// flow, even when its owner is thinner.
				if (auxNode.GetSize(edgeFlow) < newSize)
				{
					auxNode.SetSize(edgeFlow, newSize);
				}
			}
			return _portCache.GetEastPortAuxNode();
		}
		
		/// <summary>Returns the dummy node of the eastern port.</summary>
		internal HNode GetEastPortAuxNode()
		{
			if (_portCache == null)
			{
				return null;
			}
			return _portCache.GetEastPortAuxNode();
		}
		
		/// <summary>Creates a dummy node connected to this node for western ports.</summary>
		internal HNode CreateWestPortAuxNode()
		{
			if (_portCache == null)
			{
				return null;
			}
			if (_portCache.GetWestPortAuxNode() == null)
			{
				HGraph graph = GetOwnerGraph();
				int edgeFlow = graph.GetEdgeFlow();
				int levelFlow = graph.GetLevelFlow();
				
				HNode auxNode = graph.NewHNode();
				if (IsFixedForIncremental(edgeFlow))
				{
					auxNode.SetCoord(0, GetCoord(0));
					auxNode.SetCoord(1, GetCoord(1));
					auxNode.SetFixedForIncremental(edgeFlow);
				}
				
				_portCache.SetWestPortAuxNode(auxNode);
				auxNode.GetPortCache().MarkEastWestAuxNode();
				auxNode.SetSwimLane(GetSwimLane());
				auxNode.SetLevelNumber(GetLevelNumber());
				auxNode.SetSortValue(GetSortValue() - 0.1f);
				
				// set size
				auxNode.SetSize(edgeFlow, GetSize(edgeFlow));
				auxNode.SetSize(levelFlow, graph.GetMinDistBetweenLinks(levelFlow));
				float newSize = 1.0f + graph.GetMinDistBetweenLinks(edgeFlow);
				if (auxNode.GetSize(edgeFlow) < newSize)
				{
					auxNode.SetSize(edgeFlow, newSize);
				}
			}
			return _portCache.GetWestPortAuxNode();
		}
		
		/// <summary>Returns the dummy node of the western port.</summary>
		internal HNode GetWestPortAuxNode()
		{
			if (_portCache == null)
			{
				return null;
			}
			return _portCache.GetWestPortAuxNode();
		}

		/// <summary>Returns if this node was created for eastern or western port purposes.</summary>
		internal bool IsEastWestPortAuxNode()
		{
			if (_portCache == null)
            {
				return false;
			}
			return _portCache.IsEastWestAuxNode();
		}
		
		/// <summary>Returns the owner node if this node is created for eastern or western port
		/// purposes. Otherwise null is returned.
		/// </summary>
		internal HNode GetEastWestPortAuxOwner()
		{
			// The level neighbours are checked first, since the helpers are placed beside their
			// owner. If neither matches, all nodes of the graph are scanned.
			HNode neighbor = GetPrevNeighbor();
			if (neighbor != null && neighbor.GetEastPortAuxNode() == this)
			{
				return neighbor;
			}
			else
			{
				neighbor = GetNextNeighbor();
				if (neighbor != null && neighbor.GetWestPortAuxNode() == this)
				{
					return neighbor;
				}
				else
				{
					// just in case... iterate through graph
					HNodeIterator nodes = GetOwnerGraph().GetNodes();
					while (nodes.HasNext())
					{
						neighbor = nodes.Next();
						if (neighbor.GetEastPortAuxNode() == this)
						{
							return neighbor;
						}
						else if (neighbor.GetWestPortAuxNode() == this)
						{
							return neighbor;
						}
					}
				}

			}
			return null;
		}
		
		/// <summary>Sets the size of this node according to the ports the node needs.</summary>
		internal void  CorrectEastWestAuxSize()
		{
			HGraph graph = GetOwnerGraph();
			HSegmentIterator segments;
			HSegment segmentTmp;
			int levelFlow = graph.GetLevelFlow();
			float sizeToDistTo = graph.GetMinDistBetweenLinks(levelFlow);
			float eastSize = sizeToDistTo;
			float westSize = sizeToDistTo;
			float thickness;
			
			bool connectToPortsFound = false;
			
			segments = GetSegmentsFrom();
			while (segments.HasNext())
			{
				segmentTmp = segments.Next();
				if (segmentTmp.GetFromPortNumber() >= 0)
                {
					connectToPortsFound = true;
				}
				thickness = segmentTmp.GetOwnerLink().GetThickness();
				// Each side gets one spacing to start with, plus thickness and spacing for each
				// link. With spacing 5 and two outgoing links of thickness 1, eastSize is 5 + 6 +
				// 6 = 17.
				eastSize += thickness + sizeToDistTo;
			}
			
			segments = GetSegmentsTo();
			while (segments.HasNext())
			{
				segmentTmp = segments.Next();
				if (segmentTmp.GetToPortNumber() >= 0)
                {
					connectToPortsFound = true;
				}
				thickness = segmentTmp.GetOwnerLink().GetThickness();
				westSize += thickness + sizeToDistTo;
			}

			if (connectToPortsFound)
			{
				// For incoming and outgoing connections
				if (eastSize + westSize - sizeToDistTo > GetSize(levelFlow))
				{
					SetSize(levelFlow, eastSize + westSize - sizeToDistTo);
				}
			}
			else
			{
				// If there are no dummy ports (only outgoing or only incoming)
				// we can still set the depth to maximum of in and out!
				if (eastSize > westSize)
				{
					if (eastSize > GetSize(levelFlow))
					{
						SetSize(levelFlow, eastSize);
					}
				}
				else
				{
					if (westSize > GetSize(levelFlow))
					{
						SetSize(levelFlow, westSize);
					}
				}
			}
		}
		
		/// <summary>Returns the HPortCache of this node.</summary>
		internal HPortCache GetPortCache()
		{
			return _portCache;
		}
		
		/// <summary>Sets the number of ports this node should contain.</summary>
		internal void  SetNumberOfPorts(int[] numPorts)
		{
			if (_portCache == null)
			{
				return ;
			}
			_portCache.SetNumberOfPorts(numPorts);
		}
		
		//*
		// * Sets the number of ports for the given <code>side</code>.
		// * 
		// * \param side
		// * the side against which must be sorted.
		// * \param numPorts
		// * the number of ports.
		// 
		internal void  SetNumberOfPorts(int side, int numPorts)
		{
			if (_portCache == null)
			{
				return ;
			}
			_portCache.SetNumberOfPorts(side, numPorts);
		}
		
		//*
		// * Gets the number of ports for the given <code>side</code>.
		// * 
		// * \param side
		// * the side of the node
		// 
		internal int GetNumberOfPorts(int side)
		{
			if (_portCache == null)
			{
				return 0;
			}
			return _portCache.GetNumberOfPorts(side);
		}
		
		/// <summary>Resolves PORT_DIR_NORTH_OR_SOUTH links sides.</summary>
		internal void  ResolveNorthOrSouth()
		{
			if (IsDummyNode())
			{
				return ;
			}
			
			HSegmentIterator it;
			HSegment segment;
			HLink link;
			
			// according to from-segments of the node
			it = GetSegmentsFrom();
			while (it.HasNext())
			{
				segment = it.Next();
				link = segment.GetOwnerLink();
				// On a reversed segment this node is the link's target end, so the target side is
				// resolved. This node's outgoing segments default to south and its incoming ones
				// to north.
				if (segment.IsReversed())
				{
					link.SetToPortSide(ResolveNorthOrSouth(link.GetToPortSide(), segment, ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.SOUTH));
				}
				else
				{
					link.SetFromPortSide(ResolveNorthOrSouth(link.GetFromPortSide(), segment, ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.SOUTH));
				}
			}
			
			// according to to-segments of the node
			it = GetSegmentsTo();
			while (it.HasNext())
			{
				segment = it.Next();
				link = segment.GetOwnerLink();
				if (segment.IsReversed())
				{
					link.SetFromPortSide(ResolveNorthOrSouth(link.GetFromPortSide(), segment, ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.NORTH));
				
				}
				else
				{
					link.SetToPortSide(ResolveNorthOrSouth(link.GetToPortSide(), segment, ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.NORTH));
				}
			}
		}
		
		/// <summary>Returns the link side for port direction "north-or-south"</summary>
		private int  ResolveNorthOrSouth(int actSide, HSegment segment, int defSide)
		{
			switch (actSide)
			{
				
				case ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.NORTH_OR_SOUTH: 
					// A zero span means both ends lie on the same level, so the side is left to
					// later resolution; otherwise it uses the default side.
					if (segment.GetSpan() == 0)
						return ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.AUTO; // direction will be resolved later
					else
						return defSide;

				
				case ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.SEQUENCE: 
					return defSide;

				
				default: 
					return actSide;

			}
		}
		
		/// <summary>Corrects numbers in the port cache.</summary>
		internal void  CorrectPortNumbers()
		{
			if (_portCache == null)
			{
				return ;
			}
			
			// correct numbers in the port cache
			HSegmentIterator it;
			HSegment segment;
			int from, fromPort;
			int to, toPort;
			it = GetSegmentsFrom();
			while (it.HasNext())
			{
				segment = it.Next();
				from = segment.GetFromPortSide();
				// Port numbers start at zero, so the count needed is number + 1. Segments without
				// a port number (-1) ask for 0 and never grow the count.
				fromPort = segment.GetFromPortNumber() + 1;
				if (_portCache.GetNumberOfPorts(from) < fromPort)
				{
					_portCache.SetNumberOfPorts(from, fromPort);
				}
			}
			
			it = GetSegmentsTo();
			while (it.HasNext())
			{
				segment = it.Next();
				to = segment.GetToPortSide();
				toPort = segment.GetToPortNumber() + 1;
				if (_portCache.GetNumberOfPorts(to) < toPort)
				{
					_portCache.SetNumberOfPorts(to, toPort);
				}
			}
		}
		
		/// <summary>Indegree of this node excluding incoming connections from nodes assigned to
		/// the same level and using the same port sides (North-North or South-South).
		/// </summary>
		internal int GetInDegreeWithoutSameLevelPortSideLinks()
		{
			int indeg = 0;
			
			HSegmentIterator it = GetSegmentsTo();
			while (it.HasNext())
			{
				HSegment segment = it.Next();

				int fromSide = segment.GetFromPortSide();
				int toSide = segment.GetToPortSide();
				// The nested checks leave out segments whose sides are north/north, south/south,
				// east/west or west/east. Every other combination of sides counts toward the
				// in-degree.
				if (fromSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.NORTH || toSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.NORTH)
				{
					if (fromSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.SOUTH || toSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.SOUTH)
					{
						if (fromSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.EAST || toSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.WEST)
						{
							if (fromSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.WEST || toSide != ILOG.Diagrammer.GraphLayout.Internal.HLayout.Constants_Fields.EAST)
							{
								indeg++;
							}
						}
					}
				}
			}
			return indeg;
		}
		
		/// <summary>Returns the previous neighbor on the same level or null if this node is
		/// the first one.
		/// </summary>
		internal HNode GetPrevNeighbor()
		{
			// This expects the node to be on a level. If GetLevel returns null and a neighbour
			// position exists, the call on level throws.
			HLevel level = GetLevel();
			int pos = GetPositionInLevel() - 1;
			if (pos >= 0)
			{
				return level.GetNode(pos);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>Returns the next neighbor on the same level or null if this node is
		/// the last one.
		/// </summary>
		internal HNode GetNextNeighbor()
		{
			HLevel level = GetLevel();
			int pos = GetPositionInLevel() + 1;
			// Unlike GetPrevNeighbor, the level is read before the position check, so a node with
			// no level throws here even when it is last.
			if (pos < level.GetNodesCount())
			{
				return level.GetNode(pos);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>Returns true if this node is an upper bypass node.</summary>
		internal bool IsUpperBypassNode()
		{
			// The counts are tested with <= 0, not == 0, so a degree that has drifted negative
			// still counts as no segments on that side.
			return IsDummyNode() && GetSegmentsFromCount() == 2 && GetSegmentsToCount() <= 0;
		}
		
		/// <summary>Returns true if this node is a lower bypass node.</summary>
		internal bool IsLowerBypassNode()
		{
			return IsDummyNode() && GetSegmentsFromCount() <= 0 && GetSegmentsToCount() == 2;
		}
		
		/// <summary>Returns true if this node is an bypass node either in the upper or lower
		/// bypass part.
		/// </summary>
		internal bool IsBypassNode()
		{
			return IsDummyNode() && (GetSegmentsFromCount() <= 0 && GetSegmentsToCount() == 2 || GetSegmentsFromCount() == 2 && GetSegmentsToCount() <= 0);
		}
	}
}
