using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Properties;
using ILOG.Diagrammer.Util;
using Control = System.Windows.Forms.Control;

namespace ILOG.Diagrammer.Windows.Forms {
  /// <summary>
  /// An view interactor that creates polypoints shapes.
  /// </summary>
  public class CreatePolyPointsInteractor : ViewInteractor, 
                                            IGraphicObjectFactoryProvider,
                                            IPolyPointsShapeFactory, 
                                            IGraphicObjectFactory,
                                            IServiceProvider,
                                            IFillProvider,
                                            IStrokeProvider {

    internal bool _snapToGrid = true;
    internal bool _freeHandMode = false;
    internal bool _endOnRightClick = true;
    internal float _minDistance = 5;
    internal IPolyPointsShapeFactory _factory = PolylineFactory;
    internal Stroke _defaultStroke = DefaultShapeStroke;
    internal Fill _defaultFill = DefaultShapeFill;
    internal Stroke _ghostStroke = new Stroke(Color.Black, 0f);
    internal bool _cancelOnDisconnect = false;

    internal int _count = 0;
    internal IPolyPointsShape _createdObject = null;

    // temporary building points.
    internal Point2D[] _points;
    // Used to store the last point when the mouse is leaving the view.
    private Point2D _lastPt;

    private static readonly object EventFactoryChanged = new object();
    private static readonly object EventSnapToGridChanged = new object();
    private static readonly object EventFreeHandModeChanged = new object();
    private static readonly object EventDefaultStrokeChanged = new object();
    private static readonly object EventDefaultFillChanged = new object();
    private static readonly object EventMinDistanceBetweenPointsChanged = new object();
    private static readonly object EventEndOnRightClickChanged = new object();
    private static readonly object EventCancelOnDisconnectChanged = new object();
    private static readonly object EventCursorChanged = new object();

    private static readonly Stroke DefaultShapeStroke = CreateDefaultShapeStroke();
    private static readonly Fill DefaultShapeFill = CreateDefaultShapeFill();
    private static readonly int GhostMarkerWidth = 3;

    // Default polyline for using the CreatePolyPointsInteractor without specifying a shape factory.
    public static readonly IPolyPointsShapeFactory CurveFactory = new GenericPolyPointsShapeFactory(typeof(Curve));
    public static readonly IPolyPointsShapeFactory ClosedCurveFactory = new GenericPolyPointsShapeFactory(typeof(ClosedCurve));
    public static readonly IPolyPointsShapeFactory PolygonFactory = new GenericPolyPointsShapeFactory(typeof(Polygon));
    public static readonly IPolyPointsShapeFactory PolylineFactory = new GenericPolyPointsShapeFactory(typeof(Polyline));

    internal class GenericPolyPointsShapeFactory : IPolyPointsShapeFactory, IGraphicObjectFactory {
      public GenericPolyPointsShapeFactory(Type type) {
        _type = type;
      }
      public IPolyPointsShape CreateInstance(IServiceProvider serviceProvider) {
        IPolyPointsShape polyPointsShape = Activator.CreateInstance(_type) as IPolyPointsShape;
        // Fill is applied only to closed shapes, while stroke is applied to any Shape. Without a
        // service provider the shape keeps its own defaults.
        if (serviceProvider != null && polyPointsShape is Shape) {
          Shape shape = polyPointsShape as Shape;
          if (polyPointsShape.IsClosed) {
            IFillProvider fillProvider = serviceProvider.GetService(typeof(IFillProvider)) as IFillProvider;
            if (fillProvider != null)
              shape.Fill = fillProvider.Fill;
          }
          IStrokeProvider strokeProvider = serviceProvider.GetService(typeof(IStrokeProvider)) as IStrokeProvider;
          if (strokeProvider != null)
            shape.Stroke = strokeProvider.Stroke;
        }
        return polyPointsShape;
      }
      public int MinimumNumberOfPoints {
        get { return 2; }
      }
      public int MaximumNumberOfPoints {
        get { return int.MaxValue; }
      }

      GraphicObject IGraphicObjectFactory.CreateInstance(IServiceProvider serviceProvider) {
        return CreateInstance(serviceProvider) as GraphicObject;
      }

      private Type _type;
    }

    private static Fill CreateDefaultShapeFill() {
      // The default fill is frozen because this single static instance is shared by every
      // interactor.
      Fill result = new SolidFill(Color.LightGreen);
      result.Freeze();
      return result;
    }

    private static Stroke CreateDefaultShapeStroke() {
      // The default stroke is frozen because this single static instance is shared by every
      // interactor.
      Stroke result = new Stroke(Color.Black, 1.0f);
      result.Freeze();
      return result;
    }

    /// <summary>
    /// Initializes an instance of the <see cref="CreatePolyPointsInteractor"/> class.
    /// </summary>
    public CreatePolyPointsInteractor()
      : this(MouseButtons.Left) {
    }

    public CreatePolyPointsInteractor(MouseButtons buttons)
      : this(PolylineFactory, buttons) {
    }

    public CreatePolyPointsInteractor(IPolyPointsShapeFactory shapeFactory)
      : this(shapeFactory, MouseButtons.Left) {
    }

    public CreatePolyPointsInteractor(IPolyPointsShapeFactory shapeFactory, MouseButtons buttons)
      : base(buttons) {
      Factory = shapeFactory;
    }

    #region Browsable properties

    /// <summary>
    /// Indicates the factory that makes the created shape.
    /// </summary>
    [Browsable(false)]
    public IPolyPointsShapeFactory Factory {
      get {
        return _factory;
      }
      set {
        if (value == null)
          throw new ArgumentNullException("value", "Factory cannot be null.");
        if (_factory != value) {
          _factory = value;
          OnFactoryChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializeFactory() {
      // The comparison is by reference, so any factory other than the shared PolylineFactory
      // instance is serialized.
      return Factory != PolylineFactory;
    }

    internal void ResetFactory() {
      Factory = PolylineFactory;
    }

    /// <summary>
    /// Occurs when a new factory is installed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_FactoryChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler FactoryChanged {
      add { Events.AddHandler(EventFactoryChanged, value); }
      remove { Events.RemoveHandler(EventFactoryChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="FactoryChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnFactoryChanged(EventArgs e) {
      FireEvent(EventFactoryChanged, e);
    }

    /// <summary>
    /// Indicates whether the pen snaps to grid when drawing.
    /// </summary>
    [DefaultValue(true)]
    [LocalizedCategory("Appearance")]
    [LocalizedDescription("CreatePolyPointsInteractor_SnapToGridDescription")]
    public bool SnapToGrid {
      get {
        return _snapToGrid;
      }
      set {
        if (value != _snapToGrid) {
          _snapToGrid = value;
          OnSnapToGridChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Occurs when the SnapToGrid property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("CreatePolyPointsInteractor_SnapToGridChangedDescription")]
    public event EventHandler SnapToGridChanged {
      add { Events.AddHandler(EventSnapToGridChanged, value); }
      remove { Events.RemoveHandler(EventSnapToGridChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="SnapToGridChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnSnapToGridChanged(EventArgs e) {
      FireEvent(EventSnapToGridChanged, e);
    }

    /// <summary>
    /// Indicates whether the "freehand" mode is active.
    /// </summary>
    /// <remarks>When the freehand mode is active, points
    /// are added continuously while the mouse is down.</remarks>
    [DefaultValue(false)]
    [LocalizedDescription("CreatePolyPointsInteractor_FreeHandModeDescription")]
    [LocalizedCategory("Behavior")]
    public bool FreeHandMode {
      get {
        return _freeHandMode;
      }
      set {
        if (value != _freeHandMode) {
          _freeHandMode = value;
          OnFreeHandModeChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Indicates whether the FreeHandMode property is changed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_FreeHandModeChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler FreeHandModeChanged {
      add { Events.AddHandler(EventFreeHandModeChanged, value); }
      remove { Events.RemoveHandler(EventFreeHandModeChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="FreeHandModeChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnFreeHandModeChanged(EventArgs e) {
      FireEvent(EventFreeHandModeChanged, e);
    }

    /// <summary>
    /// Indicates the default ink.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_DefaultStrokeDescription")]
    [LocalizedCategory("Appearance")]
    public Stroke DefaultStroke {
      get {
        return _defaultStroke;
      }
      set {
        if (value == null)
          throw new ArgumentNullException("value", "DefaultStroke cannot be null.");
        if (_defaultStroke != value) {
          _defaultStroke = value;
          OnDefaultStrokeChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializeDefaultStroke() {
      return DefaultStroke != DefaultShapeStroke;
    }

    internal void ResetDefaultStroke() {
      DefaultStroke = DefaultShapeStroke;
    }

    /// <summary>
    /// Occurs when the DefaultStroke property is changed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_DefaultStrokeChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler DefaultStrokeChanged {
      add { Events.AddHandler(EventDefaultStrokeChanged, value); }
      remove { Events.RemoveHandler(EventDefaultStrokeChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="DefaultStrokeChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnDefaultStrokeChanged(EventArgs e) {
      FireEvent(EventDefaultStrokeChanged, e);
    }

    /// <summary>
    /// Indicates the default fill.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_DefaultFillDescription")]
    [LocalizedCategory("Appearance")]
    public Fill DefaultFill {
      get {
        return _defaultFill;
      }
      set {
        if (_defaultFill != value) {
          _defaultFill = value;
          OnDefaultFillChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializeDefaultFill() {
      return DefaultFill != DefaultShapeFill;
    }

    internal void ResetDefaultFill() {
      DefaultFill = DefaultShapeFill;
    }

    /// <summary>
    /// Occurs when the DefaultFill property is changed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_DefaultFillChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler DefaultFillChanged {
      add { Events.AddHandler(EventDefaultFillChanged, value); }
      remove { Events.RemoveHandler(EventDefaultFillChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="DefaultFillChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnDefaultFillChanged(EventArgs e) {
      FireEvent(EventDefaultFillChanged, e);
    }

    /// <summary>
    /// Indicates the minimum distance between two points (pixels).
    /// When two points are created at a distance less than
    /// this value, the last created point is not added.
    /// </summary>
    [LocalizedCategory("Behavior")]
    [LocalizedDescription("CreatePolyPointsInteractor_MinDistanceBetweenPointsDescription")]
    [DefaultValue(5.0f)]
    public float MinDistanceBetweenPoints {
      get {
        return _minDistance;
      }
      set {
        // Negative values are stored as their absolute value, so -5 and 5 both give a minimum
        // spacing of 5.
        float distance = Math.Abs(value);
        if (_minDistance != distance) {
          _minDistance = distance;
          OnMinDistanceBetweenPointsChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Indicates whether the MinDistanceBetweenPoints property changed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_MinDistanceBetweenPointsChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler MinDistanceBetweenPointsChanged {
      add { Events.AddHandler(EventMinDistanceBetweenPointsChanged, value); }
      remove { Events.RemoveHandler(EventMinDistanceBetweenPointsChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="MinDistanceBetweenPointsChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnMinDistanceBetweenPointsChanged(EventArgs e) {
      FireEvent(EventMinDistanceBetweenPointsChanged, e);
    }

    /// <summary>
    /// Indicates whether a right click adds a point and terminates the point collection creation.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_EndOnRightClickDescription")]
    [LocalizedCategory("Behavior")]
    [DefaultValue(true)]
    public bool EndOnRightClick {
      get {
        return _endOnRightClick;
      }
      set {
        if (_endOnRightClick != value) {
          _endOnRightClick = value;
          OnEndOnRightClickChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Occurs when the EndOnRightClick property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("CreatePolyPointsInteractor_EndOnRightClickChangedDescription")]
    public event EventHandler EndOnRightClickChanged {
      add { Events.AddHandler(EventEndOnRightClickChanged, value); }
      remove { Events.RemoveHandler(EventEndOnRightClickChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="EndOnRightClickChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnEndOnRightClickChanged(EventArgs e) {
      FireEvent(EventEndOnRightClickChanged, e);
    }

    /// <summary>
    /// Indicates whether the interaction should be canceled or accepted upon view change.
    /// </summary>
    [DefaultValue(false)]
    [LocalizedCategory("Behavior")]
    [LocalizedDescription("CreatePolyPointsInteractor_CancelOnDisconnectDescription")]
    public bool CancelOnDisconnect {
      get {
        return _cancelOnDisconnect;
      }
      set {
        if (_cancelOnDisconnect != value) {
          _cancelOnDisconnect = value;
          OnCancelOnDisconnectChanged(EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// Occurs when the CancelOnDisconnect property is changed.
    /// </summary>
    [LocalizedCategory("PropertyChanged")]
    [LocalizedDescription("CreatePolyPointsInteractor_CancelOnDisconnectChangedDescription")]
    public event EventHandler CancelOnDisconnectChanged {
      add { Events.AddHandler(EventCancelOnDisconnectChanged, value); }
      remove { Events.RemoveHandler(EventCancelOnDisconnectChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="CancelOnDisconnectChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnCancelOnDisconnectChanged(EventArgs e) {
      FireEvent(EventCancelOnDisconnectChanged, e);
    }

    /// <summary>
    /// Indicates the number of points already created (read only).
    /// </summary>
    protected int Count {
      get { return _count; }
    }

    private GraphicObjectCreatedEventHandler _objectCreatedHandler = null;

    /// <summary>
    /// Occurs when a graphic object is created.
    /// </summary>
    [LocalizedCategory("Behavior")]
    [LocalizedDescription("CreatePolyPointsInteractor_ObjectCreatedDescription")]
    public event GraphicObjectCreatedEventHandler ObjectCreated {
      // The handler is stored in its own field, not in Events, and add and remove are synchronized
      // on the instance.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        _objectCreatedHandler += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        _objectCreatedHandler -= value;
      }
    }

    /// <summary>
    /// Raises the <see cref="ObjectCreated"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnObjectCreated(GraphicObjectCreatedEventArgs e) {
      if (_objectCreatedHandler != null) {
        _objectCreatedHandler(this, e);
      }
    }

    private Cursor _cursor = Cursors.Cross;

    /// <summary>
    /// The cursor that is used when the interactor is active.
    /// </summary>
    [LocalizedCategory("Appearance")]
    [LocalizedDescription("CreatePolyPointsInteractor_CursorDescription")]
    public Cursor Cursor {
      get {
        return _cursor;
      }
      set {
        if (_cursor != value) {
          // Null falls back to the cross cursor, but the change event still fires whenever the
          // assigned value differs from the current cursor, including null.
          _cursor = value == null ? Cursors.Cross : value;
          OnCursorChanged(EventArgs.Empty);
        }
      }
    }

    internal bool ShouldSerializeCursor() {
      return (_cursor != Cursors.Cross);
    }

    internal void ResetCursor() {
      Cursor = Cursors.Cross;
    }

    /// <summary>
    /// Occurs when the Cursor property is changed.
    /// </summary>
    [LocalizedDescription("CreatePolyPointsInteractor_CursorChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler CursorChanged {
      add { Events.AddHandler(EventCursorChanged, value); }
      remove { Events.RemoveHandler(EventCursorChanged, value); }
    }

    /// <summary>
    /// Raises the <see cref="CursorChanged"/> event.
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnCursorChanged(EventArgs e) {
      FireEvent(EventCursorChanged, e);
    }

    #endregion

    #region Mouse and keyboard events

    // We have to remove last point if needed.
    // We remove a point if the last recorded point is too close
    // to the point just before it in the shape.
    private void RemoveLastPointIfNeeded() {
      // This is a fixed device-pixel threshold, independent of MinDistanceBetweenPoints. A
      // double-click or a right-button release leaves a trailing point on top of the last click,
      // and that point is stripped here.
      const float EPSILON = 4.0f;

      if (_createdObject == null) return;
      Collection<Point2D> points = _createdObject.Points;
      // The shape is never shrunk below the factory minimum or below 2 points, so Validate can
      // still reach its minimum-count check.
      if (points.Count <= GetMinimumNumberOfPoints() || points.Count < 2)
        return;

      Point2D pt1, pt2;

      Transform t = ViewTransform;
      pt1 = t.TransformPoint(points[points.Count - 1]);
      // Both points are compared in device space, so the 4-pixel test does not depend on zoom.
      pt2 = ViewTransform.TransformPoint(points[points.Count - 2]);
      if (GeometryUtil.GetDistance(pt1, pt2) < EPSILON)
        points.RemoveAt(points.Count - 1);
    }

    /// <summary>
    /// Called when the layer receive a Mouse_down event.
    /// </summary>
    /// <param name="e"></param>
    /// <remarks>This method adds the mouse position to the current point list,
    /// and calls the <see cref="AddPoint"/> method.</remarks>
    protected internal override void OnMouseDown(MouseEventArgs e) {
      if ((e.Button & _button) != 0) {
        // here we handle the possible double-clicks.
        if (e.Clicks == 2) {
          RemoveLastPointIfNeeded();
          // This should validate the interaction.            
          StopInteraction(true);
          return;
        }

        // StartInteraction calls Reset, so it must run before AddPoint or the first point would be
        // cleared.
        if (!InOperation)
          StartInteraction();

        // Adds a new point in the ghost.
        Rectangle rc = GetInvalidateRect();
        AddPoint(e.Location);
        rc = Rectangle.Union(rc, GetInvalidateRect());
        InvalidateView(rc);

        // Shapes with a finite maximum finish as soon as enough points have been placed, with no
        // extra right-click needed.
        if (_count >= GetMaximumNumberOfPoints()) {
          StopInteraction(true);
        }
      }
    }

    /// <summary>
    /// Called when the layer receive a Mouse_move event.
    /// </summary>
    /// <param name="e"></param>
    /// <remarks>This method moves the current point in the ghost shape, and
    /// call the <see cref="AddPoint"/> method once if freehand mode is on.</remarks>
    protected internal override void OnMouseMove(MouseEventArgs e) {
      // Move last point in the current shape i.e
      // move the last point of _points with the last mouse position
      // and repaint the ghost.
      if (InOperation) {
        Point2D pos = new Point2D(e.X, e.Y);

        // Invalidate the previous shape.
        Rectangle rc = GetInvalidateRect();


        // Until the first point exists there is no ghost, so mouse moves only repaint an empty
        // rectangle.
        if (_count != 0) {
          _view.EnsureVisible(pos);

          // The snap is applied in view coordinates before converting to logical space, matching
          // what AddPoint does.
          if (ShouldSnap()) {
            pos = _view.SnapToPoint(pos);
          }
          Transform t = ViewTransform;
          pos = t.Inverse().TransformPoint(pos);

          int count, i;

          if (_createdObject != null) {
            // Points beyond index _count are ghost points. They all track the cursor so that every
            // not-yet-clicked point lies under it, and the next click only has to advance _count
            // over one of them.
            count = _createdObject.Points.Count;
            // this is a tricky part..
            // we need to update all the remaining points because we don't know where
            // the user is going to click. All these "ghost" points will be
            // overridden until the end of curve creation.
            if (_count < count - 1) {
              // This branch is taken while the initial minimum-count points are still unclaimed.
              // For example, with a minimum of 4 and _count 1, points 1 to 3 all move together.
              for (i = _count; i < count; i++)
                _createdObject.Points[i] = pos;
            }
            else {
              // Once every initial ghost point has been claimed, only the trailing point is moved.
              // That point is the live rubber-band end.
              _createdObject.Points[count - 1] = pos;
            }
          }

          if (FreeHandMode) {
            // In freehand mode every move also tries to commit a point. CheckDistance thins these
            // to MinDistanceBetweenPoints.
            AddPoint(e.Location);
          }
        }

        rc = Rectangle.Union(rc, GetInvalidateRect());
        InvalidateView(rc);

        if (_count >= GetMaximumNumberOfPoints()) {
          StopInteraction(true);
        }
      }
    }

    private bool ShouldSnap() {
      // Freehand never snaps, and holding Alt suspends snapping temporarily without changing
      // SnapToGrid.
      if (FreeHandMode || ((Control.ModifierKeys & Keys.Alt) != 0))
        return false;
      return SnapToGrid;
    }

    /// <summary>
    /// Called when the layer receive a Mouse_up event.
    /// </summary>
    /// <param name="e"></param>
    /// <remarks>Depending on the current event button and click count,
    /// this method validates or invalidates the current operation.</remarks>
    protected internal override void OnMouseUp(MouseEventArgs e) {
      // Validate the current shape if this is the last point (right mouse button).
      // or if freehand mode is on and mouse-up.
      if (InOperation) {
        // Freehand finishes when the drawing button is released. A right-button release finishes
        // any mode while EndOnRightClick is true.
        if ((FreeHandMode && (e.Button & _button) == _button)
             || (EndOnRightClick && (e.Button & MouseButtons.Right) == MouseButtons.Right)) {
          RemoveLastPointIfNeeded();
          StopInteraction(true);
        }
      }
    }

    /// <summary>
    /// Called when the layer receive a Key_down event.
    /// </summary>
    /// <param name="e"></param>
    /// <remarks>Depending on the current operation and key code,
    /// this method can cancel the current operation.</remarks>
    protected internal override void OnKeyDown(KeyEventArgs e) {
      // Invalidate the current shape if Esc key was pressed.
      if (InOperation) {
        if (e.KeyCode == Keys.Escape) {
          Rectangle rc = GetInvalidateRect();
          // The repaint is requested before StopInteraction, while _createdObject still exists and
          // its bounds can be computed.
          InvalidateView(GetInvalidateRect());

          StopInteraction(false);
        }
      }
    }

    /// <summary>
    /// Called when the mouse leaves the view.
    /// </summary>
    /// <param name="e"></param>
    protected internal override void OnMouseLeave(EventArgs e) {
      if (InOperation) {
        // We first invalidate the whole ghost.
        Rectangle rc = GetInvalidateRect();
        if (_createdObject != null) {
          // Leaving the view folds the moving point back onto the previous point, so the ghost
          // shows no segment to the off-view position. The moving point is kept in _lastPt so
          // OnMouseEnter can restore it.
          _lastPt = _createdObject.Points[_createdObject.Points.Count - 1];
          _createdObject.Points[_createdObject.Points.Count - 1]
            = _createdObject.Points[_createdObject.Points.Count - 2];
        }
        InvalidateView(rc);
      }
    }

    /// <summary>
    /// Called when the mouse enters the view.
    /// </summary>
    /// <param name="e"></param>
    protected internal override void OnMouseEnter(EventArgs e) {
      if (InOperation) {
        if (_createdObject != null)
          _createdObject.Points[_createdObject.Points.Count - 1] = _lastPt;
        InvalidateView(GetInvalidateRect());
      }
    }

    #endregion

    #region Operational methods
    /// <summary>
    /// Core handling to stop the operation.
    /// </summary>
    /// <param name="validate">Whether the current operation should be validated.</param>
    protected override void StopInteraction(bool validate) {
      // The shape must be committed before the base stops the interaction. StartInteraction clears
      // _createdObject only on the next start, so the ghost is still present here.
      if (validate)
        Validate();
      base.StopInteraction(validate);

      UpdateStatusBarText();
    }

    /// <summary>
    /// Core handling to start the operation.
    /// </summary>
    protected override void StartInteraction() {
      // The previous shape's state is cleared before the base begins a new operation.
      Reset();
      base.StartInteraction();

      UpdateStatusBarText();
    }

    // Resets all the fields.
    private void Reset() {
      _count = 0;
      _points = null;
      _createdObject = null;
      _lastPt = Point2D.Empty;
    }

    #endregion

    /// <summary>
    /// Called to update the displayed status when the interaction operation changes.
    /// </summary>
    internal override void UpdateStatusBarText() {
      string statusText = null;
      if (View != null) {
        if (!InOperation) {
          if (FreeHandMode)
            statusText = Resources.CreatePolyPointsInteractor_Status_NoOp_Freehand;
          else
            statusText = Resources.CreatePolyPointsInteractor_Status_NoOp_NoFreehand;
        }
        else {
          if (FreeHandMode)
            statusText = Resources.CreatePolyPointsInteractor_Status_InOp_Freehand;
          else {
            statusText = Resources.CreatePolyPointsInteractor_Status_InOp_NoFreehand;
            if (EndOnRightClick)
              statusText += Resources.CreatePolyPointsInteractor_Status_EndOnRightClick;
          }
        }
      }
      SetStatusBarText(statusText);
    }

    #region Template methods
    /// <summary>
    /// Returns the minimum number of points required to create the current ghost shape.
    /// </summary>
    /// <returns>The minimum number of points required.</returns>
    protected virtual int GetMinimumNumberOfPoints() {
      return _factory.MinimumNumberOfPoints;
    }

    /// <summary>
    /// Returns the maximum number of points allowed for the current ghost shape.
    /// </summary>
    /// <returns>The maximum number of points allowed.</returns>
    protected virtual int GetMaximumNumberOfPoints() {
      return _factory.MaximumNumberOfPoints;
    }

    #endregion

    /// <summary>
    /// Stops the interaction when the view is going to change, if this interaction is in operation.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    protected override void OnViewChanging(ViewChangedEventArgs args) {
      // Stop the interaction when the view is going to change.
      if ((args.OldView != null) && InOperation)
        StopInteraction(!_cancelOnDisconnect);
      base.OnViewChanging(args);
    }

    /// <summary>
    /// Restores the view cursor when the view has changed.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    protected override void OnViewChanged(ViewChangedEventArgs args) {
      if (args.OldView != null)
        args.OldView.RestoreCursor();
      if (args.NewView != null)
        SetViewCursor(Cursor);
      base.OnViewChanged(args);
    }

    // Generic handling to validate an operation.
    private void Validate() {

      // Validate non-freehand shape.
      // Remove useless points.   
      if (_createdObject != null) {
        Collection<Point2D> points = _createdObject.Points;

        // First remove the last moving point.
        int maxCount = GetMaximumNumberOfPoints();
        // Points beyond the maximum, such as a trailing moving point, are discarded first so the
        // count check below sees only real points.
        if (points.Count > maxCount) {
          points.RemoveRange(maxCount, points.Count - maxCount);
        }
        // Then check whether we got enough points.
        int minCount = GetMinimumNumberOfPoints();
        // With too few points nothing is created and the ghost is simply dropped.
        if (points.Count >= minCount) {
          DoIt();

          // Final invalidate.
          InvalidateView(GetInvalidateRect());
        }
      }
    }

    /// <summary>
    /// Returns the container that will hold the created object.
    /// </summary>
    /// <param name="p">The position in the view.</param>
    /// <param name="obj">The created object.</param>
    /// <returns>The target container.</returns>
    public virtual GraphicContainer GetTargetContainer(System.Drawing.Point p, GraphicObject obj) {
      GraphicObject hit = HitTest(p);
      if (hit == null)
        return this.GetInteractiveContainer();
      return DiagramUtil.GetDropTarget(hit, View, obj);
    }

    /// <summary>
    /// Do something to the generated shape.
    /// </summary>
    /// <remarks>This method calls the CreatePolyPointsShape method.</remarks>
    protected virtual void DoIt() {
      // Used when an object has been successfully created.
      DesignerTransaction transaction
        = CreateTransaction(string.Format(Resources.ViewInteractor_CreateObjectTransactionDescription,
                                          "object"));
      try {
        // Create the shape.
        IPolyPointsShape shape = CreatePolyPointsShape(this);

        // Add the graphic object if it was created.
        if (shape == null)
          return;
        GraphicObject g = shape as GraphicObject;
        if (g == null) {
          throw new InvalidCastException("Can only add GraphicObjects !");
        }

        // Now transform all points to the logical space.
        Point2D[] points = GetPoints(true);

        // Now that the object has been correctly configured - draws first in test mode,
        // only if it is attached to a container, we determine the right container for it.
        Point2D pt = points[0];
        // The first point, truncated to integers, decides which container receives the shape.
        GraphicContainer container = GetTargetContainer(new Point((int)pt.X, (int)pt.Y), g);
        QueryDropTargetEventArgs qdtea = new QueryDropTargetEventArgs(container, pt, g);
        View.OnQueryDropTargetGraphic(qdtea);
        // A handler can veto the creation or pick another container. Returning here leaves the
        // transaction uncommitted, and the finally block cancels it.
        if (qdtea.Cancel || qdtea.DropTarget == null) {
          return;
        }
        container = qdtea.DropTarget;

        // Listeners are notified before the points are set and before the object is added to the
        // container.
        OnObjectCreated(new GraphicObjectCreatedEventArgs(g));

        Transform vt = View.GetLogicalTransformToView(container);
        vt = vt.Inverse();
        // The changing/changed notifications wrap the point replacement so designer undo can
        // record it inside the transaction.
        DiagramUtil.RaiseComponentChanging(g, "Points");
        vt.TransformPoints(points);
        shape.Points.Clear();
        shape.Points.AddRange(points);
        DiagramUtil.RaiseComponentChanged(g, "Points");

        AddGraphicObject(shape as GraphicObject, container);

        // All right, we can now commit the transaction.
        if (transaction != null)
          transaction.Commit();
      }
      finally {
        // Cancel the transaction if not completed.
        if ((transaction != null) && !transaction.Committed) {
          transaction.Cancel();
        }
      }
    }

    /// <summary>
    /// Adds the created point curve to the specified container.
    /// </summary>
    /// <param name="obj">The curve to add.</param>
    /// <param name="container">The container that will hold the new curve.</param>
    protected virtual void AddGraphicObject(GraphicObject obj, GraphicContainer container) {
      AddObject(obj, container);
    }

    #region Geometric methods

    /// <summary>
    /// Factory method to create the polypoints shape.
    /// </summary>
    /// <param name="serviceProvider">The service provider.</param>
    /// <returns>A new instance of <see cref="IPolyPointsShape"/>.</returns>
    protected virtual IPolyPointsShape CreatePolyPointsShape(IServiceProvider serviceProvider) {
      if (_factory == null)
        return null;
      return _factory.CreateInstance(serviceProvider);
    }

    /// <summary>
    /// Used to determine the area to invalidate.
    /// </summary>
    /// <returns>The rectangle to invalidate.</returns>
    protected virtual Rectangle GetInvalidateRect() {
      if (_createdObject == null)
        return Rectangle.Empty;

      Rectangle2D bounds = ((GraphicObject)_createdObject).GetStyledBounds(ViewTransform);
      // The bounds are grown by the full marker size, 2 * 3 + 1 = 7 pixels per side, so the square
      // point markers drawn outside the shape's stroke are also repainted.
      bounds.Inflate(2 * GhostMarkerWidth + 1, 2 * GhostMarkerWidth + 1);
      return DrawUtil.CropRectangle(bounds);
    }

    /// <summary>
    /// Returns true if the given point is a appropriate one to add to the shape.
    /// </summary>
    /// <param name="point">The point to add.</param>
    /// <returns>True if the point can be used.</returns>
    /// <remarks>This method should be overridden when trying to reduce
    /// the number of added points, or limit the place where points
    /// may be added.</remarks>
    protected virtual bool Accept(Point2D point) {
      return true;
    }

    /// <summary>
    /// Returns the points of the created shape. The user has to specify
    /// whether the returned points should be transformed, i.e. should be
    /// the logical points of the current ghost. If not, the returned points
    /// will be the device points in the current ghost.
    /// </summary>
    /// <param name="transformed">True to transformed logical points.</param>
    /// <returns>The current points of the ghost.</returns>
    protected Point2D[] GetPoints(bool transformed) {
      // An empty array is returned until the first point has been placed. Otherwise every point of
      // the ghost, including ghost and moving points, is returned.
      int n = _count;
      // Recall count = number of points stored in _points, and
      // the current size of the ghost is count - 1.
      if (_createdObject == null || n < 1)
        return new Point2D[0];

      Point2D[] points = _createdObject.Points.ToArray();
      ((transformed) ? ViewTransform : Transform.Identity).TransformPoints(points);
      return points;
    }

    /// <summary>
    /// Adds a point to the list of points used to create the shape.
    /// </summary>
    /// <param name="point">The point position in the view.</param>
    /// <remarks>This method take the snap-to-grid option into account when a new point is added,
    /// and verifies whether the new point could be added regarding the previously
    /// added point about the distance.</remarks>
    protected void AddPoint(System.Drawing.Point point) {
      Transform t = ViewTransform;
      Point2D pt = new Point2D(point.X, point.Y);
      Point2D ptl = pt;

      Transform it = t.Inverse();
      ptl = it.TransformPoint(ptl);

      // Take the possibility to cancel the given point.
      if (!Accept(ptl))
        return;

      // Snap the point to the grid if needed and transform it in the logical space.
      if (ShouldSnap()) {
        pt = _view.SnapToPoint(pt);
        ptl = pt;
        ptl = t.Inverse().TransformPoint(pt);
      }
      AddPointOpaque(ptl, t);
    }

    // Opaque handling to add a point to the list of points used to
    // create the current shape. Takes the distance into account
    // to refuse the given point.
    private void AddPointOpaque(Point2D point, Transform t) {
      if (_createdObject == null) {
        // The ghost is built without a service provider, so GenericPolyPointsShapeFactory leaves
        // its fill and stroke unset. The final shape in DoIt is built with this instance as
        // provider and receives DefaultFill and DefaultStroke.
        _createdObject = CreatePolyPointsShape(null);
        if (_createdObject != null) {
          // The shape starts with the factory's minimum number of points, all at the first click,
          // so it can be painted as a valid ghost at once. With the default minimum of 2, the
          // second copy becomes the moving point that follows the mouse.
          Point2D[] points = new Point2D[GetMinimumNumberOfPoints()];
          for (int i = 0; i < points.Length; i++)
            points[i] = point;
          _createdObject.Points.Clear();
          _createdObject.Points.AddRange(points);
          _count = 1;
        }
      }
      else {
        // first, we have to see whether we have many ghost points.
        if (_count < _createdObject.Points.Count - 1) {
          // means we have many ghost points to delete because
          // the user has used the interactor while popping buttons.
          // The previous ghost points (defined by _count forward) have
          // been updated during the user interaction, so there is no
          // need to update them now.
          _count++;
        }
        else { // we build a new curve point.
          // The first real point (_count 1) has nothing before it to compare with, so spacing is
          // only enforced from the second committed point on.
          if (_count > 1) {
            Point2D pt1 = point;
            // This compares with the last committed point at _count - 1, not with the trailing
            // moving point.
            Point2D pt2 = _createdObject.Points[_count - 1];
            // First transform in device points.
            pt1 = t.TransformPoint(pt1);
            pt2 = t.TransformPoint(pt2);
            // Now check whether we have the enough distance between 2 points.
            if (!CheckDistance(pt1, pt2))
              return;
          }
          _createdObject.Points.Add(point);
          _count++;
        }
      }
    }

    // Make the correct number of points in the point buffer.
    private Point2D[] MakePoints(int count) {
      // This helper sizes a reusable buffer. The first call allocates count + 2 slots; later calls
      // double the length until it reaches count, for example 5 becoming 10 and then 20 for a
      // count of 17.
      int length = (_points != null) ? _points.Length : 0;

      if (length == 0) {
        length = count + 2;
        _points = new Point2D[length];
        int i = length;
        while (i-- > 0)
          _points[i] = new Point2D();
        return _points;
      }
      if (length < count) {
        int oldLength = length;
        while (length < count)
          length *= 2;
        Point2D[] oldPoints = _points;
        _points = new Point2D[length];
        Array.Copy(oldPoints, 0, _points, 0, oldLength);
        for (int i = oldLength; i < length; i++)
          _points[i] = new Point2D(0, 0);
      }
      return _points;
    }

    // Checks whether the 2 given points are distant enough regarding
    // the minimal distance between 2 points.
    private bool CheckDistance(Point2D p1, Point2D p2) {
      float dx = p1.X - p2.X;
      float dy = p1.Y - p2.Y;
      // Uses >=, so points exactly MinDistanceBetweenPoints apart are accepted. A distance of 0 is
      // accepted only when the minimum is 0.
      return Math.Sqrt(dx * dx + dy * dy) >= MinDistanceBetweenPoints;
    }

    #endregion

    /// <summary>
    /// Draws the current ghost with a specific logical transform.
    /// </summary>
    /// <param name="context">The drawing context.</param>
    /// <remarks>If the interactor is not in operation or the ghost shape is null,
    /// this method does nothing. Otherwise, the shape is painted with the installed
    /// transform. The points of the ghost are painted as small rectanbles when
    /// the interaction is not in freehand mode.</remarks>
    protected internal override void DrawGhost(DrawingContext context) {
      if (!_inOperation || _createdObject == null)
        return;

      GraphicObject graphic = (GraphicObject)_createdObject;
      context.PushTransform(ViewTransform);
      try {
        graphic.Paint(context);
      }
      finally {
        context.PopTransform();
      }

      // if user use freehand mode, no handles are drawn.
      if (!FreeHandMode) {
        Graphics g = context.Graphics;
        Point2D[] points = GetPoints(true);
        if (points != null && points.Length > 0) {
          using (Pen pen = _ghostStroke.GetPenForBounds()) {
            Point pt = new Point((int)points[0].X, (int)points[0].Y);
            g.DrawRectangle(pen, new Rectangle(pt.X - GhostMarkerWidth,
                                               pt.Y - GhostMarkerWidth,
                                               2 * GhostMarkerWidth + 1, 2 * GhostMarkerWidth + 1));

            for (int i = 1; i < points.Length; i++) {
              pt = new Point((int)points[i].X, (int)points[i].Y);
              g.DrawRectangle(pen, new Rectangle(pt.X - GhostMarkerWidth,
                                                 pt.Y - GhostMarkerWidth,
                                                 2 * GhostMarkerWidth + 1, 2 * GhostMarkerWidth + 1));
            }
          }
        }
      }
    }

    #region IGraphicObjectFactoryProvider implementation
    IGraphicObjectFactory IGraphicObjectFactoryProvider.GraphicObjectFactory {
      get {
        return Factory;
      }
      set {
        // A factory that does not produce poly-points shapes is wrapped so it reports a 2-point
        // minimum and no maximum. Its CreateInstance result is cast with as, so a non-poly-points
        // object yields null.
        if (value is IPolyPointsShapeFactory)
          Factory = (IPolyPointsShapeFactory)value;
        else
          Factory = new FactoryWrapper(value);
      }
    }
    #endregion

    #region IServiceProvider implementation
    object IServiceProvider.GetService(Type serviceType) {
      // The interactor supplies its own default fill and stroke to the factory. All other service
      // requests are forwarded to the site of the interactive container, or yield null when there
      // is none.
      if (typeof(IFillProvider) == serviceType || typeof(IStrokeProvider) == serviceType)
        return this;
      GraphicContainer interactiveContainer = GetInteractiveContainer();
      IServiceProvider sp = (interactiveContainer != null) ? interactiveContainer.Site : null;
      return (sp != null) ? sp.GetService(serviceType) : null;
    }
    #endregion

    #region IStrokeProvider implementation
    Stroke IStrokeProvider.Stroke {
      get { return DefaultStroke; }
      set { DefaultStroke = value; }
    }
    #endregion

    #region IFillProvider implementation
    Fill IFillProvider.Fill {
      get { return DefaultFill; }
      set { DefaultFill = value; }
    }
    #endregion

    #region IPolyPointsShapeFactory implementation
    IPolyPointsShape IPolyPointsShapeFactory.CreateInstance(IServiceProvider serviceProvider) {
      return CreatePolyPointsShape(serviceProvider);
    }

    int IPolyPointsShapeFactory.MinimumNumberOfPoints {
      get { return GetMinimumNumberOfPoints(); }
    }

    int IPolyPointsShapeFactory.MaximumNumberOfPoints {
      get { return GetMaximumNumberOfPoints(); }
    }
    #endregion

    #region IGraphicObjectFactory implementation
    GraphicObject IGraphicObjectFactory.CreateInstance(IServiceProvider serviceProvider) {
      return CreatePolyPointsShape(serviceProvider) as GraphicObject;
    }
    #endregion

    #region FactoryWrapper class
    private class FactoryWrapper : IPolyPointsShapeFactory, IGraphicObjectFactory {
      private IGraphicObjectFactory _factory;
      public FactoryWrapper(IGraphicObjectFactory factory) {
        _factory = factory;
      }

      IPolyPointsShape IPolyPointsShapeFactory.CreateInstance(IServiceProvider serviceProvider) {
        return _factory.CreateInstance(serviceProvider) as IPolyPointsShape;
      }

      int IPolyPointsShapeFactory.MinimumNumberOfPoints {
        get { return 2; }
      }

      int IPolyPointsShapeFactory.MaximumNumberOfPoints {
        get { return int.MaxValue; }
      }

      GraphicObject IGraphicObjectFactory.CreateInstance(IServiceProvider serviceProvider) {
        return _factory.CreateInstance(serviceProvider);
      }
    }
    #endregion
  }
}
