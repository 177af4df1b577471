/*
 * Builds and holds the working model of a hierarchical layout. Attach copies the nodes and links
 * of an IGraphModel into HNode and HLink objects kept in intrusive member lists. Detach writes the
 * computed positions, level indexes and link shapes back, then empties the model again. Each model
 * node or link finds its counterpart through a graph property whose key carries the layout
 * instance ID, so GetNode and GetLink need an attached model. Attach mirrors coordinates so the
 * later phases see one flow direction, and FinalPositionCorrection mirrors them back and shifts
 * the drawing before Detach runs. The class also keeps the levels, swim lanes, east-west links,
 * constraint nodes, distance settings and feature flags that the other phases read, and reports
 * progress through one shared PercCompleteController.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using System;
	using System.Collections;
	using ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning;



	/// <summary>The central class in the model of a hierarchical layout.</summary>
	/// <seealso cref="HNode">HNode</seealso>
	/// <seealso cref="HLink">HLink</seealso>
	/// <seealso cref="HSegment">HSegment</seealso>
	/// <seealso cref="HLevel">HLevel</seealso>

	internal sealed class HGraph
	{
		/// <summary>
		/// Axis indexes of the per-direction distances (direction%2).
		/// </summary>
		internal const int HORIZONTAL = 0;
		internal const int VERTICAL = 1;

		/// <summary>
		/// Flow directions: the edge flow is the axis flowDirection%2, and Mirror turns 0, 2 and
		/// 3 into the unmirrored top-to-bottom flow 1.
		/// </summary>
		internal const int AD_DIR_EAST = 0;
		internal const int AD_DIR_SOUTH = 1;
		internal const int AD_DIR_WEST = 2;
		internal const int AD_DIR_NORTH = 3;

		/// <summary>
		/// Level justification as HLevel.SetCoord reads it: -1 min side, 0 centred; the
		/// negated left code gives the max side.
		/// </summary>
		internal const int AD_JUSTIFY_LEFT = -1;
		internal const int AD_JUSTIFY_CENTER = 0;



		/// <summary>
		/// Property key under which each model node and link stores its HNode or HLink. Attach sets
		/// it with the layout instance ID appended, so layouts of different instances attached to
		/// one model keep separate entries.
		/// </summary>
		private String ATTACH_PROPERTY;

		/// <summary>
		/// Starts with empty member lists and default gaps per axis: 30 between nodes, 15 between a
		/// node and a link, 5 between links, and no extra offset. Flow direction, justification and
		/// connector style are 0, and every feature flag stays off until the layout configures it
		/// or Attach finds the feature.
		/// </summary>
		internal HGraph(HierarchicalLayout graphlayout)
		{
			_graphlayout = graphlayout;
			_graphModel = null;
			_nodes = new HGraphMemberList();
			_links = new HGraphMemberList();
			_segments = new HGraphMemberList();
			_levels = new HGraphMemberList();
			_levelsArray = null;
			_swimLanes = null;
			_eastwestlinks = null;
			_connectorAlg = null;

			_flowDirection = 0;
			_levelJustification = 0;
			_minDistNodeNode = new float[2];
			_minDistNodeNode[0] = 30.0f;
			_minDistNodeNode[1] = 30.0f;
			_minDistNodeLink = new float[2];
			_minDistNodeLink[0] = 15.0f;
			_minDistNodeLink[1] = 15.0f;
			_minDistLinkLink = new float[2];
			_minDistLinkLink[0] = 5.0f;
			_minDistLinkLink[1] = 5.0f;
			_offsetForMinDist = new float[2];
			_offsetForMinDist[0] = 0.0f;
			_offsetForMinDist[1] = 0.0f;
			_oldBaryCenter = new float[2];
			_oldBaryCenter[0] = 0.0f;
			_oldBaryCenter[1] = 0.0f;

			_connectorStyle = 0;
			_globalLinkStyle = 0;

			_incrementalMode = false;
			_crossingReductionDuringIncremental = false;
			_longLinkCrossingReductionDuringIncremental = false;
			_incrAbsLevelPosition = false;

			_hasFixedNodes = false;
			_hasOrthogonalLinks = false;
			_hasPortSides = false;
			_hasPortNumbers = false;
			_hasFixedLinkSides = false;
			_dummyFirstLevel = false;
			_maxLinkPriority = 1.0f;

			_constraintNodes = null;

			_connBoxInterface = null;

			_numberOfSwimLanes = 0;

			_percCompleteController = new PercCompleteController();
		}


		/// <summary>
		/// Drops everything tied to one attached model, so a new Attach starts empty. Settings such
		/// as flow direction, distances and incremental flags are left as they are. The connector
		/// algorithm is cleaned before it is released.
		/// </summary>
		internal void Clean()
		{
			_graphModel = null;
			_nodes = new HGraphMemberList();
			_links = new HGraphMemberList();
			_segments = new HGraphMemberList();
			_levels = new HGraphMemberList();
			_levelsArray = null;
			_swimLanes = null;
			_numberOfSwimLanes = 0;
			_eastwestlinks = null;
			if (_connectorAlg != null)
			{
				_connectorAlg.Clean();
				_connectorAlg = null;
			}
		}


		internal HNode NewHNode()
		{
			HNode node = new HNode();
			AddNode(node);
			return node;
		}


		/// <summary>
		/// Creates a node that is owned by a link rather than by the model. It is placed in the
		/// swim lane of the link's target node.
		/// </summary>
		internal HNode NewDummyHNode(HLink ownerLink)
		{
			HNode node = NewHNode();
			node.SetOwner(ownerLink);
			node.SetSwimLane(ownerLink.GetTo().GetSwimLane());
			return node;
		}


		/// <summary>
		/// The node is listed first and only then notified, while RemoveNode notifies before
		/// unlisting, so the node's hook runs while it is still in the graph. The link and segment
		/// methods below follow the same order.
		/// </summary>
		internal void AddNode(HNode node)
		{
			_nodes.Add(this, node);
			node.ActAfterAddToGraph();
		}


		internal void RemoveNode(HNode node)
		{
			node.ActBeforeRemoveFromGraph();
			_nodes.Remove(node);
		}


		internal HLink NewHLink(HNode fromNode, HNode toNode)
		{
			HLink link = new HLink(fromNode, toNode);
			AddLink(link);
			return link;
		}


		internal void AddLink(HLink link)
		{
			_links.Add(this, link);
			link.ActAfterAddToGraph();
		}


		internal void RemoveLink(HLink link)
		{
			link.ActBeforeRemoveFromGraph();
			_links.Remove(link);
		}


		/// <summary>
		/// Unlike AddSegment, this only lists the segment and sets its owner link;
		/// ActAfterAddToGraph is not called here.
		/// </summary>
		internal HSegment NewHSegment(HNode fromNode, HNode toNode, HLink ownerLink)
		{
			HSegment segment = new HSegment(fromNode, toNode);
			_segments.Add(this, segment);
			segment.SetOwner(ownerLink);
			return segment;
		}


		internal void AddSegment(HSegment segment)
		{
			_segments.Add(this, segment);
			segment.ActAfterAddToGraph();
		}


		internal void RemoveSegment(HSegment segment)
		{
			segment.ActBeforeRemoveFromGraph();
			_segments.Remove(segment);
		}


		/// <summary>
		/// Progress weights handed to PercCompleteController.StartStep for each phase. The attach
		/// weight is spread over one point per model node and link.
		/// </summary>
		internal float _percForAttach=6.0f;

		// Steps done by partition algorithm:
		internal float _percForPartitioning=4.5f;
		internal float _percForBuildLevels=3.0f;
		internal float _percForCrossReduction=4.0f;
		internal float _percForEastWestExpansion=1.0f;
		internal float _percForNodePlacement=13.5f;
		internal float _percForSortAdjacencies=1.0f;
		internal float _percForCalcConnectors=2.0f;
		internal float _percForSortAdjByCoordAlgorithm=1.0f;


		internal float _percForOrthLinkReposition=1.0f;
		internal float _percForOrthRouting=3.5f;
		internal float _percForOptimizeLinks=1.5f;
		internal float _percForPolyLinkReposition=2.5f;

		internal float _percForFixEastWestPorts=1.0f;

		// Steps done by Detach:
		internal float _percForDetachNodes=38.0f; 
		internal float _percForDetachLinks=14.0f; 
		internal float _percForFinalPositionCorrection=1.5f; 

		/// <summary>
		/// The order of these steps matters. Clean discards any previous model. Nodes must exist
		/// before CreateLinks, because links find their end nodes through the attach property. Swim
		/// lane constraints also resolve model nodes through GetNode, so they follow both. Mirror
		/// runs last, on the complete graph.
		/// </summary>
		internal void Attach(IGraphModel graphModel, GraphLayout layoutAlgorithm)
		{
			Clean();

			_graphModel = graphModel;

			HierarchicalLayout hlayout = GetLayout();
			_connBoxInterface = hlayout.LinkConnectionBoxProvider;

			ATTACH_PROPERTY = "__ilvGraphLayoutAttach" + layoutAlgorithm.GetInstanceId();

			// Each model node and link counts as one progress point, including those skipped
			// because they stay fixed.
			int nSteps = graphModel.Nodes.Count + graphModel.Links.Count;
			_percCompleteController.StartStep(_percForAttach, nSteps);
			_connectorAlg = new CalcConnectors(this);

			CreateNodes();
			CreateLinks();
			hlayout.GetConstraintManager().BeforeLayout(this);
			HandleAllSwimLaneConstraints();
			Mirror();
			LayoutStepPerformed();
		}
			
		/// <summary>
		/// Creates one HNode per model node that is not kept fixed. A node skipped here gets no
		/// attach property, so CreateLinks finds no HNode for it and drops the links that touch it.
		/// </summary>
		private void CreateNodes()
		{
			HierarchicalLayout graphlayout = this.GetLayout();
			object node;
			IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
			
			bool preserveFixedNodes = graphlayout.PreserveFixedNodes;
			int incrementalNodeMode = (int)graphlayout.IncrementalNodeMovementMode;
			
			HNode hnode;
			int level;
			int pos;
			int[] nrOfPorts;
			// This value is only used in incremental mode, where it is set again for every node.
			int incrementalNodeDirectionForLayout = Int32.MinValue;

			bool atLeastOneFreeByCrossReduction = false;
			while (nodes.HasMoreElements())
			{
				node = nodes.NextElement();
				_percCompleteController.AddPoints(1);

				if (!preserveFixedNodes || !graphlayout.GetFixed(node))
				{
					level = graphlayout.GetSpecNodeLevelIndex(node);
					pos = graphlayout.GetSpecNodePositionIndex(node);
					nrOfPorts = graphlayout.GetNumberOfPorts(node);
					hnode = NewHNode();
					hnode.SetSpecLevelNumber(level);
					hnode.SetSpecPositionInLevel(pos);
					hnode.SetNumberOfPorts(nrOfPorts);
					TransferCoordinates(node, hnode);

					// handle the flags
					if (IsIncrementalMode())
					{
						incrementalNodeDirectionForLayout = incrementalNodeMode;
						// Mode 99 means the movement mode is read for each node separately instead
						// of once for the whole layout.
						if (incrementalNodeDirectionForLayout == 99)
						{
							incrementalNodeDirectionForLayout = (int)graphlayout.GetIncrementalNodeMovementMode(node);
						}
						// A node marked for incremental layout never gets fixed coordinates here.
						if (graphlayout.IsMarkedForIncremental(node))
						{
							hnode.MarkForIncremental();
						}
							// user specified incr. mode
						else
						{
							// Mode 1 fixes coordinate 0, mode 2 fixes coordinate 1, and mode 3
							// fixes both; any other mode leaves the node free. The flag is raised
							// when the fixed axis is the level flow axis, or always for mode 3.
							// One such node is enough to turn crossing reduction during
							// incremental layout off after the loop.
							switch (incrementalNodeDirectionForLayout)
							{
								case 1:
									// sort level primarily, stay fixed secondarily
									hnode.SetFixedForIncremental(0);
									_hasFixedNodes = true;
									if (GetLevelFlow() == 0)
									{
										atLeastOneFreeByCrossReduction = true;
									}
									break;
								case 2:
									hnode.SetFixedForIncremental(1);
									_hasFixedNodes = true;
									if (GetLevelFlow() == 1)
									{
										atLeastOneFreeByCrossReduction = true;
									}
									break;
								case 3:
									hnode.SetFixedForIncremental(0);
									hnode.SetFixedForIncremental(1);
									atLeastOneFreeByCrossReduction = true;
									_hasFixedNodes = true;
									break;
							}
						}
					}

					// Ties the model node to its HNode; GetNode and Detach read this property.
					_graphModel.SetProperty(node, ATTACH_PROPERTY, hnode);

					LayoutStepPerformed();
				}
			}
			if (atLeastOneFreeByCrossReduction)
			{
				SetCrossingReductionDuringIncremental(false);
			}
			if (IsIncrementalMode())
			{
				// The barycenter is taken now, before Mirror runs in Attach. After mirroring back,
				// FinalPositionCorrection moves the new drawing so its barycenter lands on this
				// stored value.
				CalcBaryCenter(_oldBaryCenter);
			}
		}



		/// <summary>
		/// Gives the node both its drawn box and its connection box. Without a connection box
		/// provider, both boxes are the same rectangle. The old size comes from the box the layout
		/// kept for expansion in incremental mode.
		/// </summary>
		private void TransferCoordinates(Object nodeObj, HNode node)
		{
			InternalRect connBox;
			InternalRect nodeBox = GraphModelUtil.BoundingBox(_graphModel, nodeObj);
			if (_connBoxInterface!=null)
			{
				connBox = TranslateUtil.GetBox(_connBoxInterface, _graphModel, nodeObj);
			}
			else
			{
				connBox = nodeBox;
			}
			node.SetBoundingBoxes(connBox, nodeBox);
			node.SetOldSizeInEdgeFlow(new InternalRect(_graphlayout.GetIncrementalNodeBoxForExpand(nodeObj)));
		}


		/// <summary>
		/// Creates one HLink per model link that is not kept fixed and whose ends both have an
		/// HNode. It also collects the flags and maximum priority that later phases read, and picks
		/// a connector style when the layout leaves it at 0.
		/// </summary>
		private void CreateLinks()
		{
			Object link;
			HLink hlink;
			HNode fromNode;
			HNode toNode;

			float linkWidth;
			int linkStyle;

			int globalLinkStyle = GetGlobalLinkStyle();
			IJavaStyleEnumerator links = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);

			bool linkWidthUsed = _graphlayout.LinkWidthUsed;
			bool preserveFixedLinks = _graphlayout.PreserveFixedLinks;

			bool onlyOnePolyLine = true;
			bool orthPorts = false;
			bool incrLink = IsIncrementalMode();
			
			// Per-attach summaries are reset here. The maximum priority starts at 1, so it never
			// drops below 1, even if every link has a smaller priority.
			_maxLinkPriority = 1.0f;
			
			_hasOrthogonalLinks = false;
			_hasPortSides = false;
			_hasPortNumbers = false;
			_hasFixedLinkSides = false;

			while (links.HasMoreElements())
			{
				link = links.NextElement();
				_percCompleteController.AddPoints(1);

				if (!preserveFixedLinks || !_graphlayout.GetFixed(link))
				{
					if (linkWidthUsed)
					{
						linkWidth = _graphModel.GetLinkWidth(link);
					}
					else
					{
						// Without link widths, every link has thickness 0, which removes the
						// thickness terms from GetMinDist.
						linkWidth = 0.0f;
					}
					// A global style of 98 means each link's own style is used.
					if (globalLinkStyle != 98)
					{
						linkStyle = globalLinkStyle;
					}
					else
					{
						linkStyle = (int)_graphlayout.GetLinkStyle(link);
					}

					// Maps the layout's style codes to internal ones: 3 and 99 become 99, 2
					// becomes 100, 1 becomes 101, and 0 becomes 102. Any other value passes
					// unchanged. The second ReshapeLink maps them back.
					switch (linkStyle)
					{
						case 99:
							linkStyle = 99;
							break;
						
						case 3:
							linkStyle = 99;
							break;
						
						case 2:
							linkStyle = 100;
							break;
						
						case 1:
							linkStyle = 101;
							break;
						
						case 0:
							linkStyle = 102;
							break;
					}

					fromNode = GetNode(_graphModel.GetFrom(link));
					toNode = GetNode(_graphModel.GetTo(link));
							
					// A link with a missing end node is skipped, but it still counts as a
					// performed step.
					if (fromNode != null && toNode != null)
					{
						hlink = NewHLink(fromNode, toNode);
						if (incrLink)
						{
							hlink.SetPointsForIncremental(GraphModelUtil.GetLinkPoints(_graphModel, link));
						}
						if (_graphlayout.IsMarkedForIncremental(link))
						{
							hlink.MarkForIncremental();
						}

						float priority = _graphlayout.GetLinkPriority(link);
						hlink.SetPriority(priority);
						if (priority > _maxLinkPriority)
						{
							_maxLinkPriority = priority;
						}
						hlink.SetThickness(linkWidth);
						hlink.SetLinkStyle(linkStyle);
						if (_graphlayout.IsFromPointFixed(link))
						{
							hlink.SetFromSideFixed(true);
						}
						if (_graphlayout.IsToPointFixed(link))
						{
							hlink.SetToSideFixed(true);
						}
						hlink.SetFromPortNumber(_graphlayout.GetFromPortIndex(link));
						hlink.SetToPortNumber(_graphlayout.GetToPortIndex(link));
						hlink.SetOrigFromPortSide(hlink.TranslateSide((int)_graphlayout.GetFromPortSide(link)));
						hlink.SetOrigToPortSide(hlink.TranslateSide((int)_graphlayout.GetToPortSide(link)));
						// Fixed end points are translated into the graph only for links with at
						// least one fixed side, and any such link sets the fixed link sides flag.
						if (hlink.IsFromSideFixed() || hlink.IsToSideFixed())
						{
							hlink.TranslateFixedEndPoints(link);
							_hasFixedLinkSides = true;
						}
						bool fromPortSide = hlink.IsFromPortSideSpecified();
						bool toPortSide = hlink.IsToPortSideSpecified();
						bool fromPortNumber = hlink.IsFromPortNumberSpecified();
						bool toPortNumber = hlink.IsToPortNumberSpecified();
						if (fromPortSide || toPortSide)
						{
							_hasPortSides = true;
						}
						if (fromPortNumber || toPortNumber)
						{
							_hasPortNumbers = true;
						}

						// A port side given without a port number sets orthPorts, which later
						// forces connector style 101.
						if (fromPortSide && !fromPortNumber)
						{
							orthPorts = true;
						}
						if (toPortSide && !toPortNumber)
						{
							orthPorts = true;
						}
						// Style 100 is the one that marks the graph as having orthogonal links.
						// Any style other than 101 clears onlyOnePolyLine.
						if (linkStyle == 100)
						{
							_hasOrthogonalLinks = true;
						}
						if (linkStyle != 101)
						{
							onlyOnePolyLine = false;
						}
						_graphModel.SetProperty(link, ATTACH_PROPERTY, hlink);
					}

					LayoutStepPerformed();
				}
			}
			// The graph picks a connector style only when the layout's style is 0. It uses 99 if
			// every created link has style 101, which also holds when no link was created. Style
			// 101 then overrides that when orthogonal links or side-only ports exist.
			if ((int)_graphlayout.ConnectorStyle == 0)
			{
				if (onlyOnePolyLine)
				{
					SetConnectorStyle(99);
				}
				if (_hasOrthogonalLinks || orthPorts)
				{
					SetConnectorStyle(101);
				}
			}
		}



		/// <summary>
		/// Writes results back in three passes: node positions and indexes, then swim lane boxes,
		/// then link shapes. Each model entry's attach property is cleared along the way, and Clean
		/// runs at the end.
		/// </summary>
		internal void Detach(bool redraw)
		{
			bool mayContinue = _graphlayout.MayContinue();
			if (_graphModel != null)
			{
				Object node;
				HNode hnode;
				InternalRect outerBox;
				float left;
				float top;
				int offset = 0;
				int nodeCount = _graphModel.Nodes.Count;
				int linkCount = _graphModel.Links.Count;

				// The node pass costs three points per level plus one per model node, matching the
				// AddPoints calls below.
				_percCompleteController.StartStep(_percForDetachNodes, 3 * GetNumberOfLevels() + nodeCount);
				if (mayContinue)
				{
					// Each level first stores its positions in its nodes, so the GetX and GetY
					// calls below read the final values.
					HLevelIterator levelit = GetLevels();
					while (levelit.HasNext())
					{
						levelit.Next().StoreLevelPositionsInNodes(0, true);
						_percCompleteController.AddPoints(3);
						LayoutStepPerformed();
					}
				}
				// With a reserved dummy first level, every level index is reported one lower, for
				// example internal level 3 is written as 2.
				if (HasDummyFirstLevel())
				{
					offset = -1;
				}
				IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
				while (nodes.HasMoreElements())
				{
					node = nodes.NextElement();
					hnode = GetNode(node);
					_percCompleteController.AddPoints(1);
					if (hnode != null)
					{
						outerBox = GraphModelUtil.BoundingBox(_graphModel, node);

						// For a model box with negative width, the left edge is shifted by that
						// width. For example, x = 100 and width = -20 give left = 120. Height is
						// handled the same way for top.
						if (outerBox.Width >= 0)
						{
							left = hnode.GetX();
						}
						else
						{
							left = hnode.GetX() - outerBox.Width;
						}

						if (outerBox.Height >= 0)
						{
							top = hnode.GetY();
						}
						else
						{
							top = hnode.GetY() - outerBox.Height;
						}

						// Adds the offset from the node's layout box to its real top-left corner,
						// one axis at a time.
						left += hnode.GetOffsetToRealTopLeft(0);
						top += hnode.GetOffsetToRealTopLeft(1);
							
						// Indexes and the move are written only when the layout may continue; the
						// attach property is cleared either way.
						if (mayContinue)
						{
							_graphlayout.SetCalcNodeLevelIndex(node, hnode.GetLevelNumber() + offset);
							_graphlayout.SetCalcNodePositionIndex(node, hnode.GetPositionInLevel());
							_graphModel.MoveNode(node, left, top);
						}
						_graphModel.SetProperty(node, ATTACH_PROPERTY, null);
						LayoutStepPerformed();
					}
				}

				// Swim lane bounds use the node positions just stored, so they are computed after
				// the node pass.
				CalcSwimLaneBoundsInEdgeFlow();
				nodes=GetSwimLanes();
				while (nodes.HasMoreElements())
				{
					HSwimLane hsw = (HSwimLane)nodes.NextElement();
					hsw.SetBoundingBox();
				}

				_graphlayout.ClearAllIncrementalNodeBoxesForExpand();

				_percCompleteController.StartFinalStep(_percForDetachLinks, linkCount);
				nodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);
				InternalPoint auxPnt1 = null;
				InternalPoint auxPnt2 = null;
				InternalRect auxRect = null;
				// When the layout may not continue, the link pass is skipped and no link is
				// reshaped.
				if (mayContinue)
				{
					while (nodes.HasMoreElements())
					{
						node = nodes.NextElement();
						_percCompleteController.AddPoints(1);
						ReshapeLink(node, auxPnt1, auxPnt2, auxRect, redraw);
						_graphModel.SetProperty(node, ATTACH_PROPERTY, null);
						LayoutStepPerformed();
					}
				}
			}
			// StopAll and Clean run even when no model is attached.
			_percCompleteController.StopAll();
			Clean();
		}


		/// <summary>
		/// Chooses what to hand to the model. Style 101 passes only the end points, style 102
		/// leaves the link as it is, and every other style also passes the intermediate points. An
		/// end on a fixed side is wrapped in a FixedPoint, which the overload below tests for.
		/// </summary>
		private void ReshapeLink(Object linkObj, InternalPoint auxPnt1, InternalPoint auxPnt2, InternalRect auxRect, bool redraw)
		{
			HLink hlink = GetLink(linkObj);

			if (hlink == null)
			{
				return;
			}

			InternalPoint fromPoint = hlink.GetFromPoint();
			InternalPoint toPoint = hlink.GetToPoint();
                
			switch (hlink.GetLinkStyle())
			{
				case 101:
				{
					if (hlink.IsFromSideFixed() && fromPoint != null)
					{
						fromPoint = new FixedPoint(fromPoint);
					}
					if (hlink.IsToSideFixed() && toPoint != null)
					{
						toPoint = new FixedPoint(toPoint);
					}
					ReshapeLink(linkObj, fromPoint, toPoint, null, hlink.GetLinkStyle(), redraw);
					break;
				}
				case 102:
					break;
				default:
				{
					InternalPoint[] points = hlink.GetIntermediatePoints();
					if (hlink.IsFromSideFixed() && fromPoint != null)
					{
						fromPoint = new FixedPoint(fromPoint);
					}
					if (hlink.IsToSideFixed() && toPoint != null)
					{
						toPoint = new FixedPoint(toPoint);
					}
					ReshapeLink(linkObj, fromPoint, toPoint, points, hlink.GetLinkStyle(), redraw);
					break;
				}
			}
		}
            
		private void ReshapeLink(Object linkObj, InternalPoint from, InternalPoint to, InternalPoint[] points, int linkStyle, bool redraw)
		{
			InternalPoint[] spoints;
			InternalPoint sfrom;
			float dx;
			float dy;
			InternalPoint sto;
			int spc;
			float dx2;
			float dy2;

			// For style 100 with bends, a fixed end keeps the model's current end point, and the
			// neighbouring bend is moved onto the same vertical or horizontal line. For example,
			// start (10,50) and first bend (12,90) give dx 2 < dy 40, so the bend's X becomes 10
			// and the first segment turns vertical.
			if (linkStyle == 100 && points != null && points.Length > 0)
			{
				spoints = null;
				if (from is FixedPoint)
				{
					spoints=GraphModelUtil.GetLinkPoints(_graphModel, linkObj);
					sfrom=spoints[0];
					dx = Math.Abs(sfrom.X - points[0].X);
					dy = Math.Abs(sfrom.Y - points[0].Y);
					if (dx < dy)
					{
						points[0].X = sfrom.X;
					}
					else
					{
						points[0].Y = sfrom.Y;
					}
				}
				if (to is FixedPoint)
				{
					// The model's link points are read at most once and shared by both ends.
					if (spoints == null)
					{
						spoints=GraphModelUtil.GetLinkPoints(_graphModel, linkObj);
					}
					sto=spoints[spoints.Length - 1];
					spc=points.Length - 1;
					dx2 = Math.Abs(sto.X - points[spc].X);
					dy2 = Math.Abs(sto.Y - points[spc].Y);
					if (dx2 < dy2)
					{
						points[spc].X = sto.X;
					}
					else
					{
						points[spc].Y = sto.Y;
					}
				}
			}
            
			// Maps internal style codes back to the layout's: 98, 99 and 102 become 3, 100 becomes
			// 2, and 101 becomes 1. Other values pass unchanged.
			switch (linkStyle)
			{
				case 99:
					linkStyle = 3;
					break;

				case 100:
					linkStyle = 2;
					break;

				case 101:
					linkStyle = 1;
					break;

				case 98:
				case 102:
					linkStyle = 3;
					break;

				default:
					break;
			}
			// A null bend array is passed with a count of 0.
			GraphModelUtil.ReshapeLink(_graphModel, _graphlayout, linkObj, linkStyle, from,
				points, 0, (points == null) ? 0 : points.Length, to);
		}
		
		
		/// <summary>
		/// Reads the HNode stored in the attach property. Clean sets the model to null, so this
		/// needs an attached model.
		/// </summary>
		internal HNode GetNode(Object node)
		{
			return (HNode) _graphModel.GetProperty(node, ATTACH_PROPERTY);
		}

			
		internal HLink GetLink(Object link)
		{
			return (HLink) _graphModel.GetProperty(link, ATTACH_PROPERTY);
		}

			
		internal IGraphModel GetGraphModel()
		{
			return _graphModel;
		}

			
		internal void LayoutStepPerformed()
		{
			// Notification is skipped when the graph has no layout.
			if (_graphlayout != null)
			{
				_graphlayout.OnLayoutStepPerformedIfNeeded();
			}
		}

				
		/// <summary>
		/// Turns intergraph links into links between HNodes of this graph. A link end inside a
		/// subgraph, at any depth, is represented by the HNode of the subgraph node of this model
		/// that contains it. Ends that have their own HNode take precedence over that table.
		/// </summary>
		internal void CreateConvertedIntergraphLinks()
		{
			Hashtable nodeTable = new Hashtable(500);
			// Subgraph models are looked up through the root model; a model without a root serves
			// as its own root.
			IGraphModel rootModel = _graphModel.Root;
			if (rootModel == null)
			{
				rootModel = _graphModel;
			}
			HNode hnode;
			IGraphModel igraphmodel;

			// remember which original nodes are in corrected versions of subgraphs
			IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Subgraphs);
			Object node;
			while (nodes.HasMoreElements())
			{
				node = nodes.NextElement();
				hnode = GetNode(node);
				// Only subgraph nodes that received an HNode, and so are not kept fixed,
				// contribute to the table.
				if (hnode != null)
				{
					igraphmodel = rootModel.GetGraphModel(node);
					CollectSubgraphData(rootModel, igraphmodel, hnode, nodeTable);
				}
			}

			// make corresponding links between subgraphs
			IJavaStyleEnumerator links = TranslateUtil.Collection2JavaStyleEnum(_graphModel.InterGraphLinks);
			while (links.HasMoreElements())
			{
				Object link = links.NextElement();
				Object fromNode = _graphModel.GetFrom(link);
				Object toNode = _graphModel.GetTo(link);

				// find corrected node according to original node
				HNode hfrom = GetNode(fromNode);
				if (hfrom == null)
				{
					hfrom = (HNode) nodeTable[fromNode];
				}
				HNode hto = GetNode(toNode);
				if (hto == null)
				{
					hto = (HNode) nodeTable[toNode];
				}
                    
				AddConvertedIntergraphLink(hfrom, hto);
			}
		}

		/// <summary>
		/// Maps every node of the model and of all nested subgraphs to the same HNode. A node
		/// reached through several subgraphs keeps the HNode of the last one visited.
		/// </summary>
		private void CollectSubgraphData(IGraphModel rootModel,
		    IGraphModel model, HNode node, Hashtable nodeTable)
		{

			IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(model.Nodes);
			while (nodes.HasMoreElements())
			{
				nodeTable[nodes.NextElement()] = node;
			}
			
			nodes = TranslateUtil.Collection2JavaStyleEnum(model.Subgraphs);
			while (nodes.HasMoreElements())
			{
				IGraphModel igraphmodel = rootModel.GetGraphModel(nodes.NextElement());
				CollectSubgraphData(rootModel, igraphmodel, node, nodeTable);
			}
		}
    
    
		/// <summary>
		/// Ignores null ends and links whose ends lie in the same subgraph, since both ends then
		/// map to one HNode. Duplicates are merged: three intergraph links between the same pair
		/// give one link of priority 0.01 + 0.01 + 0.01 = 0.03. The opposite direction gets its own
		/// link. New links are recorded so RemoveConvertedIntergraphLinks can take them out again.
		/// </summary>
		internal void AddConvertedIntergraphLink(HNode fromNode, HNode toNode)
		{
			if (fromNode == null || toNode == null || fromNode == toNode)
			{
				return;
			}

			// check if there is already such a link (from - to) in this direction
            HSegmentIterator hseg = fromNode.GetSegmentsFrom();
            while (hseg.HasNext())
            {
                // The search goes through fromNode's outgoing segments and compares each owner
                // link's target with toNode.
                HLink hlink = hseg.Next().GetOwnerLink();
                if (hlink.GetTo() == toNode)
                {
					// increment priority of old link
					hlink.SetPriority(hlink.GetPriority() + 0.01f);
					return;
				}
			}

            HLink hlink2 = NewHLink(fromNode, toNode);
            hlink2.SetPriority(0.01f);

			if(_convertedIntergraphLinks == null)
			{
				_convertedIntergraphLinks = new ArrayList();
			}
			_convertedIntergraphLinks.Add(hlink2);
		}

		/// <summary>
		/// Links created by AddConvertedIntergraphLink; this list stays null until the first one is
		/// made.
		/// </summary>
		private ArrayList _convertedIntergraphLinks;


		/// <summary>
		/// Removes the converted links through RemoveLink, so their removal hooks run, and then
		/// forgets the list.
		/// </summary>
		internal void RemoveConvertedIntergraphLinks()
		{
			if(_convertedIntergraphLinks==null)
			{
				return;
			}
			IJavaStyleEnumerator links = TranslateUtil.Collection2JavaStyleEnum(_convertedIntergraphLinks);
			while (links.HasMoreElements())
			{
				HLink hlink = (HLink) links.NextElement();
				RemoveLink(hlink);
			}
			_convertedIntergraphLinks = null;
		}



		internal HierarchicalLayout GetLayout()
		{
			return _graphlayout;
		}


		internal int GetNumberOfNodes()
		{
			return _nodes.GetSize();
		}


		internal int GetNumberOfLinks()
		{
			return _links.GetSize();
		}


		internal int GetNumberOfSegments()
		{
			return _segments.GetSize();
		}


		internal int GetNumberOfLevels()
		{
			return _levels.GetSize();
		}


		/// <summary>
		/// Refreshes the numerical IDs of the members in each list. Arrays indexed by GetNumID,
		/// such as the constraint node table, rely on these IDs being current.
		/// </summary>
		internal void UpdateNodeIDs()
		{
			_nodes.UpdateNumIDs();
		}


		internal void UpdateLinkIDs()
		{
			_links.UpdateNumIDs();
		}


		internal void UpdateSegmentIDs()
		{
			_segments.UpdateNumIDs();
		}


		internal void UpdateLevelIDs()
		{
			_levels.UpdateNumIDs();
		}

		// -
		// - iterators
		// -

		private sealed class NodeIteratorImpl : HNodeIterator
		{
			/// <summary>
			/// Each iterator starts at the first member of its list, follows the members' GetNext
			/// links and stops at null. It keeps no copy of the list.
			/// </summary>
			public NodeIteratorImpl(HGraph graph)
			{
				_graph = graph;
				_next = (HNode) (Object) _graph._nodes.GetFirst();
			}

			internal HNode _next;

		    /// <summary>
		    /// Lets a caller restart the walk at any node of the list.
		    /// </summary>
		    public void  Init(HNode node)
		    {
		        _next = node;
		    }
		    
			public bool HasNext()
			{
				return _next != null;
			}
			
			public HNode Next()
			{
				HNode nh_next = _next;
				_next = (HNode) (Object) _next.GetNext();
				return nh_next;
			}
			private HGraph _graph;
		}

		internal HNodeIterator GetNodes()
		{
			return new NodeIteratorImpl(this);
		}

		private sealed class LinkIteratorImpl : HLinkIterator
		{
			public LinkIteratorImpl(HGraph graph)
			{
				_graph = graph;
				_next = (HLink) (Object) _graph._links.GetFirst();
			}

			internal HLink _next;

			public bool HasNext()
			{
				return _next != null;
			}
			
			public HLink Next()
			{
				HLink hl_next = _next;
				_next = (HLink) (Object) _next.GetNext();
				return hl_next;
			}
			private HGraph _graph;
		}

		internal HLinkIterator GetLinks()
		{
			return new LinkIteratorImpl(this);
		}

		private sealed class SegmentIteratorImpl : HSegmentIterator
		{
			public SegmentIteratorImpl(HGraph graph)
			{
				_graph = graph;
				_next = (HSegment) (Object) _graph._segments.GetFirst();
			}

			internal HSegment _next;

			public bool HasNext()
			{
				return _next != null;
			}
			
			public HSegment Next()
			{
				HSegment hs_next = _next;
				_next = (HSegment) (Object) _next.GetNext();
				return hs_next;
			}
			
			/// <summary>
			/// Segments cannot be removed through this iterator; calling Remove always throws.
			/// </summary>
			public void Remove()
			{
				throw new System.Exception("HSegmentIterator in graph");
			}
			private HGraph _graph;
		}

		internal HSegmentIterator GetSegments()
		{
			return new SegmentIteratorImpl(this);
		}

		private sealed class LevelIteratorImpl : HLevelIterator
		{
			public LevelIteratorImpl(HGraph graph)
			{
				_graph = graph;
				_level = (HLevel) (Object) _graph._levels.GetFirst();
			}

			internal HLevel _level;

		    public void Init(HLevel level)
		    {
		        _level = level;
		    }
		    
			public bool HasNext()
			{
				return _level != null;
			}
			
			public bool HasPrev()
			{
				return _level != null;
			}
			
			public HLevel Next()
			{
				HLevel hl_next = _level;
				_level = (HLevel) (Object) _level.GetNext();
				return hl_next;
			}
			
			/// <summary>
			/// Walking backward uses the members' GetPrev links; GetLevelsBackward positions the
			/// iterator for it.
			/// </summary>
			public HLevel Prev()
			{
				HLevel hl_prev = _level;
				_level = (HLevel) (Object) _level.GetPrev();
				return hl_prev;
			}
			private HGraph _graph;
		}

		internal HLevelIterator GetLevels()
		{
			return new LevelIteratorImpl(this);
		}

		/// <summary>
		/// Starts at the last level, so callers step backward with Prev.
		/// </summary>
		internal HLevelIterator GetLevelsBackward()
		{
		    HLevelIterator levelIterator = GetLevels();
		    levelIterator.Init(GetLastLevel());
		    return levelIterator;
		}


		// shortcuts for last
		internal HNode GetLastNode()
		{
			return ((HNode)(Object)_nodes.GetLast());
		}


		internal HSegment GetLastSegment()
		{
			return ((HSegment)(Object)_segments.GetLast());
		}

		// the numerical level-ID must be equal to the levelset index in levelsArray
		internal HLevel GetLevel(int numID)
		{
			// Relies on CreateLevels having stored level i at array index i.
			return _levelsArray[numID];
		}


		internal HLevel GetFirstLevel()
		{
			return ((HLevel)(Object)_levels.GetFirst());
		}


		internal HLevel GetLastLevel()
		{
			return ((HLevel)(Object)_levels.GetLast());
		}


		/// <summary>
		/// Returns every node sorted by its old lower border along dir. The sort value is the
		/// center minus half the old size, for example center 100 and old size 40 give 80.
		/// </summary>
		internal HNode[] GetNodesSortedByCoordForIncremental(int dir)
		{
			int noOfNodes = GetNumberOfNodes();
			int j = 0;
			HNode[] nodes = new HNode[noOfNodes];
			HNodeIterator nodeit = GetNodes();
			HNode h;
			while (nodeit.HasNext())
			{
				nodes[j] = nodeit.Next();
				h = nodes[j];
				h.SetSortValue(h.GetCenter(dir) - 0.5f*h.GetOldSizeInEdgeFlow());
				j++;
			}
			new HNodeSort().Sort(nodes);
			return nodes;
		}


		// dynamic

		internal void MakeEastWestLink(HLink link)
		{
			// The link leaves the normal link list, so GetLinks no longer returns it. ShiftBy and
			// Mirror then visit it through the east-west list, with the flag set to true.
			RemoveLink(link);
			link.ActWhenMakeEastWestLink();
			if (_eastwestlinks == null)
			{
				_eastwestlinks = new HGraphMemberList();
			}
			_eastwestlinks.Add(this, link);
		}

		internal int GetNumberOfEastWestLinks()
		{
			if (_eastwestlinks == null)
			{
				return 0;
			}
			return _eastwestlinks.GetSize();
		}


		private sealed class EastWestLinkIteratorImpl : HLinkIterator
		{
			public EastWestLinkIteratorImpl(HGraph graph)
			{
				_graph = graph;
				// A null list means no link has been made east-west yet, so the walk is empty.
				_next = _graph._eastwestlinks == null?null:(HLink) (Object) _graph._eastwestlinks.GetFirst();
			}

			internal HLink _next;


			public bool HasNext()
			{
				return _next != null;
			}
			
			public HLink Next()
			{
				HLink hl_next = _next;
				_next = (HLink) (Object) _next.GetNext();
				return hl_next;
			}
			private HGraph _graph;
		}

		internal HLinkIterator GetEastWestLinks()
		{
			return new EastWestLinkIteratorImpl(this);
		}

				
		internal void CreateLevels(int maxLevelNumber)
		{
			// Builds levels 0 to maxLevelNumber in order, in both the array and the list; for
			// example, 4 gives five levels.
			_levelsArray = new HLevel[maxLevelNumber + 1];
			for (int i = 0; i <= maxLevelNumber; ++i)
			{
				_levelsArray[i] = new HLevel();
				_levels.Add(this, _levelsArray[i]);
			}
		}
			
		
		// usage: if a dummy level has been inserted to mark incr. moved nodes
		internal void RemoveLastLevel()
		{
			// The array slot and the list entry of the highest level are both cleared.
			_levelsArray[_levels.GetSize() - 1] = null;
			_levels.RemoveLast();
		}
			
		
		internal bool HasFixedNodesInLevels(int index)
		{
			HLevelIterator levelit = GetLevels();
			while (levelit.HasNext())
			{
				HLevel h = levelit.Next();
				// Each level's info is refreshed just before it is queried. The loop returns at
				// the first match, so later levels are not refreshed.
				h.UpdateInfo();
				if (h.HasFixedNodes(index))
				{
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Returns the union of all node boxes, or null when the graph has no nodes. The first box
		/// becomes the result, and a fresh box is made for the following nodes so the result is not
		/// overwritten.
		/// </summary>
		internal InternalRect CalcBoundingBox()
		{
			HNodeIterator nodeit = GetNodes();
			HNode node;
			InternalRect bbox = new InternalRect(0, 0, 0, 0);
			InternalRect rbbox = null;
			bool start = false;
			while (nodeit.HasNext())
			{
				node = nodeit.Next();
				bbox.X = node.GetX();
				bbox.Y = node.GetY();
				bbox.Width = node.GetWidth();
				bbox.Height = node.GetHeight();
				if (start)
				{
					rbbox.Add(bbox);
				}
				else
				{
					// avoid allocation by using bbox and create a new one next round
					rbbox = bbox;
					bbox = new InternalRect(0, 0, 0, 0);
					start = true;
				}
			}
			return rbbox;
		}


		/// <summary>
		/// Averages the centers of real nodes only; dummy, invalid and east-west port auxiliary
		/// nodes are left out. Centers (0,0) and (10,20) give (5,10). Without any counted node, the
		/// result is (0,0).
		/// </summary>
		internal void CalcBaryCenter(float[] baryCenter)
		{
			int noOfNodes = 0;
			HNodeIterator nodeit = GetNodes();
			HNode node;
			double[] sum = new double[] { 0, 0 };
			while (nodeit.HasNext())
			{
				node = nodeit.Next();
				if (!node.IsDummyNode() && !node.IsInvalid() && !node.IsEastWestPortAuxNode())
				{
					sum[0] += node.GetCenter(0);
					sum[1] += node.GetCenter(1);
					noOfNodes++;
				}
			}
			if (noOfNodes > 0)
			{
				baryCenter[0] = (float)(sum[0] / noOfNodes);
				baryCenter[1] = (float)(sum[1] / noOfNodes);
			}
			else
			{
				baryCenter[0] = 0;
				baryCenter[1] = 0;
			}
		}


		/// <summary>
		/// Moves nodes, normal links, east-west links and swim lanes by the same offset, so their
		/// relative positions are kept.
		/// </summary>
		internal void ShiftBy(float dx, float dy)
		{
			HNodeIterator nodeit = GetNodes();
			while (nodeit.HasNext())
			{
				nodeit.Next().ShiftBy(dx, dy);
			}
			
			HLinkIterator linkit = GetLinks();
			while (linkit.HasNext())
			{
				linkit.Next().ShiftBy(dx, dy, false);
			}
			linkit = GetEastWestLinks();
			while (linkit.HasNext())
			{
				linkit.Next().ShiftBy(dx, dy, true);
			}
			
			IJavaStyleEnumerator sit = GetSwimLanes();
			while (sit.HasMoreElements())
			{
				HSwimLane hsw = (HSwimLane)sit.NextElement();
				hsw.ShiftBy(dx, dy);
			}
		}
            
        
        internal void Mirror() 
        {
            // Direction 0 flips axis 1, direction 2 flips axis 0, direction 3 flips both, and
            // direction 1 flips nothing. This runs at the end of Attach and again at the start of
            // FinalPositionCorrection.
            switch (GetFlowDirection())
            {
                case 0:
                	Mirror(1);
                	break;
                case 2:
                	Mirror(0);
                	break;
                case 3:
                	Mirror(0);
                	Mirror(1);
                	break;
            }
        }
		

        /// <summary>
        /// Flips one coordinate axis of nodes, links, east-west links and swim lanes. Each call
        /// adds two progress points.
        /// </summary>
        internal void Mirror(int coordinateIndex)
		{
			HNodeIterator nodeit = GetNodes();
			while (nodeit.HasNext())
			{
				nodeit.Next().Mirror(coordinateIndex);
			}
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();

			HLinkIterator linkit = GetLinks();
			while (linkit.HasNext())
			{
				linkit.Next().Mirror(coordinateIndex, false);
			}
			linkit = GetEastWestLinks();
			while (linkit.HasNext())
			{
				linkit.Next().Mirror(coordinateIndex, true);
			}
			
			IJavaStyleEnumerator nit = GetSwimLanes();
			while (nit.HasMoreElements())
			{
				HSwimLane hsw = (HSwimLane)nit.NextElement();
				hsw.Mirror(coordinateIndex);
			}
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();
		}
			
		/// <summary>
		/// Mirrors back, then places the drawing unless fixed nodes pin it. With an explicit
		/// position, the box's top-left goes there. In incremental mode, the barycenter returns to
		/// the one stored in CreateNodes. Otherwise the box moves to the origin, for example a box
		/// at (40,-10) is shifted by (-40,10).
		/// </summary>
		internal void FinalPositionCorrection()
		{
			_percCompleteController.StartStep(_percForFinalPositionCorrection, 3);

			Mirror();
			if (!HasFixedNodes())
			{
				InternalPoint position = _graphlayout.GetInternalPosition();
				if (position != null)
				{
					InternalRect bbox = CalcBoundingBox();
					ShiftBy(position.X - bbox.X, position.Y - bbox.Y);
				}
				else if (IsIncrementalMode())
				{
					float[] baryCenter = new float[2];
					CalcBaryCenter(baryCenter);
					ShiftBy(_oldBaryCenter[0] - baryCenter[0], _oldBaryCenter[1] - baryCenter[1]);
				}
				else
				{
					InternalRect bbox = CalcBoundingBox();
					ShiftBy(-bbox.X, -bbox.Y);
				}
			}
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();
		}

		internal void AllocConstraintNode(HNode node, HRPGraph constraintNetwork)
		{
			// The table is sized by the node count at the first call and indexed by numID, so node
			// IDs must be current and below that count.
			if (_constraintNodes == null)
			{
				_constraintNodes = new HRPNode[GetNumberOfNodes()];
			}
			HRPNode cnode = new HRPNode(1);
			constraintNetwork.AddNode(cnode);
			_constraintNodes[node.GetNumID()] = cnode;
		}


		internal HRPNode GetConstraintNode(HNode node)
		{
			if (_constraintNodes == null)
			{
				return null;
			}
			// Returns null before any allocation and after CleanupConstraintNetworks.
			return _constraintNodes[node.GetNumID()];
		}


		internal void CleanupConstraintNetworks()
		{
			// Each level releases its own network before the shared node table is dropped.
			HLevelIterator liter = GetLevels();
			while (liter.HasNext())
			{
				liter.Next().CleanupConstraintNetwork();
			}
			_constraintNodes = null;
		}

		internal bool HasSwimLanes()
		{
			return !(_swimLanes == null);
		}

		internal int GetNumberOfSwimLanes()
		{
			return _numberOfSwimLanes;
		}

		/// <summary>
		/// Returns the lanes in ascending ordering number; the comparison subtracts the two
		/// numbers.
		/// </summary>
		internal HSwimLane[] GetSortedSwimLanes()
		{
			int numLanes = GetNumberOfSwimLanes();
			HSwimLane[] lanes = new HSwimLane[numLanes];
			HSwimLane[] l = lanes;
			int j = 0;

			IJavaStyleEnumerator sit = GetSwimLanes();
			while (sit.HasMoreElements())
			{
				l[j++] = (HSwimLane)sit.NextElement();
			}
			QuickSort sorter = new SwimLaneSort(lanes);
			sorter.Sort(0, numLanes - 1);
			
			return lanes;
		}

		private sealed class SwimLaneSort : QuickSort
		{
			public SwimLaneSort(HSwimLane[] lanes)
			{
				_lanes = lanes;
			}

			internal HSwimLane[] _lanes;

			protected internal override int Compare(int p1, int p2)
			{
				return _lanes[p1].GetOrderingNumber() - _lanes[p2].GetOrderingNumber();
			}
			
			protected internal override void Swap(int p1, int p2)
			{
				HSwimLane t = _lanes[p1];
				_lanes[p1] = _lanes[p2];
				_lanes[p2] = t;
			}
		}

		/// <summary>
		/// New lanes are put at the head of the singly linked list, so enumeration runs from newest
		/// to oldest. A dummy lane has no constraint.
		/// </summary>
		internal HSwimLane AddDummySwimLane()
		{
			_swimLanes = new HSwimLane(_swimLanes, null);
			_numberOfSwimLanes++;
			return _swimLanes;
		}


		internal void HandleAllSwimLaneConstraints()
		{
			// Constraints are taken in the constraint manager's order, and only valid swim lane
			// constraints are used.
			IJavaStyleEnumerator it = GetLayout().GetConstraintManager().GetConstraints();
			while (it.HasMoreElements())
			{
				HierarchicalConstraint hconstraint = (HierarchicalConstraint)it.NextElement();
				if (hconstraint.IsValidForLayout() &&
				    hconstraint is HierarchicalSwimLaneConstraint)
				{
					AddSwimLane((HierarchicalSwimLaneConstraint) hconstraint);
				}
			}
		}


		/// <summary>
		/// An empty group adds nothing. A node already in a lane keeps it, so for a node listed in
		/// several groups, the earliest processed constraint wins. Model nodes without an HNode are
		/// ignored.
		/// </summary>
		internal void AddSwimLane(HierarchicalSwimLaneConstraint constraint)
		{
			if (constraint.GetGroup().Count == 0)
			{
				return;
			}
			_swimLanes = new HSwimLane(_swimLanes, constraint);
			_numberOfSwimLanes++;
			IJavaStyleEnumerator elements = new JavaStyleEnumerator(constraint.GetGroup().GetEnumerator());
			HNode hnode;

			int cnt = 0;
			while (elements.HasMoreElements())
			{
				hnode = GetNode(elements.NextElement());
				if (hnode != null && hnode.GetSwimLane() == null) // nodes can occur multiple times in different lanes
				{
					hnode.SetSwimLane(_swimLanes);
					cnt++;
				}
			}
			// If no node joined, the new lane is unlinked again so no empty lane remains. The
			// counter is decremented again, too.
			if (cnt == 0)
			{
				// nothing, but avoid the empty model exception 
				_swimLanes = _swimLanes.GetNext();
				_numberOfSwimLanes--;
			}
		}


		internal IJavaStyleEnumerator GetSwimLanes()
		{
			// Enumerates from the most recently added lane, following each lane's GetNext link.
			return new SwimLaneEnumerator(this);
		}

		private sealed class SwimLaneEnumerator : IJavaStyleEnumerator
		{
			public SwimLaneEnumerator(HGraph graph)
			{
				_graph = graph;
				next =  _graph._swimLanes;
			}

			internal HSwimLane next;

		    public bool HasMoreElements()
		    {
		        return next!=null;
		    }
		    
		    public Object NextElement()
		    {
		        HSwimLane ret=next;
		        next=next.GetNext();
		        return ret;
		    }
		    private HGraph _graph;
		}

		internal void ToggleLevelsSwimLaneMode()
		{
		    HLevelIterator liter = GetLevels();
			while (liter.HasNext())
			{
				// Each level is switched separately through its own SwapNodesFieldForSwimLanes.
				liter.Next().SwapNodesFieldForSwimLanes();
			}
		}
		

		// only used in detach, thus in term of edge flow direction
		internal void CalcSwimLaneBoundsInEdgeFlow()
		{
			if (!HasSwimLanes())
			{
				return;
			}

			// Takes the extent along the edge flow of every valid node that has a level and a
			// lane, and gives every lane that same start and length. Nodes at 10 with size 20 and
			// at 50 with size 30 give start 10 and length 70.
			int coordDir = GetEdgeFlow();
			
			float minval = float.MaxValue;
			float maxval = float.MinValue;
			float val;

			HNodeIterator git = GetNodes();

			HNode node;
			HSwimLane lane;
			while (git.HasNext())
			{

				node = git.Next();
				if (!node.IsInvalid() && node.GetLevel() != null)
				{

					lane = node.GetSwimLane();
					if (lane != null)
					{
						val = node.GetCoord(coordDir);
						if (val < minval)
						{
							minval = val;
						}
						
						val = val + node.GetSize(coordDir); // coordinate + size
						if (val > maxval)
						{
							maxval = val;
						}
					}
				}
			}
			IJavaStyleEnumerator sit = GetSwimLanes();
			while (sit.HasMoreElements())
			{
				lane = (HSwimLane)sit.NextElement();
				lane.SetCoord(coordDir, minval);
				lane.SetSize(coordDir, maxval - minval);
			}
		}


		internal void SetFlowDirection(int flowDirection)
		{
			_flowDirection = flowDirection;
		}

		internal int GetFlowDirection()
		{
			return _flowDirection;
		}


		internal int GetLevelFlow()
		{
			// The level flow is the other axis: flow 1 gives edge flow 1 and level flow 0, and
			// flow 0 gives edge flow 0 and level flow 1.
			return (_flowDirection + 1)%2;
		}


		internal int GetEdgeFlow()
		{
			return _flowDirection%2;
		}


		internal void SetLevelJustification(int levelJustification)
		{
			_levelJustification = levelJustification;
		}

		internal int GetLevelJustification()
		{
			return _levelJustification;
		}


		internal void SetConnectorStyle(int style)
		{
			_connectorStyle = style;
		}

		internal int GetConnectorStyle()
		{
			return _connectorStyle;
		}

		internal CalcConnectors GetConnectorAlgorithm()
		{
			return _connectorAlg;
		}


		internal void SetGlobalLinkStyle(int style)
		{
			_globalLinkStyle = style;
		}


		internal int GetGlobalLinkStyle()
		{
			return _globalLinkStyle;
		}

		internal void SetIncrementalMode(bool mode)
		{
			_incrementalMode = mode;
		}

		internal bool IsIncrementalMode()
		{
			return _incrementalMode;
		}

		internal void SetCrossingReductionDuringIncremental(bool mode)
		{
			_crossingReductionDuringIncremental = mode;
		}

		internal bool IsCrossingReductionDuringIncremental()
		{
			return _crossingReductionDuringIncremental;
		}

		internal void SetLongLinkCrossingReductionDuringIncremental(bool mode)
		{
			_longLinkCrossingReductionDuringIncremental = mode;
		}

		internal bool IsLongLinkCrossingReductionDuringIncremental()
		{
			return _longLinkCrossingReductionDuringIncremental;
		}

		internal void SetIncrementalAbsoluteLevelPositioning(bool mode)
		{
			_incrAbsLevelPosition = mode;
		}

		internal bool IsIncrementalAbsoluteLevelPositioning()
		{
			return _incrAbsLevelPosition;
		}


		internal bool HasFixedNodes()
		{
			return _hasFixedNodes;
		}

		internal bool HasOrthogonalLinks()
		{
			return _hasOrthogonalLinks;
		}

		internal bool HasPortSides()
		{
			return _hasPortSides;
		}

		internal bool HasPortNumbers()
		{
			return _hasPortNumbers;
		}

		internal bool HasPorts()
		{
			// True when any created link has a port side or a port number on either end.
			return HasPortNumbers() || HasPortSides();
		}

		internal bool HasFixedLinkSides()
		{
			return _hasFixedLinkSides;
		}


		// distance at level endpoints
		//

		internal void SetMinDistBetweenNodes(int direction, float dist)
		{
			// A non-positive distance becomes 1e-8. The direction%2 puts directions 0 and 2 in the
			// horizontal slot and 1 and 3 in the vertical slot; the two setters below work the
			// same way.
			if (dist <= 0)
			{
				dist = 0.00000001f;
			}
			_minDistNodeNode[direction%2] = dist;
		}

		internal float GetMinDistBetweenNodes(int direction)
		{
			return _minDistNodeNode[direction%2];
		}


		internal void SetMinDistBetweenNodeAndLink(int direction, float dist)
		{
			if (dist <= 0)
			{
				dist = 0.00000001f;
			}
			_minDistNodeLink[direction%2] = dist;
		}

		internal float GetMinDistBetweenNodeAndLink(int direction)
		{
			return _minDistNodeLink[direction%2];
		}


		internal void SetMinDistBetweenLinks(int direction, float dist)
		{
			if (dist <= 0)
			{
				dist = 0.00000001f;
			}
			_minDistLinkLink[direction%2] = dist;
		}

		internal float GetMinDistBetweenLinks(int direction)
		{
			return _minDistLinkLink[direction%2];
		}


		internal void SetOffsetForMinDist(int direction, float offset)
		{
			// Unlike the distance setters, direction indexes the array directly, so it must be 0
			// or 1.
			_offsetForMinDist[direction] = offset;
		}

		internal float GetOffsetForMinDist(int direction)
		{
			return _offsetForMinDist[direction];
		}


		/// <summary>
		/// Returns the smallest allowed gap between two neighbouring nodes along axis index, chosen
		/// by what the two nodes are: real node, dummy node of a link, or east-west port auxiliary
		/// node. The extra offset is added in most cases.
		/// </summary>
		internal float GetMinDist(int index, HNode node1, HNode node2)
		{
			float minDist;
			// swimlanes
			if ((node1.GetSwimLane()==null)!=(node2.GetSwimLane()==null))
			{
				// When only one of the two nodes is in a swim lane, no gap is required.
				minDist = 0;
			}
			else if (node1.IsDummyNode())
			{
			    if (node2.IsDummyNode())
			    {
			        // With defaults and link thicknesses 2 and 4, this gives 5 + 0 + 0.5 * (2 + 4)
			        // = 8.
			        minDist = GetMinDistBetweenLinks(index) +
			            GetOffsetForMinDist(index) +
			            0.5f*(node1.GetOwnerLink().GetThickness() +
			            	  node2.GetOwnerLink().GetThickness());
			    }
			    else if (node2.IsEastWestPortAuxNode())
			    {
			        // A dummy beside an auxiliary node only needs half the link thickness plus the
			        // offset.
			        minDist = 0.5f*node1.GetOwnerLink().GetThickness() +
			            GetOffsetForMinDist(index);
			    }
			    else
			    {
			        minDist = GetMinDistBetweenNodeAndLink(index) +
			            GetOffsetForMinDist(index) +
			            0.5f*node1.GetOwnerLink().GetThickness();
			    }
			}
			else if (node1.IsEastWestPortAuxNode())
			{
			    if (node2.IsDummyNode())
			    {
			        minDist = 0.5f*node2.GetOwnerLink().GetThickness() + GetOffsetForMinDist(index);
			    }
			    else if (node2.IsEastWestPortAuxNode())
			    {
			        minDist = GetOffsetForMinDist(index);
			    }
			    else if (node1 == node2.GetEastPortAuxNode() || node1 == node2.GetWestPortAuxNode())
			    {
			        // A node beside its own east or west auxiliary node gets the node-link
			        // distance minus the link distance, without the offset; the defaults give 15 -
			        // 5 = 10. Other pairs in the next branch also add the offset.
			        minDist = GetMinDistBetweenNodeAndLink(index) - GetMinDistBetweenLinks(index);
			    }
			    else
			    {
			        minDist = GetMinDistBetweenNodeAndLink(index) - GetMinDistBetweenLinks(index) + GetOffsetForMinDist(index);
			    }
			}
			else if (node2.IsDummyNode())
			{
			    minDist = GetMinDistBetweenNodeAndLink(index) +
			        GetOffsetForMinDist(index) +
			        0.5f*node2.GetOwnerLink().GetThickness();
			}
			else if (node2.IsEastWestPortAuxNode())
			{
			    if (node2 == node1.GetEastPortAuxNode() || node2 == node1.GetWestPortAuxNode())
			    {
			        minDist = GetMinDistBetweenNodeAndLink(index) - GetMinDistBetweenLinks(index);
			    }
			    else
			    {
			        minDist = GetMinDistBetweenNodeAndLink(index) - GetMinDistBetweenLinks(index) + GetOffsetForMinDist(index);
			    }
			}
			else
			{
			    // Two real nodes with the defaults give 30 + 0 = 30.
			    minDist = GetMinDistBetweenNodes(index) + GetOffsetForMinDist(index);
			}
            
			// Negative results, for example when the node-link distance is set below the link
			// distance, are raised to 0.
			if (minDist < 0)
			{
				minDist = 0;
			}
			return minDist;
		}


		internal bool HasDummyFirstLevel()
		{
			// Set through ReserveDummyFirstLevel; Detach then reports every level index one lower.
			return _dummyFirstLevel;
		}

		internal void ReserveDummyFirstLevel()
		{
			_dummyFirstLevel = true;
		}

		internal float GetMaxLinkPriority()
		{
			// Never below 1, because CreateLinks starts the maximum at 1.
			return _maxLinkPriority;
		}


		internal PercCompleteController GetPercController()
		{
			return _percCompleteController;
		}

		//-----------------------------------------------------

		// assumed to be unique for one level decomposition in case of subgraphs
		private HGraphMemberList _nodes;
		/// <summary>
		/// Intrusive member lists that the iterators above walk; links made east-west move from
		/// _links into _eastwestlinks.
		/// </summary>
		private HGraphMemberList _links;
		private HGraphMemberList _segments;
		private HGraphMemberList _eastwestlinks;

		private HGraphMemberList _levels;

		private IGraphModel _graphModel;
		private HierarchicalLayout _graphlayout;

		// reduce access time to HLevel by storing pointer in array
		private HLevel[] _levelsArray;

		private bool _dummyFirstLevel; // created for incremental?

		// SWIM LANES
		private HSwimLane _swimLanes;
		private int _numberOfSwimLanes;

		/// <summary>
		/// Constraint network node per HNode, indexed by numID; null outside constraint processing.
		/// </summary>
		private HRPNode[] _constraintNodes;
        
		/// <summary>
		/// Per-axis values: index 0 horizontal, index 1 vertical.
		/// </summary>
		private float[] _minDistNodeNode;
		private float[] _minDistNodeLink;
		private float[] _minDistLinkLink;

		private float[] _offsetForMinDist;

		private float _maxLinkPriority;

		private int _flowDirection;
		private int _levelJustification;
		private int _connectorStyle;
		private int _globalLinkStyle;

		private float[] _oldBaryCenter; // for incremental
			
		private CalcConnectors _connectorAlg;

		// incremental
		//
		private bool _incrementalMode;
		private bool _crossingReductionDuringIncremental;
		private bool _longLinkCrossingReductionDuringIncremental;
		private bool _incrAbsLevelPosition;

		/// <summary>
		/// Feature flags found during Attach; CreateLinks resets the link-related ones at its
		/// start.
		/// </summary>
		private bool _hasFixedNodes;
		private bool _hasOrthogonalLinks;
		private bool _hasPortSides;
		private bool _hasPortNumbers;
		private bool _hasFixedLinkSides;


		/// <summary>
		/// Read at the start of each Attach; when null, a node's connection box equals its drawn
		/// box.
		/// </summary>
		private ILinkConnectionBoxProvider _connBoxInterface;
		private PercCompleteController _percCompleteController;
	}
}
