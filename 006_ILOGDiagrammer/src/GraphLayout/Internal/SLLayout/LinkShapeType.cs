/*
 * Computes the bend points of a link's polyline for a short-link layout. Each nested type is one
 * shape, defined by a start side, an end side and a routing pattern, and holds one shared object
 * in its static instance field. A caller picks a shape and calls the public
 * ComputeIntermediatePoints, which resolves the two end nodes and sides (swapped when reversed)
 * and copies the nodes' connection rectangles into two scratch rectangles borrowed from the
 * layout. It then places free connection points at their side defaults, lets fixed points enlarge
 * the rectangles, and hands off to the family's protected override, which writes the bends into
 * the link shape's intermediate-point array. The point count is then set to the bend count plus
 * two, and both sides are flagged as no longer up to date.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout {
          /// <summary>
          /// Abstract base of every shape. No nested type here declares an instance field, so one
          /// shared object per shape can serve every link that uses that shape.
          /// </summary>
          internal abstract class LinkShapeType {
    /// <summary>
    /// Writes the bends for one link. The caller has already prepared the rectangles, sides and
    /// connection points, and minFinalSegment already includes half the link width. An
    /// implementation has to fill indices 0 through GetNumberOfBends() - 1 of the link shape's
    /// intermediate-point array, because the point count set afterwards is derived from that number
    /// and not from what was written.
    /// </summary>
    protected internal abstract void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment);
          /// <summary>
          /// Returns the shape that describes the same route seen from the other end: a from-X to-Y
          /// shape maps to its from-Y to-X partner, and shapes whose two sides match return
          /// themselves. Every pair below is mutual; for example, one-bend TL gives LT and LT gives
          /// TL.
          /// </summary>
          public abstract LinkShapeType GetReversedShapeType();
          /// <summary>
          /// Resolves the side object on the from node where this shape starts; GetToNodeSide does
          /// the same on the to node. Subclasses pass the end's own quasi-self inter-graph flag as
          /// the second argument: the origin flag for the from node and the destination flag for
          /// the to node.
          /// </summary>
          public abstract SLNodeSide GetFromNodeSide(LinkData linkData);
          public abstract SLNodeSide GetToNodeSide(LinkData linkData);
          /// <summary>
          /// True for the one-, two-, three- and four-bend families. False for the direct family,
          /// whose middle segment joins two pushed-out points with no constraint on its direction.
          /// </summary>
          public abstract bool IsOrthogonal();
          /// <summary>
          /// Must match the number of bend indices written by the matching
          /// ComputeIntermediatePoints: 2 for direct shapes, and 1, 2, 3 and 4 for the orthogonal
          /// families of those names.
          /// </summary>
          public abstract int GetNumberOfBends();

    /// <summary>
    /// Internal, so only code in this assembly can derive from or instantiate shapes; the concrete
    /// shapes create their single shared object through their static instance field.
    /// </summary>
    internal LinkShapeType() {
    }

    /// <summary>
    /// Reads both connection points from the link (true selects the from end and false the to end),
    /// lets the family override write the bends, and then sets the shape's point count to the bends
    /// plus the two end points. For a three-bend shape that is 3 + 2 = 5. The count is set only
    /// after the bends are written.
    /// </summary>
    private void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
      InternalPoint fromPoint = linkData.GetConnectionPoint(true);
      InternalPoint toPoint = linkData.GetConnectionPoint(false);
      ComputeIntermediatePoints(linkData, fromRect, toRect, fromSide, toSide, fromPoint, toPoint, minFinalSegment);
      linkData.GetLinkShape().SetNumberOfPoints(GetNumberOfBends() + 2);
    }

    /// <summary>
    /// Entry point for routing one link. When reversed is true, the from and to nodes, their stored
    /// sides and their connection points are swapped before any geometry is done, so the route runs
    /// from the link's to node back to its from node. minFinalSegment is the clearance that the end
    /// segments keep from their nodes.
    /// </summary>
    public void ComputeIntermediatePoints(ShortLinkAlgorithm layout, LinkData linkData, float minFinalSegment, bool reversed) {
      // Widens the clearance by half the link's width, measured from the centre line to the edge.
      // For example, a link of width 4 with a requested clearance of 10 gets 10 + 2 = 12.
      minFinalSegment += linkData.GetLinkWidth() * 0.5f;
      NodeData fromNode = reversed ? linkData.GetToNode() : linkData.GetFromNode();
      NodeData toNode = reversed ? linkData.GetFromNode() : linkData.GetToNode();
      // The sides come from what the link currently stores, not from this shape's GetFromNodeSide
      // and GetToNodeSide, so the geometry follows whatever sides have been assigned to the link.
      SLNodeSide fromSide = reversed ? linkData.GetToNodeSide() : linkData.GetFromNodeSide();
      SLNodeSide toSide = reversed ? linkData.GetFromNodeSide() : linkData.GetToNodeSide();
      // Two scratch rectangles owned by the layout are overwritten with copies of the connection
      // rectangles. The Add calls below then enlarge only these copies, and the nodes' own
      // rectangles are left as they were. Because the same two buffers serve every call, their
      // contents are valid only until the next call.
      InternalRect fromRect = layout.GetTempRect1();
      InternalRect toRect = layout.GetTempRect2();
      InternalRect ccr1 = fromNode.GetLinkConnectionRect();
      fromRect.Reshape(ccr1.X, ccr1.Y, ccr1.Width, ccr1.Height);
      ccr1 = toNode.GetLinkConnectionRect();
      toRect.Reshape(ccr1.X, ccr1.Y, ccr1.Width, ccr1.Height);
      // The argument true asks for the from-end point and false for the to end. Negating reversed
      // therefore flips the roles, and with reversed set fromPoint is the point at the link's to
      // node.
      InternalPoint fromPoint = linkData.GetConnectionPoint(!reversed);
      InternalPoint toPoint = linkData.GetConnectionPoint(reversed);
      // A connection point that is not fixed is moved to its side's default position on the copied
      // rectangle before routing, so no earlier position of a free point carries over into the new
      // route.
      if (!linkData.IsFromPointFixed())
        fromSide.MoveToDefaultConnectionPoint(fromPoint, fromRect);
      if (!linkData.IsToPointFixed())
        toSide.MoveToDefaultConnectionPoint(toPoint, toRect);
      // A fixed point keeps its position, and Add folds it into the copied rectangle. The shapes
      // that offset bends from rectangle edges, such as the four-bend detours, then take that
      // point into account.
      if (linkData.IsFromPointFixed())
        fromRect.Add(fromPoint);
      if (linkData.IsToPointFixed())
        toRect.Add(toPoint);
      // Dispatches to the private overload, which also sets the point count once the bends are in
      // place.
      ComputeIntermediatePoints(linkData, fromRect, toRect, fromSide, toSide, minFinalSegment);
      // Both sides are marked as no longer up to date after a link on them has been rerouted, so
      // layout state held by the sides is not taken as current.
      fromSide.SetLayoutUpToDate(false);
      toSide.SetLayoutUpToDate(false);
    }

    /// <summary>
    /// Returns the point at index. A new point at (0, 0) is created and stored only when the slot
    /// is null, so repeated layouts reuse the same point objects, and each caller then sets the
    /// coordinates it needs. The array is never grown: an index past its length throws
    /// IndexOutOfRangeException.
    /// </summary>
    protected internal InternalPoint GetOrCreatePoint(InternalPoint[] bends, int index) {
      InternalPoint result = bends[index];
      if (result == null) {
        result = new InternalPoint(0.0f, 0.0f);
        bends[index] = result;
      }
      return result;
    }

    /// <summary>
    /// Turns the side object resolved by GetFromNodeSide into its integer code; GetToSide below
    /// does the same for the end side.
    /// </summary>
    public int GetFromSide(LinkData linkData) {
      return GetFromNodeSide(linkData).GetSide();
    }

    public int GetToSide(LinkData linkData) {
      return GetToNodeSide(linkData).GetSide();
    }

    /// <summary>
    /// Vertical meeting line for the middle-routed four-bend shapes. When the rectangles are apart
    /// horizontally, it returns the middle of the gap: with from at X 0 and width 10 and to at X
    /// 30, 30 &gt; 10 gives (30 + 10) / 2 = 20. When the rectangles overlap or just touch on X, it
    /// falls back to the average X of the two points.
    /// </summary>
    private static float GetXMiddle(InternalPoint fromPoint, InternalPoint toPoint, InternalRect fromRect, InternalRect toRect) {
      float result = 0.0f;
      // First case: the from rectangle lies wholly right of the to rectangle, so the gap runs from
      // the to rectangle's right edge to the from rectangle's left edge.
      if (fromRect.X > toRect.X + toRect.Width)
        result = (fromRect.X + toRect.X + toRect.Width) * 0.5f;
      else if (toRect.X > fromRect.X + fromRect.Width)
        result = (toRect.X + fromRect.X + fromRect.Width) * 0.5f;
      else
        result = (fromPoint.X + toPoint.X) * 0.5f;
      return result;
    }

    /// <summary>
    /// Same rule as GetXMiddle on the Y axis. With from at Y 40 and to at Y 0 with height 20, 40
    /// &gt; 20 gives (40 + 0 + 20) / 2 = 30. Rectangles that overlap or touch vertically use the
    /// points' average Y.
    /// </summary>
    private static float GetYMiddle(InternalPoint fromPoint, InternalPoint toPoint, InternalRect fromRect, InternalRect toRect) {
      float result = 0.0f;
      if (fromRect.Y > toRect.Y + toRect.Height)
        result = (fromRect.Y + toRect.Y + toRect.Height) * 0.5f;
      else if (toRect.Y > fromRect.Y + fromRect.Height)
        result = (toRect.Y + fromRect.Y + fromRect.Height) * 0.5f;
      else
        result = (fromPoint.Y + toPoint.Y) * 0.5f;
      return result;
    }

    /// <summary>
    /// Direct family. The two bends are the connection points, each pushed straight out from its
    /// own side, and the segment between them has no fixed direction. Subclasses only choose the
    /// side pair and the reversed partner.
    /// </summary>
    internal abstract class IlvDirectLinkShapeType : LinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
      protected internal override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment) {
        InternalPoint[] bends = linkData.GetLinkShape().GetIntermediatePoints();
        // Bend 0 starts at the from connection point and is moved away from the from side by the
        // clearance; bend 1 does the same at the to end. The polyline is therefore from point,
        // bend 0, bend 1, to point.
        InternalPoint p = GetOrCreatePoint(bends, 0);
        p.SetLocation(fromPoint);
        fromSide.TranslateOutside(p, minFinalSegment);
        p = GetOrCreatePoint(bends, 1);
        p.SetLocation(toPoint);
        toSide.TranslateOutside(p, minFinalSegment);
      }

      public override bool IsOrthogonal() {
        return false;
      }

      public override int GetNumberOfBends() {
        return 2;
      }
    };

    /// <summary>
    /// Leaves the from node's top side and enters the to node's left side. Reversing gives the
    /// direct LT shape, which leaves from the left and enters at the top.
    /// </summary>
    internal sealed class IlvDirectTL : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectTL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectLT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top side of the from node to bottom side of the to node. Swapping ends gives direct BT, and
    /// BT maps back here.
    /// </summary>
    internal sealed class IlvDirectTB : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectTB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectBT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top to right. The reversed partner is direct RT, whose own reversal returns this shape
    /// again.
    /// </summary>
    internal sealed class IlvDirectTR : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectTR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectRT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right side of the from node to left side of the to node, paired with direct LR for the
    /// swapped direction.
    /// </summary>
    internal sealed class IlvDirectRL : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectRL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectLR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to bottom. Swapping ends gives direct BR, which starts at the bottom and ends on a
    /// right side.
    /// </summary>
    internal sealed class IlvDirectRB : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectRB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectBR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to top, the mirror of direct TB. Both end bends are pushed out vertically, away from
    /// their own nodes.
    /// </summary>
    internal sealed class IlvDirectBT : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectBT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectTB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom of the from node to left of the to node. The reversed partner is direct LB.
    /// </summary>
    internal sealed class IlvDirectBL : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectBL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectLB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to right, paired with direct RB; the two map onto each other under reversal.
    /// </summary>
    internal sealed class IlvDirectBR : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectBR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectRB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to top. Reversal yields direct TR, so a link routed either way uses the same pair of
    /// sides.
    /// </summary>
    internal sealed class IlvDirectRT : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectRT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectTR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left side of the from node to right side of the to node, reversed to direct RL.
    /// </summary>
    internal sealed class IlvDirectLR : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectLR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectRL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to top, the reversal partner of direct TL used by the first concrete shape above.
    /// </summary>
    internal sealed class IlvDirectLT : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectLT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectTL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to bottom. Swapping ends gives direct BL.
    /// </summary>
    internal sealed class IlvDirectLB : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectLB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvDirectBL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on top sides. Reversal returns the same object, because swapping the ends leaves
    /// the side pair unchanged.
    /// </summary>
    internal sealed class IlvDirectTT : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectTT();

      public override LinkShapeType GetReversedShapeType() {
        return this;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on bottom sides, so this shape is its own reversal, like TT.
    /// </summary>
    internal sealed class IlvDirectBB : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectBB();

      public override LinkShapeType GetReversedShapeType() {
        return this;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on right sides; it reverses to itself.
    /// </summary>
    internal sealed class IlvDirectRR : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectRR();

      public override LinkShapeType GetReversedShapeType() {
        return this;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on left sides, completing the four same-side direct shapes; it reverses to itself.
    /// </summary>
    internal sealed class IlvDirectLL : LinkShapeType.IlvDirectLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvDirectLL();

      public override LinkShapeType GetReversedShapeType() {
        return this;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Base of the one-, two-, three- and four-bend families. IsOrthogonal is fixed to true here,
    /// while the bend count and the geometry are left to each family.
    /// </summary>
    internal abstract class IlvOrthogonalLinkShapeType : LinkShapeType {
              protected internal abstract override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment);
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
              public abstract override int GetNumberOfBends();
      public override bool IsOrthogonal() {
        return true;
      }
    };

    /// <summary>
    /// One-bend family: a single corner. Each of its eight subclasses pairs top or bottom with left
    /// or right, so the two sides always lie on different axes.
    /// </summary>
    internal abstract class IlvOneBendLinkShapeType : LinkShapeType.IlvOrthogonalLinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
      public override int GetNumberOfBends() {
        return 1;
      }

      protected internal override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment) {
        // Only bend 0 is written. Along the from side, the bend takes the from point's coordinate;
        // along the to side, it takes the to point's coordinate. Because the sides are on
        // different axes, the two settings fix the whole bend, making the corner of an L. No
        // clearance is applied in this family.
        InternalPoint p = GetOrCreatePoint(linkData.GetLinkShape().GetIntermediatePoints(), 0);
        fromSide.SetTangentialCoord(p, fromSide.GetTangentialCoord(fromPoint));
        toSide.SetTangentialCoord(p, toSide.GetTangentialCoord(toPoint));
      }
    };

    /// <summary>
    /// Top of the from node to left of the to node; the reversed partner is one-bend LT.
    /// </summary>
    internal sealed class IlvOneBendTL : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendTL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendLT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top to right, reversing to one-bend RT.
    /// </summary>
    internal sealed class IlvOneBendTR : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendTR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendRT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to left. Swapping ends gives one-bend LB.
    /// </summary>
    internal sealed class IlvOneBendBL : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendBL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendLB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to right, paired with one-bend RB.
    /// </summary>
    internal sealed class IlvOneBendBR : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendBR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendRB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to top, the reversal partner of one-bend TL.
    /// </summary>
    internal sealed class IlvOneBendLT : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendLT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendTL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to bottom, reversing to one-bend BL.
    /// </summary>
    internal sealed class IlvOneBendLB : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendLB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendBL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to top; its reversal is one-bend TR.
    /// </summary>
    internal sealed class IlvOneBendRT : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendRT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendTR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to bottom, the last one-bend shape, paired with BR.
    /// </summary>
    internal sealed class IlvOneBendRB : LinkShapeType.IlvOneBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvOneBendRB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvOneBendBR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Two-bend family. Bends 0 and 1 start at the two connection points and are then given one
    /// shared radial level, so the middle segment joins two bends that sit at the same distance
    /// level.
    /// </summary>
    internal abstract class IlvTwoBendLinkShapeType : LinkShapeType.IlvOrthogonalLinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
      public override int GetNumberOfBends() {
        return 2;
      }

      protected internal override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment) {
        InternalPoint[] bends = linkData.GetLinkShape().GetIntermediatePoints();
        InternalPoint from = GetOrCreatePoint(bends, 0);
        from.SetLocation(fromPoint);
        InternalPoint to = GetOrCreatePoint(bends, 1);
        to.SetLocation(toPoint);
        // When both sides report the same direction, only one end is pushed out by the clearance,
        // and its radial coordinate is copied to the other bend, so both bends sit at the pushed
        // end's level.
        if (fromSide.GetDirection() == toSide.GetDirection()) {
          // A delta that is zero or negative pushes the from bend; a positive delta pushes the to
          // bend instead. Copying the level uses fromSide in both branches, which is valid here
          // because the two sides share a direction.
          if (fromSide.GetRadialDelta(from, to) <= 0) {
            fromSide.TranslateOutside(from, minFinalSegment);
            fromSide.CopyRadialCoord(from, to);
          } else {
            toSide.TranslateOutside(to, minFinalSegment);
            fromSide.CopyRadialCoord(to, from);
          }
        } else {
          // Sides with different directions get no clearance: both bends take the average of the
          // two points' radial coordinates, each side applying it in its own frame. For example,
          // radial coordinates 10 and 30 give 20.
          float dw = (fromSide.GetRadialCoord(fromPoint) + toSide.GetRadialCoord(toPoint)) * 0.5f;
          fromSide.SetRadialCoord(from, dw);
          toSide.SetRadialCoord(to, dw);
        }
      }
    };

    /// <summary>
    /// Two-bend shapes with the same side at both ends (TT, BB, LL, RR). Each returns itself from
    /// GetReversedShapeType, since swapping the ends keeps the same side pair.
    /// </summary>
    internal abstract class IlvTwoBendSameSide : LinkShapeType.IlvTwoBendLinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
      public override LinkShapeType GetReversedShapeType() {
        return this;
      }
    };

    /// <summary>
    /// Both ends on top sides, routed with two bends at one shared radial level.
    /// </summary>
    internal sealed class IlvTwoBendTT : LinkShapeType.IlvTwoBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendTT();

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on bottom sides.
    /// </summary>
    internal sealed class IlvTwoBendBB : LinkShapeType.IlvTwoBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendBB();

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on left sides.
    /// </summary>
    internal sealed class IlvTwoBendLL : LinkShapeType.IlvTwoBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendLL();

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on right sides.
    /// </summary>
    internal sealed class IlvTwoBendRR : LinkShapeType.IlvTwoBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendRR();

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Two-bend shapes with the ends on opposite sides (BT, TB, RL, LR), each reversing to its
    /// mirror pair.
    /// </summary>
    internal abstract class IlvTwoBendDifferentSide : LinkShapeType.IlvTwoBendLinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
    };

    /// <summary>
    /// Bottom of the from node to top of the to node, reversing to two-bend TB.
    /// </summary>
    internal sealed class IlvTwoBendBT : LinkShapeType.IlvTwoBendDifferentSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendBT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvTwoBendTB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top to bottom, the mirror of BT.
    /// </summary>
    internal sealed class IlvTwoBendTB : LinkShapeType.IlvTwoBendDifferentSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendTB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvTwoBendBT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to left, paired with two-bend LR.
    /// </summary>
    internal sealed class IlvTwoBendRL : LinkShapeType.IlvTwoBendDifferentSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendRL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvTwoBendLR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to right, reversing to two-bend RL.
    /// </summary>
    internal sealed class IlvTwoBendLR : LinkShapeType.IlvTwoBendDifferentSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvTwoBendLR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvTwoBendRL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Three-bend family. Bend 0 is pushed out from the from point, bend 2 is pushed out from the
    /// to point, and bend 1 is the corner that joins their outward legs. Every subclass pairs top
    /// or bottom with left or right.
    /// </summary>
    internal abstract class IlvThreeBendLinkShapeType : LinkShapeType.IlvOrthogonalLinkShapeType {
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
      public override int GetNumberOfBends() {
        return 3;
      }

      /// <summary>
      /// The base answer is false. The _OVERLAP subclasses return true, so the clamping below also
      /// runs for them when the link's own overlap flag is clear.
      /// </summary>
      protected internal virtual bool IsOverlapping() {
        return false;
      }

      protected internal override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment) {
        InternalPoint[] bends = linkData.GetLinkShape().GetIntermediatePoints();
        InternalPoint from = GetOrCreatePoint(bends, 0);
        from.SetLocation(fromPoint);
        InternalPoint to = GetOrCreatePoint(bends, 2);
        to.SetLocation(toPoint);
        // The overlap handling runs when either the link or the shape says so. Any end bend whose
        // radial delta against the other end's rectangle is positive is moved to that rectangle's
        // radial coordinate, so the outward push below starts from that level instead.
        if (linkData.IsOverlapping() || IsOverlapping()) {
          if (fromSide.GetRadialDelta(from, toRect) > 0)
            fromSide.SetRadialCoord(from, fromSide.GetRadialCoord(toRect));
          if (toSide.GetRadialDelta(to, fromRect) > 0)
            toSide.SetRadialCoord(to, toSide.GetRadialCoord(fromRect));
        }
        // Both end bends are pushed out by the clearance after any clamping, so the clearance is
        // added on top of the clamped level.
        fromSide.TranslateOutside(from, minFinalSegment);
        toSide.TranslateOutside(to, minFinalSegment);
        // The middle bend takes the from side's radial coordinate from bend 0 and the to side's
        // radial coordinate from bend 2. With the two sides on different axes, this places the
        // corner where the two outward legs meet.
        InternalPoint middle = GetOrCreatePoint(bends, 1);
        fromSide.SetRadialCoord(middle, fromSide.GetRadialCoord(from));
        toSide.SetRadialCoord(middle, toSide.GetRadialCoord(to));
      }
    };

    /// <summary>
    /// Right to top, with three bends. It is not sealed, so the overlap variant can derive from it
    /// and inherit its sides.
    /// </summary>
    internal class IlvThreeBendRT : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendRT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendTR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Same sides as three-bend RT, but IsOverlapping always returns true. The new modifier hides
    /// the base instance field, so IlvThreeBendRT.instance and IlvThreeBendRT_OVERLAP.instance are
    /// two distinct objects. Reversal keeps the overlap behaviour by returning TR_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendRT_OVERLAP : LinkShapeType.IlvThreeBendRT {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendRT_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendTR_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Top to right, reversing to three-bend RT; the overlap variant derives from it.
    /// </summary>
    internal class IlvThreeBendTR : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendTR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendRT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of TR, which reverses to RT_OVERLAP, so the overlap clamping survives
    /// swapping the ends.
    /// </summary>
    internal sealed class IlvThreeBendTR_OVERLAP : LinkShapeType.IlvThreeBendTR {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendTR_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendRT_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Bottom to left, with three bends, reversing to three-bend LB.
    /// </summary>
    internal class IlvThreeBendBL : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendBL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendLB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of BL, paired with LB_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendBL_OVERLAP : LinkShapeType.IlvThreeBendBL {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendBL_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendLB_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Left to bottom, the plain reversal partner of three-bend BL.
    /// </summary>
    internal class IlvThreeBendLB : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendLB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendBL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of LB, reversing to BL_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendLB_OVERLAP : LinkShapeType.IlvThreeBendLB {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendLB_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendBL_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Bottom to right, reversing to three-bend RB.
    /// </summary>
    internal class IlvThreeBendBR : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendBR();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendRB.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of BR, paired with RB_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendBR_OVERLAP : LinkShapeType.IlvThreeBendBR {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendBR_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendRB_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Right to bottom, the plain partner of three-bend BR.
    /// </summary>
    internal class IlvThreeBendRB : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendRB();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendBR.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of RB, reversing to BR_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendRB_OVERLAP : LinkShapeType.IlvThreeBendRB {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendRB_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendBR_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Top to left, reversing to three-bend LT.
    /// </summary>
    internal class IlvThreeBendTL : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendTL();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendLT.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of TL, paired with LT_OVERLAP.
    /// </summary>
    internal sealed class IlvThreeBendTL_OVERLAP : LinkShapeType.IlvThreeBendTL {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendTL_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendLT_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Left to top, the plain partner of three-bend TL.
    /// </summary>
    internal class IlvThreeBendLT : LinkShapeType.IlvThreeBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvThreeBendLT();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendTL.instance;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Overlap variant of LT, reversing to TL_OVERLAP, the last three-bend shape.
    /// </summary>
    internal sealed class IlvThreeBendLT_OVERLAP : LinkShapeType.IlvThreeBendLT {
      internal static readonly new LinkShapeType instance = new LinkShapeType.IlvThreeBendLT_OVERLAP();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvThreeBendTL_OVERLAP.instance;
      }

      protected internal override bool IsOverlapping() {
        return true;
      }
    };

    /// <summary>
    /// Four-bend family. Bends 0 and 3 are the connection points pushed out by the clearance, and
    /// ComputePoints then places bends 1 and 2, possibly moving bend 0 or bend 3 further.
    /// </summary>
    internal abstract class IlvFourBendLinkShapeType : LinkShapeType.IlvOrthogonalLinkShapeType {
              /// <summary>
              /// Receives the already pushed-out end bends as point0 and point3. It has to set
              /// point1 and point2, and the detour variants may also move one of the end bends so
              /// that its leg clears both rectangles.
              /// </summary>
              protected internal abstract void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment);
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
              public abstract override LinkShapeType GetReversedShapeType();
      protected internal override void ComputeIntermediatePoints(LinkData linkData, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, InternalPoint fromPoint, InternalPoint toPoint, float minFinalSegment) {
        InternalPoint[] bends = linkData.GetLinkShape().GetIntermediatePoints();
        InternalPoint from = GetOrCreatePoint(bends, 0);
        from.SetLocation(fromPoint);
        fromSide.TranslateOutside(from, minFinalSegment);
        InternalPoint to = GetOrCreatePoint(bends, 3);
        to.SetLocation(toPoint);
        toSide.TranslateOutside(to, minFinalSegment);
        InternalPoint middle1 = GetOrCreatePoint(bends, 1);
        InternalPoint middle2 = GetOrCreatePoint(bends, 2);
        // ComputePoints runs last, after both end bends have their pushed-out positions, because
        // every variant reads those positions to place the middle bends.
        ComputePoints(from, middle1, middle2, to, fromRect, toRect, fromSide, toSide, minFinalSegment);
      }

      public override int GetNumberOfBends() {
        return 4;
      }
    };

    /// <summary>
    /// Top of the from node to bottom of the to node, detouring around the left of both rectangles.
    /// </summary>
    internal sealed class IlvFourBendTBleft : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendTBleft();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendBTleft.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The vertical detour line lies left of both rectangles by the clearance. For example,
        // rectangles starting at X 50 and X 0 with a clearance of 10 give 0 - 10 = -10.
        float xMeet = System.Math.Min(fromRect.X, toRect.X) - minFinalSegment;
        // Only one end's leg is moved beyond both rectangles. If the from bend lies further right
        // (for example X 60 against 10), its horizontal leg runs above both nodes, at min(fromY,
        // toY) - clearance. Otherwise the to bend's leg runs below both nodes, at max(bottoms) +
        // clearance. Equal X values take the second branch.
        if (point0.X > point3.X) {
          point0.Move(point0.X, System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment);
        } else {
          point3.Move(point3.X, System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment);
        }
        // Bends 1 and 2 sit on the detour line at the heights of the two end legs, which gives the
        // path point0, point1, point2, point3 with axis-aligned segments.
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to top, detouring to the left, the reversal of TBleft.
    /// </summary>
    internal sealed class IlvFourBendBTleft : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendBTleft();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendTBleft.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float xMeet = System.Math.Min(fromRect.X, toRect.X) - minFinalSegment;
        // Mirror of TBleft on the vertical axis. With from at Y 100 and height 20, to at Y 0 and
        // height 20, and a clearance of 10, a from bend lying further right drops to max(120, 20)
        // + 10 = 130. Otherwise the to bend rises to min(100, 0) - 10 = -10.
        if (point0.X > point3.X) {
          point0.Move(point0.X, System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment);
        } else {
          point3.Move(point3.X, System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment);
        }
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top to bottom, detouring around the right of both rectangles.
    /// </summary>
    internal sealed class IlvFourBendTBright : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendTBright();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendBTright.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The detour line lies right of both right edges. For example, from at X 0 with width 20
        // and to at X 50 with width 30, with a clearance of 5, give max(20, 80) + 5 = 85.
        float xMeet = System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment;
        // The test is the opposite of the left variant: a from bend at or left of the to bend has
        // its leg lifted above both nodes, since that leg must cross toward the right detour. Here
        // a tie moves point0.
        if (point0.X <= point3.X) {
          point0.Move(point0.X, System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment);
        } else {
          point3.Move(point3.X, System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment);
        }
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to top, detouring to the right, the reversal of TBright.
    /// </summary>
    internal sealed class IlvFourBendBTright : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendBTright();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendTBright.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float xMeet = System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment;
        // A from bend at or left of the to bend drops below both nodes; otherwise the to bend
        // rises above both. Both then meet the detour line to the right.
        if (point0.X <= point3.X) {
          point0.Move(point0.X, System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment);
        } else {
          point3.Move(point3.X, System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment);
        }
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Top to bottom, with the vertical connecting line placed between the nodes instead of outside
    /// them.
    /// </summary>
    internal sealed class IlvFourBendTBmiddle : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendTBmiddle();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendBTmiddle.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The meeting X comes from GetXMiddle, giving the middle of the horizontal gap when there
        // is one and the average end X otherwise.
        float xMeet = LinkShapeType.GetXMiddle(point0, point3, fromRect, toRect);
        // Each end leg clears only its own rectangle: point0 goes the clearance above the from
        // rectangle's top, and point3 goes the clearance below the to rectangle's bottom. These
        // replace the heights set by the outward push.
        point0.Move(point0.X, fromRect.Y - minFinalSegment);
        point3.Move(point3.X, toRect.Y + toRect.Height + minFinalSegment);
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Bottom to top, with a middle connecting line, the reversal of TBmiddle.
    /// </summary>
    internal sealed class IlvFourBendBTmiddle : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendBTmiddle();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendTBmiddle.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float xMeet = LinkShapeType.GetXMiddle(point0, point3, fromRect, toRect);
        // point0 goes the clearance below the from rectangle and point3 goes the clearance above
        // the to rectangle, both joined by a vertical segment at the middle X.
        point0.Move(point0.X, fromRect.Y + fromRect.Height + minFinalSegment);
        point3.Move(point3.X, toRect.Y - minFinalSegment);
        point1.Move(xMeet, point0.Y);
        point2.Move(xMeet, point3.Y);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left of the from node to right of the to node, detouring over the top of both rectangles.
    /// </summary>
    internal sealed class IlvFourBendLRtop : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendLRtop();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendRLtop.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The horizontal detour line lies above both tops by the clearance. For example, tops at
        // 40 and 10 with a clearance of 5 give 10 - 5 = 5.
        float yMeet = System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment;
        // If the from bend is at or above the to bend, the to bend's leg is pushed right of both
        // rectangles; otherwise the from bend's leg is pushed left of both. Either way, the moved
        // leg's vertical run to the detour line passes outside both nodes.
        if (point0.Y <= point3.Y) {
          point3.Move(System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment, point3.Y);
        } else {
          point0.Move(System.Math.Min(fromRect.X, toRect.X) - minFinalSegment, point0.Y);
        }
        // Bends 1 and 2 keep the X values of their end legs and sit on the detour line, which
        // closes the path over the top.
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to left, over the top, the reversal of LRtop.
    /// </summary>
    internal sealed class IlvFourBendRLtop : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendRLtop();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendLRtop.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float yMeet = System.Math.Min(fromRect.Y, toRect.Y) - minFinalSegment;
        // The mirror of LRtop: a from bend at or above the to bend moves the to leg left of both
        // rectangles; otherwise the from leg goes right of both.
        if (point0.Y <= point3.Y) {
          point3.Move(System.Math.Min(fromRect.X, toRect.X) - minFinalSegment, point3.Y);
        } else {
          point0.Move(System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment, point0.Y);
        }
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to right, detouring under both rectangles.
    /// </summary>
    internal sealed class IlvFourBendLRbottom : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendLRbottom();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendRLbottom.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The detour line lies below both bottoms. For example, bottoms at 60 and 90 with a
        // clearance of 5 give 95.
        float yMeet = System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment;
        // The test is strict here: only a from bend strictly lower than the to bend moves the to
        // leg right of both rectangles. Otherwise, equal heights included, the from leg goes left
        // of both.
        if (point0.Y > point3.Y) {
          point3.Move(System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment, point3.Y);
        } else {
          point0.Move(System.Math.Min(fromRect.X, toRect.X) - minFinalSegment, point0.Y);
        }
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Left to right, with the horizontal connecting line placed between the nodes.
    /// </summary>
    internal sealed class IlvFourBendLRmiddle : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendLRmiddle();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendRLmiddle.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The meeting Y is the middle of the vertical gap when the rectangles are apart
        // vertically, and otherwise the average Y of the end bends.
        float yMeet = LinkShapeType.GetYMiddle(point0, point3, fromRect, toRect);
        // point0 goes the clearance left of the from rectangle and point3 the clearance right of
        // the to rectangle, each clearing only its own node.
        point0.Move(fromRect.X - minFinalSegment, point0.Y);
        point3.Move(toRect.X + toRect.Width + minFinalSegment, point3.Y);
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to left, with a middle connecting line, the reversal of LRmiddle.
    /// </summary>
    internal sealed class IlvFourBendRLmiddle : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendRLmiddle();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendLRmiddle.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float yMeet = LinkShapeType.GetYMiddle(point0, point3, fromRect, toRect);
        if (fromRect.Y > toRect.Y + toRect.Height)
          yMeet = (fromRect.Y + toRect.Y + toRect.Height) * 0.5f;
        else if (toRect.Y > fromRect.Y + fromRect.Height)
          yMeet = (toRect.Y + fromRect.Y + fromRect.Height) * 0.5f;
        else
          yMeet = (point0.Y + point3.Y) * 0.5f;
        // point0 goes the clearance right of the from rectangle and point3 the clearance left of
        // the to rectangle, so the route leaves and enters on the facing-away sides.
        point0.Move(fromRect.X + fromRect.Width + minFinalSegment, point0.Y);
        point3.Move(toRect.X - minFinalSegment, point3.Y);
        // The middle bends take the end legs' X values and share the meeting Y, which gives a
        // horizontal middle segment.
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Right to left, detouring under both rectangles.
    /// </summary>
    internal sealed class IlvFourBendRLbottom : LinkShapeType.IlvFourBendLinkShapeType {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendRLbottom();

      public override LinkShapeType GetReversedShapeType() {
        return LinkShapeType.IlvFourBendLRbottom.instance;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        float yMeet = System.Math.Max(fromRect.Y + fromRect.Height, toRect.Y + toRect.Height) + minFinalSegment;
        // A from bend strictly lower than the to bend moves the to leg left of both rectangles;
        // otherwise the from leg is moved right of both. Both then drop to the shared line below.
        if (point0.Y > point3.Y) {
          point3.Move(System.Math.Min(fromRect.X, toRect.X) - minFinalSegment, point3.Y);
        } else {
          point0.Move(System.Math.Max(fromRect.X + fromRect.Width, toRect.X + toRect.Width) + minFinalSegment, point0.Y);
        }
        point1.Move(point0.X, yMeet);
        point2.Move(point3.X, yMeet);
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Four-bend shapes with the same side at both ends. Swapping the ends keeps the side pair, so
    /// each returns itself. IsLeft chooses whether the detour passes the smaller or the larger
    /// tangential edge of the rectangle chosen below.
    /// </summary>
    internal abstract class IlvFourBendSameSide : LinkShapeType.IlvFourBendLinkShapeType {
              protected internal abstract bool IsLeft();
              public abstract override SLNodeSide GetToNodeSide(LinkData linkData);
              public abstract override SLNodeSide GetFromNodeSide(LinkData linkData);
      public override LinkShapeType GetReversedShapeType() {
        return this;
      }

      protected internal override void ComputePoints(InternalPoint point0, InternalPoint point1, InternalPoint point2, InternalPoint point3, InternalRect fromRect, InternalRect toRect, SLNodeSide fromSide, SLNodeSide toSide, float minFinalSegment) {
        // The middle bends first copy the radial coordinates of the end bends, so each end leg
        // runs straight out from its side before turning.
        fromSide.SetRadialCoord(point1, fromSide.GetRadialCoord(point0));
        fromSide.SetRadialCoord(point2, fromSide.GetRadialCoord(point3));
        InternalRect ccr;
        InternalPoint first, second;
        // The delta picks which node to wrap around. A delta that is zero or positive wraps the to
        // rectangle and sets point2 first; a negative delta wraps the from rectangle and sets
        // point1 first.
        if (fromSide.GetRadialDelta(point0, point3) >= 0) {
          ccr = toRect;
          first = point2;
          second = point1;
        } else {
          ccr = fromRect;
          first = point1;
          second = point2;
        }
        // The first bend goes the clearance past the chosen rectangle's tangential edge. For
        // example, a minimum of 50 with a clearance of 10 gives 40 when IsLeft is true, and a
        // maximum of 120 gives 130 otherwise.
        fromSide.SetTangentialCoord(first, IsLeft() ? fromSide.GetMinTangentialCoord(ccr) - minFinalSegment : fromSide.GetMaxTangentialCoord(ccr) + minFinalSegment);
        // The second bend copies that tangential coordinate, so both middle bends lie on one line
        // beyond the wrapped node.
        fromSide.SetTangentialCoord(second, fromSide.GetTangentialCoord(first));
      }
    };

    /// <summary>
    /// Both ends on top sides, detouring past the smaller tangential edge.
    /// </summary>
    internal sealed class IlvFourBendTTleft : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendTTleft();

      protected internal override bool IsLeft() {
        return true;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on top sides, detouring past the larger tangential edge.
    /// </summary>
    internal sealed class IlvFourBendTTright : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendTTright();

      protected internal override bool IsLeft() {
        return false;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetTopSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on bottom sides, smaller-edge detour.
    /// </summary>
    internal sealed class IlvFourBendBBleft : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendBBleft();

      protected internal override bool IsLeft() {
        return true;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on bottom sides, larger-edge detour.
    /// </summary>
    internal sealed class IlvFourBendBBright : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendBBright();

      protected internal override bool IsLeft() {
        return false;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetBottomSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on left sides, with IsLeft true selecting the minimum tangential edge.
    /// </summary>
    internal sealed class IlvFourBendLLleft : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendLLleft();

      protected internal override bool IsLeft() {
        return true;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on left sides, with the detour past the maximum tangential edge.
    /// </summary>
    internal sealed class IlvFourBendLLright : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendLLright();

      protected internal override bool IsLeft() {
        return false;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetLeftSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on right sides, detouring past the minimum tangential edge.
    /// </summary>
    internal sealed class IlvFourBendRRleft : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendRRleft();

      protected internal override bool IsLeft() {
        return true;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };

    /// <summary>
    /// Both ends on right sides, detouring past the maximum tangential edge, the last same-side
    /// four-bend shape.
    /// </summary>
    internal sealed class IlvFourBendRRright : LinkShapeType.IlvFourBendSameSide {
      internal static readonly LinkShapeType instance = new LinkShapeType.IlvFourBendRRright();

      protected internal override bool IsLeft() {
        return false;
      }

      public override SLNodeSide GetFromNodeSide(LinkData linkData) {
        return linkData.GetFromNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkOrigin());
      }

      public override SLNodeSide GetToNodeSide(LinkData linkData) {
        return linkData.GetToNode().GetRightSide(true, linkData.IsQuasiSelfInterGraphLinkDestination());
      }
    };
  };
}
