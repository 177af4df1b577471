using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer {
  /// <summary>
  /// A gradient fill generates colors
  /// that vary as a function of position in space
  /// within the boundary of a shape.
  /// </summary>
  [Serializable]
  public sealed class PathGradientFill : GradientFill {

    // The default center point, which applies to circle and ellipse
    // gradients.
    private static readonly Point2D defaultCenterPoint = new Point2D(0.5f, 0.5f);

    // sqrt(2)
    private static readonly double sqrt2 = Math.Sqrt(2);

    // Center point for Circle and Ellipse
    private Point2D _centerPoint = defaultCenterPoint;

    /// <summary>
    /// Bounds of the ellipse, circle or rectangle in the fill's own space, starting as the shared
    /// default bounds; the CenterPoint default is the centre of that unit square.
    /// </summary>
    private Rectangle2D _rect = Fill._defaultBounds;

    // The shape of the gradient: Ellipse, Circle, Rectangle, or CurrentShape.
    private PathGradientShape _type = PathGradientShape.Ellipse;

    // The additional transformation applied to the path defining
    // the border of the shape for which a gradient effect is requested.
    // Used only for Ellipse, Circle, and Rectangle.
    private Transform _transform = Transform.Identity;

    /// <summary>
    /// Constructs a path gradient fill
    /// whose start and end colors are half transparent.
    /// By default, it has gradient stops of offset
    /// 0 and 1 and colors <see cref="System.Drawing.Color.Red"/>
    /// and <see cref="System.Drawing.Color.Blue"/>.
    /// By default, its type is <see cref="PathGradientShape.Ellipse"/>,
    /// its center point <see cref="CenterPoint"/> is in the
    /// center of its <see cref="Bounds"/> and is controlled by the other
    /// properties. When drawing, the given shape
    /// is transformed to the <see cref="GradientFill.CoordinateSpace"/> by mapping
    /// the <see cref="Bounds"/> area to the object's shape bounds.
    /// </summary>
    public PathGradientFill() { }

    ///<overload>
    /// Constructs a path gradient fill from start and end colors.
    ///</overload>
    ///<summary>
    /// Constructs a path gradient fill from two colors.
    /// The start and end colors have an alpha component of 128.
    /// The end color is used at the center of the spread, the 
    /// start color represents the outside.
    /// </summary>
    /// <param name="color1">The start color of the fill.</param>
    /// <param name="color2">The end color of the fill.</param>
    public PathGradientFill(Color color1, Color color2)
      : base(color1, color2) {}

    // Serialization constructor
    private PathGradientFill(SerializationInfo info, StreamingContext context) :
      base (info, context) {
      // Keys must match those written in GetObjectData; a renamed key makes older streams fail to
      // load here.
      _centerPoint = (Point2D)info.GetValue("center", typeof(Point2D));
      _rect = (Rectangle2D)info.GetValue("bounds", typeof(Rectangle2D));
      _type = (PathGradientShape)info.GetValue("type", typeof(PathGradientShape));
      _transform = (Transform)info.GetValue("transform", typeof(Transform));
    }

    /// <summary>
    /// Gets or sets the transformation applied to the fill ellipse,
    /// circle, or rectangle.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The default value of this property is the
    /// <see cref="ILOG.Diagrammer.Transform.Identity"/> transformation.
    /// </para>
    /// <para>
    /// The default frame of reference for transformations is the
    /// bounds of the shape, not the shape path itself.
    /// </para>
    /// <para>
    /// This property applies only for Ellipse, Circle,
    /// and Rectangle fills. It does not apply to CurrentShape.
    /// </para>
    /// </remarks>
    [Localizable(true)]
    [LocalizedCategory("Shape")]
    [LocalizedDescription("PathGradientFill_TransformDescription")]
    public Transform Transform {
      get {
        return _transform;
      }

      set {
        CheckMutable();
        // Equal values raise no events, so setting the same transform twice notifies listeners
        // only once.
        if (_transform != value) {
          StyleChangeEventArgs args =
            new StyleChangeEventArgs(StyleChangeType.Appearance);
          // Listeners are told before and after the change with the same args, and see the old
          // value during OnChanging.
          OnChanging(args);
          _transform = value;
          OnChanged(args);
        }
      }
    }

    private bool ShouldSerializeTransform()
    {
      // Identity is the default, so only a non-identity transform is written out.
      return ! this.Transform.IsIdentity;
    }

    private void ResetTransform()
    {
      this.Transform = Transform.Identity;
    }

    /// <summary>
    /// Gets or sets the size and location
    /// of the ellipse, circle, or rectangle.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default, the bounds are the identity rectangle,
    /// <g>Rectangle2D.Identity</g>.
    /// </para>
    /// <para>
    /// This property applies only to the Ellipse, Circle, and Rectangle
    /// values of the <see cref="GradientShape"/> property. It is ignored
    /// for the CurrentShape value.
    /// </para>
    /// <para>
    /// If, for example, the <see cref="GradientShape"/> is Ellipse, and
    /// the bounds are (-0.5,-0.5)-(0.5,0.5), and <see cref="CenterPoint"/>
    /// is (0,0), then the fill will be centered on the shape, and
    /// the ellipse will extend as many pixels in X and Y as the bounds of
    /// the shape itself, as long as:
    /// </para>
    ///
    /// <list type="bullet">
    /// <item>
    /// the <see cref="Transform"/> property is not set to
    /// produce a different effect
    /// </item>
    /// <item>
    /// the <see cref="CoordinateSpace"/> property is set to ObjectBBox
    /// </item>
    /// </list>
    ///
    /// </remarks>
    [Localizable(true)]
    [LocalizedDescription("PathGradientFill_BoundsDescription")]
    [LocalizedCategory("Shape")]
    public Rectangle2D Bounds {
      get {
        return _rect;
      }

      set {
        CheckMutable();
        if (_rect != value) {
          StyleChangeEventArgs args =
            new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _rect = value;
          OnChanged(args);
        }
      }
    }

    private bool ShouldSerializeBounds()
    {
      // Compared with Equals against the shared default so that a fill left at the default bounds
      // writes nothing.
      return ! _rect.Equals(_defaultBounds);
    }

    private void ResetBounds()
    {
      this.Bounds = _defaultBounds;
    }

    /// <summary>
    /// Gets or sets the center point of the
    /// gradient fill within the shape.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The center point, in combination with the
    /// <see cref="PathGradientFill.GradientShape"/> and
    /// <see cref="PathGradientFill.Bounds"/>
    /// properties, defines the fill, along with the basic shape
    /// defined by the diagram. The center point
    /// is the center of the filled area in a gray
    /// unadorned square. When drawing a diagram, the basic shape is
    /// scaled to the object, or to the Bounds rectangle itself,
    /// depending on the <see cref="GradientFill.CoordinateSpace"/>
    /// property.
    /// </para>
    /// </remarks>
    [Localizable(true)]
    [LocalizedDescription("PathGradientFill_CenterPointDescription")]
    [LocalizedCategory("Shape")]
    public Point2D CenterPoint {
      get {
        return _centerPoint;
      }

      set {
        CheckMutable();
        if (_centerPoint != value) {
          StyleChangeEventArgs args =
            new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _centerPoint = value;
          OnChanged(args);
        }
      }
    }

    private bool ShouldSerializeCenterPoint()
    {
      return _centerPoint != defaultCenterPoint;
    }

    private void ResetCenterPoint()
    {
      this.CenterPoint = defaultCenterPoint;
    }

    /// <summary>
    /// Gets or sets the type of shape to use to generate
    /// the start and end colors.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If this property is Ellipse or Circle, and there are no
    /// <see cref="GradientFill.GradientStops"/>, then the start and end colors
    /// are <see cref="GradientFill.StartColor"/> and <see cref="GradientFill.EndColor"/>,
    /// respectively.
    /// </para>
    /// <para>
    /// If gradient stops exist, then the transparent version of the first and last
    /// gradient stops define the transitions from the start to first and from
    /// the last to the end colors, such that the colors specified by the stops appear
    /// in the middle.
    /// </para>
    /// <para>
    /// If the value of this property is <see cref="PathGradientShape.Ellipse"/>,
    /// the circle is inscribed into the Bounds rectangle, and the gradient colors
    /// generated outside that circle (in the inscribed lobes) are the same as
    /// the outermost circle. Ultimately, for an Ellipse, the fill is drawn with
    /// an underlying rectangle, or more accurately, the major and minor axes
    /// are the diagonals of the <see cref="Bounds"/> field.
    /// </para>
    /// <para>
    /// If the value of this property is <see cref="PathGradientShape.Circle"/>, 
    /// the circle is inscribed into the Bounds rectangle, and the gradient colors
    /// generated outside that circle (in the inscribed lobes) are the same as
    /// the outermost circle.
    /// </para>
    /// <para>
    /// If the value of this property is <see cref="PathGradientShape.Rectangle"/>,
    /// the colors outside the gradient's shape
    /// are computed by extending the rectangle's borders outward, and computing
    /// the distance along that extension, so that the end color actually appears
    /// at <see cref="CenterPoint"/>, and the start color appears outward from that,
    /// with some fading effect. The start color is at the center, and the end
    /// color is at the outer limit, unless there are gradient stops, then
    /// the transparent versions of the start and end colors are extended.
    /// </para>
    /// <para>
    /// If the value of this property is <see cref="PathGradientShape.CurrentShape"/>,
    /// then the fill is defined much like the Rectangle value, except that 
    /// the current path of the object itself is enlarged and stroked with the
    /// start color; the end color extends outward from the object's boundaries,
    /// in order to reach its location at the <see cref="CenterPoint"/>.
    /// </para>
    /// </remarks>
    [Localizable(true)]
    [System.ComponentModel.DefaultValue(PathGradientShape.Ellipse)]
    [LocalizedCategory("Shape")]
    [LocalizedDescription("PathGradientFill_GradientShapeDescription")]
    public PathGradientShape GradientShape {
      get {
        return _type;
      }

      set {
        CheckMutable();
        if (_type != value) {
          StyleChangeEventArgs args =
            new StyleChangeEventArgs(StyleChangeType.Appearance);
          OnChanging(args);
          _type = value;
          OnChanged(args);
        }
      }
    }

    /// <summary>
    /// Uncorrected path: the ellipse keeps the exact bounds and the circle is inscribed rather than
    /// reaching the corners.
    /// </summary>
    internal GraphicsPath GetFillPath(GraphicsPath p, Transform t) {
      // The function that calls this will use a bigger radius if
      // possible, so that the outside fade does not drop off too fast.
      return GetFillPath(p, t, false);
    }

    // Called by GetBrush to do some special stuff for ellipses
    // and circles.
    internal GraphicsPath GetFillPath(GraphicsPath p, Transform t, bool correct) {
      // Bounds is a value copy, so inflating r below leaves _rect unchanged.
      Rectangle2D bounds = _rect;
      GraphicsPath path = new GraphicsPath();

      switch (_type) {
        case PathGradientShape.Ellipse:
          Rectangle2D r = bounds;
          
          // The bounds must be normalized for the colors around the
          // outside to match the region of interest when stretching the
          // ellipse. Otherwise, the outside colors look odd on both ellipses.
          // Likewise for stretched circles in the next case.

          if (correct) {
            // Scale up the radii to fill in the corners of the rectangle
            // (on both ellipse and rectangle, in this case), so
            // final colors are the same as the Ellipse.
            float width = (float)(sqrt2 * bounds.Width);
            float height = (float)(sqrt2 * bounds.Height);
            // Inflates each side by half the growth. For bounds 1 x 1, width and height become
            // about 1.414, so r grows by about 0.207 on every side and the ellipse passes through
            // the rectangle's corners.
            r.Inflate((width-r.Width)/2f, (height-r.Height)/2f);
          }

          path.AddEllipse((RectangleF)r);
          break;
        case PathGradientShape.Circle:
          if (correct) {
            // in this case, the maximum distance must be computed when
            // transformed, and the transform set to the identity, in case
            // the shape is being drawn through a scaling transform that
            // may not be uniform.
            Point2D x = t.TransformPoint(bounds.TopLeft);
            Point2D y = bounds.Center;
            y = t.TransformPoint(y);

            // Scale up the radius to fill in the corners of the rectangle
            // so final colors are the same.
            double distance = GeometryUtil.GetDistance(y,x);
            float radius = (float)distance;
            // Radius is centre to transformed corner, so the circle covers the whole transformed
            // rectangle.
            path.AddEllipse(y.X-radius,y.Y-radius,2f*radius,2f*radius);
          } else {
            Point2D center = bounds.Center;
            center = t.TransformPoint(center);
            Point2D middleUp = new Point2D(bounds.Center.X,bounds.Top);
            middleUp = t.TransformPoint(middleUp);
            Point2D middleRight = new Point2D(bounds.Right,bounds.Center.Y);
            middleRight = t.TransformPoint(middleRight);

            double dUp = GeometryUtil.GetDistance(center,middleUp);
            double dRight = GeometryUtil.GetDistance(center,middleRight);

            // the one that is shorter determines the size of the ellipse that
            // inscribes the rectangle in its middle.
            // If the width is larger, the smaller distance in Y will be found,
            // for example.
            double distance = Math.Min(dUp,dRight);
            float radius = (float)distance;

            path.AddEllipse(center.X-radius,center.Y-radius,2f*radius,2f*radius);
          }
          
          // Transform is now baked in, so make sure it doesn't happen
          // twice
          t = Transform.Identity;

          break;
        case PathGradientShape.Rectangle:
          path.AddRectangle((RectangleF)bounds);
          break;
        case PathGradientShape.CurrentShape:
          if(p != null) {
            // Maps the shape's own bounds onto Bounds before t, so the outline is scaled into the
            // same space as the other shape types.
            Rectangle2D pathBounds = (Rectangle2D)p.GetBounds();
            Transform tRect = new Transform(pathBounds, bounds);
            path.AddPath(p, false);
            t = tRect*t;
          }
          else {
            // Without a path, CurrentShape falls back to the Rectangle shape.
            path.AddRectangle((RectangleF)bounds);
          }
          break;
      }

      if(!t.IsIdentity) {
        // The matrix is a GDI+ object, so it is disposed even when the transform throws.
        System.Drawing.Drawing2D.Matrix matrix = t.ToMatrix();
        try {
          path.Transform(matrix);
        }
        finally {
          if ( matrix != null ) matrix.Dispose();
        }
      }

      return path;
    }

    private Transform GetScaleTransform(Rectangle2D bbox) {
      Transform t;

      // Can't do any scaling unless this variable is set
      if (CoordinateSpace != CoordinateSpace.ObjectBBox) {
        return Transform.Identity;
      }

      t = new Transform(_defaultBounds, bbox);

      return t;
    }

    internal Transform GetFillTransform(Rectangle2D bbox) {
      Transform t;

      t = GetScaleTransform(bbox);
      // The user Transform is applied first, then the scale to the object box.
      t = Transform * t;

      return t;
    }

    /// <summary>
    /// Gets a custom brush object associated
    /// with this fill within the given bounding box.
    /// </summary>
    /// <param name="bbox">
    /// The bounding box of the object within which
    /// the gradient fill will be drawn.
    /// </param>
    /// <param name="p">
    /// The current path of the object within which
    /// the gradient fill will be drawn.
    /// </param>
    /// <returns>
    /// A brush object to be used to draw the given object.
    /// </returns>
    public override Brush GetBrush(Rectangle2D bbox, GraphicsPath p) {
      // A zero-width or zero-height box yields a transparent brush rather than building a path
      // gradient on a degenerate area.
      if (bbox.Width == 0 || bbox.Height == 0) {
        return new SolidBrush(Color.Transparent);
      }

      Transform transform = GetFillTransform(bbox);
      
      // Calls the corrected path, whose shape reaches the box corners so the outer colours are not
      // cut off; PathGradientBrush is built from it, which lets the path be disposed here.
      using (GraphicsPath path = GetFillPath(p, transform, true)) {
        PathGradientBrush brush = new PathGradientBrush(path);

        // Map the center point through the fill transformation.
        brush.CenterPoint = (PointF)transform.TransformPoint(CenterPoint);

        // Generate discrete color blend
        // When we have discrete colors, we always generate a specific
        // blend. Compared to the native GradientBrush, it will handle
        // the ellipse way better especially on the edges of the ellipse.
        if (_stops.Count > 0
            || _type == PathGradientShape.Ellipse
            || _type == PathGradientShape.Circle) {
          Rectangle2D bound = this._rect;
          if ( this.CoordinateSpace == CoordinateSpace.ObjectBBox ) {
            // Blend distances are worked out in the object's space so the circle factor matches
            // the drawn proportions.
            bound = Fill.GetRelativeBBoxTransform( bbox )
               .TransformRectangle(bound);
          }
          
          brush.InterpolationColors = ComputeBlendPath(bound);
        }
        else {
          // Without stops, rectangle and outline shapes use the brush's two-colour mode:
          // StartColor on the edge, EndColor at the centre.
          Color outer = GetTransparentColor(StartColor);
          Color inner = GetTransparentColor(EndColor);
          
          // Use brush
          brush.CenterColor = inner;
          brush.SurroundColors = new Color[] { outer };
          
          if (BlendType == BlendType.SigmaBell) {
            brush.SetSigmaBellShape(1);
          }
        }
        
        brush.WrapMode = this.WrapMode;

        return brush;
      }
    }

    /// <summary>
    /// Positions run from 0 at the path edge to 1 at the centre. Ellipse and circle compress the
    /// gradient into the inner part that the inflated path would have covered without correction.
    /// </summary>
    internal ColorBlend ComputeBlendPath(Rectangle2D rect) {
      if (_type == PathGradientShape.Ellipse
          || _type == PathGradientShape.Circle) {
        double factor = 1;

        switch (_type) {
          case PathGradientShape.Ellipse:
            // The ellipse path was enlarged by sqrt(2), so only 1/sqrt(2), about 0.707, of the
            // radius lies inside the original ellipse.
            factor = sqrt2/2;
            break;
          case PathGradientShape.Circle:
            double maxDist = Math.Sqrt(rect.Width/2*(rect.Width/2)
                                       + rect.Height/2*(rect.Height/2));
            double minDist = Math.Min(rect.Width/2, rect.Height/2);
            // For a 100 x 60 box, min half 30 and corner distance about 58.3 give a factor of
            // about 0.514.
            factor = minDist/maxDist;
            break;
        }

        // Three entries besides the stops: start at 0, start again at 1-factor, and end at 1.
        ColorBlend colorBlend = new ColorBlend(_stops.Count + 3);
        Color[] colors = new Color[_stops.Count + 3];
        float[] positions = new float[_stops.Count + 3];

        // Add Start Color Info
        colors[0] = GetTransparentColor(StartColor);
        positions[0] = 0;
        colors[1] = colors[0];
        // The start colour is held flat from the edge to 1-factor, so the area outside the
        // inscribed shape gets a single colour.
        positions[1] = (float)(1-factor);

        // Add End Color Info
        colors[colors.Length - 1] = GetTransparentColor(EndColor);
        positions[colors.Length - 1] = 1;

        // Add gradient stops in between
        int cid = 2;
        foreach (GradientStop stop in _stops) {
          colors[cid] = GetTransparentColor(stop.Color);
          // Stop offsets are scaled into the inner band. With factor 0.707, offset 0 lands at
          // about 0.293 and offset 1 lands at 1. Stops are assumed to be in offset order.
          positions[cid++] = (float)(1-(1-stop.Offset)*factor);
        }

        colorBlend.Colors = colors;
        colorBlend.Positions = positions;

        return colorBlend;
      }
      else {
        // Initialize the colorBlend
        return ComputeColorBlend();
      }
    }

    /// <summary>
    /// Populates the serialization context object
    /// with the gradient fill state.
    /// </summary>
    /// <param name="info">The serialization info.</param>
    /// <param name="context">The serialization context.</param>
    [SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
    internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
      // Serialize the base class
      base.GetObjectData(info, context);
      // Serialize this class
      info.AddValue("center", _centerPoint);
      // Keys must stay in step with the serialization constructor.
      info.AddValue("bounds", _rect);
      info.AddValue("type", _type);
      info.AddValue("transform", _transform);
    }

    /// <summary>
    /// Returns a hash code of the object.
    /// </summary>
    /// <returns>A hash code object.</returns>
    public override int GetHashCode() {
      // _rect is not part of the hash; fills that differ only in Bounds share a hash code, which
      // is allowed since Equals still tells them apart.
      return base.GetHashCode() ^ _centerPoint.GetHashCode() ^ _type.GetHashCode()
        ^ _transform.GetHashCode();
    }

    /// <summary>
    /// Determines the equality of two objects.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns>true if fills are the same.</returns>
    public override bool Equals(object obj) {
      bool baseEquals = base.Equals(obj);
      if (baseEquals && obj is PathGradientFill) {
        PathGradientFill fill = (PathGradientFill)obj;
        return (fill._centerPoint == _centerPoint) &&
          (fill._rect.Equals(_rect)) && (fill._type == _type) && (fill._transform == _transform);
      } else {
        return false;
      }
    }

    /// <summary>
    /// Returns a string that represents the gradient fill.
    /// </summary>
    /// <returns>A string.</returns>
    public override string ToString() {
      return "(PathGradientFill)";
    }
  }
}
