/*
 * Keeps the per-node state the short links layout needs: the bounding box, the link connection
 * rectangle, the connector style, the degree, the incident link width and a cycling self-link
 * index. Update refreshes this state at the start of a pass and cleans any node sides that already
 * exist. Node sides are created lazily in two separate families, ordinary and quasi-self
 * inter-graph. LayoutNodeSides and then RefineNodeSides act on whichever sides exist.
 * GetSideOfPoint maps a point to the nearest side of the connection rectangle and creates that
 * side if needed.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <summary>
	/// Internal node data for the short links layout algorithm.
	/// </summary>
	internal sealed class NodeData : NodeOrLinkData
	{
		internal NodeData(object node) : base(node) { }

		/// <summary>
		/// Copies the new rectangles into the existing rectangle objects, recounts the degree from
		/// the graph model's links of this node, resets the width and self-link index, and cleans
		/// the sides. Sides are cleaned rather than discarded, so side objects from an earlier pass
		/// are reused. When incrementalMode is false, the same-boxes flag keeps whatever value it
		/// had before.
		/// </summary>
		internal void Update(InternalRect boundingBox,
			InternalRect linkConnectionRect,
			int connectorStyle,
			IGraphModel graphModel,
			bool incrementalMode)
		{
			if (incrementalMode)
			{
				// This comparison must run before the SetRect calls below. If it ran after them,
				// it would compare the fields with the values just copied into them and would
				// always be true.
				_sameBoxesAsPreviously =
					this.boundingBox != null &&
					this.boundingBox.Equals(boundingBox) &&
					_linkConnectionRect != null &&
					_linkConnectionRect.Equals(linkConnectionRect)
				;
			}
			this.boundingBox.SetRect(boundingBox);
			_linkConnectionRect.SetRect(linkConnectionRect);
			_connectorStyle = connectorStyle;
			// Starts at zero for each pass. Callers set it again through
			// SetTotalIncidentLinkWidth.
			_totalIncidentLinkWidth = 0;
			_degree = GraphModelUtil.GetLinks(graphModel, nodeOrLink).Count;
			_selfLinkIndex = 0;
			CleanNodeSides();
		}

		internal bool HasSameBoxesAsPreviously()
		{
			return _sameBoxesAsPreviously;
		}

		/// <summary>
		/// Routes to the quasi-self inter-graph family or the ordinary family. Each family has its
		/// own side object for the same geometric side.
		/// </summary>
		internal SLNodeSide GetTopSide(bool forceCreation, bool isQuasiSelfInterGraphLink)
		{
			return isQuasiSelfInterGraphLink
				? GetTopSideQuasiSelfIG(forceCreation)
				: GetTopSide(forceCreation)
			;
		}

		internal SLNodeSide GetBottomSide(bool forceCreation, bool isQuasiSelfInterGraphLink)
		{
			return isQuasiSelfInterGraphLink
				? GetBottomSideQuasiSelfIG(forceCreation)
				: GetBottomSide(forceCreation)
			;
		}

		internal SLNodeSide GetLeftSide(bool forceCreation, bool isQuasiSelfInterGraphLink)
		{
			return isQuasiSelfInterGraphLink
				? GetLeftSideQuasiSelfIG(forceCreation)
				: GetLeftSide(forceCreation)
			;
		}

		internal SLNodeSide GetRightSide(bool forceCreation, bool isQuasiSelfInterGraphLink)
		{
			return isQuasiSelfInterGraphLink
				? GetRightSideQuasiSelfIG(forceCreation)
				: GetRightSide(forceCreation)
			;
		}

		/// <summary>
		/// Lazy creation. When forceCreation is false and the side was never created, the method
		/// returns null, so callers must handle null.
		/// </summary>
		private SLNodeSide GetTopSide(bool forceCreation)
		{
			if (forceCreation && _topSide == null)
				_topSide = new SLNodeSide.TopSide();
			return _topSide;
		}

		private SLNodeSide GetBottomSide(bool forceCreation)
		{
			if (forceCreation && _bottomSide == null)
				_bottomSide = new SLNodeSide.BottomSide();
			return _bottomSide;
		}

		private SLNodeSide GetLeftSide(bool forceCreation)
		{
			if (forceCreation && _leftSide == null)
				_leftSide = new SLNodeSide.LeftSide();
			return _leftSide;
		}

		private SLNodeSide GetRightSide(bool forceCreation)
		{
			if (forceCreation && _rightSide == null)
				_rightSide = new SLNodeSide.RightSide();
			return _rightSide;
		}

		/// <summary>
		/// Quasi-self sides are separate instances built with the flag set to true. This keeps such
		/// links apart from ordinary links that attach to the same side.
		/// </summary>
		private SLNodeSide GetTopSideQuasiSelfIG(bool forceCreation)
		{
			if (forceCreation && _topSideQuasiSelfIG == null)
				_topSideQuasiSelfIG = new SLNodeSide.TopSide(true);
			return _topSideQuasiSelfIG;
		}

		private SLNodeSide GetBottomSideQuasiSelfIG(bool forceCreation)
		{
			if (forceCreation && _bottomSideQuasiSelfIG == null)
				_bottomSideQuasiSelfIG = new SLNodeSide.BottomSide(true);
			return _bottomSideQuasiSelfIG;
		}

		private SLNodeSide GetLeftSideQuasiSelfIG(bool forceCreation)
		{
			if (forceCreation && _leftSideQuasiSelfIG == null)
				_leftSideQuasiSelfIG = new SLNodeSide.LeftSide(true);
			return _leftSideQuasiSelfIG;
		}

		private SLNodeSide GetRightSideQuasiSelfIG(bool forceCreation)
		{
			if (forceCreation && _rightSideQuasiSelfIG == null)
				_rightSideQuasiSelfIG = new SLNodeSide.RightSide(true);
			return _rightSideQuasiSelfIG;
		}

		/// <summary>
		/// Clears the contents of each side that exists and skips the ones never created.
		/// </summary>
		private void CleanNodeSides()
		{
			if (_topSide != null)
				_topSide.Clean();
			if (_bottomSide != null)
				_bottomSide.Clean();
			if (_leftSide != null)
				_leftSide.Clean();
			if (_rightSide != null)
				_rightSide.Clean();
			if (_topSideQuasiSelfIG != null)
				_topSideQuasiSelfIG.Clean();
			if (_bottomSideQuasiSelfIG != null)
				_bottomSideQuasiSelfIG.Clean();
			if (_leftSideQuasiSelfIG != null)
				_leftSideQuasiSelfIG.Clean();
			if (_rightSideQuasiSelfIG != null)
				_rightSideQuasiSelfIG.Clean();
		}

		internal int GetConnectorStyle()
		{
			return _connectorStyle;
		}

		internal override bool IsNode()
		{
			return true;
		}

		internal override bool IsLink()
		{
			return false;
		}

		internal InternalRect GetLinkConnectionRect()
		{
			return _linkConnectionRect;
		}

		internal void SetDegree(int degree)
		{
			_degree = degree;
		}

		internal int GetDegree()
		{
			return _degree;
		}

		internal float GetTotalIncidentLinkWidth()
		{
			return _totalIncidentLinkWidth;
		}

		internal void SetTotalIncidentLinkWidth(float width)
		{
			_totalIncidentLinkWidth = width;
		}

		internal int GetSelfLinkIndex()
		{
			return _selfLinkIndex;
		}

		/// <summary>
		/// Cycles through 0 to maxSelfIndex inclusive. With maxSelfIndex 2, the sequence is 0, 1,
		/// 2, 0. If maxSelfIndex is 0 or less, the index stays at 0.
		/// </summary>
		internal void IncrementSelfLinkIndex(int maxSelfIndex)
		{
			if (_selfLinkIndex >= maxSelfIndex)
				_selfLinkIndex = 0;
			else
				_selfLinkIndex++;
		}

		internal override bool IsIntersectingObjectValid(LinkData linkData)
		{
			// Compares references through object, so no overloaded equality operator is involved.
			// A link that starts or ends at this node is never treated as an intersecting object
			// for it.
			return (object)linkData.GetFromNode() != (object)this && (object)linkData.GetToNode() != (object)this;
		}

		/// <summary>
		/// Lays out each existing side in a fixed order: top, bottom, left and right, then the four
		/// quasi-self sides in the same order. Each side receives this node as its owner. Sides
		/// never created are skipped.
		/// </summary>
		internal void LayoutNodeSides(ShortLinkAlgorithm layout,
			NodeSideLayouter nodeSideLayouter,
			IncidentLinksSorter linkSorter,
			IncidentLinksRefiner linkRefiner,
			ILinkConnectionBoxProvider connectionBoxInterface,
			float linkOffset,
			float minFinalSegmentLength,
			int bundleMode)
		{
			if (_topSide != null)
				_topSide.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_bottomSide != null)
				_bottomSide.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_leftSide != null)
				_leftSide.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_rightSide != null)
				_rightSide.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_topSideQuasiSelfIG != null)
				_topSideQuasiSelfIG.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_bottomSideQuasiSelfIG != null)
				_bottomSideQuasiSelfIG.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_leftSideQuasiSelfIG != null)
				_leftSideQuasiSelfIG.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_rightSideQuasiSelfIG != null)
				_rightSideQuasiSelfIG.Layout(layout, nodeSideLayouter, linkSorter, linkRefiner,
					connectionBoxInterface, this, linkOffset, minFinalSegmentLength, bundleMode);
		}

		/// <summary>
		/// Same order and null skipping as LayoutNodeSides. The refinement step takes no sorter and
		/// no connection box provider.
		/// </summary>
		internal void RefineNodeSides(ShortLinkAlgorithm layout,
			NodeSideLayouter nodeSideLayouter,
			IncidentLinksRefiner linkRefiner,
			float linkOffset,
			float minFinalSegmentLength,
			int bundleMode)
		{
			if (_topSide != null)
				_topSide.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_bottomSide != null)
				_bottomSide.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_leftSide != null)
				_leftSide.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_rightSide != null)
				_rightSide.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_topSideQuasiSelfIG != null)
				_topSideQuasiSelfIG.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_bottomSideQuasiSelfIG != null)
				_bottomSideQuasiSelfIG.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_leftSideQuasiSelfIG != null)
				_leftSideQuasiSelfIG.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
			if (_rightSideQuasiSelfIG != null)
				_rightSideQuasiSelfIG.Refine(layout, nodeSideLayouter, linkRefiner, this, linkOffset, minFinalSegmentLength, bundleMode);
		}

		/// <summary>
		/// Forces creation, so the result is never null. The static overload returns only 0 to 3,
		/// so the default case is not reached through this path.
		/// </summary>
		internal SLNodeSide GetSideOfPoint(InternalPoint point, bool isQuasiSelfInterGraphLink)
		{
			int side = GetSideOfPoint(GetLinkConnectionRect(), point);
			switch (side)
			{
				case 2: // north
					return GetTopSide(true, isQuasiSelfInterGraphLink);
				case 3: // south
					return GetBottomSide(true, isQuasiSelfInterGraphLink);
				case 0: // west
					return GetLeftSide(true, isQuasiSelfInterGraphLink);
				case 1: // east
					return GetRightSide(true, isQuasiSelfInterGraphLink);
				default:
					throw new Exception("unsupported side: " + side);
			}
		}

		// Returns 0 for west, 1 for east, 2 for north, 3 for south.
		internal static int GetSideOfPoint(InternalRect rect, InternalPoint point)
		{
			// Points on or outside the rectangle are handled first. X is tested before y, so a
			// point both left of and above the rectangle counts as west. For example, with rect
			// (0,0,10,10), the point (-1,-1) gives 0.
			if (point.X <= rect.X)
				return 0;
			if (point.X >= rect.X + rect.Width)
				return 1;
			if (point.Y <= rect.Y)
				return 2;
			if (point.Y >= rect.Y + rect.Height)
				return 3;
			// For a point strictly inside, the method computes its distance to each edge and picks
			// the nearest edge. On a tie, west or east wins over north or south. Example: with
			// rect (0,0,10,4) and point (3,1), x1=3, x2=7, y1=1, y2=3; the left and top edges are
			// the closer ones, and since 3 > 1 the result is 2 (north).
			float x1 = point.X - rect.X;
			float x2 = rect.X + rect.Width - point.X;
			float y1 = point.Y - rect.Y;
			float y2 = rect.Y + rect.Height - point.Y;
			if (x1 <= x2)
			{
				// left line is closer than right
				if (y1 <= y2)
				{
					// top line is closer than bottom
					return x1 <= y1 ? 0 : 2;
				}
				else
				{
					// bottom line is closer than top
					return x1 <= y2 ? 0 : 3;
				}
			}
			else
			{
				// right line is closer than left
				if (y1 <= y2)
				{
					// top line is closer than bottom
					return x2 <= y1 ? 1 : 2;
				}
				else
				{
					// bottom line is closer than top
					return x2 <= y2 ? 1 : 3;
				}
			}
		}

		/// <summary>
		/// Created non-null so that the first call to Update can call SetRect on it directly.
		/// </summary>
		private InternalRect _linkConnectionRect = new InternalRect(0, 0, 0, 0);
		private SLNodeSide _topSide;
		private SLNodeSide _bottomSide;
		private SLNodeSide _leftSide;
		private SLNodeSide _rightSide;
		/// <summary>
		/// The quasi-self inter-graph family, created only through the QuasiSelfIG getters.
		/// </summary>
		private SLNodeSide _topSideQuasiSelfIG;
		private SLNodeSide _bottomSideQuasiSelfIG;
		private SLNodeSide _leftSideQuasiSelfIG;
		private SLNodeSide _rightSideQuasiSelfIG;
		private int _connectorStyle;
		private float _totalIncidentLinkWidth;
		private int _degree;
		/// <summary>
		/// Reset to 0 by each Update and advanced only through IncrementSelfLinkIndex.
		/// </summary>
		private int _selfLinkIndex;
		/// <summary>
		/// Written only when Update runs in incremental mode.
		/// </summary>
		private bool _sameBoxesAsPreviously;
	}
}
