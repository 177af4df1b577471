/*
 * Places the end points of links on node borders once a hierarchical layout has given nodes their
 * coordinates, in one of three styles chosen by the graph's connector style: centered on a side,
 * clipped to the node box along the line toward the neighbor, or spread evenly along a border. Run
 * first places segments that have port numbers at positions taken from a port table, then the
 * east-west port auxiliary nodes, then the remaining links or nodes. FixEastWestPorts is a
 * separate pass for side ports: it asks AnchorPointOptimization for wanted attach coordinates and
 * adds dummy nodes so links leave the side of a node and turn back into the flow. _thicknessFactor
 * and the last valid-node search result are shared between methods and must be read right after
 * the call that sets them. Each pass reports progress through the graph's percentage controller.
 */
using System;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
    {

    internal sealed class CalcConnectors : HGraphAlgorithm
	{
		/// <summary>
		/// Computes the wanted anchor coordinates of segments at east-west port auxiliary nodes;
		/// only the side-connector methods use it, so FixEastWestPorts must run before Clean
		/// releases it.
		/// </summary>
		private AnchorPointOptimization _anchorOptimAlg;

		/// <summary>
		/// Index (0 or 1) of the coordinate axis inside each level, used to index the two-element
		/// point arrays; 1 minus an axis gives the other one.
		/// </summary>
		private int _levelFlowDirection;

		/// <summary>
		/// Index of the coordinate axis along which links flow from level to level.
		/// </summary>
		private int _edgeFlowDirection;

		/// <summary>
		/// 99 selects centered connectors, 100 clipped connectors and 101 evenly spaced connectors;
		/// any other value makes Run and FixEastWestPorts throw.
		/// </summary>
		private int _style;

		/// <summary>
		/// Scale applied to link thickness while spreading segments: 1 normally, or size divided by
		/// total thickness when the segments do not fit; set by CalcMinDistUpdateThickness.
		/// </summary>
		private float _thicknessFactor;

		/// <summary>
		/// Node and segment where the last GetNextValidOrLeveledNode walk stopped;
		/// GetNextValidNodeAttachCoord reads this pair.
		/// </summary>
		private HNode _validNode;

		private HSegment _segmentToValidNode;

		/// <summary>
		/// Reads the level axis, edge axis and connector style once, so changing them on the graph
		/// later has no effect on this instance.
		/// </summary>
		internal CalcConnectors(HGraph graph) : base()
		{
			base.Init(graph);
			this._anchorOptimAlg = new AnchorPointOptimization(graph);
			this._levelFlowDirection = graph.GetLevelFlow();
			this._edgeFlowDirection = graph.GetEdgeFlow();
			this._style = graph.GetConnectorStyle();
		}

		/// <summary>
		/// Releases the optimizer and nulls it, so a second Clean skips it.
		/// </summary>
		internal override void Clean()
		{
			base.Clean();
            if (this._anchorOptimAlg != null)
            {
                this._anchorOptimAlg.Clean();
            }
			this._anchorOptimAlg = null;
		}

		/// <summary>
		/// Picks the pass for the connector style after opening a progress step sized to the points
		/// that pass adds.
		/// </summary>
		public override void Run()
		{
			HGraph graph = base.GetGraph();
			int numberOfNodes = graph.GetNumberOfNodes();
			int numberOfLinks = graph.GetNumberOfLinks();
			int numPoints;
			switch (this._style)
			{
				case 99:
				{
					// Budget is one point per link, one per node and numberOfNodes / 20; for
					// example 100 nodes and 40 links give 40 + 100 + 5 = 145.
					numPoints = numberOfLinks + numberOfNodes + numberOfNodes / 20;
					base.GetPercController().StartStep(graph._percForCalcConnectors, numPoints);
					this.CalcCenteredConnectors();
					break;
				}
				case 100:
				{
					numPoints = numberOfLinks + numberOfNodes + numberOfNodes / 20;
					base.GetPercController().StartStep(graph._percForCalcConnectors, numPoints);
					this.CalcClippedConnectors();
					break;
				}
				case 101:
				{
					// Style 101 works per node twice (north-south ports, then the spreading pass),
					// so 100 nodes give 200 + 5 = 205 points.
					numPoints = 2 * numberOfNodes + numberOfNodes / 20;
					base.GetPercController().StartStep(graph._percForCalcConnectors, numPoints);
					this.CalcEvenSpacedConnectors();
					break;
				}
				default:
				{
					throw new Exception("CalcConnectors: Illegal connector style");
				}
			}
		}

		/// <summary>
		/// Second pass over every node: attaches the links of each east and west port auxiliary
		/// node that hangs beside a node.
		/// </summary>
		public void FixEastWestPorts()
		{
			HGraph graph = base.GetGraph();
			int numberOfNodes = graph.GetNumberOfNodes();
			base.GetPercController().StartStep(graph._percForFixEastWestPorts, 2 * numberOfNodes);
			HNodeIterator iterator = graph.GetNodes();
			while (iterator.HasNext())
			{
				HNode current = iterator.Next();
				// This local first holds the east port auxiliary node and is then reused for the
				// west one.
				HNode westPortAuxNode = current.GetEastPortAuxNode();
				if (westPortAuxNode != null)
				{
					this.FixEastWestPorts(current, westPortAuxNode);
				}
				westPortAuxNode = current.GetWestPortAuxNode();
				if (westPortAuxNode != null)
				{
					this.FixEastWestPorts(current, westPortAuxNode);
				}
				base.GetPercController().AddPoints(1);
				base.LayoutStepPerformed();
			}
		}

		/// <summary>
		/// Clipped style (100) has no side variant of its own and shares the even-spaced side
		/// routing with style 101.
		/// </summary>
		private void FixEastWestPorts(HNode node, HNode auxNode)
		{
			switch (this._style)
			{
				case 99:
				{
					this.CalcCenteredSideConnectors(node, auxNode);
					break;
				}
				case 100:
				{
					this.CalcEvenSpacedSideConnectors(node, auxNode);
					break;
				}
				case 101:
				{
					this.CalcEvenSpacedSideConnectors(node, auxNode);
					break;
				}
				default:
				{
					throw new Exception("CalcConnectors: Illegal connector style");
				}
			}
		}

		/// <summary>
		/// Ported north-south segments and the auxiliary nodes are handled first; the per-link pass
		/// then skips those ends.
		/// </summary>
		public void CalcCenteredConnectors()
		{
			this.CalcNorthSouthPortConnectors();
			this.CalcEastWestAuxPortNodeConnectors();
			HLinkIterator iterator = base.GetGraph().GetLinks();
			while (iterator.HasNext())
			{
				this.CalcCenteredConnectors(iterator.Next());
				base.GetPercController().AddPoints(1);
				base.LayoutStepPerformed();
			}
		}

		private void CalcCenteredConnectors(HLink link)
		{
			this.CalcCenteredConnectorsFromSide(link);
			this.CalcCenteredConnectorsToSide(link);
		}

		public void CalcCenteredConnectorsFromSide(HLink link)
		{
			// Ends at east-west port auxiliary nodes were already placed by
			// CalcEastWestAuxPortNodeConnectors.
			if (!link.GetFrom().IsEastWestPortAuxNode())
			{
				// A fixed side wins over any computed position.
				if (link.IsFromSideFixed())
				{
					link.SetFromCoordWhenFixed();
				}
				else if (!link.IsFromPortNumberSpecified())
				{
					// Only ends without a port number are centered; an end with a port number is
					// left untouched here.
					this.CalcCenteredConnectorsFromSideImpl(link, link.GetFromPortSide());
				}
			}
		}

		public void CalcCenteredConnectorsToSide(HLink link)
		{
			if (!link.GetTo().IsEastWestPortAuxNode())
			{
				if (link.IsToSideFixed())
				{
					link.SetToCoordWhenFixed();
				}
				else if (!link.IsToPortNumberSpecified())
				{
					this.CalcCenteredConnectorsToSideImpl(link, link.GetToPortSide());
				}
			}
		}

		/// <summary>
		/// Puts the link's source end at the middle of one node side: the chosen axis gets a border
		/// coordinate, the other axis the node center.
		/// </summary>
		private void CalcCenteredConnectorsFromSideImpl(HLink link, int side)
		{
			HSegment first = link.GetStartSegment();
			HNode start = first.GetFrom();
			HNode end = first.GetTo();
			HNode node;
			float startCoord;
			float endCoord;
			// Side values pick which axis the connector border lies on; see GetSegmentDir.
			int edgeDir = this.GetSegmentDir(first, side);
			int otherDir = 1 - edgeDir;
			// A reversed segment runs against its link, so the link's source is then the segment's
			// To node.
			if (first.IsReversed())
			{
				startCoord = end.GetCoord(edgeDir);
				endCoord = start.GetCoord(edgeDir);
				node = end;
			}
			else
			{
				startCoord = start.GetCoord(edgeDir);
				endCoord = end.GetCoord(edgeDir);
				node = start;
			}
			// Sides 1 and 0 use the low border, 3 and 2 the high border; otherwise the border
			// facing the neighbor is used, e.g. node at 10 with size 20 and neighbor at 50 gives
			// 10 < 50, so 30.
			if (side == 1 || side == 0)
			{
				link.SetFromCoord(edgeDir, startCoord);
			}
			else if (side == 3 || side == 2)
			{
				link.SetFromCoord(edgeDir, startCoord + node.GetSize(edgeDir));
			}
			else if (startCoord > endCoord)
			{
				link.SetFromCoord(edgeDir, startCoord);
			}
			else
			{
				link.SetFromCoord(edgeDir, startCoord + node.GetSize(edgeDir));
			}
			// Centering on the other axis makes the connector sit at the middle of the chosen
			// side.
			link.SetFromCoord(otherDir, node.GetCenter(otherDir));
		}

		/// <summary>
		/// Mirror of CalcCenteredConnectorsFromSideImpl for the link's target end, starting from
		/// the end segment.
		/// </summary>
		private void CalcCenteredConnectorsToSideImpl(HLink link, int side)
		{
			HSegment first = link.GetEndSegment();
			HNode start = first.GetTo();
			HNode end = first.GetFrom();
			HNode node;
			float startCoord;
			float endCoord;
			int edgeDir = this.GetSegmentDir(first, side);
			int otherDir = 1 - edgeDir;
			if (first.IsReversed())
			{
				startCoord = end.GetCoord(edgeDir);
				endCoord = start.GetCoord(edgeDir);
				node = end;
			}
			else
			{
				startCoord = start.GetCoord(edgeDir);
				endCoord = end.GetCoord(edgeDir);
				node = start;
			}
			if (side == 1 || side == 0)
			{
				link.SetToCoord(edgeDir, startCoord);
			}
			else if (side == 3 || side == 2)
			{
				link.SetToCoord(edgeDir, startCoord + node.GetSize(edgeDir));
			}
			else if (startCoord > endCoord)
			{
				link.SetToCoord(edgeDir, startCoord);
			}
			else
			{
				link.SetToCoord(edgeDir, startCoord + node.GetSize(edgeDir));
			}
			link.SetToCoord(otherDir, node.GetCenter(otherDir));
		}

		/// <summary>
		/// Routes the links of a side port auxiliary node out of the side of its node, attaching
		/// links without port numbers at the node's center along the edge axis.
		/// </summary>
		private void CalcCenteredSideConnectors(HNode node, HNode auxNode)
		{
			if (node.IsDummyNode())
			{
				return;
			}
			auxNode.CorrectPortNumbers();
			// Inverted when the node comes before the auxiliary node in the level, so links leave
			// from the node's high border on the level axis.
			bool inverted = node.GetPositionInLevel() < auxNode.GetPositionInLevel();
			float levelCoord = node.GetCoord(this._levelFlowDirection);
			float edgeCoord = node.GetCenter(this._edgeFlowDirection);
			float edgeBaseCoord = node.GetCoord(this._edgeFlowDirection);
			float edgeSize = node.GetSize(this._edgeFlowDirection);
			// The table must be long enough for any port index used on these sides, so its length
			// is the largest of the four port counts.
			int portTableLength = auxNode.GetNumberOfPorts(2);
			if (auxNode.GetNumberOfPorts(0) > portTableLength)
			{
				portTableLength = auxNode.GetNumberOfPorts(0);
			}
			if (inverted)
			{
				if (node.GetNumberOfPorts(1) > portTableLength)
				{
					portTableLength = node.GetNumberOfPorts(1);
				}
			}
			else if (node.GetNumberOfPorts(3) > portTableLength)
			{
				portTableLength = node.GetNumberOfPorts(3);
			}
			// With no ports at all the table stays null; it is only indexed for segments that
			// carry a port number.
			float[] portTable = null;
			if (portTableLength > 0)
			{
				portTable = new float[portTableLength];
				this.CalcPortTable(auxNode, portTable, edgeBaseCoord, edgeSize, true, true);
			}
			// Moves the border coordinate to the node's far edge when the auxiliary node lies
			// after it.
			if (inverted)
			{
				levelCoord += node.GetSize(this._levelFlowDirection);
			}
			// Wanted anchor coordinates must be stored on the segments before routing reads them
			// with GetWantedAnchorCoord.
			this.CalcAuxNodeWantedAttachCoord(auxNode);
			HSegmentIterator it = auxNode.GetSegmentsTo();
			while (it.HasNext())
			{
				this.RouteToSegmentAtSideConnector(it.Next(), levelCoord, edgeCoord, portTable);
			}
			it = auxNode.GetSegmentsFrom();
			while (it.HasNext())
			{
				this.RouteFromSegmentAtSideConnector(it.Next(), levelCoord, edgeCoord, portTable);
			}
		}

		/// <summary>
		/// Sides 1, 3 and -3 lie on the level axis, 0, 2 and -2 on the edge axis; the negative
		/// values fix only the axis and leave the border to the caller's comparison.
		/// </summary>
		private int GetSegmentDir(HSegment segment, int side)
		{
			switch (side)
			{
				case 1:
				case 3:
				case -3:
				{
					return this._levelFlowDirection;
				}
			}
			switch (side)
			{
				case 0:
				case 2:
				case -2:
				{
					return this._edgeFlowDirection;
				}
			}
			// Any other side value falls back on the segment: a span of 0 (both ends in one level)
			// uses the level axis.
			if (segment.GetSpan() == 0)
			{
				return this._levelFlowDirection;
			}
			else
			{
				return this._edgeFlowDirection;
			}
		}

		/// <summary>
		/// Same ordering as CalcCenteredConnectors, with clipping instead of centering for the
		/// remaining link ends.
		/// </summary>
		public void CalcClippedConnectors()
		{
			this.CalcNorthSouthPortConnectors();
			this.CalcEastWestAuxPortNodeConnectors();
			HLinkIterator it = base.GetGraph().GetLinks();
			while (it.HasNext())
			{
				this.CalcClippedConnectors(it.Next());
				base.GetPercController().AddPoints(1);
				base.LayoutStepPerformed();
			}
		}

		public void CalcClippedConnectors(HLink link)
		{
			this.CalcFromClippedConnector(link);
			this.CalcToClippedConnector(link);
		}

		/// <summary>
		/// Same skip rules as the centered style: auxiliary-node ends, fixed sides and ported ends
		/// are not clipped.
		/// </summary>
		public void CalcFromClippedConnector(HLink link)
		{
			if (!link.GetFrom().IsEastWestPortAuxNode())
			{
				if (link.IsFromSideFixed())
				{
					link.SetFromCoordWhenFixed();
				}
				else if (!link.IsFromPortNumberSpecified())
				{
					this.CalcFromClippedConnectorImpl(link);
				}
			}
		}

		public void CalcToClippedConnector(HLink link)
		{
			if (!link.GetTo().IsEastWestPortAuxNode())
			{
				if (link.IsToSideFixed())
				{
					link.SetToCoordWhenFixed();
				}
				else if (!link.IsToPortNumberSpecified())
				{
					this.CalcToClippedConnectorImpl(link);
				}
			}
		}

		/// <summary>
		/// Aims from the node center toward the next real node (or its port point) and lets
		/// LayoutUtil.Clip move the center; the resulting point becomes the connector.
		/// </summary>
		private void CalcFromClippedConnectorImpl(HLink link)
		{
			HNode oppositeNode;
			HNode node;
			double[] o = new double[2];
			double[] p = new double[2];
			double[] bounds = new double[4];
			HSegment segment = link.GetStartSegment();
			// Takes the link's own source from the segment, honoring reversal, as in the centered
			// variant.
			if (segment.IsReversed())
			{
				node = segment.GetTo();
				oppositeNode = segment.GetFrom();
			}
			else
			{
				node = segment.GetFrom();
				oppositeNode = segment.GetTo();
			}
			// No connector is computed for an invalid start node.
			if (node.IsInvalid())
			{
				return;
			}
			// Invalid nodes in between are passed over by continuing through the segment on their
			// other side until a valid node is reached.
			while (oppositeNode.IsInvalid())
			{
				segment = oppositeNode.GetOpposite(segment);
				oppositeNode = segment.GetOpposite(oppositeNode);
			}
			int portNumber;
			float[] point;
			if (segment.GetFrom() == oppositeNode)
			{
				portNumber = segment.GetFromPortNumber();
				point = segment.GetFromPoint();
			}
			else
			{
				portNumber = segment.GetToPortNumber();
				point = segment.GetToPoint();
			}
			// Without a port number the target point is the neighbor's center; with one, the point
			// already placed for that port.
			if (portNumber == -1)
			{
				p[0] = oppositeNode.GetCenter(0);
				p[1] = oppositeNode.GetCenter(1);
			}
			else
			{
				p[0] = point[0];
				p[1] = point[1];
			}
			o[0] = node.GetCenter(0);
			o[1] = node.GetCenter(1);
			// Bounds are laid out as x min, x max, y min, y max, in fixed x and y axes rather than
			// flow axes.
			bounds[0] = (double)node.GetX();
			bounds[1] = node.GetX() + node.GetWidth();
			bounds[2] = (double)node.GetY();
			bounds[3] = node.GetY() + node.GetHeight();
			// o is read back after the call as the connector position.
			LayoutUtil.Clip(o, p, bounds);
			link.SetFromCoord(0, (float)o[0]);
			link.SetFromCoord(1, (float)o[1]);
		}

		/// <summary>
		/// Mirror of CalcFromClippedConnectorImpl for the link's target end, starting from the end
		/// segment.
		/// </summary>
		private void CalcToClippedConnectorImpl(HLink link)
		{
			HNode oppositeNode;
			HNode node;
			double[] o = new double[2];
			double[] p = new double[2];
			double[] bounds = new double[4];
			HSegment segment = link.GetEndSegment();
			if (segment.IsReversed())
			{
				node = segment.GetFrom();
				oppositeNode = segment.GetTo();
			}
			else
			{
				node = segment.GetTo();
				oppositeNode = segment.GetFrom();
			}
			if (node.IsInvalid())
			{
				return;
			}
			while (oppositeNode.IsInvalid())
			{
				segment = oppositeNode.GetOpposite(segment);
				oppositeNode = segment.GetOpposite(oppositeNode);
			}
			int portNumber;
			float[] point;
			if (segment.GetFrom() == oppositeNode)
			{
				portNumber = segment.GetFromPortNumber();
				point = segment.GetFromPoint();
			}
			else
			{
				portNumber = segment.GetToPortNumber();
				point = segment.GetToPoint();
			}
			if (portNumber == -1)
			{
				p[0] = oppositeNode.GetCenter(0);
				p[1] = oppositeNode.GetCenter(1);
			}
			else
			{
				p[0] = point[0];
				p[1] = point[1];
			}
			o[0] = node.GetCenter(0);
			o[1] = node.GetCenter(1);
			bounds[0] = (double)node.GetX();
			bounds[1] = node.GetX() + node.GetWidth();
			bounds[2] = (double)node.GetY();
			bounds[3] = node.GetY() + node.GetHeight();
			LayoutUtil.Clip(o, p, bounds);
			link.SetToCoord(0, (float)o[0]);
			link.SetToCoord(1, (float)o[1]);
		}

		/// <summary>
		/// Auxiliary nodes are handled inside the per-node loop instead of by
		/// CalcEastWestAuxPortNodeConnectors, so each node adds exactly one progress point here.
		/// </summary>
		public void CalcEvenSpacedConnectors()
		{
			this.CalcNorthSouthPortConnectors();
			HNodeIterator it = base.GetGraph().GetNodes();
			while (it.HasNext())
			{
				HNode node = it.Next();
				if (node.IsEastWestPortAuxNode())
				{
					this.CalcEastWestPortConnectors(node);
				}
				else
				{
					this.CalcEvenSpacedConnectors(node, false);
				}
				base.GetPercController().AddPoints(1);
				base.LayoutStepPerformed();
			}
		}

		/// <summary>
		/// Does nothing unless the graph has port sides.
		/// </summary>
		public void CalcEastWestAuxPortNodeConnectors()
		{
			if (!base.GetGraph().HasPortSides())
			{
				return;
			}
			HNodeIterator it = base.GetGraph().GetNodes();
			while (it.HasNext())
			{
				HNode node = it.Next();
				if (node.IsEastWestPortAuxNode())
				{
					this.CalcEastWestPortConnectors(node);
					base.GetPercController().AddPoints(1);
					base.LayoutStepPerformed();
				}
			}
		}

		/// <summary>
		/// Spreads a node's from segments along its high edge-axis border and its to segments along
		/// its low border, leaving gaps of equal size between them.
		/// </summary>
		private void CalcEvenSpacedConnectors(HNode node, bool ignorePortNumbers)
		{
			if (node.IsDummyNode())
			{
				return;
			}
			// Fixed sides are honored only on regular nodes; on auxiliary nodes every unported
			// segment is spread.
			bool modifyEastWestSegSide = !node.IsEastWestPortAuxNode();
			float size = node.GetSize(this._levelFlowDirection);
			float baseCoord = node.GetCoord(this._levelFlowDirection);
			// Also sets _thicknessFactor, which the loop below reads, so this call must come
			// first.
			float delta = this.CalcMinDistUpdateThickness(node, size, true, false, ignorePortNumbers);
			HSegmentIterator it = node.GetSegmentsFrom();
			HSegment current;
			float second = baseCoord + delta;
			// From segments attach on the far border along the edge axis.
			float firstC = node.GetCoord(this._edgeFlowDirection) + node.GetSize(this._edgeFlowDirection);
			float[] point;
			float thickness;
			while (it.HasNext())
			{
				current = it.Next();
				// Segments with a port number were placed by CalcNorthSouthPortConnectors and are
				// skipped unless ignorePortNumbers is set.
				if (current.IsFromSideFixed() && modifyEastWestSegSide)
				{
					current.SetFromCoordWhenFixed();
				}
				else if (current.GetFromPortNumber() == -1 || ignorePortNumbers)
				{
					thickness = this._thicknessFactor * current.GetOwnerLink().GetThickness();
					point = current.GetFromPoint();
					// Each segment sits at the middle of its own thickness; with size 100 at base
					// 0 and three segments of thickness 10, the gap is 17.5 and centers land at
					// 22.5, 50 and 77.5.
					point[this._levelFlowDirection] = second + 0.5f * thickness;
					point[this._edgeFlowDirection] = firstC;
					second += delta + thickness;
				}
			}
			// To segments get their own gap and start again at the base, on the near border.
			delta = this.CalcMinDistUpdateThickness(node, size, false, true, ignorePortNumbers);
			it = node.GetSegmentsTo();
			second = baseCoord + delta;
			firstC = node.GetCoord(this._edgeFlowDirection);
			while (it.HasNext())
			{
				current = it.Next();
				if (current.IsToSideFixed() && modifyEastWestSegSide)
				{
					current.SetToCoordWhenFixed();
				}
				else if (current.GetToPortNumber() == -1 || ignorePortNumbers)
				{
					thickness = this._thicknessFactor * current.GetOwnerLink().GetThickness();
					point = current.GetToPoint();
					point[this._levelFlowDirection] = second + 0.5f * thickness;
					point[this._edgeFlowDirection] = firstC;
					second += delta + thickness;
				}
			}
		}

		/// <summary>
		/// Even-spaced counterpart of CalcCenteredSideConnectors: unported links are spread along
		/// the node's edge-axis size instead of meeting at its center.
		/// </summary>
		private void CalcEvenSpacedSideConnectors(HNode node, HNode auxNode)
		{
			if (node.IsDummyNode())
			{
				return;
			}
			auxNode.CorrectPortNumbers();
			bool inverted = node.GetPositionInLevel() < auxNode.GetPositionInLevel();
			float edgeBaseCoord = node.GetCoord(this._edgeFlowDirection);
			float edgeSize = node.GetSize(this._edgeFlowDirection);
			// The gap is computed over all the auxiliary node's segments, since both sides share
			// one running coordinate.
			float delta = this.CalcMinDistUpdateThickness(auxNode, edgeSize, true, true, false);
			int portTableLength = auxNode.GetNumberOfPorts(2);
			if (auxNode.GetNumberOfPorts(0) > portTableLength)
			{
				portTableLength = auxNode.GetNumberOfPorts(0);
			}
			if (inverted)
			{
				if (node.GetNumberOfPorts(1) > portTableLength)
				{
					portTableLength = node.GetNumberOfPorts(1);
				}
			}
			else if (node.GetNumberOfPorts(3) > portTableLength)
			{
				portTableLength = node.GetNumberOfPorts(3);
			}
			float[] portTable = null;
			if (portTableLength > 0)
			{
				portTable = new float[portTableLength];
				this.CalcPortTable(auxNode, portTable, edgeBaseCoord, edgeSize, true, true);
			}
			this.CalcAuxNodeWantedAttachCoord(auxNode);
			// Iteration order flips with inversion so that the spread order follows the side the
			// links leave from.
			HSegmentIterator it = inverted ? auxNode.GetSegmentsTo() : auxNode.GetSegmentsToInReverseOrder();
			HSegment current;
			float thickness;
			float second = edgeBaseCoord + delta;
			float levelCoord = node.GetCoord(this._levelFlowDirection);
			if (inverted)
			{
				levelCoord += node.GetSize(this._levelFlowDirection);
			}
			while (it.HasNext())
			{
				current = it.Next();
				thickness = this._thicknessFactor * current.GetOwnerLink().GetThickness();
				// The running coordinate advances only when the segment actually used it, i.e. it
				// had no fixed side and no port number.
				if (this.RouteToSegmentAtSideConnector(current, levelCoord, second + 0.5f * thickness, portTable))
				{
					second += delta + thickness;
				}
			}
			it = inverted ? auxNode.GetSegmentsFromInReverseOrder() : auxNode.GetSegmentsFrom();
			while (it.HasNext())
			{
				current = it.Next();
				thickness = this._thicknessFactor * current.GetOwnerLink().GetThickness();
				if (this.RouteFromSegmentAtSideConnector(current, levelCoord, second + 0.5f * thickness, portTable))
				{
					second += delta + thickness;
				}
			}
		}

		/// <summary>
		/// Returns the gap to leave between segments and before and after them so that they fill
		/// size, counting only unported (or all, with ignorePorts) segments without a fixed side.
		/// </summary>
		internal float CalcMinDistUpdateThickness(HNode node, float size, bool fromSide, bool toSide, bool ignorePorts)
		{
			HSegmentIterator it;
			// Both flags give all segments, fromSide alone gives from segments, and a false
			// fromSide gives to segments whatever toSide is.
			if (fromSide)
			{
				if (toSide)
				{
					it = node.GetSegments();
				}
				else
				{
					it = node.GetSegmentsFrom();
				}
			}
			else
			{
				it = node.GetSegmentsTo();
			}
			HSegment current;
			int segmentCount = 0;
			int portNumber;
			bool isSideFixed;
			float totalThickness = 0.0f;
			// Fixed sides reduce the count only for regular nodes.
			bool isConcernedByFixedSide = !node.IsEastWestPortAuxNode();
			while (it.HasNext())
			{
				current = it.Next();
				if (current.GetFrom() == node)
				{
					portNumber = current.GetFromPortNumber();
					isSideFixed = isConcernedByFixedSide && current.IsFromSideFixed();
				}
				else
				{
					portNumber = current.GetToPortNumber();
					isSideFixed = isConcernedByFixedSide && current.IsToSideFixed();
				}
				if (!isSideFixed)
				{
					if (portNumber == -1 || ignorePorts)
					{
						segmentCount++;
						totalThickness += current.GetOwnerLink().GetThickness();
					}
				}
			}
			this._thicknessFactor = 1.0f;
			// Example: size 100, two segments of thickness 10 give (100 - 20) / 3 ≈ 26.7.
			float minDist = (size - totalThickness) / (segmentCount + 1);
			// When the segments are thicker than size, gaps drop to zero and thicknesses are
			// scaled so they fill size exactly, e.g. size 30 and total 60 give a factor of 0.5.
			if (minDist < 0.0)
			{
				minDist = 0.0f;
				this._thicknessFactor = size / totalThickness;
			}
			return minDist;
		}

		/// <summary>
		/// Chooses where a from end attaches along the edge axis (fixed side, caller's coordinate,
		/// or port table entry) and hands the routing to RouteAtSideConnector.
		/// </summary>
		private bool RouteFromSegmentAtSideConnector(HSegment segment, float normalNodeBorderCoord, float attachCoordForNormalLinks, float[] portTable)
		{
			int portNumber = segment.GetFromPortNumber();
			bool isPortSideFixed = false;
			bool isPortNumberSpecified = false;
			float firstEdgeCoord = segment.GetFromCoord(this._edgeFlowDirection);
			// Set earlier by CalcAuxNodeWantedAttachCoord; it becomes the level-axis coordinate of
			// the inserted dummy nodes.
			float secondEdgeCoord = segment.GetWantedAnchorCoord();
			float firstLevelCoord;
			// A fixed side sets the end point itself; its edge-axis coordinate is then reused for
			// the bends.
			if (segment.IsFromSideFixed())
			{
				segment.SetFromCoordWhenFixed();
				firstLevelCoord = segment.GetFromCoord(this._edgeFlowDirection);
				isPortSideFixed = true;
			}
			else if (portNumber == -1)
			{
				// Unported ends take the coordinate passed in by the caller.
				firstLevelCoord = attachCoordForNormalLinks;
				isPortNumberSpecified = true;
			}
			else
			{
				// Ported ends take their port's position; portNumber must be below the table
				// length.
				firstLevelCoord = portTable[portNumber];
			}
			this.RouteAtSideConnector(segment, true, normalNodeBorderCoord, firstLevelCoord, secondEdgeCoord, firstEdgeCoord, isPortSideFixed);
			// True only for the unported, non-fixed case, which tells the caller whether its
			// running coordinate was used.
			return isPortNumberSpecified;
		}

		/// <summary>
		/// Mirror of RouteFromSegmentAtSideConnector for the to end of the segment.
		/// </summary>
		private bool RouteToSegmentAtSideConnector(HSegment segment, float normalNodeBorderCoord, float attachCoordForNormalLinks, float[] portTable)
		{
			int portNumber = segment.GetToPortNumber();
			bool isPortSideFixed = false;
			bool isPortNumberSpecified = false;
			float firstEdgeCoord = segment.GetToCoord(this._edgeFlowDirection);
			float secondEdgeCoord = segment.GetWantedAnchorCoord();
			float firstLevelCoord;
			if (segment.IsToSideFixed())
			{
				segment.SetToCoordWhenFixed();
				firstLevelCoord = segment.GetToCoord(this._edgeFlowDirection);
				isPortSideFixed = true;
			}
			else if (portNumber == -1)
			{
				firstLevelCoord = attachCoordForNormalLinks;
				isPortNumberSpecified = true;
			}
			else
			{
				firstLevelCoord = portTable[portNumber];
			}
			this.RouteAtSideConnector(segment, false, normalNodeBorderCoord, firstLevelCoord, secondEdgeCoord, firstEdgeCoord, isPortSideFixed);
			return isPortNumberSpecified;
		}

		/// <summary>
		/// Inserts dummy nodes on the segment so the link runs from the node border point (x1, y1)
		/// to level coordinate x2 and then on at edge coordinate y2.
		/// </summary>
		private void RouteAtSideConnector(HSegment segment, bool fromSide, float x1, float y1, float x2, float y2, bool isSideFixed)
		{
			HNode firstDummy;
			HNode secondDummy;
			HNode tmpDummy;
			HLink link = segment.GetOwnerLink();
			HNode node;
			float[] point;
			if (fromSide)
			{
				point = segment.GetFromPoint();
				node = segment.GetFrom();
			}
			else
			{
				point = segment.GetToPoint();
				node = segment.GetTo();
			}
			// Orthogonal links need two bends so that consecutive points differ in only one
			// coordinate: the end point and secondDummy share y1, and secondDummy and firstDummy
			// share x2.
			if (link.IsOrthogonal())
			{
				// A following valid dummy that has no level is aligned to x2 so the vertical run
				// continues straight.
				HNode nextNode = this.GetNextValidOrLeveledNode(node, segment);
				if (!nextNode.IsInvalid() && nextNode.IsDummyNode() && nextNode.GetLevelNumber() == -1)
				{
					nextNode.SetCoord(this._levelFlowDirection, x2);
				}
				firstDummy = link.AddDummyNode(segment);
				secondDummy = link.AddDummyNode(segment);
				// Which of the two new dummies takes each role depends on whether the segment's
				// direction matches the side being routed.
				if (segment.IsReversed() == fromSide)
				{
					tmpDummy = firstDummy;
					firstDummy = secondDummy;
					secondDummy = tmpDummy;
				}
				secondDummy.SetCoord(this._levelFlowDirection, x2);
				secondDummy.SetCoord(this._edgeFlowDirection, y1);
			}
			else
			{
				firstDummy = link.AddDummyNode(segment);
			}
			firstDummy.SetCoord(this._levelFlowDirection, x2);
			firstDummy.SetCoord(this._edgeFlowDirection, y2);
			// With a fixed side the end point keeps the position already set from the fixed side.
			if (!isSideFixed)
			{
				point[this._levelFlowDirection] = x1;
				point[this._edgeFlowDirection] = y1;
			}
		}

		/// <summary>
		/// Places every segment end that carries a port number on regular nodes; runs first in each
		/// style so the later passes can skip those ends.
		/// </summary>
		public void CalcNorthSouthPortConnectors()
		{
			HNodeIterator it = base.GetGraph().GetNodes();
			while (it.HasNext())
			{
				this.CalcNorthSouthPortConnectors(it.Next());
				base.GetPercController().AddPoints(1);
				base.LayoutStepPerformed();
			}
		}

		/// <summary>
		/// Side 2 ports hold from segments on the node's high edge-axis border and side 0 ports
		/// hold to segments on its low border, both laid along the level axis.
		/// </summary>
		private void CalcNorthSouthPortConnectors(HNode node)
		{
			if (node.IsDummyNode())
			{
				return;
			}
			if (node.IsEastWestPortAuxNode())
			{
				return;
			}
			// Port numbers are corrected before they are used as indexes into the tables below.
			node.CorrectPortNumbers();
			float size = node.GetSize(this._levelFlowDirection);
			float baseCoord = node.GetCoord(this._levelFlowDirection);
			int tableLenght = node.GetNumberOfPorts(2);
			int portNumber;
			float[] point;
			float second;
			// The table has one slot per port on that side; a zero count gives an empty table and
			// no segment is moved.
			if (tableLenght >= 0)
			{
				float[] portTable = new float[tableLenght];
				this.CalcPortTable(node, portTable, baseCoord, size, true, false);
				second = node.GetCoord(this._edgeFlowDirection) + node.GetSize(this._edgeFlowDirection);
				HSegmentIterator it = node.GetSegmentsFrom();
				while (it.HasNext())
				{
					HSegment current = it.Next();
					portNumber = current.GetFromPortNumber();
					if (portNumber != -1)
					{
						point = current.GetFromPoint();
						point[this._levelFlowDirection] = portTable[portNumber];
						point[this._edgeFlowDirection] = second;
					}
				}
				portTable = null;
			}
			tableLenght = node.GetNumberOfPorts(0);
			if (tableLenght >= 0)
			{
				float[] portTable = new float[tableLenght];
				this.CalcPortTable(node, portTable, baseCoord, size, false, true);
				second = node.GetCoord(this._edgeFlowDirection);
				HSegmentIterator it = node.GetSegmentsTo();
				while (it.HasNext())
				{
					HSegment current = it.Next();
					portNumber = current.GetToPortNumber();
					if (portNumber != -1)
					{
						point = current.GetToPoint();
						point[this._levelFlowDirection] = portTable[portNumber];
						point[this._edgeFlowDirection] = second;
					}
				}
				portTable = null;
			}
		}

		/// <summary>
		/// Spreads an auxiliary node's segments along the level axis, ignoring port numbers, from
		/// segments on the high border and to segments on the low one.
		/// </summary>
		private void CalcEastWestPortConnectors(HNode node)
		{
			node.CorrectPortNumbers();
			// With no ports on sides 2 or 0 the auxiliary node is spread like a regular node,
			// keeping port numbers.
			if (node.GetNumberOfPorts(2) == 0 && node.GetNumberOfPorts(0) == 0)
			{
				this.CalcEvenSpacedConnectors(node, false);
				return;
			}
			float size = node.GetSize(this._levelFlowDirection);
			float baseCoord = node.GetCoord(this._levelFlowDirection);
			// Ignoring ports and fixed sides, every segment is counted, matching the number placed
			// below.
			float delta = this.CalcMinDistUpdateThickness(node, size, true, true, true);
			HSegmentIterator firstIt = node.GetSegmentsFrom();
			HSegmentIterator secondIt = node.GetSegmentsTo();
			HSegment current;
			float second = baseCoord + delta;
			float firstC = node.GetCoord(this._edgeFlowDirection);
			float secondC = firstC + node.GetSize(this._edgeFlowDirection);
			// From and to segments alternate on one running coordinate so they never share a
			// position; two from segments A, B and one to segment C are placed in the order A, C,
			// B.
			while (firstIt.HasNext() || secondIt.HasNext())
			{
				if (firstIt.HasNext())
				{
					current = firstIt.Next();
					float thickness = current.GetOwnerLink().GetThickness();
					float[] point = current.GetFromPoint();
					point[this._levelFlowDirection] = second + 0.5f * thickness;
					point[this._edgeFlowDirection] = secondC;
					second += delta + thickness;
				}
				if (secondIt.HasNext())
				{
					current = secondIt.Next();
					float thickness = current.GetOwnerLink().GetThickness();
					float[] point = current.GetToPoint();
					point[this._levelFlowDirection] = second + 0.5f * thickness;
					point[this._edgeFlowDirection] = firstC;
					second += delta + thickness;
				}
			}
		}

		/// <summary>
		/// Turns the table into port center positions along [baseCoord, baseCoord + size], each
		/// port as wide as its thickest segment, with equal gaps around them.
		/// </summary>
		private void CalcPortTable(HNode node, float[] portTable, float baseCoord, float size, bool fromSide, bool toSide)
		{
			int portCount = portTable.Length;
			int i = 0;
			for (; i < portCount; ++i)
			{
				portTable[i] = 0.0f;
			}
			HSegmentIterator it;
			// Same iterator choice as CalcMinDistUpdateThickness: a false fromSide means to
			// segments only.
			if (fromSide)
			{
				if (toSide)
				{
					it = node.GetSegments();
				}
				else
				{
					it = node.GetSegmentsFrom();
				}
			}
			else
			{
				it = node.GetSegmentsTo();
			}
			HSegment current;
			int port;
			while (it.HasNext())
			{
				current = it.Next();
				// The port is read from whichever end of the segment touches this node.
				port = (current.GetFrom() == node) ? current.GetFromPortNumber() : current.GetToPortNumber();
				if (port != -1)
				{
					// Several segments on one port share it, so the port takes the largest
					// thickness among them.
					portTable[port] = Math.Max(current.GetOwnerLink().GetThickness(), portTable[port]);
				}
			}
			float totalThickness = 0.0f;
			for (i = 0; i < portTable.Length; i++)
			{
				totalThickness += portTable[i];
			}
			float maxPortThickness = float.MaxValue;
			// Example: size 100 at base 0, ports of thickness 4 and 6 give a gap of 30 and centers
			// at 32 and 67, ending exactly at 100.
			float minDist = (size - totalThickness) / (portCount + 1);
			// If the ports do not fit, every thickness is treated as 0 and ports are spaced
			// evenly, e.g. size 10 with two ports gives about 3.33 and 6.67.
			if (minDist < 0.0)
			{
				minDist = size / (portCount + 1);
				maxPortThickness = 0.0f;
			}
			float thicknessSum = baseCoord + minDist;
			for (i = 0; i < portCount; ++i)
			{
				float portThickness = portTable[i];
				if (portThickness > maxPortThickness)
				{
					portThickness = maxPortThickness;
				}
				portTable[i] = thicknessSum + 0.5f * portThickness;
				thicknessSum += minDist + portThickness;
			}
		}

		/// <summary>
		/// Stores on every segment of the auxiliary node the level-axis coordinate it should reach,
		/// then lets the optimizer adjust these wanted coordinates.
		/// </summary>
		private void CalcAuxNodeWantedAttachCoord(HNode auxNode)
		{
			float[] bounds = new float[2];
			this.CalcAuxNodeSegmentAttachCoordBounds(auxNode, bounds);
			HSegmentIterator it = auxNode.GetSegmentsFrom();
			HSegment current;
			int fromCount = 0;
			int toCount = 0;
			bool concernedByPort = false;
			float wantedAttachCoord;
			while (it.HasNext())
			{
				current = it.Next();
				if (current.GetFromPortNumber() != -1)
				{
					concernedByPort = true;
				}
				wantedAttachCoord = this.GetAuxNodeSegmentAttachCoord(current, bounds, true);
				current.SetWantedAnchorCoord(wantedAttachCoord);
				fromCount++;
			}
			it = auxNode.GetSegmentsTo();
			while (it.HasNext())
			{
				current = it.Next();
				if (current.GetToPortNumber() != -1)
				{
					concernedByPort = true;
				}
				wantedAttachCoord = this.GetAuxNodeSegmentAttachCoord(current, bounds, false);
				current.SetWantedAnchorCoord(wantedAttachCoord);
				toCount++;
			}
            // When any segment carries a port number, from and to segments go to the optimizer
            // together, run once with each flag value.
            if (concernedByPort)
            {
                this._anchorOptimAlg.Init(auxNode.GetSegmentsFrom(), auxNode.GetSegmentsTo(), fromCount + toCount, true);
                this._anchorOptimAlg.Run();
                this._anchorOptimAlg.Init(auxNode.GetSegmentsFrom(), auxNode.GetSegmentsTo(), fromCount + toCount, false);
                this._anchorOptimAlg.Run();
                return;
            }
			// Otherwise from segments and to segments are optimized separately.
			it = auxNode.GetSegmentsFrom();
            this._anchorOptimAlg.Init(it, fromCount, true);
            this._anchorOptimAlg.Run();
			it = auxNode.GetSegmentsTo();
			this._anchorOptimAlg.Init(it, toCount, false);
			this._anchorOptimAlg.Run();
		}

		/// <summary>
		/// Returns the attach coordinate of the next real node along the segment when it lies
		/// within bounds, else the segment's current level-axis coordinate.
		/// </summary>
		private float GetAuxNodeSegmentAttachCoord(HSegment segment, float[] bounds, bool fromSide)
		{
			int levelFlowDir = this._levelFlowDirection;
			float edgeCoord;
			HNode searchNode;
			if (fromSide)
			{
				edgeCoord = segment.GetFromCoord(levelFlowDir);
				searchNode = segment.GetFrom();
			}
			else
			{
				edgeCoord = segment.GetToCoord(levelFlowDir);
				searchNode = segment.GetTo();
			}
			HLink link = segment.GetOwnerLink();
			// A link whose two end nodes share a level keeps its current coordinate.
			if (link.GetFrom().GetLevelNumber() == link.GetTo().GetLevelNumber())
			{
				return edgeCoord;
			}
			HNode node = this.GetNextValidOrLeveledNode(searchNode, segment);
			if (node.IsInvalid())
			{
				return edgeCoord;
			}
			float nodeCoord = this.GetNextValidNodeAttachCoord();
			// For an orthogonal link that reached a dummy without a level, the search goes one
			// step further through that dummy's other segment, using the segment stored by the
			// previous search.
			if (link.IsOrthogonal() && node.IsDummyNode() && node.GetLevelNumber() == -1)
			{
				node = this.GetNextValidOrLeveledNode(node, node.GetOpposite(this._segmentToValidNode));
				if (node.IsInvalid())
				{
					return edgeCoord;
				}
				nodeCoord = this.GetNextValidNodeAttachCoord();
			}
			// Example: bounds [40, 80] accept 60 but reject 95, which falls back to the current
			// coordinate.
			if (nodeCoord >= bounds[0] && nodeCoord <= bounds[1])
			{
				return nodeCoord;
			}
			return edgeCoord;
		}

		/// <summary>
		/// Limits the wanted attach coordinate to the space between the auxiliary node's neighbors
		/// in its level; with no neighbor on a side, that bound stays at the float extreme.
		/// </summary>
		private void CalcAuxNodeSegmentAttachCoordBounds(HNode auxNode, float[] bounds)
		{
			int levelFlowDir = this._levelFlowDirection;
			HGraph graph = base.GetGraph();
			bounds[0] = float.MinValue;
			bounds[1] = float.MaxValue;
			int levelPosition = auxNode.GetPositionInLevel();
			HLevel level = auxNode.GetLevel();
			if (levelPosition > 0)
			{
				HNode contraint = level.GetNode(levelPosition - 1);
				if (contraint.IsEastWestPortAuxNode())
				{
					// Two auxiliary nodes share the gap between them: neighbor ending at 50, this
					// node at 70 and a minimum link distance of 10 give 0.5 × (50 + 70 + 10) = 65.
					bounds[0] = 0.5f * (contraint.GetCoord(levelFlowDir) + contraint.GetSize(levelFlowDir) + auxNode.GetCoord(levelFlowDir) + graph.GetMinDistBetweenLinks(levelFlowDir));
				}
				else if (contraint.IsDummyNode())
				{
					// Invalid dummies of an orthogonal link are passed over along the link's chain
					// so that the bound comes from a real position.
					if (contraint.IsInvalid() && contraint.GetOwnerLink().IsOrthogonal())
					{
						HSegment segment = (contraint.GetSegmentsFromCount() > 0) ? contraint.GetFirstSegmentFrom() : contraint.GetFirstSegmentTo();
						while (contraint.IsDummyNode() && contraint.IsInvalid())
						{
							segment = contraint.GetOpposite(segment);
							contraint = segment.GetOpposite(contraint);
						}
					}
					// Dummy neighbors carry links, so only the link-to-link distance is kept.
					bounds[0] = contraint.GetCoord(levelFlowDir) + contraint.GetSize(levelFlowDir) + graph.GetMinDistBetweenLinks(levelFlowDir);
				}
				else
				{
					// A real node keeps the node-to-link distance from its border.
					bounds[0] = contraint.GetCoord(levelFlowDir) + contraint.GetSize(levelFlowDir) + graph.GetMinDistBetweenNodeAndLink(levelFlowDir);
				}
			}
			// Mirror case for the right-hand neighbor, measured back from its start coordinate.
			if (levelPosition < level.GetNodesCount() - 1)
			{
				HNode contraint = level.GetNode(levelPosition + 1);
				if (contraint.IsEastWestPortAuxNode())
				{
					// Midpoint between this node's far border and the neighbor's start, shifted by
					// the minimum link distance.
					bounds[1] = 0.5f * (auxNode.GetCoord(levelFlowDir) + auxNode.GetSize(levelFlowDir) + contraint.GetCoord(levelFlowDir) - graph.GetMinDistBetweenLinks(levelFlowDir));
				}
				else if (contraint.IsDummyNode())
				{
					if (contraint.IsInvalid() && contraint.GetOwnerLink().IsOrthogonal())
					{
						HSegment segment = (contraint.GetSegmentsFromCount() > 0) ? contraint.GetFirstSegmentFrom() : contraint.GetFirstSegmentTo();
						while (contraint.IsDummyNode() && contraint.IsInvalid())
						{
							segment = contraint.GetOpposite(segment);
							contraint = segment.GetOpposite(contraint);
						}
					}
					bounds[1] = contraint.GetCoord(levelFlowDir) - graph.GetMinDistBetweenLinks(levelFlowDir);
				}
				else
				{
					bounds[1] = contraint.GetCoord(levelFlowDir) - graph.GetMinDistBetweenNodeAndLink(levelFlowDir);
				}
			}
		}

		/// <summary>
		/// Crosses the segment and keeps going past nodes that are both invalid and without a
		/// level, stopping at the first node that is valid or has a level; the result is also
		/// stored for GetNextValidNodeAttachCoord.
		/// </summary>
		internal HNode GetNextValidOrLeveledNode(HNode node, HSegment segment)
		{
			node = segment.GetOpposite(node);
			while (node.IsInvalid() && node.GetLevelNumber() == -1)
			{
				segment = node.GetOpposite(segment);
				node = segment.GetOpposite(node);
			}
			this._validNode = node;
			this._segmentToValidNode = segment;
			return node;
		}

		/// <summary>
		/// Level-axis coordinate of the stored segment at the end touching the stored node;
		/// meaningful only right after GetNextValidOrLeveledNode.
		/// </summary>
		internal float GetNextValidNodeAttachCoord()
		{
			if (this._segmentToValidNode.GetFrom() == this._validNode)
			{
				return this._segmentToValidNode.GetFromCoord(this._levelFlowDirection);
			}
			else
			{
				return this._segmentToValidNode.GetToCoord(this._levelFlowDirection);
			}
		}
	}
}
