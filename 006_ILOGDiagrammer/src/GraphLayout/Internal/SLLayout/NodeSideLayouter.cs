/*
 * Places the connection points of the links that meet one side of a node, spreading them along the
 * side's tangential axis with an offset between neighbours. Layout either centres all links on the
 * side or, when some links have fixed connection points, places the origin links so they end at
 * the fixed span and the destination links so they start just past it. Both paths return width and
 * segment counts through the one-element arrays _totalWidth and _nSegments, shrink the offset when
 * space is short, and give a start distance to the private Layout that walks the links. The margin
 * ratio used for shrinking comes from Update and is 0 until it is called. Lists built by
 * Concatenate share the _vectLinks buffer and stay valid only until the next concatenation or
 * Clean.
 */
using System;
using System.Collections;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    internal sealed class NodeSideLayouter
    {
        internal NodeSideLayouter()
        {
            // The buffer is created lazily by Concatenate.
            _vectLinks = null;
        }

        internal void Update(ShortLinkAlgorithm layout) 
        {
            ShortLinkLayout sll = layout.GetShortLinkLayout();
            // This ratio weights the end margins, which AdjustLinkOffsetIfAppropriate counts as
            // extra gaps.
            _evenlySpacedPinsMarginRatio = sll.EvenlySpacedConnectorMarginRatio;
        }

        /// <summary>
        ///  Resets temporary data.
        /// </summary>

        internal void Clean() 
        {
            // Clear empties the shared buffer but keeps its capacity for the next concatenation.
            if (_vectLinks != null)
            {
                _vectLinks.Clear();
            }
        }

        /// <summary>
        /// Lays out the links around an incident side
        /// </summary>
        /// <param name="layout"> object for layout of the graph
        /// </param>
        /// <param name="linkSorter"> object for sorting the links
        /// </param>
        /// <param name="linkRefiner"> object for refining the layout of the links
        /// </param>
        /// <param name="connectionBoxInterface"> NodeLinkConnectionInterface or
        /// SubgraphConnectionInterface
        /// </param>
        /// <param name="nodeData"> data for the node to be laid out
        /// </param>
        /// <param name="nodeSide"> side to layout </param>
        /// <param name="vectLinksOrig"> vector of origin links to layout </param>
        /// <param name="vectLinksDest"> vector of destination links to layout
        /// </param>
        /// <param name="linkOffset"> offset between links bundled together
        /// </param>
        /// <param name="bundleMode"> link bundle mode </param>
        internal void Layout(ShortLinkAlgorithm layout, IncidentLinksSorter linkSorter, IncidentLinksRefiner linkRefiner, ILinkConnectionBoxProvider connectionBoxInterface, NodeData nodeData, SLNodeSide nodeSide, ArrayList vectLinksOrig, ArrayList vectLinksDest, ArrayList vectFixedLinks, float linkOffset, float minFinalSegmentLength, int bundleMode) 
        {
            // A null list counts as empty.
            int nOrig = (vectLinksOrig != null) ? vectLinksOrig.Count : 0;
            int nDest = (vectLinksDest != null) ? vectLinksDest.Count : 0;
            int nFixed = (vectFixedLinks != null) ? vectFixedLinks.Count : 0;
            if (nOrig + nDest + nFixed == 0)
                return;

            // Only this path sorts the origin and destination lists. The fixed path sorts just
            // vectFixedLinks, and only in bundle mode.
            if (vectFixedLinks == null || vectFixedLinks.Count == 0)
            {
                if (linkSorter != null)
                {
                    // With no sorter, the lists keep the caller's order.
                    linkSorter.Sort(vectLinksOrig, nodeData, nodeSide, bundleMode);
                    linkSorter.Sort(vectLinksDest, nodeData, nodeSide, bundleMode);
                }
                // Origin links come before destination links. When both lists exist the result is
                // the shared buffer; otherwise the non-null caller list is used as is.
                ArrayList links = Concatenate(vectLinksOrig, vectLinksDest);
                LayoutWithoutFixedLinks(layout, linkRefiner, connectionBoxInterface, nodeData, nodeSide, 
					links, linkOffset, minFinalSegmentLength, bundleMode);
            }
            else
            {
                LayoutWithFixedLinks(layout, linkSorter, linkRefiner, connectionBoxInterface, nodeData, nodeSide, vectLinksOrig,
                    vectLinksDest, vectFixedLinks, linkOffset, minFinalSegmentLength, bundleMode);
            }
        }

        private void LayoutWithoutFixedLinks(ShortLinkAlgorithm layout, 
			IncidentLinksRefiner linkRefiner, 
			ILinkConnectionBoxProvider connectionBoxInterface,
            NodeData nodeData,
			SLNodeSide nodeSide, 
			ArrayList vectLinks, 
			float linkOffset, 
			float minFinalSegmentLength, 
			int bundleMode) 
        {
            int n = (vectLinks != null) ? vectLinks.Count : 0;
            if (n == 0)
            {
                return;
            }
            // special case for a single link
            if (n == 1 && (connectionBoxInterface == null))
            {
                LinkData data = (LinkData) vectLinks[0];
                if (!(data.IsSameSideSelfLink() || data.IsMaster()))
                {
                    return;
                }
            }
            // The connection rectangle is the actual rectangle, not the bounding rectangle
            InternalRect connectionRect = nodeData.GetLinkConnectionRect();
            // The free span along the side, e.g. a side running from 10 to 110 gives 100.
            float availableLength = nodeSide.GetMaxTangentialCoord(connectionRect) - nodeSide.GetMinTangentialCoord(connectionRect);
            // Results come back in slot 0 of the shared arrays.
            ComputeTotalWidthOfLinksWithoutOffsets(vectLinks, _totalWidth, _nSegments);
            float totalWidthWithoutOffsets = _totalWidth[0];
            int nLineSegments = _nSegments[0];
            // Two margins are counted, one at each end, because the links are centred.
            linkOffset = AdjustLinkOffsetIfAppropriate(totalWidthWithoutOffsets, nLineSegments, 2, availableLength, linkOffset, 
                nodeData.GetConnectorStyle());
            float totalWidth = ComputeTotalWidthOfLinks(totalWidthWithoutOffsets, nLineSegments, linkOffset);
            // Centres the group on the side: with availableLength 100 and totalWidth 40 the first
            // link starts 30 from the side's minimum coordinate. If the links are wider than the
            // side the value is negative, and they overhang both ends equally.
            float initialDist = (availableLength - totalWidth)/2;

            // In case of subgraph - glyph connection the connection rectangle
            // is actually a connection point. So try again if possible to increase the
            // distance from the side because otherwise the links might overlap.
            if (connectionBoxInterface != null)
            {
                IGraphModel layoutGraph = layout.GetGraphModel();
                Object overlayObj = nodeData.nodeOrLink; 
                if (layoutGraph is SubgraphData)
                {
                    // The tangential offset shifts every link by the same amount; it comes from
                    // the subgraph data or, for other models, from TranslateUtil.
                    initialDist += ((SubgraphData)layoutGraph).GetTangentialOffset(connectionBoxInterface, overlayObj, (Direction)nodeSide.GetSide());
                }
                else
                {
                    initialDist += TranslateUtil.GetTangentialOffset(connectionBoxInterface, layoutGraph, overlayObj, nodeSide.GetSide());
                }
            }
            // No sorter is passed because the lists were sorted above; the refiner runs after
            // placement in bundle mode, with normal order and no fixed points.
            Layout(null, linkRefiner, vectLinks, nodeData, nodeSide, initialDist, linkOffset, minFinalSegmentLength, bundleMode, false, false);
            return;
        }

        private void LayoutWithFixedLinks(ShortLinkAlgorithm layout,
            IncidentLinksSorter linkSorter,
            IncidentLinksRefiner linkRefiner,
			ILinkConnectionBoxProvider connectionBoxInterface,
            NodeData nodeData,
			SLNodeSide nodeSide,
			ArrayList vectLinksOrig,
			ArrayList vectLinksDest,
			ArrayList vectFixedLinks,
            float linkOffset,
			float minFinalSegmentLength,
			int bundleMode) 
        {
            int nOrig = (vectLinksOrig != null) ? vectLinksOrig.Count : 0;
            int nDest = (vectLinksDest != null) ? vectLinksDest.Count : 0;
            // Sentinels that any real coordinate replaces. The minimum is only computed when there
            // are origin links and the maximum only when there are destination links.
            float minFixedCoord = float.MaxValue;
            float maxFixedCoord = float.MinValue;
            int nFixed = (vectFixedLinks != null) ? vectFixedLinks.Count : 0;
            if (nFixed == 0)
            {
                throw new Exception("Internal error: should not be called when no links with fixed connection");
            }
            LinkData d;
            bool isOriginLink;
            InternalPoint fixedPoint;
            float width;
            float fixedCoord;
            float orig;
            float dest;
            int i;

            if (bundleMode == LinkBundleOn)
            {
                // In bundle mode only the first and last fixed links after sorting are read, for
                // the lower and upper end of the fixed span.
                linkSorter.Sort(vectFixedLinks, nodeData, nodeSide, bundleMode);
                if (nOrig > 0)
                {
                    d = (LinkData) vectFixedLinks[0];
                    // Half the width is used because the connection point is the link's centre.
                    width = d.GetLinkWidth() * 0.5f;
                    isOriginLink = d.IsOrigin(nodeData, nodeSide);
                    fixedPoint = d.GetConnectionPoint(isOriginLink);
                    minFixedCoord = nodeSide.GetTangentialCoord(fixedPoint) - width;
                }
                if (nDest > 0)
                {
                    d = (LinkData) vectFixedLinks[nFixed - 1];
                    width = d.GetLinkWidth() * 0.5f;
                    isOriginLink = d.IsOrigin(nodeData, nodeSide);
                    fixedPoint = d.GetConnectionPoint(isOriginLink);
                    maxFixedCoord = nodeSide.GetTangentialCoord(fixedPoint) + width;   
                }
            }
            else
            {
                // Without bundling, every fixed link is scanned for the extremes. E.g. links at 40
                // with width 4 and at 70 with width 6 give minFixedCoord 38 and maxFixedCoord 73.
                for (i = 0; i < nFixed; i++)
                {
                    d = (LinkData) vectFixedLinks[i];
                    isOriginLink = d.IsOrigin(nodeData, nodeSide);
                    fixedPoint = d.GetConnectionPoint(isOriginLink);
                    fixedCoord = nodeSide.GetTangentialCoord(fixedPoint);
                    width = d.GetLinkWidth() * 0.5f;
                    if (nOrig > 0)
                    {
                        orig = fixedCoord - width;
                        if (orig < minFixedCoord)
                        {
                            minFixedCoord = orig;
                        }
                    }
                    if (nDest > 0)
                    {
                        dest = fixedCoord + width;
                        if (dest > maxFixedCoord)
                        {
                            maxFixedCoord = dest;
                        }
                    }
                }
            }

            // In case of subgraph - glyph connection the connection rectangle
            // is actually a connection point. So try again if possible to increase the
            // distance from the side because otherwise the links might overlap.

            // The connection rectangle is the actual rectangle, not the bounding rectangle
            InternalRect connectionRect = nodeData.GetLinkConnectionRect();
            float linkOffsetOrig = linkOffset;
            float linkOffsetDest = linkOffset;
            ComputeTotalWidthOfLinksWithoutOffsets(vectLinksOrig, _totalWidth, _nSegments);
            float totalWidthWithoutOffsetsOrig = _totalWidth[0];
            // The extra segment turns the (n - 1) gaps in ComputeTotalWidthOfLinks into one gap
            // per link, including the gap between the group and the fixed span.
            int nLineSegmentsOrig = _nSegments[0] + 1;
            ComputeTotalWidthOfLinksWithoutOffsets(vectLinksDest, _totalWidth, _nSegments);
            float totalWidthWithoutOffsetsDest = _totalWidth[0];
            int nLineSegmentsDest = _nSegments[0] + 1;
            float minRectCoord = nodeSide.GetMinTangentialCoord(connectionRect);
            float maxRectCoord = nodeSide.GetMaxTangentialCoord(connectionRect);
            float initialDistOrig = 0;
            float initialDistDest = 0;
            int connectorStyle = nodeData.GetConnectorStyle();
            if (nOrig > 0)
            {
                // The room between the side's minimum and the fixed span, clamped to 0 when fixed
                // links reach past the side.
                float availableLengthOrig = minFixedCoord - minRectCoord;
                if (availableLengthOrig < 0)
                {
                    availableLengthOrig = 0;
                }
                // Only one margin is counted, at the outer end of the group.
                linkOffsetOrig = AdjustLinkOffsetIfAppropriate(totalWidthWithoutOffsetsOrig, nLineSegmentsOrig, 1, 
                    availableLengthOrig, linkOffsetOrig, connectorStyle);
                float totalWidthOrig = ComputeTotalWidthOfLinks(totalWidthWithoutOffsetsOrig, nLineSegmentsOrig, linkOffsetOrig);
                // Start so that the group, including its trailing gap, ends exactly at
                // minFixedCoord. E.g. minRectCoord 0, minFixedCoord 50 and totalWidthOrig 30 give
                // a start of 20.
                initialDistOrig = minFixedCoord - minRectCoord - totalWidthOrig;
            }
            if (nDest > 0)
            {
                float availableLengthDest = maxRectCoord - maxFixedCoord;
                if (availableLengthDest < 0)
                {
                    availableLengthDest = 0;
                }
                linkOffsetDest = AdjustLinkOffsetIfAppropriate(totalWidthWithoutOffsetsDest, nLineSegmentsDest, 1, availableLengthDest, 
                    linkOffsetDest, connectorStyle);
                // Destination links start one offset past the fixed span, measured from the side's
                // minimum. E.g. maxFixedCoord 73, minRectCoord 0 and offset 5 give 78; their total
                // width is not needed because they run forward from there.
                initialDistDest = maxFixedCoord - minRectCoord + linkOffsetDest;
            }
            if (connectionBoxInterface != null)
            {
                IGraphModel layoutGraph = layout.GetGraphModel();
                Object overlayObj = nodeData.nodeOrLink; 
                float addInitialDist;
                if (layoutGraph is SubgraphData)
                {
                    addInitialDist = ((SubgraphData)layoutGraph).GetTangentialOffset(connectionBoxInterface, overlayObj, (Direction)nodeSide.GetSide());
                }
                else
                {
                    addInitialDist = TranslateUtil.GetTangentialOffset(connectionBoxInterface, layoutGraph, overlayObj, nodeSide.GetSide());
                }
                // Both groups get the same shift, so the fixed span keeps its place relative to
                // them.
                initialDistOrig += addInitialDist;
                initialDistDest += addInitialDist;
            }
            if (nOrig > 0)
            {
                // Each group is placed without sorting or refining; refinement runs once below
                // over all links together.
                Layout(null, null, vectLinksOrig, nodeData, nodeSide, initialDistOrig, linkOffsetOrig, minFinalSegmentLength, bundleMode, 
                    false, false);
            }
            if (nDest > 0)
            {
                Layout(null, null, vectLinksDest, nodeData, nodeSide, initialDistDest, linkOffsetDest, minFinalSegmentLength, bundleMode, 
                    false, false);
            }
            if (linkRefiner != null && bundleMode == LinkBundleOn) {
    	        // Refine orders the links as origin, fixed, destination.
    	        Refine(linkRefiner, vectLinksOrig, vectLinksDest, vectFixedLinks, nodeData, nodeSide, 
    			linkOffset, minFinalSegmentLength, bundleMode);
            }
        }

        /// <summary>
        /// Width and segment count of the links at zero offset. A same-side self link has both ends
        /// on this side, so it counts twice. E.g. two ordinary links of width 2 plus a same-side
        /// self link of width 3, each with one individual link, give total 10 and 4 lines.
        /// </summary>
        private void ComputeTotalWidthOfLinksWithoutOffsets(ArrayList vectLinks, float[] totalWidth, int[] nLineSegments)
        {
            int n = (vectLinks != null) ? vectLinks.Count : 0;
            if (n == 0)
            {
                totalWidth[0] = 0;
                nLineSegments[0] = 0;
                return;
            }
            float total = 0.0f;
            int lines = 0;
            for (int i = 0; i < n; i++)
            {
                LinkData linkData = (LinkData) vectLinks[i];
                if (linkData.IsSameSideSelfLink())
                {
                    total += 2.0f * linkData.GetLinkWidth(0);
                    lines += 2 * linkData.GetNumberOfIndividualLinks();
                }
                else
                {
                    total += linkData.GetLinkWidth(0);
                    lines += linkData.GetNumberOfIndividualLinks();
                }
            }
            totalWidth[0] = total;
            nLineSegments[0] = lines;
        }

        private float AdjustLinkOffsetIfAppropriate(float totalWidthWithoutOffsets,
			int nLineSegments, int nMargins, float availableLength, float linkOffset, 
            int connectorStyle)
        {
            // A non-positive offset or the along style keeps the requested offset unchanged.
            if ((linkOffset <= 0) || (connectorStyle == ConnectorAlong))
            {
                return linkOffset;
            }
            // Returns 0 when the links alone fill the space, or when a single line segment leaves
            // no gap to space.
            if (totalWidthWithoutOffsets >= availableLength || nLineSegments == 1)
            {
                return 0;
            }
            // Take into account empty spaces before first link, after last link,
            // and after bundle of links going on same side.
            float effectiveNLineSegments = nLineSegments + nMargins * _evenlySpacedPinsMarginRatio;
            float totalWidth = ComputeTotalWidthOfLinks(totalWidthWithoutOffsets, effectiveNLineSegments, linkOffset);
            // Styles other than evenly-spaced keep the requested offset whenever it fits. Otherwise
            // the free length is spread over the gaps.
            if (connectorStyle != ConnectorEvenlySpaced && totalWidth <= availableLength)
            {
                return linkOffset;
            }
            else
            {
                float freeLength = availableLength - totalWidthWithoutOffsets;
                return freeLength/(effectiveNLineSegments - 1);
            }
        }

        private float ComputeTotalWidthOfLinks(float totalWidthWithoutOffsets,
			float nLineSegments, float linkOffset)
        {
            // n segments have n - 1 gaps between them; the count is a float because margins can
            // make it fractional.
            if (linkOffset == 0)
            {
                return totalWidthWithoutOffsets;
            }
            else
            {
                return totalWidthWithoutOffsets + (nLineSegments - 1)*linkOffset;
            }
        }

        internal void Refine(IncidentLinksRefiner linkRefiner, 
			ArrayList vectLinksOrig,
			ArrayList vectLinksDest,
			ArrayList vectFixedLinks, 
			NodeData nodeData,
			SLNodeSide nodeSide, 
			float linkOffset, 
			float minFinalSegmentLength,
			int bundleMode) 
        {
            // Refinement happens only in bundle mode with a refiner and at least two links; the
            // last argument tells the refiner whether fixed links are present.
            if (linkRefiner != null && bundleMode == LinkBundleOn) {
                ArrayList links = Concatenate(vectLinksOrig, vectFixedLinks, vectLinksDest);
                if (links != null && links.Count > 1) {
                    linkRefiner.Refine(links, nodeData, nodeSide, linkOffset, minFinalSegmentLength, 
                        false, (vectFixedLinks != null && vectFixedLinks.Count > 0));
                }
            }
        }

        private void Layout(IncidentLinksSorter linkSorter, IncidentLinksRefiner linkRefiner, 
			ArrayList vectLinks, NodeData nodeData,
			SLNodeSide nodeSide, float initialDist, 
			float linkOffset, float minFinalSegmentLength,
			int bundleMode, bool reversedOrder, bool withFixedConnectionPoints) 
        {
            int n = (vectLinks != null) ? vectLinks.Count : 0;
            if (n == 0)
            {
                return;
            }
            if (linkSorter != null)
            {
                linkSorter.Sort(vectLinks, nodeData, nodeSide, bundleMode);
            }
            // Each link advances currentDist by half its width to reach its centre, gets its point
            // there, then advances by the other half plus the offset. E.g. start 30, widths 4 and
            // 6, offset 5: centres at 32 and 42, ending at 50.
            float currentDist = initialDist;
            LinkData linkData;
            float width;
            bool isOriginLink;
            // The connection rectangle is the actual rectangle, not the bounding rectangle
            InternalRect connectionRect = nodeData.GetLinkConnectionRect();
            for (int i = 0; i < n; i++)
            {
                linkData = (LinkData) LayoutUtil.ElementAt(vectLinks, i, n, reversedOrder);
                linkData.ShapePointsModified();
                width = linkData.GetLinkWidth(linkOffset) * 0.5f;
                currentDist += width;
                isOriginLink = linkData.IsOrigin(nodeData, nodeSide);
                if (linkData.IsSameSideSelfLink())
                {
                    nodeSide.ComputeConnectionPoint(connectionRect, linkData, true, currentDist);
                    // A same-side self link gets its origin point at the first centre and its
                    // destination point 2 * width + offset further on.
                    currentDist += 2 * width + linkOffset;
                    nodeSide.ComputeConnectionPoint(connectionRect, linkData, false, currentDist);
                    // Both offsets are set because both ends lie on this side.
                    linkData.SetOriginLinkOffset(linkOffset);
                    linkData.SetDestinationLinkOffset(linkOffset);
                }
                else
                {
                    // Other links set only the offset of the end that touches this side.
                    nodeSide.ComputeConnectionPoint(connectionRect, linkData, isOriginLink, currentDist);
                    if (isOriginLink)
                    {
                        linkData.SetOriginLinkOffset(linkOffset);
                    }
                    else
                    {
                        linkData.SetDestinationLinkOffset(linkOffset);
                    }
                }
                currentDist += (width + linkOffset);
                linkData.ShapePointsModified();
            }
            if (linkRefiner != null && bundleMode == LinkBundleOn)
            {
                linkRefiner.Refine(vectLinks, nodeData, nodeSide, linkOffset, minFinalSegmentLength, reversedOrder, 
                    withFixedConnectionPoints);
            }
        }

        /// <summary>
        /// When one list is null the other caller list is returned itself, with no copy. Otherwise
        /// the shared buffer is refilled, which overwrites any list returned by an earlier call.
        /// </summary>
        private ArrayList Concatenate(ArrayList vect1, ArrayList vect2) 
        {
            ArrayList result;

            if (vect1 == null) 
            {
                result = vect2;
            } 
            else if (vect2 == null) 
            {
                result = vect1;
            } 
            else 
            {
                // Concatenate two arrays
                int n1 = vect1.Count;
                int n2 = vect2.Count;
                if (_vectLinks == null)
                {
                    _vectLinks = new ArrayList(n1+n2);
                }
                else
                {
                    _vectLinks.Clear();
                    // Setting Capacity after Clear is accepted for any non-negative size because
                    // Count is 0.
                    _vectLinks.Capacity = n1 + n2;
                }
                for (int i = 0; i < n1; i++)
                {
                    _vectLinks.Add(vect1[i]);
                }
                for (int i = 0; i < n2; i++)
                {
                    _vectLinks.Add(vect2[i]);
                }
                result = _vectLinks;
            }
            return result;
        }	
        
		/// <summary>
		/// Null lists are dropped by delegating to the two-list form; the order is always vect1,
		/// vect2, vect3.
		/// </summary>
		private ArrayList Concatenate(ArrayList vect1, ArrayList vect2, ArrayList vect3) 
        {
            // Concatenate three arrays
            if (vect1 == null) 
            {
                if (vect2 != null) 
                {
                    return Concatenate(vect2, vect3);
                } 
                else 
                {
                    return vect3;
                }
            }
            if (vect2 == null) 
            {
                if (vect3 != null) 
                {
                    return Concatenate(vect1, vect3);
                } 
                else 
                {
                    return vect1;
                }
            }
            if (vect3 == null) 
            {
                return Concatenate(vect1, vect2);
            }
            int n1 = vect1.Count;
            int n2 = vect2.Count;
            int n3 = vect3.Count;
            if (_vectLinks == null)
            {
                _vectLinks = new ArrayList(n1+n2+n3);
            }
            else
            {
                _vectLinks.Clear();
                _vectLinks.Capacity = n1 + n2 + n3;
            }
            for (int i = 0; i < n1; i++)
            {
                _vectLinks.Add(vect1[i]);
            }
            for (int i = 0; i < n2; i++)
            {
                _vectLinks.Add(vect2[i]);
            }
            for (int i = 0; i < n3; i++)
            {
                _vectLinks.Add(vect3[i]);
            }
            return _vectLinks;
        }
        

        /// <summary>
        /// These are compared with the int bundleMode and connector style arguments.
        /// </summary>
        private const int LinkBundleOn = 2;
        private const int ConnectorAlong = 4;
        private const int ConnectorEvenlySpaced = 0;

        private ArrayList _vectLinks;
        private float _evenlySpacedPinsMarginRatio;
        /// <summary>
        /// These one-element arrays act as out parameters for
        /// ComputeTotalWidthOfLinksWithoutOffsets and are reused across calls.
        /// </summary>
        private float[] _totalWidth = new float[1];
        private int[] _nSegments = new int[1];
    }
}
