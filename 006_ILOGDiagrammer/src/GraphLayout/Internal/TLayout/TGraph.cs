/*
 * Builds an internal tree of TNode objects from an IGraphModel for TreeLayout, computes
 * coordinates in free, level or radial mode, and writes node positions and link shapes back to the
 * model. Attach must run first; CalcMaxDepth must run before the level passes, because it sizes
 * their per-level arrays; FinalPositionCorrection undoes the mirroring that TransferCoordinates
 * applies for flows 2 and 3; Detach writes the results. Subtree placement works on contours: each
 * subtree keeps left and right TPath lists (plus top and bottom lists for tip-over) whose entries
 * carry coordinate corrections. ShiftSubtreeAway compares these lists to push sibling subtrees
 * apart, and UpdateOtherBorder and AddPrefixBorder merge them. The root loops and
 * RootNodesIterator expect every parentless node to sit at the front of _nodes. Each pass adds
 * points to a PercCompleteController against per-phase percentage budgets.
 */
using ILOG.Diagrammer.GraphLayout;
namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	internal sealed class TGraph
	{
		/// <summary>
		/// Starts detached: there is no model and no node array yet. _firstFreeNodeSlot is -1 so
		/// GetNumberOfNodes reports 0. The distance between nodes defaults to 30 and between
		/// branches to 50 on both axes, and level layout is on.
		/// </summary>
		internal TGraph(TreeLayout graphlayout)
		{
			this._graphlayout = graphlayout;
			this._graphModel = null;
			this._nodes = null;
			this._invisibleRoot = null;
			this._firstFreeNodeSlot = -1;
			this._levelSize = null;
			this._levelCoord = null;
			this._desiredMinDist = null;
			this._levelLayout = true;
			this._radialLayout = false;
			this._allowAlternating = false;
			this._flowDirection = 0;
			this._levelJustification = 0;
			this._minDistBetweenNodes = new float[2];
			this._minDistBetweenNodes[0] = 30f;
			this._minDistBetweenNodes[1] = 30f;
			this._minDistBetweenBranches = new float[2];
			this._minDistBetweenBranches[0] = 50f;
			this._minDistBetweenBranches[1] = 50f;
			this._aspectRatio = 1.0;
			// The overlap factor scales the node distance that ShiftSubtreeAway adds to contour
			// entries of nodes with children. The fork factor sets where an orthogonal link bends
			// between the parent level and the child level.
			this._overlapFactor = 0.3f;
			this._orthForkFactor = 0.45f;
			this._maxDepth = 0;
			this._maxNodeSize = 0f;
			this._connectorStyle = ConnectorStyleDefault;
			this._radialTransAlg = null;
			this._connBoxInterface = null;
			this._percCompleteController = new PercCompleteController();
			this._angleTranslationTable = null;
		}
		
		/// <summary>
		/// Drops the model, node array and level arrays; the radial algorithm releases its own
		/// state through DisposeIt before its reference is cleared.
		/// </summary>
		internal void  Dispose()
		{
			this._graphModel = null;
			this._nodes = null;
			this._levelSize = null;
			this._levelCoord = null;
			if (this._radialTransAlg != null)
			{
				this._radialTransAlg.DisposeIt();
			}
			this._radialTransAlg = null;
		}
		
		/// <summary>
		/// Rebuilds the internal graph from scratch for the given model. The array is sized for
		/// every model node, plus the invisible root when used. CreateNodes and CreateLinks then
		/// fill it, each adding one progress point per model node or link to the step started here.
		/// </summary>
		internal void  Attach(IGraphModel graphModel)
		{
			this._nodes = null;
			this._graphModel = graphModel;
			TreeLayout graphlayout = GetLayout();
			this._connBoxInterface = graphlayout.LinkConnectionBoxProvider;
			int numNodes = graphModel.Nodes.Count;
			int numLinks = graphModel.Links.Count;
			// The invisible root takes slot 0, so the array needs one extra slot.
			if (graphlayout.InvisibleRootUsed)
				numNodes++;

			_percCompleteController.StartStep(this._percForAttach, numNodes + numLinks);
			// copy nodes
			// copy links
			this._nodes = new TNode[numNodes];
			// Nodes must exist before links, because CreateLinks looks up both ends with GetNode
			// and skips a link whose ends have no TNode.
			CreateNodes();
			CreateLinks();
			// attach radial transformation algorithm
			if (IsRadialLayout())
			{
				int maxAngle = graphlayout.MaxChildrenAngle;
				float maxAngleInRad = 0f;
				// Degrees are converted to radians, so 90 gives about 1.571; a MaxChildrenAngle of
				// zero or less passes 0 to TRadial.
				if (maxAngle > 0)
				{
					maxAngleInRad = (float) (maxAngle / 180.0 * System.Math.PI);
					if (maxAngleInRad < 0f)
					{
						maxAngleInRad += 6.283f;
					}
				}
				// TRadial is only created here, so CalcFinalCoordRadial depends on radial mode
				// already being set when Attach runs.
				this._radialTransAlg = new TRadial(this, maxAngleInRad);
			}
			LayoutStepPerformed();
		}
		
		
		/// <summary> Increases the capacity of the node array. 
		/// 
		/// </summary>
		/// <param name="numNewNodes">the new element count.
		/// <br><i>package visibility</i>
		/// </param>
		internal void  IncreaseNodeCapacity(int numNewNodes)
		{
			if (_nodes == null)
			{
				_nodes = new TNode[numNewNodes];
				return ;
			}
			TNode[] old = _nodes;
			_nodes = new TNode[old.Length + numNewNodes];
			for (int i = 0; i < old.Length; i++)
			{
				_nodes[i] = old[i];
			}
		}
		
		/// <summary>
		/// Puts a fresh node in the next free slot and advances _firstFreeNodeSlot. Room must have
		/// been reserved with IncreaseNodeCapacity, because the slot index is not checked here.
		/// </summary>
		internal TNode CreateDummyNode()
		{
			TNode newNode = new TNode();
			_nodes[_firstFreeNodeSlot++] = newNode;
			return newNode;
		}
		
		/// <summary>
		/// Creates one TNode per model node that is not skipped as fixed, in model enumeration
		/// order after the optional invisible root. For each one it registers parameters, takes
		/// sizes and sets root preference and alignment, then pairs the node with its east and west
		/// neighbors.
		/// </summary>
		private void  CreateNodes()
		{
			IGraphModel graphModel = GetModel();
			TreeLayout graphlayout = GetLayout();
			IJavaStyleEnumerator nodesEnum = 
				TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
			bool preserveFixedNodes = graphlayout.PreserveFixedNodes;
			
			object nodeObj;
			object eastWestNeighbor;
			object westEastNeighbor;
			TNode node, tmpNode;
			int maxOldConnections;
			int numChildren;
			int numParents;
			int numNeighbors;
			// Sizes along this axis feed _maxNodeSize, which the level pass uses to spread
			// provisional depths apart.
			int dirTowardsLeaves = this.GetDirTowardsLeaves();
			
			int alignment;
			int tmpAlignment;
			int rootPreference;
			bool level = IsLevelLayout();
			float orthTmp;
			float orthOfLastNode;
			bool incrementalMode = graphlayout.IncrementalMode;
			
			// Slot numbering restarts at 0 on every attach.
			this._firstFreeNodeSlot = 0;
			
			// create fake root
			if (graphlayout.InvisibleRootUsed)
			{
				// The invisible root is a default TNode kept in slot 0 and remembered in
				// _invisibleRoot; PositionRealNodes and FinalPositionCorrection use it to tell
				// real roots apart.
				node = new TNode();
				_nodes[_firstFreeNodeSlot++] = node;
				this._invisibleRoot = node;
				if (this._maxNodeSize < node.GetSize(dirTowardsLeaves))
					this._maxNodeSize = node.GetSize(dirTowardsLeaves);
			}
						
			// create real nodes
			orthTmp = 0;
			orthOfLastNode = 0f;
			
			while (nodesEnum.HasMoreElements())
			{
				nodeObj = nodesEnum.NextElement();
				_percCompleteController.AddPoints(1);
				// With PreserveFixedNodes on, fixed nodes get no TNode and are not placed in
				// _nodes. CreateLinks and the neighbor pairing below only proceed when GetNode
				// returns a node.
				if ((! preserveFixedNodes) || (!graphlayout.GetFixed(nodeObj)))
				{
					// create node and set parameters
					node = new TNode();
					_nodes[_firstFreeNodeSlot++] = node;
					// BeforeLayout receives the new TNode. GetNode later finds nodes through
					// TNodeParameters.Get for the same layout and object, so this call has to come
					// before any lookup of this object.
					TNodeParameters.BeforeLayout(graphlayout, nodeObj, node);
					TransferCoordinates(nodeObj, node);
					// Outside incremental mode, the model position is replaced by a diagonal
					// staircase. Each node starts one unit past the previous node's maximum on
					// both axes, and the first node starts at (1, 1), so the initial boxes do not
					// overlap.
					if (!incrementalMode)
					{
						node.SetMinCoord(0, orthOfLastNode + 1);
						node.SetMinCoord(1, orthTmp + 1);
						orthOfLastNode = node.GetMaxCoord(0);
						orthTmp		= node.GetMaxCoord(1);
					}
					if (this._maxNodeSize < node.GetSize(dirTowardsLeaves))
						this._maxNodeSize = node.GetSize(dirTowardsLeaves);

					eastWestNeighbor = graphlayout.GetEastNeighbor(nodeObj);
					westEastNeighbor = graphlayout.GetWestNeighbor(nodeObj);
					// numChildren counts links ending at this node and numParents counts links
					// starting at it. Together with the two neighbors they give the adjacency
					// capacity, because CreateLinks adds one entry per incident link and each
					// neighbor pairing adds one more.
					numChildren = graphModel.GetLinksTo(nodeObj).Count;
					numParents = graphModel.GetLinksFrom(nodeObj).Count;
					numNeighbors = 0;
					if (eastWestNeighbor != null)
						numNeighbors++;
					if (westEastNeighbor != null)
						numNeighbors++; 
					maxOldConnections = numChildren + numParents + numNeighbors;
						node.SetChildrenCapacity(maxOldConnections);
					
					// A positive explicit preference wins. Otherwise a node with no incoming links
					// gets 500 per outgoing link (3 outgoing give 1500), and a node with no
					// outgoing links gets -500 per incoming link (2 incoming give -1000). Any
					// other node gets outgoing minus incoming, so 1 outgoing and 4 incoming give
					// -3.
					rootPreference = graphlayout.GetRootPreference(nodeObj);
					if (rootPreference > 0)
					{
						node.SetRootNodePreference(rootPreference);
					}
					else if (numChildren == 0) // little preference
					{
						node.SetRootNodePreference(numParents * 500);
					}
					else if (numParents == 0) // very little preference
					{
						node.SetRootNodePreference(-numChildren * 500);
					}
					else
					{
						node.SetRootNodePreference(numParents - numChildren);
					}
					
					// The alignment is compared as an int with the private constants below. Mixed
					// (99) defers to the per-node setting.
					alignment = (int) graphlayout.Alignment;
					if (alignment != AlignmentMixed)
					{
						node.SetAlignmentStyle(alignment);
					}
					else
					{
						node.SetAlignmentStyle((int) graphlayout.GetAlignment(nodeObj));
					}

					tmpAlignment = node.GetAlignmentStyle();
					if (level)
					{
						// in level layout, tip-over alignment is not allowed
						if (tmpAlignment == AlignmentTipOver 
							|| tmpAlignment == AlignmentTipOverBothSides)
							node.SetAlignmentStyle(AlignmentCenter);
					}

					// connect node with its east and west neighbors
					if (eastWestNeighbor != null)
					{
						// Neighbors are linked both as mutual children and through the neighbor
						// slots. Slot 1 holds the east neighbor and slot 0 the west one, set
						// symmetrically on both nodes. The pairing only happens when GetNode finds
						// a TNode for the other object.
						tmpNode = GetNode(eastWestNeighbor);
						if (tmpNode != null)
						{
							node.AddChild(tmpNode);
							node.SetEastWestNeighbor(1, tmpNode);
							
							tmpNode.AddChild(node);
							tmpNode.SetEastWestNeighbor(0, node);
						}
					}
					if (westEastNeighbor != null)
					{
						// Mirror of the east case: the west neighbor goes into this node's slot 0,
						// and this node goes into the neighbor's slot 1.
						tmpNode = GetNode(westEastNeighbor);
						if (tmpNode != null)
						{
							node.AddChild(tmpNode);
							node.SetEastWestNeighbor(0, tmpNode);
							
							tmpNode.AddChild(node);
							tmpNode.SetEastWestNeighbor(1, node);
						}
					}
					
					LayoutStepPerformed();
				}
			}
		}
		
		/// <summary> Create links between the internal nodes.
		/// <br><i>package visibility</i>
		/// </summary>
		private void  CreateLinks()
		{
			IGraphModel graphModel = GetModel();
			TreeLayout graphlayout = GetLayout();
			IJavaStyleEnumerator linksEnum = TranslateUtil.Collection2JavaStyleEnum(graphModel.Links);
			bool preserveFixedLinks = graphlayout.PreserveFixedLinks;
			
			while (linksEnum.HasMoreElements())
			{
				object link = linksEnum.NextElement();
				_percCompleteController.AddPoints(1);
				if ((! preserveFixedLinks) || (!graphlayout.GetFixed(link)))
				{
					TNode from = GetNode(graphModel.GetFrom(link));
					TNode to = GetNode(graphModel.GetTo(link));
					// Links touching a node without a TNode, and self-loops, add no adjacency, but
					// each link still counts one progress point.
					if (from != null && to != null && (from != to))
					{
						// create tree links
						from.AddChild(to);
						to.AddChild(from);
						LayoutStepPerformed();
					}
				}
			}
		}
		
		/// <summary>
		/// Gives the TNode its boxes from the model: the node bounding box and, when a
		/// LinkConnectionBoxProvider is set, the connection box plus the four tangential offsets in
		/// the order top, bottom, left, right. The offset array stays null when all four offsets
		/// are zero.
		/// </summary>
		internal void  TransferCoordinates(object nodeObj, TNode node)
		{
			IGraphModel graphModel = GetModel();
			// compute the bounding boxes of the node
			InternalRect fromBox;
			InternalRect bBox = GraphModelUtil.BoundingBox(graphModel, nodeObj);
			float[] connBoxOffsets = null;
			
			if (this._connBoxInterface != null)
			{
				fromBox = TranslateUtil.GetBox(_connBoxInterface, graphModel, nodeObj);
				float topAligned = TranslateUtil.GetTangentialOffset(_connBoxInterface, graphModel, nodeObj, Direction.Top);
				float bottomAligned = TranslateUtil.GetTangentialOffset(_connBoxInterface, graphModel, nodeObj, Direction.Bottom);
				float leftAligned = TranslateUtil.GetTangentialOffset(_connBoxInterface, graphModel, nodeObj, Direction.Left);
				float rightAligned = TranslateUtil.GetTangentialOffset(_connBoxInterface, graphModel, nodeObj, Direction.Right);
				
				if (topAligned != 0f || bottomAligned != 0f || leftAligned != 0f || rightAligned != 0f)
				{
					connBoxOffsets = new float[4];
					connBoxOffsets[0] = topAligned;
					connBoxOffsets[1] = bottomAligned;
					connBoxOffsets[2] = leftAligned;
					connBoxOffsets[3] = rightAligned;
				}
			}
			else
			{
				fromBox = bBox;
			}
			
			// transfer parameters from IGraphModel to TLayout
			node.SetBoundingBoxes(fromBox, bBox, connBoxOffsets, GetLayout().RespectNodeSizes, IsRadialLayout());
			// Flows 2 and 3 are computed on the same axes as flows 0 and 1. The offsets are
			// mirrored here, and FinalPositionCorrection mirrors the coordinates on the same axis
			// at the end.
			switch (GetFlowDirection())
			{
				
				case FlowRightToLeft: 
					node.MirrorOffsetsToVirtualCenter(0);
					break;
				
				case FlowBottomToTop: 
					node.MirrorOffsetsToVirtualCenter(1);
					break;
				
				default: 
					break;
				
			}
		}

		/// <summary>
		/// Writes the results back in three stages: node positions, then link shapes, then
		/// AfterLayout for each model node. The final progress step is sized numNodes + 3 *
		/// numLinks to match three points per link in RouteRealLinks and one per node in the loop
		/// below.
		/// </summary>
		internal void  Detach(bool redraw)
		{
			TreeLayout graphlayout = GetLayout();
			IGraphModel graphModel = GetModel();

			int numNodes = graphModel.Nodes.Count;
			int numLinks = graphModel.Links.Count;

			_percCompleteController.StartStep((float)(this._percForDetachNodes), numNodes);

			PositionRealNodes(redraw);
			
			_percCompleteController.StartFinalStep(this._percForDetachLinks, 
				(int)(numNodes + 3*numLinks));

			RouteRealLinks(redraw);

			object nodeObj;
			IJavaStyleEnumerator nodesEnum = TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
			while (nodesEnum.HasMoreElements())
			{
				nodeObj = nodesEnum.NextElement();
				
				// update parameters in the actual graph
				TNodeParameters.AfterLayout(graphlayout, nodeObj);
				_percCompleteController.AddPoints(1);
				LayoutStepPerformed();
			}
			_percCompleteController.StopAll();
		}
			
		/// <summary>
		/// Moves each model node that has a TNode to its computed place; nodes skipped as fixed
		/// keep their position.
		/// </summary>
		internal void  PositionRealNodes(bool redraw)
		{
			IGraphModel graphModel = GetModel();
			if (graphModel != null)
			{
				TreeLayout graphlayout = GetLayout();
				object nodeObj;
				TNode node;
				IJavaStyleEnumerator nodesEnum = 
					TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
				while (nodesEnum.HasMoreElements())
				{
					nodeObj = nodesEnum.NextElement();
					_percCompleteController.AddPoints(1);
					node = GetNode(nodeObj);
					if (node != null)
					{
						// compute the coordinates of the real node's left upper corner
						// using size offsets and set new coordinates
						float x;
						float y;

						// When the size on an axis is negative, the corner is read from the max
						// coordinate instead of the min one; the offset to the real top-left is
						// then added on each axis.
						if (node.GetSize(0) >= 0) 
							x = node.GetMinCoord(0);
						else
							x = node.GetMaxCoord(0);
						
						if (node.GetSize(1) >= 0) 
							y = node.GetMinCoord(1);
						else
							y = node.GetMaxCoord(1);
						
						x += node.GetOffsetToRealTopLeft(0);
						y += node.GetOffsetToRealTopLeft(1);
						
						graphModel.MoveNode(nodeObj, x, y);
						
						// mark root nodes
						if (node.GetImmediateParent() == this._invisibleRoot)
						{
							graphlayout.AddCalcRoot(nodeObj);
						}
						LayoutStepPerformed();
					}
				}
			}
		}

		/// <summary>
		/// Reshapes every non-fixed link whose two ends both have TNodes. Each link is first
		/// classified as a forward tree link, a backward tree link or a non-tree link from the
		/// original parents, and reported to the layout. The endpoints and bends then follow from
		/// the link style, the parent's alignment (neighbor, tip-over or normal) and the connector
		/// style.
		/// </summary>
		private void  RouteRealLinks(bool redraw)
		{
			IGraphModel graphModel = GetModel();
			if (graphModel != null)
			{
				TreeLayout graphlayout = GetLayout();
				IJavaStyleEnumerator linksEnum = TranslateUtil.Collection2JavaStyleEnum(graphModel.Links);
				bool preserveFixedLinks = graphlayout.PreserveFixedLinks;
				int dirTowardsLeaves = this.GetDirTowardsLeaves();
				// These indices select entries of GetOffsetToVirtualCenter. With leaves along axis
				// 0 they are startX 0, startY 1, endX 2 and endY 3; with leaves along axis 1 they
				// are 2, 3, 0 and 1.
				int dirTowardsSiblings = 1 - dirTowardsLeaves;
				int startX = 2*dirTowardsLeaves;
				int startY = startX + 1;
				int endX = 2*dirTowardsSiblings;
				int endY = endX + 1;
				int linkStyle = (int) graphlayout.LinkStyle;
				
				// These points and arrays are allocated once and overwritten for each link, so
				// nothing left in them from one link may be relied on for the next.
				InternalPoint fromLinkPoint = new InternalPoint(0f, 0f);
				InternalPoint toLinkPoint = new InternalPoint(0f, 0f);
				InternalPoint[] pointArr = new InternalPoint[2];
				pointArr[0] = new InternalPoint(0f, 0f);
				pointArr[1] = new InternalPoint(0f, 0f);
				float[] fromPoint = new float[2];
				float[] toPoint = new float[2];
				float[] fromTmpPoint;
				float[] toTmpPoint;
				bool partialTree;
				float tmp;
				
				double[] fromP = new double[2];
				double[] toP = new double[2];
				double[] rect = new double[4];
				int connectorStyle = GetConnectorStyle();
				// Evenly spaced connectors need each child's rank among its parent's real
				// children, which SetChildIndexe stores in the node index.
				if (connectorStyle == ConnectorStyleEvenlySpaced)
				{
					SetChildIndexe();
				}
				
				// compute new links between real nodes
				object link;
				TNode fromNode;
				TNode toNode;
				TNode link_leftUpperNode;
				TNode link_rightLowerNode;
				
				while (linksEnum.HasMoreElements())
				{
					link = linksEnum.NextElement();
					partialTree = false;
					_percCompleteController.AddPoints(3);
					if ((! preserveFixedLinks) || (!graphlayout.GetFixed(link)))
					{
						fromNode = GetNode(graphModel.GetFrom(link));
						toNode = GetNode(graphModel.GetTo(link));
						if (fromNode != null && toNode != null)
						{
							// For a backward link the roles are swapped, so link_leftUpperNode is
							// always the tree parent. fromTmpPoint and toTmpPoint alias the other
							// end arrays, so writes through fromTmpPoint land on the parent's end
							// and writes through toTmpPoint on the child's end.
							if (fromNode.GetOriginalParent() == toNode)
							{
								link_leftUpperNode = toNode;
								link_rightLowerNode = fromNode;
								fromTmpPoint = toPoint;
								toTmpPoint = fromPoint;
								graphlayout.AddCalcBackwardTreeLink(link);
							}
							else if (toNode.GetOriginalParent() == fromNode)
							{
								link_leftUpperNode = fromNode;
								link_rightLowerNode = toNode;
								fromTmpPoint = fromPoint;
								toTmpPoint = toPoint;
								graphlayout.AddCalcForwardTreeLink(link);
							}
							else
							{
								// Links between nodes that are not parent and child get no tmp
								// points. They are only reshaped when NonTreeLinksStraight is on;
								// otherwise their shape is left untouched.
								link_leftUpperNode = null;
								link_rightLowerNode = null;
								fromTmpPoint = null;
								toTmpPoint = null;
								graphlayout.AddCalcNonTreeLink(link);
								partialTree = true;
							}
							
							// The per-link style only counts when the global style is Mixed (99);
							// a NoReshape result leaves the link as it is.
							int realLinkStyle = (int) graphlayout.GetLinkStyle(link);
							if (linkStyle != LinkStyleMixed)
							{
								realLinkStyle = linkStyle;
							}
							if (realLinkStyle != LinkStyleNoReshape)
							{
								if (partialTree)
								{
									if (graphlayout.NonTreeLinksStraight)
									{
										realLinkStyle = LinkStyleStraight;
										// The endpoints come from clipping the line between the
										// two nodes against their boxes, which gives a straight
										// link without bends.
										CalcLinkShapeForRadial(fromNode, toNode, fromPoint, toPoint, fromP, toP, rect);
										fromLinkPoint.Move(fromPoint[0], fromPoint[1]);
										toLinkPoint.Move(toPoint[0], toPoint[1]);
										
										GraphModelUtil.ReshapeLink(graphModel, graphlayout, link, realLinkStyle, fromLinkPoint, null, 0, 0, toLinkPoint);
									}
								}
								else
								{
									if (IsClippedConnectorStyle(realLinkStyle, link_leftUpperNode))
									{
										CalcLinkShapeForRadial(fromNode, toNode, fromPoint, toPoint, fromP, toP, rect);
									}
									else if (link_leftUpperNode.HasEastWestNeighbor(link_rightLowerNode))
									{
										// Side-by-side neighbors are joined across their facing
										// edges: the max edge of the node with the lower center
										// meets the min edge of the other on the siblings axis.
										// The crossing coordinate on the leaves axis comes from
										// the node that is smaller along that axis, and both ends
										// share it.
										float fromX;
										float toX;
										// if the left node is higher draw
										// connection at the right edge of the
										// left node
										// otherwise change order of nodes
										if (fromNode.GetCenter(dirTowardsSiblings) < 
											toNode.GetCenter(dirTowardsSiblings))
										{
											fromPoint[dirTowardsSiblings] = fromNode.
												GetMaxCoord(dirTowardsSiblings);
											toPoint[dirTowardsSiblings] = toNode.
												GetMinCoord(dirTowardsSiblings);
											fromX = fromNode.GetOffsetToVirtualCenter(startY);
											toX = toNode.GetOffsetToVirtualCenter(startX);
										}
										else
										{
											fromPoint[dirTowardsSiblings] = fromNode.
												GetMinCoord(dirTowardsSiblings);
											toPoint[dirTowardsSiblings] = toNode.
												GetMaxCoord(dirTowardsSiblings);
											fromX = fromNode.GetOffsetToVirtualCenter(startX);
											toX = toNode.GetOffsetToVirtualCenter(startY);
										}
										
										// point at which connection will tip
										if (fromNode.GetSize(dirTowardsLeaves) < 
											toNode.GetSize(dirTowardsLeaves))
										{
											fromPoint[dirTowardsLeaves] = fromNode.
												GetCenter(dirTowardsLeaves) + fromX;
										}
										else
										{
											fromPoint[dirTowardsLeaves] = toNode.
												GetCenter(dirTowardsLeaves) + toX;
										}
										toPoint[dirTowardsLeaves] = fromPoint[dirTowardsLeaves];
									}
									else if (link_leftUpperNode.IsTipOver() ||
										link_leftUpperNode.IsTipOverBothSides())
									{
										// A tip-over parent forces an orthogonal link with one
										// bend. The parent end sits on the parent's edge facing
										// the child on the leaves axis, and the child end sits on
										// the child's edge facing the parent on the siblings axis.
										// The bend combines one coordinate from each end.
										realLinkStyle = LinkStyleOrthogonal;
										// determine point, at which the
										// connection tips over
										float tipOffsetX;
										if (link_leftUpperNode.GetCenter(dirTowardsLeaves) < 
											link_rightLowerNode.GetCenter(dirTowardsLeaves))
										{
											fromTmpPoint[dirTowardsLeaves] = link_leftUpperNode.
												GetMaxCoord(dirTowardsLeaves);
											tipOffsetX = fromNode.
												GetOffsetToVirtualCenter(endY);
										}
										else
										{
											fromTmpPoint[dirTowardsLeaves] = link_leftUpperNode.
												GetMinCoord(dirTowardsLeaves);
											tipOffsetX = fromNode.
												GetOffsetToVirtualCenter(endX);
										}
										
										float toX;
										if (link_leftUpperNode.GetCenter(dirTowardsSiblings) < 
											link_rightLowerNode.GetCenter(dirTowardsSiblings))
										{
											toTmpPoint[dirTowardsSiblings] = link_rightLowerNode.
												GetMinCoord(dirTowardsSiblings);
											toX = link_rightLowerNode.
												GetOffsetToVirtualCenter(startX);
										}
										else
										{
											toTmpPoint[dirTowardsSiblings] = link_rightLowerNode.
												GetMaxCoord(dirTowardsSiblings);
											toX = link_rightLowerNode.
												GetOffsetToVirtualCenter(startY);
										}
										// compute the connection points
										fromTmpPoint[dirTowardsSiblings] = link_leftUpperNode.
											GetCenter(dirTowardsSiblings) + tipOffsetX;
										toTmpPoint[dirTowardsLeaves] = link_rightLowerNode.
											GetCenter(dirTowardsLeaves) + toX;
									}
									else // nodes are not adjacent siblings
									{
										// Here parent and child lie on different levels. Both ends
										// sit on the facing edges along the leaves axis, and the
										// child end is placed at its center plus offset on the
										// siblings axis.
										float fromOffsetX;
										float toOffsetX;
										// compute the points which border the
										// connection at the edges of the nodes
										if (fromNode.GetCenter(dirTowardsLeaves) < 
											toNode.GetCenter(dirTowardsLeaves))
										{
											fromPoint[dirTowardsLeaves] = fromNode.
												GetMaxCoord(dirTowardsLeaves);
											toPoint[dirTowardsLeaves] = toNode.
												GetMinCoord(dirTowardsLeaves);
											fromOffsetX = fromNode.
												GetOffsetToVirtualCenter(endY);
											toOffsetX = toNode.
												GetOffsetToVirtualCenter(endX);
										}
										else
										{
											fromPoint[dirTowardsLeaves] = fromNode.
												GetMinCoord(dirTowardsLeaves);
											toPoint[dirTowardsLeaves] = toNode.
												GetMaxCoord(dirTowardsLeaves);
											fromOffsetX = fromNode.
												GetOffsetToVirtualCenter(endX);
											toOffsetX = toNode.
												GetOffsetToVirtualCenter(endY);
										}
										// Determine the point where the 
										// connection ends at the child node.
										toPoint[dirTowardsSiblings] = toNode.
											GetCenter(dirTowardsSiblings) + toOffsetX;
										// count the children without the
										// east and west neighbors
										int numRealChildren = link_leftUpperNode.GetNumberOfChildren();
										if (link_leftUpperNode.GetEastWestNeighbor(0) != null)
										{
											numRealChildren--;
										}
										if (link_leftUpperNode.GetEastWestNeighbor(1) != null)
										{
											numRealChildren--;
										}
										// Determine the point where
										// the connection leaves the parent node
										if ((connectorStyle == ConnectorStyleEvenlySpaced) 
											&& (numRealChildren > 0))
										{
											
											// spread the links evenly along the node border
											float center = fromNode.
												GetCenter(dirTowardsSiblings) + fromOffsetX;
											
											float delta = (float) System.Math.
												Min(center - fromNode.GetMinCoord(dirTowardsSiblings), 
												fromNode.GetMaxCoord(dirTowardsSiblings) - center);
											// An anchor outside the parent's extent gives a
											// negative delta, which collapses to one shared exit
											// point at the anchor.
											if (delta < 0f)
											{
												delta = 0f;
											}
											
											fromPoint[dirTowardsSiblings] = center - delta + 2.0f * delta * 
												((float) (link_rightLowerNode.GetIndex() + 1) / 
												(float) (numRealChildren + 1)); 
										}
										else
										{
											fromPoint[dirTowardsSiblings] = fromNode.
												GetCenter(dirTowardsSiblings) + fromOffsetX;
										}
									}
									// compute second point for bends / tipover-point
									if (link_leftUpperNode.IsTipOverBothSides())
									{
										// For both-sides tip-over, when the child's immediate
										// parent has both neighbors, the child-side bend
										// coordinate on the leaves axis is overridden. It is taken
										// from whichever of those two neighbors is smaller along
										// the leaves axis, as in the neighbor case above.
										TNode immParent = link_rightLowerNode.GetImmediateParent();
										TNode leftSibling = immParent.GetEastWestNeighbor(0);
										TNode rightSibling = immParent.GetEastWestNeighbor(1);
										if (leftSibling != null && rightSibling != null)
										{
											float leftX; // offset for node on the left
											float rightX; // offset for node on right
											if (leftSibling.GetCenter(dirTowardsSiblings) < 
												rightSibling.GetCenter(dirTowardsSiblings))
											{
												leftX = leftSibling.
													GetOffsetToVirtualCenter(startY);
												rightX = rightSibling.
													GetOffsetToVirtualCenter(startX);
											}
											else
											{
												leftX = leftSibling.
													GetOffsetToVirtualCenter(startX);
												rightX = rightSibling.
													GetOffsetToVirtualCenter(startY);
											}
											if (leftSibling.GetSize(dirTowardsLeaves) <
												rightSibling.GetSize(dirTowardsLeaves))
											{
												toTmpPoint[dirTowardsLeaves] = 
													leftSibling.GetCenter(dirTowardsLeaves) + 
													leftX;
											}
											else
											{
												toTmpPoint[dirTowardsLeaves] =
													rightSibling.GetCenter(dirTowardsLeaves) + 
													rightX;
											}
										}
									}
									// update polyline 
									fromLinkPoint.X = fromPoint[0];
									fromLinkPoint.Y = fromPoint[1];
									toLinkPoint.X = toPoint[0];
									toLinkPoint.Y = toPoint[1];
									if (link_leftUpperNode.IsTipOver() ||
										link_leftUpperNode.IsTipOverBothSides())
									{
										// With leaves along axis 0, the bend takes Y from the
										// parent end and X from the child end; with leaves along
										// axis 1 it takes X from the parent end and Y from the
										// child end. For example, with leaves along axis 1, a
										// parent end at (50, 20) and a child end at (90, 60) give
										// the bend (50, 60).
										if (dirTowardsLeaves == 0)
										{
											pointArr[0].Y = fromTmpPoint[1];
											pointArr[0].X = toTmpPoint[0];
										}
										else
										{
											pointArr[0].X = fromTmpPoint[0];
											pointArr[0].Y = toTmpPoint[1];
										}
										GraphModelUtil.ReshapeLink(graphModel, graphlayout, link, realLinkStyle, fromLinkPoint, pointArr, 0, 1, toLinkPoint);
									}
									else if (!IsRadialLayout() && 
										(!link_leftUpperNode.HasEastWestNeighbor(link_rightLowerNode)) &&
										(realLinkStyle == LinkStyleOrthogonal))
									{
										// Both bends share the child's split coordinate on the
										// leaves axis. With leaves along axis 1, ends at (40, 10)
										// and (120, 80) and a split at 45 give the bends (40, 45)
										// and (120, 45).
										pointArr[0].X = fromLinkPoint.X;
										pointArr[0].Y = fromLinkPoint.Y;
										pointArr[1].X = toLinkPoint.X;
										pointArr[1].Y = toLinkPoint.Y;
										tmp = link_rightLowerNode.GetOrthSplitCoord(dirTowardsLeaves);
										if (this.GetDirTowardsLeaves() == 0)
										{
											pointArr[0].X = tmp;
											pointArr[1].X = tmp;
										}
										else
										{
											pointArr[0].Y = tmp;
											pointArr[1].Y = tmp;
										}
										GraphModelUtil.ReshapeLink(graphModel, graphlayout, link, realLinkStyle, fromLinkPoint, pointArr, 0, 2, toLinkPoint);
									}
									else if (IsRadialLayout() || 
										graphlayout.IsClippingEnabled() ||
										(link_leftUpperNode.HasEastWestNeighbor(link_rightLowerNode)) ||
										(realLinkStyle == LinkStyleStraight))
									{
										// Radial layouts, enabled clipping, neighbor links and the
										// straight style all end as one straight segment between
										// the two endpoints.
										realLinkStyle = LinkStyleStraight;
										GraphModelUtil.ReshapeLink(graphModel, graphlayout, link, realLinkStyle, fromLinkPoint, null, 0, 0, toLinkPoint);
									}
									LayoutStepPerformed();
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Finds straight-link endpoints on the node borders; each rect holds minX, maxX, minY and
		/// maxY. The first clip uses the segment between the two virtual centers and the from
		/// node's box, and the result is read from fromP. The second clip uses the to node's
		/// virtual center, the from node's plain center and the to node's box, and the result is
		/// read from toP. fromP is reused for that center only after the first result has been
		/// copied out.
		/// </summary>
		private void  CalcLinkShapeForRadial(TNode fromNode, TNode toNode, float[] fromPoint, float[] toPoint, double[] fromP, double[] toP, double[] rect)
		{
			// for connection clipping
			fromP[0] = fromNode.GetVirtualCenter(0);
			fromP[1] = fromNode.GetVirtualCenter(1);
			toP[0] = toNode.GetVirtualCenter(0);
			toP[1] = toNode.GetVirtualCenter(1);
			rect[0] = fromNode.GetMinCoord(0);
			rect[1] = fromNode.GetMaxCoord(0);
			rect[2] = fromNode.GetMinCoord(1);
			rect[3] = fromNode.GetMaxCoord(1);
			LayoutUtil.Clip(fromP, toP, rect);
			fromPoint[0] = (float) fromP[0];
			fromPoint[1] = (float) fromP[1];
			fromP[0] = fromNode.GetCenter(0);
			fromP[1] = fromNode.GetCenter(1);
			rect[0] = toNode.GetMinCoord(0);
			rect[1] = toNode.GetMaxCoord(0);
			rect[2] = toNode.GetMinCoord(1);
			rect[3] = toNode.GetMaxCoord(1);
			LayoutUtil.Clip(toP, fromP, rect);
			toPoint[0] = (float) toP[0];
			toPoint[1] = (float) toP[1];
		}

		internal void  LayoutStepPerformed()
		{
			// Called after each unit of work in every pass; it does nothing when no layout is set.
			TreeLayout graphlayout = GetLayout();
			if (graphlayout != null)
			{
				graphlayout.OnLayoutStepPerformedIfNeeded();
			}
		}

		/// <summary> number of elements in the nodes array which are used.
		/// <p>
		/// <b>Note: </b> this number may differ from the number of elements in the
		/// <TT>Enumeration</TT> which is returned from the methods
		/// <TT>getRoots()</TT> and <TT>getNodes()</TT>.
		/// </summary>
		/// <returns> number of elements
		/// <br><i>package visibility</i>
		/// </returns>
		internal int GetNumberOfNodes()
		{
			// _firstFreeNodeSlot is -1 before the first CreateNodes, which counts as no nodes.
			if (this._firstFreeNodeSlot <= 0)
				return 0;
			else
				return _firstFreeNodeSlot;
		}
		
		internal TNode GetNode(object nodeObj)
		{
			// Objects without TNodeParameters for this layout give null, which every caller here
			// treats as "not part of the layout".
			TNodeParameters pm = TNodeParameters.Get(GetLayout(), nodeObj);
			if (pm == null)
				return null;
			return pm.GetNode();
		}
		
		internal TNode GetNode(int i)
		{
			return this._nodes[i];
		}
		
		/// <summary>
		/// Moves node into slot i and the former occupant of slot i into node's old slot, then
		/// updates both indices. This requires node.GetIndex() to be node's current slot.
		/// SetChildIndexe overwrites indices with child ranks, after which this no longer holds.
		/// </summary>
		internal void SwapPosition(TNode node, int i)
		{
			int j = node.GetIndex();
			this._nodes[j] = this._nodes[i];
			this._nodes[j].SetIndex(j);
			this._nodes[i] = node;
			node.SetIndex(i);
		}
		
		/// <summary> Returns an enumeration of all nodes of the graph.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal TNodeIterator GetNodes()
		{
			return new AllNodesIterator(this);
		}
		
		/// <summary> Returns an enumeration over root nodes of the graph.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal TNodeIterator GetRoots()
		{
			// Iteration starts at slot 0 and stops at the first node that has a parent, so all
			// roots are only returned when they are packed at the front of _nodes. The level and
			// coordinate loops rely on the same ordering.
			return new RootNodesIterator(this);
		}
		
		/// <summary> Calculates the maximum depth of the subtree.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal int CalcMaxDepth(TNode node)
		{
			// Counts the nodes on the longest downward path, including node itself. A leaf gives
			// 1; a root with a child that has a child gives 3.
			int curr;
			int max = 1;
			for (int i = 0; i < node.GetNumberOfChildren(); i++)
			{
				curr = 1 + CalcMaxDepth(node.GetChild(i));
				if (curr > max)
					max = curr;
			}
			return max;
		}
		
		/// <summary> Calculate the maximum tree depth.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		/// <returns> tree depth
		/// </returns>
		internal int CalcMaxDepth()
		{
			// The result is kept in _maxDepth, which sizes the level arrays and bounds lookups in
			// the radial distance table, so this must run before those passes.
			this._maxDepth = 0;
			int curr;
			TNodeIterator iter = GetRoots();
			while (iter.HasNext())
			{
				curr = CalcMaxDepth(iter.Next());
				if (curr > this._maxDepth)
					this._maxDepth = curr;
			}
			return this._maxDepth;
		}
		
		/// <summary> Calculate preliminary coordinates in a level tree.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal void  CalcPrelimCoordInDirTowardsLeaves()
		{
			// Runs in level mode only. It allocates one size entry and one coordinate entry per
			// depth, which needs _maxDepth from CalcMaxDepth. It then walks each root tree to
			// record the largest node size on every level.
			if (IsLevelLayout())
			{
				_percCompleteController.StartStep(_percPrelimCoordToLeaves, GetNumberOfNodes());
				this._levelSize = new float[_maxDepth + 1];
				this._levelCoord = new float[_maxDepth + 1];
				
				for (int i = 0; i < _firstFreeNodeSlot && _nodes[i].GetImmediateParent() == null; i++)
				{
					CalcPrelimCoordInDirTowardsLeaves(_nodes[i], 0);
				}
			}
		}
		
		/// <summary> Calculate final coordinates in a level tree.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal void  CalcFinalCoordInDirTowardsLeaves()
		{
			// Each level coordinate is the sum of the earlier level sizes plus the node distance
			// per level. The stored value is the level's start, center or end, depending on
			// justification. With sizes 20 and 40, distance 30 and center justification, level 0
			// is at 10 and level 1 at 50 + 20 = 70.
			if (IsLevelLayout())
			{
				_percCompleteController.StartStep(_percFinalCoordToLeaves, GetNumberOfNodes());
				int dir = GetDirTowardsLeaves();
				int i;
				// compute coordinate of each level
				float actCoord = 0;
				float actSize = 0f;
				
				for (i = 0; i < _levelSize.Length; i++)
				{
					actSize = _levelSize[i];
					_levelCoord[i] = actCoord;
					if (_levelJustification == LevelAlignmentCenter)
					{
						_levelCoord[i] += 0.5f * actSize;
					}
					else if (_levelJustification == LevelAlignmentBottom)
					{
						_levelCoord[i] += actSize;
					}
					actCoord += actSize + _minDistBetweenNodes[dir];
				}
				
				// compute coordinates of every node
				for (i = 0; i < _firstFreeNodeSlot && _nodes[i].GetImmediateParent() == null; i++)
				{
					CalcFinalCoordInDirTowardsLeaves(_nodes[i], 0);
				}
				// The level arrays are released here, so another call needs
				// CalcPrelimCoordInDirTowardsLeaves to run again first.
				this._levelSize = null;
				this._levelCoord = null;
			}
		}
		
		private void  CalcPrelimCoordInDirTowardsLeaves(TNode node, int depth)
		{
			// Records the node's size in its level's maximum and gives it a provisional position:
			// centered at 0 on the siblings axis, with its max coordinate at depth * (_maxNodeSize
			// + 10) on the leaves axis. Depth 2 with a largest size of 40 gives 100. East and west
			// neighbors stay on the same depth.
			int maindir = GetDirTowardsLeaves();
			
			// calculate max size at each level
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();
			if (node.GetSize(maindir) > _levelSize[depth])
			{
				_levelSize[depth] = node.GetSize(maindir);
			}
			
			// center node, so left and right border are equally long,
			// assume one dimensional layout
			node.SetVirtualCenter(1 - maindir, 0);
			node.SetMaxCoord(maindir, depth * (_maxNodeSize + 10));
			
			TNode child;
			for (int i = 0; i < node.GetNumberOfChildren(); i++)
			{
				child = node.GetChild(i);
				// increment level if not on horizontally
				// aligned neighbor node
				if (node.HasEastWestNeighbor(child))
					CalcPrelimCoordInDirTowardsLeaves(child, depth);
				else
					CalcPrelimCoordInDirTowardsLeaves(child, depth + 1);
			}
		}
		
		private void  CalcFinalCoordInDirTowardsLeaves(TNode node, int depth)
		{
			// Places the node on its level according to justification. It sets the split
			// coordinate a fork-factor share of the node distance past the parent level's far
			// edge; under each justification, parentCoord plus the added share of parentSize is
			// that far edge. With top justification, a parent level spanning 0..20, fork factor
			// 0.45 and distance 30, the split is 20 + 13.5 = 33.5. Roots measure from 0.
			int tmpDir = GetDirTowardsLeaves();
			float desiredOrtSplit = GetOrthForkFactor();
			
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();
			
			float parentCoord = 0f;
			float parentSize = 0f;
			
			if (depth > 0)
			{
				parentCoord = _levelCoord[depth - 1];
				parentSize = _levelSize[depth - 1];
			}
			
			// adjust y-coord of node
			switch (_levelJustification)
			{
				
				case LevelAlignmentTop:  // align node to above border
					node.SetMinCoord(tmpDir, _levelCoord[depth]);
					node.SetOrthSplitCoord(tmpDir, parentCoord + parentSize +
						desiredOrtSplit * GetMinDistBetweenNodes(tmpDir));
					break;
				
				case LevelAlignmentCenter:  // center node at level
					node.SetVirtualCenter(tmpDir, _levelCoord[depth]);
					node.SetOrthSplitCoord(tmpDir, parentCoord + parentSize / 2 +
						desiredOrtSplit * GetMinDistBetweenNodes(tmpDir));
					break;
				
				case LevelAlignmentBottom:  // align node to below border
					node.SetMaxCoord(tmpDir, _levelCoord[depth]);
					node.SetOrthSplitCoord(tmpDir, parentCoord +
						desiredOrtSplit * GetMinDistBetweenNodes(tmpDir));
					break;
				
			}
			
			TNode child;
			for (int i = 0; i < node.GetNumberOfChildren(); i++)
			{
				child = node.GetChild(i);
				// increment level if not on horizontally
				// aligned neighbor node
				if (node.HasEastWestNeighbor(child))
					CalcFinalCoordInDirTowardsLeaves(child, depth);
				else
					CalcFinalCoordInDirTowardsLeaves(child, depth + 1);
			}
		}
		
		/// <summary> Compute x and y coordinates. 
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		internal void  CalcCoords()
		{
			// compute relative coordinates of nodes in each subtree
			int i;
			// First computes each root tree's coordinates relative to its root. Outside radial
			// mode it then lays the trees out one after another along the siblings axis; in radial
			// mode, absolute placement is left to CalcFinalCoordRadial.
			int ii = GetNumberOfNodes();
			_percCompleteController.StartStep((float) _percRelCoord, ii);
			for (i = 0; i < _firstFreeNodeSlot && _nodes[i].GetImmediateParent() == null; i++)
			{
				CalcCoords(_nodes[i]);
			}
			
			// compute their absolute coordinates by placing subtrees in one line
			float actPos = 0f;
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			float[] minMaxPos = new float[2];
			
			if (!IsRadialLayout())
			{
				int numRoots = 0;
				for (i = 0; i < _firstFreeNodeSlot && _nodes[i].GetImmediateParent() == null; i++)
				{
					numRoots += 1;
				}
				// Each root adds ii points below, and CalcFinalCoordNormal adds 3 per visited
				// node, which gives the (numRoots + 3) * ii budget.
				_percCompleteController.StartStep(_percAbsCoord, (numRoots + 3) * ii);
				
				for (i = 0; i < _firstFreeNodeSlot && _nodes[i].GetImmediateParent() == null; i++)
				{
					// The bounds start inverted (MaxValue, MinValue), so the first visited node
					// sets both ends.
					minMaxPos[0] = System.Single.MaxValue;
					minMaxPos[1] = System.Single.MinValue;
					CalcFinalCoordNormal(_nodes[i], 0f, 0f, minMaxPos);
					// Each tree is moved so its leftmost extent lands on actPos, and the next tree
					// starts after this tree's width plus twice the branch distance. A first tree
					// spanning -50..70 is shifted by 50 to 0..120, and with a branch distance of
					// 50 the next tree starts at 220.
					if (dirTowardsSiblings == 0)
					{
						ShiftBy(_nodes[i], actPos - minMaxPos[0], 0f);
					}
					else
					{
						ShiftBy(_nodes[i], 0f, actPos - minMaxPos[0]);
					}
					actPos = actPos + (minMaxPos[1] - minMaxPos[0] +
						2 * _minDistBetweenBranches[dirTowardsSiblings]);
					
					_percCompleteController.AddPoints(ii);
					LayoutStepPerformed();
				}
			}
		}
		
		internal void  CalcCoords(TNode root)
		{
			// Computes the relative coordinates of one root tree using contour lists: left and
			// right borders along the siblings axis, plus top and bottom borders along the leaves
			// axis for a tip-over root only. The lists are freed afterwards; only node coordinates
			// and subtree corrections remain.
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			int dirTowardsLeaves = this.GetDirTowardsLeaves();
			
			//  always in GetDirTowardsSiblings: left of node = 0, right of node = 1
			TPath leftBorder = new TPath(root, true, dirTowardsSiblings);
			TPath rightBorder = new TPath(root, false, dirTowardsSiblings);
			TPath topBorder;
			TPath bottomBorder;
			
			//  in  GetDirTowardsLeaves: left of node = 0, right of node = 1
			if (root.IsTipOver())
			{
				topBorder = new TPath(root, true, dirTowardsLeaves);
				bottomBorder = new TPath(root, false, dirTowardsLeaves);
			}
			else
			{
				topBorder = null;
				bottomBorder = null;
			}

			// compute Borders of subtree and set preliminary coordinates
			CalcPrelimCoord(dirTowardsLeaves, null, root, leftBorder, rightBorder,
				topBorder, bottomBorder, 0);
			
			// free borders
			leftBorder.DisposeNextUntil(null);
			leftBorder.Dispose();
			rightBorder.DisposeNextUntil(null);
			rightBorder.Dispose();
			if (topBorder != null)
			{
				topBorder.DisposeNextUntil(null);
				topBorder.Dispose();
			}
			if (bottomBorder != null)
			{
				bottomBorder.DisposeNextUntil(null);
				bottomBorder.Dispose();
			}
		}

		internal void  CalcFinalCoordRadial()
		{
			// Runs TRadial on each root in turn. Each run returns the traversal position it
			// reached, and the next root starts twice the branch distance further on. This is
			// skipped with fewer than two nodes, and it needs the TRadial created by Attach in
			// radial mode.
			float actTravPos = 0f;
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			
			if (IsRadialLayout() && GetNumberOfNodes() > 1)
			{
				int maxDepth;
				if (AllowAlternating()) maxDepth = 3;
				else maxDepth = 1;
				
				// Budget of 5 points per node, plus one pass per depth level, or three passes when
				// alternating is allowed.
				_percCompleteController.StartStep(_percRadial, 5 * GetNumberOfNodes() + 
					maxDepth * GetMaxDepth());
				_radialTransAlg.SetEllipsoidTransTable(_angleTranslationTable);
				
				TNodeIterator rootsIter = GetRoots();
				while (rootsIter.HasNext())
				{
					actTravPos = _radialTransAlg.
						Run(rootsIter.Next(), actTravPos, 0.0f) + 2 *
						_minDistBetweenBranches[dirTowardsSiblings];
				}
			}
		}
		
		internal void  SetAngleTranslationTable(double[] table)
		{
			// TRadial receives this table at the start of CalcFinalCoordRadial, so it has to be
			// set before that call.
			this._angleTranslationTable = table;
		}

		private void  CalcPrelimCoord(int flowDir, TNode virtualParent, TNode node,
			TPath parentLeftBorder, TPath parentRightBorder, TPath parentTopBorder, 
			TPath parentBottomBorder, int depth)
		{
			TNode currNode;
			_percCompleteController.AddPoints(1);
			
			// get parent and west neighbor
			TNode immParent = node.GetImmediateParent();
			TNode westSibling = node.GetEastWestNeighbor(0);
			
			// process left node
			if (westSibling != null)
			{
				// The west neighbor is placed first with the same parent borders, so its subtree
				// is already part of them when node is placed.
				CalcPrelimCoord(flowDir, virtualParent, westSibling, parentLeftBorder, 
					parentRightBorder, parentTopBorder, parentBottomBorder, depth);
			}
			
			int numChildren = node.GetNumberOfChildren();
			int dirTowardsSiblings = 1 - flowDir;
			float minDistDirTowardsLeaves = GetMinDistBetweenNodes(flowDir);
			
			// declare node (left, right) borders
			TPath leftBorder = new TPath(node, true, dirTowardsSiblings);
			TPath rightBorder = new TPath(node, false, dirTowardsSiblings);
			TPath upperBorder = null;
			TPath lowerBorder = null;
			// Top and bottom borders exist for tip-over nodes and for every node below a tip-over
			// parent (parentTopBorder set). The tip-over branch further down reads upperBorder and
			// lowerBorder and depends on this.
			if (node.IsTipOver() || parentTopBorder != null)
			{
				upperBorder = new TPath(node, true, flowDir);
				lowerBorder = new TPath(node, false, flowDir);
			}
			
			// actual node  not to the right of its parent
			if (!IsLevelLayout() && !node.IsEastWestNeighbor(1))
			{
				if (virtualParent != null)
				{
					node.SetMinCoord(flowDir, virtualParent.GetMaxCoord(flowDir) + 
						minDistDirTowardsLeaves);
				}
				else
				{
					node.SetMinCoord(flowDir, 0); // root is starting point
				}
				
				// split coord should start before node border
				node.SetOrthSplitCoord(dirTowardsSiblings, 
					node.GetVirtualCenter(dirTowardsSiblings, false)); // center
				node.SetOrthSplitCoord(flowDir, node.GetMinCoord(flowDir) - 
					(1f - GetOrthForkFactor()) * minDistDirTowardsLeaves);
			}

			// process children nodes
			int i;
			for (i = 0; i < numChildren; i++)
			{
				currNode = node.GetChild(i);
				// make sure EastWest-Neighbor does not count as a child
				if (!node.HasEastWestNeighbor(currNode))
				{
					CalcPrelimCoord(flowDir, node, currNode, leftBorder,
						rightBorder, upperBorder, lowerBorder, depth + 1);
				}
			}
			
			// process virtual children in reverse order
			currNode = node.GetLastVirtualChild();
			while (currNode != null)
			{
				// clear style of border that used that subtree
				for (int dir = 0; dir < 2; dir++)
				{
					for (int bor = 0; bor < 2; bor++)
					{
						if (currNode.GetFirstVisibleAtBorder(dir, bor) != null)
						{
							currNode.GetFirstVisibleAtBorder(dir, bor).SetSubtreeRoot(null);
							currNode.SetFirstVisibleAtBorder(dir, bor, null);
						}
					}
				}
				currNode = currNode.GetPrevSibling();
			}
			
			// center node
			float center = GetPositionFromChildren(node);
			node.SetVirtualCenter(dirTowardsSiblings, false, center);
			node.SetSubtreeCoordCorrection(flowDir, 0);
			node.SetSubtreeCoordCorrection(dirTowardsSiblings, 0);
			
			// modify borders according to node position
			UpdateBordersWithOwnCoord(node, flowDir, 
				leftBorder, rightBorder, upperBorder, lowerBorder);
			
			// shift nodes in case larger node is on the right side
			if ((immParent == virtualParent) && (virtualParent != null) &&
				(virtualParent.IsTipOver()))
			{
				center = upperBorder.GetStartCoord(dirTowardsSiblings);
				if (center > lowerBorder.GetStartCoord(dirTowardsSiblings))
					center = lowerBorder.GetStartCoord(dirTowardsSiblings);
			}
			
			// Shifting by -center puts the reference point at 0. The node, its subtree correction
			// and all its borders move together, so the children keep their places relative to
			// node through the correction.
			node.ShiftCoord(dirTowardsSiblings, - center);
			node.ShiftSubtreeCoordCorrection(dirTowardsSiblings, - center);
			ShiftBorders(leftBorder, rightBorder, upperBorder, lowerBorder, 
				dirTowardsSiblings, - center);
			
			// mark node as subtree root if it is first at current depth
			if (node.GetPrevSibling() == null)
			{
				float init = System.Single.MinValue;
				
				if (parentTopBorder != null)
				{
					parentTopBorder.SetStartCoord(flowDir, init);
					parentTopBorder.SetEndCoord(flowDir, init);
					parentTopBorder.SetStartCoord(dirTowardsSiblings, init);
					parentTopBorder.SetEndCoord(dirTowardsSiblings, init);
				}
				if (parentBottomBorder != null)
				{
					parentBottomBorder.SetStartCoord(flowDir, init);
					parentBottomBorder.SetEndCoord(flowDir, init);
					parentBottomBorder.SetStartCoord(dirTowardsSiblings, init);
					parentBottomBorder.SetEndCoord(dirTowardsSiblings, init);
				}
				if (parentLeftBorder != null)
				{
					parentLeftBorder.SetStartCoord(flowDir, init);
					parentLeftBorder.SetEndCoord(flowDir, init);
					parentLeftBorder.SetStartCoord(dirTowardsSiblings, init);
					parentLeftBorder.SetEndCoord(dirTowardsSiblings, init);
				}
				if (parentRightBorder != null)
				{
					parentRightBorder.SetStartCoord(flowDir, init);
					parentRightBorder.SetEndCoord(flowDir, init);
					parentRightBorder.SetStartCoord(dirTowardsSiblings, init);
					parentRightBorder.SetEndCoord(dirTowardsSiblings, init);
				}
			}
			
			// let nodes look at their subtrees, only do special for tipover
			if ((immParent == virtualParent) && (virtualParent != null) &&
				(virtualParent.IsTipOver()))
			{
				// Children of a tip-over parent are placed beside it. Each is pushed off the
				// parent on the siblings axis by the node distance plus half the parent's size (30
				// + 80 / 2 = 70), stacked along the flow axis by ShiftSubtreeAway, and its left
				// and right borders are then merged.
				float offset = GetMinDistBetweenNodes(dirTowardsSiblings) + 
					0.5f * immParent.GetSize(dirTowardsSiblings);
				
				// shift node away from parent and update borders
				node.ShiftCoord(dirTowardsSiblings, offset);
				node.ShiftSubtreeCoordCorrection(dirTowardsSiblings, offset);
				ShiftBorders(leftBorder, rightBorder, upperBorder, lowerBorder, 
					dirTowardsSiblings, offset);
				
				// shift subtrees apart
				ShiftSubtreeAway(flowDir, virtualParent, node, parentTopBorder, parentBottomBorder,
					upperBorder, lowerBorder, leftBorder, rightBorder, depth);
				
				// make new border the current one
				UpdateOtherBorder(flowDir, parentLeftBorder, leftBorder, false);
				UpdateOtherBorder(flowDir, parentRightBorder, rightBorder, true);
			}
			else
			{
				// shift subtrees apart
				ShiftSubtreeAway(dirTowardsSiblings, virtualParent, node, parentLeftBorder, parentRightBorder,
					leftBorder, rightBorder, upperBorder, lowerBorder, depth);
				
				// make the new border the current one
				if (parentTopBorder != null)
				{
					UpdateOtherBorder(dirTowardsSiblings, parentTopBorder, upperBorder, false);
					UpdateOtherBorder(dirTowardsSiblings, parentBottomBorder, lowerBorder, true);
				}
			}

			// process right node, place it at same height as current node
			westSibling = node.GetEastWestNeighbor(1);
			if (westSibling != null)
			{
				if (!IsLevelLayout())
				{
					westSibling.SetMinCoord(flowDir, node.GetMinCoord(flowDir));
					westSibling.SetOrthSplitCoord(dirTowardsSiblings, 
						westSibling.GetVirtualCenter(dirTowardsSiblings, false));
					westSibling.SetOrthSplitCoord(flowDir, westSibling.GetMinCoord(flowDir) - (1f - GetOrthForkFactor()) * minDistDirTowardsLeaves);
				}
				
				// calc the others
				CalcPrelimCoord(flowDir, virtualParent, westSibling, parentLeftBorder,
					parentRightBorder, parentTopBorder, parentBottomBorder, depth);
			}
		}
		
		private void  ShiftSubtreeAway(int shiftDir, TNode virtualParent, TNode node,
			TPath parentLeftBorder, TPath parentRightBorder, TPath nodeLeftBorder,
			TPath nodeRightBorder, TPath nodeTopBorder, TPath nodeBottomBorder, int depth)
		{
			// Pushes node's subtree along shiftDir until it clears the subtrees of earlier
			// siblings, then merges node's contours into the parent's. It walks the earlier
			// siblings' right contour and node's left contour entry by entry, turning stored
			// corrections into running offsets, and shifts node whenever the gap is smaller than
			// the required distance.
			TNode prevNode = node.GetPrevSibling();
			
			bool tipOver = ((virtualParent != null) && virtualParent.IsTipOver());
			
			int actDir = shiftDir;
			int ortDir = 1 - shiftDir;
			if (prevNode != null)
			{
				// holds the offset for the negative coordinates of
				// nodes which where not shifted out of a negative coordinate
				// range, if so, only the new coordinate is used
				float[] leftBorderPos = new float[2];
				float[] rightBorderPos = new float[2];
				leftBorderPos[0] = 0.0f;
				leftBorderPos[1] = 0.0f;
				rightBorderPos[0] = 0.0f;
				rightBorderPos[1] = 0.0f;
				
				float actMinDist = _minDistBetweenNodes[actDir];
				float actMinDistBranches = _minDistBetweenBranches[actDir];
				// Contour entries of nodes with children are extended by overlap on the orthogonal
				// axis, e.g. 0.3 * 30 = 9. Tip-over placement uses no overlap, and it uses the
				// branch distance after a sibling that has children.
				float overlap = GetOverlapFactor() * GetMinDistBetweenNodes(ortDir);
				
				if (tipOver)
				{
					overlap = 0f;
					if (prevNode.GetNumberOfChildren() > 0)
					{
						actMinDist = _minDistBetweenBranches[actDir];
					}
				}
				
				// create two borders for the prev and the one for the node
				// to move around the subtrees until they don't overlap
				float desiredMinDist = actMinDist;
				TPath prevLeftBorder = nodeLeftBorder;
				// prevRightBorder starts at the entry after the parent right border's head, which
				// is the contour collected from earlier siblings; prevLeftBorder starts at node's
				// own left contour.
				TPath prevRightBorder = parentRightBorder.GetNext();
				
				TNode prevLeftNode = null;
				TNode prevRightNode = null;
				float prevLeftActPos = 0f;
				float prevRightActPos = 0f;
				float prevLeftOrtPos = 0f;
				float prevRightOrtPos = 0f;
				
				if (prevLeftBorder != null)
				{
					prevLeftNode = prevLeftBorder.GetNode();
					prevLeftActPos = prevLeftBorder.GetEndCoord(actDir);
					prevLeftOrtPos = prevLeftBorder.GetEndCoord(ortDir);
					if (!IsLevelLayout())
					{
						if (prevLeftBorder.GetNode().GetNumberOfChildren() > 0)
						{
							prevLeftOrtPos += overlap;
						}
					}
					leftBorderPos[0] += prevLeftBorder.GetCoordCorrection(0);
					leftBorderPos[1] += prevLeftBorder.GetCoordCorrection(1);
				}
				
				if (prevRightBorder != null)
				{
					prevRightNode = prevRightBorder.GetNode();
					prevRightActPos = prevRightBorder.GetEndCoord(actDir);
					prevRightOrtPos = prevRightBorder.GetEndCoord(ortDir);
					if (!IsLevelLayout())
					{
						if (prevRightBorder.GetNode().GetNumberOfChildren() > 0)
						{
							prevRightOrtPos += overlap;
						}
					}
					rightBorderPos[0] += prevRightBorder.GetCoordCorrection(0);
					rightBorderPos[1] += prevRightBorder.GetCoordCorrection(1);
				}
				
				// loop down both borders until no overlap exists and
				// hence no we don't needto move the subtree anymore
				while (prevLeftBorder != null && prevRightBorder != null)
				{
					// for radial calculate desired distance
					if (IsRadialLayout() && _desiredMinDist != null)
					{
						// In radial mode the distance comes from the per-depth table; depths
						// beyond _maxDepth fall back to the node distance.
						if (depth < _maxDepth + 1)
						{
							desiredMinDist = _desiredMinDist[depth];
						}
						else
						{
							desiredMinDist = _minDistBetweenNodes[actDir];
						}
					}
					
					// if a parent has no children then do special 
					// distances if the child has children, and both
					// old and new children have children.
					
					// quick solution - better looking:
					// look at two children rather than the node itself
					if (IsRadialLayout() && depth < 5)
					{
						// In the first five depths, between a leaf and a node with more than two
						// children, the distance may be widened to the step from the current
						// contour entry to the next one on that side.
						actMinDist = desiredMinDist;
						int pl = prevLeftBorder.GetNode().GetNumberOfChildren();
						int pr = prevRightBorder.GetNode().GetNumberOfChildren();
						if (pl == 0 && pr > 2)
						{
							actMinDist = (prevRightBorder.GetNext().GetEndCoord(actDir)) + (rightBorderPos[actDir]);
							actMinDist -= (prevRightActPos);
						}
						if (pl > 2 && pr == 0)
						{
							actMinDist = prevLeftActPos;
							actMinDist -= prevLeftBorder.GetNext().GetEndCoord(actDir) + leftBorderPos[actDir];
						}
						if (actMinDist > desiredMinDist)
						{
							desiredMinDist = actMinDist;
						}
					}
					
					// A positive value is the shortfall. With the earlier subtree's right edge at
					// 120, node's left edge at 100 and a distance of 30, the subtree moves by 50.
					if (prevRightActPos + desiredMinDist - prevLeftActPos > 0)
					{
						LayoutStepPerformed();
						float shiftDist = prevRightActPos + desiredMinDist - prevLeftActPos;
						// percolate deviations
						int percolated = 0;
						TNode tmpNode = node;
						TNode oldNode = node.GetPrevSibling();
						// When node is not east of a neighbor and the parent is not tip-over, the
						// shift is spread over the siblings between node and the subtree it
						// collided with. Each non-neighbor step counts once; node moves the full
						// amount and each earlier sibling proportionally less, while the collided
						// subtree stays. With two steps and a shift of 50, node moves 50 and the
						// sibling before it 25.
						if (!node.IsEastWestNeighbor(1) && (!tipOver))
						{
							while ((tmpNode != null) && (oldNode != null) &&
								(tmpNode != prevRightNode))
							{
								if ((!(tmpNode.HasEastWestNeighbor(oldNode))) &&
									(!(oldNode.HasEastWestNeighbor(tmpNode))))
								{
									percolated++;
								}
								tmpNode = oldNode;
								oldNode = oldNode.GetPrevSibling();
							}
						}
						
						if (percolated != 0)
						{
							int curIndex = percolated;
							tmpNode = node;
							oldNode = node.GetPrevSibling();
							while ((tmpNode != null) && (oldNode != null) &&
								(tmpNode != prevRightNode))
							{
								float percShift = shiftDist * curIndex / percolated;
								tmpNode.ShiftCoord(actDir, percShift);
								tmpNode.ShiftSubtreeCoordCorrection(actDir, percShift);
								if ((!tmpNode.HasEastWestNeighbor(oldNode)) &&
									(!oldNode.HasEastWestNeighbor(tmpNode)))
								{
									curIndex -= 1;
								}
								tmpNode = oldNode;
								oldNode = oldNode.GetPrevSibling();
							}
						}
						else
						{
							node.ShiftCoord(actDir, shiftDist);
							node.ShiftSubtreeCoordCorrection(actDir, shiftDist);
						}
						// Node's borders always move by the full shift, and the running left
						// offset and position follow, so the next comparison uses the moved
						// contour.
						ShiftBorders(nodeLeftBorder, nodeRightBorder, nodeTopBorder,
							nodeBottomBorder, actDir, shiftDist);
						leftBorderPos[actDir] += shiftDist;
						prevLeftActPos += shiftDist;
					}
					
					// switch decision for normal / tipover
					desiredMinDist = actMinDistBranches;
					bool moveLeft;
					bool moveRight;
					// The contour whose entry ends first on the orthogonal axis advances, and both
					// advance when the entries end together. depth follows the earlier siblings'
					// contour for the radial distance table.
					if (prevLeftOrtPos < prevRightOrtPos)
					{
						moveLeft = true;
						moveRight = false;
					}
					else if (prevLeftOrtPos > prevRightOrtPos)
					{
						moveLeft = false;
						moveRight = true;
						depth += 1;
					}
					else // both decisions correct
					{
						moveLeft = true;
						moveRight = true;
						depth += 1;
					}
					
					if (moveLeft)
					{
						prevLeftBorder = prevLeftBorder.GetNext();
						if (prevLeftBorder != null)
						{
							if (prevLeftBorder.GetSubtreeRoot() != null)
							{
								prevLeftNode = prevLeftBorder.GetSubtreeRoot();
							}
							prevLeftActPos = prevLeftBorder.GetEndCoord(actDir) +
								leftBorderPos[actDir];
							prevLeftOrtPos = prevLeftBorder.GetEndCoord(ortDir) +
								leftBorderPos[ortDir];
							if (!IsLevelLayout())
							{
								if (prevLeftBorder.GetNode().GetNumberOfChildren() > 0)
								{
									prevLeftOrtPos += overlap;
								}
							}
							leftBorderPos[0] += prevLeftBorder.GetCoordCorrection(0);
							leftBorderPos[1] += prevLeftBorder.GetCoordCorrection(1);
						}
					}
					if (moveRight)
					{
						prevRightBorder = prevRightBorder.GetNext();
						if (prevRightBorder != null)
						{
							if (prevRightBorder.GetSubtreeRoot() != null)
							{
								prevRightNode = prevRightBorder.GetSubtreeRoot();
							}
							prevRightActPos = prevRightBorder.GetEndCoord(actDir) +
								rightBorderPos[actDir];
							prevRightOrtPos = prevRightBorder.GetEndCoord(ortDir) +
								rightBorderPos[ortDir];
							if (!IsLevelLayout())
							{
								if (prevRightBorder.GetNode().GetNumberOfChildren() > 0)
								{
									prevRightOrtPos += overlap;
								}
							}
							rightBorderPos[0] += prevRightBorder.GetCoordCorrection(0);
							rightBorderPos[1] += prevRightBorder.GetCoordCorrection(1);
						}
					}
				}
				// recalc borders if subtree is to high or small
				if (prevLeftBorder != null)
				{
					TPath borderSuffix = parentLeftBorder.CutPath(parentLeftBorder);
					parentLeftBorder.Append(nodeLeftBorder, nodeLeftBorder.GetLast());
					nodeLeftBorder = borderSuffix;
					AddPrefixBorder(actDir, 0, parentLeftBorder, nodeLeftBorder,
						prevLeftBorder, prevLeftNode);
					parentRightBorder.DisposeNextUntil(null);
					parentRightBorder.Append(nodeRightBorder, nodeRightBorder.GetLast());
				}
				else if (prevRightBorder != null)
				{
					AddPrefixBorder(actDir, 1, parentRightBorder, nodeRightBorder,
						prevRightBorder, prevRightNode);
				}
				else
				{
					parentRightBorder.DisposeNextUntil(null);
					parentRightBorder.Append(nodeRightBorder, nodeRightBorder.GetLast());
				}
			}
			else
			{
				// For the first child, the parent's contours simply continue with node's contours.
				parentLeftBorder.Append(nodeLeftBorder, nodeLeftBorder.GetLast());
				parentRightBorder.Append(nodeRightBorder, nodeRightBorder.GetLast());
			}
		}
		
		/*
		* Border1 and Border2 have a common start coordinate. At that coordinate
		* the Border with the biggest size on the active page is found. Starting
		* at this point it is checked if Border2 crosses or overlaps Border1
		* If this is so Border2 gets placed after Border1. Border2 is placed after
		* with the overlap and crossing points left out.
		*/
		private void  UpdateOtherBorder(int borderDir, TPath parentBorder, TPath nodeBorder, bool keepHigher)
		{
			// Merges nodeBorder into parentBorder along borderDir. keepHigher chooses which side
			// wins when the two run in parallel; the callers pass true for right and bottom
			// borders and false for left and top.
			int actDim = borderDir;
			int ortDim = 1 - borderDir;
			TPath border1 = nodeBorder;
			TPath border2 = parentBorder;
			
			//loop curves
			TPath path1;
			TPath path2;
			float x1 = 0f;
			float y1 = 0f;
			float x2 = 0f;
			float y2 = 0f;
			
			//remember earlier shifts
			path1 = border1;
			while (path1 != null)
			{
				path1.ShiftCoord(0, x1);
				path1.ShiftCoord(1, y1);
				x1 += path1.GetCoordCorrection(0);
				y1 += path1.GetCoordCorrection(1);
				path1.SetCoordCorrection(0, 0);
				path1.SetCoordCorrection(1, 0);
				path1 = path1.GetNext();
			}
			path2 = border2;
			while (path2 != null)
			{
				path2.ShiftCoord(0, x2);
				path2.ShiftCoord(1, y2);
				x2 += path2.GetCoordCorrection(0);
				y2 += path2.GetCoordCorrection(1);
				path2.SetCoordCorrection(0, 0);
				path2.SetCoordCorrection(1, 0);
				path2 = path2.GetNext();
			}

			// adjust the startPositions of both borders to each other
			// if a tipover occurred, then the StartCoord is the lower one
			x1 = border1.GetStartCoord(actDim);
			y1 = border1.GetStartCoord(ortDim);
			x2 = border2.GetStartCoord(actDim);
			y2 = border2.GetStartCoord(ortDim);
			// After this, border1 is the border starting further along borderDir; since Swap works
			// on the border objects, the start values are read again.
			if (x1 < x2)
			{
				// reverse border 1 and 2
				border1.Swap(border2);
				
				x1 = border1.GetStartCoord(actDim);
				y1 = border1.GetStartCoord(ortDim);
				x2 = border2.GetStartCoord(actDim);
				y2 = border2.GetStartCoord(ortDim);
			}
			
			// if border2 is higher, then the ends of border2 can be
			// left out. Find fitting place in border2 to start
			path2 = border2;
			x2 = border2.GetEndCoord(actDim);
			y2 = border2.GetEndCoord(ortDim);
			while (path2 != null && x2 < x1)
			{
				path2 = path2.GetNext();
				if (path2 != null)
				{
					x2 = path2.GetEndCoord(actDim);
					y2 = path2.GetEndCoord(ortDim);
				}
			}
			
			if (path2 != null)
			{
				// if border1 and border2 ovelap or cross, then remove all
				// nodes in border2, which are not needed
				TPath prevPath2 = path2;
				path1 = border1;
				x1 = border1.GetEndCoord(actDim);
				y1 = border1.GetEndCoord(ortDim);
				// parallel is decided once, from the first pair of end coordinates on the
				// orthogonal axis: with keepHigher, y2 = 40 against y1 = 25 counts as parallel.
				bool parallel = ((y2 > y1) && (keepHigher == true)) ||
					((y2 < y1) && (keepHigher == false));
				// no reverse direction necessary, because both
				// borders extend from the same root
				while (path1 != null && path2 != null)
				{
					if (x1 < x2)
					{
						path1 = path1.GetNext();
						if (path1 != null)
						{
							x1 = path1.GetEndCoord(actDim);
							y1 = path1.GetEndCoord(ortDim);
						}
					}
					else if (x1 > x2)
					{
						path2 = path2.GetNext();
						if (path2 != null)
						{
							x2 = path2.GetEndCoord(actDim);
							y2 = path2.GetEndCoord(ortDim);
						}
					}
					else // x1 == x2
					{
						// check if decision that points are parallel is correct
						path1 = path1.GetNext();
						if (path1 != null)
						{
							x1 = path1.GetEndCoord(actDim);
							y1 = path1.GetEndCoord(ortDim);
						}
						path2 = path2.GetNext();
						if (path2 != null)
						{
							x2 = path2.GetEndCoord(actDim);
							y2 = path2.GetEndCoord(ortDim);
						}
					}
				}
				
				// When not parallel, border2 is cut after prevPath2 and border1 is attached in its
				// place. Any rest of border2 beyond border1's end is re-attached behind it, and
				// the entries in between are disposed. If no border2 entry was passed, a copy of
				// prevPath2 heads the re-attached part.
				if (!parallel)
				{
					// cut them off
					TPath removed = parentBorder.CutPath(prevPath2);
					if (path2 == prevPath2)
					{
						path2 = new TPath(prevPath2.GetNode(), false, 0);
						path2.SetStartCoord(0, prevPath2.GetStartCoord(0));
						path2.SetStartCoord(1, prevPath2.GetStartCoord(1));
						path2.SetEndCoord(0, prevPath2.GetEndCoord(0));
						path2.SetEndCoord(1, prevPath2.GetEndCoord(1));
						if (removed != null)
							path2.Append(removed, removed.GetLast());
						removed = path2;
					}
					
					// add on first position outside border fitting path2
					// attach to it the first position in borederOut of path1
						prevPath2.SetEndCoord(actDim, border1.GetStartCoord(actDim));
						parentBorder.Append(border1, border1.GetLast());
						
						// delete path2, because it's end is first behind path1's end
						// if path1 == null then shift path2 behind the last point of path1
						// and remove it from removed; removed is not disposed yet
						if ((path1 == null) && (path2 != null))
						{
							path2.SetStartCoord(actDim, parentBorder.GetLast().GetEndCoord(actDim));
							parentBorder.Append(path2, removed.GetLast());
						}
						
						// dispose removed and all following
						if (removed != null && removed != path2)
						{
							removed.DisposeNextUntil(path2);
							removed.Dispose();
						}
				}
				else // points are parallel
				{
					// When parallel, only the part of border1 from path1 onward is appended,
					// starting where the parent border ends; the entries of border1 before it are
					// disposed.
					if (path1 != null)
					{
						// border are side by side, so simply move it
						path1.SetStartCoord(actDim, parentBorder.GetLast().GetEndCoord(actDim));
						
						parentBorder.Append(path1, border1.GetLast());
						border1.DisposeNextUntil(path1);
					}
					if (border1 != path1)
					{
						border1.Dispose();
					}
				}
			}
			else
			{
				// border2 begins where border1 ends, so link by
				// modifying end point of border2
				if (parentBorder.GetEndCoord(actDim) != float.MinValue)
				{
					border1.SetStartCoord(actDim, parentBorder.GetLast().GetEndCoord(actDim));
				}
				else
				{
					parentBorder.GetLast().SetEndCoord(actDim, border1.GetStartCoord(actDim));
				}
				parentBorder.Append(border1, border1.GetLast());
			}
		}
		
		/// <summary> Update the borders to fit final node design.
		/// 
		/// <p><i>package visibility</i></p>
		/// 
		/// </summary>
		private void  UpdateBordersWithOwnCoord(TNode node, int flowDir, TPath leftBorder,
			TPath rightBorder, TPath topBorder, TPath bottomBorder)
		{
			// updates borders
			int dirTowardsSiblings = 1 - flowDir;
			// Writes node's own box into the head entry of each border. A border with nothing
			// beyond its head, or one whose head end the node's max coordinate does not pass, just
			// gets its head updated. Otherwise the tail is cut off, the head is updated, and the
			// tail is merged back with UpdateOtherBorder.
			int grad = flowDir;
			
			TNode firstChild = node.GetFirstRealChild();
			TNode lastChild = node.GetLastRealChild();
			
			// left Border
			if (leftBorder != null)
			{
				if (leftBorder.GetNext() == null || (!node.IsTipOver() && 
					node.GetMaxCoord(grad) <= leftBorder.GetEndCoord(grad)))
				{
					leftBorder.Update(true, dirTowardsSiblings);
				}
				else
				{
					TPath remainingBorder = leftBorder.CutPath(leftBorder);
					leftBorder.Update(true, dirTowardsSiblings);
					if (node.IsTipOver() && (firstChild != null))
					{
						// For tip-over nodes, the head's end is stretched to the last real child's
						// max on the flow axis, so the contour spans the stacked children.
						leftBorder.SetEndCoord(grad, lastChild.GetMaxCoord(grad));
					}
					UpdateOtherBorder(grad, leftBorder, remainingBorder, false);
				}
			}
			
			// right border
			if (rightBorder != null)
			{
				if (rightBorder.GetNext() == null || 
					node.GetMaxCoord(grad) <= rightBorder.GetEndCoord(grad))
				{
					rightBorder.Update(false, dirTowardsSiblings);
				}
				else
				{
					TPath remainingBorder = rightBorder.CutPath(rightBorder);
					rightBorder.Update(false, dirTowardsSiblings);
					UpdateOtherBorder(grad, rightBorder, remainingBorder, true);
				}
			}
			
			// top border
			if (topBorder != null)
			{
				if (topBorder.GetNext() == null || (!node.IsTipOver() && 
					node.GetMaxCoord(dirTowardsSiblings) <= topBorder.GetEndCoord(dirTowardsSiblings)))
				{
					topBorder.Update(true, grad);
				}
				else
				{
					TPath remainingBorder = topBorder.CutPath(topBorder);
					topBorder.Update(true, grad);
					
					if (!node.IsTipOver())
					{
						// alter the two springs of node to encircle all its
						// children, otherwise it would be drawn behind them as the
						// tree was freed
						if (firstChild != null)
						{
							if (topBorder.GetStartCoord(dirTowardsSiblings) > 
								remainingBorder.GetStartCoord(dirTowardsSiblings))
							{
								topBorder.SetStartCoord(dirTowardsSiblings, 
									remainingBorder.GetStartCoord(dirTowardsSiblings));
							}
							if (topBorder.GetEndCoord(dirTowardsSiblings) < 
								lastChild.GetMaxCoord(dirTowardsSiblings))
							{
								topBorder.SetEndCoord(dirTowardsSiblings, 
									lastChild.GetMaxCoord(dirTowardsSiblings));
							}
						}
					}
					UpdateOtherBorder(dirTowardsSiblings, topBorder, remainingBorder, false);
				}
			}

			// bottom border
			if (bottomBorder != null)
			{
				if (bottomBorder.GetNext() == null || (!node.IsTipOver() && 
					node.GetMaxCoord(dirTowardsSiblings) <= bottomBorder.GetEndCoord(dirTowardsSiblings)))
				{
					bottomBorder.Update(false, grad);
				}
				else
				{
					TPath remainingBorder = bottomBorder.CutPath(bottomBorder);
					bottomBorder.Update(false, grad);
					if (node.IsTipOver() && (firstChild != null)) 
						bottomBorder.SetEndCoord(grad, lastChild.GetMaxCoord(grad));
					
					UpdateOtherBorder(dirTowardsSiblings, bottomBorder, remainingBorder, true);
				}
			}
		}
		
		private float GetPositionFromChildren(TNode node)
		{
			// compute center of children
			int numChildren = node.GetNumberOfChildren();
			// Returns the node's center on the siblings axis relative to its children; without
			// real children it is half the node's size. Center alignment averages the first and
			// last child's virtual centers (20 and 100 give 60). Border-center averages the first
			// child's min and the last child's max (0 and 140 give 70). First-child and last-child
			// alignment put the node's edge flush with that child's edge, with the sides swapped
			// for flows 1 and 2. Unknown alignment values give 0.
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			
			if (numChildren == 0)
			{
				return (node.GetSize(dirTowardsSiblings) * 0.5f);
			}
			
			TNode firstChild = node.GetFirstRealChild();
			TNode lastChild = node.GetLastRealChild();
			if (firstChild == null) // only virtual children
			{
				return (node.GetSize(dirTowardsSiblings) * 0.5f);
			}
			
			switch (node.GetAlignmentStyle())
			{
				
				case AlignmentCenter: 
				case AlignmentTipOverBothSides: 
					if (firstChild == lastChild)
					{
						return (firstChild.
							GetVirtualCenter(dirTowardsSiblings, true));
					}
					else
					{
						return ((firstChild.GetVirtualCenter(dirTowardsSiblings, true)
									+
									lastChild.GetVirtualCenter(dirTowardsSiblings, true))
								/ 2.0f);
					}
				
				case AlignmentBorderCenter: 
					if (firstChild == lastChild)
					{
						return (firstChild.
							GetVirtualCenter(dirTowardsSiblings, true));
					}
					else
					{
						return ((firstChild.
							GetMinCoord(dirTowardsSiblings) + lastChild.
							GetMaxCoord(dirTowardsSiblings)) / 2.0f);
					}
				
				case AlignmentFirstChild: 
					if ((this.GetFlowDirection() == FlowLeftToRight) ||
						(this.GetFlowDirection() == FlowBottomToTop))
					{
						return (firstChild.
							GetMinCoord(dirTowardsSiblings)) +
							(0.5f * node.
							GetSize(dirTowardsSiblings));
					}
					else
					{
						return (lastChild.
							GetMaxCoord(dirTowardsSiblings) -
							(0.5f * node.
							GetSize(dirTowardsSiblings)));
					}
				
				case AlignmentLastChild: 
					if ((this.GetFlowDirection() == FlowLeftToRight) ||
						(this.GetFlowDirection() == FlowBottomToTop))
					{
						return (lastChild.
							GetMaxCoord(dirTowardsSiblings) -
							(0.5f * node.
							GetSize(dirTowardsSiblings)));
					}
					else
					{
						return (firstChild.
							GetMinCoord(dirTowardsSiblings)) +
							(0.5f * node.
							GetSize(dirTowardsSiblings));
					}
				
				case AlignmentTipOver: 
					return (node.GetSize(dirTowardsSiblings) * 0.5f);
				
				default: 
					return (0f);
				
			}
		}
		
		private void  ShiftBorders(TPath leftBorder, TPath rightBorder, TPath topBorder,
			TPath bottomBorder, int dir, float shiftDist)
		{
			// Moves the head entry of each given border and adds the same amount to its
			// correction, which later entries inherit when UpdateOtherBorder folds the corrections
			// in. The left and right borders must not be null.
			leftBorder.ShiftCoord(dir, shiftDist);
			leftBorder.ShiftCoordCorrection(dir, shiftDist);
			rightBorder.ShiftCoord(dir, shiftDist);
			rightBorder.ShiftCoordCorrection(dir, shiftDist);
			if (topBorder != null)
			{
				topBorder.ShiftCoord(dir, shiftDist);
				topBorder.ShiftCoordCorrection(dir, shiftDist);
			}
			if (bottomBorder != null)
			{
				bottomBorder.ShiftCoord(dir, shiftDist);
				bottomBorder.ShiftCoordCorrection(dir, shiftDist);
			}
		}
		
		/// <summary> Shift borders and coordinates due to the limited memory capacity when
		/// calculating the correct subtree position.
		/// 
		/// </summary>
		private void  AddPrefixBorder(int dir, int lowerOrHigher, TPath parentBorder, TPath
			prefixBorder, TPath parentBorderSuffix, TNode rootOfParentBorderSuffix)
		{
			// this algorithm is adding the prefix of the border path, because
			// ShiftSubtreeAway increases the height of the parents's border
			// accordingly to the smaller part of the subtree
			float a1 = 0f, a2 = 0f;
			// Replaces the part of parentBorder before parentBorderSuffix with prefixBorder and
			// keeps the suffix. Each correction shifts all later entries, so the last prefix
			// entry's correction absorbs the difference between the removed corrections and the
			// prefix corrections. A removed sum of 50 and a prefix sum of 20 add 30, so the suffix
			// still sees a total of 50.
			float b1 = 0f, b2 = 0f;
			
			TPath p = parentBorder.GetNext();
			while (p != null && p != parentBorderSuffix)
			{
				a1 += p.GetCoordCorrection(0);
				a2 += p.GetCoordCorrection(1);
				p = p.GetNext();
			}
			
			TPath last = null;
			p = prefixBorder;
			while (p != null)
			{
				b1 += p.GetCoordCorrection(0);
				b2 += p.GetCoordCorrection(1);
				last = p;
				p = p.GetNext();
			}
			last.ShiftCoordCorrection(0, a1 - b1);
			last.ShiftCoordCorrection(1, a2 - b2);

			// others entries of the border list
			rootOfParentBorderSuffix.SetFirstVisibleAtBorder(dir, lowerOrHigher, parentBorderSuffix);
			parentBorderSuffix.SetSubtreeRoot(rootOfParentBorderSuffix);
			
			prefixBorder.Append(parentBorderSuffix, parentBorder.GetLast());
			parentBorder.DisposeNextUntil(parentBorderSuffix);
			parentBorder.Append(prefixBorder, prefixBorder.GetLast());
		}
		
		internal void  CalcFinalCoordNormal(TNode node, float shiftCoord0, float shiftCoord1, float[] bounds)
		{
			// Turns relative coordinates into final ones. Each node moves by the corrections
			// accumulated from its ancestors, then passes its own subtree correction down to its
			// virtual children. bounds collects the min and max on the siblings axis. Called on a
			// root, it also processes the whole west and east neighbor chains with the same shift.
			_percCompleteController.AddPoints(3);
			LayoutStepPerformed();
			
			// make sure each root is calculated
			if (node.GetImmediateParent() == null)
			{
				TNode iter;
				// west of it
				for (iter = node.GetEastWestNeighbor(0); iter != null; iter = iter.GetEastWestNeighbor(0))
				{
					CalcFinalCoordNormal(iter, shiftCoord0, shiftCoord1, bounds);
				}
				// east of it
				for (iter = node.GetEastWestNeighbor(1); iter != null; iter = iter.GetEastWestNeighbor(1))
				{
					CalcFinalCoordNormal(iter, shiftCoord0, shiftCoord1, bounds);
				}
			}
			
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			int dirTowardsLeaves = this.GetDirTowardsLeaves();
			
			node.ShiftCoord(dirTowardsSiblings, shiftCoord0);
			node.ShiftCoord(dirTowardsLeaves, shiftCoord1);

			shiftCoord0 += node.GetSubtreeCoordCorrection(dirTowardsSiblings);
			shiftCoord1 += node.GetSubtreeCoordCorrection(dirTowardsLeaves);
			
			if (node.GetMinCoord(dirTowardsSiblings) < bounds[0])
			{
				bounds[0] = node.GetMinCoord(dirTowardsSiblings);
			}
			if (node.GetMaxCoord(dirTowardsSiblings) > bounds[1])
			{
				bounds[1] = node.GetMaxCoord(dirTowardsSiblings);
			}
			
			TNodeIterator childIter = node.GetVirtualChildren();
			while (childIter.HasNext())
			{
				CalcFinalCoordNormal(childIter.Next(), shiftCoord0, shiftCoord1, bounds);
			}
		}
		
		internal void  ShiftCoordToEqualSpacingAtRoot(TNode root, float[] bounds)
		{
			// equal spacing is achieved by increasing the space between the single
			// subtrees and moving them apart
			// determine largest space between two subtrees
			int dirTowardsSiblings = this.GetDirTowardsSiblings();
			
			float maxSpace = 0f;
			float leftDist = 0f;
			float prevRight = 0f;
			float actLeft = 0f;
			float shiftDist = 0f;
			
			TNodeIterator rootsIter = root.GetChildren();
			if (rootsIter.HasNext())
			{
				leftDist = rootsIter.Next().GetCenter(dirTowardsSiblings);
				prevRight = leftDist;
			}
			else
			{
				return ;
			}
			
			// determine largest space
			while (rootsIter.HasNext())
			{
				actLeft = rootsIter.Next().GetCenter(dirTowardsSiblings);
				if (actLeft - prevRight > maxSpace)
				{
					maxSpace = actLeft - prevRight;
				}
				prevRight = actLeft;
			}
			if (bounds[1] - bounds[0] + leftDist - actLeft > maxSpace)
			{
				maxSpace = bounds[1] - bounds[0] + leftDist - actLeft;
			}
			
			// set the new coordinates assuming bounds[0] = 0; and minDistBtSub = 0;
			rootsIter = root.GetChildren();
			if (rootsIter.HasNext())
			{
				prevRight = rootsIter.Next().GetCenter(dirTowardsSiblings);
			}
			while (rootsIter.HasNext())
			{
				TNode tmp = rootsIter.Next();
				actLeft = tmp.GetCenter(dirTowardsSiblings);
				shiftDist = prevRight + maxSpace - actLeft;
				if (dirTowardsSiblings == 0)
				{
					ShiftBy(tmp, shiftDist, 0.0f);
				}
				else
				{
					ShiftBy(tmp, 0.0f, shiftDist);
				}
				prevRight = tmp.GetCenter(dirTowardsSiblings);
			}
			bounds[1] += shiftDist;
			if (bounds[1] < (prevRight + maxSpace - (leftDist - bounds[0])))
			{
				bounds[1] = prevRight + maxSpace - (leftDist - bounds[0]);
			}
		}

		internal InternalRect CalcBoundingBox()
		{
			// Union of the boxes in all used slots, including the invisible root when present; the
			// result is null when there are no nodes. The first box object becomes the result, so
			// a fresh rectangle is allocated for the next reads.
			InternalRect localBounds = new InternalRect(0.0f, 0.0f, 0.0f, 0.0f);
			InternalRect allBounds = null;
			bool first = false;
			TNode node;
			
			for (int i = 0; i < this._firstFreeNodeSlot; i++)
			{
				node = this._nodes[i];
				localBounds.X = node.GetMinCoord(0);
				localBounds.Y = node.GetMinCoord(1);
				localBounds.Width = node.GetSize(0);
				localBounds.Height = node.GetSize(1);
				
				if (first)
					allBounds.Add(localBounds);
				else
				{
					allBounds = localBounds;
					localBounds = new InternalRect(0.0f, 0.0f, 0.0f, 0.0f);
					first = true;
				}
			}
			return allBounds;
		}
		
		internal void  SetBackToOriginalSizes()
		{
			bool resizableNodes = GetLayout().RespectNodeSizes;
			for (int i = 0; i < this._firstFreeNodeSlot; i++)
			{
				_nodes[i].SetBackToOriginalSize(resizableNodes);
			}
		}
		
		internal void  ShiftBy(float dx, float dy)
		{
			for (int i = 0; i < _firstFreeNodeSlot; i++)
			{
				_nodes[i].ShiftCoord(0, dx);
				_nodes[i].ShiftCoord(1, dy);
			}
		}
		
		internal void  ShiftBy(TNode node, float dx, float dy)
		{
			// Moves node and everything reachable from it through GetChild by the same offset.
			node.ShiftCoord(0, dx);
			node.ShiftCoord(1, dy);
			for (int i = 0; i < node.GetNumberOfChildren(); i++)
			{
				ShiftBy(node.GetChild(i), dx, dy);
			}
		}
		
		internal void  Mirror(int coordinateIndex)
		{
			for (int i = 0; i < _firstFreeNodeSlot; i++)
			{
				_nodes[i].Mirror(coordinateIndex);
			}
		}
		
		internal void  FinalPositionCorrection()
		{
			// Final geometric pass: restore the original sizes, spread the split points for evenly
			// spaced connectors, undo the flow mirroring, then translate the whole layout. Its
			// step has three points: one after the mirroring and two on either placement path.
			if (GetNumberOfNodes() < 1)
				return ;

			_percCompleteController.StartStep((float) _percFinalCorr, 3);
			SetBackToOriginalSizes();

			if (GetConnectorStyle() == ConnectorStyleEvenlySpaced)
			{
				CorrectOrthSplitCoordinates();
			}

			switch (GetFlowDirection())
			{
				
				case FlowRightToLeft: 
					Mirror(0);
					break;
				
				case FlowBottomToTop: 
					Mirror(1);
					break;
				
				default: 
					break;
				
			}
			
			_percCompleteController.AddPoints(1);
			LayoutStepPerformed();
			
			TreeLayout graphlayout = GetLayout();
			Point2D position = graphlayout.Position;
			InternalPoint pos = TranslateUtil.Point2D2InternalPoint(position);
			float xPos = 0.0f, yPos = 0.0f;
			
			if (pos != null)
			{
				xPos = pos.X;
				yPos = pos.Y;
			}
			
			// compute bounding box and shift it to the desired place
			if (graphlayout.RootPosition)
			{
				// With RootPosition, the first real root (slot 1 when slot 0 holds the invisible
				// root) is moved so its real top-left lands on Position. Without a Position it
				// goes to its current model position, so it stays in place. Otherwise the bounding
				// box's top-left moves to Position, or to (0, 0) when no Position is set.
				TNode node = GetNode(0);
				if (node == _invisibleRoot && 
					GetNumberOfNodes() > 1)
					node = GetNode(1);

				IGraphModel gm = GetModel();
				if (pos == null)
				{
					IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(gm.Nodes);
					object nodeObj = null;
					while (nodes.HasMoreElements())
					{
						nodeObj = nodes.NextElement();
						if (node == GetNode(nodeObj))
							break;
					}
					if (nodeObj != null)
					{
						InternalRect bounds1 = GraphModelUtil.BoundingBox(gm, nodeObj);
						xPos = bounds1.X;
						yPos = bounds1.Y;
					}
				}
				_percCompleteController.AddPoints(1);
				LayoutStepPerformed();
				
				ShiftBy(xPos - node.GetRealMinCoord(0), 
					yPos - node.GetRealMinCoord(1));

				_percCompleteController.AddPoints(1);
				LayoutStepPerformed();
			}
			else
			{
				InternalRect bounds = CalcBoundingBox();
				_percCompleteController.AddPoints(1);
				LayoutStepPerformed();
				
				ShiftBy(xPos - bounds.X, yPos - bounds.Y);
				_percCompleteController.AddPoints(1);
				LayoutStepPerformed();
			}
		}
		
		private void  SetChildIndexe()
		{
			// Reuses the node index for child ranks. Every node is reset to -1, then each node's
			// real children are numbered 0, 1, 2 and so on in iteration order, and nodes that are
			// nobody's real child keep -1. After this the index no longer tracks the array slot.
			TNodeIterator iter = GetNodes();
			TNode parent;
			while (iter.HasNext())
			{
				parent = iter.Next();
				parent.SetIndex(- 1);
			}
			iter = GetNodes();
			while (iter.HasNext())
			{
				parent = iter.Next();
				SetChildIndexe(parent);
			}
		}
		
		private void  SetChildIndexe(TNode parent)
		{
			TNodeIterator iter = parent.GetRealChildren();
			TNode child;
			int count = 0;
			while (iter.HasNext())
			{
				child = iter.Next();
				child.SetIndex(count++);
			}
		}
		
		private bool IsClippedConnectorStyle(int linkStyle, TNode parentNode)
		{
			// Radial layouts always clip and tip-over parents never do; otherwise only the clipped
			// connector style combined with straight links clips.
			if (IsRadialLayout())
			{
				return true;
			}
			
			if (parentNode.IsTipOver() || parentNode.IsTipOverBothSides())
			{
				return false;
			}
			
			if ((GetConnectorStyle() == ConnectorStyleClipped) && (linkStyle == LinkStyleStraight))
			{
				return true;
			}
			
			return false;
		}
		
		private void  CorrectOrthSplitCoordinates()
		{
			TNodeIterator iter = GetNodes();
			while (iter.HasNext())
			{
				CorrectOrthSplitCoordinate(iter.Next());
			}
		}
		
		private void  CorrectOrthSplitCoordinate(TNode parent)
		{
			// For evenly spaced connectors, staggers the split coordinates of a parent's real
			// children so that different children get different bend coordinates. Children are
			// counted per side of the parent's center on the siblings axis, and nothing changes
			// when the larger side has fewer than two. On the side at or past the center, the
			// first child moves furthest towards maxDelta: a split of 80, maxDelta 100 and three
			// such children give about 93.3, 86.7 and 80. The other side uses the reverse order.
			if (parent.IsTipOver() || parent.IsTipOverBothSides())
				return ;
			
			int dir = this.GetDirTowardsLeaves();
			int ort = 1 - dir;
			
			float minChildCenter = System.Single.MaxValue;
			float maxChildEnd = System.Single.MinValue;
			int numLeftBound = 0;
			int numRightBound = 0;
			
			TNodeIterator iter = parent.GetRealChildren();
			TNode child;
			while (iter.HasNext())
			{
				child = iter.Next();
				if (child.GetMinCoord(dir) < minChildCenter)
				{
					minChildCenter = child.GetMinCoord(dir);
				}
				if (child.GetMaxCoord(dir) < maxChildEnd)
				{
					maxChildEnd = child.GetMaxCoord(dir);
				}
				if (parent.GetCenter(ort) <= child.GetCenter(ort))
				{
					numLeftBound += 1;
				}
				else
				{
					numRightBound += 1;
				}
			}
			
			int numChildren = System.Math.Max(numLeftBound, numRightBound);
			if (numChildren < 2)
				return ;

			int curLeft;
			int curRight;
			curLeft = numLeftBound - 1;
			curRight = 0;

			
			float maxDelta;
			if (parent.GetCenter(dir) <= minChildCenter)
			{
				maxDelta = minChildCenter;
			}
			else
			{
				maxDelta = maxChildEnd;
			}
			
			iter = parent.GetRealChildren();
			while (iter.HasNext())
			{
				child = iter.Next();
				float splitPos = child.GetOrthSplitCoord(dir);
				if (parent.GetCenter(ort) <= child.GetCenter(ort))
				{
					child.SetOrthSplitCoord(dir, 
						(float) (splitPos + (curLeft--) * (maxDelta - splitPos) / numChildren));
				}
				else
				{
					child.SetOrthSplitCoord(dir, 
						(float) (splitPos + (curRight++) * (maxDelta - splitPos) / numChildren));
				}
			}
		}

		internal PercCompleteController GetPercController()
		{
			return this._percCompleteController;
		}

		internal float GetPercForSpanTree()
		{
			return this._percForSpanTree;
		}


		internal int CalcInitPercParameter()
		{
			// Picks the progress budget by layout mode: the four tip-over modes get the free
			// budget scaled for 8 tries, and the others get the radial, level or free budget. Each
			// budget sums to 100; for free layout, 11 + 44 + 28.5 + 3.5 + 9 + 1.5 + 2.5 = 100.
			int plm = (int) GetLayout().LayoutMode;
			if ((plm == LayoutModeTipRootsAndLeavesOver) || 
				(plm == LayoutModeTipOver) ||
				(plm == LayoutModeTipLeavesOver) ||
				(plm == LayoutModeTipRootsOver))
			{
				return PercParameterForAutoTipOverLayout(8);
			}
			if (IsRadialLayout())
			{
				return PercParameterForRadialLayout();
			}
			if (IsLevelLayout())
			{
				return PercParameterForLevelLayout();
			}
			return PercParameterForFreeLayout();
		}

		private int PercParameterForFreeLayout()
		{
			this._percForAttach = 11;
			this._percForDetachNodes = 44;
			this._percForDetachLinks = 28.5f;
			this._percForSpanTree = 3.5f;
			this._percPrelimCoordToLeaves = 0;
			this._percRelCoord = 9;
			this._percAbsCoord = 1.5f;
			this._percFinalCoordToLeaves = 0;
			this._percRadial = 0;
			this._percFinalCorr = 2.5f;
			return 7;
		}

		internal int PercParameterForAutoTipOverLayout(int numberTries)
		{
			// Scales the free budget so that numberTries - 1 extra rounds of relative and absolute
			// coordinates still fit in 100. For 8 tries the divisor is 100 / (100 + 7 * 10.5) =
			// 100 / 173.5, about 0.576. The returned value is 5 plus 2 per try, which is 21 for 8
			// tries.
			int lastStepSwitch = PercParameterForFreeLayout() - 2;
			float divisor = 100.0f / (100.0f + (numberTries - 1) * (this._percRelCoord + this._percAbsCoord));
			this._percForAttach *= divisor;
			this._percForDetachNodes *= divisor;
			this._percForDetachLinks *= divisor;
			this._percForSpanTree *= divisor;
			this._percPrelimCoordToLeaves *= divisor;
			this._percRelCoord *= divisor;
			this._percAbsCoord *= divisor;
			this._percFinalCoordToLeaves *= divisor;
			this._percRadial *= divisor;
			this._percFinalCorr *= divisor;
			return lastStepSwitch + (numberTries * 2);
		}

		internal void ChangePercParameterForAutoTipOverLayout(int numberTries)
		{
			// recompute the percentages for a given number of tries
			float remaining = 100 - this._percForAttach - this._percForSpanTree;
			PercParameterForFreeLayout();
			float divisor = remaining / (remaining +
				(numberTries - 1) * (this._percRelCoord + this._percAbsCoord));
			this._percForDetachNodes *= divisor;
			this._percForDetachLinks *= divisor;
			this._percForSpanTree *= divisor;
			this._percPrelimCoordToLeaves *= divisor;
			this._percRelCoord *= divisor;
			this._percAbsCoord *= divisor;
			this._percFinalCoordToLeaves *= divisor;
			this._percRadial *= divisor;
			this._percFinalCorr *= divisor;
		}

		private int PercParameterForLevelLayout()
		{
			this._percForAttach = 11;
			this._percForDetachNodes = 43;
			this._percForDetachLinks = 28;
			this._percForSpanTree = 3.5f;
			this._percPrelimCoordToLeaves = 0.8f;
			this._percRelCoord = 9;
			this._percAbsCoord = 1.5f;
			this._percFinalCoordToLeaves = 0.7f;
			this._percRadial = 0;
			this._percFinalCorr = 2.5f;
			return 9;
		}

		private int PercParameterForRadialLayout()
		{
			this._percForAttach = 8;
			this._percForDetachNodes = 39;
			this._percForDetachLinks = 28;
			this._percForSpanTree = 3.5f;
			this._percPrelimCoordToLeaves = 0.8f;
			this._percRelCoord = 4.5f;
			this._percAbsCoord = 0;
			this._percFinalCoordToLeaves = 0.7f;
			this._percRadial = 14;
			this._percFinalCorr = 1.5f;
			return 9;
		}

		internal void CorrectPercentageForTipOver()
		{
			// Starts and immediately completes one-point steps for the relative and absolute
			// coordinate shares.
			this._percCompleteController.StartStep(this._percRelCoord, 1);
			this._percCompleteController.AddPoints(1);
			this._percCompleteController.StartStep(this._percAbsCoord, 1);
			this._percCompleteController.AddPoints(1);
		}

		internal IGraphModel GetModel()
		{
			return this._graphModel;
		}
		
		internal TreeLayout GetLayout()
		{
			return this._graphlayout;
		}

		internal bool IsLevelLayout()
		{
			return this._levelLayout;
		}
		internal void  SetLevelLayout(bool levelLayout)
		{
			this._levelLayout = levelLayout;
		}

		internal bool IsRadialLayout()
		{
			return this._radialLayout;
		}
		internal void  SetRadialLayout(bool radialLayout)
		{
			this._radialLayout = radialLayout;
		}
		
		internal bool AllowAlternating()
		{
			return (this._allowAlternating);
		}
		
		internal void  SetAllowAlternating(bool allow)
		{
			this._allowAlternating = allow;
		}
		
		internal void  SetFlowDirection(int flowDirection)
		{
			this._flowDirection = flowDirection;
		}
		internal int GetFlowDirection()
		{
			return (this._flowDirection);
		}
		
		internal int GetDirTowardsSiblings()
		{
			// Flows 0 and 2 give siblings along axis 1 and leaves along axis 0; flows 1 and 3 give
			// the reverse.
			return ((this._flowDirection + 1) % 2);
		}
		internal int GetDirTowardsLeaves()
		{
			return (this._flowDirection % 2);
		}
		
		internal void  SetLevelJustification(int levelJustification)
		{
			this._levelJustification = levelJustification;
		}
		internal int GetLevelJustification()
		{
			return (this._levelJustification);
		}

		internal void  SetMinDistBetweenNodes(int direction, float dist)
		{
			// Distances of 2 or less are raised to 2. The direction is taken modulo 2, so 2 and 3
			// address the same entries as 0 and 1.
			if (dist <= 2)
				dist = 2;
			this._minDistBetweenNodes[direction % 2] = dist;
		}
		internal float GetMinDistBetweenNodes(int direction)
		{
			return (this._minDistBetweenNodes[direction % 2]);
		}
		internal void  SetMinDistBetweenBranches(int direction, float dist)
		{
			if (dist <= 2)
				dist = 2;
			this._minDistBetweenBranches[direction % 2] = dist;
		}
		internal float GetMinDistBetweenBranches(int direction)
		{
			return (this._minDistBetweenBranches[direction % 2]);
		}
		
		internal void  SetAspectRatio(double aspectRatio)
		{
			// Ratios of zero or less are ignored.
			if (aspectRatio > 0)
			{
				this._aspectRatio = aspectRatio;
			}
		}
		internal double GetAspectRatio()
		{
			return (this._aspectRatio);
		}
		
		internal void  SetOverlapFactor(float factor)
		{
			this._overlapFactor = factor;
		}
		internal float GetOverlapFactor()
		{
			return (this._overlapFactor);
		}
		
		internal void  SetOrthForkFactor(float factor)
		{
			this._orthForkFactor = factor;
		}
		internal float GetOrthForkFactor()
		{
			return (this._orthForkFactor);
		}

		internal int GetMaxDepth()
		{
			return (_maxDepth);
		}
		
		internal void  SetDesiredMinDistTable(float[] table)
		{
			this._desiredMinDist = table;
		}

		internal TNode GetInvisibleRoot()
		{
			return this._invisibleRoot;
		}

		internal void  SetConnectorStyle(int style)
		{
			this._connectorStyle = style;
		}
		internal int GetConnectorStyle()
		{
			return this._connectorStyle;
		}

		/// <summary>
		/// Iterates every used slot, including the invisible root and nodes from CreateDummyNode.
		/// </summary>
		private class AllNodesIterator : TNodeIterator
		{
			virtual public bool HasNext()
			{
				return count < _graph._firstFreeNodeSlot;
			}
			virtual public TNode Next()
			{
				return _graph.GetNode(count++);
			}
			internal int count;
			public AllNodesIterator(TGraph graph)
			{
				_graph = graph;
				this.count = 0;
			}
			private TGraph _graph;
		}
		/// <summary>
		/// Stops at the first node that has a parent, so only roots packed at the front of _nodes
		/// are returned.
		/// </summary>
		private class RootNodesIterator : TNodeIterator
		{
			virtual public bool HasNext()
			{
				return count < _graph._firstFreeNodeSlot && 
					_graph._nodes[count].GetImmediateParent() == null;
			}
			virtual public TNode Next()
			{
				return _graph.GetNode(count++);
			}
			internal int count;
			public RootNodesIterator(TGraph graph)
			{
				_graph = graph;
				this.count = 0;
			}
			private TGraph _graph;
		}

		/// <summary>
		/// These values are compared with TreeLayout options cast to int, so they must match those
		/// options' numeric values.
		/// </summary>
		private const int ConnectorStyleDefault = 0;
		private const int ConnectorStyleClipped = 2;
		private const int ConnectorStyleEvenlySpaced = 3;
		private const int LinkStyleNoReshape = 0;
		private const int LinkStyleStraight = 1;
		private const int LinkStyleOrthogonal = 2;
		private const int LinkStyleMixed = 99;
		private const int AlignmentCenter = 0;
		private const int AlignmentBorderCenter = 5;
		private const int AlignmentFirstChild = 6;
		private const int AlignmentLastChild = 7;
		private const int AlignmentTipOver = 10;
		private const int AlignmentTipOverBothSides = 11;
		private const int AlignmentMixed = 99;
		private const int LevelAlignmentTop = -1;
		private const int LevelAlignmentCenter = 0;
		private const int LevelAlignmentBottom = 1;
		private const int FlowLeftToRight = 0;
		private const int FlowRightToLeft = 2;
		private const int FlowBottomToTop = 3;
		private const int LayoutModeTipOver = 4;
		private const int LayoutModeTipLeavesOver = 5;
		private const int LayoutModeTipRootsOver = 6;
		private const int LayoutModeTipRootsAndLeavesOver = 10;

		private TreeLayout _graphlayout;
		private IGraphModel _graphModel;
		private TNode[] _nodes;
		/// <summary>
		/// Is -1 before CreateNodes; afterwards it is both the count of used slots and the slot
		/// CreateDummyNode fills next.
		/// </summary>
		private int _firstFreeNodeSlot;
		private TNode _invisibleRoot;
		/// <summary>
		/// Per-depth maximum size and level coordinate; these exist only during the level passes.
		/// </summary>
		private float[] _levelSize;
		private float[] _levelCoord;
		/// <summary>
		/// Optional per-depth distances that ShiftSubtreeAway uses in radial mode.
		/// </summary>
		private float[] _desiredMinDist;
		private bool _levelLayout;
		private bool _radialLayout;
		private bool _allowAlternating;
		private int _flowDirection;
		private int _levelJustification;
		private float[] _minDistBetweenNodes;
		private float[] _minDistBetweenBranches;
		private double _aspectRatio;
		private float _overlapFactor;
		private float _orthForkFactor;
		private int _connectorStyle;
		private ILinkConnectionBoxProvider _connBoxInterface;
		private double[] _angleTranslationTable;
		private int _maxDepth;
		/// <summary>
		/// Largest node size along the leaves axis seen by CreateNodes; it spaces the provisional
		/// depths in level mode.
		/// </summary>
		private float _maxNodeSize;
		private TRadial _radialTransAlg;
		private PercCompleteController _percCompleteController;
		/// <summary>
		/// Each phase's percent share of total progress, set by the PercParameterFor methods.
		/// </summary>
		private float _percForAttach;
		private float _percForDetachNodes;
		private float _percForDetachLinks;
		private float _percForSpanTree;
		private float _percPrelimCoordToLeaves;
		private float _percRelCoord;
		private float _percAbsCoord;
		private float _percFinalCoordToLeaves;
		private float _percRadial;
		private float _percFinalCorr;
	}
}
