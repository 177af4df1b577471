using System;
using System.ComponentModel;
using ILOG.Diagrammer.Design;
using System.Drawing.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer
{
  /// <summary>
  /// Use this anchor point to define a point on the contour of the owner shape.
  /// </summary>
  [DesignTimeVisible(false)]
  [ToolboxItem(false)]
  public class ShapeAnchor : Anchor
  {
    private float _distance = 0.0f;
    private Point2D _centerOffset = Point2D.Empty;
    /// <summary>
    /// Create a ShapeAnchor.
    /// </summary>
    public ShapeAnchor()
      : base()
    {
    }

    /// <summary>
    /// Get or set the distance to the owner shape.
    /// </summary>
    /// <remarks>The distance is the length of the link between the anchor point on the contour
    /// of the owner and the intersection point on the center of the owner shape.</remarks>
    [Localizable(true)]
    [DefaultValue(0f)]
    [LocalizedDescription("The distance between the shape and the connection point.")]
    [LocalizedCategory("Geometry")]
    public float Distance
    {
      get { return _distance; }
      set
      {
        if (_distance != value)
        {
          OnAnchorChanging();
          _distance = value;
          OnAnchorChanged();
        }
      }
    }

    /// <summary>
    /// Get or set the reference point that the connection link will intersect in the center
    /// of the owner shape.
    /// The default is the center of the shape.
    /// The values assigned to CenterOffset are relative to the dimensions
    /// of the owner: [0, 0] represents the center of the owner,
    /// [1, 1] its lower right corner, [-1, -1] its upper left corner,
    /// [0, 1] the middle of the bottom edge, etc.
    /// </summary>
    [LocalizedCategory("Geometry")]
    [Localizable(true)]
    [LocalizedDescription("ShapeAnchor_CenterOffsetDescription")]
    [DefaultValue(typeof(Point2D), "0,0")]
    public Point2D CenterOffset
    {
      get { return _centerOffset; }
      set
      {
        if (_centerOffset != value)
        {
          OnAnchorChanging();
          _centerOffset = value;
          OnAnchorChanged();
        }
      }
    }

    #region Anchor methods

    /// <summary>
    /// Return the coordinates on the contour of the owner shape corresponding to the intersection of a straight line
    /// going from the reference point to the center of the shape, and the contour of the shape.
    /// </summary>
    /// <param name="referencePoint">The reference point that the anchor points to.</param>
    /// <param name="connectionPoint">The point on the contour of the shape.</param>
    /// <param name="originPoint">The point at <c>Distance</c> from <c>connectionPoint</c> towards the center of the shape.</param>
    public override void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
    {
      // Bounds are taken without any transform, so the center and size used for the early exit are
      // in the owner's own geometry space.
      Rectangle2D rect = Owner.GetStyledBounds(Transform.Identity);
      Point2D center = rect.Center;
      float minSize = Math.Min(rect.Width, rect.Height);
      // A zero-width or zero-height owner, or a reference point sitting on the center, gives no
      // direction to follow, so both points collapse to the center.
      if (GeometryUtil.IsNear0(minSize) || center == referencePoint)
      {
        connectionPoint = originPoint = center;
        return;
      }

      Transform t;
      // normalize size
      t = Transform.Identity;
      // Scaling about the center makes the smaller side of the owner equal MINIMUM_BOUNDS_SIZE, so
      // intersection math works at a fixed scale whatever the real size. For example, a 20 by 50
      // shape with a minimum size of 500 is scaled by 25.
      float scale = MINIMUM_BOUNDS_SIZE / minSize;
      t = new Transform(scale, scale, center);
      // Only the reference point is scaled here; the owner's bounds are rescaled inside
      // GetPointOnOutline by passing the same transform.
      referencePoint = t.TransformPoint(referencePoint);

      connectionPoint = GetPointOnOutline(referencePoint, t, out originPoint);
      // Both results come back in scaled space and must be mapped back through the inverse before
      // the distance offset is applied in real units.
      originPoint = t.Inverse().TransformPoint(originPoint);

      connectionPoint = t.Inverse().TransformPoint(connectionPoint);

      // The vector from the outline point toward the origin point points inward. Moving the
      // connection point against it pushes the point Distance units outward along the line.
      float nx = originPoint.X - connectionPoint.X;
      float ny = originPoint.Y - connectionPoint.Y;
      float norm = (float)Math.Sqrt(nx * nx + ny * ny);
      // When the origin point lies on the outline there is no direction, so Distance is ignored
      // rather than divided by zero.
      if (!GeometryUtil.IsNear0(norm))
      {
        // For example, with the origin 10 units inside the outline and Distance 5, f is 0.5 and
        // the connection point moves 5 units away from the origin.
        float f = _distance / norm;
        connectionPoint.X -= nx * f;
        connectionPoint.Y -= ny * f;
      }
    }

    /// <summary>
    /// Returns true because this kind of anchor may need a reference point as a parameter of the <c>GetPoint</c> method.
    /// </summary>
    /// <returns>True.</returns>
    public override bool NeedsReferencePoint()
    {
      return true;
    }

    /// <summary>
    /// Return a string description of the anchor point.
    /// </summary>
    public override string ToString()
    {
      return Resources.Anchor_ShapeAnchorFormat;
    }

    /// <summary>
    /// Compare with another anchor point, return true if the respective values
    /// in both anchor points are identical.
    /// </summary>
    public override bool IsSame(Anchor obj)
    {
      if (!base.IsSame(obj))
        return false;
      // Only Distance is compared here; CenterOffset does not take part in sameness.
      return (obj is ShapeAnchor && ((ShapeAnchor)obj).Distance == Distance);
    }

    /// <summary>
    /// Tests whether this anchor can be attached with the specified object.
    /// </summary>
    /// <param name="obj">The object to which the anchor might be attached.</param>
    /// <returns>true if the anchor can be attached to the object.</returns>
    public override bool ValidFor(GraphicObject obj)
    {
      return true;
    }
    #endregion
    #region Intersection computations

    /// <summary>
    /// Get the point on the outline of the owner that intersects with a line from the reference point
    /// to the center of gravity of the owner.
    /// </summary>
    /// <param name="referencePoint">Reference point that the anchor points to.</param>
    /// <param name="t">Transform applied to the owner.</param>
    /// <param name="originPoint">The center of gravity of the owner.</param>
    /// <returns>The point that intersects with the outline of the owner.</returns>
    private Point2D GetPointOnOutline(Point2D referencePoint, Transform t, out Point2D originPoint)
    {
      Rectangle2D bounds = Owner.GetStyledBounds(t);
      originPoint = GeometryUtil.GetCenter(bounds);
      // CenterOffset is scaled by half the width and height, so an offset of 1 moves the
      // origin from the center to the edge.
      if (!_centerOffset.IsEmpty)
      {
        originPoint.X += bounds.Width * 0.5f * _centerOffset.X;
        originPoint.Y += bounds.Height * 0.5f * _centerOffset.Y;
      }
      // The owner, the scaled bounds and the transform are passed on so the outline can be queried
      // in the same normalized space.
      return AnchorUtil.GetPointOnOutline(Owner, bounds,
        t, referencePoint, originPoint);
    }

    #endregion
  }

  /// <summary>
  /// Forwards anchor queries to another anchor, found by name under this anchor's owner, and
  /// converts points between that anchor's owner and this container.
  /// </summary>
  [DesignTimeVisible(false)]
  [ToolboxItem(false)]
  public class DelegateAnchor : Anchor
  {
    private Anchor _anchor;
    private string _targetName = "";

    public DelegateAnchor()
    {
    }

    public DelegateAnchor(Anchor anchor)
      : this()
    {
      _anchor = anchor;
      if (_anchor != null)
      {
        // The name is kept so the target can be found again by lookup after the direct reference
        // is dropped.
        _targetName = _anchor.Name;
        // Change events of the target are relayed so that listeners of this anchor see the
        // target's changes as its own.
        _anchor.Changing += new AnchorChangeEventHandler(_anchor_Changing);
        _anchor.Changed += new AnchorChangeEventHandler(_anchor_Changed);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && _anchor != null)
      {
        // Unsubscribing with a new delegate to the same instance method removes the earlier
        // subscription, because delegates compare by target and method.
        _anchor.Changing -= new AnchorChangeEventHandler(_anchor_Changing);
        _anchor.Changed -= new AnchorChangeEventHandler(_anchor_Changed);
      }
      base.Dispose(disposing);
    }

    protected Anchor TargetAnchor
    {
      get
      {
        // The target is resolved lazily by name, and only once an owner exists to search under.
        // Subscriptions are made only on the first successful lookup.
        if ((_anchor == null) && !string.IsNullOrEmpty(_targetName) && Owner != null)
        {
          _anchor = Anchor.FindAnchor(Owner, _targetName, true);
          if (_anchor != null)
          {
            _anchor.Changing += new AnchorChangeEventHandler(_anchor_Changing);
            _anchor.Changed += new AnchorChangeEventHandler(_anchor_Changed);
          }
        }
        return _anchor;
      }
    }

    /// <summary>
    /// Get or set the name of the target anchor point.
    /// </summary>
    [LocalizedDescription("DelegateAnchor_TargetNameDescription")]
    [Localizable(true)]
    [DefaultValue("")]
    [LocalizedCategory("Geometry")]
    public string TargetName
    {
      get { return _targetName; }
      set
      {
        if (_targetName != value)
        {
          OnAnchorChanging();
          _targetName = value;
          // The old target is unsubscribed and dropped, so the next read of TargetAnchor looks up
          // the new name.
          if (_anchor != null)
          {
            _anchor.Changing -= new AnchorChangeEventHandler(_anchor_Changing);
            _anchor.Changed -= new AnchorChangeEventHandler(_anchor_Changed);
          }
          _anchor = null;
          OnAnchorChanged();
        }
      }
    }

    #region Private events

    private void _anchor_Changing(object sender, AnchorChangeEventArgs e)
    {
      OnAnchorChanging();
    }

    private void _anchor_Changed(object sender, AnchorChangeEventArgs e)
    {
      OnAnchorChanged();
    }

    #endregion

    public override bool Accepts(ILink link, bool start)
    {
      if (TargetAnchor != null)
      {
        int limit = TargetAnchor.ConnectionsLimit;
        AnchorConnectionType type = TargetAnchor.ConnectionType;
        // A limit of -1 means unlimited. Otherwise the link count of this delegate, not the
        // target's own count, is checked against the target's limit.
        if (limit == -1 || Links.Count < limit)
        {
          // The end of the link must match the target's direction: a link end with start false
          // needs Input, and one with start true needs Output.
          if ((type & AnchorConnectionType.Input) != 0 && !start ||
            (type & AnchorConnectionType.Output) != 0 && start)
            return TargetAnchor.Accepts(link, start);
        }
      }
      return false;
    }

    public override bool ValidFor(GraphicObject obj)
    {
      return (obj is GraphicContainer);
    }


    public override void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
    {
      if (TargetAnchor != null)
      {
        GraphicObject obj = TargetAnchor.Owner;
        GraphicContainer parent = Owner as GraphicContainer;

        if (obj != null && parent != null)
        {
          Transform t = obj.GetGeometryToContainerTransform(parent);
          // Combines the target owner's geometry-to-container transform with the container's child
          // transform, mapping target space to this container's space.
          t = t * parent.ChildTransform;

          // The reference point goes into the target's space, and both results are mapped back
          // out.
          referencePoint = t.Inverse().TransformPoint(referencePoint);
          TargetAnchor.GetPoint(referencePoint, out connectionPoint, out originPoint);
          connectionPoint = t.TransformPoint(connectionPoint);
          originPoint = t.TransformPoint(originPoint);
          return;
        }
      }
      // Without a resolvable target or a container owner, the anchor falls back to the center of
      // its own geometry bounds.
      connectionPoint = originPoint = GeometryUtil.GetCenter(Owner.GeometryBounds);
    }

    /// <summary>
    /// Returns if the target anchor needs a reference point.
    /// </summary>
    /// <returns>True if the target anchor needs a reference point, false otherwise.</returns>
    public override bool NeedsReferencePoint()
    {
      // With no target there is no shape to aim at, so no reference point is requested.
      return TargetAnchor == null ? false : TargetAnchor.NeedsReferencePoint();
    }

    /// <summary>
    /// Get a string description of the anchor point.
    /// </summary>
    public override string ToString()
    {
      return Resources.Anchor_DelegateAnchorFormat;
    }

    /// <summary>
    /// Compare with another anchor point, return true if the respective values
    /// in both anchor points are identical.
    /// </summary>
    public override bool IsSame(Anchor anchor)
    {
      if (!base.IsSame(anchor))
        return false;
      DelegateAnchor target = anchor as DelegateAnchor;
      if (target == null)
        return false;
      return target.TargetName == TargetName;
    }

    #region Browsable properties

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new bool CanMove
    {
      get { return base.CanMove; }
      set { base.CanMove = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int ConnectionsLimit
    {
      get { return base.ConnectionsLimit; }
      set { base.ConnectionsLimit = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new AnchorConnectionType ConnectionType
    {
      get { return base.ConnectionType; }
      set { base.ConnectionType = value; }
    }

    #endregion
  }
}
