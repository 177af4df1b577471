/*
 * Holds the per-link state of the short-link layout: the data of the two end nodes, the node sides
 * the link attaches to, its computed LinkShape, its candidate shape types, an optional master
 * link, and a short of bit flags. Update runs from the constructor and can run again on an
 * existing instance. It reads the graph model and the layout settings, keeps the previous sides in
 * incremental mode, and builds an initial shape from fixed points or connection-rectangle centers.
 * RestoreCurrentShape later resolves sides and then points, and SetNodeSides keeps the link
 * registered in each SLNodeSide. PrepareForBundleLayout and ApplyOffset derive a bundled link's
 * geometry from a master link.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{

	/// <summary> Internal use only.
	/// 
	/// </summary>
	internal class LinkData:NodeOrLinkData
	{
		/// <summary>
		/// Negative sentinels stored in _linkIndex, so being fixed is not a flag bit but an index
		/// value: IsFixed is true only while the index equals FIXED_LINK_INDEX, and SetIndex with
		/// any other value clears it.
		/// </summary>
		internal const int INITIAL_INDEX = - 1;
		internal const int FIXED_LINK_INDEX = - 2;
		
		// flags (don't change bit values: bit fields of subclasses may depend on them)
		private const int FROM_POINT_FIXED = 1 << 0;
		private const int TO_POINT_FIXED = 1 << 1;
		private const int FROM_SIDE_FIXED = 1 << 2;
		private const int TO_SIDE_FIXED = 1 << 3;
		private const int SHAPE_TYPE_FIXED = 1 << 4;
		private const int IS_SLAVE = 1 << 5;
		private const int SHAPE_TYPE_UP_TO_DATE = 1 << 6;
		private const int SHAPE_POINTS_UP_TO_DATE = 1 << 7;
		private const int ADDED_IN_FROM_NODE_SIDE = 1 << 8;
		private const int ADDED_IN_TO_NODE_SIDE = 1 << 9;
		private const int OVERLAPPING_NODES = 1 << 10;
		private const int INTERGRAPH_LINK = 1 << 11;
		private const int QUASI_SELF_INTERGRAPH_LINK_ORIGIN = 1 << 12;
		private const int QUASI_SELF_INTERGRAPH_LINK_DESTINATION = 1 << 13;
		/// <summary>
		/// Kept and returned as given by SetIntersectingObjects and GetIntersectingObjects; null
		/// until first set.
		/// </summary>
		private System.Collections.ArrayList _intersectingObjects = null;
		private LinkShape _linkShape;
		/// <summary>
		/// Refreshed from the graph model on every Update; in this class both GetLinkWidth
		/// overloads return it unchanged.
		/// </summary>
		protected internal float _linkWidth;
		private NodeData _fromNodeData;
		private NodeData _toNodeData;
		private SLNodeSide _fromNodeSide;
		private SLNodeSide _toNodeSide;
		/// <summary>
		/// Read in incremental Update to borrow sides when this link has none of its own; reset to
		/// null by the base CleanMasterSlaveInfo.
		/// </summary>
		private LinkData _masterLink = null;
		/// <summary>
		/// Starts at INITIAL_INDEX. Update overwrites it through SetFixed, the SAME_NODE_SIDES
		/// reshape mode raises it to Int32.MaxValue, and PrepareForBundleLayout copies the master's
		/// value.
		/// </summary>
		private int _linkIndex = INITIAL_INDEX;
		/// <summary>
		/// Holds the bits 0 to 13 defined above, all inside 16 bits. Setters OR a bit in and clear
		/// it with AND NOT; the cast back to short is needed because ~ on an int constant yields an
		/// int.
		/// </summary>
		private short _flags;
		/// <summary>
		/// Candidate shape types from the link shape producer; SetShapeTypes makes element 0 the
		/// current type.
		/// </summary>
		private LinkShapeType[] _shapeTypes = null;
		
		private LinkShapeType _currentShapeType = null;
		//  - elements may be null in SLLinkShapeProducer after setLinkShapes
		
		internal LinkData(ShortLinkAlgorithm layout, System.Object link):this(layout, link, (LinkData) null)
		{
		}
		
		/// <summary>
		/// Update calls the virtual CleanMasterSlaveInfo, so a subclass override runs here before
		/// that subclass's own constructor body, and it cannot rely on fields that the constructor
		/// body sets.
		/// </summary>
		protected internal LinkData(ShortLinkAlgorithm layout, System.Object link, LinkData firstSlaveLink):base(link)
		{
			Update(layout, link, firstSlaveLink);
		}
		
		/// <summary> Called by SLLinkRegionCache.</summary>
		internal virtual bool IsMaster()
		{
			return false;
		}

		/// <summary>
		/// The order of steps matters. Stale flags are cleared and the previous sides are kept,
		/// then master and slave info is reset, then the fixed flags are loaded and possibly
		/// strengthened by the incremental reshape mode, and only then are the node data and the
		/// initial shape built.
		/// </summary>
		public void  Update(ShortLinkAlgorithm layout, System.Object link, LinkData firstSlaveLink)
		{
			IGraphModel gm = layout.GetGraphModel();
			
			_linkWidth = gm.GetLinkWidth(nodeOrLink);
			bool incrementalMode = layout.IsIncrementalMode();
			float linkOffset = layout.GetLinkOffset();
			bool fixedLink = layout.IsFixedOrNoReshape(link);
			bool fromPointFixed = layout.IsFromPointFixed(link);
			bool toPointFixed = layout.IsToPointFixed(link);
			
			// the flags in linkShape_ may be used, so we must clean something then. 
			//  - Set to unset the old flags.
			SetOverlapping(false);
			SetQuasiSelfInterGraphLinkOrigin(false);
			SetQuasiSelfInterGraphLinkDestination(false);
			// recompute old sides
			SLNodeSide fromNodeSide, toNodeSide;
			LinkData master;
			if (incrementalMode)
			{
				// In incremental mode the sides from the previous run are the starting point; when
				// either is missing the master's sides are borrowed, and without a master they
				// stay as found.
				fromNodeSide = this.GetFromNodeSide();
				toNodeSide = this.GetToNodeSide();
				if (fromNodeSide == null || toNodeSide == null)
				// may be null if this is a new link, or shortestPath is true
				{
					master = GetMasterLink();
					// Use link side of master
					if (master != null)
					{
						fromNodeSide = master.GetFromNodeSide();
						toNodeSide = master.GetToNodeSide();
					}
				}
				_fromNodeSide = fromNodeSide;
				_toNodeSide = toNodeSide;
			}
			
			// Must come after the master lookup above, because the base version clears
			// _masterLink; firstSlaveLink and linkOffset are ignored by the base version.
			CleanMasterSlaveInfo(linkOffset, firstSlaveLink);
			
			// SetFixed writes a sentinel into _linkIndex, so any index stored by a previous run is
			// discarded here.
			SetFixed(fixedLink);
			SetFromPointFixed(fromPointFixed);
			SetToPointFixed(toPointFixed);
			
			// Side and shape-type fixes start cleared and only the reshape mode below can set them
			// again. The "added in side" markers are cleared so that UpdateNodeSides and
			// SetNodeSides register the link with its sides afresh.
			SetFromSideFixed(false);
			SetToSideFixed(false);
			SetShapeTypeFixed(false);
			
			SetAddedInFromNodeSide(false);
			SetAddedInToNodeSide(false);
			
			ShapePointsModified();
			
			if (incrementalMode)
			{
				UpdateIncrementalLinkReshapeRelatedData(layout);
				
				// When SAME_NODE_SIDES kept the previous shape type and a shape exists, the old
				// shape, node data and sides are reused. Only the side registration and the
				// inter-graph flags are refreshed, and the rest of Update is skipped.
				if (IsShapeTypeFixed() && _linkShape != null)
				{
					UpdateNodeSides(incrementalMode, false);
					UpdateInterGraphLinkInfo(layout);
					return ;
				}
			}
			
			fixedLink = IsFixed();
			fromPointFixed = IsFromPointFixed();
			toPointFixed = IsToPointFixed();
			
			// Dropping the current type makes RestoreCurrentShape compute the allowed shapes again
			// before it routes the link.
			if (!IsShapeTypeFixed())
			{
				_currentShapeType = null;
				ShapeTypeModified();
			}
			
			System.Object fromNode = gm.GetFrom(nodeOrLink);
			System.Object toNode = gm.GetTo(nodeOrLink);
			// Fills in the end-node data that UpdateInterGraphLinkInfo and the shape construction
			// below depend on.
			_fromNodeData = layout.GetOrCreateNodeData(gm, fromNode, false);
			_toNodeData = layout.GetOrCreateNodeData(gm, toNode, false);
			
			InternalRect fromRect = _fromNodeData.GetLinkConnectionRect();
			InternalRect toRect = _toNodeData.GetLinkConnectionRect();
			
			// A fixed end takes the link's actual first point from the graph model; a free end
			// starts at the center of the node's connection rectangle, e.g. a rect at (10,20)
			// sized 40x30 gives (30,35).
			InternalPoint from = fixedLink || fromPointFixed?GraphModelUtil.GetPointAt(gm, nodeOrLink, 0):new InternalPoint(fromRect.X + fromRect.Width * 0.5f, fromRect.Y + fromRect.Height * 0.5f);
			// note that we ask for a connection point, since if the node
			// is a group, its shape does not matter, only its bounding box.
			InternalPoint to = fixedLink || toPointFixed?GraphModelUtil.GetPointAt(gm, nodeOrLink, gm.GetLinkPoints(nodeOrLink).Length - 1):new InternalPoint(toRect.X + toRect.Width * 0.5f, toRect.Y + toRect.Height * 0.5f);
			
			UpdateInterGraphLinkInfo(layout);
			
			if (fixedLink)
			{
				// A fixed link keeps its full geometry; its bounding box comes straight from the
				// graph model instead of from ComputeLinkRegion.
				boundingBox = GraphModelUtil.BoundingBox(gm, nodeOrLink);
				_linkShape = new LinkShape(layout, this, from, to);
			}
			else
			{
				// A free link gets a fresh shape with room for the producer's maximum number of
				// bends but only its two end points set; the bends are filled later by the shape
				// type.
				_linkShape = new LinkShape(layout.GetLinkShapeProducer(link).GetMaxNumberOfBends());
				_linkShape.SetFrom(from);
				_linkShape.SetTo(to);
				UpdateNodeSides(incrementalMode, false);
			}
		}
		
		/// <summary>
		/// Maps the layout's incremental reshape mode to fixed flags. The modes freeze
		/// progressively more: the shape type (with sides), the connection sides, the connection
		/// points, or the whole path. A link that was not laid out before is left free.
		/// </summary>
		private void  UpdateIncrementalLinkReshapeRelatedData(ShortLinkAlgorithm layout)
		{
			
			if (!HasBeenAlreadyLaidOut())
				return ;
			
			// The "unmodified" mode applies only when both end nodes kept the same boxes as in the
			// previous layout; otherwise the "modified" mode is used.
			int linkReshapeMode = HasSameEndNodeBoxesAsPreviously()?layout.GetIncrementalUnmodifiedLinkReshapeMode(nodeOrLink):layout.GetIncrementalModifiedLinkReshapeMode(nodeOrLink);
			
			switch (linkReshapeMode)
			{
				
				case LinkReshapeModes.SAME_NODE_SIDES: 
					// The current shape type can only survive from a previous layout; if it is
					// null nothing is frozen and the link is routed anew.
					if (_currentShapeType != null)
					{
						// should be true for all nodes/links already laid out
						SetIndex(System.Int32.MaxValue); // to keep previous sorting 
						
						SetShapeTypeFixed(true);
					}
					break;
				
				case LinkReshapeModes.SAME_ENDPOINTS: 
					SetFromSideFixed(true);
					SetToSideFixed(true);
					break;
				
				case LinkReshapeModes.SAME_BENDS: 
					SetFromPointFixed(true);
					SetToPointFixed(true);
					break;
				
				case LinkReshapeModes.SAME_PATH: 
					SetFixed(true);
					break;
				
				case LinkReshapeModes.RESHAPE_ALWAYS: 
					break;
				
				default: 
					// Any value outside the five known modes throws instead of falling back to
					// reshaping.
					throw new System.Exception("unexpected incremental link reshape mode: " + linkReshapeMode);
				
			}
		}
		
		/// <summary>
		/// Takes over another LinkData's shape type, node data and side objects by reference, so
		/// both instances point to the same SLNodeSide objects after this call.
		/// </summary>
		protected internal void  CopyIncrementalData(LinkData linkData)
		{
			_currentShapeType = linkData.GetCurrentShapeType();
			
			_fromNodeData = linkData.GetFromNode();
			_toNodeData = linkData.GetToNode();
			_fromNodeSide = linkData.GetNodeSide(true);
			_toNodeSide = linkData.GetNodeSide(false);
			
			if (_fromNodeSide != null)
			{
				_fromNodeSide.Clean();
				// to allow update node sides in this same layout (some side may have changed), in the current layout.
			}
			
			if (_toNodeSide != null)
			{
				_toNodeSide.Clean();
				// to allow update node sides in this same layout (some side may have changed), in the current layout.
			}
		}
		
		/// <summary>
		/// Registers the link with the sides kept from the previous run, and only in incremental
		/// mode. A self link whose two ends share one side is added only once, under the origin
		/// role, which matches how SetNodeSides treats that case.
		/// </summary>
		private void  UpdateNodeSides(bool incrementalMode, bool sameShapeForMultipleLinks)
		{
			
			if (!incrementalMode || (sameShapeForMultipleLinks && IsSlave()))
				return ;
			
			SLNodeSide nodeSide = this.GetFromNodeSide();
			if (nodeSide != null)
			{
				nodeSide.AddLink(this, true);
				SetAddedInFromNodeSide(true);
			}
			if (!IsSameSideSelfLink())
			{
				nodeSide = this.GetToNodeSide();
				if (nodeSide != null)
				{
					nodeSide.AddLink(this, false);
					SetAddedInToNodeSide(true);
				}
			}
		}
		
		/// <summary>
		/// Base behavior drops the slave bit and the master link; both parameters are ignored here.
		/// </summary>
		protected internal virtual void  CleanMasterSlaveInfo(float linkOffset, LinkData firstSlaveLink)
		{
			SetSlave(false);
			_masterLink = null;
		}
		
		private void  UpdateInterGraphLinkInfo(ShortLinkAlgorithm layout)
		{
			// All three inter-graph bits are cleared first, so with no routing model the link ends
			// up marked as an ordinary link.
			SetInterGraphLink(false);
			SetQuasiSelfInterGraphLinkOrigin(false);
			SetQuasiSelfInterGraphLinkDestination(false);
			
			SubgraphData irgmodel = layout.GetInterGraphLinksRoutingModel();
			
			if (irgmodel != null)
			{
				// This link is an inter-graph link if it belongs to the inter-subgraphs 
				// routing model and there is no corresponding link in the original data 
				// graph model
				bool isIntergraphLink = layout.GetOriginalGraphModel().IsInterGraphLink(irgmodel.GetOriginal(this.nodeOrLink));
				
				SetInterGraphLink(isIntergraphLink);
				
				// now we consider the special case of a link from one node to another node in the same 
				// subgraph, but which do not belongs to the subgraph routing model because it has
				// its point at the same node. Such a link looks like a self-link in the layout 
				// graph model. We mark it as a self intergraph link to get a correct routing 
				// for it
				if (isIntergraphLink)
				{
					// At most one of the two quasi-self bits is set: the destination check wins
					// when both would hold. This reads _fromNodeData and _toNodeData, which must
					// already be assigned.
					if (irgmodel.NodeInsideGraph(_fromNodeData.nodeOrLink, _toNodeData.nodeOrLink))
					{
						SetQuasiSelfInterGraphLinkDestination(true);
					}
					else if (irgmodel.NodeInsideGraph(_toNodeData.nodeOrLink, _fromNodeData.nodeOrLink))
					{
						SetQuasiSelfInterGraphLinkOrigin(true);
					}
				}
			}
		}
		
		private bool HasBeenAlreadyLaidOut()
		{
			// True only when a previous run, or CopyIncrementalData, left both sides and both
			// end-node data.
			return _fromNodeSide != null && _toNodeSide != null && _fromNodeData != null && _toNodeData != null;
		}
		
		private bool HasSameEndNodeBoxesAsPreviously()
		{
			return _fromNodeData.HasSameBoxesAsPreviously() && _toNodeData.HasSameBoxesAsPreviously();
		}
		
		internal void  SetNodeSides(SLNodeSide fromNodeSide, SLNodeSide toNodeSide)
		{
			SetNodeSides(fromNodeSide, toNodeSide, false);
		}
		
		/// <summary>
		/// Moves the link between node sides and keeps each side's link list consistent with the
		/// ADDED_IN flags. Both sides must be non-null. A change marks the shape type stale, which
		/// also marks the points stale.
		/// </summary>
		internal void  SetNodeSides(SLNodeSide fromNodeSide, SLNodeSide toNodeSide, bool forceAddition)
		{
			
			if (fromNodeSide == null || toNodeSide == null)
				throw new System.Exception("from/to node side cannot be null");
			
			bool addedInFromNodeSide = IsAddedInFromNodeSide();
			bool addedInToNodeSide = IsAddedInToNodeSide();
			// Nothing to do when both sides are unchanged and the link is already registered in
			// both; forceAddition skips this shortcut.
			if ((System.Object) fromNodeSide == (System.Object) _fromNodeSide && (System.Object) toNodeSide == (System.Object) _toNodeSide && !forceAddition)
			{
				if (addedInFromNodeSide)
				{
					if (addedInToNodeSide)
					{
						return ;
					}
				}
			}
			// Slave links only record their sides and are never added to or removed from a side's
			// list.
			if (IsSlave())
			{
				_fromNodeSide = fromNodeSide;
				_toNodeSide = toNodeSide;
				return ;
			}
			
			
			bool sideModified = false;
			bool oldToNodeSideWasEqualOldFromNodeSide = false;
			bool newToNodeSideEqualsNewFromNodeSide = false;
			
			// A self link whose ends share one side is listed there only once, so the old to side
			// must not be removed from again and the new to side must not be added to again.
			if (IsSelfLink())
			{
				if ((System.Object) _fromNodeSide == (System.Object) _toNodeSide)
				{
					oldToNodeSideWasEqualOldFromNodeSide = true;
				}
				if ((System.Object) fromNodeSide == (System.Object) toNodeSide)
				{
					newToNodeSideEqualsNewFromNodeSide = true;
				}
			}
			
			if ((System.Object) _fromNodeSide != (System.Object) fromNodeSide || (!addedInFromNodeSide))
			{
				if (_fromNodeSide != null)
				{
					_fromNodeSide.RemoveLink(this, true);
				}
				_fromNodeSide = fromNodeSide;
				_fromNodeSide.AddLink(this, true);
				SetAddedInFromNodeSide(true);
				sideModified = true;
			}
			
			if ((System.Object) _toNodeSide != (System.Object) toNodeSide || (!addedInToNodeSide))
			{
				// Skipped when the old sides were the same object: the link was listed only under
				// the from role, and that entry was already removed above.
				if ((_toNodeSide != null) && (!oldToNodeSideWasEqualOldFromNodeSide))
				{
					_toNodeSide.RemoveLink(this, false);
				}
				_toNodeSide = toNodeSide;
				if (!newToNodeSideEqualsNewFromNodeSide)
				{
					_toNodeSide.AddLink(this, false);
				}
				SetAddedInToNodeSide(true);
				sideModified = true;
			}
			
			// Any side change moves the route, so the cached bounding box and the shape type (and
			// through it the points) are invalidated.
			if (sideModified)
			{
				if (_linkShape != null)
				{
					_linkShape.InvalidateBBox();
				}
				SetShapeTypeUpToDate(false);
			}
		}
		
		internal SLNodeSide GetFromNodeSide()
		{
			return _fromNodeSide;
		}
		
		internal SLNodeSide GetToNodeSide()
		{
			return _toNodeSide;
		}
		
		
		private void  ComputeAllowedShapes(ShortLinkAlgorithm layout, LinkShapeProducer shapeProducer)
		{
			// A null result from the producer is rejected; the returned array is kept and its
			// first element becomes the current shape type.
			LinkShapeType[] shapes = shapeProducer.GetAllowedLinkShapes(layout, this);
			
			if (shapes == null)
				throw new System.Exception("null allowed link shapes");
			
			SetShapeTypes(shapes);
		}
		
		/// <summary>
		/// Computes the area where the link may be routed, written into boundingBox in place. It is
		/// the union of both connection rectangles, widened to include any fixed connection point
		/// and then grown on every side by a margin.
		/// </summary>
		internal void  ComputeLinkRegion(float minFinalSegmentLength, float linkOffset, int linkBundlesMode)
		{
			if (boundingBox == null)
				boundingBox = new InternalRect(0f, 0f, 0f, 0f);
			
			InternalRect fromRect = GetFromNode().GetLinkConnectionRect();
			InternalRect toRect = GetToNode().GetLinkConnectionRect();
			InternalRect linkRegion = boundingBox;
			
			// Example: from rect (0,0,10,10) and to rect (20,5,10,10) give min (0,0) and max
			// (30,15); with a margin of 5 the region becomes (-5,-5,40,25).
			float minX = (fromRect.X <= toRect.X)?fromRect.X:toRect.X;
			float minY = (fromRect.Y <= toRect.Y)?fromRect.Y:toRect.Y;
			
			float maxX = (fromRect.X + fromRect.Width >= toRect.X + toRect.Width)?(fromRect.X + fromRect.Width):(toRect.X + toRect.Width);
			float maxY = (fromRect.Y + fromRect.Height >= toRect.Y + toRect.Height)?(fromRect.Y + fromRect.Height):(toRect.Y + toRect.Height);
			
			InternalPoint connectionPoint;
			// in case the from connection point is fixed, update (min,max) to regard it and its size.
			if (IsFromPointFixed())
			{
				connectionPoint = GetConnectionPoint(true);
				// Since minX never exceeds maxX, a point can only fall outside on one side per
				// axis, so the else-if loses nothing.
				if (connectionPoint.X < minX)
					minX = connectionPoint.X;
				else if (connectionPoint.X > maxX)
					maxX = connectionPoint.X;
				
				if (connectionPoint.Y < minY)
					minY = connectionPoint.Y;
				else if (connectionPoint.Y > maxY)
					maxY = connectionPoint.Y;
			}
			
			// in case the to connection point is fixed, update (min,max) to regard it and its size.
			if (IsToPointFixed())
			{
				connectionPoint = GetConnectionPoint(false);
				if (connectionPoint.X < minX)
					minX = connectionPoint.X;
				else if (connectionPoint.X > maxX)
					maxX = connectionPoint.X;
				
				if (connectionPoint.Y < minY)
					minY = connectionPoint.Y;
				else if (connectionPoint.Y > maxY)
					maxY = connectionPoint.Y;
			}
			
			NodeData fromNodeData = GetFromNode();
			NodeData toNodeData = GetToNode();
			float totalFinalSegmentLength = minFinalSegmentLength;
			// When bundling, the margin also covers the wider of the two bundles: total incident
			// width plus one offset between each pair of links. E.g. width 4, degree 3, offset 2
			// gives 4 + 2*2 = 8.
			if (linkBundlesMode != LinkBundlingModes.MODE_UNBUNDLED)
			{
				float bundleFromWidth = fromNodeData.GetTotalIncidentLinkWidth() + (fromNodeData.GetDegree() - 1) * linkOffset;
				float bundleToWidth = toNodeData.GetTotalIncidentLinkWidth() + (toNodeData.GetDegree() - 1) * linkOffset;
				totalFinalSegmentLength += bundleFromWidth >= bundleToWidth?bundleFromWidth:bundleToWidth;
			}
			
			if (totalFinalSegmentLength != 0)
			{
				minX -= totalFinalSegmentLength;
				minY -= totalFinalSegmentLength;
				maxX += totalFinalSegmentLength;
				maxY += totalFinalSegmentLength;
			}
			
			// linkRegion is the same object as boundingBox, so this reshapes the link's bounding
			// box itself.
			linkRegion.Reshape(minX, minY, maxX - minX, maxY - minY);
		}
		
		internal override bool IsNode()
		{
			return false;
		}
		
		internal override bool IsLink()
		{
			return true;
		}
		
		internal virtual float GetLinkWidth()
		{
			return _linkWidth;
		}
		
		internal virtual float GetLinkWidth(float linkOffset)
		{
			return _linkWidth;
		}
		
		internal LinkShape GetLinkShape()
		{
			return _linkShape;
		}
		
		internal NodeData GetFromNode()
		{
			return _fromNodeData;
		}
		
		internal NodeData GetToNode()
		{
			return _toNodeData;
		}
		
		internal void  SetOverlapping(bool overlapping)
		{
			if (overlapping)
				_flags |= OVERLAPPING_NODES;
			else
				_flags = (short) (_flags & ~ OVERLAPPING_NODES);
		}
		
		internal bool IsOverlapping()
		{
			return (_flags & OVERLAPPING_NODES) != 0;
		}

        private void SetInterGraphLink(bool s)
		{
			if (s)
				_flags |= INTERGRAPH_LINK;
			else
				_flags = (short) (_flags & ~ INTERGRAPH_LINK);
		}

        internal bool IsInterGraphLink()
		{
			return (_flags & INTERGRAPH_LINK) != 0;
		}
		
		private void  SetQuasiSelfInterGraphLinkOrigin(bool s)
		{
			if (s)
				_flags |= QUASI_SELF_INTERGRAPH_LINK_ORIGIN;
			else
				_flags = (short) (_flags & ~ QUASI_SELF_INTERGRAPH_LINK_ORIGIN);
		}

        internal bool IsQuasiSelfInterGraphLinkOrigin()
		{
			return (_flags & QUASI_SELF_INTERGRAPH_LINK_ORIGIN) != 0;
		}
		
		private void  SetQuasiSelfInterGraphLinkDestination(bool s)
		{
			if (s)
				_flags |= QUASI_SELF_INTERGRAPH_LINK_DESTINATION;
			else
				_flags = (short) (_flags & ~ QUASI_SELF_INTERGRAPH_LINK_DESTINATION);
		}

        internal bool IsQuasiSelfInterGraphLinkDestination()
		{
			return (_flags & QUASI_SELF_INTERGRAPH_LINK_DESTINATION) != 0;
		}
		
		private void  SetFromPointFixed(bool f)
		{
			if (f)
				_flags |= FROM_POINT_FIXED;
			else
				_flags = (short) (_flags & ~ FROM_POINT_FIXED);
		}
		
		
		internal bool IsFromPointFixed()
		{
			return (_flags & FROM_POINT_FIXED) != 0;
		}
		
		private void  SetToPointFixed(bool f)
		{
			if (f)
				_flags |= TO_POINT_FIXED;
			else
				_flags = (short) (_flags & ~ TO_POINT_FIXED);
		}
		
		
		internal bool IsToPointFixed()
		{
			return (_flags & TO_POINT_FIXED) != 0;
		}
		
		/// <summary>
		/// True if any part of the link's geometry is pinned: the whole path, or either connection
		/// point.
		/// </summary>
		internal bool HasFixedConnectionPoint()
		{
			return IsFixed() || IsFromPointFixed() || IsToPointFixed();
		}
		
		private void  SetShapeTypeFixed(bool f)
		{
			if (f)
				_flags |= SHAPE_TYPE_FIXED;
			else
				_flags = (short) (_flags & ~ SHAPE_TYPE_FIXED);
		}

        internal bool IsShapeTypeFixed()
		{
			return (_flags & SHAPE_TYPE_FIXED) != 0;
		}
		
		private void  SetFromSideFixed(bool f)
		{
			if (f)
				_flags |= FROM_SIDE_FIXED;
			else
				_flags = (short) (_flags & ~ FROM_SIDE_FIXED);
		}
		
		internal bool IsFromSideFixed()
		{
			return (_flags & FROM_SIDE_FIXED) != 0;
		}
		
		private void  SetToSideFixed(bool f)
		{
			if (f)
				_flags |= TO_SIDE_FIXED;
			else
				_flags = (short) (_flags & ~ TO_SIDE_FIXED);
		}
		
		internal bool IsToSideFixed()
		{
			return (_flags & TO_SIDE_FIXED) != 0;
		}
		
		private void  SetAddedInFromNodeSide(bool added)
		{
			if (added)
				_flags |= ADDED_IN_FROM_NODE_SIDE;
			else
				_flags = (short) (_flags & ~ ADDED_IN_FROM_NODE_SIDE);
		}
		
		private bool IsAddedInFromNodeSide()
		{
			return (_flags & ADDED_IN_FROM_NODE_SIDE) != 0;
		}
		
		private void  SetAddedInToNodeSide(bool added)
		{
			if (added)
				_flags |= ADDED_IN_TO_NODE_SIDE;
			else
				_flags = (short) (_flags & ~ ADDED_IN_TO_NODE_SIDE);
		}
		
		private bool IsAddedInToNodeSide()
		{
			return (_flags & ADDED_IN_TO_NODE_SIDE) != 0;
		}
		
		protected internal void  SetSlave(bool slave)
		{
			if (slave)
				_flags |= IS_SLAVE;
			else
				_flags = (short) (_flags & ~ IS_SLAVE);
		}
		
		internal bool IsSlave()
		{
			return (_flags & IS_SLAVE) != 0;
		}
		
		private void  SetFixed(bool f)
		{
			_linkIndex = f?FIXED_LINK_INDEX:INITIAL_INDEX;
		}
		
		internal bool IsFixed()
		{
			return _linkIndex == FIXED_LINK_INDEX;
		}
		
		/// <summary>
		/// Without a shape or a current shape type the link is reported as not orthogonal.
		/// </summary>
		internal bool IsOrthogonal()
		{
			if (_linkShape == null || _currentShapeType == null)
				return false;	 // Validity checking, very specific case
			return _currentShapeType.IsOrthogonal();
		}
		
		internal void  SetIndex(int index)
		{
			_linkIndex = index;
		}
		
		internal int GetIndex()
		{
			return _linkIndex;
		}
		
		private void  SetShapeTypes(LinkShapeType[] shapeTypes)
		{
			this._shapeTypes = shapeTypes;
			// Precondition: a non-null array must have at least one element, since element 0
			// becomes the current type.
			if (shapeTypes != null)
				SetCurrentShapeType(shapeTypes[0]);
			SetShapeTypeUpToDate(false);
		}
		
		private LinkShapeType[] GetShapeTypes()
		{
			return _shapeTypes;
		}
		
		internal LinkShapeType GetShapeType(int index)
		{
			// Requires SetShapeTypes to have run; an index past the end is rejected with an
			// ArgumentException.
			if (_shapeTypes == null)
				throw new System.Exception("setShapeTypes must be called before");
			if (index >= _shapeTypes.Length)
				throw new System.ArgumentException("index " + index + " >= number of shape types = " + _shapeTypes.Length);
			
			return _shapeTypes[index];
		}
		
		internal int GetShapeTypesCount()
		{
			return _shapeTypes != null?_shapeTypes.Length:0;
		}

        internal void SetCurrentShapeType(LinkShapeType shapeType)
		{
			// Compared by reference; setting the same object again keeps the cached box and
			// up-to-date flags.
			if (_currentShapeType != shapeType)
			{
				_currentShapeType = shapeType;
				if (_linkShape != null)
				{
					_linkShape.InvalidateBBox();
				}
				SetShapeTypeUpToDate(false);
			}
		}
		
		internal LinkShapeType GetCurrentShapeType()
		{
			return _currentShapeType;
		}
		
		/// <summary>
		/// Turns this link into a copy of the master's route. It is treated as reversed when the
		/// master starts at a different node, in which case the points, the shape type and the two
		/// sides are all taken from the opposite end. The shape-type array is shared with the
		/// master, not copied.
		/// </summary>
		internal void  PrepareForBundleLayout(LinkData masterLinkData, bool copyPointLocations)
		{
			bool reversed = !(masterLinkData.GetFromNode() == _fromNodeData);
			
			if (_linkShape == null)
				_linkShape = new LinkShape(masterLinkData.GetLinkShape(), reversed, copyPointLocations);
			else
				_linkShape.CopyFrom(masterLinkData.GetLinkShape(), reversed, copyPointLocations);

            _linkIndex = masterLinkData.GetIndex();
			
			_currentShapeType = masterLinkData.GetCurrentShapeType();
			_shapeTypes = masterLinkData.GetShapeTypes();
			if (reversed)
			{
				_currentShapeType = _currentShapeType.GetReversedShapeType();
			}
			
			SLNodeSide fromNodeSide, toNodeSide;
			
			if (reversed)
			{
				fromNodeSide = masterLinkData.GetToNodeSide();
				toNodeSide = masterLinkData.GetFromNodeSide();
			}
			else
			{
				fromNodeSide = masterLinkData.GetFromNodeSide();
				toNodeSide = masterLinkData.GetToNodeSide();
			}
			
			// If this link is a slave, SetNodeSides only records these sides and does not register
			// the link with them.
			SetNodeSides(fromNodeSide, toNodeSide);
			
			SetShapeTypeUpToDate(false);
		}
		
		/// <summary>
		/// Tells on which side, relative to the node side at the chosen end, the segment near that
		/// end runs. With 3 or more points it uses indexes 1 and 2 (or nPoints-2 and nPoints-3);
		/// with exactly 2 points it uses the two end points. The answer is true when the node
		/// side's tangent delta is non-negative.
		/// </summary>
		internal bool IsGoingLeft(bool origin)
		{
			int nPoints = _linkShape.GetNumberOfPoints();
			if (nPoints < 2)
			{
				throw new System.Exception("link with less than 2 points: " + nPoints);
			}
			int currentViewPosition;
			int previousViewPosition;
			if (nPoints >= 3)
			{
				if (origin)
				{
					currentViewPosition = 1;
					previousViewPosition = 2;
				}
				else
				{
					currentViewPosition = nPoints - 2;
					previousViewPosition = nPoints - 3;
				}
			}
			else
			{
				if (origin)
				{
					currentViewPosition = 0;
					previousViewPosition = 1;
				}
				else
				{
					currentViewPosition = nPoints - 1;
					previousViewPosition = nPoints - 2;
				}
			}
			
			InternalPoint p = GetPointAt(origin, currentViewPosition);
			InternalPoint a = GetPointAt(origin, previousViewPosition);
			
			SLNodeSide nodeSide = GetNodeSide(origin);
			return (nodeSide.GetTangentDelta(p, a) >= 0);
		}
		
		/// <summary>
		/// Shifts this link's segments sideways to run parallel to a master: offsetOrig for the
		/// first segment, offsetDest for the last, and offset for the inner segments of orthogonal
		/// shapes. When master bends are given, this link must have exactly nBends + 2 points;
		/// otherwise its own bend count is used.
		/// </summary>
		internal void  ApplyOffset(InternalPoint masterFromPoint, InternalPoint masterToPoint, InternalPoint[] masterBendPoints, int nBends, float offset, float offsetOrig, float offsetDest, bool goingLeftOrigin, bool reversed, bool onlyFirstAndLastSeg)
		{
			
			if (masterBendPoints != null)
			{
				if (_linkShape.GetNumberOfPoints() != nBends + 2)
				{
					throw new System.Exception("cannot apply offset if different number of points: " + _linkShape.GetNumberOfPoints() + " and " + (nBends + 2));
				}
				
				if (masterBendPoints.Length < nBends)
				{
					throw new System.Exception("length of masterBendPoints (" + masterBendPoints.Length + ") is smaller than nBends = " + nBends);
				}
			}
			else
			{
				nBends = _linkShape.GetNumberOfPoints() - 2;
			}
			
			bool goingLeft = goingLeftOrigin;
			bool take_link_orig = !reversed;
			
			bool orthogonal = _currentShapeType.IsOrthogonal();
			
			// The first two and last two points counted from the chosen end. E.g. with nBends = 2
			// these are indexes 0, 1, 2 and 3, so point2 is the last bend and point3 the end
			// point.
			InternalPoint point0 = GetPointAt(take_link_orig, 0);
			InternalPoint point1 = GetPointAt(take_link_orig, 1);
			InternalPoint point2 = GetPointAt(take_link_orig, nBends);
			InternalPoint point3 = GetPointAt(take_link_orig, nBends + 1);
			
			InternalPoint masterPoint1 = null, masterPoint2 = null;
			
			// With a master, point0 and the last bend take the master's positions, and the
			// master's first and last bends become the references for the end segments; this needs
			// masterBendPoints to be non-null.
			if (masterFromPoint != null)
			{
				point0.SetLocation(masterFromPoint);
				masterPoint2 = masterBendPoints[nBends - 1];
				point2.SetLocation(masterPoint2);
				masterPoint1 = masterBendPoints[0];
			}
			
			ApplyOrthogonalOffset(point0, point1, masterFromPoint, masterPoint1, offsetOrig, goingLeft);
			
			if (orthogonal && !onlyFirstAndLastSeg)
			{
				if (masterBendPoints != null)
				{
					for (int segment = 1; segment < nBends; segment++)
					{
						ApplyOrthogonalOffset(GetPointAt(take_link_orig, segment), GetPointAt(take_link_orig, segment + 1), masterBendPoints[segment - 1], masterBendPoints[segment], offset, goingLeft);
					}
				}
				else
				{
					for (int segment = 1; segment < nBends; segment++)
					{
						ApplyOrthogonalOffset(GetPointAt(take_link_orig, segment), GetPointAt(take_link_orig, segment + 1), null, null, offset, goingLeft);
					}
				}
			}
			
			ApplyOrthogonalOffset(point2, point3, masterPoint2, masterToPoint, offsetDest, goingLeft);
			
			// Non-orthogonal shapes get no inner-segment shift; instead the bend next to each end
			// is moved along the node side to keep the parallel spacing.
			if (!orthogonal)
			{
				ApplyDirectOffsetCorrection(point0, point1, point2, masterPoint1, GetNodeSide(take_link_orig), offsetOrig);
				ApplyDirectOffsetCorrection(point3, point2, point1, masterPoint2, GetNodeSide(!take_link_orig), offsetDest);
			}
			
			ShapePointsModified();
		}
		
		/// <summary>
		/// Shifts one axis-aligned segment by offset perpendicular to its direction, taken from the
		/// master segment when given, else from the segment itself. A zero-length direction
		/// collapses point2 onto point1. A diagonal segment throws.
		/// </summary>
		private static void  ApplyOrthogonalOffset(InternalPoint point1, InternalPoint point2, InternalPoint masterPoint1, InternalPoint masterPoint2, float offset, bool onLeftSide)
		{
			
			float dX = 0, dY = 0;
			if (masterPoint1 != null)
			{
				dX = masterPoint2.X - masterPoint1.X;
				dY = masterPoint2.Y - masterPoint1.Y;
			}
			else
			{
				dX = point2.X - point1.X;
				dY = point2.Y - point1.Y;
			}
			if (dX == 0)
			{
				if (dY == 0)
				{
					point2.SetLocation(point1);
					return ;
				}
				else
				{
					// The sign puts the copy on the requested side: e.g. onLeftSide with dY = 10
					// keeps +offset and moves both X values right, while dY = -10 flips it to
					// -offset.
					if ((onLeftSide && (dY <= 0)) || ((!onLeftSide) && (dY > 0)))
						offset = - offset;
					
					if (masterPoint1 == null)
					{
						point1.X += offset;
						point2.X += offset;
					}
					else
					{
						// With a master, the coordinates are rebuilt from the master plus the
						// offset instead of being shifted, and point2's other coordinate is copied
						// from the master too.
						point1.X = masterPoint1.X + offset;
						point2.X = masterPoint2.X + offset;
						point2.Y = masterPoint2.Y;
					}
				}
			}
			else
			{
				if (dY == 0)
				{

                    if ((onLeftSide && (dX >= 0)) || ((!onLeftSide) && (dX < 0)))
						offset = - offset;
					
					if (masterPoint1 == null)
					{
						point1.Y += offset;
						point2.Y += offset;
					}
					else
					{
						point1.Y = masterPoint1.Y + offset;
						point2.Y = masterPoint2.Y + offset;
						point2.X = masterPoint2.X;
					}
				}
				else
				{
					throw new System.Exception("ApplyOrthogonalOffset can only be applied to orthogonal shapes");
				}
			}
		}
		
		/// <summary>
		/// Moves point1 along the node side by the tangential share of the offset along point1 to
		/// point2. E.g. dTg 3, dRd 4, norm 5, offset 10 give coeff 2 and offsetTg 6. The sign is
		/// flipped to -6 when point1 lies past the master's first bend tangentially.
		/// </summary>
		private static void  ApplyDirectOffsetCorrection(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint masterPoint1, SLNodeSide nodeSide, float offset)
		{
			if (offset < 0)
				offset = - offset;
			
			float tg1 = nodeSide.GetTangentialCoord(point1);
			float tg2 = nodeSide.GetTangentialCoord(point2);
			
			float dTg = tg2 - tg1;
			float dRd = nodeSide.GetRadialCoord(point2) - nodeSide.GetRadialCoord(point1);
			
			if (dTg == 0 && dRd == 0)
				return ;
			
			float norm = (float) System.Math.Sqrt((double) (dTg * dTg + dRd * dRd));
			// Near-zero lengths are skipped so the division below cannot blow up.
			if (norm < 1E-07)
				return ;
			
			float coeff = offset / norm;
			float offsetTg = coeff * dTg;
			
			float masterTg1 = nodeSide.GetTangentialCoord(masterPoint1);
			
			if (tg1 > masterTg1)
				offsetTg = - offsetTg;
			
			nodeSide.TranslateOutside(point1, offsetTg);
		}
		
		internal void  SetMasterLink(LinkData masterLink)
		{
			_masterLink = masterLink;
		}
		
		internal LinkData GetMasterLink()
		{
			return _masterLink;
		}
		
		/// <summary>
		/// Virtual; a plain link counts as one link.
		/// </summary>
		internal virtual int GetNumberOfIndividualLinks()
		{
			return 1;
		}
		
		internal virtual void  SetOriginLinkOffset(float offset)
		{
		}
		
		internal virtual void  SetDestinationLinkOffset(float offset)
		{
		}
		
		internal SLNodeSide GetNodeSide(bool origin)
		{
			return origin?_fromNodeSide:_toNodeSide;
		}
		
		internal int GetSide(bool origin)
		{
			return GetNodeSide(origin).GetSide();
		}
		
		internal int GetOppositeSide(bool origin)
		{
			return GetNodeSide(!origin).GetSide();
		}
		
		internal NodeData GetConnectionNode(bool origin)
		{
			return origin?_fromNodeData:_toNodeData;
		}
		
		
		/// <summary>
		/// Copies coordinates into existing points, so the array must hold at least as many entries
		/// as the shape has points.
		/// </summary>
		internal void  CopyPointLocations(InternalPoint[] points, bool origin)
		{
			int n = _linkShape.GetNumberOfPoints();
			for (int i = 0; i < n; i++)
			{
				points[i].SetLocation(GetPointAt(origin, i));
			}
		}
		
		/// <summary>
		/// Invariant: points are never up to date while the shape type is stale, so clearing this
		/// bit clears the points bit too.
		/// </summary>
		private void  SetShapeTypeUpToDate(bool uptodate)
		{
			if (uptodate)
				_flags |= SHAPE_TYPE_UP_TO_DATE;
			else
			{
				_flags = (short) (_flags & ~ SHAPE_TYPE_UP_TO_DATE);
				SetShapePointsUpToDate(false);
			}
		}
		
		private bool IsShapeTypeUpToDate()
		{
			return (_flags & SHAPE_TYPE_UP_TO_DATE) != 0;
		}
		
		private void  SetShapePointsUpToDate(bool uptodate)
		{
			if (uptodate)
				_flags |= SHAPE_POINTS_UP_TO_DATE;
			else
				_flags = (short) (_flags & ~ SHAPE_POINTS_UP_TO_DATE);
		}
		
		private bool IsShapePointsUpToDate()
		{
			return (_flags & SHAPE_POINTS_UP_TO_DATE) != 0;
		}
		
		/// <summary>
		/// Marks the points stale and drops the cached box; called whenever points move, e.g. at
		/// the end of ApplyOffset.
		/// </summary>
		internal void  ShapePointsModified()
		{
			SetShapePointsUpToDate(false);
			if (_linkShape != null)
				_linkShape.InvalidateBBox();
		}
		
		internal void  ShapeTypeModified()
		{
			SetShapeTypeUpToDate(false);
		}
		
		/// <summary>
		/// Brings the route up to date lazily. Fixed links are left alone and slaves are rejected.
		/// Missing shape types are computed first; a stale type sets the sides through
		/// SetNodeSides, and stale points are then recomputed by the shape type. Sides must come
		/// first, because a side change clears the points bit, which forces the points to be
		/// recomputed.
		/// </summary>
		public void  RestoreCurrentShape(ShortLinkAlgorithm layout, float minFinalSegment, float linkOffset, bool reversed)
		{
			
			if (IsFixed())
				return ;
			
			if (IsSlave())
				throw new System.Exception("Internal error: shouldn't be called for slave links");
			
			if (_currentShapeType == null)
				ComputeAllowedShapes(layout, layout.GetLinkShapeProducer(nodeOrLink)); // don't need to know if master or not
			
			LinkShapeType shapeType = reversed?_currentShapeType.GetReversedShapeType():_currentShapeType;
			if (!IsShapeTypeUpToDate())
			{
				SetNodeSides(shapeType.GetFromNodeSide(this), shapeType.GetToNodeSide(this));
				SetShapeTypeUpToDate(true);
			}
			if (!IsShapePointsUpToDate())
			{
				shapeType.ComputeIntermediatePoints(layout, this, minFinalSegment, reversed);
				SetShapePointsUpToDate(true);
			}
		}
		
		internal InternalPoint GetPointAt(bool origin, int index)
		{
			return _linkShape.GetPointAt(origin, index);
		}
		
		internal InternalPoint GetConnectionPoint(bool origin)
		{
			return origin?_linkShape.GetFrom():_linkShape.GetTo();
		}
		
		internal bool IsConnectionPointFixed(bool origin)
		{
			return IsFixed() || ((origin)?IsFromPointFixed():IsToPointFixed());
		}
		
		internal bool IsOrigin(NodeData nodeData, SLNodeSide nodeSide)
		{
			// A normal link is told apart by its end node; for a self link both ends share the
			// node, so the side decides.
			if (!IsSelfLink())
				return _fromNodeData == nodeData;
			else
				return _fromNodeSide == nodeSide;
		}
		
		internal bool IsOrigin(SLNodeSide nodeSide)
		{
			if (_fromNodeData == null)
				throw new System.Exception("shouldn't be called before setting _fromNodeSide");
			return _fromNodeSide == nodeSide;
		}
		
		internal System.Collections.ArrayList GetIntersectingObjects()
		{
			return _intersectingObjects;
		}
		
		internal void  SetIntersectingObjects(System.Collections.ArrayList vect)
		{
			_intersectingObjects = vect;
		}
		
		internal override bool IsIntersectingObjectValid(LinkData linkData)
		{
			// Two data objects for the same graph link never count as intersecting. If linkData is
			// this instance and nodeOrLink is non-null, this test returns false before the
			// exception below is reached.
			if (nodeOrLink != null && nodeOrLink == linkData.nodeOrLink)
				return false;
			if (linkData == this)
				throw new System.Exception("Internal error: should not be called  for the same " + linkData);
			return true;
		}
		
		/// <remarks> optimized version of isSelfLink (without calls to private methods and with == instead of equals</remarks>
		internal bool IsSelfLink()
		{
			return _fromNodeData.nodeOrLink == _toNodeData.nodeOrLink;
		}
		
		internal bool IsSameSideSelfLink()
		{
			// True for a self link whose two ends use the very same side object, which
			// SetNodeSides and UpdateNodeSides register only once.
			return _fromNodeData.nodeOrLink == _toNodeData.nodeOrLink && _fromNodeSide == _toNodeSide;
		}
		
		internal SLNodeSide GetSideOfPoint(InternalPoint point, bool origin)
		{
			// The end's quasi-self inter-graph bit is passed on, so the node data can treat such a
			// link like a self link when picking the side.
			if (origin)
				return _fromNodeData.GetSideOfPoint(point, IsQuasiSelfInterGraphLinkOrigin());
			else
				return _toNodeData.GetSideOfPoint(point, IsQuasiSelfInterGraphLinkDestination());
		}
	}
}
