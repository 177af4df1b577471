/*
 * Scores how much a short link's current shape overlaps nodes and other links, for the short link
 * layout. Update copies the link-link and link-node penalty weights from the layout and must run
 * before GetLinkCost, or both weights stay zero and every cost is 0. GetLinkCost adds end-segment
 * costs from GetLinkAdjacentNodeCost, one unit per crossed node from GetLinkNodeCost and one per
 * crossed link from GetLinkLinkCost, then weights and scales them. The geometric helpers share
 * three scratch rectangles that each call overwrites.
 */
using System;
using System.Collections;
using InternalRect = ILOG.Diagrammer.GraphLayout.Internal.InternalRect;
using InternalPoint = ILOG.Diagrammer.GraphLayout.Internal.InternalPoint;
using IGraphModel = ILOG.Diagrammer.GraphLayout.IGraphModel;
using LayoutUtil = ILOG.Diagrammer.GraphLayout.Internal.LayoutUtil;
namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <summary>
	/// Computes the crossing costs of links for the short link layout:
	/// - link to node crossings
	/// - link to link crossings
	/// </summary>
	internal sealed class CostComputer
	{
		/// <summary>
		/// Extra cost, far below one crossing, added when a non-orthogonal link's second segment
		/// has a negative radial delta at its node side.
		/// </summary>
		private const float SMALL_PENALTY = 0.01f;

		private float _linkLinkPenalty;
		private float _linkNodePenalty;

		/// <summary>
		/// Scratch rectangles overwritten by each computation; Intersects reshapes _tempRect1, so a
		/// caller must be finished with its value before calling it.
		/// </summary>
		private InternalRect _tempRect1			= new InternalRect(0, 0, 0, 0);
		private InternalRect _tempRect2			= new InternalRect(0, 0, 0, 0);
		private InternalRect _tempRect3			= new InternalRect(0, 0, 0, 0);

		internal CostComputer() 
		{
		}

		internal void Clean() 
		{
		}

		internal void Update(ShortLinkAlgorithm layout) 
		{
			ShortLinkLayout sll = layout.GetShortLinkLayout();
			_linkLinkPenalty = sll.LinkToLinkCrossingPenalty;
			_linkNodePenalty = sll.LinkToNodeCrossingPenalty;
		}

		
		internal float GetLinkCost(IGraphModel graphModel, SubgraphData interGraphLinksRoutingModel, LinkData linkData, bool global) 
		{
			return GetLinkCost(graphModel, interGraphLinksRoutingModel, linkData, false, global);
		}

		/// <summary>
		/// onlyLinkNodeOverlaps drops the link-link terms and the per-link multiplier. With global
		/// set, a link-link crossing is counted only by the link with the smaller index, so summing
		/// over all links counts each pair once.
		/// </summary>
		internal float GetLinkCost(IGraphModel graphModel, SubgraphData interGraphLinksRoutingModel, LinkData linkData, bool onlyLinkNodeOverlaps, bool global) 
		{
			if (linkData == null)
			{
				throw new ArgumentException("link data cannot be null");
			}
			// cost associated with node attachements
			float nodeCost  	= 0;
			float linkCost 		= 0;

			nodeCost +=  GetLinkAdjacentNodeCost(linkData, interGraphLinksRoutingModel, true) 
				+ GetLinkAdjacentNodeCost(linkData, interGraphLinksRoutingModel, false);

			ArrayList obs		= linkData.GetIntersectingObjects();
			// A null list of intersecting objects counts as empty.
			int size 			= (obs == null) ? 0 : (obs.Count);

			if (size > 0)
			{
				int linkDataIndex	= linkData.GetIndex();
				NodeOrLinkData nolData;
				int otherLinkDataIndex;
				for (int k = 0; k < size; k++) 
				{
					nolData = (NodeOrLinkData)obs[k];
					otherLinkDataIndex = 0;

					if (nolData.IsNode()) 
					{
						nodeCost += GetLinkNodeCost(interGraphLinksRoutingModel, linkData, (NodeData)nolData);
					} 
					else if (!onlyLinkNodeOverlaps)
					{
						otherLinkDataIndex = ((LinkData)nolData).GetIndex();
						if (!global || linkDataIndex < otherLinkDataIndex) 
						{
							linkCost += GetLinkLinkCost(linkData, (LinkData)nolData);
						}
					}
				}
			}
			// Example: linkCost 2, nodeCost 1, penalties 1 and 5 give 7; a link made of 3
			// individual links then costs 21.
			float cost	= (float)(linkCost * _linkLinkPenalty + nodeCost * _linkNodePenalty);
			if (cost != 0 && !onlyLinkNodeOverlaps)
			{
				int numLinks = linkData.GetNumberOfIndividualLinks();
				if (numLinks > 1) 
				{
					cost *= numLinks;
				}
			}
			return cost;
		}

		/// <summary>
		/// Cost of the segments next to one end node, chosen by origin. The result is 0 or 1 in the
		/// inter-graph and first-segment cases, at most 2 for orthogonal shapes and at most 1.01
		/// otherwise.
		/// </summary>
		private float GetLinkAdjacentNodeCost(LinkData linkData, SubgraphData interGraphLinksRoutingModel, bool origin) 
		{
			// For InterGraphLinks, we must check whether or not the adjacent node is part of the moved
			// subgraph. If it is, the "node segment" cost must not be taken into account
			NodeData opposite;
			if (interGraphLinksRoutingModel != null) 
			{
				opposite = linkData.GetConnectionNode(origin);
				if (linkData.IsInterGraphLink()) 
				{
					if (interGraphLinksRoutingModel.FromEndsInside(linkData.nodeOrLink, opposite.nodeOrLink) || interGraphLinksRoutingModel.ToEndsInside(linkData.nodeOrLink, opposite.nodeOrLink)) 
					{
						// A quasi-self inter-graph link end that ends inside the routed subgraph
						// is judged only by whether its whole shape box fits inside that end node:
						// 0 if so, otherwise 1. Other ends fall through to the normal checks.
						if (origin
							? linkData.IsQuasiSelfInterGraphLinkOrigin()
							: linkData.IsQuasiSelfInterGraphLinkDestination()) 
						{
							_tempRect1.SetRect(linkData.GetLinkShape().BoundingBox());
							return linkData.GetConnectionNode(origin).boundingBox.Contains(_tempRect1) ? 0 : 1;
						}
					}
				}
			}
			float cost		= 0;
			SLNodeSide side	= linkData.GetNodeSide(origin);
			InternalPoint p0= linkData.GetPointAt(origin, 0);
			InternalPoint p1= linkData.GetPointAt(origin, 1);
			// A negative radial delta for the first segment relative to the attached node side
			// costs one unit and skips the remaining checks.
			if (side.GetRadialDelta(p0, p1) < 0)
			{
				cost++;
			} 
			else
			{
				NodeData origNode	= linkData.GetConnectionNode(origin);
				NodeData destNode	= linkData.GetConnectionNode(!origin);
				// Check whether or not one of the nodes contains the other.
				// In that case, the "overlap" cost must not be taken into account
				if (linkData.IsOverlapping()) 
				{
					// For an overlapping link whose end nodes are nested, one box containing the
					// other, this end costs nothing.
					if (destNode.boundingBox.Contains(origNode.boundingBox) ||
						origNode.boundingBox.Contains(destNode.boundingBox)) 
					{
						return 0;
					}
				}
				InternalPoint p2 = linkData.GetPointAt(origin, 2);
				// Orthogonal shapes: the first segment crossing the opposite node, checked only
				// for overlapping links with a bend, and the third segment crossing this end's
				// node each add one; point 3 is read only with at least two bends.
				if (linkData.GetCurrentShapeType().IsOrthogonal()) 
				{
					int numBends = linkData.GetCurrentShapeType().GetNumberOfBends();
					if (linkData.IsOverlapping() && numBends >= 1 
						&& Intersects(p0,
						p1,
						0,
						destNode.boundingBox,
						false,
						false)) 
					{
						cost++;
					}
					if (numBends >= 2)
					{
						InternalPoint p3 = linkData.GetPointAt(origin, 3);
						if (Intersects(p2,
							p3,
							0,
							origNode.boundingBox,
							false,
							false)) 
						{
							cost++;
						}
					}
				}
				else
				{
					// Other shapes test the second segment against this end's node.
					if (Intersects(p1,
						p2,
						0,
						origNode.boundingBox,
						false,
						false)) 
					{
						cost++;
					}
					if (side.GetRadialDelta(p1, p2) < 0)
					{
						cost += SMALL_PENALTY;
					}
				}
			}
			return cost;
		}

		/// <summary>
		/// Returns 1 if any segment, thickened by half the link width, meets the node box, else 0,
		/// so several crossing segments still count once. Inter-graph link ends inside this node
		/// cost nothing.
		/// </summary>
		private float GetLinkNodeCost(SubgraphData interGraphLinksRoutingModel, LinkData linkData, NodeData nodeData)
		{
			if (linkData == null)
				throw new Exception("no link data on link");
			if (interGraphLinksRoutingModel != null && linkData.IsInterGraphLink()) 
			{
				if (interGraphLinksRoutingModel.FromEndsInside(linkData.nodeOrLink, nodeData.nodeOrLink) 
					|| interGraphLinksRoutingModel.ToEndsInside(linkData.nodeOrLink, nodeData.nodeOrLink)) 
				{
					return 0;
				}
			}
			LinkShape ls = linkData.GetLinkShape();
			if (ls == null)
				throw new Exception("no link shape on " + linkData);
			InternalRect linkNodeRect	= nodeData.boundingBox;
			float halfWidth		= linkData.GetLinkWidth() * 0.5f;
			_tempRect1.SetRect(ls.BoundingBox());
			// Cheap reject on the whole shape's box, widened by half the link width when positive.
			if (halfWidth > 0)
			{
				_tempRect1.Expand(halfWidth);
			}
			if (!IsOverlap(_tempRect1, linkNodeRect)) 
			{
				return 0;
			}

			// Segments run from j to j+1 for j up to the point count minus 2; the first and last
			// flags let Intersects treat the connection ends differently. A shape with fewer than
			// two points has no segments and costs 0.
			for (int len = ls.GetNumberOfPoints()-2, j= 0; j <= len; j++) 
			{
				if (Intersects(
					ls.GetPointAt(j),
					ls.GetPointAt(j + 1),
					halfWidth,
					linkNodeRect,
					j == 0,
					j == len))
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 as soon as one crossing is found, else 0, so a pair of links costs at most 1.
		/// </summary>
		private float GetLinkLinkCost(
			LinkData linkData1,
			LinkData linkData2) 
		{
			LinkShape ls1		= linkData1.GetLinkShape();
			LinkShape ls2		= linkData2.GetLinkShape();
			float halfWidth1	= linkData1.GetLinkWidth() * 0.5f;
			float halfWidth2	= linkData2.GetLinkWidth() * 0.5f;

			_tempRect1.SetRect(ls1.BoundingBox());
			_tempRect2.SetRect(ls2.BoundingBox());
			
			_tempRect1.Expand(halfWidth1);
			_tempRect2.Expand(halfWidth2);

			if (!IsOverlap(_tempRect1, _tempRect2)) 
			{
				return 0;
			}

			int link1Max	= ls1.GetNumberOfPoints() - 2;
			int link2Max	= ls2.GetNumberOfPoints() - 2;

			InternalPoint p0, p1, p2, p3;

			bool bIsOrtho		= linkData1.IsOrthogonal() && linkData2.IsOrthogonal() ? true : false;

			float numcross		= 0;
			for (int lk1 = 0; lk1 <= link1Max && numcross == 0; lk1++) 
			{
				p0 = ls1.GetPointAt(lk1);
				p1 = ls1.GetPointAt(lk1 + 1);
				// Each segment of the first link is boxed and checked against the second link's
				// whole widened box before its segments are scanned.
				ComputeBounds(_tempRect1, p0, p1, lk1 == 0, lk1 == link1Max, halfWidth1);

				if (IsOverlap(_tempRect1, _tempRect2))
				{
					for (int lk2 = 0; lk2 <= link2Max && numcross == 0; lk2++) 
					{
						p2 = ls2.GetPointAt(lk2);
						p3 = ls2.GetPointAt(lk2 + 1);
						// For two orthogonal links, overlapping thickened segment boxes count as a
						// crossing, so overlapping parallel segments count too; otherwise only an
						// intersection of the centre lines counts, ignoring widths.
						if (bIsOrtho) 
						{
							ComputeBounds(_tempRect3, p2, p3, lk2 == 0, lk2 == link2Max, halfWidth2);
							if (IsOverlap(_tempRect1, _tempRect3))
							{
								numcross++;
							}
						} 
						else if (LayoutUtil.Intersects(p0.X, p0.Y, p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y))
						{
							numcross++;
						}
					}
				}
			}
			return numcross;
		}

		/// <summary>
		/// Sets rect to a segment's box thickened by halfLineWidth. Inner segments are padded on
		/// every side. A segment touching a connection point is not padded along its longer axis at
		/// that end: (0,0) to (10,0) with the from end connected and half width 2 gives X 0..12 and
		/// Y -2..2.
		/// </summary>
		private void ComputeBounds(
			InternalRect rect,
			InternalPoint fromPoint,
			InternalPoint toPoint,
			bool isFromPointConnectionPoint,
			bool isToPointConnectionPoint,
			float halfLineWidth) 
		{
			float xDif = toPoint.X - fromPoint.X;
			float yDif = toPoint.Y - fromPoint.Y;

			if (!isFromPointConnectionPoint && !isToPointConnectionPoint) 
			{
				rect.Reshape(fromPoint.X <= toPoint.X ? fromPoint.X : toPoint.X,
					fromPoint.Y <= toPoint.Y ? fromPoint.Y : toPoint.Y,
					xDif >= 0 ? xDif : -xDif,
					yDif >= 0 ? yDif : -yDif);
				
				rect.Expand(halfLineWidth);
			}
			else
			{
				float toX;
				float fromX;
				// True when the segment spans more in x than in y; the y test uses its negation,
				// so exactly one axis counts as the longer, with ties treated as y.
				bool bXDifSmallestabs = ((yDif < 0 ? -yDif : yDif) < (xDif < 0 ? -xDif : xDif));
				if (xDif > 0)
				{
					fromX	= fromPoint.X;
					toX		= toPoint.X;
					if (!bXDifSmallestabs || !isFromPointConnectionPoint) 
					{
						fromX -= halfLineWidth;
					}
					if (!bXDifSmallestabs || !isToPointConnectionPoint) 
					{
						toX += halfLineWidth;
					}
				} 
				else
				{
					fromX	= toPoint.X;
					toX		= fromPoint.X;
					if (!bXDifSmallestabs || !isToPointConnectionPoint) 
					{
						fromX -= halfLineWidth;
					}
					if (!bXDifSmallestabs || !isFromPointConnectionPoint) 
					{
						toX += halfLineWidth;
					}
				}

				float toY;
				float fromY;
				bool bYDifSmallestAbs = !bXDifSmallestabs;
				if (yDif > 0)
				{
					fromY	= fromPoint.Y;
					toY		= toPoint.Y;
					if (!bYDifSmallestAbs || !isFromPointConnectionPoint) 
					{
						fromY -= halfLineWidth;
					}
					if (!bYDifSmallestAbs || !isToPointConnectionPoint) 
					{
						toY += halfLineWidth;
					}
				} 
				else
				{
					fromY	= toPoint.Y;
					toY		= fromPoint.Y;
					if (!bYDifSmallestAbs || !isToPointConnectionPoint) 
					{
						fromY -= halfLineWidth;
					}
					if (!bYDifSmallestAbs || !isFromPointConnectionPoint) 
					{
						toY += halfLineWidth;
					}
				}
				rect.Reshape(fromX, fromY, toX - fromX, toY - fromY);
			}
		}


		/// <summary>
		/// Strict comparisons: boxes that only share an edge do not overlap, while a zero-thickness
		/// box lying strictly inside the other's span does.
		/// </summary>
		private static bool IsOverlap(InternalRect rect1, InternalRect rect2) 
		{
			return
				(rect1.X < rect2.X + rect2.Width)
				&& (rect2.X  < rect1.X + rect1.Width)
				&& (rect1.Y < rect2.Y + rect2.Height)
				&& (rect2.Y < rect1.Y + rect1.Height);
			
		}

		/// <summary>
		/// A diagonal segment is rejected quickly when both ends lie beyond the same side, then
		/// tested against the four edges, ignoring halfWidth; one lying wholly inside rect crosses
		/// no edge and yields false.
		/// </summary>
		private bool Intersects(
			InternalPoint from,
			InternalPoint to,
			float halfWidth,
			InternalRect rect,
			bool firstPoint,
			bool lastPoint) 
		{
			if (from.X != to.X && from.Y != to.Y) 
			{
				// First quick test : all points outside rect seen from each side
				float rectMaxX = rect.X + rect.Width;
				float rectMaxY = rect.Y + rect.Height;
				if ((from.X < rect.X && to.X < rect.X)
					|| (from.X  > rectMaxX && to.X > rectMaxX)
					|| (from.Y < rect.Y && to.Y < rect.Y)
					|| (from.Y > rectMaxY && to.Y > rectMaxY)) 
				{
					return false;
				}
		  
				// The link intersects one of the sides of the rectangle.
				if (LayoutUtil.Intersects(from.X,
					from.Y,
					to.X,
					to.Y,
					rect.X,
					rect.Y,
					rectMaxX,
					rect.Y)) 
				{
				  return true;
				}
				if (LayoutUtil.Intersects(from.X,
					from.Y,
					to.X,
					to.Y,
					rectMaxX,
					rect.Y,
					rectMaxX,
					rectMaxY)) 
				{
				  return true;
				}
				if (LayoutUtil.Intersects(from.X,
					from.Y,
					to.X,
					to.Y,
					rectMaxX,
					rectMaxY,
					rect.X,
					rectMaxY)) 
				{
				  return true;
				}
				if (LayoutUtil.Intersects(from.X,
					from.Y,
					to.X,
					to.Y,
					rect.X,
					rectMaxY,
					rect.X,
					rect.Y)) 
				{
				  return true;
				}
			} 
			else
			{
				// Axis-aligned segment: a zero-length one never intersects; otherwise it becomes a
				// box tested with IsOverlap.
				float deltaX = to.X - from.X; // from - to
				float deltaY = to.Y - from.Y;
				if (deltaX == 0 && deltaY == 0) 
				{ 
					// from == to
					return false;
				}
				if (deltaX < 0) 
				{ // faster than Math.abs
					deltaX = -deltaX;
				}
				
				if (deltaY < 0) 
				{ // faster than Math.abs
					deltaY = -deltaY;
				}
				if (halfWidth > 0) 
				{
					// With positive halfWidth the box is a band 2*halfWidth thick whose extent
					// along the segment depends on firstPoint and lastPoint. For the first segment
					// it runs from the from point to halfWidth past the to point: (0,0) to (0,10)
					// with half width 1 gives X -1..1 and Y 0..11.
					if (firstPoint) 
					{
						if (deltaX == 0) 
						{
							if (from.Y <= to.Y) 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									from.Y,
									2 * halfWidth,
									deltaY + halfWidth);
							} 
							else 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									to.Y - halfWidth,
									2 * halfWidth,
									deltaY + halfWidth);
							}
						} 
						else 
						{
							if (from.X <= to.X) 
							{
								_tempRect1.Reshape(from.X,
									from.Y - halfWidth,
									deltaX + halfWidth,
									2 * halfWidth);
							} 
							else 
							{
								_tempRect1.Reshape(to.X - halfWidth,
									to.Y - halfWidth,
									deltaX + halfWidth,
									2 * halfWidth);
							}
						}
					} 
					else if (lastPoint) 
					{
						if (deltaX == 0) 
						{
							if (from.Y <= to.Y) 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									from.Y + halfWidth,
									2 * halfWidth,
									deltaY - halfWidth);
							} 
							else 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									to.Y,
									2 * halfWidth,
									deltaY - halfWidth);
							}
						} 
						else 
						{
							if (from.X <= to.X) 
							{
								_tempRect1.Reshape(from.X + halfWidth,
									from.Y - halfWidth,
									deltaX - halfWidth,
									2 * halfWidth);
							} 
							else 
							{
								_tempRect1.Reshape(to.X,
									to.Y - halfWidth,
									deltaX - halfWidth,
									2 * halfWidth);
							}
						}
					} 
					else 
					{
						if (deltaX == 0) 
						{
							if (from.Y <= to.Y) 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									from.Y + halfWidth,
									2 * halfWidth,
									deltaY);
							} 
							else 
							{
								_tempRect1.Reshape(from.X - halfWidth,
									to.Y - halfWidth,
									2 * halfWidth,
									deltaY);
							}
						} 
						else 
						{
							if (from.X <= to.X) 
							{
								_tempRect1.Reshape(from.X + halfWidth,
									from.Y - halfWidth,
									deltaX,
									2 * halfWidth);
							} 
							else 
							{
								_tempRect1.Reshape(to.X - halfWidth,
									to.Y - halfWidth,
									deltaX,
									2 * halfWidth);
							}
						}
					}
				} 
				else 
				{
					// With no width the box has zero thickness, so by IsOverlap's strict test a
					// segment lying exactly on an edge of rect does not count.
					_tempRect1.Reshape(from.X <= to.X ? from.X : to.X,
						from.Y <= to.Y ? from.Y : to.Y,
						deltaX,
						deltaY);
				}
				return IsOverlap(_tempRect1, rect);
			}
			return false;
		}
	}
}
