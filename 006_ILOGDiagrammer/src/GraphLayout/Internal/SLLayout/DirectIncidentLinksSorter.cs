/*
 * Decides the relative order of two links that meet at the same node side, returning true when
 * link1 should come first. It first checks whether both links reach the same side of the same node
 * at their other ends. If not, it compares the direction of each link's first segment leaving this
 * end, with special cases for orthogonal links and three-bend self links.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
  sealed class DirectIncidentLinksSorter : IncidentLinksSorter
  {
    internal DirectIncidentLinksSorter(ShortLinkAlgorithm layout)
      : base (layout)
    {
    }
    protected internal override bool CompareLinks(LinkData link1, LinkData link2,
                                                  bool origin1, bool origin2, SLNodeSide nodeSide)
    {
      // Each from flag is the negation of its origin flag, so it selects the link's opposite end.
      bool from1 = !origin1;
      bool from2 = !origin2;
      if (link1.GetConnectionNode(from1) == link2.GetConnectionNode(from2)
        && link1.GetNodeSide(from1) == link2.GetNodeSide(from2))
      {
        InternalPoint p0l1 = link1.GetConnectionPoint(from1);
        InternalPoint p0l2 = link2.GetConnectionPoint(from2);
        if (p0l1.Equals(p0l2)) return true;
        return nodeSide.CompareLinksByOppositeDirection(link1.GetNodeSide(from1).GetDirection(), p0l1, p0l2);
      }

      InternalPoint p1l1 = link1.GetPointAt(origin1, 1);
      InternalPoint p2l1 = link1.GetPointAt(origin1, 2);
      InternalPoint p1l2 = link2.GetPointAt(origin2, 1);
      InternalPoint p2l2 = link2.GetPointAt(origin2, 2);
      float d0 = nodeSide.GetTangentDelta(p1l1, p2l1);
      float d1 = nodeSide.GetTangentDelta(p1l2, p2l2);

      // For example, with d0 = 2 and d1 = -1 the product is negative, so the sign alone decides
      // and the result is true.
      if (d0 * d1 < 0) // if signs of differences differ
        return d0 >= d1;
      LinkShapeType t0l1 = link1.GetCurrentShapeType(), 
                    t0l2 = link2.GetCurrentShapeType();

      bool o0 = t0l1.IsOrthogonal(), 
           o1 = t0l2.IsOrthogonal();
      if (o0)
      {
        if (o1)
          return nodeSide.CompareOrthogonalLinks(_layout, link1, link2, origin1, origin2);
        else if (link1.IsSelfLink() && t0l1.GetNumberOfBends() == 3)
          return d0 >= 0;
      }
      else if (o1 && link2.IsSelfLink() && t0l2.GetNumberOfBends() == 3)
        return d1 < 0;

      float d2 = nodeSide.GetRadialDelta(p1l1, p2l1);
      float d3 = nodeSide.GetRadialDelta(p1l2, p2l2);
      // Compares the slopes d0/d2 and d1/d3 by cross-multiplying, which avoids dividing by a zero
      // radial delta. For example, d0 = 1, d2 = 2, d1 = 3, d3 = 1 gives 1 >= 6, which is false.
      return d3 * d0 >= d2 * d1;
    }
  }
}
