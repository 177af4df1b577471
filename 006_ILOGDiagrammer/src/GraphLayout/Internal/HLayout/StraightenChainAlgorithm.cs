/*
 * Straightens long chains in a hierarchical layout by moving their nodes along the within-level
 * axis (_levelFlowDir) so that consecutive segments line up. Run refreshes the level data first.
 * StraightenLongChains then collects chain start nodes level by level and calls
 * StraightenLongChain on each, over repeated passes. That walk keeps a feasible interval in shared
 * fields: SetStartInterval seeds it from the start node's neighbors, and UpdateInterval narrows it
 * node by node. When the interval becomes empty, the chain is split and TryStraightenLongChainPart
 * moves the part walked so far. With swim lanes, segments of priority 0 are ignored by every
 * segment count and lookup.
 */
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	internal sealed class StraightenChainAlgorithm : HGraphAlgorithm
	{
		/// <summary>
		/// When true, node moves also update links, and segment offsets come from the actual
		/// connection points instead of node centers.
		/// </summary>
		private bool _useConnectionPoints;

		private int _levelFlowDir;
		/// <summary>
		/// Feasible range for the start node's coordinate, kept in start-node terms so that one
		/// value positions the whole part; float.MinValue or float.MaxValue means that side is
		/// unbounded.
		/// </summary>
		private float _intervalMinForStartNode;
		private float _intervalMaxForStartNode;
		/// <summary>
		/// The same range shifted to the coordinate of the node the walk has currently reached.
		/// </summary>
		private float _intervalMinForCurrentNode;
		private float _intervalMaxForCurrentNode;
		/// <summary>
		/// Accumulated connection-point shift from the start node to the current node; subtracting
		/// it turns a current-node coordinate into a start-node coordinate.
		/// </summary>
		private float _offsetFromStartNode;
		/// <summary>
		/// Start-node coordinate that lines the start node up with its predecessor; _prefPosition2
		/// lines the last accepted node up with its successor, converted back to start-node terms.
		/// </summary>
		private float _prefPosition1;
		private float _prefPosition2;
		/// <summary>
		/// Set in Run, so every segment helper reads the value for the graph being processed.
		/// </summary>
		private bool _hasSwimLanes;

		internal StraightenChainAlgorithm(HGraph graph, bool useConnectionPoints)
		{
			Init(graph);
			_useConnectionPoints = useConnectionPoints;
			_levelFlowDir = graph.GetLevelFlow();
			_hasSwimLanes = false;
		}

		internal override void Clean()
		{
			base.Clean();
		}

		public override void Run()
		{
			HGraph graph = GetGraph();
			_hasSwimLanes = graph.HasSwimLanes();
			// The progress step is sized at two points per link, and each StraightenLongChain call
			// adds one point.
			if (_useConnectionPoints)
			{
				GetPercController().StartStep(
					graph._percForOptimizeLinks, 2 * graph.GetNumberOfLinks());
			}
			// Levels are refreshed first so that neighbor positions and sizes are current before
			// any interval is computed.
			UpdateLevels();
			StraightenLongChains();
		}

		private void UpdateLevels()
		{
			HGraph graph = GetGraph();
			HLevelIterator levels = graph.GetLevels();
			while (levels.HasNext())
			{
				levels.Next().UpdateInfo();
			}
		}


		private void StraightenLongChains()
		{
			HGraph graph = GetGraph();
			HNodeIterator nodes;
			HNode node;
			// Start nodes are gathered once, in level order, and reused by every pass.
			ArrayList startNodes = new ArrayList();

			HLevelIterator levels = graph.GetLevels();
			while (levels.HasNext())
			{
				nodes = levels.Next().GetNodes();
				while (nodes.HasNext())
				{
					node = nodes.Next();
					if (IsLongChainStartNode(node))
					{
						startNodes.Add(node);
					}
				}
			}

			// Passes repeat while any chain moved by more than MoveNode's 0.1 threshold, capped at
			// two passes per start node; with no start nodes the loop never runs. Later passes
			// matter because moving one chain can change the neighbor bounds or preferred
			// positions of another.
			int nbOfIterationsMax = 2 * startNodes.Count;
			bool newChange = true;
			while (newChange && (nbOfIterationsMax > 0))
			{
				nbOfIterationsMax--;
				newChange = false;
				IJavaStyleEnumerator startNodesEnum = TranslateUtil.Collection2JavaStyleEnum(startNodes);
				while (startNodesEnum.HasMoreElements())
				{
					node = (HNode)startNodesEnum.NextElement();
					newChange |= StraightenLongChain(node);
				}
			}
		}

		/// <summary>
		/// Walks the chain from startNode and narrows the interval at each inner node. Each time a
		/// node no longer fits, the part before it is straightened and a fresh interval is seeded
		/// at that node. Returns true if any part moved a node.
		/// </summary>
		private bool StraightenLongChain(HNode startNode)
		{
			GetPercController().AddPoints(1);
			LayoutStepPerformed();
			bool result = false;
			SetStartInterval(startNode);
			HSegment segment = GetFirstSegmentFrom(startNode);
			if (segment == null)
			{
				// startNode is also endNode
				return TryStraightenLongChainPart(startNode, null);
			}
			else
			{
				HNode startNode2 = startNode;
				HNode node = segment.GetTo();
				while (IsLongChainInnerNode(node))
				{
					if (!UpdateInterval(node))
					{
						result |= TryStraightenLongChainPart(startNode, node);
						startNode = node;
						SetStartInterval(node);
					}
					// Inner nodes have exactly one counted outgoing segment, so the first one is
					// the chain's continuation.
					node = GetFirstSegmentFrom(node).GetTo();
				}
				// The end node joins the last part only when it qualifies as an end node and still
				// fits the interval; otherwise the part stops just before it.
				if (IsLongChainEndNode(node) && UpdateInterval(node))
				{
					result |= TryStraightenLongChainPart(startNode, null);
				}
				else
				{
					result |= TryStraightenLongChainPart(startNode, node);
				}
				return result;
			}
		}

		/// <summary>
		/// Moves the part from startNode up to, but not including, endNode to one aligned position.
		/// A single-node part (no outgoing segment, or one leading straight to endNode) is moved
		/// only when an alignment lies strictly inside the interval. Predecessor alignment is tried
		/// only when there is no outgoing segment or the incoming link is orthogonal. Longer parts
		/// prefer successor alignment, fall back to predecessor alignment, and clamp the result
		/// into the interval.
		/// </summary>
		private bool TryStraightenLongChainPart(HNode startNode, HNode endNode)
		{
			HSegment firstSegment = GetFirstSegmentFrom(startNode);
			HSegment secondSegment;
			float fromOffset, toOffset, preferedPosition;
			bool result = false;
			if (firstSegment == null || firstSegment.GetTo() == endNode)
			{
				secondSegment = GetFirstSegmentTo(startNode);
				if (secondSegment != null)
				{
					if (firstSegment == null || secondSegment.GetOwnerLink().IsOrthogonal())
					{
						preferedPosition = _prefPosition1;
						if ((_intervalMinForStartNode < preferedPosition)
							&& (preferedPosition < _intervalMaxForStartNode))
						{
							return MoveNode(startNode, preferedPosition);
						}
					}
				}
				if (firstSegment != null)
				{
					if ((secondSegment == null) || firstSegment.GetOwnerLink().IsOrthogonal())
					{
						preferedPosition = _prefPosition2;
						if ((_intervalMinForStartNode < preferedPosition)
							&& (preferedPosition < _intervalMaxForStartNode))
						{
							return MoveNode(startNode, preferedPosition);
						}
					}
				}
				return false;
			}
			else
			{
				// Example: interval [50, 80], _prefPosition2 = 95 and _prefPosition1 = 40; 95 lies
				// outside, so 40 is taken and then clamped up to 50.
				preferedPosition = _prefPosition2;
				if (preferedPosition < _intervalMinForStartNode || preferedPosition > _intervalMaxForStartNode)
				{
					preferedPosition = _prefPosition1;
				}
				if (preferedPosition < _intervalMinForStartNode)
				{
					preferedPosition = _intervalMinForStartNode;
				}
				if (preferedPosition > _intervalMaxForStartNode)
				{
					preferedPosition = _intervalMaxForStartNode;
				}
				HNode node = startNode;
				while (node != endNode)
				{
					result |= MoveNode(node, preferedPosition);

					// try to snap connection points
					if (result && _useConnectionPoints)
					{
						secondSegment = GetFirstSegmentTo(node);
						if (secondSegment != null && !node.IsDummyNode())
						{
							// adjust connection point before
							float delta = secondSegment.GetToCoord(_levelFlowDir) - secondSegment.GetFromCoord(_levelFlowDir);
							if (-0.00001f < delta && delta < 0.00001f)
							{
								MoveNode(node, node.GetCoord(_levelFlowDir) + delta);
							}
							// adjust connection point after
							delta = secondSegment.GetToCoord(_levelFlowDir) - secondSegment.GetFromCoord(_levelFlowDir);
							if (-0.00001f < delta && delta < 0.00001f)
							{
								float[] toPoint = secondSegment.GetToPoint();
								toPoint[_levelFlowDir] += delta;
							}
						}
					}
					// With a null endNode the walk stops at the first node that has no outgoing
					// segment.
					firstSegment = GetFirstSegmentFrom(node);
					if (firstSegment == null)
					{
						break;
					}
					node = firstSegment.GetTo();
					fromOffset = GetConnectionPointOffset(firstSegment, false);
					toOffset = GetConnectionPointOffset(firstSegment, true);
					// Places the next node so that the segment's endpoints align: add the
					// attachment offset on the segment's from node and subtract the one on its to
					// node. Example: at position 100 with a from-side offset of 20 and a to-side
					// offset of 10, the next node goes to 110, so both ends sit at 120.
					preferedPosition += toOffset - fromOffset;
				}
				return result;
			}
		}

		/// <summary>
		/// Returns true only when the resulting coordinate differs by more than 0.1, so tiny float
		/// drift does not keep the passes in StraightenLongChains going. With connection points,
		/// SetCoordWithLinkUpdate is used so that attached link points follow the node.
		/// </summary>
		internal bool MoveNode(HNode node, float coord)
		{
			float oldCoord = node.GetCoord(_levelFlowDir);
			if (oldCoord != coord)
			{
				if (_useConnectionPoints)
				{
					node.SetCoordWithLinkUpdate(_levelFlowDir, coord);
				}
				else
				{
					node.SetCoord(_levelFlowDir, coord);
				}
				float delta = oldCoord - node.GetCoord(_levelFlowDir);
				if (-0.1f > delta || delta > 0.1f)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Resets the shared interval state for a new chain part. The start and current intervals
		/// both begin as the node's own neighbor bounds, and the offset begins at zero.
		/// </summary>
		internal void SetStartInterval(HNode startNode)
		{
			float intervalMin = SmallestPossibleCoordinate(startNode);
			float intervalMax = LargestPossibleCoordinate(startNode);
			_intervalMinForCurrentNode = intervalMin;
			_intervalMaxForCurrentNode = intervalMax;
			_intervalMinForStartNode = intervalMin;
			_intervalMaxForStartNode = intervalMax;
			_offsetFromStartNode = 0;
			_prefPosition1 = GetPrefStartPosition(startNode);
			_prefPosition2 = GetPrefEndPosition(startNode);
		}

		/// <summary>
		/// Shifts the current interval onto node by the connection-point shift of its incoming
		/// segment, then intersects it with node's own bounds. Returns false, leaving the start
		/// interval as it was, when the two do not overlap. Example: current [0, 40] with a shift
		/// of 10 becomes [10, 50]; node bounds [30, 90] narrow it to [30, 50], and with an offset
		/// of 10 the start interval becomes [20, 40].
		/// </summary>
		internal bool UpdateInterval(HNode node)
		{
			HSegment segment = GetFirstSegmentTo(node);
			float intervalMin = SmallestPossibleCoordinate(node);
			float intervalMax = LargestPossibleCoordinate(node);
			float delta = GetConnectionPointOffset(segment, true) - GetConnectionPointOffset(segment, false);
			_offsetFromStartNode += delta;
			// The unbounded sentinels are not shifted, so an open side stays open.
			if (_intervalMinForCurrentNode != float.MinValue)
			{
				_intervalMinForCurrentNode += delta;
			}
			if (_intervalMaxForCurrentNode != float.MaxValue)
			{
				_intervalMaxForCurrentNode += delta;
			}
			if (intervalMax < _intervalMinForCurrentNode
				|| intervalMin > _intervalMaxForCurrentNode)
			{
				return false;
			}
			// Updated only once the node is known to fit, so _prefPosition2 always refers to the
			// last accepted node.
			_prefPosition2 = GetPrefEndPosition(node) - _offsetFromStartNode;
			if (_intervalMinForCurrentNode < intervalMin)
			{
				_intervalMinForStartNode = intervalMin - _offsetFromStartNode;
				_intervalMinForCurrentNode = intervalMin;
			}
			if (_intervalMaxForCurrentNode > intervalMax)
			{
				_intervalMaxForStartNode = intervalMax - _offsetFromStartNode;
				_intervalMaxForCurrentNode = intervalMax;
			}
			return true;
		}

		/// <summary>
		/// Start-node coordinate that puts the incoming segment's endpoints level with the
		/// predecessor's current position; with no incoming segment, the node's own coordinate.
		/// </summary>
		private float GetPrefStartPosition(HNode node)
		{
			HSegment segment = GetFirstSegmentTo(node);
			if (segment == null)
			{
				return node.GetCoord(_levelFlowDir);
			}
			return segment.GetFrom().GetCoord(_levelFlowDir) + GetConnectionPointOffset(segment, true) - GetConnectionPointOffset(segment, false);
		}

		/// <summary>
		/// Likewise for the outgoing segment and the successor's current position.
		/// </summary>
		private float GetPrefEndPosition(HNode node)
		{
			HSegment segment = GetFirstSegmentFrom(node);
			if (segment == null)
			{
				return node.GetCoord(_levelFlowDir);
			}
			return segment.GetTo().GetCoord(_levelFlowDir) + GetConnectionPointOffset(segment, false) - GetConnectionPointOffset(segment, true);
		}

		/// <summary>
		/// Distance from the node's coordinate to where the segment attaches, on the from node when
		/// fromSide is true and on the to node otherwise. It falls back to half the node size (its
		/// center) when connection points are off, for zero-size dummy nodes, and for unfixed sides
		/// under connector style 100 unless the node is an east-west port auxiliary node.
		/// </summary>
		private float GetConnectionPointOffset(HSegment segment, bool fromSide)
		{
			HNode endNode = fromSide ? segment.GetFrom() : segment.GetTo();
			bool fixedSide = fromSide ? segment.IsFromSideFixed() : segment.IsToSideFixed();
			bool isEastWestPortStyle = GetGraph().GetConnectorStyle() == 100;
			if (!_useConnectionPoints
				|| (endNode.IsDummyNode() && 0 == endNode.GetSize(_levelFlowDir))
				|| (isEastWestPortStyle && !fixedSide && !endNode.IsEastWestPortAuxNode()))
			{
				return 0.5f * endNode.GetSize(_levelFlowDir);
			}
			float coord;
			if (fromSide)
			{
				coord = segment.GetFromCoord(_levelFlowDir);
			}
			else
			{
				coord = segment.GetToCoord(_levelFlowDir);
			}
			coord -= endNode.GetCoord(_levelFlowDir);
			return coord;
		}

		/// <summary>
		/// Lowest coordinate the node may take: the previous neighbor's far edge plus the minimum
		/// gap. Example: previous at 10 with size 30 and a gap of 5 gives 45.
		/// </summary>
		private float SmallestPossibleCoordinate(HNode node)
		{
			HNode previous = node.GetPrevNeighbor();
			if (previous != null)
			{
				int dim = _levelFlowDir;
				float smallestPossible = previous.GetCoord(dim) + previous.GetSize(dim);
				smallestPossible += GetMinDist(previous, node);
				return smallestPossible;
			}
			return float.MinValue;
		}

		/// <summary>
		/// Highest coordinate for the node's origin that still leaves the minimum gap before the
		/// next neighbor. Example: next at 200, gap 5 and node size 40 give 155.
		/// </summary>
		private float LargestPossibleCoordinate(HNode node)
		{
			HNode next = node.GetNextNeighbor();
			if (next != null)
			{
				int dim = _levelFlowDir;
				float largestPossible = next.GetCoord(dim);
				largestPossible -= GetMinDist(next, node) + node.GetSize(dim);
				return largestPossible;
			}
			return float.MaxValue;
		}

		private float GetMinDist(HNode node1, HNode node2)
		{
			return GetGraph().GetMinDist(_levelFlowDir, node1, node2);
		}

		/// <summary>
		/// With swim lanes, only segments of nonzero priority are counted; otherwise the node's own
		/// count is used.
		/// </summary>
		private int GetSegmentsFromCount(HNode node)
		{
			if (_hasSwimLanes)
			{
				int nb = 0;
				HSegmentIterator segments = node.GetSegmentsFrom();
				while (segments.HasNext())
				{
					if (segments.Next().GetPriority() != 0f)
					{
						nb++;
					}
				}
				return nb;
			}
			else
			{
				return node.GetSegmentsFromCount();
			}
		}

		private int GetSegmentsToCount(HNode node)
		{
			if (_hasSwimLanes)
			{
				int nb = 0;
				HSegmentIterator segments = node.GetSegmentsTo();
				while (segments.HasNext())
				{
					if (segments.Next().GetPriority() != 0f)
					{
						nb++;
					}
				}
				return nb;
			}
			else
			{
				return node.GetSegmentsToCount();
			}
		}

		/// <summary>
		/// A node starts a chain if it is not fixed and either has no incoming and exactly one
		/// outgoing segment, or has one incoming and at most one outgoing segment while its
		/// predecessor is neither an inner node nor itself a start node. The check recurses
		/// backward through predecessors. With swim lanes, nodeBefore is the source of the last
		/// counted segment.
		/// </summary>
		private bool IsLongChainStartNode(HNode node)
		{
			if (node.IsFixedForIncremental(_levelFlowDir)) { return false; }
			int nbOutSegments = GetSegmentsFromCount(node);
			int nbInSegments;
			HNode nodeBefore = null;

			if (_hasSwimLanes)
			{
				nbInSegments = 0;
				HSegmentIterator segments = node.GetSegmentsTo();
				while (segments.HasNext())
				{
					HSegment segment = segments.Next();
					if (segment.GetPriority() != 0f)
					{
						nbInSegments++;
						nodeBefore = segment.GetFrom();
					}
				}
			}
			else
			{
				nbInSegments = node.GetSegmentsToCount();
				if (nbInSegments > 0)
				{
					nodeBefore = node.GetFirstSegmentTo().GetFrom();
				}
			}
			switch (nbInSegments)
			{
				case 0:
					return nbOutSegments == 1;
				case 1:
					if (nbOutSegments > 1) { return false; }
					if (IsLongChainInnerNode(nodeBefore)) { return false; }
					if (IsLongChainStartNode(nodeBefore)) { return false; }
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// An end node is not fixed and either has exactly one incoming and no outgoing segment, or
		/// has at most one incoming and one outgoing segment whose target is neither an inner node
		/// nor an end node.
		/// </summary>
		private bool IsLongChainEndNode(HNode node)
		{
			if (node.IsFixedForIncremental(_levelFlowDir)) { return false; }
			int nbInSegments = GetSegmentsToCount(node);
			int nbOutSegments;
			HNode nodeAfter = null;

			if (_hasSwimLanes)
			{
				nbOutSegments = 0;
				HSegmentIterator segments = node.GetSegmentsFrom();
				while (segments.HasNext())
				{
					HSegment segment = segments.Next();
					if (segment.GetPriority() != 0f)
					{
						nbOutSegments++;
						nodeAfter = segment.GetTo();
					}
				}
			}
			else
			{
				nbOutSegments = node.GetSegmentsFromCount();
				if (nbOutSegments > 0)
				{
					nodeAfter = node.GetFirstSegmentFrom().GetTo();
				}
			}
			switch (nbOutSegments)
			{
				case 0:
					return nbInSegments == 1;
				case 1:
					if (nbInSegments > 1) { return false; }
					if (IsLongChainInnerNode(nodeAfter)) { return false; }
					if (IsLongChainEndNode(nodeAfter)) { return false; }
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Fixed nodes never count as inner nodes, which also ends the walk in StraightenLongChain.
		/// </summary>
		private bool IsLongChainInnerNode(HNode node)
		{
			if (node.IsFixedForIncremental(_levelFlowDir)) { return false; }
			return GetSegmentsFromCount(node) == 1 && GetSegmentsToCount(node) == 1;
		}

		/// <summary>
		/// Returns null when no eligible segment exists, and callers rely on null to detect the end
		/// of a chain.
		/// </summary>
		private HSegment GetFirstSegmentFrom(HNode node)
		{
			if (_hasSwimLanes)
			{
				HSegmentIterator segments = node.GetSegmentsFrom();
				while (segments.HasNext())
				{
					HSegment segment = segments.Next();
					if (segment.GetPriority() != 0f)
					{
						return segment;
					}
				}
				return null;
			}
			else
			{
				if (node.GetSegmentsFromCount() == 0) { return null; }
				return node.GetFirstSegmentFrom();
			}
		}

		private HSegment GetFirstSegmentTo(HNode node)
		{
			if (_hasSwimLanes)
			{
				HSegmentIterator segments = node.GetSegmentsTo();
				while (segments.HasNext())
				{
					HSegment segment = segments.Next();
					if (segment.GetPriority() != 0f)
					{
						return segment;
					}
				}
				return null;
			}
			else
			{
				if (node.GetSegmentsToCount() == 0) { return null; }
				return node.GetFirstSegmentTo();
			}
		}
	}
}
