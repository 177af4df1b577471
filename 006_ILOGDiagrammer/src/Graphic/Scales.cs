namespace ILOG.Diagrammer.Graphic
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Text;
  using ILOG.Diagrammer.Design;
  using ILOG.Diagrammer.Util;

  /// <summary>
  /// Represents a linear scale.
  /// </summary>
  [CreateObjectInteractor("ILOG.Diagrammer.Windows.Forms.CreateLineInteractor, ILOG.Diagrammer, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340")]
  [SelectionGraphic(typeof(LineSelectionGraphic))]
  [LocalizedDescription("LinearScale_Description")]
  public class LinearScale : ScaleBase, ILineShape, IPolyPointsShape
  {
    private const LinearScaleTickDirection _defaultTickDirection =
      LinearScaleTickDirection.Left;
    /// <summary>
    /// Keys into the inherited Events list; each event needs its own distinct object instance.
    /// </summary>
    private static readonly object EventTickDirectionChanged = new object();
    private static readonly object EventPointsChanged = new object();

    private Point2DCollection _points;
    private LinearScaleTickDirection _tickDirection;

    #region Constructor

    public LinearScale()
    {
      // The scale always has exactly two points, start and end; the fixed size keeps other code
      // from adding or removing points.
      _points = new Point2DCollection(
        new Point2D[] { new Point2D(0, 0), new Point2D(200, 0) });
      _points.IsFixedSize = true;
      // Point edits raise the graphic changing/changed notifications, so editing StartPoint or
      // EndPoint directly is still tracked.
      _points.CollectionChanging += new EventHandler(PointsIsChanging);
      _points.CollectionChanged += new EventHandler(PointsHasChanged);
    }
    #endregion

    /// <summary>
    /// Gets or sets the starting point of this line.
    /// </summary>
    /// <value>
    /// A <see cref="Point2D"/> value that represents the starting point of this line.
    /// </value>
    /// <remarks>
    /// This is the coordinate of the first point of the <see cref="Points"/> collection.
    /// </remarks>
    [LocalizedDescription("LinearScale_StartPointDescription")]
    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    public Point2D StartPoint
    {
      get { return _points[0]; }
      set { _points[0] = value; }
    }

    /// <summary>
    /// Gets or sets the ending point of this line.
    /// </summary>
    /// <value>
    /// A <see cref="Point2D"/> value that represents the ending point of this line.
    /// </value>
    /// <remarks>
    /// This is the coordinate of the last point of the <see cref="Points"/> collection.
    /// </remarks>
    [LocalizedDescription("LinearScale_EndPointDescription")]
    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    public Point2D EndPoint
    {
      get { return _points[1]; }
      set { _points[1] = value; }
    }

    /// <summary>
    /// Gets or sets the direction of the ticks.
    /// </summary>
    /// <value>
    /// A value that represents the direction of the ticks relative to the direction
    /// of the scale line.
    /// </value>
    /// <remarks>
    /// The direction is relative to the line formed by <see cref="StartPoint" />
    /// and <see cref="EndPoint" />.
    /// <para>
    /// By default, the ticks are on the left of the scale line, that is,
    /// to the left of travelling from <see cref="StartPoint" /> to <see cref="EndPoint" />.
    /// </para>
    /// </remarks>
    [LocalizedDescription("Scale_TickDirectionDescription")]
    [DefaultValue(_defaultTickDirection)]
    [Localizable(true)]
    [LocalizedCategory("Scale_ScaleCategory")]
    public LinearScaleTickDirection TickDirection
    {
      get { return _tickDirection; }
      set
      {
        if (value != _tickDirection)
        {
          LinearScaleTickDirection oldvalue = _tickDirection;

          // Ticks and labels lie outside the line, so switching sides changes the full bounds and
          // not just the geometry bounds.
          GraphicChangeEventArgs args = new GraphicChangeEventArgs(
            this, GraphicChange.Bounds, "TickDirection");
          OnGraphicChanging(args);

          _tickDirection = value;

          OnTickDirectionChanged(oldvalue, value);
          OnGraphicChanged(args);
        }
      }
    }

    /// <summary>
    /// Drops the cached path so the ticks are redrawn on the new side, then raises
    /// TickDirectionChanged.
    /// </summary>
    protected virtual void OnTickDirectionChanged(
      LinearScaleTickDirection oldvalue, LinearScaleTickDirection newvalue)
    {
      InvalidatePathAndCache();
      FireEvent(EventTickDirectionChanged, EventArgs.Empty);
    }

    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("Scale_TickDirectionChangedDescription")]
    public event EventHandler TickDirectionChanged
    {
      add { Events.AddHandler(EventTickDirectionChanged, value); }
      remove { Events.RemoveHandler(EventTickDirectionChanged, value); }
    }

    /// <summary>
    /// Gets a value indicating whether this scale has a predefined preferred width.
    /// </summary>
    /// <value>
    /// <c>false</c> since a linear scale has no predefined preferred width;
    /// the prefered width depends on the start and end points.
    /// </value>
    public override bool HasPreferredWidth
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether this scale has a predefined preferred height.
    /// </summary>
    /// <value>
    /// <c>false</c> since a linear scale has no predefined preferred height;
    /// the prefered height depends on the start and end points.
    /// </value>
    public override bool HasPreferredHeight
    {
      get { return false; }
    }

    protected override Rectangle2D GetGeometryBounds()
    {
      return GeometryUtil.GetRectangleFromPoints(_points);
    }

    /// <summary>
    /// A flat line has zero width or height, so no scale transform can stretch it. In that case the
    /// points are taken from the rectangle's corners.
    /// </summary>
    protected override void SetGeometryBounds(Rectangle2D rect)
    {
      Point2D[] pts = new Point2D[] { StartPoint, EndPoint };
      Rectangle2D bounds = GeometryBounds;

      // Example: a horizontal line from (0,0) to (200,0) has a height of 0. A target rectangle
      // with a height of 50 cannot be reached by scaling.
      if ((bounds.Width == 0 && rect.Width != 0)
          || (bounds.Height == 0 && rect.Height != 0))
      {
        pts[0] = rect.Location;
        pts[1] = rect.BottomRight;
      }
      else
      {
        Transform t = GeometryUtil.ComputeNonNullTransform(bounds, rect);
        t.TransformPoints(pts);
      }
      _points.Set(pts);
    }

    /// <summary>
    /// Same as SetGeometryBounds, but the rectangle is given in the coordinate space of t. Zoom
    /// mode leaves it to the base class.
    /// </summary>
    public override void SetBounds(Transform t, Rectangle2D rect)
    {
      if (ResizeMode == ResizeMode.Zoom)
      {
        base.SetBounds(t, rect);
        return;
      }

      Point2D[] pts = new Point2D[] { StartPoint, EndPoint };
      Rectangle2D bounds = GetBounds(t);

      if ((bounds.Width == 0 && rect.Width != 0)
          || (bounds.Height == 0 && rect.Height != 0))
      {
        pts[0] = rect.Location;
        pts[1] = rect.BottomRight;
        // The corners are in the space of t, so the inverse maps them back to local point
        // coordinates.
        t = t.Inverse();
      }
      else
      {
        Transform t2 = GeometryUtil.ComputeNonNullTransform(bounds, rect);

        // Conjugates the bounds transform by t, so the resize is done in transformed space but
        // applied to local points.
        t2 = t * t2;    // pre multiplication, to do actions in the link coord system
        t2 *= t.Inverse(); // post multiplication, to do actions in the link coord system

        t = t2;
      }
      t.TransformPoints(pts);
      _points.Set(pts);
    }

    protected override void AddBaseLine(GraphicsPath path)
    {
      Shape.AddLineShape(path, StartPoint, EndPoint);
    }

    /// <summary>
    /// p1 is on the line at tickPosition (0 to 1). p2 is spacing1 away, and p3 is a further
    /// spacing2 away on the tick side. p4 is 100 units out along the same normal and gives only a
    /// direction.
    /// </summary>
    protected internal override void ComputeTickPoints(double tickPosition, out Point2D p1, float spacing1, out Point2D p2, float spacing2, out Point2D p3, out Point2D p4)
    {
      Point2D start = StartPoint;
      Point2D end = EndPoint;
      // Horizontal and vertical lines are handled exactly, without trigonometry, to avoid rounding
      // error.
      if (end.Y == start.Y)
      {
        p1 = new Point2D((float)(start.X + tickPosition * (end.X - start.X)), start.Y);

        // Y grows downward, so "left" of a left-to-right line is toward negative Y.
        if ((TickDirection == LinearScaleTickDirection.Left && end.X > start.X) ||
          (TickDirection == LinearScaleTickDirection.Right && end.X < start.X))
        {
          spacing1 = -spacing1;
          spacing2 = -spacing2;
        }
        p2 = new Point2D(p1.X, p1.Y + spacing1);
        p3 = new Point2D(p1.X, p1.Y + spacing1 + spacing2);
        p4 = new Point2D(p1.X, p1.Y + 100);
      }
      else if (end.X == start.X)
      {
        p1 = new Point2D(start.X, (float)(start.Y + tickPosition * (end.Y - start.Y)));

        if ((TickDirection == LinearScaleTickDirection.Left && end.Y < start.Y) ||
          (TickDirection == LinearScaleTickDirection.Right && end.Y > start.Y))
        {
          spacing1 = -spacing1;
          spacing2 = -spacing2;
        }
        p2 = new Point2D(p1.X + spacing1, p1.Y);
        p3 = new Point2D(p1.X + spacing1 + spacing2, p1.Y);
        p4 = new Point2D(p1.X + 100, p1.Y);
      }
      else
      {
        p1 = new Point2D((float)(start.X + tickPosition * (end.X - start.X)), (float)(start.Y + tickPosition * (end.Y - start.Y)));
        // For a general line the normal is the direction angle plus or minus 90 degrees. Left
        // subtracts 90 degrees, which matches the axis-aligned cases when Y points down.
        double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
        if (TickDirection == LinearScaleTickDirection.Left)
          angle -= Math.PI / 2;
        else
          angle += Math.PI / 2;
        double cos = Math.Cos(angle);
        double sin = Math.Sin(angle);
        p2 = new Point2D((float)(p1.X + spacing1 * cos), (float)(p1.Y + spacing1 * sin));
        p3 = new Point2D((float)(p1.X + (spacing1 + spacing2) * cos), (float)(p1.Y + (spacing1 + spacing2) * sin));
        p4 = new Point2D((float)(p1.X + 100 * cos), (float)(p1.Y + 100 * sin));
      }
    }

    /// <summary>
    /// Plain linear interpolation: position 0 gives StartPoint, 1 gives EndPoint. Values outside 0
    /// to 1 extrapolate along the line.
    /// </summary>
    protected override Point2D GetPointFromPosition(double position)
    {
      Point2D start = StartPoint;
      Point2D end = EndPoint;
      return new Point2D(
           (float)(start.X + (position * (end.X - start.X))),
        (float)(start.Y + (position * (end.Y - start.Y))));
    }

    /// <summary>
    /// Reverse of GetPointFromPosition. The point is projected onto the line along the normal, and
    /// the X share is read back. Example: start (0,0), end (100,100), p (100,0) projects to
    /// (50,50), giving 0.5.
    /// </summary>
    protected override double GetPositionFromPoint(Point2D p)
    {
      Point2D start = StartPoint;
      Point2D end = EndPoint;
      // If start and end are the same point, the divisor is zero and a floating-point division
      // gives an infinite or NaN result.
      if (end.Y == start.Y)
        return (p.X - start.X) / (end.X - start.X);
      else if (end.X == start.X)
        return (p.Y - start.Y) / (end.Y - start.Y);
      else
      {
        double angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
        angle += Math.PI / 2;
        Point2D p2 = new Point2D((float)(p.X + 100 * Math.Cos(angle)), (float)(p.Y + 100 * Math.Sin(angle)));
        Point2D p3 = GeometryUtil.GetLineIntersection(start, end, p, p2);
        return (p3.X - start.X) / (end.X - start.X);
      }
    }

    /// <summary>
    /// The changing notification is raised before OnPointsChanging, and the changed one after
    /// OnPointsChanged, so the graphic change brackets the point hooks.
    /// </summary>
    private void PointsIsChanging(object sender, EventArgs args)
    {
      OnGraphicChanging(GraphicChange.GeometryBounds);
      OnPointsChanging();
    }

    private void PointsHasChanged(object sender, EventArgs args)
    {
      OnPointsChanged();
      OnGraphicChanged(GraphicChange.GeometryBounds);
    }

    protected virtual void OnPointsChanging()
    {
    }

    protected virtual void OnPointsChanged()
    {
      InvalidatePathAndCache();
      FireEvent(EventPointsChanged, EventArgs.Empty);
    }

    [LocalizedDescription("LinearScale_PointsChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler PointsChanged
    {
      add { Events.AddHandler(EventPointsChanged, value); }
      remove { Events.RemoveHandler(EventPointsChanged, value); }
    }

    #region IPolyPointsShape
    ILOG.Diagrammer.Util.Collection<Point2D> IPolyPointsShape.Points
    {
      get
      {
        return _points;
      }
    }

    bool IPolyPointsShape.IsClosed
    {
      get
      {
        return false;
      }
    }

    bool IPolyPointsShape.HasFixedNumberOfPoints
    {
      get
      {
        return true;
      }
    }
    #endregion


    /// <summary>
    /// Scales are not associated with text.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public new string Text
    {
      get { return base.Text; }
      set { base.Text = value; }
    }
  }

  /// <summary>
  /// Represents a circular scale.
  /// </summary>
  [LocalizedDescription("CircularScale_Description")]
  [SelectionGraphic(typeof(ArcSelectionGraphic))]
  public class CircularScale : ScaleBase, IArcShape, IRectangularShape
  {
    /// <summary>
    /// These defaults must match the field initializers below, or DefaultValue will wrongly skip
    /// serializing those values.
    /// </summary>
    private const float _defaultStartAngle = 180;
    private const float _defaultSweepAngle = 180;
    private const CircularScaleTickDirection _defaultTickDirection = CircularScaleTickDirection.Outside;
    private static readonly object EventRectangleChanged = new object();
    private static readonly object EventStartAngleChanged = new object();
    private static readonly object EventSweepAngleChanged = new object();
    private static readonly object EventTickDirectionChanged = new object();

    private Rectangle2D _rectangle = new Rectangle2D(0, 0, 100, 100);
    private float _startAngle = 180;
    private float _sweepAngle = 180;
    private CircularScaleTickDirection _tickDirection;

    #region Constructor
    public CircularScale()
      : base()
    {
    }
    #endregion


    /// <summary>
    /// Gets or sets the rectangle in which the circle or ellipse is drawn.
    /// </summary>
    /// <value>The rectangle in which the circle or ellipse is drawn.</value>
    [LocalizedDescription("CircularScale_RectangleDescription")]
    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    public Rectangle2D Rectangle
    {
      get { return _rectangle; }
      set
      {
        if (value != _rectangle)
        {
          Rectangle2D oldvalue = _rectangle;

          GraphicChangeEventArgs args = new GraphicChangeEventArgs(
            this,
            GraphicChange.GeometryBounds, "Rectangle");
          OnGraphicChanging(args);

          _rectangle = value;

          OnRectangleChanged(oldvalue, value);
          OnGraphicChanged(args);
        }
      }
    }

    protected virtual void OnRectangleChanged(Rectangle2D oldvalue, Rectangle2D newvalue)
    {
      InvalidatePathAndCache();
      FireEvent(EventRectangleChanged, EventArgs.Empty);
    }

    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("CircularScale_RectangleChangedDescription")]
    public event EventHandler RectangleChanged
    {
      add { Events.AddHandler(EventRectangleChanged, value); }
      remove { Events.RemoveHandler(EventRectangleChanged, value); }
    }

    /// <summary>
    /// Gets or sets the start angle of the arc in degrees.
    /// </summary>
    /// <value>The start angle of the arc in degrees.</value>
    /// <remarks>
    /// <para>
    /// Let <i>r</i> be the rectangle that bounds the arc, and <i>c</i> the center
    /// of <i>r</i> (<c>Rectangle.X + Rectangle.Width/2, Rectangle.Y + Rectangle.Height/2</c>).
    /// The start angle is the angle between the horizontal line passing through <i>c</i>
    /// and the line passing though <i>c</i> which starts the arc at its start point.
    /// In other words, the start point of the arc is the intersection between
    /// the <i>r</i> ellipse and the <i>d</i> line (where <i>d</i> is the line passing through
    /// <i>c</i> with angle <see cref="StartAngle" />).
    /// </para>
    /// </remarks>
    [LocalizedDescription("CircularScale_StartAngleDescription")]
    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    [DefaultValue(_defaultStartAngle)]
    public float StartAngle
    {
      get { return _startAngle; }
      set
      {
        if (value != _startAngle)
        {
          float oldvalue = _startAngle;

          GraphicChangeEventArgs args = new GraphicChangeEventArgs(
            this,
            GraphicChange.GeometryBounds, "StartAngle");
          OnGraphicChanging(args);

          _startAngle = value;

          OnStartAngleChanged(oldvalue, value);
          OnGraphicChanged(args);
        }
      }
    }

    protected virtual void OnStartAngleChanged(float oldvalue, float newvalue)
    {
      InvalidatePathAndCache();
      FireEvent(EventStartAngleChanged, EventArgs.Empty);
    }

    [LocalizedDescription("CircularScale_StartAngleChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler StartAngleChanged
    {
      add { Events.AddHandler(EventStartAngleChanged, value); }
      remove { Events.RemoveHandler(EventStartAngleChanged, value); }
    }

    /// <summary>
    /// Gets or sets the sweep angle of the arc in degrees.
    /// </summary>
    /// <value>The sweep angle of the arc in degrees.</value>
    /// <remarks>
    /// <para>
    /// Let <i>r</i> be the rectangle that bounds the arc, and <i>c</i> the center
    /// of <i>r</i> (<c>Rectangle.X + Rectangle.Width/2, Rectangle.Y + Rectangle.Height/2</c>).
    /// The sweep angle is the angle of the line that, starting from <i>c</i>,
    /// has an angle equal to <see cref="StartAngle" /> and, starting from the
    /// <i>r</i> ellipse, draws an arc with a length equal to <see cref="SweepAngle" />.
    /// </para>
    /// </remarks>
    [LocalizedDescription("CircularScale_SweepAngleDescription")]
    [Localizable(true)]
    [LocalizedCategory("Geometry")]
    [DefaultValue(_defaultSweepAngle)]
    public float SweepAngle
    {
      get { return _sweepAngle; }
      set
      {
        if (value != _sweepAngle)
        {
          float oldvalue = _sweepAngle;

          GraphicChangeEventArgs args = new GraphicChangeEventArgs(
            this,
            GraphicChange.GeometryBounds, "SweepAngle");
          OnGraphicChanging(args);

          _sweepAngle = value;

          OnSweepAngleChanged(oldvalue, value);
          OnGraphicChanged(args);
        }
      }
    }

    protected virtual void OnSweepAngleChanged(float oldvalue, float newvalue)
    {
      InvalidatePathAndCache();
      FireEvent(EventSweepAngleChanged, EventArgs.Empty);
    }

    [LocalizedDescription("CircularScale_SweepAngleChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler SweepAngleChanged
    {
      add { Events.AddHandler(EventSweepAngleChanged, value); }
      remove { Events.RemoveHandler(EventSweepAngleChanged, value); }
    }

    /// <summary>
    /// Gets or sets the direction of the ticks.
    /// </summary>
    /// <value>A value that represents the direction of the ticks.</value>
    /// <remarks>
    /// <para>
    /// By default, the ticks are outside of the scale arc.
    /// </para>
    /// </remarks>
    [LocalizedCategory("Scale_ScaleCategory")]
    [LocalizedDescription("Scale_TickDirectionDescription")]
    [Localizable(true)]
    [DefaultValue(_defaultTickDirection)]
    public CircularScaleTickDirection TickDirection
    {
      get { return _tickDirection; }
      set
      {
        if (value != _tickDirection)
        {
          CircularScaleTickDirection oldvalue = _tickDirection;

          // As on the linear scale, the tick side affects the full bounds.
          GraphicChangeEventArgs args = new GraphicChangeEventArgs(
            this,
            GraphicChange.Bounds, "TickDirection");
          OnGraphicChanging(args);

          _tickDirection = value;

          OnTickDirectionChanged(oldvalue, value);
          OnGraphicChanged(args);
        }
      }
    }

    protected virtual void OnTickDirectionChanged(
      CircularScaleTickDirection oldvalue, CircularScaleTickDirection newvalue)
    {
      InvalidatePathAndCache();
      FireEvent(EventTickDirectionChanged, EventArgs.Empty);
    }

    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("Scale_TickDirectionChangedDescription")]
    public event EventHandler TickDirectionChanged
    {
      add { Events.AddHandler(EventTickDirectionChanged, value); }
      remove { Events.RemoveHandler(EventTickDirectionChanged, value); }
    }

    protected override Rectangle2D GetGeometryBounds()
    {
      return _rectangle;
    }

    protected override void SetGeometryBounds(Rectangle2D rect)
    {
      Rectangle = rect;
    }

    protected override void AddBaseLine(GraphicsPath path)
    {
      Shape.AddArcShape(path, _rectangle, _startAngle, _sweepAngle);
    }

    /// <summary>
    /// Angles are in degrees, as in the GDI+ arc convention. On an ellipse the parametric angle
    /// differs from the visual angle, so p1 uses the adjusted angle from ScaleAngle. The tick
    /// direction uses the unadjusted radial angle.
    /// </summary>
    protected internal override void ComputeTickPoints(double tickPosition, out Point2D p1, float spacing1, out Point2D p2, float spacing2, out Point2D p3, out Point2D p4)
    {
      double angle = _startAngle + _sweepAngle * tickPosition;
      float xr = _rectangle.Width * 0.5f, yr = _rectangle.Height * 0.5f;
      double a = ScaleAngle(angle, xr, yr);
      angle = angle * Math.PI / 180;
      a = a * Math.PI / 180;
      double acos = Math.Cos(a), asin = Math.Sin(a);
      float xc = _rectangle.X + xr, yc = _rectangle.Y + yr;
      p1 = new Point2D(
        (float)(xc + acos * xr), (float)(yc + asin * yr));
      // Inside ticks point toward the centre, so the outward offsets are negated.
      if (TickDirection == CircularScaleTickDirection.Inside)
      {
        spacing1 = -spacing1;
        spacing2 = -spacing2;
      }
      // With no spacing and no label rotation, every point is p1, and the trigonometry is skipped.
      if (spacing1 != 0 || spacing2 != 0 || AutoRotateLabels)
      {
        if (angle != a)
        {
          acos = Math.Cos(angle);
          asin = Math.Sin(angle);
        }
        p2 = new Point2D((float)(p1.X + acos * spacing1), (float)(p1.Y + asin * spacing1));
        p3 = new Point2D((float)(p2.X + acos * spacing2), (float)(p2.Y + asin * spacing2));
        p4 = new Point2D((float)(p1.X + acos * 100), (float)(p1.Y + asin * 100));
      }
      else
        p2 = p3 = p4 = p1;
    }

    /// <summary>
    /// Converts a visual angle in degrees into the ellipse's parametric angle, using
    /// atan(tan(angle)·w/h). Atan returns only -90 to 90 degrees, so the quadrant is restored
    /// afterward. Example: 135 degrees on a circle (w=h) gives atan(-1) = -45, plus 180, which is
    /// 135.
    /// </summary>
    internal static double ScaleAngle(double angle, float w, float h)
    {
      // Brings the angle only into the range -360 to 360 (one correction step), which is enough
      // for the quadrant checks below.
      if (angle > 360)
        angle = angle - 360;
      else
        if (angle < -360)
          angle = angle + 360;
      angle = angle * Math.PI / 180;
      double a = Math.Atan(Math.Tan(angle) * w / h);
      angle = angle * 180 / Math.PI;
      a = a * 180 / Math.PI;
      if (angle > 270)
        a = a + 360;
      else if (angle > 90)
        a = a + 180;
      else if (angle < -270)
        a = a - 360;
      else if (angle < -90)
        a = a - 180;
      return a;
    }

    /// <summary>
    /// On a full 360-degree circle the minimum and maximum ticks fall on the same spot, so the
    /// minimum label is dropped to avoid overlap.
    /// </summary>
    protected override object GetLabelObject(float tickValue, int labelIndex)
    {
      if (_sweepAngle == 360 && tickValue == Minimum)
        return null;
      else
        return base.GetLabelObject(tickValue, labelIndex);
    }

    protected override Point2D GetPointFromPosition(double position)
    {
      double angle = _startAngle + _sweepAngle * position;
      float xr = _rectangle.Width * 0.5f, yr = _rectangle.Height * 0.5f;
      angle = ScaleAngle(angle, xr, yr);
      angle = angle * Math.PI / 180;
      double acos = Math.Cos(angle), asin = Math.Sin(angle);
      float xc = _rectangle.X + xr, yc = _rectangle.Y + yr;
      return new Point2D(
        (float)(xc + acos * xr), (float)(yc + asin * yr));
    }

    /// <summary>
    /// Maps a point back to 0 to 1 along the arc. w and h are swapped in ScaleAngle because this
    /// goes the opposite way, from the point's angle to the parameter.
    /// </summary>
    protected override double GetPositionFromPoint(Point2D p)
    {
      float xr = _rectangle.Width * 0.5f, yr = _rectangle.Height * 0.5f;
      float xc = _rectangle.X + xr, yc = _rectangle.Y + yr;
      double angle = Math.Atan2(p.Y - yc, p.X - xc);
      angle = angle * 180 / Math.PI;
      angle = ScaleAngle(angle, yr, xr);
      // The angle is unwrapped in the sweep direction, so points just past the start stay
      // positive. A zero sweep divides by zero.
      if (_sweepAngle > 0)
      {
        if (angle < _startAngle)
          angle = angle + 360;
      }
      else if (angle > _startAngle)
        angle = angle - 360;
      return (angle - _startAngle) / _sweepAngle;
    }
  }
}
