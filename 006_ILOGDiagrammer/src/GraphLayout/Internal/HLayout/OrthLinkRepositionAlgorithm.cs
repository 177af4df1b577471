namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// This algorithm repositions the nodes of a level after layout, in such a way, that
	/// near horizontal links will be straightened as much as possible.
	/// <p>To avoid overlapping links, it repositions the nodes by calculating for each node the
	/// conflicting partitions with ascending coordinate positioned nodes. If a conflict is found 
	/// the coordinate of the node is changed in such a way, that the conflict is resolved.
	/// <p>First the algorithm tries to resolve the conflict by moving the node to the left. If it is
	/// not possible to move more left, the algorithm tries to move to the right. To achieve this, all
	/// nodes that are located after this node are repositioned similarly.
	/// <p>To preserve spanning tree strucure, when a dummy node represents itself a complete link, it's 
	/// position it straightened.
	/// <p>The complexity of the algorithm is quadratic, but in practice it behaves linearly,
	/// because of the high probability of either having no conflict at all, or resolving 
	/// conflicts by only changing a few coordinates.
	/// </summary>
	sealed internal class OrthLinkRepositionAlgorithm : HLevelAlgorithm
	{
		/// <summary>
		/// The marker value only has to differ from 0, which MarkDummyNodesOfStraightSegments sets
		/// on all other nodes.
		/// </summary>
		private const int MARKER_STRAIGHT_SEGMENT = 4711;
		private float _minDelta;
		private HSegment[] _segments;
		private float _leftDelta;
		private float _rightDelta;

		/// <summary>
		/// Constructor for OrthLinkRepositionAlgorithm.
		/// </summary>
		/// <param name="graph">graph</param>
		internal OrthLinkRepositionAlgorithm ( HGraph graph )
		{
			int levelFlow = graph.GetLevelFlow();
			_minDelta = graph.GetMinDistBetweenLinks(levelFlow);
		}
		/// <summary>
		/// Initializes the level positioning algorithm.
		/// </summary>
		/// <param name="upperLevel">Pointer to upper level. Can be null for last level.</param>
		/// <param name="lowerLevel">Pointer to lower level. Can be null for first level</param>
		protected internal override void Init ( HLevel upperLevel, HLevel lowerLevel )
		{
			base.Init(upperLevel,lowerLevel);
		}
		/// <summary>
		/// Cleans the class at the end of the procedure.
		/// </summary>
		internal override void Clean ()
		{
			base.Clean();
			_segments = null;
		}
		/// <summary>
		/// Performs the repositioning algorithm.
		/// </summary>
		override public void Run ()
		{
			// Segment sort values are array indices here, so HasConflict can scan forward from a
			// segment's own position.
			CreateSegmentField ();		
			// Marking happens before any move, because moving nodes changes the coordinate test in
			// IsPartOfStraightSegment.
			MarkDummyNodesOfStraightSegments ();
			ResolveAllConflicts ();			
			_segments = null;
		}
		/// <summary>
		/// Create a field of the HSegments on this level to have a fast access for the sorted array 
		/// </summary>
		internal void CreateSegmentField ()
		{
			HSegmentIterator segs = GetUpperLevel().GetSegmentsFrom ();
			HSegment seg;
			int numberOfSegments = 0;
			while (segs.HasNext())
			{
				segs.Next ();
				numberOfSegments++;
			}
			_segments = new HSegment [numberOfSegments];
			segs = GetUpperLevel().GetSegmentsFrom();
			int segmentIndex = 0;
			while (segs.HasNext())
			{
				seg = segs.Next();
				_segments [segmentIndex] = seg;
				seg.SetSortValue (segmentIndex);
				segmentIndex ++;
			}
		}

		/// <summary>
		/// mark all nodes that are part of a complete straight segment and are not end nodes of a real link:
		/// they must not be moved during repositioning algorithm:
		/// </summary>
		internal void MarkDummyNodesOfStraightSegments ()
		{
			HNodeIterator dummyNodes = GetLowerLevel().GetNodes ();
			while (dummyNodes.HasNext())
			{
				HNode dummy = dummyNodes.Next();
				if (IsPartOfStraightSegment(dummy))
					dummy.SetMarker (MARKER_STRAIGHT_SEGMENT);
				else
					dummy.SetMarker (0);
			}
		}

		/// <summary>
		/// Returns whether a segment can cause a conflict or not
		/// </summary>
		/// <param name="segment">a segment</param>
		/// <returns>whether a segment can cause a conflict or not</returns>
		internal bool CanCauseConflict(HSegment segment)
		{
			// edges from the same dummy only, if they are orthogonal
			// (convex case only!)
			if (! segment.GetOwnerLink().IsOrthogonal())
				return false;

			int direction = GetLevelFlowDir();
			// The 0.0002 tolerance keeps segments that are nearly straight from being counted as
			// going backward.
			if (segment.GetFromCoord(direction) > segment.GetToCoord(direction) + 0.0002F )
				return true;
			return false;
		}

		/// <summary>
		/// Returns whether a segment causes a conflict or not :
		/// <p>
		/// Current segment :
		/// |-----------------------------------|							&lt; direction &gt;
		///                         |-----------------------------------| &lt; sortDir &gt;
		/// </summary>
		/// <param name="segment">a segment</param>
		/// <returns>whether a segment can cause a conflict or not</returns>
		internal bool HasConflict(HSegment segment)
		{
			// edges from the same dummy only, if they are orthogonal
			// (convex case only!)
			if (! segment.GetOwnerLink().IsOrthogonal())
				return false;

			int direction = GetLevelFlowDir();
			float segToCoord = segment.GetToCoord(direction);
			bool conflict = false;
			if ( segment.GetFromCoord(direction) < segToCoord )
			{
				// A later segment conflicts when its start is within _minDelta after this end; for
				// an end of 10 and _minDelta 2 that is 8 < start < 12.
				float minControlCoordInLine = segToCoord - _minDelta;
				float maxControlCoordInLine = segToCoord + _minDelta;
				float minControlCoord, minConflictCoord, maxConflictCoord;
				// next segment in flow dir :
				int i = (int) segment.GetSortValue();
				i++;
				while (i < _segments.Length)
				{
					HSegment s = _segments [i++];
					minControlCoord = s.GetFromCoord (direction);
					minConflictCoord = minControlCoord - minControlCoordInLine;
					if (minConflictCoord<=0)
						continue;
					maxConflictCoord = maxControlCoordInLine - minControlCoord;
					// all other segments do not have to be checked, since they don't overlay at all :
					if (maxConflictCoord<=0)
						break;
					if (! CanCauseConflict (s))
						continue;
					// The deltas are running maxima over all conflicts, so one move clears the
					// largest overlap found.
					if (maxConflictCoord > _leftDelta)
						_leftDelta = maxConflictCoord;
					if (minConflictCoord > _rightDelta)
						_rightDelta = minConflictCoord;
					conflict = true; 
				}
			}
			return conflict;
		}

		/// <summary>
		/// Returns whether a node has a conflict or not, and sets the left and right deltas of conflict at 
		/// an arbitrary, conflicting line.
		/// </summary>
		/// <param name="node">a node</param>
		/// <returns>whether a node has a conflict or not</returns>
		internal bool HasConflict ( HNode node )
		{
			HSegmentIterator segs = node.GetSegmentsTo();
			// Deltas are reset for each node; HasConflict(HSegment) only ever raises them.
			_leftDelta = 0;
			_rightDelta = 0;
			HSegment seg;
			bool result = false;
			while (segs.HasNext())
			{
				seg = segs.Next();
				if (HasConflict(seg))
					result = true;
			}
			return result;
		}

		/// <summary>
		/// Resolves a conflict for a node by moving it to a new position such, that 
		/// conflict disappears.
		/// </summary>
		/// <param name="node">a node</param>
		/// <param name="minCoord">the minimal coordinate of node</param>
		internal void ResolveConflict(HNode node, float minCoord)
		{
			int direction = GetLevelFlowDir();
			if (node.IsFixedForIncremental(direction))
				return;
			float oldPos = node.GetCoord (direction);
			bool tryLeft = true;
			float newPosLeft,newPosRight;
			int numberOfLoops = 0;
			bool finished = true;
			while (HasConflict(node) && finished != false)
			{
				numberOfLoops ++;
				newPosLeft  = oldPos - _leftDelta;
				newPosRight = oldPos + _rightDelta;
				float f = 1; 
				// With a large coordinate, a small delta can round away in float; doubling it
				// ensures the node really moves.
				while(newPosLeft == oldPos && f < 1E+16F)
				{
					f *= 2;
					newPosLeft = oldPos - _leftDelta * f;
				}
				f = 1;
				while(newPosRight == oldPos && f < 1E+16F)
				{
					f *= 2;
					newPosRight = oldPos + _rightDelta * f;
				}
				// Once a move to the right has been made, it never tries left again, so the node
				// cannot swing back and forth.
				if (tryLeft && newPosLeft >= minCoord)
					MoveNode(node,newPosLeft);
				else
				{
					finished = MoveNodes (node,newPosRight);
					tryLeft = false;
				}
				oldPos = node.GetCoord (direction);
				// The loop ends after 1000 rounds or when MoveNodes hits a fixed node.
				finished &= numberOfLoops < 1000;
			}
		}
		/// <summary>
		/// Looks for conflicts for all nodes in the lower level,
		/// and resolves them if they are found.
		/// </summary>
		internal void ResolveAllConflicts ()
		{
			int direction = GetLevelFlowDir();

			HNodeIterator nodes = GetLowerLevel().GetNodes();

			HNode prevNode = null;
			HNode node;
			// The first node has no left limit.
			float minCoord = float.MinValue;
			while (nodes.HasNext())
			{
				node = nodes.Next();
				if (prevNode != null)
					minCoord += GetMinDist(prevNode,node);
				ResolveConflict(node,minCoord);
				// The limit is taken after the move, so each node is bounded by the final position
				// of the one before it.
				minCoord = node.GetCoord(direction) + node.GetSize(direction);
				prevNode = node;
			}
		}

		/// <summary>
		/// Subfunction of ResolveAllConflicts.
		/// </summary>
		/// <param name="startNode">the node to resolve the conlfict with</param>
		/// <param name="startPos">the new coordinate of the node to resolve the conflict with</param>
		/// <returns>true if conflicts could be resolved</returns>
		internal bool MoveNodes(HNode startNode, float startPos)
		{
			int direction = GetLevelFlowDir();
			// first loop : check for fixed nodes
			HNodeIterator nodes = GetLowerLevel().GetNodes();
			HNode prevNode = null;
			HNode node;
			float pos = startPos;
			// The first pass only checks, so nothing is moved when a fixed node would block the
			// shift.
			nodes.Init(startNode);
			while (nodes.HasNext())
			{
				node = nodes.Next();
				if (prevNode != null)
					pos += GetMinDist(prevNode,node);
				// Shifting stops at the first node that already leaves enough room.
				if (node.GetCoord(direction) >= pos)
					break;
				if (node.IsFixedForIncremental(direction))
					return false;
				pos += node.GetSize(direction);
				prevNode = node;
			}
			// second loop : really move nodes
			prevNode = null;
			pos = startPos;
			nodes = GetLowerLevel().GetNodes();
			nodes.Init(startNode);
			while (nodes.HasNext())
			{
				node = nodes.Next();
				if (prevNode != null)
					pos += GetMinDist(prevNode,node);
				if (node.GetCoord(direction) >= pos)
					break;
				MoveNode (node,pos);
				pos += node.GetSize(direction);
				prevNode = node;
			}
			return true;
		}

		/// <summary>
		/// Moves a node to a new coordinate, with the respect to the straightening option.
		/// </summary>
		/// <param name="node">the node to move</param>
		/// <param name="coord">the new coordinate</param>
		private void MoveNode (HNode node, float coord)
		{
			// The straight-segment check is made before the move, since moving the node breaks the
			// equal-coordinate test.
			bool isPartOfStraightSegment = IsPartOfStraightSegment(node) ||
											(node.GetLevel() == GetLowerLevel() && 
											node.GetMarker() == MARKER_STRAIGHT_SEGMENT);
			node.SetCoordWithLinkUpdate(GetLevelFlowDir() , coord);
			if (isPartOfStraightSegment)
				StraightenLink(node.GetFirstSegmentFrom().GetTo(), coord);
		}
		/// <summary>
		/// Returns if a node is part of straight segment
		/// <p>
		/// Assumes that the given node is not real node.
		/// When we arrive in the lowest level of hierarchy,
		/// dummy represents not only a dummy, but a real node
		/// </summary>
		/// <param name="node">a node to study</param>
		/// <returns>whether the node is part of straight segment or not</returns>
		private bool IsPartOfStraightSegment(HNode node)
		{
			int direction = GetLevelFlowDir();
			if (!node.IsDummyNode())
				return false;
			if (node.GetSegmentsFromCount() != 1)
				return false;
			HNode successor = node.GetFirstSegmentFrom().GetTo();
			if (!successor.IsDummyNode())
				return false;
			if (successor.GetSegmentsToCount() != 1)
				return false;
			// Exact float equality is used, so only segments that are already perfectly straight
			// qualify.
			return (successor.GetCoord (direction) == node.GetCoord (direction ));
		}

		/// <summary>
		/// Moves a node to a new coordinate, and moves all
		/// nodes belonging to the same straight segment,
		/// to eliminate links that are not straight.
		/// </summary>
		/// <param name="node">a dummy node</param>
		/// <param name="coord">a new coordinate</param>
		private void StraightenLink(HNode node, float coord)
		{
			int direction = GetLevelFlowDir();
			HNode prevNeighbor = node.GetPrevNeighbor();
			HNode nextNeighbor = node.GetNextNeighbor();
			// Straightening is skipped when the successor would not fit between its neighbors with
			// minimum spacing, so no overlap arises.
			if ( prevNeighbor != null &&
			     coord < prevNeighbor.GetCoord (direction) + prevNeighbor.GetSize (direction) + GetMinDist (prevNeighbor,node) )
				return;
			if ( nextNeighbor != null &&
			     coord > nextNeighbor.GetCoord (direction) - node.GetSize (direction) - GetMinDist (node,nextNeighbor) )
				return;
			// This recurses down the chain of dummy nodes through MoveNode until a node is not
			// part of a straight segment or has no room.
			MoveNode (node,coord);
		}
		/// <summary>
		/// Lets the graph compute the minimum distance between
		/// two nodes in the level flow direction.
		/// </summary>
		/// <param name="node1">node1</param>
		/// <param name="node2">node2</param>
		/// <returns>minimum distance between
		/// two nodes in the level flow direction.</returns>
		private float GetMinDist ( HNode node1, HNode node2 )
		{
			return GetGraph().GetMinDist(GetLevelFlowDir(),node1,node2);
		}

	} // class OrthLinkRepositionAlgorithm
} // namespace
