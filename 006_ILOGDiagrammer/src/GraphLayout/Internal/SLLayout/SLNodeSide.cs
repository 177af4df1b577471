/*
 * Handles per-side geometry and link bookkeeping for the short-link layout. An abstract base maps
 * one side of a node box onto a radial axis, which runs across the side, and a tangential axis,
 * which runs along it. Four nested sealed subclasses bind these axes to Y or X for the top,
 * bottom, left and right sides, and a reversed flag flips radial signs and comparisons. Links
 * touching the side go into fixed or non-fixed lists; Layout splits the non-fixed ones by the
 * direction of their first segment and hands all lists to a NodeSideLayouter, while Refine reuses
 * the lists as Layout last filled them. CompareOrthogonalLinks orders two links leaving this side
 * by trial-refining copies of their points in the layout's shared temporary buffers. A cached
 * up-to-date flag lets Layout skip work until AddLink, RemoveLink or Clean marks the side stale.
 */
using System.Collections;
using System;
namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{

    /// <summary>
    /// The abstract members define a side-local frame so the shared algorithms below are written
    /// once for all four sides. Across the subclasses, GetRadialDelta(a, b) &gt; 0 means b lies
    /// further outward than a, and TranslateOutside(p, d) moves p so that GetRadialDelta(old p, new
    /// p) equals d. Along the side, TranslateLeft and GetTangentDelta pair the same way.
    /// </summary>
    internal abstract class SLNodeSide
    {
        /// <summary>
        /// A tiny distance. CompareOrthogonalLinks uses it as the link offset for its trial
        /// refinement, and IntersectsOrthogonalWithParallelStart uses it as the tangential nudge
        /// that moves segments which only touch slightly to one side before testing.
        /// </summary>
        private const float SMALL_DELTA = 0.01f;

        /// <summary>
        /// Holds non-fixed links whose first segment runs toward a smaller tangential coordinate,
        /// plus same-side self-links. FillVectLinksOrigDest rebuilds it on each stale Layout. It is
        /// allocated lazily, so it may still be null when handed to the side layouter.
        /// </summary>
        private ArrayList _vectLinksOrig;
        /// <summary>
        /// Holds the remaining non-fixed links, those whose first segment runs toward a larger
        /// tangential coordinate. Its lifecycle and lazy allocation match _vectLinksOrig.
        /// </summary>
        private ArrayList _vectLinksDest;
        /// <summary>
        /// Holds every link whose end on this side may be moved; it is the source for the orig/dest
        /// split.
        /// </summary>
        private ArrayList _vectNonFixedLinks;
        /// <summary>
        /// Holds links that are fixed as a whole or whose end on this side is fixed; they are
        /// passed to the side layouter without being split.
        /// </summary>
        private ArrayList _vectFixedLinks;

        /// <summary>
        /// Returns the NodeSide constant this subclass stands for; GetOppositeSide returns the one
        /// across the node.
        /// </summary>
        internal abstract int GetSide();

        internal abstract int GetOppositeSide();

        /// <summary>
        /// Moves point to the middle of the edge of rect that lies on this side.
        /// </summary>
        internal abstract void MoveToDefaultConnectionPoint(InternalPoint point, InternalRect rect);

        /// <summary>
        /// Orders two points along the axis chosen by the direction argument. Each subclass negates
        /// its answer when the side is reversed.
        /// </summary>
        internal abstract bool CompareLinksByOppositeDirection(
            int oppositeDirection, InternalPoint refPoint1, InternalPoint refPoint2);

        /// <summary>
        /// Turns a link's going-left flag into this side's sense: top and right return it
        /// unchanged, while bottom and left invert it.
        /// </summary>
        internal abstract bool IsOnLeft(bool goingLeft);

        /// <summary>
        /// Re-expresses a NodeSide value relative to this side; the top side returns its input
        /// unchanged.
        /// </summary>
        internal abstract int GetSidePosition(int side);

        /// <summary>
        /// Together with the next three getters, returns the rect's extent on the radial axis (Y
        /// for top and bottom, X for left and right) and on the tangential axis.
        /// </summary>
        internal abstract float GetMinRadialCoord(InternalRect rect);

        internal abstract float GetMaxRadialCoord(InternalRect rect);

        internal abstract float GetMinTangentialCoord(InternalRect rect);

        internal abstract float GetMaxTangentialCoord(InternalRect rect);

        /// <summary>
        /// Returns the radial coordinate of the rect edge on this side, e.g. rect.Y for the top
        /// side and rect.X + rect.Width for the right side.
        /// </summary>
        internal abstract float GetRadialCoord(InternalRect linkConnectionRect);

        /// <summary>
        /// Returns the signed difference of two radial coordinates. It is oriented so a positive
        /// value means the second coordinate lies further outward from the node than the first, and
        /// the sign flips when the side is reversed.
        /// </summary>
        protected internal abstract float GetRadialDelta(float radCoord1, float radCoord2);

        /// <summary>
        /// Returns the tangential coordinate of point1 minus that of point2, so the result is
        /// positive when point2 lies at a smaller tangential coordinate.
        /// </summary>
        protected internal abstract float GetTangentDelta(
            InternalPoint point1, InternalPoint point2);

        /// <summary>
        /// Moves point by radialDelta in the direction GetRadialDelta counts as positive. Example:
        /// a non-reversed top side, Y = 50 and delta 3 give Y = 47.
        /// </summary>
        protected internal abstract void TranslateOutside(InternalPoint point, float radialDelta);

        /// <summary>
        /// Subtracts tanDelta from the tangential coordinate, so GetTangentDelta(old point, moved
        /// point) equals tanDelta.
        /// </summary>
        protected internal abstract void TranslateLeft(
            InternalPoint point, float tanDelta);

        protected internal abstract void CopyRadialCoord(
            InternalPoint source, InternalPoint dest);

        /// <summary>
        /// These accessors read or write the X or Y field of the point directly, changing the
        /// caller's point in place.
        /// </summary>
        protected internal abstract void SetRadialCoord(
            InternalPoint point, float radCoord);

        protected internal abstract float GetRadialCoord(InternalPoint point);

        protected internal abstract void SetTangentialCoord(
            InternalPoint point, float tanCoord);

        protected internal abstract float GetTangentialCoord(InternalPoint point);

        /// <summary>
        /// When true, GetDirection and GetOppositeDirection swap, radial deltas and outward moves
        /// change sign, and link comparisons are negated; tangential operations are unaffected.
        /// </summary>
        protected internal bool _isReversedDirection;

        /// <summary>
        /// Breaks ties in IsGoingTowardOrigin so that links whose first two points share a
        /// tangential coordinate alternate between the orig and dest lists. Its value carries over
        /// from one layout to the next.
        /// </summary>
        private bool _directionFlag;

        /// <summary>
        /// Every change to the link lists clears it. It is set by Layout after the side layouter
        /// has run, or directly through SetLayoutUpToDate.
        /// </summary>
        private bool _layoutUpToDate;

        /// <summary>
        /// By default the side is not reversed.
        /// </summary>
        internal SLNodeSide() : this(false)
        {
        }

        internal SLNodeSide(bool reversedDirection)
        {
            _isReversedDirection = reversedDirection;
        }

        /// <summary>
        /// Direction in which this side goes, according to the orientation of this side.
        /// </summary>
        /// 
        internal int GetDirection()
        {
            // A reversed side reports the opposite NodeSide value, e.g. a reversed top side
            // returns NodeSide.BOTTOM.
            if (!_isReversedDirection)
            {
                return GetSide();
            }
            else
            {
                return GetOppositeSide();
            }
        }

        /// <summary>
        /// Direction in opposite to the one in which this side goes,
        /// according to the orientation of this side.
        /// </summary>
        /// 
        internal int GetOppositeDirection()
        {
            // Always returns whichever of the side and its opposite GetDirection did not return.
            if (!_isReversedDirection)
            {
                return GetOppositeSide();
            }
            else
            {
                return GetSide();
            }
        }

        /// <summary>
        /// Cleans this node side keeping it empty of links.
        /// </summary>
        /// 
        internal void Clean()
        {
            // The lists are emptied rather than dropped, so later AddLink calls reuse their
            // capacity.
            if (_vectLinksOrig != null)
            {
                _vectLinksOrig.Clear();
            }
            if (_vectLinksDest != null)
            {
                _vectLinksDest.Clear();
            }
            if (_vectFixedLinks != null)
            {
                _vectFixedLinks.Clear();
            }
            if (_vectNonFixedLinks != null)
            {
                _vectNonFixedLinks.Clear();
            }
            // Forces the next Layout to run the side layouter even if no link is added again.
            _layoutUpToDate = false;
        }

        /// <summary>
        /// Marks the side stale or current without touching the lists; passing true makes the next
        /// Layout call do nothing.
        /// </summary>
        internal void SetLayoutUpToDate(bool uptodate)
        {
            _layoutUpToDate = uptodate;
        }

        /// <summary>
        /// Adds a link that connects in this side.
        /// </summary>
        /// 
        internal void AddLink(LinkData linkData, bool origin)
        {
            // A link counts as fixed on this side when it is fixed as a whole or when its end here
            // is fixed: the from point when origin is true, the to point otherwise. Example: with
            // origin false and only the from point fixed, the link goes into the non-fixed list.
            if (linkData.IsFixed() ||
                (origin && linkData.IsFromPointFixed()) ||
                (!origin && linkData.IsToPointFixed()))
            {
                if (_vectFixedLinks == null)
                {
                    // On first allocation, the initial capacity is the degree of the node at this
                    // end of the link.
                    _vectFixedLinks = new ArrayList(
                        origin ? linkData.GetFromNode().GetDegree() : linkData.GetToNode().GetDegree());
                }
                _vectFixedLinks.Add(linkData);
            }
            else
            {
                if (_vectNonFixedLinks == null)
                {
                    _vectNonFixedLinks = new ArrayList(
                        origin ? linkData.GetFromNode().GetDegree() : linkData.GetToNode().GetDegree());
                }
                _vectNonFixedLinks.Add(linkData);
            }
            // Any new link invalidates the cached side layout.
            _layoutUpToDate = false;
        }

        /// <summary>
        /// Removes the specified link.
        /// </summary>
        /// 
        internal bool RemoveLink(LinkData linkData, bool origin)
        {
            bool removed = false;
            // Repeats AddLink's test, so the link is looked for in the list it would join now. If
            // its fixed state changed since it was added, the search happens in the other list.
            if (linkData.IsFixed() ||
                (origin && linkData.IsFromPointFixed()) ||
                (!origin && linkData.IsToPointFixed()))
            {
                if (_vectFixedLinks != null)
                {
                    removed = TranslateUtil.Remove(_vectFixedLinks, linkData);
                }
            }
            else
            {
                if (_vectNonFixedLinks != null)
                {
                    removed = TranslateUtil.Remove(_vectNonFixedLinks, linkData);
                }
            }
            // The side is marked stale even when nothing was removed.
            _layoutUpToDate = false;
            return removed;
        }

        /// <summary>
        /// Picks the list for a non-fixed link from its first two points after the end on this
        /// side. It returns true when the tangential coordinate drops from point 1 to point 2; for
        /// the top side, point1.X = 30 and point2.X = 10 give a delta of 20 and true.
        /// </summary>
        private bool IsGoingTowardOrigin(LinkData linkData, bool origin)
        {
            InternalPoint point1 = linkData.GetPointAt(origin, 1);
            InternalPoint point2 = linkData.GetPointAt(origin, 2);
            float tanDelta = GetTangentDelta(point1, point2);
            if (tanDelta > 0)
            {
                return true;
            }
            if (tanDelta < 0)
            {
                return false;
            }
            //points are equal
            _directionFlag = !_directionFlag;
            // On a tie the flag flips before it is returned, so the first tie returns true, the
            // next false, and so on.
            return _directionFlag;
        }

        /// <summary>
        /// Does work only when the cached layout is stale. It first rebuilds the orig/dest split
        /// from the non-fixed links, then passes the orig, dest and fixed lists, any of which may
        /// be null, to the side layouter together with this side and the spacing settings, and
        /// finally marks the side current.
        /// </summary>
        internal void Layout(
            ShortLinkAlgorithm layout, NodeSideLayouter sideLayouter,
            IncidentLinksSorter linkSorter,
            IncidentLinksRefiner linksRefiner,
            ILinkConnectionBoxProvider connectionBoxInterface,
            NodeData nodeData,
            float linkOffset, float minFinalSegmentLength, int bundleMode)
        {
            if (!_layoutUpToDate)
            {
                // Must run before the layouter call because the layouter receives _vectLinksOrig
                // and _vectLinksDest. The split also depends on each link's current bend points.
                FillVectLinksOrigDest();
                sideLayouter.Layout(
                    layout, linkSorter, linksRefiner, connectionBoxInterface,
                    nodeData, this, _vectLinksOrig, _vectLinksDest, _vectFixedLinks,
                    linkOffset, minFinalSegmentLength, bundleMode);
                // Set after the call, overriding the false that FillVectLinksOrigDest leaves
                // behind.
                _layoutUpToDate = true;
            }
            return;
        }

        internal void Refine(ShortLinkAlgorithm layout, NodeSideLayouter sideLayouter,
            IncidentLinksRefiner linksRefiner, NodeData nodeData, float linkOffset,
            float minFinalSegmentLength, int bundleMode)
        {
            // Has no staleness check and does no rebuild, so refinement uses the lists exactly as
            // Layout last filled them. Layout must have run since the links last changed for these
            // lists to match the side's links.
            sideLayouter.Refine(linksRefiner,
                _vectLinksOrig, _vectLinksDest, _vectFixedLinks, nodeData, this,
                linkOffset, minFinalSegmentLength, bundleMode);
        }

        private void FillVectLinksOrigDest()
        {
            // Rebuilds from scratch by emptying both split lists first. With no non-fixed links
            // the method returns and leaves them empty or null.
            if (_vectLinksOrig != null)
            {
                _vectLinksOrig.Clear();
            }
            if (_vectLinksDest != null)
            {
                _vectLinksDest.Clear();
            }
            if (_vectNonFixedLinks == null)
            {
                return;
            }
            int nLinks = _vectNonFixedLinks.Count;
            for (int i = 0; i < nLinks; ++i)
            {
                FillVectLinksOrigDest((LinkData)_vectNonFixedLinks[i], nLinks);
            }
        }

        private void FillVectLinksOrigDest(LinkData linkData, int nLinks)
        {
            // Same-side self-links always go to the orig list without looking at their direction;
            // other links follow IsGoingTowardOrigin, measured from the end of the link that lies
            // on this side. Each list is created lazily with capacity equal to the number of
            // non-fixed links.
            bool origin = linkData.IsOrigin(this);
            if (linkData.IsSameSideSelfLink() ||
                IsGoingTowardOrigin(linkData, origin))
            {
                if (_vectLinksOrig == null)
                {
                    _vectLinksOrig = new ArrayList(nLinks);
                }
                _vectLinksOrig.Add(linkData);
            }
            else
            {
                if (_vectLinksDest == null)
                {
                    _vectLinksDest = new ArrayList(nLinks);
                }
                _vectLinksDest.Add(linkData);
            }
            _layoutUpToDate = false;
        }

        /// <summary>
        /// Computes the final connection points.
        /// </summary>
        /// 
        internal void ComputeConnectionPoint(
            InternalRect linkConnectionRect, LinkData linkData, bool origin,
            float tangentialDistForConnectionPoint)
        {
            // Moves the link's end point on this side, in place, onto linkConnectionRect:
            // tangentially at the rect's minimum plus the given distance, and radially on this
            // side's edge. Example: for a top side with rect X = 10, Y = 20, W = 40, H = 30 and
            // distance 15, the point becomes (25, 20).
            LinkShape shape = linkData.GetLinkShape();
            InternalPoint point = origin ? shape.GetFrom() : shape.GetTo();
            float tanCoord = GetMinTangentialCoord(linkConnectionRect) + tangentialDistForConnectionPoint;
            float radCoord = GetRadialCoord(linkConnectionRect);
            SetTangentialCoord(point, tanCoord);
            SetRadialCoord(point, radCoord);
            //the following if is just to align the segment of the link after the connection point
            int nPoints = shape.GetNumberOfPoints() - 2;
            // nPoints counts the bends. With at least one bend, the next point takes the same
            // tangential coordinate so the first segment leaves at right angles to the side; in
            // the example the first bend moves to X = 25.
            if (nPoints >= 1)
            {
                InternalPoint nextPoint = shape.GetPointAt(origin, 1);
                SetTangentialCoord(nextPoint, tanCoord);
            }
        }

        /// <summary>
        /// Compares the layout of the specified orthogonal links.
        /// <params>
        /// layout info:
        /// -vector of tmp points.
        /// </params>
        /// </summary>
        /// 
        internal bool CompareOrthogonalLinks(
            ShortLinkAlgorithm layout, LinkData link1, LinkData link2,
            bool origin1, bool origin2)
        {
            // Orders two links that leave this side orthogonally. origin1 and origin2 select each
            // link's end on this side, and indices 1 and 2 are the first two points after that
            // end. Links heading opposite ways along the side are decided at once; otherwise the
            // far ends, the bend counts and a trial refinement on copies of the points decide.
            InternalPoint point11 = link1.GetPointAt(origin1, 1);
            InternalPoint point12 = link1.GetPointAt(origin1, 2);
            InternalPoint point21 = link2.GetPointAt(origin2, 1);
            InternalPoint point22 = link2.GetPointAt(origin2, 2);
            // A zero tangential delta counts as going left, so a link whose first two points share
            // a tangential coordinate groups with the left-going ones.
            bool goingLeft1 = GetTangentDelta(point11, point12) >= 0;
            bool goingLeft2 = GetTangentDelta(point21, point22) >= 0;
            // With mixed directions, the result is true exactly when link1 goes left and link2
            // does not.
            if (goingLeft1 ^ goingLeft2)
            {
                return goingLeft1; //false, then compare 2 with 1
            }
            // Negating origin selects each link's far end, the one not on this side.
            bool dest1 = !origin1;
            bool dest2 = !origin2;
            NodeData node1 = link1.GetConnectionNode(dest1);
            SLNodeSide side1 = link1.GetNodeSide(dest1);
            InternalPoint point1;
            InternalPoint point2;
            // When both links end on the same side of the same far node with equal bend counts,
            // their connection points there decide. The comparison uses this side's table with the
            // far side's direction, and identical points count as true.
            if (link2.GetConnectionNode(dest2) == node1 &&
                (side1 == link2.GetNodeSide(dest2)) &&
                (link1.GetCurrentShapeType().GetNumberOfBends() ==
                link2.GetCurrentShapeType().GetNumberOfBends()))
            {
                point1 = link1.GetConnectionPoint(dest1);
                point2 = link2.GetConnectionPoint(dest2);
                if (point1.Equals(point2))
                {
                    //special case for reporting true.
                    return true;
                }
                return CompareLinksByOppositeDirection(
                    side1.GetDirection(), point1, point2);
            }
            // Past that case each link needs at least one bend; a link with fewer than three
            // points throws.
            int nPoints1 = link1.GetLinkShape().GetNumberOfPoints();
            int nPoints2 = link2.GetLinkShape().GetNumberOfPoints();
            if (nPoints1 < 3 || nPoints2 < 3)
            {
                throw new Exception("cannot refine a link with less than three points");
            }
            // When both links have exactly one bend, their far connection points are compared as
            // above, even if the far ends differ.
            if (nPoints1 == 3 && nPoints2 == 3)
            {
                return CompareLinksByOppositeDirection(
                    side1.GetDirection(),
                    link1.GetConnectionPoint(dest1), link2.GetConnectionPoint(dest2));
            }
            // Handles a one-bend link1 against a link2 with two or more bends. If link2's third
            // point is less outward than its second and link2's first bend is less outward than
            // link1's, per GetRadialDelta, the result is the inverse of goingLeft1.
            if (nPoints1 == 3 && nPoints2 >= 4)
            {
                InternalPoint point3 = link2.GetPointAt(origin2, 3);
                if (GetRadialDelta(point22, point3) < 0 && GetRadialDelta(point11, point21) < 0)
                {
                    //special case for reporting true.
                    return !goingLeft1;
                }
            }
            else if (nPoints1 >= 4 && nPoints2 == 3)
            {
                // Handles the mirror case with the roles swapped; it answers goingLeft1, which
                // equals goingLeft2 at this point.
                InternalPoint point3 = link1.GetPointAt(origin1, 3);
                if (GetRadialDelta(point12, point3) < 0 && GetRadialDelta(point21, point11) < 0)
                {
                    return goingLeft1;
                }
            }
            // Here goingLeft1 equals goingLeft2. The trial-refined link is link1 when both go left
            // and link2 otherwise. Both point lists are copied into the layout's shared temporary
            // arrays, so the trial never moves real link geometry but overwrites those buffers on
            // every call.
            LinkData refineLink;
            LinkData nonRefineLink;
            InternalPoint[] refinePoints = layout.GetTempPoints1();
            InternalPoint[] nonRefinePoints = layout.GetTempPoints2();
            bool refineOrigin;
            bool nonRefineOrigin;
            int nRefinePoints;
            int nNonRefinePoints;
            if (goingLeft1)
            {
                refineLink = link1;
                nonRefineLink = link2;
                refineOrigin = origin1;
                nonRefineOrigin = origin2;
                nRefinePoints = nPoints1;
                nNonRefinePoints = nPoints2;
            }
            else
            {
                refineLink = link2;
                nonRefineLink = link1;
                refineOrigin = origin2;
                nonRefineOrigin = origin1;
                nRefinePoints = nPoints2;
                nNonRefinePoints = nPoints1;
            }
            refineLink.CopyPointLocations(refinePoints, refineOrigin);
            nonRefineLink.CopyPointLocations(nonRefinePoints, nonRefineOrigin);
            float refineWidth = refineLink.GetLinkWidth();
            float nonRefineWidth = nonRefineLink.GetLinkWidth();
            // Array index equals point index counted from this side's end. Points past the end of
            // a short link stay null and are passed on as null.
            InternalPoint tmpPoint31 = null;
            InternalPoint tmpPoint41 = null;
            if (nRefinePoints >= 4)
            {
                tmpPoint31 = refinePoints[3];
                if (nRefinePoints >= 5)
                {
                    tmpPoint41 = refinePoints[4];
                }
            }

            InternalPoint tmpPoint32 = null;
            InternalPoint tmpPoint42 = null;
            InternalPoint tmpPoint52 = null;
            if (nNonRefinePoints >= 4)
            {
                tmpPoint32 = nonRefinePoints[3];
                if (nNonRefinePoints >= 5)
                {
                    tmpPoint42 = nonRefinePoints[4];
                    if (nNonRefinePoints >= 6)
                    {
                        tmpPoint52 = nonRefinePoints[5];
                    }
                }
            }

            // Runs the trial with checkDangerousRefinement set and SMALL_DELTA as the offset. Bend
            // counts are the point counts minus two, the non-refined link's bounding box limits
            // where its moved points may go, and link2's far node side is passed for moving a
            // final point outward.
            bool refineLinkResult = RefineLinksOrthogonalWithPoints(
                layout, refinePoints[1], refinePoints[2], tmpPoint31, tmpPoint41,
                nonRefinePoints[1], nonRefinePoints[2], tmpPoint32, tmpPoint42, tmpPoint52,
                refineWidth, nonRefineWidth, goingLeft1, goingLeft2, refineLink.IsSameSideSelfLink(),
                nRefinePoints - 2, nNonRefinePoints - 2,
                nonRefineLink.boundingBox, link2.GetNodeSide(dest2), SMALL_DELTA, false, true);
            // A true result means the trial stopped at a step it flags, and the comparison then
            // answers false. Otherwise the answer depends on whether the possibly moved copies
            // cross.
            if (refineLinkResult)
            {
                return false; //false does not mean error
            }
            //check intersection with parallel start segments
            return !IntersectsOrthogonalWithParallelStart(
                layout, refinePoints, nonRefinePoints, nRefinePoints, nNonRefinePoints, goingLeft1);
        }

        /// <summary>
        /// Tests every segment of the first list against the segments of the second list whose
        /// index has the opposite parity: segment 0 of points1 meets segments 1, 3, … of points2,
        /// and segment 1 meets 0, 2, …. For orthogonal paths that start in the same orientation,
        /// these are the perpendicular pairs.
        /// </summary>
        private bool IntersectsOrthogonalWithParallelStart(
            ShortLinkAlgorithm layout, InternalPoint[] points1, InternalPoint[] points2,
            int nPoints1, int nPoints2, bool goingLeft1)
        {
            int nSegments1 = nPoints1 - 1;
            int nSegments2 = nPoints2 - 1;
            InternalPoint a, b;
            //a1 and a2 must go first than b1 and b2 in crossing tests:
            InternalPoint lhs_b1 = layout.GetTempPoint1();
            InternalPoint lhs_b2 = layout.GetTempPoint2();
            // Each segment of the second link is copied into the layout's two temporary points and
            // nudged along the side before testing. TranslateLeft subtracts the value, so the
            // shift is +0.01 in the tangential coordinate when goingLeft1 is true and −0.01
            // otherwise; the array points are left unchanged.
            float deltaSL = goingLeft1 ? -SMALL_DELTA : SMALL_DELTA;
            for (int i1 = 0; i1 < nSegments1; ++i1)
            {
                a = points1[i1];
                b = points1[i1 + 1];
                int start2 = (i1 % 2) != 0 ? 0 : 1;
                for (int i2 = start2; i2 < nSegments2; i2 = i2 + 2)
                {
                    lhs_b1.SetLocation(points2[i2]);
                    lhs_b2.SetLocation(points2[i2 + 1]);

                    TranslateLeft(lhs_b1, deltaSL);
                    TranslateLeft(lhs_b2, deltaSL);
                    //now check for intersections:
                    if (LayoutUtil.IntersectsOrthogonal(a.X, a.Y, b.X, b.Y,
                        lhs_b1.X, lhs_b1.Y, lhs_b2.X, lhs_b2.Y))
                    {
                        // Stops at the first crossing; false is returned only after every tested
                        // pair is clear.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This is just so that it can be overridden easily in LeftRightLayouter.
        /// </summary>
        /// 
        protected internal bool RefineLinksOrthogonalWithPoints(
            ShortLinkAlgorithm layout,
            InternalPoint point11, InternalPoint point12, InternalPoint point13, InternalPoint point14,
            InternalPoint point21, InternalPoint point22, InternalPoint point23, InternalPoint point24, InternalPoint point25,
            float linkWidth1, float linkWidth2,
            bool goingLeft1, bool goingLeft2, bool firstLinkIsSameSideSelfLink,
            int nBends1, int nBends2, InternalRect linkRegion2, SLNodeSide oppositeSide, float linkOffset,
            bool sameOpposite, bool checkDangerousRefinement)
        {
            // Moves link2's points in place, away from link1, in up to three stages counted from
            // this side's end: first segments (points 1–2), second (2–3) and third (3–4). Names
            // read link then index, e.g. point23 is link2's third point. With
            // checkDangerousRefinement set, it returns true once a move would need to shift a
            // later point or a moved point leaves linkRegion2; false means every applicable stage
            // finished.
            float halfWidth1 = linkWidth1 * 0.5f;
            float halfWidth2 = linkWidth2 * 0.5f;
            // Required clearance between the two centre lines. Example: widths 2 and 4 with offset
            // 0.01 give 0.01 + 1 + 2 = 3.01.
            float outsideDelta = linkOffset + halfWidth1 + halfWidth2;
            bool overlap;
            // A shared temporary point that holds each candidate position before its coordinates
            // are copied onto link2's points.
            InternalPoint tmpPoint = layout.GetTempPoint1();
            // Stage 1 applies when the first segments overlap along the side.
            overlap = OverlappingTangentially(point11, point12, point21, point22, halfWidth1, halfWidth2);
            if (overlap)
            {
                tmpPoint.SetLocation(point11);
                // tmpPoint now sits outsideDelta further outward than link1's first bend. link2 is
                // pushed only when its first bend is less outward than that, that is, when
                // GetRadialDelta(point21, tmpPoint) > 0.
                TranslateOutside(tmpPoint, outsideDelta);
                if (GetRadialDelta(point21, tmpPoint) > 0)
                {
                    //refining point23 forces its elimination
                    if (point23 == null)
                    {
                        // If link2 has no third point, the check reports the move at once.
                        if (checkDangerousRefinement)
                        {
                            return true;
                        }
                    }
                    // With two bends, point23 is link2's last point. If it already lies further
                    // outward than point21 but less than halfWidth2 beyond tmpPoint, the target is
                    // clamped to halfWidth2 inward of point23, or the move is reported when
                    // checking.
                    if (nBends2 == 2 && GetRadialDelta(point23, point21) < 0 &&
                        GetRadialDelta(tmpPoint, point23) < halfWidth2)
                    {
                        //this second point can be allowed to go outside,
                        //because in the original position it already crossed
                        //the other link.
                        if (checkDangerousRefinement)
                        {
                            return true;
                        }
                        tmpPoint.SetLocation(point23);
                        TranslateOutside(tmpPoint, -halfWidth2);
                    }
                    // Both ends of link2's first segment take the new radial coordinate so the
                    // segment stays parallel to the side.
                    SetRadialCoord(point21, GetRadialCoord(tmpPoint));
                    SetRadialCoord(point22, GetRadialCoord(tmpPoint));
                    // When checking, a first bend outside link2's bounding box counts as a flagged
                    // move.
                    if (checkDangerousRefinement && !linkRegion2.Inside(point21.X, point21.Y))
                    {
                        return true;
                    }
                }
                // Stage 2 needs link2 to have at least three bends, link1 to have a third point,
                // and both links to head the same way along the side.
                if (nBends2 >= 3 && point13 != null && goingLeft1 == goingLeft2)
                {
                    float radDelta13_12 = GetRadialDelta(point12, point13);
                    float radDelta23_22 = GetRadialDelta(point22, point23);
                    // The second segments must run the same radial way, both inward or both
                    // outward with zero excluded, before their radial overlap is tested.
                    if ((radDelta13_12 < 0 && radDelta23_22 < 0) ||
                        (radDelta13_12 > 0 && radDelta23_22 > 0))
                    {
                        overlap = OverlappingRadially(point12, point13, point22, point23, halfWidth1, halfWidth2);
                        if (overlap)
                        {
                            tmpPoint.SetLocation(point12);
                            // tmpPoint is link1's second bend shifted along the side by
                            // outsideDelta, with the sign taken from goingLeft2 and the radial
                            // direction of link1's second segment. For example, goingLeft2 true
                            // with radDelta13_12 ≤ 0 gives +outsideDelta, which lowers the
                            // tangential coordinate.
                            TranslateLeft(tmpPoint,
                                goingLeft2 ?
                                (radDelta13_12 <= 0 ? outsideDelta : -outsideDelta) :
                                (radDelta13_12 >= 0 ? outsideDelta : -outsideDelta));
                            float tanDelta22_tmp = GetTangentDelta(point22, tmpPoint);
                            // ok becomes true when tmpPoint lies beyond point22 in the shift
                            // direction, so moving link2's second segment to it pushes that
                            // segment away from link1 rather than pulling it back.
                            bool ok = false;
                            if (goingLeft2)
                            {
                                if (radDelta13_12 <= 0)
                                {
                                    if (tanDelta22_tmp > 0)
                                    {
                                        ok = true;
                                    }
                                }
                                else if (tanDelta22_tmp < 0)
                                {
                                    ok = true;
                                }
                            }
                            else
                            {
                                if (radDelta13_12 <= 0)
                                {
                                    if (tanDelta22_tmp < 0)
                                    {
                                        ok = true;
                                    }
                                }
                                else if (tanDelta22_tmp > 0)
                                {
                                    ok = true;
                                }
                            }
                            if (ok)
                            {
                                //there is overlap
                                float tanDelta24_23 = GetTangentDelta(point23, point24);
                                float tanDelta24_tmp = GetTangentDelta(tmpPoint, point24);
                                // The move is taken only if tmpPoint stays on the same side of
                                // point24 as point23, so link2's third segment keeps its
                                // direction. With exactly three bends it must also stay at least
                                // halfWidth2 from point24 along the side: tan23 − tan24 = 6,
                                // halfWidth2 = 2 and tmp − tan24 = 1 reject it.
                                if ((tanDelta24_tmp >= 0 && tanDelta24_23 >= 0 &&
                                    (nBends2 != 3 || tanDelta24_tmp >= halfWidth2)) ||
                                    (tanDelta24_tmp <= 0 && tanDelta24_23 < 0 &&
                                    (nBends2 != 3 || -tanDelta24_tmp >= halfWidth2)))
                                {
                                    //there is still space for tmpPoint
                                    float tanCoord = GetTangentialCoord(tmpPoint);
                                    // point22 and point23 share the new tangential coordinate so
                                    // link2's second segment stays at right angles to the side.
                                    SetTangentialCoord(point22, tanCoord);
                                    SetTangentialCoord(point23, tanCoord);
                                    if (checkDangerousRefinement && !linkRegion2.Inside(point22.X, point22.Y))
                                    {
                                        return true;
                                    }
                                }
                            }
                            // Stage 3 runs only after a radial overlap in stage 2 and needs link2
                            // to have four or more bends and link1 to have a fourth point.
                            if (nBends2 >= 4 && point14 != null)
                            {
                                overlap = OverlappingTangentially(point13, point14, point23, point24, halfWidth1, halfWidth2);
                                if (overlap)
                                {
                                    tmpPoint.SetLocation(point13);
                                    float tanDelta34_33 = GetTangentDelta(point13, point14);
                                    // Shifts link1's third point outward or inward by
                                    // outsideDelta. The sign depends only on goingLeft2 and the
                                    // tangential direction of link1's third segment, because both
                                    // radDelta13_12 branches yield the same value: goingLeft2 true
                                    // with tanDelta34_33 ≥ 0, or false with it ≤ 0, gives
                                    // +outsideDelta.
                                    TranslateOutside(tmpPoint, goingLeft2 ?
                                        (radDelta13_12 >= 0 ?
                                        (tanDelta34_33 >= 0 ? outsideDelta : -outsideDelta) :
                                        (tanDelta34_33 >= 0 ? outsideDelta : -outsideDelta)) :
                                        (radDelta13_12 >= 0 ?
                                        (tanDelta34_33 <= 0 ? outsideDelta : -outsideDelta) :
                                        (tanDelta34_33 <= 0 ? outsideDelta : -outsideDelta)));
                                    float radDelta33_tmp = GetRadialDelta(point23, tmpPoint);
                                    // Continues only when tmpPoint lies beyond point23 in the
                                    // shift direction, so link2's third segment would move away
                                    // from link1.
                                    if ((goingLeft2 &&
                                        ((tanDelta34_33 >= 0 && radDelta33_tmp > 0) ||
                                        (tanDelta34_33 <= 0 && radDelta33_tmp < 0))) ||
                                        (!goingLeft2 &&
                                        ((tanDelta34_33 >= 0 && radDelta33_tmp < 0) ||
                                        (tanDelta34_33 <= 0 && radDelta33_tmp > 0))))
                                    {
                                        // With four bends, point25 is link2's last point. If the
                                        // target crosses it radially in this side's frame, or
                                        // brings a segment end that was at least halfWidth2 away
                                        // to within halfWidth2, the target is clamped to
                                        // halfWidth2 beyond point25 using oppositeSide's outward
                                        // direction, or the move is reported when checking.
                                        if (nBends2 == 4)
                                        {
                                            float radDelta43_44 = GetRadialDelta(point24, point25);
                                            float radDelta43_tmp = GetRadialDelta(tmpPoint, point25);
                                            if ((radDelta43_44 < 0 && radDelta43_tmp >= 0) ||
                                                ((radDelta43_44 > 0 && radDelta43_tmp <= 0)
                                                || (Math.Abs(radDelta43_44) >= halfWidth2 &&
                                                Math.Abs(radDelta43_tmp) < halfWidth2)))
                                            {
                                                if (checkDangerousRefinement)
                                                {
                                                    return true;
                                                }
                                                tmpPoint.SetLocation(point25);
                                                oppositeSide.TranslateOutside(tmpPoint, halfWidth2);
                                            }
                                        }
                                        // point23 and point24 take tmpPoint's radial coordinate so
                                        // link2's third segment stays parallel to the side.
                                        float radCoord = GetRadialCoord(tmpPoint);
                                        SetRadialCoord(point23, radCoord);
                                        SetRadialCoord(point24, radCoord);
                                        if (checkDangerousRefinement && !linkRegion2.Inside(point23.X, point23.Y))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no stage applied or every applied move passed its checks.
            return false;
        }

        private bool OverlappingRadially(InternalPoint point1, InternalPoint point2,
            InternalPoint point3, InternalPoint point4, float halfWidth1, float halfWidth2)
        {
            // Projects both segments onto the radial axis and lets LayoutUtil.OverlappingCoords
            // compare the two coordinate ranges together with the half widths.
            return LayoutUtil.OverlappingCoords(
                GetRadialCoord(point1), GetRadialCoord(point2),
                GetRadialCoord(point3), GetRadialCoord(point4),
                halfWidth1, halfWidth2);
        }

        private bool OverlappingTangentially(InternalPoint point1, InternalPoint point2,
            InternalPoint point3, InternalPoint point4, float halfWidth1, float halfWidth2)
        {
            // Applies the same test on the tangential axis; the refinement uses it for segments
            // that run parallel to the side.
            return LayoutUtil.OverlappingCoords(
                GetTangentialCoord(point1), GetTangentialCoord(point2),
                GetTangentialCoord(point3), GetTangentialCoord(point4),
                halfWidth1, halfWidth2);
        }

        /// <summary>
        /// Assumes that point1 goes first than point2 in a clockwise ordering.
        /// </summary>
        /// 
        internal float GetRadialDelta(InternalPoint point1, InternalPoint point2)
        {
            // Measures both points in this side's frame; the result is positive when point2 lies
            // further outward than point1.
            return GetRadialDelta(GetRadialCoord(point1), GetRadialCoord(point2));
        }

        /// <summary>
        /// Assumes that point goes first than point2 in a clockwise ordering.
        /// </summary>
        /// 
        internal float GetRadialDelta(InternalPoint point, InternalRect rect)
        {
            // Compares a point with the rect's edge on this side; the result is positive when that
            // edge lies further outward than the point.
            return GetRadialDelta(GetRadialCoord(point), GetRadialCoord(rect));
        }

        /// <summary>
        /// Top side.
        /// </summary>
        /// 
        internal sealed class TopSide : SLNodeSide
        {
            internal TopSide()
            {
            }

            internal TopSide(bool reversedDirection) : base(reversedDirection)
            {
            }

            /// <summary>
            /// For the top side the radial axis is Y, with outward meaning a smaller Y, and the
            /// tangential axis is X.
            /// </summary>
            internal override int GetSide()
            {
                return NodeSide.TOP;
            }

            internal override int GetOppositeSide()
            {
                return NodeSide.BOTTOM;
            }

            internal override void MoveToDefaultConnectionPoint(InternalPoint point, InternalRect rect)
            {
                // Moves the point to the middle of the edge at rect.Y.
                point.Move(rect.X + rect.Width * 0.5f, rect.Y);
            }

            internal override bool CompareLinksByOppositeDirection(
                int oppositeDirection, InternalPoint point1, InternalPoint point2)
            {
                bool result;
                // TOP or BOTTOM compares X, while LEFT or RIGHT compares Y. Equal coordinates give
                // true unless the side is reversed, which negates every answer. Example: direction
                // BOTTOM with point1.X = 5 and point2.X = 8 gives true, or false when reversed.
                // RightSide uses the same table.
                switch (oppositeDirection)
                {
                    case NodeSide.TOP:
                        result = point1.X >= point2.X;
                        break;
                    case NodeSide.BOTTOM:
                        result = point1.X <= point2.X;
                        break;
                    case NodeSide.LEFT:
                        result = point1.Y <= point2.Y;
                        break;
                    case NodeSide.RIGHT:
                        result = point1.Y >= point2.Y;
                        break;
                    default:
                        // Any value other than the four side constants throws.
                        throw new Exception("unsupported node side: " + oppositeDirection);
                }
                if (!_isReversedDirection)
                {
                    return result;
                }
                return !result;
            }

            internal override bool IsOnLeft(bool goingLeft)
            {
                return goingLeft;
            }

            internal override int GetSidePosition(int side)
            {
                return side;
            }

            internal override float GetMinRadialCoord(InternalRect rect)
            {
                return rect.Y;
            }

            internal override float GetMaxRadialCoord(InternalRect rect)
            {
                return rect.Y + rect.Height;
            }

            internal override float GetMinTangentialCoord(InternalRect rect)
            {
                return rect.X;
            }

            internal override float GetMaxTangentialCoord(InternalRect rect)
            {
                return rect.X + rect.Width;
            }

            internal override float GetRadialCoord(InternalRect linkConnectionRect)
            {
                return linkConnectionRect.Y;
            }

            protected internal override float GetRadialDelta(
                float radCoord1, float radCoord2)
            {
                // When not reversed, a point at Y = 40 followed by one at Y = 35 gives 40 − 35 =
                // 5, the second being 5 further outward.
                return !_isReversedDirection ? radCoord1 - radCoord2 : radCoord2 - radCoord1;
            }

            protected internal override float GetTangentDelta(
                InternalPoint point1, InternalPoint point2)
            {
                return point1.X - point2.X;
            }

            protected internal override void TranslateOutside(InternalPoint point, float radialDelta)
            {
                if (_isReversedDirection)
                {
                    radialDelta = -radialDelta;
                }
                // Moving outward on the top side lowers Y; a reversed side moves the other way.
                point.Y -= radialDelta;
            }

            protected internal override void TranslateLeft(InternalPoint point, float tanDelta)
            {
                point.X -= tanDelta;
            }

            protected internal override void CopyRadialCoord(InternalPoint source, InternalPoint dest)
            {
                dest.Y = source.Y;
            }

            protected internal override void SetRadialCoord(InternalPoint point, float radCoord)
            {
                point.Y = radCoord;
            }

            protected internal override float GetRadialCoord(InternalPoint point)
            {
                return point.Y;
            }

            protected internal override void SetTangentialCoord(InternalPoint point, float tanCoord)
            {
                point.X = tanCoord;
            }

            protected internal override float GetTangentialCoord(InternalPoint point)
            {
                return point.X;
            }

        }

        /// <summary>
        /// Bottom side.
        /// </summary>
        /// 
        internal sealed class BottomSide : SLNodeSide
        {
            internal BottomSide()
            {
            }

            internal BottomSide(bool reversedOrientation) : base(reversedOrientation)
            {
            }

            /// <summary>
            /// For the bottom side the radial axis is Y, with outward meaning a larger Y, and the
            /// tangential axis is X; its edge is rect.Y + rect.Height.
            /// </summary>
            internal override int GetSide()
            {
                return NodeSide.BOTTOM;
            }

            internal override int GetOppositeSide()
            {
                return NodeSide.TOP;
            }

            internal override void MoveToDefaultConnectionPoint(InternalPoint point, InternalRect rect)
            {
                point.Move(rect.X + rect.Width * 0.5f, rect.Y + rect.Height);
            }

            internal override bool CompareLinksByOppositeDirection(
                int oppositeDirection, InternalPoint point1, InternalPoint point2)
            {
                bool result;
                // Each case flips TopSide's comparison, and LeftSide uses the same table.
                switch (oppositeDirection)
                {
                    case NodeSide.TOP:
                        result = point1.X <= point2.X;
                        break;
                    case NodeSide.BOTTOM:
                        result = point1.X >= point2.X;
                        break;
                    case NodeSide.LEFT:
                        result = point1.Y >= point2.Y;
                        break;
                    case NodeSide.RIGHT:
                        result = point1.Y <= point2.Y;
                        break;
                    default:
                        throw new Exception("unsupported node side: " + oppositeDirection);
                }
                if (!_isReversedDirection)
                {
                    return result;
                }
                return !result;
            }

            internal override bool IsOnLeft(bool goingLeft)
            {
                return !goingLeft;
            }

            internal override int GetSidePosition(int side)
            {
                // Swaps TOP and BOTTOM and keeps LEFT and RIGHT; other values map to
                // NodeSide.SIDE_POSITION_UNDEF.
                switch (side)
                {
                    case NodeSide.LEFT:
                    case NodeSide.RIGHT:
                        return side;
                    case NodeSide.TOP:
                        return NodeSide.BOTTOM;
                    case NodeSide.BOTTOM:
                        return NodeSide.TOP;
                    default:
                        return NodeSide.SIDE_POSITION_UNDEF;
                }
            }

            internal override float GetMinRadialCoord(InternalRect rect)
            {
                return rect.Y;
            }

            internal override float GetMaxRadialCoord(InternalRect rect)
            {
                return rect.Y + rect.Height;
            }

            internal override float GetMinTangentialCoord(InternalRect rect)
            {
                return rect.X;
            }

            internal override float GetMaxTangentialCoord(InternalRect rect)
            {
                return rect.X + rect.Width;
            }

            internal override float GetRadialCoord(InternalRect linkConnectionRect)
            {
                return linkConnectionRect.Y + linkConnectionRect.Height;
            }

            protected internal override float GetRadialDelta(float radCoord1, float radCoord2)
            {
                // When not reversed, Y = 40 followed by Y = 45 gives 5, the second being further
                // outward.
                return !_isReversedDirection ? radCoord2 - radCoord1 : radCoord1 - radCoord2;
            }

            protected internal override float GetTangentDelta(
                InternalPoint point1, InternalPoint point2)
            {
                return point1.X - point2.X;
            }

            protected internal override void TranslateOutside(InternalPoint point, float radialDelta)
            {
                if (_isReversedDirection)
                {
                    radialDelta = -radialDelta;
                }
                // Moving outward on the bottom side raises Y.
                point.Y += radialDelta;
            }

            protected internal override void TranslateLeft(InternalPoint point, float tanDelta)
            {
                point.X -= tanDelta;
            }

            protected internal override void CopyRadialCoord(InternalPoint source, InternalPoint dest)
            {
                dest.Y = source.Y;
            }

            protected internal override void SetRadialCoord(InternalPoint point, float radCoord)
            {
                point.Y = radCoord;
            }

            protected internal override float GetRadialCoord(InternalPoint point)
            {
                return point.Y;
            }

            protected internal override void SetTangentialCoord(InternalPoint point, float tanCoord)
            {
                point.X = tanCoord;
            }

            protected internal override float GetTangentialCoord(InternalPoint point)
            {
                return point.X;
            }

        }

        /// <summary>
        /// Left side.
        /// </summary>
        /// 
        internal sealed class LeftSide : SLNodeSide
        {
            internal LeftSide()
            {
            }

            internal LeftSide(bool reversedOrientation) : base(reversedOrientation)
            {
            }

            /// <summary>
            /// For the left side the radial axis is X, with outward meaning a smaller X, and the
            /// tangential axis is Y; its edge is rect.X.
            /// </summary>
            internal override int GetSide()
            {
                return NodeSide.LEFT;
            }

            internal override int GetOppositeSide()
            {
                return NodeSide.RIGHT;
            }

            internal override void MoveToDefaultConnectionPoint(InternalPoint point, InternalRect rect)
            {
                point.Move(rect.X, rect.Y + rect.Height * 0.5f);
            }

            internal override bool CompareLinksByOppositeDirection(
                int oppositeDirection, InternalPoint point1, InternalPoint point2)
            {
                bool result;
                // Uses the same table as BottomSide.
                switch (oppositeDirection)
                {
                    case NodeSide.TOP:
                        result = point1.X <= point2.X;
                        break;
                    case NodeSide.BOTTOM:
                        result = point1.X >= point2.X;
                        break;
                    case NodeSide.LEFT:
                        result = point1.Y >= point2.Y;
                        break;
                    case NodeSide.RIGHT:
                        result = point1.Y <= point2.Y;
                        break;
                    default:
                        throw new Exception("unsupported node side: " + oppositeDirection);
                }
                if (!_isReversedDirection)
                {
                    return result;
                }
                return !result;
            }

            internal override bool IsOnLeft(bool goingLeft)
            {
                return !goingLeft;
            }

            internal override int GetSidePosition(int side)
            {
                // Exchanges TOP with LEFT and BOTTOM with RIGHT; other values map to
                // NodeSide.SIDE_POSITION_UNDEF.
                switch (side)
                {
                    case NodeSide.LEFT:
                        return NodeSide.TOP;
                    case NodeSide.RIGHT:
                        return NodeSide.BOTTOM;
                    case NodeSide.TOP:
                        return NodeSide.LEFT;
                    case NodeSide.BOTTOM:
                        return NodeSide.RIGHT;
                    default:
                        return NodeSide.SIDE_POSITION_UNDEF;
                }
            }

            internal override float GetMinRadialCoord(InternalRect rect)
            {
                return rect.X;
            }

            internal override float GetMaxRadialCoord(InternalRect rect)
            {
                return rect.X + rect.Width;
            }

            internal override float GetMinTangentialCoord(InternalRect rect)
            {
                return rect.Y;
            }

            internal override float GetMaxTangentialCoord(InternalRect rect)
            {
                return rect.Y + rect.Height;
            }

            internal override float GetRadialCoord(InternalRect linkConnectionRect)
            {
                return linkConnectionRect.X;
            }

            protected internal override float GetRadialDelta(
                float radCoord1, float radCoord2)
            {
                return !_isReversedDirection ? radCoord1 - radCoord2 : radCoord2 - radCoord1;
            }

            protected internal override float GetTangentDelta(
                InternalPoint point1, InternalPoint point2)
            {
                // The tangential coordinate is Y, so TranslateLeft on this side lowers Y.
                return point1.Y - point2.Y;
            }

            protected internal override void TranslateOutside(InternalPoint point, float radialDelta)
            {
                if (_isReversedDirection)
                {
                    radialDelta = -radialDelta;
                }
                // Moving outward on the left side lowers X.
                point.X -= radialDelta;
            }

            protected internal override void TranslateLeft(InternalPoint point, float tanDelta)
            {
                point.Y -= tanDelta;
            }

            protected internal override void CopyRadialCoord(InternalPoint source, InternalPoint dest)
            {
                dest.X = source.X;
            }

            protected internal override void SetRadialCoord(InternalPoint point, float radCoord)
            {
                point.X = radCoord;
            }

            protected internal override float GetRadialCoord(InternalPoint point)
            {
                return point.X;
            }

            protected internal override void SetTangentialCoord(InternalPoint point, float tanCoord)
            {
                point.Y = tanCoord;
            }

            protected internal override float GetTangentialCoord(InternalPoint point)
            {
                return point.Y;
            }

        }

        /// <summary>
        /// Right side.
        /// </summary>
        /// 
        internal sealed class RightSide : SLNodeSide
        {
            internal RightSide()
            {
            }

            internal RightSide(bool reversedOrientation) : base(reversedOrientation)
            {
            }

            /// <summary>
            /// For the right side the radial axis is X, with outward meaning a larger X, and the
            /// tangential axis is Y; its edge is rect.X + rect.Width.
            /// </summary>
            internal override int GetSide()
            {
                return NodeSide.RIGHT;
            }

            internal override int GetOppositeSide()
            {
                return NodeSide.LEFT;
            }

            internal override void MoveToDefaultConnectionPoint(InternalPoint point, InternalRect rect)
            {
                point.Move(rect.X + rect.Width, rect.Y + rect.Height * 0.5f);
            }

            internal override bool CompareLinksByOppositeDirection(
                int oppositeDirection, InternalPoint point1, InternalPoint point2)
            {
                bool result;
                // Uses the same table as TopSide.
                switch (oppositeDirection)
                {
                    case NodeSide.TOP:
                        result = point1.X >= point2.X;
                        break;
                    case NodeSide.BOTTOM:
                        result = point1.X <= point2.X;
                        break;
                    case NodeSide.LEFT:
                        result = point1.Y <= point2.Y;
                        break;
                    case NodeSide.RIGHT:
                        result = point1.Y >= point2.Y;
                        break;
                    default:
                        throw new Exception("unsupported node side: " + oppositeDirection);
                }
                if (!_isReversedDirection)
                {
                    return result;
                }
                return !result;
            }

            internal override bool IsOnLeft(bool goingLeft)
            {
                return goingLeft;
            }

            internal override int GetSidePosition(int side)
            {
                // Cycles LEFT→BOTTOM→RIGHT→TOP→LEFT; other values give
                // NodeSide.SIDE_POSITION_UNDEF.
                switch (side)
                {
                    case NodeSide.LEFT:
                        return NodeSide.BOTTOM;
                    case NodeSide.RIGHT:
                        return NodeSide.TOP;
                    case NodeSide.TOP:
                        return NodeSide.LEFT;
                    case NodeSide.BOTTOM:
                        return NodeSide.RIGHT;
                    default:
                        return NodeSide.SIDE_POSITION_UNDEF;
                }
            }

            internal override float GetMinRadialCoord(InternalRect rect)
            {
                return rect.X;
            }

            internal override float GetMaxRadialCoord(InternalRect rect)
            {
                return rect.X + rect.Width;
            }

            internal override float GetMinTangentialCoord(InternalRect rect)
            {
                return rect.Y;
            }

            internal override float GetMaxTangentialCoord(InternalRect rect)
            {
                return rect.Y + rect.Height;
            }

            internal override float GetRadialCoord(InternalRect linkConnectionRect)
            {
                return linkConnectionRect.X + linkConnectionRect.Width;
            }

            protected internal override float GetRadialDelta(float radCoord1, float radCoord2)
            {
                // When not reversed, X = 100 followed by X = 104 gives 4, the second being further
                // outward.
                return !_isReversedDirection ? radCoord2 - radCoord1 : radCoord1 - radCoord2;
            }

            protected internal override float GetTangentDelta(
                InternalPoint point1, InternalPoint point2)
            {
                return point1.Y - point2.Y;
            }

            protected internal override void TranslateOutside(InternalPoint point, float radialDelta)
            {
                if (_isReversedDirection)
                {
                    radialDelta = -radialDelta;
                }
                // Moving outward on the right side raises X.
                point.X += radialDelta;
            }

            protected internal override void TranslateLeft(InternalPoint point, float tanDelta)
            {
                point.Y -= tanDelta;
            }

            protected internal override void CopyRadialCoord(InternalPoint source, InternalPoint dest)
            {
                dest.X = source.X;
            }

            protected internal override void SetRadialCoord(InternalPoint point, float radCoord)
            {
                point.X = radCoord;
            }

            protected internal override float GetRadialCoord(InternalPoint point)
            {
                return point.X;
            }

            protected internal override void SetTangentialCoord(InternalPoint point, float tanCoord)
            {
                point.Y = tanCoord;
            }

            protected internal override float GetTangentialCoord(InternalPoint point)
            {
                return point.Y;
            }

        }
    }
}
