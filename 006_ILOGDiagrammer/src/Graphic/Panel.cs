namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.Util;

    using Region = System.Drawing.Region;

    /// <summary>Represents a rectangular area that contains a collection of graphic objects.</summary>
    /// <remarks>
    /// <para>
    /// The panel displays the collection of graphical objects that it contains.
    /// It is a control, and as such different panel subclasses handle different geometric layout strategies.
    /// </para>
    /// </remarks>
    [ProvideProperty("Margins", typeof(GraphicObject))]
    [ProvideProperty("HorizontalAlignment", typeof(GraphicObject))]
    [ProvideProperty("VerticalAlignment", typeof(GraphicObject))]
    [SelectionGraphic(typeof(ILOG.Diagrammer.Graphic.PanelSelectionGraphic))]
    [Designer("ILOG.Diagrammer.Design.PanelDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
    public abstract class Panel : ObjectsControl, IExtenderProvider, IQueryOutlinePath, IFillProvider, IStrokeProvider {

        private Margins _borderMargins;
        private CornerRadius _cornerRadius;
        private GraphicsPath _path;
        private Stroke _border;
        private static readonly Stroke _DefaultBorder;

        // The default background for a panel.
        private static readonly Fill _DefaultBackground;

        // The default stroke for this panel.  This is used at design-time only,
        // and when supporting interactive creation of an object at runtime.
        private static readonly Stroke _DesignBorder;

        /// <summary>
        /// Key used with EventHandlerList
        /// </summary>
        private static readonly object EventItemsMarginsChanged;
        private static readonly object EventCornerRadiusChanged;
        private static readonly object EventBorderChanged;
        private static readonly object EventBorderMarginsChanged;
        private static readonly object _panelMarginsProperty;
        private static readonly object _panelHAlignProperty;
        private static readonly object _flowPanelVAlignProperty;

        static Panel() {
            EventItemsMarginsChanged = new object();
            EventCornerRadiusChanged = new object();
            EventBorderChanged = new object();
            EventBorderMarginsChanged = new object();
            _panelMarginsProperty = new object();
            _panelHAlignProperty = new object();
            _flowPanelVAlignProperty = new object();
            _DefaultBorder = new Stroke(SystemColors.WindowFrame);
            // The defaults are frozen because they are shared by every panel and must never change
            // underneath them.
            _DefaultBorder.Freeze();
            _DefaultBackground = new SolidFill(SystemColors.Window);
            _DefaultBackground.Freeze();

            // Make a dashed stroke for the design-time border of panels
            _DesignBorder = new Stroke(SystemColors.WindowFrame, 0.0f);
            _DesignBorder.DashStyle = DashStyle.Dash;
            _DesignBorder.Freeze();
        }

        private Margins _itemsMargins = Margins.Empty;
        /// <summary>
        /// Initializes a new instance of a Panel; never called by an application - use one of the subclasses instead.
        /// </summary>
        protected Panel() {
            _borderMargins = new Margins();
            _cornerRadius = new CornerRadius();

            // setup default values for pen and background
            Background = _DefaultBackground;
            Border = _DefaultBorder;
        }

        /// <summary>
        /// Disposes of a panel, releasing all the resources that it uses - called by Dispose() or the system.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_border != null && _border.Mutable) {
                    _border.Changing -= new StyleChangeEventHandler(BorderIsChanging);
                    _border.Changed -= new StyleChangeEventHandler(BorderHasChanged);
                }
                if (_path != null) {
                    _path.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the margins between the panel borders and child
        /// objects.
        /// </summary>
        /// <remarks>
        /// The horizontal and vertical margins between the panel borders and
        /// child objects, applied in addition to the margins specified
        /// for the child objects.
        /// </remarks>
        [DefaultValue(typeof(Margins), "0")]
        [LocalizedDescription("Panel_ItemsMarginsDescription")]
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
        public Margins ItemsMargins {
            get {
                return _itemsMargins;
            }
            set {
                if (_itemsMargins != value) {
                    Margins oldvalue = _itemsMargins;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ItemsMargins");
                    OnGraphicChanging(args);
                    _itemsMargins = value;
                    OnItemsMarginsChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when ItemsMargins Property value changed.
        /// </summary>
        protected virtual void OnItemsMarginsChanged(Margins newvalue, Margins oldvalue) {
            FireEvent(EventItemsMarginsChanged, EventArgs.Empty);
            InvalidateLayout();
        }

        /// <summary>
        /// Event raised when the ItemsMargins Property value changed.
        /// </summary>
        [LocalizedDescription("Panel_ItemsMarginsChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler ItemsMarginsChanged {
            add {
                Events.AddHandler(EventItemsMarginsChanged, value);
            }
            remove {
                Events.RemoveHandler(EventItemsMarginsChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the panel's corner radius.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The corner radius of the panel's rounded corners.
        /// </para>
        /// <para>
        /// If you want the panel's borders to have sharp corners instead of
        /// rounded corners, set the CornerRadius property to 0.
        /// </para>
        /// </remarks>
        [DefaultValue(typeof(CornerRadius), "0")]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("Panel_CornerRadiusDescription")]
        [Localizable(true)]
        public CornerRadius CornerRadius {
            get {
                return _cornerRadius;
            }
            set {
                if (_cornerRadius != value) {
                    CornerRadius oldvalue = _cornerRadius;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CornerRadius");
                    OnGraphicChanging(args);
                    _cornerRadius = value;
                    OnCornerRadiusChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when CornerRadius Property value changed.
        /// </summary>
        protected virtual void OnCornerRadiusChanged(CornerRadius newvalue, CornerRadius oldvalue) {
            FireEvent(EventCornerRadiusChanged, EventArgs.Empty);
            InvalidatePath();
        }

        /// <summary>
        /// Event raised when the CornerRadius Property value changed.
        /// </summary>
        [LocalizedDescription("Panel_CornerRadiusChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler CornerRadiusChanged {
            add {
                Events.AddHandler(EventCornerRadiusChanged, value);
            }
            remove {
                Events.RemoveHandler(EventCornerRadiusChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the panel's border stroke.
        /// </summary>
        /// <remarks>
        /// The stroke that the panel uses to draw its outline.
        /// Set it to null to render the panel with no border.
        /// When a panel has neither a border nor a background, a dashed design stroke is used at design time.
        /// </remarks>
        [LocalizedDescription("Panel_BorderDescription")]
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
        public Stroke Border {
            get {
                return _border;
            }
            set {
                if (_border != value) {
                    Stroke oldvalue = _border;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Border");
                    OnGraphicChanging(args);
                    // Handlers are moved only for mutable strokes; frozen strokes such as the
                    // defaults never change and need no subscription.
                    if (_border != null && _border.Mutable) {
                        _border.Changing -= new StyleChangeEventHandler(BorderIsChanging);
                        _border.Changed -= new StyleChangeEventHandler(BorderHasChanged);
                    }
                    _border = value;
                    if (_border != null && _border.Mutable) {
                        _border.Changing += new StyleChangeEventHandler(BorderIsChanging);
                        _border.Changed += new StyleChangeEventHandler(BorderHasChanged);
                    }
                    OnBorderChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when Border Property value changed.
        /// </summary>
        protected virtual void OnBorderChanged(Stroke newvalue, Stroke oldvalue) {
            FireEvent(EventBorderChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the Border stroke has changed.
        /// </summary>
        protected virtual void OnBorderChanged(StyleChangeType type) {
            FireEvent(EventBorderChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Event raised when the Border Property value changed.
        /// </summary>
        [LocalizedDescription("Panel_BorderChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler BorderChanged {
            add {
                Events.AddHandler(EventBorderChanged, value);
            }
            remove {
                Events.RemoveHandler(EventBorderChanged, value);
            }
        }

        private bool ShouldSerializeBorder() {
            // Only a border that differs from the shared default is serialized; ResetBorder
            // restores that default.
            return !Object.Equals(Border, _DefaultBorder);
        }

        private void ResetBorder() {
            Border = _DefaultBorder;
        }

        private void BorderIsChanging(object source, StyleChangeEventArgs args) {
            // A change to the stroke's bounds is reported as a styled-bounds change, and any other
            // style change as a realign.
            GraphicChange change = args.ChangeType == StyleChangeType.Bounds ? GraphicChange.StyledBoundsRealign : GraphicChange.StyleRealign;
            OnGraphicChanging(change);
        }

        private void BorderHasChanged(object source, StyleChangeEventArgs args) {
            OnBorderChanged(args.ChangeType);
            OnGraphicChanged(args.ChangeType == StyleChangeType.Bounds ? GraphicChange.StyledBounds : GraphicChange.StyleRealign);
        }

        /// <summary>
        /// Gets or sets the margins applied around the panel.
        /// </summary>
        /// <remarks>
        /// The horizontal and vertical margins between the conceptual bounds of the parent panel
        /// and the panel's border.  This has the effect of creating empty space between the panel's edges
        /// and the bounds which it takes up.  It can be thought of as similar to the <see cref="ItemsMargins" />
        /// property except it moves the entire panel and border around.
        /// </remarks>
        [LocalizedDescription("Panel_BorderMarginsDescription")]
        [LocalizedCategory("Appearance")]
        [DefaultValue(typeof(Margins), "0")]
        [Localizable(true)]
        public Margins BorderMargins {
            get {
                return _borderMargins;
            }
            set {
                if (_borderMargins != value) {
                    Margins oldvalue = _borderMargins;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "BorderMargins");
                    OnGraphicChanging(args);
                    _borderMargins = value;
                    OnBorderMarginsChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when the BorderMargins Property value changed.
        /// </summary>
        protected virtual void OnBorderMarginsChanged(Margins newvalue, Margins oldvalue) {
            FireEvent(EventBorderMarginsChanged, EventArgs.Empty);
            InvalidatePath();
        }


        /// <summary>
        /// Event raised when the BorderMargins Property value changed.
        /// </summary>
        [LocalizedDescription("Panel_BorderMarginsChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler BorderMarginsChanged {
            add {
                Events.AddHandler(EventBorderMarginsChanged, value);
            }
            remove {
                Events.RemoveHandler(EventBorderMarginsChanged, value);
            }
        }
        /// <summary>
        /// Gets or sets the paint style for the panel's background.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The paint style that the panel uses
		/// to fill in the area that its outline covers.
		/// </para>
		/// <para>
		/// Set this property to null if you want a panel's background to be transparent.
        /// </para>
		/// </remarks>
        public new Fill Background {
            get {
                return base.Background;
            }
            set {
                base.Background = value;
            }
        }

        private bool ShouldSerializeBackground() {
            return !Object.Equals(Background, _DefaultBackground);
        }

        private void ResetBackground() {
            Background = _DefaultBackground;
        }

        private void InvalidatePath() {
            if (_path != null) {
                _path.Dispose();
            }
            _path = null;
        }
        /// <summary>
        /// The path is rebuilt lazily from GeometryBounds and the corner radius, only after
        /// InvalidatePath has cleared it; the Reset branch cannot run, because a non-null path has
        /// already returned.
        /// </summary>
        private void CheckPath() {
            if (_path != null) {
                return;
            }
            Rectangle2D r = GeometryBounds;
            if (_path != null) {
                _path.Reset();
            } else {
                _path = new GraphicsPath();
            }
            Shape.AddRectShape(_path, r, _cornerRadius);
        }
        internal GraphicsPath Path {
            get {
                CheckPath();
                return _path;
            }
        }
        #endregion Properties

        #region Geometry

        /// <summary>
        /// Returns the bounding rectangle for the panel, including its borders.
        /// </summary>
        /// <seealso cref="GetStyledBounds"/>
        protected override Rectangle2D GetGeometryBounds() {
            // Geometry bounds are the inner Rectangle grown by the border margins, and
            // SetGeometryBounds shrinks by the same margins, so the two round-trip.
            Rectangle2D bounds = Rectangle;
            return _borderMargins.Inflate(bounds);
        }

        /// <summary>
        /// Sets the bounding rectangle for the panel, including its borders.
        /// </summary>
        /// <seealso cref="GetStyledBounds"/>
        protected override void SetGeometryBounds(Rectangle2D rect) {
            rect = _borderMargins.Deflate(rect);
            Rectangle = rect;
        }

        /// <summary>
        /// Returns the true bounding rectangle for the panel's shape and its border.
        /// </summary>
        /// <seealso cref="GeometryBounds" />
        public override Rectangle2D GetStyledBounds(Transform t) {
            // The pen built for the bounds is always disposed, even when bounds measurement
            // throws.
            Pen pen = _border != null ? _border.GetPenForBounds(t) : null;
            try {
                using (Matrix matrix = t.ToMatrix()) {
                    return GeometryUtil.GetBounds(Path, pen, matrix);
                }
            } finally {
                if (pen != null) {
                    pen.Dispose();
                }
            }
        }

        #endregion Geometry

        #region Mouse Handling

        GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t) {

            // If we have an own border, respect this border for the outline
            if (Border != null || Background != null) {
                return GeometryUtil.GetOutlinePath(Path, Border, Background != null, t);
            }

            // Otherwise, we will delegate this to our panel items
            t = ChildTransform * t;
            return GeometryUtil.GetOutlinePath(Objects, t);
        }


        /// <summary>
        /// Checks if the rectangular area occupied by the panel contains the specified point.
        /// </summary>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context) {
            // Hit testing builds the cached path first if it has been invalidated.
            CheckPath();
            if (_path == null)
                return null;

            // With a border, only a hit on the border stroke returns this panel here; the interior
            // is decided below by children and background.
            if (_border != null) {
                if (_border.HitTest(point, _path, context)) {
                    return this;
                }
            } else if (Background == null && DesignMode && _DesignBorder.HitTest(point, _path, context)) {
                return this;
            }

            // Children are tested inside the panel's clip and child transform, and the point is
            // mapped into child coordinates, so content outside the rounded outline cannot be hit.
            context.PushClip(Path);
            context.PushTransform(ChildTransform);
            try {
                Point2D childpoint;
                Transform ct = this.ChildTransform;
                childpoint = ct.Inverse().TransformPoint(point);

                GraphicObject result = HitTestContent(childpoint, context);
                if (result != null) {
                    return result;
                }
            } finally {
                context.PopTransform();
                context.PopClip();
            }

            // A panel without a background is transparent to clicks between its children.
            if (Background == null) {
                return null;
            }

            if (!Background.HitTest(point, _path, context)) {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Checks if the rectangular area occupied by the panel intersects with the specified region.
        /// </summary>
        /// <seealso cref="Control.Intersects(Region, DrawingContext)"/>
        protected override bool IntersectsCore(Region region, DrawingContext context) {


            if (Border != null || Background != null) {
                // The region is cloned before it is transformed and intersected, so the caller's
                // region is left unchanged.
                using (GraphicsPath path = GeometryUtil.GetOutlinePath(Path, Border, Background != null, context.Transform))
                using (region = region.Clone()) {
                    context.Transform.TransformRegion(region);
                    region.Intersect(path);   
                    return !GeometryUtil.IsRegionEmpty(region, context.Graphics);
                }
            }

            // With neither border nor background the panel has no outline of its own, so the base
            // handles the intersection.
            return base.IntersectsCore(region, context);
        }

        #endregion Mouse Handling

        #region Layout

        /// <summary>
        /// The parent objects like to know the total margins for their chidlren
        /// </summary>
        internal Margins GetWholeMargins(GraphicObject obj) {
            Margins margins = GetMargins(obj);
            // Whole margins add the child's own margins to the panel's ItemsMargins side by side;
            // for example, a left margin of 2 plus ItemsMargins.Left of 5 gives 7.
            return new Margins(margins.Left + ItemsMargins.Left, margins.Right + ItemsMargins.Right, margins.Top + ItemsMargins.Top, margins.Bottom + ItemsMargins.Bottom);
        }

        /// <summary>
        /// A helper routine for centralizing the authority for how a child's bounds, including
        /// flow-specific margins are affected.
        /// </summary>
        protected Rectangle2D GetChildBounds(GraphicObject obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            Rectangle2D bounds = obj.Bounds;
            return GetWholeMargins(obj).Inflate(bounds);
        }

        /// <summary>
        /// A helper routine for centralizing the authority for how a child's bounds, including
        /// flow-specific margins are affected.
        /// </summary>
        protected void SetChildBounds(GraphicObject obj, Rectangle2D rect) {
            // The child is recorded under _settingObjectBoundsProperty while its bounds are set,
            // and the entry is removed even if setting fails.
            Properties.Add(_settingObjectBoundsProperty, obj);
            try {
                Margins margins = GetWholeMargins(obj);
                obj.Bounds = margins.Deflate(rect);
            } finally {
                Properties.Remove(_settingObjectBoundsProperty);
            }
        }

        protected override Size2D GetPreferredSizeCore(Size2D proposedSize) {
            proposedSize = CheckProposedSize(proposedSize);

            Size2D childsize = base.GetPreferredSizeCore(proposedSize);
            return CheckPreferredSize(childsize);
        }

        internal Size2D CheckProposedSize(Size2D proposedSize) {
            // A positive proposed width first loses the border margins and is floored at 0.1, then
            // clamped to the minimum and maximum plus the margins; for example, 100 with 10 of
            // horizontal margins and a minimum of 120 gives 130.
            if (proposedSize.Width > 0) {
                // Make sure the size is at least 0.1
                proposedSize.Width = Math.Max(0.1f, proposedSize.Width - BorderMargins.Horizontal);

                // Make sure size is at least MinumumSize
                proposedSize.Width = Math.Max(proposedSize.Width, MinimumSize.Width + BorderMargins.Horizontal);
                if (MaximumSize.Width != 0) {
                    proposedSize.Width = Math.Min(proposedSize.Width, MaximumSize.Width + BorderMargins.Horizontal);
                }   
            } else if (MaximumSize.Width != 0) {
                proposedSize.Width = (float)MaximumSize.Width;
            }

            if (proposedSize.Height > 0) {
                // Make sure the size is at least 0.1
                proposedSize.Height = Math.Max(0.1f, proposedSize.Height - BorderMargins.Vertical);
                proposedSize.Height = Math.Max(proposedSize.Height, MinimumSize.Height + BorderMargins.Vertical);
                if (MaximumSize.Height != 0) {
                    proposedSize.Height = Math.Min(proposedSize.Height, MaximumSize.Height + BorderMargins.Vertical);
                }
            } else if (MaximumSize.Height != 0) {
                proposedSize.Height = (float)MaximumSize.Height;
            }
            return proposedSize;
        }

        internal Size2D CheckPreferredSize(Size2D size) {
            // The final size is clamped to at least the minimum plus the border margins and, when
            // a maximum is set, at most the maximum plus the margins.
            size.Width = Math.Max(size.Width, MinimumSize.Width + BorderMargins.Horizontal);
            size.Height = Math.Max(size.Height, MinimumSize.Height + BorderMargins.Vertical);
            if (MaximumSize.Width != 0) {
                size.Width = Math.Min(size.Width, MaximumSize.Width + BorderMargins.Horizontal);
            }
            if (MaximumSize.Height != 0) {
                size.Height = Math.Min(size.Height, MaximumSize.Height + BorderMargins.Vertical);
            }
            return size;
        }
        internal Size2D CheckPreferredSize(float width, float height) {
            return CheckPreferredSize(new Size2D(width, height));
        }

        /// <summary>
        /// Determines if several children of this object can be selected at once.
        /// </summary>
        protected internal override bool SupportsMultipleChildSelection {
            get {
                return true;
            }
        }

        #region OnDrawingStateChanged

        /// <summary>
        /// Invalidates the cached outline path when the bounds of this panel change.
        /// </summary>
        protected override void OnGraphicChanged(GraphicChangeEventArgs args) {
            // The cached path is dropped only for bound changes outside an update block.
            if (!IsUpdating && (args.GraphicChange & GraphicChange.BoundsMask)  != 0) {
                InvalidatePath();
            }
            base.OnGraphicChanged(args);
        }

        #endregion OnDrawingStateChanged
        #endregion Layout

        #region Child Styles

        /// <summary>
        /// Gets or sets the whitespace around an object.
        /// </summary>
        /// <remarks>
        /// The margins that control the
        /// whitespace around an object.
        /// </remarks>
        [LocalizedDescription("Panel_GetMarginsDescription")]
        [DefaultValue(typeof(Margins), "0")]
        [StyleProperty(true)]
        [LocalizedCategory("Layout")]
        [DisplayName("Margins")]
        public Margins GetMargins(GraphicObject obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            // A child with no stored margins reports Margins.Empty, which matches the DefaultValue
            // of 0.
            Margins value = obj.Properties.Contains(_panelMarginsProperty) ? (Margins)obj.Properties[_panelMarginsProperty] : Margins.Empty;
            return value;
        }


        /// <summary>
        /// Sets the Margins style property on the given object.
        /// </summary>
        public void SetMargins(GraphicObject obj, Margins margins) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            Margins oldmargins = GetMargins(obj);
            // The value is stored on the child, and the notification goes to the child's actual
            // parent panel, which may differ from this panel.
            obj.Properties[_panelMarginsProperty] = margins;
            if (obj.Parent is Panel) {
                ((Panel)obj.Parent).OnMarginsChanged(obj, margins, oldmargins);
            }
        }

        /// <summary>
        /// This method is called when the <see cref="GetMargins" />/<see cref="SetMargins(GraphicObject, Margins)" /> property changes value
        /// for an item in this panel.
        /// </summary>
        /// <param name="obj">The object whose Margins have changed.</param>
        protected virtual void OnMarginsChanged(GraphicObject obj, Margins newvalue, Margins oldvalue) {
            obj.OnGraphicChanged("Panel.Margins");
        }

        /// <summary>
        /// Gets or sets how an item is aligned horizontally, relative to the flow direction of a panel
        /// with a layout strategy that uses the horizontal alignment.
        /// </summary>
        /// <remarks>
        /// The default value is HorizontalAlignment.Stretch.
        /// </remarks>
        [LocalizedDescription("Panel_GetHorizontalAlignmentDescription")]
        [DefaultValue(HorizontalAlignment.Stretch)]
        [StyleProperty(true)]
        [LocalizedCategory("Layout")]
        [DisplayName("HorizontalAlignment")]
        public HorizontalAlignment GetHorizontalAlignment(GraphicObject obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            // A child without a stored value reports Stretch, which matches the DefaultValue
            // attribute.
            HorizontalAlignment value = obj.Properties.Contains(_panelHAlignProperty) ? ((HorizontalAlignment)obj.Properties[_panelHAlignProperty]) : HorizontalAlignment.Stretch;
            return value;
        }

        public void SetHorizontalAlignment(GraphicObject obj, HorizontalAlignment alignment) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            HorizontalAlignment oldvalue = GetHorizontalAlignment(obj);
            obj.Properties[_panelHAlignProperty] = alignment;
            if (obj.Parent is Panel) {
                ((Panel)obj.Parent).OnHorizontalAlignmentChanged(obj, alignment, oldvalue);
            }
        }


        protected virtual void OnHorizontalAlignmentChanged(GraphicObject obj, HorizontalAlignment newvalue, HorizontalAlignment oldvalue) {
            obj.OnGraphicChanged("Panel.HorizontalAlignment");
        }

        /// <summary>
        /// Gets or sets how an item is aligned vertically, relative to the flow direction of a panel
        /// with a layout strategy that uses the vertical alignment.
        /// </summary>
        /// <remarks>
        /// The default value is VerticalAlignment.Stretch.
        /// </remarks>
        [LocalizedDescription("Panel_GetVerticalAlignmentDescription")]
        [DefaultValue(VerticalAlignment.Stretch)]
        [StyleProperty(true)]
        [LocalizedCategory("Layout")]
        [DisplayName("VerticalAlignment")]
        public VerticalAlignment GetVerticalAlignment(GraphicObject obj) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            VerticalAlignment value = obj.Properties.Contains(_flowPanelVAlignProperty) ? ((VerticalAlignment)obj.Properties[_flowPanelVAlignProperty]) : VerticalAlignment.Stretch;
            return value;
        }

        public void SetVerticalAlignment(GraphicObject obj, VerticalAlignment alignment) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            VerticalAlignment oldvalue = GetVerticalAlignment(obj);
            obj.Properties[_flowPanelVAlignProperty] = alignment;
            if (obj.Parent is Panel) {
                ((Panel)obj.Parent).OnVerticalAlignmentChanged(obj, alignment, oldvalue);
            }
        }

        protected virtual void OnVerticalAlignmentChanged(GraphicObject obj, VerticalAlignment newvalue, VerticalAlignment oldvalue) {
            obj.OnGraphicChanged("Panel.VerticalAlignment");
        }

        #endregion Child Styles
        #region Painting
        #region Methods

        /// <summary>
        /// Paints the border of a panel.
        /// </summary>
        protected virtual void PaintBorder(DrawingContext context) {

            // The dashed design outline is drawn only when there is neither border nor background;
            // the border is drawn after the children so it stays on top.
            if (DesignMode && _border == null && Background == null) {
                // Paint a dashed outline for containers at design-time
                Rectangle2D deviceBounds = GetBoundsForStroke(_DesignBorder, context.Transform);
                SmoothingMode oldmode = context.Graphics.SmoothingMode;
                try {
                    // HighSpeed smoothing is used for the design outline and the previous mode is
                    // restored even if drawing throws.
                    context.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                    using (Pen p = context.GetPen(_DesignBorder, deviceBounds, Path)) {
                        context.Graphics.DrawPath(p, Path);
                    }
                } finally {
                    context.Graphics.SmoothingMode = oldmode;
                }
            } else if (_border != null) {

                Rectangle2D deviceBounds = GetBoundsForStroke(_border, context.Transform);
                using (Pen p = context.GetPen(_border, deviceBounds, Path)) {
                    context.Graphics.DrawPath(p, Path);
                }
            }
        }

        /// <summary>
        /// Paints a panel.
        /// </summary>
        protected override void PaintCore(DrawingContext context) {
            if (Path == null)
                return;

            // Base painting, including the children, is clipped to the rounded outline; the clip
            // is always popped before the border is drawn unclipped.
            context.PushClip(Path);
            try {
                base.PaintCore(context);
            } finally {
                context.PopClip();
            }
            PaintBorder(context);
        }

        #endregion Methods

        #endregion Painting
        #region Extender Members

        public virtual bool CanExtend(object extendee) {
            GraphicObject obj = extendee as GraphicObject;
            // Only objects whose logical parent is this panel gain the Margins and alignment
            // extender properties.
            return obj != null && obj.LogicalParent == this;
        }
    
        #endregion

        #region IFillProvider Members

        Fill IFillProvider.Fill 
        {
            get 
            {
                return this.Background;
            }
            set 
            {
                // Setting through TypeDescriptor goes through the property descriptor rather than
                // the field, so designer change notification and undo can see the change.
                TypeDescriptor.GetProperties(this)["Background"].SetValue(this, value);
            }
        }

        #endregion

        #region IStrokeProvider Members

        Stroke IStrokeProvider.Stroke 
        {
            get 
            {
                return this.Border;
            }
            set 
            {
                TypeDescriptor.GetProperties(this)["Border"].SetValue(this, value);
            }
        }

        #endregion
    }
}
