/*
 * Spreads the first segments of several links leaving one node side so they sit apart. Refine
 * makes two passes over the links in list order, reversed when reversedOrder is set. The forward
 * pass handles links whose second point lies in nonnegative tangent direction and stops at the
 * first one that does not; the backward pass handles the rest from the other end. In each pass,
 * later start points move to the first start point's radial coordinate and are pushed outward by a
 * growing shift, while neighbouring orthogonal links go to RefineLinksOrthogonal.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
  internal sealed class DirectIncidentLinksRefiner : IncidentLinksRefiner
  {
    internal DirectIncidentLinksRefiner(ShortLinkAlgorithm layout)
      : base(layout)
    {
    }

    internal override void Refine(ArrayList vectLinks,
                                  NodeData nodeData,
                                  SLNodeSide nodeSide,
                                  float linkOffset,
                                  float minFinalSegmentLength,
                                  bool reversedOrder,
                                  bool withFixedConnectionPoints)
    {
      int nLinksToRefine = (vectLinks == null) ? 0 : vectLinks.Count;
      // Fewer than two links leave nothing to separate.
      if (nLinksToRefine < 2)
        return;

      float radialGlobalShift = 0;
      bool selfLinkFound = false;
      LinkData link;
      InternalPoint startPoint = null;
      InternalPoint nextPoint = null;
      // Scratch point from the algorithm; locations are copied into it, so moving a link's start
      // point later does not change it.
      InternalPoint prevStartPoint = GetLayoutAlgorithm().GetTempPoint1();
      float tangDelta;
      float prevTangDelta = 0;
      float lateralPreferredDeltaComplement, lateralDelta, approxDist;
      bool linkIsStraight, linkIsSelfLink;
      float xLocal;
      InternalPoint commonStartPoint = null;
      float lateralShift;
      bool startAtOrigin;
      int indexToUse, lastIndex;
      LinkData prevLink;
      for (indexToUse = 0; indexToUse < nLinksToRefine; indexToUse++)
      {
        link = (LinkData)LayoutUtil.ElementAt(vectLinks, indexToUse, nLinksToRefine, reversedOrder);
        // Fixed links are neither moved nor recorded as the previous start point.
        if (link.IsFixed())
          continue;
        linkIsSelfLink = link.IsSameSideSelfLink();
        // Only the first same-side self link in each pass is processed; later ones are skipped.
        if (linkIsSelfLink)
        {
          if (selfLinkFound)
            continue;
          selfLinkFound = true;
        }
        startAtOrigin = link.IsOrigin(nodeData, nodeSide);
        startPoint = link.GetPointAt(startAtOrigin, 1);
        nextPoint = link.GetPointAt(startAtOrigin, 2);
        if (indexToUse > 0)
        {
          // prevTangDelta is the absolute tangential gap to the previous processed start point and
          // later caps this link's shift.
          prevTangDelta = nodeSide.GetTangentDelta(prevStartPoint, startPoint);
          if (prevTangDelta < 0)
            prevTangDelta = -prevTangDelta;
        }
        prevStartPoint.SetLocation(startPoint);
        tangDelta = nodeSide.GetTangentDelta(startPoint, nextPoint);
        // The first processed link fixes the radial coordinate that every later link in this pass
        // is placed from.
        if (commonStartPoint == null)
          commonStartPoint = startPoint;
        // A non-self link going in negative tangent direction belongs to the backward pass, so the
        // forward pass ends here.
        if (tangDelta < 0 && !linkIsSelfLink)
          break;
        linkIsStraight = !link.IsFixed() && link.GetCurrentShapeType().IsOrthogonal();
        lateralShift = 0;
        lateralPreferredDeltaComplement = link.GetLinkWidth();
        if (linkIsStraight)
        {
          // An orthogonal link followed by another movable orthogonal link is refined as a pair
          // and adds a fixed shift. E.g. widths 2 and 2 with offset 4 give 1 + 6 + 2 = 9 at index
          // 0 and 8 + 2 + 2 = 12 later. An orthogonal last link ends the pass.
          if (indexToUse < nLinksToRefine - 1)
          {
            prevLink = (LinkData)LayoutUtil.ElementAt(vectLinks, indexToUse + 1, nLinksToRefine, reversedOrder);
            if (!prevLink.IsFixed() && prevLink.GetCurrentShapeType().IsOrthogonal())
            {
              lateralDelta = prevLink.GetLinkWidth();
              RefineLinksOrthogonal(link, prevLink, startAtOrigin, prevLink.IsOrigin(nodeData, nodeSide), nodeSide, true, linkOffset, true);
              lateralShift = indexToUse > 0 ? (2 * linkOffset + lateralPreferredDeltaComplement + lateralDelta) : (0.5f * lateralPreferredDeltaComplement + 1.5f * linkOffset + lateralDelta);
              radialGlobalShift += lateralShift;
              continue;
            }
          }
          else
            break;
        }
        xLocal = nodeSide.GetRadialDelta(startPoint, nextPoint);
        // approxDist is r + sqrt(r² + t²), so t / approxDist is the tangent of half the angle
        // between the first segment and the radial direction. E.g. r = 3 and t = 4 give 4 / 8 =
        // 0.5; with width 2 and offset 6 the shift is (2 + 6) * 0.5 = 4.
        approxDist = xLocal + (float)Math.Sqrt((double)(xLocal * xLocal + tangDelta * tangDelta));
        // A near-zero approxDist uses factor 1 instead of dividing.
        lateralShift = (lateralPreferredDeltaComplement + linkOffset) * (approxDist > 0.00001 || approxDist < -0.00001 ? tangDelta / approxDist : 1.0f);
        if (lateralShift < 0)
          lateralShift = -lateralShift;
        // The shift is capped at four times the gap to the previous start point, or, for the first
        // link, at its own tangential offset.
        lateralShift = Math.Min(lateralShift, indexToUse > 0 ? prevTangDelta * 4 : (tangDelta >= 0 ? tangDelta : -tangDelta));

        // Half the shift is added before moving and half after, so a link moves by half its own
        // shift plus all earlier shifts; the link at index 0 is never moved.
        if (indexToUse > 0)
        {
          radialGlobalShift += lateralShift * 0.5f;
          if (!linkIsSelfLink)
          {
            if (!link.IsFixed())
            {
              link.ShapePointsModified();
              nodeSide.SetRadialCoord(startPoint, nodeSide.GetRadialCoord(commonStartPoint));
              nodeSide.TranslateOutside(startPoint, radialGlobalShift);
              // Keeps an orthogonal link's first bend at the same radial coordinate as its moved
              // start point.
              if (linkIsStraight)
                nodeSide.SetRadialCoord(nextPoint, nodeSide.GetRadialCoord(startPoint));
              // The bounding box must be recomputed after the points change.
              link.GetLinkShape().InvalidateBBox();
            }
          }
        }
        radialGlobalShift += lateralShift * 0.5f;
      } // for (int indexToUse = 0; indexToUse < nLinksToRefine; indexToUse++)
      // second pass for end points going to the other side
      radialGlobalShift = 0;
      prevTangDelta = 0;
      selfLinkFound = false;
      lastIndex = nLinksToRefine - 1;
      commonStartPoint = null;
      for (int i = lastIndex; i >= 0; i--)
      {
        link = (LinkData)LayoutUtil.ElementAt(vectLinks, i, nLinksToRefine, reversedOrder);
        if (link.IsFixed())
          continue;
        linkIsSelfLink = link.IsSameSideSelfLink();
        if (linkIsSelfLink)
        {
          if (selfLinkFound)
            continue;
          selfLinkFound = true;
        }
        startAtOrigin = link.IsOrigin(nodeData, nodeSide);
        startPoint = link.GetPointAt(startAtOrigin, 1);
        nextPoint = link.GetPointAt(startAtOrigin, 2);
        if (i < lastIndex)
        {
          prevTangDelta = nodeSide.GetTangentDelta(prevStartPoint, startPoint);
          if (prevTangDelta < 0)
            prevTangDelta = -prevTangDelta;
        }
        prevStartPoint.SetLocation(startPoint);
        if (commonStartPoint == null)
          commonStartPoint = startPoint;
        tangDelta = nodeSide.GetTangentDelta(startPoint, nextPoint);
        // A non-self link going in nonnegative tangent direction was handled by the forward pass,
        // so the method ends here.
        if (tangDelta >= 0 && !linkIsSelfLink)
          return;
        linkIsStraight = !link.IsFixed() && link.GetCurrentShapeType().IsOrthogonal();
        lateralShift = 0;
        lateralPreferredDeltaComplement = link.GetLinkWidth();
        if (linkIsStraight)
        {
          if (i > 0)
          {
            prevLink = (LinkData)LayoutUtil.ElementAt(vectLinks, i - 1, nLinksToRefine, reversedOrder);
            if (!prevLink.IsFixed() && prevLink.GetCurrentShapeType().IsOrthogonal())
            {
              lateralDelta = prevLink.GetLinkWidth();
              RefineLinksOrthogonal(link, prevLink, startAtOrigin, prevLink.IsOrigin(nodeData, nodeSide), nodeSide, false, linkOffset, true);
              lateralShift = (i < lastIndex) ? (2 * linkOffset + lateralPreferredDeltaComplement + lateralDelta) : (0.5f * lateralPreferredDeltaComplement + 1.5f * linkOffset + lateralDelta);
              radialGlobalShift += lateralShift;
              continue;
            }
          }
          else
            break;
        }
        xLocal = nodeSide.GetRadialDelta(startPoint, nextPoint);
        approxDist = xLocal + (float)Math.Sqrt((double)(xLocal * xLocal + tangDelta * tangDelta));
        // Same as the forward pass, with the tangent sign flipped for links going in negative
        // direction.
        lateralShift = (lateralPreferredDeltaComplement + linkOffset) * (approxDist > 0.00001 || approxDist < -0.00001 ? -tangDelta / approxDist : 1.0f);
        if (lateralShift < 0)
          lateralShift = -lateralShift;
        lateralShift = Math.Min(lateralShift, i < lastIndex ? prevTangDelta * 4 : (tangDelta >= 0 ? tangDelta : -tangDelta));
        if (i < lastIndex)
        {
          radialGlobalShift += lateralShift * 0.5f;
          if (!linkIsSelfLink)
          {
            if (!link.IsFixed())
            {
              link.ShapePointsModified();
              nodeSide.SetRadialCoord(startPoint, nodeSide.GetRadialCoord(commonStartPoint));
              nodeSide.TranslateOutside(startPoint, radialGlobalShift);
              if (linkIsStraight)
                nodeSide.SetRadialCoord(nextPoint, nodeSide.GetRadialCoord(startPoint));
              link.GetLinkShape().InvalidateBBox();
            }
          }
        }
        radialGlobalShift += lateralShift * 0.5f;
      } // for (int i = lastIndex; i >= 0; i--)
    }
  }
}
