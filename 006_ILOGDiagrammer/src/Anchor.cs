/*
 * Places link connection points on a node's styled bounding box and reports changes to those
 * anchors. BoundsAnchor stores a position, an offset and a coordinate space, and each setter wraps
 * the change in OnAnchorChanging and OnAnchorChanged. GetPoint measures the owner's bounds, which
 * may be scaled, and picks a side or a fixed position. It then maps the result back to unscaled
 * space and adds the offset. AnchorChangeEventArgs says whether the anchor itself changed or
 * whether it passes on a graphic change from its owner.
 */
namespace ILOG.Diagrammer
{
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.ComponentModel.Design.Serialization;
  using ILOG.Diagrammer.Design;
  using ILOG.Diagrammer.Util;

  /// <summary>
  /// Represents a class used to customize the behavior of a
  /// <see cref="Anchor"/> type.
  /// </summary>
  internal class AnchorConverter : ComponentConverter
  {
    #region Constructor
    public AnchorConverter(Type type)
      : base(type)
    {
    }
    #endregion

    #region CanConvertFrom
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      // Returning false for string keeps a design-time grid from offering text entry for an
      // anchor. Other source types still go to ComponentConverter.
      if (sourceType == typeof(string)) return false;
      return base.CanConvertFrom(context, sourceType);
    }
    #endregion
  }

  /// <summary>
  /// Provides data for the <see cref="Anchor.AnchorChanged"/> event.
  /// </summary>
  public class AnchorChangeEventArgs : EventArgs
  {
    private AnchorChange _type;
    private GraphicChangeEventArgs _graphicChangeEventArgs;

    #region Constructors

    /// <summary>
    /// Used when the anchor's own settings change, so GraphicChange reads None and GraphicObject
    /// reads null.
    /// </summary>
    public AnchorChangeEventArgs()
    {
      _type = AnchorChange.Anchor;
    }

    /// <summary>
    /// Wraps a change raised by a graphic object, whose kind and source the two properties below
    /// pass on.
    /// </summary>
    public AnchorChangeEventArgs(GraphicChangeEventArgs args)
    {
      _type = AnchorChange.Graphic;
      _graphicChangeEventArgs = args;
    }
    #endregion

    /// <summary>
    /// Gets the type of change.
    /// </summary>
    /// <value>The type of change <see cref="ILOG.Diagrammer.AnchorChange"/>.</value>
    public AnchorChange AnchorChange
    {
      get { return _type; }
    }

    public GraphicChange GraphicChange
    {
      get
      {
        if (_graphicChangeEventArgs != null)
          return _graphicChangeEventArgs.GraphicChange;
        return GraphicChange.None;
      }
    }

    public GraphicObject GraphicObject
    {
      get
      {
        if (_graphicChangeEventArgs != null)
          return _graphicChangeEventArgs.Source;
        return null;
      }
    }
  }

  /// <summary>
  /// Represents an anchor associated with an edge of a <see cref="Node"/>'s bounding box.
  /// </summary>
  [ToolboxItem(false), DesignTimeVisible(false)]
  public class BoundsAnchor : Anchor
  {
    private AnchorPosition _position;
    private Point2D _offset;
    private CoordinateSpace _coordinateSpace;

    #region Constructors
    /// <summary>
    /// The values go through the properties, so the change notifications also run during
    /// construction.
    /// </summary>
    public BoundsAnchor(AnchorPosition position)
    {
      Position = position;
      CoordinateSpace = CoordinateSpace.ObjectBBox;
    }

    public BoundsAnchor()
      : this(AnchorPosition.Center)
    {
    }
    #endregion

    /// <summary>
    /// Gets or sets the anchor used to draw a link relative to the specified bounds
    /// of the associated <see cref="Node"/>.
    /// </summary>
    [LocalizedDescription("BoundsAnchor_PositionDescription")]
    [Localizable(true)]
    [DefaultValue(AnchorPosition.Center)]
    [LocalizedCategory("Geometry")]
    public AnchorPosition Position
    {
      get { return _position; }
      set
      {
        // Setting the same value does nothing, so no events fire for it; Offset and
        // CoordinateSpace follow the same rule.
        if (_position != value)
        {
          OnAnchorChanging();
          _position = value;
          OnAnchorChanged();
        }
      }
    }

    [LocalizedCategory("Geometry")]
    [Localizable(true)]
    [LocalizedDescription("BoundsAnchor_OffsetDescription")]
    [DefaultValue(typeof(Point2D), "0,0")]
    public Point2D Offset
    {
      get { return _offset; }
      set
      {
        if (_offset != value)
        {
          OnAnchorChanging();
          _offset = value;
          OnAnchorChanged();
        }
      }
    }

    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    [LocalizedDescription("BoundsAnchor_CoordinateSpaceDescription")]
    [DefaultValue(CoordinateSpace.ObjectBBox)]
    public CoordinateSpace CoordinateSpace
    {
      get { return _coordinateSpace; }
      set
      {
        if (_coordinateSpace != value)
        {
          OnAnchorChanging();
          _coordinateSpace = value;
          OnAnchorChanged();
        }
      }
    }

    /// <summary>
    /// GetPoint and Move both get the owner's bounds here, so an override changes the geometry for
    /// both.
    /// </summary>
    protected virtual Rectangle2D GetOwnerBounds(Transform t)
    {
      return Owner.GetStyledBounds(t);
    }

    /// <summary>
    /// Computes the link anchor point in the shape of the associated node.
    /// </summary>
    public override void GetPoint(
      Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
    {
      // The first measurement uses unscaled bounds; they are kept as oldBounds for the offset
      // step.
      Rectangle2D bounds = GetOwnerBounds(Transform.Identity);

      Point2D c = GeometryUtil.GetCenter(bounds);
      Transform t = Transform.Identity;
      // This test solves a connectivity problem. When the centers are identical
      // The connection of the link is on the top left corner of the node.
      float minDim = Math.Min(bounds.Width, bounds.Height);
      // Zooming runs only when the reference point is off-centre and the smaller side is not near
      // zero, which avoids dividing by zero. Otherwise t stays identity and every later transform
      // leaves points unchanged.
      if (c != referencePoint && !GeometryUtil.IsNear0(minDim))
      {
        float zoom = MINIMUM_BOUNDS_SIZE / minDim;
        t = new Transform(zoom, zoom, bounds.Center);
      }
      // The reference point is moved into the same scaled space as the bounds measured next, so
      // the distances compare like with like.
      referencePoint = t.TransformPoint(referencePoint);

      Rectangle2D oldBounds = bounds;

      // The styled bounds are measured again under t, not just scaled, so the side points come
      // from the owner's own geometry at that size.
      bounds = GetOwnerBounds(t);
      c = GeometryUtil.GetCenter(bounds);

      // Automatic mode keeps the nearest of the Top, Right, Bottom and Left points. The test is
      // strict, so on a tie the earlier side wins. With a reference point exactly as far from Top
      // as from Left, Top is kept.
      if (_position == AnchorPosition.Automatic)
      {
        double d, dmin;
        Point2D pt;
        pt = GetPointFromPosition(AnchorPosition.Top, bounds, c);
        d = GeometryUtil.GetDistance(pt, referencePoint);
        dmin = d;
        connectionPoint = pt;
        pt = GetPointFromPosition(AnchorPosition.Right, bounds, c);
        d = GeometryUtil.GetDistance(pt, referencePoint);
        if (d < dmin)
        {
          dmin = d;
          connectionPoint = pt;
        }
        pt = GetPointFromPosition(AnchorPosition.Bottom, bounds, c);
        d = GeometryUtil.GetDistance(pt, referencePoint);
        if (d < dmin)
        {
          dmin = d;
          connectionPoint = pt;
        }
        pt = GetPointFromPosition(AnchorPosition.Left, bounds, c);
        d = GeometryUtil.GetDistance(pt, referencePoint);
        if (d < dmin)
        {
          dmin = d;
          connectionPoint = pt;
        }
      }
      else
        connectionPoint = GetPointFromPosition(_position, bounds, c);
      // The unscaled bounds come back so that an ObjectBBox offset scales with the node's real
      // size.
      bounds = oldBounds;

      // The inverse of t brings the chosen point and the centre back to unscaled coordinates.
      connectionPoint = t.Inverse().TransformPoint(connectionPoint);
      originPoint = t.Inverse().TransformPoint(c);

      float offsetX, offsetY;
      if (!_offset.IsEmpty)
      {
        // In ObjectBBox space the offset is a fraction of the size. An X offset of 0.5 on a box 40
        // wide moves both points 20 to the right. In other spaces the offset is used as given.
        if (_coordinateSpace == CoordinateSpace.ObjectBBox)
          offsetX = _offset.X * bounds.Width;
        else
          offsetX = _offset.X;
        if (_coordinateSpace == CoordinateSpace.ObjectBBox)
          offsetY = _offset.Y * bounds.Height;
        else
          offsetY = _offset.Y;
        connectionPoint.X = connectionPoint.X + offsetX;
        connectionPoint.Y = connectionPoint.Y + offsetY;
        originPoint.X = originPoint.X + offsetX;
        originPoint.Y = originPoint.Y + offsetY;
      }
    }

    /// <summary>
    /// AnchorPosition is read through its masks: the left or top mask wins, then the centre
    /// masks. Otherwise the point falls to the right or bottom edge.
    /// </summary>
    private static Point2D GetPointFromPosition(AnchorPosition position, Rectangle2D bounds, Point2D center)
    {
      float x1, y1;
      // The X and Y axes are settled one after the other, so each axis takes one of three values.
      if (((int)position & (int)AnchorPositionMasks.LeftMask) != 0)
        x1 = bounds.X;
      else
        if ((position & AnchorPosition.HorizontalCenter) != 0)
          x1 = center.X;
        else
          x1 = bounds.Right;
      if (((int)position & (int)AnchorPositionMasks.TopMask) != 0)
        y1 = bounds.Y;
      else
        if ((position & AnchorPosition.VerticalCenter) != 0)
          y1 = center.Y;
        else
          y1 = bounds.Bottom;
      return new Point2D(x1, y1);
    }

    /// <summary>
    /// Only Automatic picks a side from the reference point, so only it needs one.
    /// </summary>
    public override bool NeedsReferencePoint()
    {
      return _position == AnchorPosition.Automatic;
    }

    public override string ToString()
    {
      return string.Format(Properties.Resources.Anchor_BoundsAnchorFormat, _position);
    }

    public override bool IsSame(Anchor anchor)
    {
      // Beyond the base check, only the position is compared; the offset and coordinate space are
      // not part of the test.
      if (!base.IsSame(anchor)) return false;
      BoundsAnchor a = anchor as BoundsAnchor;
      return a != null && a._position == _position;
    }

    /// <summary>
    /// An Automatic anchor picks its side again on every GetPoint call, so it reports that it
    /// cannot be moved.
    /// </summary>
    protected override bool SupportsMove()
    {
      return _position != AnchorPosition.Automatic;
    }

    public override void Move(Point2D offset)
    {
      float x = offset.X;
      float y = offset.Y;
      // In ObjectBBox space the offset is turned back into a fraction. A move of 10 on a box 50
      // wide adds 0.2.
      if (_coordinateSpace == CoordinateSpace.ObjectBBox)
      {
        Rectangle2D bounds = GetOwnerBounds(Transform.Identity);
        x /= bounds.Width;
        y /= bounds.Height;
      }
      // This goes through the Offset setter, so a move raises the usual anchor change events.
      Offset = new Point2D(_offset.X + x, _offset.Y + y);
    }
  }
}
