using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Diagrammer.Graphic;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// The Windows Forms control that shows a <see cref="GraphicContainer"/>: its content layer and
    /// its selection layer are painted through the view <see cref="Transform"/>, which zoom and
    /// scroll change; mouse input goes to the current <see cref="Interactor"/> and, when
    /// <see cref="DispatchEventsToObjects"/> is set, to the objects under the mouse.
    /// </summary>
    [ToolboxItem(true)]
    public class DiagramView : System.Windows.Forms.Control, IDiagramView, ISupportInitialize
    {
        /// <summary>Calls one of the object event dispatchers of <see cref="GraphicObject"/>.</summary>
        internal delegate void ObjectEventDispatcher(GraphicObject obj, ObjectEventArgs e);

        private readonly GraphicLayerCollection _layers;
        private readonly GraphicLayer _contentLayer;
        private readonly SelectionLayer _selectionLayer;
        private Transform _transform = Transform.Identity;
        private ViewInteractor _interactor;
        private Margins _contentMargins = new Margins(0);
        private Rectangle2D _contentBounds = Rectangle2D.Empty;
        private bool _contentBoundsSet;
        private float _minimumZoom = 0;
        private float _maximumZoom = float.MaxValue;
        private float _defaultZoomFactor = 1.5f;
        private bool _recenterZoom = true;
        private bool _wheelZoom = true;
        private bool _keepAspectRatio = true;
        private bool _autoSizeContent;
        private ResizeMode _autoSizeContentMode = ResizeMode.Scale;
        private ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility _hScrollBar = ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility.AsNeeded;
        private ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility _vScrollBar = ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility.AsNeeded;
        private bool _dispatchEventsToObjects = true;
        private bool _adjustingTransform;
        private int _updateLevel;
        private Cursor _savedCursor;
        private GraphicObject _currentHovered;
        private GraphicLayer _layerHovered;
        private GraphicObject _lastMouseDownObject;
        private GraphicLayer _lastMouseDownLayer;
        private int _lastMouseDownClicks;
        private GraphicObject _mouseCapture;
        private GraphicLayer _mouseCaptureLayer;
        private GraphicObject _keyCapture;
        private GraphicLayer _keyCaptureLayer;
        private readonly Timer _autoScrollTimer = new Timer();
        private Point _autoScrollPoint;
        private object _autoScrollOwner;
        private readonly ToolTip _toolTip = new ToolTip();

        public event ContentChangeEventHandler ContentChanged;
        public event TransformChangeEventHandler TransformChanging;
        public event TransformChangeEventHandler TransformChanged;
        public event EventHandler ViewSizeChanged;
        public event EventHandler ContentBoundsChanged;
        public event EventHandler InteractionStarted;
        public event EventHandler InteractionValidated;
        public event EventHandler InteractionCanceled;
        public event QueryDropTargetEventHandler QueryDropTargetGraphic;
        public event QueryLinkTargetEventHandler QueryLinkTargetGraphic;
        public event QuerySelectedObjectEventHandler QuerySelectedObjectGraphic;
        public event ObjectMoveEventHandler SelectedGraphicObjectMoving;
        public event ObjectMoveEventHandler SelectedGraphicObjectMoved;
        public event ObjectResizeEventHandler SelectedGraphicObjectResizing;
        public event ObjectResizeEventHandler SelectedGraphicObjectResized;
        public event ObjectCopyEventHandler SelectedGraphicObjectCopying;
        public event ObjectCopyEventHandler SelectedGraphicObjectCopied;
        public event ObjectReparentEventHandler SelectedGraphicObjectReparenting;
        public event ObjectReparentEventHandler SelectedGraphicObjectReparented;
        public event LinkCreatedEventHandler GraphicLinkCreated;
        public event LinkConnectedEventHandler GraphicLinkConnected;
        public event EventHandler<FilterAnchorsEventArgs> FilterAnchors;

        public DiagramView() : this(true, true) { }

        /// <summary>Creates a view, with or without its selection layer and its default select interactor.</summary>
        public DiagramView(bool selectionLayer, bool defaultInteractor)
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            _layers = new GraphicLayerCollection(this);
            _contentLayer = new GraphicLayer();
            _layers.Add(_contentLayer);
            if (selectionLayer)
            {
                _selectionLayer = new SelectionLayer();
                _layers.Add(_selectionLayer);
            }
            if (defaultInteractor)
                Interactor = new SelectInteractor();
            _autoScrollTimer.Interval = 50;
            _autoScrollTimer.Tick += AutoScrollTick;
        }

        #region Content and layers
        [DefaultValue(null)]
        public GraphicContainer Content
        {
            get { return _contentLayer.Content; }
            set
            {
                GraphicContainer old = _contentLayer.Content;
                if (ReferenceEquals(old, value))
                    return;
                if (old != null)
                    old.BoundsChanged -= ContentBoundsChangedHandler;
                _contentLayer.Content = value;
                if (value != null)
                    value.BoundsChanged += ContentBoundsChangedHandler;
                if (ContentChanged != null)
                    ContentChanged(this, new ContentChangeEventArgs(old, value));
                OnContentBoundsChanged();
                Invalidate();
            }
        }

        private void ContentBoundsChangedHandler(object sender, EventArgs e)
        {
            OnContentBoundsChanged();
        }

        private void OnContentBoundsChanged()
        {
            if (_autoSizeContent && !_adjustingTransform)
                ShowAll();
            if (ContentBoundsChanged != null)
                ContentBoundsChanged(this, EventArgs.Empty);
        }

        internal GraphicLayerCollection Layers { get { return _layers; } }

        internal GraphicLayer ContentLayer { get { return _contentLayer; } }

        internal SelectionLayer SelectionLayer { get { return _selectionLayer; } }

        [Browsable(false)]
        public SelectionService Selection
        {
            get { return _selectionLayer != null ? _selectionLayer.Selection : null; }
        }

        [Browsable(false)]
        public SelectionStyle SelectionStyle
        {
            get { return _selectionLayer != null ? _selectionLayer.SelectionStyle : null; }
        }

        public event SelectionChangedEventHandler SelectionChanged
        {
            add { if (_selectionLayer != null) _selectionLayer.SelectionChanged += value; }
            remove { if (_selectionLayer != null) _selectionLayer.SelectionChanged -= value; }
        }

        public event CreateSelectionGraphicEventHandler CreateSelectionGraphic
        {
            add { if (_selectionLayer != null) _selectionLayer.CreateSelectionGraphic += value; }
            remove { if (_selectionLayer != null) _selectionLayer.CreateSelectionGraphic -= value; }
        }

        public GraphicObject[] GetSelectedObjects()
        {
            return _selectionLayer != null ? new List<GraphicObject>(_selectionLayer.SelectedObjects).ToArray() : new GraphicObject[0];
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewInteractor Interactor
        {
            get { return _interactor; }
            set
            {
                if (ReferenceEquals(_interactor, value))
                    return;
                if (_interactor != null)
                    _interactor.View = null;
                _interactor = value;
                if (_interactor != null)
                {
                    if (_interactor.View != null)
                        _interactor.View.Interactor = null;
                    _interactor.View = this;
                }
            }
        }

        [DefaultValue(true)]
        public bool DispatchEventsToObjects
        {
            get { return _dispatchEventsToObjects; }
            set { _dispatchEventsToObjects = value; }
        }
        #endregion

        #region Transform, zoom and scroll
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Transform Transform
        {
            get { return _transform; }
            set
            {
                if (value == null)
                    value = Transform.Identity;
                if (_transform == value)
                    return;
                TransformChangeEventArgs args = new TransformChangeEventArgs(value);
                if (TransformChanging != null)
                    TransformChanging(this, args);
                // A handler may veto the change or replace the new transform.
                if (args.Cancel)
                    return;
                _transform = args.Transform;
                if (TransformChanged != null)
                    TransformChanged(this, args);
                Invalidate();
            }
        }

        /// <summary>The content-to-view transform (same as <see cref="Transform"/>).</summary>
        [Browsable(false)]
        public Transform ViewTransform
        {
            get { return _transform; }
        }

        [Browsable(false)]
        public bool AdjustingTransform
        {
            get { return _adjustingTransform; }
            set { _adjustingTransform = value; }
        }

        [Browsable(false)]
        public Size2D ViewSize
        {
            get { return new Size2D(ClientSize.Width, ClientSize.Height); }
        }

        /// <summary>The visible part of the content, in content coordinates, rounded out.</summary>
        [Browsable(false)]
        public Rectangle ViewRectangle
        {
            get
            {
                Rectangle2D r = _transform.Inverse().TransformRectangle(new Rectangle2D(Point2D.Empty, ViewSize));
                return Rectangle.FromLTRB((int)Math.Floor(r.Left), (int)Math.Floor(r.Top), (int)Math.Ceiling(r.Right), (int)Math.Ceiling(r.Bottom));
            }
        }

        /// <summary>The bounds of the content in content coordinates, unless set; empty for a content with nothing in it.</summary>
        [Browsable(false)]
        public Rectangle2D ContentBounds
        {
            get
            {
                if (_contentBoundsSet)
                    return _contentBounds;
                GraphicContainer c = Content;
                if (c == null)
                    return Rectangle2D.Empty;
                Rectangle2D bounds = c.GetRenderBounds(Transform.Identity);
                return bounds.IsInvalid ? Rectangle2D.Empty : bounds;
            }
            set
            {
                _contentBounds = value;
                _contentBoundsSet = !value.IsEmpty;
                OnContentBoundsChanged();
            }
        }

        public Margins ContentMargins
        {
            get { return _contentMargins; }
            set { _contentMargins = value; }
        }

        [DefaultValue(0f)]
        public float MinimumZoom
        {
            get { return _minimumZoom; }
            set { _minimumZoom = value; }
        }

        public float MaximumZoom
        {
            get { return _maximumZoom; }
            set { _maximumZoom = value; }
        }

        [DefaultValue(1.5f)]
        public float DefaultZoomFactor
        {
            get { return _defaultZoomFactor; }
            set { _defaultZoomFactor = value; }
        }

        [DefaultValue(true)]
        public bool RecenterZoom
        {
            get { return _recenterZoom; }
            set { _recenterZoom = value; }
        }

        [DefaultValue(true)]
        public bool WheelZoom
        {
            get { return _wheelZoom; }
            set { _wheelZoom = value; }
        }

        [DefaultValue(true)]
        public bool KeepAspectRatio
        {
            get { return _keepAspectRatio; }
            set { _keepAspectRatio = value; }
        }

        /// <summary>Fit the content to the view whenever its bounds or the view's size change.</summary>
        [DefaultValue(false)]
        public bool AutoSizeContent
        {
            get { return _autoSizeContent; }
            set { _autoSizeContent = value; if (value) ShowAll(); }
        }

        [DefaultValue(ResizeMode.Scale)]
        public ResizeMode AutoSizeContentMode
        {
            get { return _autoSizeContentMode; }
            set { _autoSizeContentMode = value; }
        }

        [DefaultValue(ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility.AsNeeded)]
        public ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility HScrollBar
        {
            get { return _hScrollBar; }
            set { _hScrollBar = value; }
        }

        [DefaultValue(ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility.AsNeeded)]
        public ILOG.Diagrammer.Windows.Forms.ScrollBarVisibility VScrollBar
        {
            get { return _vScrollBar; }
            set { _vScrollBar = value; }
        }

        /// <summary>The view's grid; null when the view has none.</summary>
        [Browsable(false)]
        public Grid Grid { get; set; }

        private float CurrentZoom
        {
            get { return Math.Max(Math.Abs(_transform.ScaleX), Math.Abs(_transform.ScaleY)); }
        }

        /// <summary>Scales the view by factor about a view point, within the minimum and maximum zoom.</summary>
        private void ZoomAt(float factor, Point2D viewPoint)
        {
            float zoom = CurrentZoom;
            if (zoom <= 0)
                return;
            float target = Math.Max(_minimumZoom, Math.Min(_maximumZoom, zoom * factor));
            factor = target / zoom;
            if (factor == 1)
                return;
            Transform t = _transform * new Transform(factor, factor, viewPoint);
            Transform = t;
        }

        private Point2D ViewCenter
        {
            get { return new Point2D(ClientSize.Width / 2f, ClientSize.Height / 2f); }
        }

        public void ZoomIn()
        {
            ZoomAt(_defaultZoomFactor, ViewCenter);
        }

        public void ZoomIn(Point point)
        {
            ZoomAt(_defaultZoomFactor, new Point2D(point.X, point.Y));
            if (_recenterZoom)
                Translate(ClientSize.Width / 2f - point.X, ClientSize.Height / 2f - point.Y);
        }

        public void ZoomOut()
        {
            ZoomAt(1 / _defaultZoomFactor, ViewCenter);
        }

        public void ZoomOut(Point point)
        {
            ZoomAt(1 / _defaultZoomFactor, new Point2D(point.X, point.Y));
            if (_recenterZoom)
                Translate(ClientSize.Width / 2f - point.X, ClientSize.Height / 2f - point.Y);
        }

        /// <summary>Fits the content bounds plus the margins into the view, keeping the aspect ratio when asked.</summary>
        public void ShowAll()
        {
            Rectangle2D bounds = ContentBounds;
            if (bounds.IsEmpty || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            Rectangle2D viewport = new Rectangle2D(_contentMargins.Left, _contentMargins.Top,
                Math.Max(1, ClientSize.Width - _contentMargins.Left - _contentMargins.Right),
                Math.Max(1, ClientSize.Height - _contentMargins.Top - _contentMargins.Bottom));
            float sx = bounds.Width > 0 ? viewport.Width / bounds.Width : 1;
            float sy = bounds.Height > 0 ? viewport.Height / bounds.Height : 1;
            if (_keepAspectRatio)
                sx = sy = Math.Min(sx, sy);
            sx = Math.Max(_minimumZoom, Math.Min(_maximumZoom, sx));
            sy = Math.Max(_minimumZoom, Math.Min(_maximumZoom, sy));
            float dx = viewport.X + (viewport.Width - bounds.Width * sx) / 2 - bounds.X * sx;
            float dy = viewport.Y + (viewport.Height - bounds.Height * sy) / 2 - bounds.Y * sy;
            bool adjusting = _adjustingTransform;
            _adjustingTransform = true;
            try
            {
                Transform = new Transform(sx, 0, 0, sy, dx, dy);
            }
            finally
            {
                _adjustingTransform = adjusting;
            }
        }

        /// <summary>Scrolls the view by (dx, dy) pixels.</summary>
        public void Translate(float dx, float dy)
        {
            if (dx == 0 && dy == 0)
                return;
            Transform = _transform * new Transform(new Point2D(dx, dy));
        }

        public void EnsureVisible(Point2D point)
        {
            EnsureVisible(new Rectangle2D(point.X, point.Y, 0, 0));
        }

        /// <summary>Scrolls the least needed so that the content rectangle is in the view; true when it scrolled.</summary>
        public bool EnsureVisible(Rectangle2D rect)
        {
            Rectangle2D r = _transform.TransformRectangle(rect);
            float dx = 0, dy = 0;
            if (r.Right > ClientSize.Width) dx = ClientSize.Width - r.Right;
            if (r.Left + dx < 0) dx = -r.Left;
            if (r.Bottom > ClientSize.Height) dy = ClientSize.Height - r.Bottom;
            if (r.Top + dy < 0) dy = -r.Top;
            Translate(dx, dy);
            return dx != 0 || dy != 0;
        }

        /// <summary>The point itself: this view has no snapping grid.</summary>
        public Point2D SnapToPoint(Point2D point)
        {
            return point;
        }

        /// <summary>Scrolls while the mouse stays outside the view during a drag started by owner.</summary>
        public void StartAutoScroll(Point point, object owner)
        {
            _autoScrollPoint = point;
            _autoScrollOwner = owner;
            if (ClientRectangle.Contains(point))
                _autoScrollTimer.Stop();
            else
                _autoScrollTimer.Start();
        }

        private void AutoScrollTick(object sender, EventArgs e)
        {
            if (!Capture || _autoScrollOwner == null)
            {
                _autoScrollTimer.Stop();
                return;
            }
            Point p = PointToClient(MousePosition);
            float dx = p.X < 0 ? -p.X : p.X > ClientSize.Width ? ClientSize.Width - p.X : 0;
            float dy = p.Y < 0 ? -p.Y : p.Y > ClientSize.Height ? ClientSize.Height - p.Y : 0;
            if (dx == 0 && dy == 0)
            {
                _autoScrollTimer.Stop();
                return;
            }
            Translate(Math.Sign(dx) * Math.Min(20, Math.Abs(dx)), Math.Sign(dy) * Math.Min(20, Math.Abs(dy)));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (ViewSizeChanged != null)
                ViewSizeChanged(this, EventArgs.Empty);
            if (_autoSizeContent)
                ShowAll();
        }
        #endregion

        #region Transforms between spaces
        public Transform GetContainerToViewTransform(GraphicContainer container)
        {
            if (container == null || Content == null)
                return _transform;
            return container.GetTransformToContainer(Content) * _transform;
        }

        public Transform GetLogicalTransformToView(GraphicContainer container)
        {
            return GetContainerToViewTransform(container);
        }

        public Transform GetObjectToViewTransform(GraphicObject obj)
        {
            Transform t = GetContainerToViewTransform(obj.Parent);
            return obj.Transform != null && !obj.Transform.IsIdentity ? obj.Transform * t : t;
        }

        public Rectangle2D GetObjectRenderBounds(GraphicObject obj)
        {
            return obj.GetRenderBounds(GetContainerToViewTransform(obj.Parent));
        }
        #endregion

        #region Hit testing
        private DrawingContext CreateContext(Graphics g)
        {
            return new DrawingContext(g, Content);
        }

        internal GraphicLayer.HitTestInfo HitTestLayer(Point point)
        {
            using (Graphics g = CreateGraphics())
                return _layers.HitTest(new Point2D(point.X, point.Y), CreateContext(g));
        }

        /// <summary>The topmost object of the content layer under a view point, or null.</summary>
        public GraphicObject HitTest(Point point)
        {
            using (Graphics g = CreateGraphics())
                return _contentLayer.HitTest(new Point2D(point.X, point.Y), CreateContext(g));
        }

        /// <summary>The object that a click on obj selects: obj or the ancestor that is a direct child of the content.</summary>
        public GraphicObject GetClickedObject(GraphicObject obj)
        {
            GraphicContainer content = Content;
            while (obj != null && obj.Parent != null && obj.Parent != content && !obj.CanSelect)
                obj = obj.Parent;
            return obj;
        }

        /// <summary>The objects of container (the content by default) that intersect a region given in view coordinates.</summary>
        public ReadOnlyCollection<GraphicObject> GetIntersectObjects(Region region, GraphicContainer container)
        {
            if (container == null)
                return new ReadOnlyCollection<GraphicObject>(new List<GraphicObject>());
            using (Graphics g = CreateGraphics())
            {
                DrawingContext context = CreateContext(g);
                context.PushTransform(GetContainerToViewTransform(container));
                try
                {
                    return container.GetIntersectObjects(region, context);
                }
                finally
                {
                    context.PopTransform();
                }
            }
        }

        public ReadOnlyCollection<GraphicObject> GetIntersectObjects(Region region)
        {
            return GetIntersectObjects(region, Content);
        }
        #endregion

        #region Painting
        public void BeginUpdate()
        {
            _updateLevel++;
        }

        public void EndUpdate()
        {
            if (_updateLevel > 0 && --_updateLevel == 0)
                Invalidate();
        }

        public void Invalidate(Rectangle2D rect)
        {
            if (_updateLevel > 0 || rect.IsEmpty)
                return;
            base.Invalidate(Rectangle.FromLTRB((int)Math.Floor(rect.Left) - 1, (int)Math.Floor(rect.Top) - 1, (int)Math.Ceiling(rect.Right) + 1, (int)Math.Ceiling(rect.Bottom) + 1));
        }

        internal void InternalInvalidate()
        {
            base.Invalidate();
        }

        internal void InternalInvalidate(Rectangle rect)
        {
            base.Invalidate(rect);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_updateLevel > 0)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            DrawingContext context = CreateContext(e.Graphics);
            _layers.Paint(context);
        }

        /// <summary>
        /// Renders the content to a bitmap of the given size: the visible area (visibleArea) or the
        /// whole content, fitted with its aspect ratio kept when asked, on the given background.
        /// </summary>
        public Bitmap ToBitmap(int width, int height, bool keepAspectRatio, Color backColor, bool visibleArea)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(backColor);
                GraphicContainer content = Content;
                if (content == null)
                    return bitmap;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                Rectangle2D source = visibleArea
                    ? _transform.Inverse().TransformRectangle(new Rectangle2D(Point2D.Empty, ViewSize))
                    : ContentBounds;
                if (source.IsEmpty || source.Width <= 0 || source.Height <= 0)
                    return bitmap;
                Transform t = new Transform(source, new Rectangle2D(0, 0, bitmap.Width, bitmap.Height), keepAspectRatio);
                DrawingContext context = new DrawingContext(g, content);
                context.PushTransform(t);
                try
                {
                    content.PaintContent(context);
                }
                finally
                {
                    context.PopTransform();
                }
            }
            return bitmap;
        }
        #endregion

        #region Cursor and capture
        [Browsable(false)]
        public Cursor CurrentCursor
        {
            get { return Cursor; }
            set
            {
                if (_savedCursor == null)
                    _savedCursor = Cursor;
                Cursor = value ?? Cursors.Default;
            }
        }

        public void RestoreCursor()
        {
            if (_savedCursor != null)
            {
                Cursor = _savedCursor;
                _savedCursor = null;
            }
        }

        internal GraphicObject CurrentHovered { get { return _currentHovered; } }

        internal GraphicLayer LayerHovered { get { return _layerHovered; } }

        internal int LastMouseDownClicks { get { return _lastMouseDownClicks; } }

        internal void CaptureMouse(GraphicObject obj, GraphicLayer layer)
        {
            _mouseCapture = obj;
            _mouseCaptureLayer = layer;
            Capture = true;
        }

        internal void CaptureKey(GraphicObject obj, GraphicLayer layer)
        {
            _keyCapture = obj;
            _keyCaptureLayer = layer;
        }

        internal void ReleaseMouseCapture()
        {
            _mouseCapture = null;
            _mouseCaptureLayer = null;
            Capture = false;
        }

        internal void ReleaseKeyCapture()
        {
            _keyCapture = null;
            _keyCaptureLayer = null;
        }

        internal void ReleaseLayerCapture()
        {
            ReleaseMouseCapture();
            ReleaseKeyCapture();
        }

        internal void SetLastMouseDownObject(GraphicObject obj, GraphicLayer layer)
        {
            _lastMouseDownObject = obj;
            _lastMouseDownLayer = layer;
        }

        /// <summary>Changes the hovered object, sending MouseLeave to the old one and MouseEnter to the new one.</summary>
        internal void SetCurrentHovered(GraphicObject obj, GraphicLayer layer, bool dispatchLeave, bool dispatchEnter, bool updateToolTip, Point location)
        {
            if (ReferenceEquals(obj, _currentHovered))
                return;
            GraphicObject old = _currentHovered;
            GraphicLayer oldLayer = _layerHovered;
            _currentHovered = obj;
            _layerHovered = layer;
            if (dispatchLeave && old != null)
                DispatchObjectEvent(this, GraphicObject.OnMouseLeaveDispatcher, old, new ObjectEventArgs(old, oldLayer));
            if (dispatchEnter && obj != null)
                DispatchObjectEvent(this, GraphicObject.OnMouseEnterDispatcher, obj, new ObjectEventArgs(obj, layer));
            if (updateToolTip)
            {
                string tip = null;
                for (GraphicObject o = obj; o != null && tip == null; o = o.Parent)
                    tip = string.IsNullOrEmpty(o.ToolTip) ? null : o.ToolTip;
                _toolTip.SetToolTip(this, tip);
            }
        }

        internal void SetCurrentHovered(GraphicObject obj, GraphicLayer layer, bool dispatchLeave, bool dispatchEnter, bool updateToolTip, Point2D location)
        {
            SetCurrentHovered(obj, layer, dispatchLeave, dispatchEnter, updateToolTip, new Point((int)location.X, (int)location.Y));
        }

        internal ObjectMouseEventArgs ToObjectMouseEventArgs(GraphicLayer layer, GraphicObject obj, MouseEventArgs e)
        {
            return ToObjectMouseEventArgs(layer, obj, e, e.Clicks);
        }

        internal ObjectMouseEventArgs ToObjectMouseEventArgs(GraphicLayer layer, GraphicObject obj, MouseEventArgs e, int clicks)
        {
            Point2D world = _transform.Inverse().TransformPoint(new Point2D(e.X, e.Y));
            return new ObjectMouseEventArgs(obj, layer, e.Button, world, clicks);
        }

        /// <summary>Sends an event to obj and then up its parents until one consumes it.</summary>
        internal static void DispatchObjectEvent(DiagramView view, ObjectEventDispatcher dispatcher, GraphicObject obj, ObjectEventArgs args)
        {
            for (GraphicObject o = obj; o != null && !args.Consumed; o = o.Parent)
            {
                args._currentTarget = o;
                dispatcher(o, args);
            }
        }

        private void DispatchMouse(MouseEventArgs e, ObjectEventDispatcher dispatcher, bool down)
        {
            if (!_dispatchEventsToObjects || Content == null)
                return;
            GraphicObject target;
            GraphicLayer layer;
            if (_mouseCapture != null)
            {
                target = _mouseCapture;
                layer = _mouseCaptureLayer;
            }
            else
            {
                GraphicLayer.HitTestInfo info = HitTestLayer(e.Location);
                target = info.GraphicObject;
                layer = info.GraphicLayer;
            }
            if (dispatcher == null)
            {
                SetCurrentHovered(target, layer, true, true, true, e.Location);
                dispatcher = GraphicObject.OnMouseMoveDispatcher;
            }
            if (down)
            {
                SetLastMouseDownObject(target, layer);
                _lastMouseDownClicks = e.Clicks;
            }
            if (target != null)
                DispatchObjectEvent(this, dispatcher, target, ToObjectMouseEventArgs(layer, target, e));
        }
        #endregion

        #region Input
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            DispatchMouse(e, GraphicObject.OnMouseDownDispatcher, true);
            if (_interactor != null)
                _interactor.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            DispatchMouse(e, null, false);
            if (_interactor != null)
                _interactor.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            DispatchMouse(e, GraphicObject.OnMouseUpDispatcher, false);
            if (_interactor != null)
                _interactor.OnMouseUp(e);
            _autoScrollTimer.Stop();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (_dispatchEventsToObjects && _lastMouseDownObject != null)
                DispatchObjectEvent(this, GraphicObject.OnMouseClickDispatcher, _lastMouseDownObject, ToObjectMouseEventArgs(_lastMouseDownLayer, _lastMouseDownObject, e));
            if (_interactor != null)
                _interactor.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (_interactor != null)
                _interactor.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_wheelZoom && (ModifierKeys & Keys.Control) != 0)
                ZoomAt(e.Delta > 0 ? _defaultZoomFactor : 1 / _defaultZoomFactor, new Point2D(e.X, e.Y));
            else if ((ModifierKeys & Keys.Shift) != 0)
                Translate(e.Delta / 4f, 0);
            else
                Translate(0, e.Delta / 4f);
            if (_interactor != null)
                _interactor.OnMouseWheel(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (_interactor != null)
                _interactor.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetCurrentHovered(null, null, true, false, true, Point.Empty);
            if (_interactor != null)
                _interactor.OnMouseLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_interactor != null)
                _interactor.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (_interactor != null)
                _interactor.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_interactor != null)
                _interactor.OnKeyPress(e);
        }
        #endregion

        #region Interaction events raised by the interactors
        internal void OnInteractionStarted() { if (InteractionStarted != null) InteractionStarted(this, EventArgs.Empty); }
        internal void OnInteractionValidated() { if (InteractionValidated != null) InteractionValidated(this, EventArgs.Empty); }
        internal void OnInteractionCanceled() { if (InteractionCanceled != null) InteractionCanceled(this, EventArgs.Empty); }
        internal void OnQueryDropTargetGraphic(QueryDropTargetEventArgs e) { if (QueryDropTargetGraphic != null) QueryDropTargetGraphic(this, e); }
        internal void OnQueryLinkTargetGraphic(QueryLinkTargetEventArgs e) { if (QueryLinkTargetGraphic != null) QueryLinkTargetGraphic(this, e); }
        internal void OnQuerySelectedObjectGraphic(QuerySelectedObjectEventArgs e) { if (QuerySelectedObjectGraphic != null) QuerySelectedObjectGraphic(this, e); }
        internal void OnSelectedGraphicObjectMoving(ObjectMoveEventArgs e) { if (SelectedGraphicObjectMoving != null) SelectedGraphicObjectMoving(this, e); }
        internal void OnSelectedGraphicObjectMoved(ObjectMoveEventArgs e) { if (SelectedGraphicObjectMoved != null) SelectedGraphicObjectMoved(this, e); }
        internal void OnSelectedGraphicObjectResizing(ObjectResizeEventArgs e) { if (SelectedGraphicObjectResizing != null) SelectedGraphicObjectResizing(this, e); }
        internal void OnSelectedGraphicObjectResized(ObjectResizeEventArgs e) { if (SelectedGraphicObjectResized != null) SelectedGraphicObjectResized(this, e); }
        internal void OnSelectedGraphicObjectCopying(ObjectCopyEventArgs e) { if (SelectedGraphicObjectCopying != null) SelectedGraphicObjectCopying(this, e); }
        internal void OnSelectedGraphicObjectCopied(ObjectCopyEventArgs e) { if (SelectedGraphicObjectCopied != null) SelectedGraphicObjectCopied(this, e); }
        internal void OnSelectedGraphicObjectReparenting(ObjectReparentEventArgs e) { if (SelectedGraphicObjectReparenting != null) SelectedGraphicObjectReparenting(this, e); }
        internal void OnSelectedGraphicObjectReparented(ObjectReparentEventArgs e) { if (SelectedGraphicObjectReparented != null) SelectedGraphicObjectReparented(this, e); }
        internal void OnGraphicLinkCreated(LinkCreatedEventArgs e) { if (GraphicLinkCreated != null) GraphicLinkCreated(this, e); }
        internal void OnGraphicLinkConnected(LinkConnectedEventArgs e) { if (GraphicLinkConnected != null) GraphicLinkConnected(this, e); }
        internal void FilterGraphicObjectAnchors(FilterAnchorsEventArgs e) { if (FilterAnchors != null) FilterAnchors(this, e); }
        #endregion

        #region ISupportInitialize
        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interactor = null;
                _autoScrollTimer.Dispose();
                _toolTip.Dispose();
                _layers.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
