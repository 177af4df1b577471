using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// link in the hierarchical graph.
	/// a link is defined by a start segment, an end segment and an optional chain of node
	/// if a link between two node is represented by x segments, then x-1 dummy nodes are needed to create a chain of x segments
	/// however, it is possible that some dummy nodes are connected to only one segment. those nodes are not simmetric to real nodes but are needed to maintain link bending
	/// link could be reversed
	/// </summary>
	internal sealed class HLink : HGraphMember
	{
		/// <summary>
		/// the start segment of the link
		/// </summary>
		HSegment _startSegment;

		/// <summary>
		/// the end segment of the link
		/// </summary>
		HSegment _endSegment;

		/// <summary>
		/// the coordinate of the starting point (on the start node)
		/// </summary>
		float[] _fromCoord;

		/// <summary>
		/// the coordinate of the ending point (on the end node)
		/// </summary>
		float[] _toCoord;

		/// <summary>
		/// fork coordinate of the starting point (on the start node)
		/// </summary>
		float _fromForkPoint;

		/// <summary>
		/// fork coordinate of the ending point (on the end node)
		/// </summary>
		float _toForkPoint;

		/// <summary>
		/// the link style.
		/// </summary>
		int _linkStyle;

		/// <summary>
		/// the link thickness.
		/// </summary>
		float _thickness;

		/// <summary>
		/// whether this link is fixed at the from end point.
		/// </summary>
		internal bool _fromFixed;

		/// <summary>
		/// whether this link is fixed at the to end point.
		/// </summary>
		internal bool _toFixed;

		/// <summary>
		/// the offset from the from node to the first point of the link
		/// </summary>
		internal float _offsetToFixedFromPoint;

		/// <summary>
		/// the offset from the to node to the last point of the link
		/// </summary>
		internal float _offsetToFixedToPoint;

		// see UNSPECIFIED, NORTH, .., WEST
		/// <summary>
		/// From port number.
		/// </summary>
		int _fromPortNumber;

		/// <summary>
		/// To port number.
		/// </summary>
		int _toPortNumber;

		/// <summary>
		/// From port side.
		/// </summary>
		int _fromPortSide;

		/// <summary>
		/// To port side.
		/// </summary>
		int _toPortSide;

		/// <summary>
		/// Original from port side.
		/// </summary>
		int _origFromPortSide;

		/// <summary>
		/// Original to port side.
		/// </summary>
		int _origToPortSide;

		/// <summary>
		/// variable to keep points for incremental layout.
		/// </summary>
		InternalPoint[] _pointsForIncremental;

		// port numbers and sides
        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int UNSPECIFIED = -1;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int NORTH_OR_SOUTH = -2;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int EAST_OR_WEST = -3;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int NORTH = 0;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int EAST = 1;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int SOUTH = 2;

        /// <summary>
        /// port numbers and sides
        /// </summary>
		internal const int WEST = 3;

        /// <summary>
        /// The side a link enters along the flow (north) and the side it leaves (south).
        /// </summary>
		internal const int TOP = NORTH;

        /// <summary>
        /// The side a link leaves along the flow.
        /// </summary>
		internal const int BOTTOM = SOUTH;

        /// <summary>
        /// Initializes a new instance of the HLink class.
        /// </summary>
		internal HLink(HNode fromNode, HNode toNode)
		{
			_startSegment = _endSegment = new HSegment(fromNode, toNode);
			_thickness = 0;
			_fromCoord = new float[2];
			_toCoord = new float[2];
			_fromPortNumber = UNSPECIFIED;
			_toPortNumber = UNSPECIFIED;
			_fromPortSide = UNSPECIFIED;
			_toPortSide = UNSPECIFIED;
			_origFromPortSide = UNSPECIFIED;
			_origToPortSide = UNSPECIFIED;
			// MaxValue marks a fork point that has not been set.
			_fromForkPoint = System.Single.MaxValue;
			_toForkPoint = System.Single.MaxValue;
		}

        /// <summary>
        /// Onces that the link is inserted in the graph, the segments start, end are initially the same, after inversion, the segment are two
        /// in this case, the method insert both segments and the dummy node
        /// </summary>
		internal void ActAfterAddToGraph()
		{
			HNode fromNode = GetFrom();
			HSegment segment = _startSegment;
			HGraph graph = GetOwnerGraph();
			while (segment != null)
			{
				graph.AddSegment(segment);
				segment.SetOwner(this);
				// The loop stops at the end segment, so the real to node is never added. Only
				// intermediate dummy nodes are added and given this link as owner.
				if (segment == _endSegment) break;
				fromNode = segment.GetOpposite(fromNode);
				graph.AddNode(fromNode);
				fromNode.SetOwner(this);
				segment = fromNode.GetOpposite(segment);
			}
		}

        /// <summary>
        /// Once that the link is removed from the graph, the segments start, end are initially the same, after inversion, the segment are two
        /// in this case, the method remove both segments and the dummy nodes
        /// </summary>
		internal void ActBeforeRemoveFromGraph()
		{
			HNode fromNode = GetFrom();
			HSegment segment = _startSegment;
			HGraph graph = GetOwnerGraph();
			while (segment != null)
			{
				graph.RemoveSegment(segment);
				if (segment == _endSegment) break;
				fromNode = segment.GetOpposite(fromNode);
				// The next segment must be read from the node before that node is removed from the
				// graph.
				segment = fromNode.GetOpposite(segment);
				graph.RemoveNode(fromNode);
			}
		}
		/// <summary>
		/// Method called when removing a link temporarily when
		///     making east to west links
		/// when the start segment and the end segment are the same, remove the segment from the nodes.
		/// In fact the link is removed and recreated to be modified.
		/// </summary>
		internal void ActWhenMakeEastWestLink()
		{
			// save the segments
			// need to do this as after the removing the from or to may be
			// updated and we loose the real from and to
			HNode from = GetFrom();
			HNode to = GetTo();

			if (_startSegment.GetFrom().ContainsFromSegment(_startSegment)) _startSegment.GetFrom().FromRemove(_startSegment);
			if (_startSegment.GetTo().ContainsToSegment(_startSegment)) _startSegment.GetTo().ToRemove(_startSegment);
			if (_endSegment.GetFrom().ContainsFromSegment(_endSegment)) _endSegment.GetFrom().FromRemove(_endSegment);
			if (_endSegment.GetTo().ContainsToSegment(_endSegment)) _endSegment.GetTo().ToRemove(_endSegment);

			// After the segments are detached, the link collapses to a single segment. Reversal is
			// cleared so that the from and to set next read directly.
			_startSegment = _endSegment;

			if (_startSegment.IsReversed()) _startSegment.ReverseWithoutUpdate();

			_startSegment.SetFrom(from);
			_startSegment.SetTo(to);
		}
		
		// for incremental layout
        /// <summary>
        /// for incremental layout
        /// </summary>
		internal void MarkForIncremental()
		{
			_pointsForIncremental = null;
		}

        /// <summary>
        /// for incremental layout
        /// </summary>
		internal void SetPointsForIncremental(InternalPoint[] points)
		{
			_pointsForIncremental = points;
		}

        /// <summary>
        /// for incremental layout
        /// </summary>
		internal InternalPoint[] GetPointsForIncremental()
		{
			return _pointsForIncremental;
		}

        /// <summary>
        /// used for incremental layout
        /// </summary>
		internal bool IsCrossingAt(float coordInEdgeFlow)
		{
			HGraph graph = GetOwnerGraph();
			float xx, yy, x1, y1;
			InternalPoint[] points = GetPointsForIncremental();
			int edgeFlowDir = graph.GetEdgeFlow();

			if (points == null || points.Length == 0)
			{
				return false;
			}

			xx = points[0].X;
			yy = points[0].Y;
			for (int i = 1; i < points.Length; i++)
			{
				x1 = points[i].X;
				y1 = points[i].Y;
				if (edgeFlowDir == 1)
				{
					// With edge flow 1 the flow coordinate is Y, otherwise it is X. The test is
					// true when coordInEdgeFlow falls within any polyline segment's range, ends
					// included.
					if ((yy <= coordInEdgeFlow && coordInEdgeFlow <= y1) ||
						(y1 <= coordInEdgeFlow && coordInEdgeFlow <= yy))
					{
						return true;
					}
				}
				else
				{
					if ((xx <= coordInEdgeFlow && coordInEdgeFlow <= x1) ||
						(x1 <= coordInEdgeFlow && coordInEdgeFlow <= xx))
					{
						return true;
					}
				}
				xx = x1;
				yy = y1;
			}
			return false;
		}

        /// <summary>
        /// used for incremental layout
        /// </summary>
		internal float GetCrossCoordAt(float coordInEdgeFlow)
		{
			HGraph graph = GetOwnerGraph();
			double xx, yy;
			double x1, y1;
			InternalPoint[] points = GetPointsForIncremental();
			int edgeFlowDir = graph.GetEdgeFlow();

			if (points == null || points.Length == 0)
			{
				return 0;
			}

			xx = points[0].X;
			yy = points[0].Y;

			for (int i = 1; i < points.Length; i++)
			{
				x1 = points[i].X;
				y1 = points[i].Y;

				if (edgeFlowDir == 1)
				{
					if ((yy <= coordInEdgeFlow && coordInEdgeFlow <= y1) ||
						(y1 <= coordInEdgeFlow && coordInEdgeFlow <= yy))
					{
						// A segment with no extent in the flow direction has no slope, so its
						// start coordinate is returned and division by zero is avoided.
						if (yy == y1)
							return (float)xx;
						// Linear interpolation. Example: from (0,0) to (10,20) at Y=5 gives X=2.5.
						return (float)((x1 - xx) / (y1 - yy) * (coordInEdgeFlow - yy) + xx);
					}
				}
				else
				{
					if ((xx <= coordInEdgeFlow && coordInEdgeFlow <= x1) ||
						(x1 <= coordInEdgeFlow && coordInEdgeFlow <= xx))
					{
						if (xx == x1)
							return (float)yy;
						return (float)((y1 - yy) / (x1 - xx) * (coordInEdgeFlow - xx) + yy);
					}
				}
				xx = x1;
				yy = y1;
			}
			// Zero is also the result when nothing crosses, so callers cannot tell it apart from a
			// real crossing at 0.
			return 0;
		}

        /// <summary>
        /// used to check if a link has dummy nodes
        /// </summary>
        internal bool HasDummyNodes()
		{
			return _startSegment != _endSegment;
		}

        /// <summary>
        /// used to create a chain of nodes and segments.
        /// create and return a dummynode
        /// </summary>
        internal HNode AddDummyNode(HSegment segment)
		{
			HNode dummyNode = null;
			// reverse the segment such that the target node is the one that makes
			// the junction point
			bool reversed = segment.IsReversed();
			if (reversed) segment.ReverseWithoutUpdate();

			// temporarily store the segment that the target would make
			// BUT this segment could be later updated by addSegment
			// if the target is a dummy
			HSegment fromSeg;
			HNode toNode = segment.GetTo();
			HGraph graph = GetOwnerGraph();

			dummyNode = graph.NewDummyHNode(this);
			// Dummy nodes take the swim lane of the link's real target.
			dummyNode.SetSwimLane(GetTo().GetSwimLane());
			HSegment newSeg = graph.NewHSegment(dummyNode, toNode, this);

			newSeg.CopyProperties(segment);

			// The segment was temporarily un-reversed so that toNode is the junction. It is
			// reversed back here, along with the new segment, and the from lists are patched
			// instead of the to lists.
			if (reversed)
			{
				segment.ReverseWithoutUpdate();
				newSeg.ReverseWithoutUpdate();

				// fromSeg records the position of the removed segment in toNode's list, so the new
				// segment is inserted in its place and the ordering is kept.
				fromSeg = toNode.FromRemove(segment);
				segment.SetFrom(dummyNode);
				dummyNode.FromAdd(segment, null);
				dummyNode.ToAdd(newSeg, null);
				toNode.FromAdd(newSeg, fromSeg);
			}
			else
			{
				fromSeg = toNode.ToRemove(segment);
				segment.SetTo(dummyNode);
				dummyNode.ToAdd(segment, null);
				dummyNode.FromAdd(newSeg, null);
				toNode.ToAdd(newSeg, fromSeg);
			}
			// update the link start/end segment 
			if (_startSegment == segment)
			{
				if (_endSegment == segment)
				{
					_endSegment = newSeg;
				}
				else if (!toNode.IsDummyNode())
				{
					_startSegment = newSeg;
				}
			}
			else if (_endSegment == segment && !toNode.IsDummyNode())
			{
				_endSegment = newSeg;
			}
			return dummyNode;
		}

        /// <summary>
        /// For east to west orthogonal links
        /// Insert 3 segments between the starting node and the ending node
        ///     where in different layers.
        /// From
        ///   O--X--------->O
        /// to
        ///   O--X-->[]-->O
        ///      |  | |
        /// The link begins at the first segment of (O--X)
        /// and ends at the last segment (|-->O) and the two
        /// dummy nodes are []
        /// </summary>
        internal void AddTwoDummyNodesAtEastWestLink()
		{
			// Create two dummy nodes
			HNode node1 = new HNode();			// []
			HNode node2 = new HNode();			// []

			HSegment segment0 = GetStartSegment();	// 0-----------> segment0
			HSegment segment1 = new HSegment(node1, node2);
			HSegment segment2 = new HSegment(node2, GetTo());

			node1.SetOwner(this);
			node2.SetOwner(this);
			node1.SetSwimLane(GetTo().GetSwimLane());
			node2.SetSwimLane(GetTo().GetSwimLane());

			segment0.SetOwner(this);
			segment1.SetOwner(this);
			segment2.SetOwner(this);

			segment0.SetTo(node1);
			node1.ToAdd(segment0, null);
			node1.FromAdd(segment1, null);
			node2.ToAdd(segment1, null);
			node2.FromAdd(segment2, null);

			// The start segment keeps its from end and is redirected into node1. The new nodes are
			// wired only into the node lists and are not added to the graph here.
			_endSegment = segment2;
		}

        /// <summary>
        /// The dummy node is a node contained inside a link, which is not a real node,
        ///     but it is needed to create a polyline edge that connects two nodes in a given direction
        /// When removing the dummy node, update the associated link topology
        /// </summary>
        internal void RemoveDummyNode(HNode dummyNode)
		{
			HGraph graph = GetOwnerGraph();
			HSegment fromSegment = dummyNode.GetFirstSegmentTo();
			if (fromSegment == null)
				fromSegment = dummyNode.GetFirstSegmentFrom();

			HSegment toSegment = dummyNode.GetOpposite(fromSegment);

			HNode oppositeNode = toSegment.GetOpposite(dummyNode);
			dummyNode.Remove(fromSegment);
			dummyNode.Remove(toSegment);

			HSegment oldOppositeSegment;

			// The dummy's two segments are merged into fromSegment, which is reattached to the
			// node beyond toSegment. Which end is rewired depends on toSegment's direction at that
			// node.
			if (fromSegment.GetFrom() == dummyNode)
			{
				if (toSegment.GetFrom() == oppositeNode)
				{
					oldOppositeSegment = oppositeNode.FromRemove(toSegment);
				}
				else
				{
					oppositeNode.ToRemove(toSegment);
					oldOppositeSegment = null;
				}
				fromSegment.SetFrom(oppositeNode);
				oppositeNode.FromAdd(fromSegment, oldOppositeSegment);
			}
			else
			{ // fromSegment.getTo() == dummyNode
				if (toSegment.GetTo() == oppositeNode)
				{
					oldOppositeSegment = oppositeNode.ToRemove(toSegment);
				}
				else
				{
					oppositeNode.FromRemove(toSegment);
					oldOppositeSegment = null;
				}
				fromSegment.SetTo(oppositeNode);
				oppositeNode.ToAdd(fromSegment, oldOppositeSegment);
			}
			graph.RemoveNode(dummyNode);
			graph.RemoveSegment(toSegment);
			// If the dropped segment was the link's first or last segment, the surviving segment
			// takes its place so that GetFrom and GetTo stay valid.
			if (toSegment == _startSegment)
			{
				_startSegment = fromSegment;
			}
			if (toSegment == _endSegment)
			{
				_endSegment = fromSegment;
			}
		}

        /// <summary>
        /// the link is seen as a chain of nodes, the method provide an iterator for this chain.
        /// a link has a starting node, an ending node but can contain more nodes ( like in the case of edges that connect children and parent nodes).
		/// Note: Iterator points to the dummy nodes on this link and doesn't include _startSegment.getFrom()
        /// </summary>
        internal HNodeIterator GetNodes()
		{
			if (HasDummyNodes())
			{
				return new AnonClass_1(this);
			}
			else
			{
				return new AnonClass_2();
			}
		}

		// ------------ point operations


        /// <summary>
        /// returns a link intermediate point used for orthogonal point.
        /// </summary>
        internal InternalPoint[] GetIntermediatePoints()
		{
			// Optimize marks nodes invalid, so both passes below must skip invalid nodes in the
			// same way or the array length and the fill count would differ.
			Optimize();
			int length = 0;
			HNodeIterator iter = GetNodes();
			HNode node = null;
			while (iter.HasNext())
			{
				node = iter.Next();
				if (!node.IsInvalid())
				{
					length++;
					// Sized nodes contribute two points, their two corners, so the count and the
					// fill below must use the same width or height test.
					if ((node.GetWidth() != 0) || (node.GetHeight() != 0))
					{
						length++;
					}
				}
			}
			InternalPoint[] result = new InternalPoint[length];
			iter = GetNodes();
			int i = 0;
			while (iter.HasNext())
			{
				node = iter.Next();
				if (!node.IsInvalid())
				{
					result[i++] = new InternalPoint(node.GetX(), node.GetY());
					if (node.GetWidth() != 0 || node.GetHeight() != 0)
					{
						result[i++] = new InternalPoint(node.GetX() + node.GetWidth(),
							node.GetY() + node.GetHeight());
					}
				}
			}
			return result;
		}

        /// <summary>
        ///  Returns the coordinates of the starting point.
        /// </summary>
        internal InternalPoint GetFromPoint()
		{
			return new InternalPoint(_fromCoord[0], _fromCoord[1]);
		}

        /// <summary>
        /// Returns the coordinates of the ending point.
        /// </summary>
        internal InternalPoint GetToPoint()
		{
			return new InternalPoint(_toCoord[0], _toCoord[1]);
		}

        /// <summary>
        /// translate the coordinates of the starting and ending points and all the dummy nodes if updatePath
        /// </summary>
        internal void ShiftBy(float dx, float dy, bool updatePath)
		{
			_fromCoord[0] = _fromCoord[0] + dx;
			_fromCoord[1] = _fromCoord[1] + dy;
			_toCoord[0] = _toCoord[0] + dx;
			_toCoord[1] = _toCoord[1] + dy;
			if (updatePath)
			{
				HNodeIterator iter = GetNodes();
				while (iter.HasNext())
				{
					iter.Next().ShiftBy(dx, dy);
				}
			}
		}

        /// <summary>
        /// change the sign of  the coordinates of the starting and ending points and all the dummy nodes if updatePath
        /// </summary>
        internal void Mirror(int coordinateIndex, bool updatePath)
		{

			_fromCoord[coordinateIndex] = -_fromCoord[coordinateIndex];
			_toCoord[coordinateIndex] = -_toCoord[coordinateIndex];

			// Stored incremental points are mirrored as well, so that later crossing tests match
			// the mirrored coordinates.
			if (_pointsForIncremental != null)
			{
				for (int i = 0; i < _pointsForIncremental.Length; i++)
				{
					if (coordinateIndex == 0)
					{
						_pointsForIncremental[i].X = -_pointsForIncremental[i].X;
					}
					else
					{
						_pointsForIncremental[i].Y = -_pointsForIncremental[i].Y;
					}
				}
			}

			if (updatePath)
			{
				HNodeIterator iter = GetNodes();
				while (iter.HasNext())
				{
					iter.Next().Mirror(coordinateIndex);
				}
			}
		}

		// ---------- optimization

        /// <summary>
        /// to call after crossing min and before creating orthogonal points:
        ///     remove useless nodes between the link start and end
        /// a node A is "useless" if all the other nodes that belong to the links are Aligned with A in one of 4 directions
        /// </summary>
		private void Optimize()
		{
            HNodeIterator iter = GetNodes();
            HNode node = null;
            HNode lastAddedNode = null;
            HNode lastNode = null;
            float lastCoord0, lastCoord1;
            float coord0, coord1;
            float minSegL = GetOwnerGraph().GetLayout().MinStartSegmentLength;
            float dx, dy;

            lastCoord0 = GetFromCoord(0);
            lastCoord1 = GetFromCoord(1);
            while (iter.HasNext())
            {
                node = iter.Next();
                if (!node.IsInvalid())
                {
                    coord0 = node.GetX();
                    coord1 = node.GetY();
                    dx = coord0 > lastCoord0 ? coord0 - lastCoord0 : lastCoord0 - coord0;
                    dy = coord1 > lastCoord1 ? coord1 - lastCoord1 : lastCoord1 - coord1;
                    // The first kept point is measured against MinStartSegmentLength from the from
                    // point, and minSegL drops to 0 after it. Only exact duplicates are dropped
                    // later. Example: with a length of 10, a point 4 right and 6 down of the start
                    // is invalidated.
                    if (dx <= minSegL && dy <= minSegL && node.GetWidth() == 0 && node.GetHeight() == 0)
                        node.MarkInvalid();
                    if (node.GetWidth() != 0 || node.GetHeight() != 0)
                    {
                        coord0 = node.GetX() + node.GetWidth();
                        coord1 = node.GetY() + node.GetHeight();
                    }
                    lastCoord0 = coord0;
                    lastCoord1 = coord1;
                    minSegL = 0;
                }
                if (!node.IsInvalid()) lastNode = node;
            }
            // Only the last surviving zero-size point is tested against MinEndSegmentLength toward
            // the to point. A sized node is left as is because it carries two points.
            if (lastNode != null && lastNode.GetWidth() == 0 && lastNode.GetHeight() == 0)
            {
                minSegL = GetOwnerGraph().GetLayout().MinEndSegmentLength;
                coord0 = GetToCoord(0);
                coord1 = GetToCoord(1);
                dx = coord0 > lastCoord0 ? coord0 - lastCoord0 : lastCoord0 - coord0;
                dy = coord1 > lastCoord1 ? coord1 - lastCoord1 : lastCoord1 - coord1;
                if (dx <= minSegL && dy <= minSegL)
                    lastNode.MarkInvalid();
            }

			iter = GetNodes();
			lastCoord0 = GetFromCoord(0);
			lastCoord1 = GetFromCoord(1);
			bool aligned0Coord = false;
			bool aligned1Coord = false;
			while (iter.HasNext())
			{
				node = iter.Next();
				if (!node.IsInvalid())
				{
					// A node with width carries a horizontal span and counts as two points, from
					// (X, Y) to (X+W, Y+H). The next test continues from its far corner, and
					// alignment is counted only along the coordinate it does not span.
					if (node.GetWidth() != 0)
					{
						aligned1Coord = node.GetHeight() == 0;
						aligned0Coord = false;
						lastAddedNode = null;
						lastCoord0 = node.GetX() + node.GetWidth();
						lastCoord1 = node.GetY() + node.GetHeight();
					}
					else if (node.GetHeight() != 0)
					{
						aligned1Coord = false;
						aligned0Coord = true;
						lastAddedNode = null;
						lastCoord0 = node.GetX();
						lastCoord1 = node.GetY() + node.GetHeight();
					}
					else
					{
						coord0 = node.GetX();
						coord1 = node.GetY();
						if (coord0 == lastCoord0 && coord1 == lastCoord1)
						{
							node.MarkInvalid();
						}
						else
						{
							if (lastAddedNode != null)
							{
								// If the previous kept point, this point and the one before are
								// collinear along one axis, the middle one is redundant. Example:
								// (0,0), (0,5), (0,9) invalidates (0,5).
								if (aligned0Coord && lastCoord0 == coord0)
								{
									lastAddedNode.MarkInvalid();
								}
								if (aligned1Coord && lastCoord1 == coord1)
								{
									lastAddedNode.MarkInvalid();
								}
							}
							lastAddedNode = node;
							aligned0Coord = coord0 == lastCoord0;
							aligned1Coord = coord1 == lastCoord1;
							lastCoord0 = coord0;
							lastCoord1 = coord1;
						}
					}
				}
			}

			// The last kept point is also checked for collinearity against the to point, so a
			// final straight run keeps no interior bend.
			if (lastAddedNode != null)
			{
				coord0 = GetToCoord(0);
				coord1 = GetToCoord(1);

				if (aligned0Coord && lastCoord0 == coord0)
				{
					lastAddedNode.MarkInvalid();
				}
				if (aligned1Coord && lastCoord1 == coord1)
				{
					lastAddedNode.MarkInvalid();
				}
			}
        }

		// ----------------- remote ports 

        /// <summary>
        /// returns the coordinate of the fork on the source node side (used when a link has remote ports and is orthogonal).
        /// </summary>
        internal float GetFromForkPoint()
		{
			return _fromForkPoint;
		}

        /// <summary>
        /// sets the coordinate of the fork on the source node side (used when a link has remote ports and is orthogonal).
        /// </summary>
        internal void SetFromForkPoint(float val)
		{
			_fromForkPoint = val;
		}

        /// <summary>
        /// returns the coordinate of the fork on the target node side (used when a link has remote ports and is orthogonal).
        /// </summary>
        internal float GetToForkPoint()
		{
			return _toForkPoint;
		}

        /// <summary>
        /// sets the coordinate of the fork on the target node side (used when a link has remote ports and is orthogonal).
        /// </summary>
        internal void SetToForkPoint(float val)
		{
			_toForkPoint = val;
		}

        /// <summary>
        /// Swap forks with ending points in the given direction
        /// </summary>
        internal void SwapForkAndEndPoints(int levelDir)
		{
			// Only the coordinate at levelDir is exchanged, and calling this twice restores both
			// values.
			float tmp = _fromCoord[levelDir];
			_fromCoord[levelDir] = _fromForkPoint;
			_fromForkPoint = tmp;

			tmp = _toCoord[levelDir];
			_toCoord[levelDir] = _toForkPoint;
			_toForkPoint = tmp;
		}

		// --------------- simple get and set

        /// <summary>
        /// return the pointer to the starting segment.
        /// </summary>
        internal HSegment GetStartSegment()
		{
			return _startSegment;
		}

        /// <summary>
        ///  return the pointer to the ending segment.
        /// </summary>
		internal HSegment GetEndSegment()
		{
			return _endSegment;
		}

        /// <summary>
        /// set the value for priority. used to determine the best dimension in the network simplex algorithm.
        /// </summary>
		internal void SetPriority(float prio)
		{
			// The priority is stored only on the start segment.
			_startSegment.SetPriority(prio);
		}

        /// <summary>
        ///  return the value for priority. used to determine the best dimension in the network simplex algorithm.
        /// </summary>
        internal float GetPriority()
		{
			return _startSegment.GetPriority();
		}

        /// <summary>
        /// set the value for link thickness.
        /// </summary>
		internal void SetThickness(float thickness)
		{
			_thickness = thickness;
		}

        /// <summary>
        /// return the value for link thickness.
        /// </summary>
		internal float GetThickness()
		{
			return _thickness;
		}

        /// <summary>
        /// set the coordinate of the starting point.
        /// </summary>
		internal void SetFromCoord(int index, float coord)
		{
			_fromCoord[index] = coord;
		}

        /// <summary>
        /// returns the coordinate of the starting point.
        /// </summary>
		internal float GetFromCoord(int index)
		{
			return _fromCoord[index];
		}

        /// <summary>
        /// returns the pointer to the starting point of the link.
        /// </summary>
        internal float[] GetFromCoordField()
		{
			return _fromCoord;
		}

        /// <summary>
        /// sets the coordinate of the ending. point.
        /// </summary>
		internal void SetToCoord(int index, float coord)
		{
			_toCoord[index] = coord;
		}

        /// <summary>
        /// returns the coordinate of the ending point point.
        /// </summary>
        internal float GetToCoord(int index)
		{
			return _toCoord[index];
		}

        /// <summary>
        /// returns the pointer to the ending point of the link.
        /// </summary>
        internal float[] GetToCoordField()
		{
			return _toCoord;
		}

        /// <summary>
        /// returns the starting node.
        /// </summary>
		internal HNode GetFrom()
		{
			HSegment startSeg = GetStartSegment();
			if (startSeg.IsReversed())
				return startSeg.GetTo();
			else
				return startSeg.GetFrom();
		}

        /// <summary>
        /// returns the ending node.
        /// </summary>
        internal HNode GetTo()
		{
			HSegment endSeg = GetEndSegment();
			if (endSeg.IsReversed())
				return endSeg.GetFrom();
			else
				return endSeg.GetTo();
		}

        /// <summary>
        /// sets the link style
        /// </summary>
		internal void SetLinkStyle(int style)
		{
			_linkStyle = style;
		}

        /// <summary>
        /// returns the link style
        /// </summary>
		internal int GetLinkStyle()
		{
			return _linkStyle;
		}

        /// <summary>
        /// returns whether the link is orthogonal
        /// </summary>
		internal bool IsOrthogonal()
		{
			// The value 100 identifies the orthogonal style in the link style codes.
			return (_linkStyle == 100);
		}

        /// <summary>
        /// returns whether the from connection point number is to be specified
        /// </summary>
        internal bool IsFromPortNumberSpecified()
		{
			return (_fromPortNumber != UNSPECIFIED);
		}

        /// <summary>
        /// returns whether the to connection point number is to be specified
        /// </summary>
		internal bool IsToPortNumberSpecified()
		{
			return (_toPortNumber != UNSPECIFIED);
		}

        /// <summary>
        /// gets the from connection point number.
        /// </summary>
		internal int GetFromPortNumber()
		{
			return _fromPortNumber;
		}

        /// <summary>
        /// sets the from connection point number.
        /// </summary>
		internal void SetFromPortNumber(int portNumber)
		{
			_fromPortNumber = portNumber;
		}

        /// <summary>
        /// gets the to connection point number.
        /// </summary>
		internal int GetToPortNumber()
		{
			return _toPortNumber;
		}

        /// <summary>
        /// sets the to connection point number.
        /// </summary>
		internal void SetToPortNumber(int portNumber)
		{
			_toPortNumber = portNumber;
		}

        /// <summary>
        /// returns whether the from connection point
        ///	side is to be specified
        /// </summary>
		internal bool IsFromPortSideSpecified()
		{
			// Specified-ness is taken from the original sides, not the current ones, so a side
			// that is rewritten later does not change the answer.
			return (_origFromPortSide != UNSPECIFIED);
		}

        /// <summary>
        /// returns whether the to connection point
        ///	side is to be specified
        /// </summary>
        internal bool IsToPortSideSpecified()
		{
			return (_origToPortSide != UNSPECIFIED);
		}

        /// <summary>
        /// gets the from connection point side.
        /// </summary>
		internal int GetFromPortSide()
		{
			return _fromPortSide;
		}

        /// <summary>
        /// sets the from connection point side.
        /// </summary>
        internal void SetFromPortSide(int side)
		{
			_fromPortSide = side;
		}

        /// <summary>
        /// gets the to connection point side.
        /// </summary>
		internal int GetToPortSide()
		{
			return _toPortSide;
		}

        /// <summary>
        /// sets the to connection point side.
        /// </summary>
		internal void SetToPortSide(int side)
		{
			_toPortSide = side;
		}

        /// <summary>
        /// get the original from connection point side.
        /// </summary>
		internal int GetOrigFromPortSide()
		{
			return _origFromPortSide;
		}

        /// <summary>
        /// set the original from connection point side.
        /// </summary>
        internal void SetOrigFromPortSide(int side)
		{
			_origFromPortSide = side;
			// Setting the original side also resets the working side to match it.
			SetFromPortSide(side);
		}

        /// <summary>
        /// get the original to connection point side.
        /// </summary>
		internal int GetOrigToPortSide()
		{
			return _origToPortSide;
		}

        /// <summary>
        /// set the original to connection point side.
        /// </summary>
		internal void SetOrigToPortSide(int side)
		{
			_origToPortSide = side;
			SetToPortSide(side);
		}

        /// <summary>
        /// translate the graph model's port sides to NORTH/SOUTH/EAST/WEST.
        /// </summary>
		internal int TranslateSide(int side)
		{
			// Port-side codes from the graph model are mapped to this class's constants. Any other
			// value means unspecified.
			switch (side)
			{
				case 8:
					return NORTH;
				case 9:
					return SOUTH;
				case 6:
					return EAST;
				case 7:
					return WEST;
				default:
					return UNSPECIFIED;
			}
		}

        /// <summary>
        /// method used during edge ordering to keep track of the position that this link occupies.
        /// </summary>
		internal void SetMultiLinkIndex(int index)
		{
			// Both end segments carry the index, and it is read back from the start segment.
			GetStartSegment().SetSortValue(index);
			GetEndSegment().SetSortValue(index);
		}

        /// <summary>
        /// method used during edge ordering to keep track of the position that this link occupies.
        /// </summary>
		internal int GetMultiLinkIndex()
		{
			return (int)GetStartSegment().GetSortValue();
		}

        /// <summary>
        /// returns whether this link is fixed at the from end point
        /// </summary>
        internal bool IsFromSideFixed()
		{
			return _fromFixed;
		}

        /// <summary>
        /// returns whether this link is fixed at the to end point
        /// </summary>
        internal bool IsToSideFixed()
		{
			return _toFixed;
		}

        /// <summary>
        /// sets whether this link is fixed at the from end point
        /// </summary>
		internal void SetFromSideFixed(bool f)
		{
			_fromFixed = f;
		}

        /// <summary>
        /// sets whether this link is fixed at the to end point
        /// </summary>
        internal void SetToSideFixed(bool f)
		{
			_toFixed = f;
		}

        /// <summary>
        /// returns the offset from the from node to the first point of the link
        /// </summary>
        internal float GetOffsetToFixedFromPoint()
		{
			return _offsetToFixedFromPoint;
		}

        /// <summary>
        /// returns the offset from the to node to the last point of the link
        /// </summary>
        internal float GetOffsetToFixedToPoint()
		{
			return _offsetToFixedToPoint;
		}

        /// <summary>
        /// translates a link whose start and end node is set
        /// to an edge with start/end sides and ports
        /// and resets offsetToFixedFromPoint and offsetToFixedToPoint.
        /// linkObject is ignored when POINTS_FOR_INCREMENTAL exists.
        /// </summary>
        internal void TranslateFixedEndPoints(object linkObject)
		{
			HGraph optGraph = GetOwnerGraph();
			IGraphModel graphModel = optGraph.GetGraphModel();
			int flowDir = optGraph.GetFlowDirection();
			int levelFlow = optGraph.GetLevelFlow();
			// Level flow and edge flow are always the two axes, 0 and 1, so one is always 1 minus
			// the other.
			int edgeFlow = 1 - levelFlow;
			HNode node;
			int computedSide;
			float[] pt = new float[2];

			InternalPoint[] points = GetPointsForIncremental();
			if (points == null)
			{
				points = GraphModelUtil.GetLinkPoints(graphModel, linkObject);
			}

			// The first polyline point fixes the from end and the last one fixes the to end. The
			// stored incremental points take precedence over the model's points.
			InternalPoint point = points[0];
			if (IsFromSideFixed() && pt != null)
			{
				pt[0] = point.X;
				pt[1] = point.Y;

				node = GetFrom();
				computedSide = CalcSideOfFixedConnectionPoint(node, pt);
				SetOrigFromPortSide(computedSide);
				// A fixed end is located by side and offset only, so any port number is cleared.
				SetFromPortNumber(UNSPECIFIED);
				if (computedSide == NORTH || computedSide == SOUTH)
				{
					if (flowDir == 0 || flowDir == 3)
					{
						// For flow directions 0 and 3 the offset is measured from the far edge of
						// the node, otherwise from the near edge, so it stays valid after
						// mirroring.
						_offsetToFixedFromPoint = node.GetCoord(levelFlow) + node.GetSize(levelFlow) - pt[levelFlow];
					}
					else
					{
						_offsetToFixedFromPoint = pt[levelFlow] - node.GetCoord(levelFlow);
					}
				}
				else
				{
					if (flowDir == 2 || flowDir == 3)
					{
						_offsetToFixedFromPoint = node.GetCoord(edgeFlow) + node.GetSize(edgeFlow) - pt[edgeFlow];
					}
					else
					{
						_offsetToFixedFromPoint = pt[edgeFlow] - node.GetCoord(edgeFlow);
					}
				}
			}
			point = points[points.Length - 1];
			if (IsToSideFixed() && pt != null)
			{
				pt[0] = point.X;
				pt[1] = point.Y;
				node = GetTo();
				computedSide = CalcSideOfFixedConnectionPoint(node, pt);
				SetOrigToPortSide(computedSide);
				SetToPortNumber(UNSPECIFIED);
				if (computedSide == NORTH || computedSide == SOUTH)
				{
					if (flowDir == 0 || flowDir == 3)
					{
						_offsetToFixedToPoint = node.GetCoord(levelFlow) + node.GetSize(levelFlow) - pt[levelFlow];
					}
					else
					{
						_offsetToFixedToPoint = pt[levelFlow] - node.GetCoord(levelFlow);
					}
				}
				else
				{
					if (flowDir == 2 || flowDir == 3)
					{
						_offsetToFixedToPoint = node.GetCoord(edgeFlow) + node.GetSize(edgeFlow) - pt[edgeFlow];
					}
					else
					{
						_offsetToFixedToPoint = pt[edgeFlow] - node.GetCoord(edgeFlow);
					}
				}
			}
		}

        /// <summary>
        /// returns one of the NORTH/EAST/SOUTH/WEST constants corresponding to the
        /// closest border of the node to the specified point.
        /// </summary>
        private int CalcSideOfFixedConnectionPoint(HNode node, float[] p)
		{
			HGraph graph = node.GetOwnerGraph();
			int levelFlow = graph.GetLevelFlow();
			int edgeFlow = 1 - levelFlow;
			int st, nd, rd, th;
			switch (graph.GetFlowDirection())
			{
				case 0:
					st = EAST;
					nd = WEST;
					rd = NORTH;
					th = SOUTH;
					break;
				case 1:
					st = WEST;
					nd = EAST;
					rd = NORTH;
					th = SOUTH;
					break;
				case 2:
					st = WEST;
					nd = EAST;
					rd = SOUTH;
					th = NORTH;
					break;
				default:
					st = EAST;
					nd = WEST;
					rd = SOUTH;
					th = NORTH;
					break;
			}

			float minDist, currDist;
			int minSide;

			// The distances to the four borders are compared, and ties go to the side checked
			// first. The side names for each border depend on the flow direction.
			minDist = System.Math.Abs(p[edgeFlow] - node.GetCoord(edgeFlow));
			minSide = rd;
			currDist = System.Math.Abs(node.GetCoord(edgeFlow) + node.GetSize(edgeFlow) - p[edgeFlow]);
			if (currDist < minDist)
			{
				minSide = th;
				minDist = currDist;
			}
			currDist = System.Math.Abs(p[levelFlow] - node.GetCoord(levelFlow));
			if (currDist < minDist)
			{
				minSide = st;
				minDist = currDist;
			}
			currDist = System.Math.Abs(node.GetCoord(levelFlow) + node.GetSize(levelFlow) - p[levelFlow]);
			if (currDist < minDist)
			{
				minSide = nd;
				minDist = currDist;
			}
			return minSide;
		}

        /// <summary>
        /// Setting in the from node's side the link is at.
        /// sets fromCoord according to offsetToFixedFromPoint and fromCoord[edgeFlow]
        /// </summary>
        internal void SetFromCoordWhenFixed()
		{
			int levelFlow = GetOwnerGraph().GetLevelFlow();
			int edgeFlow = 1 - levelFlow;
			HNode from = GetFrom();
			// An east-west port helper node is replaced by its owner, so coordinates come from the
			// real node's bounds.
			if (from.IsEastWestPortAuxNode())
				from = from.GetEastWestPortAuxOwner();

			switch (GetOrigFromPortSide())
			{
				case WEST:
					SetFromCoord(levelFlow, from.GetCoord(levelFlow));
					// West and east sit on the level-flow border, with the offset along edge flow.
					// North and south use the offset along level flow.
					SetFromCoord(edgeFlow, from.GetCoord(edgeFlow) + _offsetToFixedFromPoint);
					break;
				case EAST:
					SetFromCoord(levelFlow, from.GetCoord(levelFlow) + from.GetSize(levelFlow));
					SetFromCoord(edgeFlow, from.GetCoord(edgeFlow) + _offsetToFixedFromPoint);
					break;
				case NORTH:
					SetFromCoord(levelFlow, from.GetCoord(levelFlow) + _offsetToFixedFromPoint);
					SetFromCoord(edgeFlow, from.GetCoord(edgeFlow));
					break;
				case SOUTH:
					SetFromCoord(levelFlow, from.GetCoord(levelFlow) + _offsetToFixedFromPoint);
					SetFromCoord(edgeFlow, from.GetCoord(edgeFlow) + from.GetSize(edgeFlow));
					break;
				// An unspecified side leaves fromCoord unchanged.
				default:
					break;
			}
		}

        /// <summary>
        ///  Setting in the to node's side the link is at.
        /// sets toCoord according to offsetToFixedToPoint and toCoord[edgeFlow]
        /// </summary>
        internal void SetToCoordWhenFixed()
		{
			int levelFlow = GetOwnerGraph().GetLevelFlow();
			int edgeFlow = 1 - levelFlow;
			HNode to = GetTo();
			if (to.IsEastWestPortAuxNode())
				to = to.GetEastWestPortAuxOwner();

			switch (GetOrigToPortSide())
			{
				case WEST:
					SetToCoord(levelFlow, to.GetCoord(levelFlow));
					SetToCoord(edgeFlow, to.GetCoord(edgeFlow) + _offsetToFixedToPoint);
					break;
				case EAST:
					SetToCoord(levelFlow, to.GetCoord(levelFlow) + to.GetSize(levelFlow));
					SetToCoord(edgeFlow, to.GetCoord(edgeFlow) + _offsetToFixedToPoint);
					break;
				case NORTH:
					SetToCoord(levelFlow, to.GetCoord(levelFlow) + _offsetToFixedToPoint);
					SetToCoord(edgeFlow, to.GetCoord(edgeFlow));
					break;
				case SOUTH:
					SetToCoord(levelFlow, to.GetCoord(levelFlow) + _offsetToFixedToPoint);
					SetToCoord(edgeFlow, to.GetCoord(edgeFlow) + to.GetSize(edgeFlow));
					break;
				default:
					break;
			}
		}

        /// <summary>
        /// sets the coordinate at the index with the specified value
        /// when the from side is not fixed.
        /// </summary>
        internal void SetFromCoordWhenFree(int index, float coord)
		{
			if (!IsFromSideFixed())
			{
				SetFromCoord(index, coord);
			}
		}

        /// <summary>
        ///  sets the coordinate at the index with the specified value
        /// when the to side is not fixed.
        /// </summary>
        internal void SetToCoordWhenFree(int index, float coord)
		{
			if (!IsToSideFixed())
			{
				SetToCoord(index, coord);
			}
		}

		
	    private class AnonClass_1 : HNodeIterator
	    {
		    HLink __outerThis;

		    public AnonClass_1(HLink input__outerThis)
		    {
			    this.__outerThis = input__outerThis;
			    segment = __outerThis.GetStartSegment();
			    // The start segment's endpoint that is a dummy node is the first node yielded; the
			    // real from node is never yielded, because a dummy-free link never gets this
			    // iterator.
			    node = segment.GetFrom().IsDummyNode() ? segment.GetFrom() : segment.GetTo();
		    }
		    internal HSegment segment;
		    internal HNode node;
            /// <summary>
            ///  returns true if the iteration has more elements.
            /// </summary>
            public bool HasNext()
		    {
			    // Iteration stops at the first non-dummy node, which is the link's real end node,
			    // so only the dummy nodes in the chain are returned.
			    return node.IsDummyNode();
		    }

            /// <summary>
            ///  returns the next element in the iteration.
            /// </summary>
            public HNode Next()
		    {
			    HNode ret = node;
			    // Each dummy node in the chain has exactly two segments, so stepping to the
			    // opposite segment and then to its opposite node walks one link hop forward.
			    segment = node.GetOpposite(segment);
			    node = segment.GetOpposite(node);
			    return ret;
		    }

            /// <summary>
            /// init the iteration.
            /// </summary>
            public void Init(HNode node)
		    {
			    // Link chains cannot be restarted from an arbitrary node.
			    throw new System.Exception("HNodeIterator.init(node) in link");
		    }
	    }

	    private class AnonClass_2 : HNodeIterator
	    {
		    /// <summary>
		    ///  returns true if the iteration has more elements.
		    /// </summary>
		    public bool HasNext()
		    {
			    return false;
		    }

            /// <summary>
            ///  returns the next element in the iteration.
            /// </summary>
            public HNode Next()
            {
                return null;
            }

            public void Init(HNode node)
            {
            }
		}
	}
}
