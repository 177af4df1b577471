/*
 * Base for strategies that refine the links on one node side, giving them the ShortLinkAlgorithm
 * and a shared helper for pairs of orthogonal links. RefineLinksOrthogonal decides from the
 * tangent direction of each link's first segment whether the pair can be adjusted. It then
 * collects the first few bend points of both links and hands them to
 * SLNodeSide.RefineLinksOrthogonalWithPoints, which moves them.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
  internal abstract class IncidentLinksRefiner
  {
    internal abstract void Refine(ArrayList vectLinks,
                                  NodeData nodeData,
                                  SLNodeSide nodeSide,
                                  float linkOffset,
                                  float minFinalSegmentLength,
                                  bool reversedOrder,
                                  bool withFixedConnectionPoints);

    internal IncidentLinksRefiner(ShortLinkAlgorithm layout)
    {
      _layout = layout;
    }

    protected internal virtual ShortLinkAlgorithm GetLayoutAlgorithm()
    {
      return _layout;
    }

    /// <summary>
    /// Has nothing to release.
    /// </summary>
    internal void Clean()
    {
    }

    // for refinement of orthogonal links
    // we will take for granted that shapes are really orthogonal !!
    //
    protected internal bool RefineLinksOrthogonal(LinkData link1,
                                                  LinkData link2,
                                                  bool origin1,
                                                  bool origin2,
                                                  SLNodeSide nodeSide,
                                                  bool goingLeft,
                                                  float linkOffset,
                                                  bool stopIfDifferentDirection)
    {
      // Same link, self link or fixed link2: nothing to do, and the call counts as successful.
      if (link1 == link2 || link2.IsSameSideSelfLink() || link2.IsFixed())
        return true;
      int numberPoints1 = link1.GetLinkShape().GetNumberOfPoints();
      int numberPoints2 = link2.GetLinkShape().GetNumberOfPoints() - 2; // I don't want the attachment points
      if (numberPoints2 < 1)
        throw new Exception("cannot refine a link with less than three points");

      InternalPoint startPoint1 = link1.GetPointAt(origin1, 1);
      InternalPoint nextPoint1 = numberPoints1 > 2 ? link1.GetPointAt(origin1, 2) : startPoint1;
      InternalPoint startPoint2 = link2.GetPointAt(origin2, 1);
      InternalPoint nextPoint2 = link2.GetPointAt(origin2, 2);
      // startRemains is true when a link's first segment runs in nonnegative tangent direction.
      bool startRemains1 = nodeSide.GetTangentDelta(startPoint1, nextPoint1) >= 0;
      bool startRemains2 = nodeSide.GetTangentDelta(startPoint2, nextPoint2) >= 0;

      // With a single inner point, link2 is not changed; the result only reports whether both
      // links run in the direction matching goingLeft.
      if (numberPoints2 < 2)
      {
        // we cannot move the link, but perhaps the other one
        if (!goingLeft)
          return !startRemains1 && !startRemains2;
        else if (startRemains1)
          return startRemains2;
        else
          return false;
      }

      bool selfLink = link1.IsSameSideSelfLink();
      // The pair counts as shortest when both links run in the direction matching goingLeft, or
      // link1 is a self link. Otherwise it is refined only when stopIfDifferentDirection is false,
      // goingLeft is true and link2 runs in nonnegative direction.
      bool isShortest = goingLeft ? selfLink || (startRemains1 && startRemains2) : selfLink || !startRemains1 && !startRemains2;
      if (!isShortest)
        if (stopIfDifferentDirection || goingLeft != startRemains2 || goingLeft == false)
          return false;

      link2.ShapePointsModified();
      InternalPoint point11 = null, point12 = null;
      // Further bend points are optional and stay null when a link is too short; link1 gives up to
      // two, link2 up to three.
      if (numberPoints1 - 2 >= 2)
      {
        point11 = link1.GetPointAt(origin1, 3);
        if (numberPoints1 - 2 >= 3)
          point12 = link1.GetPointAt(origin1, 4);
      }
      InternalPoint point21 = null, point22 = null, point23 = null;
      if (numberPoints2 >= 2)
      {
        point21 = link2.GetPointAt(origin2, 3);
        if (numberPoints2 >= 3)
        {
          point22 = link2.GetPointAt(origin2, 4);
          if (numberPoints2 >= 4)
            point23 = link2.GetPointAt(origin2, 5);
        }
      }
      // True when both links end on the same side of the same node at their far ends.
      bool sameEndNode = (link1.GetConnectionNode(!origin1) == link2.GetConnectionNode(!origin2) &&
                          link1.GetNodeSide(!origin1) == link2.GetNodeSide(!origin2));
      nodeSide.RefineLinksOrthogonalWithPoints(_layout,
                                               startPoint1, nextPoint1, point11, point12,
                                               startPoint2, nextPoint2, point21, point22, point23,
                                               link1.GetLinkWidth(), link2.GetLinkWidth(),
                                               startRemains1, startRemains2,
                                               selfLink,
                                               numberPoints1 - 2, numberPoints2,
                                               link2.boundingBox, link2.GetNodeSide(!origin2), 
                                               linkOffset, 
                                               sameEndNode, 
                                               true);
      return true;
    }

    private ShortLinkAlgorithm _layout;
  }
}
