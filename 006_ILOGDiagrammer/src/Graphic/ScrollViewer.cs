using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
using SystemInformation = System.Windows.Forms.SystemInformation;
namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// A view port for displaying a scrollable graphic object content.
    /// </summary>
    [LocalizedDescription("ScrollViewerDescription")]
    [SelectionGraphic(typeof(ScrollViewerSelectionGraphic))]
    public class ScrollViewer : ContentControl
    {
        /// <summary>
        /// Policies chosen by the user: Visible, Hidden or AsNeeded.
        /// </summary>
        private ScrollBarVisibility _hScrollBarVisibility;
        private ScrollBarVisibility _vScrollBarVisibility;

        /// <summary>
        /// Whether each bar is actually shown right now; UpdateScrollBarVisibility computes these
        /// from the policies and the content size.
        /// </summary>
        private bool _isHScrollBarVisible;
        private bool _isVScrollBarVisible;

        private HScrollBar _hScrollBar;
        private VScrollBar _vScrollBar;

        /// <summary>
        /// How far the content is scrolled, in content units, from 0 to (content size plus margins)
        /// minus the visible extent.
        /// </summary>
        private float _horizontalOffset;
        private float _verticalOffset;

        /// <summary>
        /// Guards against re-entering UpdateScroll while the bars are being updated.
        /// </summary>
        private bool _updatingScrollBars;
        /// <summary>
        /// Set while ScrollTo writes the bars' Value, so the ValueChanged handlers do not scroll a
        /// second time.
        /// </summary>
        private bool _scrollingHorizontally;
        private bool _scrollingVertically;

        /// <summary>
        /// Initializes a new instance of the ScrollViewer class.
        /// </summary>
        public ScrollViewer()
        {
            // The bars are created in the constructor, so they are never null after construction.
            CreateScrollBars();
        }

        /// <summary>
        /// Releases all resources used by this scroll viewer.
        /// </summary>
        /// <param name="disposing">Indicates whether it is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // The scroll bars belong to this viewer and are disposed together with it.
                    _hScrollBar.Dispose();
                    _vScrollBar.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Gets or sets the horizontal offset of the scrolled content.
        /// </summary>
        /// <value>The horizontal offset.</value>
        [DefaultValue(0f)]
        [Browsable(false)]
        public float HorizontalOffset
        {
            get
            {
                return _horizontalOffset;
            }
            set
            {
                // While initializing, the value is stored without clamping, because the bars do
                // not yet know the content size; UpdateHorizontalScroll clamps it later.
                if (IsInitializing)
                {
                    _horizontalOffset = value;
                    return;
                }
                HorizontalScrollTo(value);
            }
        }

        /// <summary>
        /// Gets or sets the vertical offset of the scrolled content.
        /// </summary>
        /// <value>The vertical offset.</value>
        [DefaultValue(0f)]
        [Browsable(false)]
        public float VerticalOffset
        {
            get
            {
                return _verticalOffset;
            }
            set
            {
                // Same deferral as HorizontalOffset, for the vertical axis.
                if (IsInitializing)
                {
                    _verticalOffset = value;
                    return;
                }
                VerticalScrollTo(value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the horizontal scrollbar.
        /// </summary>
        /// <value>The horizontal scrollbar policy.</value>
        [DefaultValue(ScrollBarVisibility.AsNeeded)]
        [LocalizedCategory("Layout")]
        [LocalizedDescription("ScrollViewer_HScrollBarDescription")]
        public ScrollBarVisibility HScrollBar
        {
            get { return _hScrollBarVisibility; }
            set
            {
                if (_hScrollBarVisibility != value)
                {
                    ScrollBarVisibility old = _hScrollBarVisibility;
                    // Changing the policy can add or remove a bar, which changes the geometry
                    // bounds.
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "HScrollBar");
                    OnGraphicChanging(args);
                    _hScrollBarVisibility = value;
                    OnHScrollBarChanged(value, old);
                    OnGraphicChanged(args);
                }
            }
        }

        private static readonly object EventHScrollBarChanged = new object();

        /// <summary>
        /// Called when the value of the HScrollBar property has changed.
        /// </summary>
        /// <param name="newvalue">The new value.</param>
        /// <param name="oldvalue">The old value.</param>
        protected virtual void OnHScrollBarChanged(ScrollBarVisibility newvalue, ScrollBarVisibility oldvalue)
        {
            // Visibility is recomputed during layout, so the policy change takes effect at the
            // next layout pass.
            InvalidateLayout();
            FireEvent(EventHScrollBarChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the value of the HScrollBar property has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ScrollViewer_HScrollBarChangedDescription")]
        public event EventHandler HScrollBarChanged
        {
            add
            {
                Events.AddHandler(EventHScrollBarChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventHScrollBarChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the vertical scrollbar.
        /// </summary>
        /// <value>The vertical scrollbar policy.</value>
        [LocalizedDescription("ScrollViewer_VScrollBarDescription")]
        [LocalizedCategory("Layout")]
        [DefaultValue(ScrollBarVisibility.AsNeeded)]
        public ScrollBarVisibility VScrollBar
        {
            get { return _vScrollBarVisibility; }
            set
            {
                if (_vScrollBarVisibility != value)
                {
                    ScrollBarVisibility old = _vScrollBarVisibility;
                    // Same as the HScrollBar setter, for the vertical bar.
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "VScrollBar");
                    OnGraphicChanging(args);
                    _vScrollBarVisibility = value;
                    OnVScrollBarChanged(value, old);
                    OnGraphicChanged(args);
                }
            }
        }

        private static readonly object EventVScrollBarChanged = new object();
        
        /// <summary>
        /// Called when the value of the VScrollBar property has changed.
        /// </summary>
        /// <param name="newvalue">The new value.</param>
        /// <param name="oldvalue">The old value.</param>
        protected virtual void OnVScrollBarChanged(ScrollBarVisibility newvalue, ScrollBarVisibility oldvalue)
        {
            InvalidateLayout();
            FireEvent(EventVScrollBarChanged, EventArgs.Empty);
        }
        
        /// <summary>
        /// Occurs when the value of the VScrollBar property has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ScrollViewer_VScrollBarChangedDescription")]
        public event EventHandler VScrollBarChanged
        {
            add
            {
                Events.AddHandler(EventVScrollBarChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventVScrollBarChanged, value);
            }
        }

        /// <summary>
        /// Gets the horizontal scrollbar.
        /// </summary>
        /// <value>The horizontal scrollbar.</value>
        [Browsable(false)]
        public HScrollBar HorizontalScrollBar
        {
            get
            {
                return _hScrollBar;
            }
        }

        /// <summary>
        /// Gets the vertical scrollbar.
        /// </summary>
        /// <value>The vertical scrollbar.</value>
        [Browsable(false)]
        public VScrollBar VerticalScrollBar
        {
            get
            {
                return _vScrollBar;
            }
        }

        /// <summary>
        /// Determines whether the specified object can be selected inside 
        /// of this container, given its current relationships and
        /// state, and the capabilities of this container.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <returns>Whether the object can be selected or not.</returns>
        public override bool CanSelectChild(GraphicObject obj)
        {
            // Only the content can be selected; the scroll bars, which are also children, cannot.
            if (obj != Content)
            {
                return false;
            }
            return base.CanSelectChild(obj);
        }

        /// <summary>
        /// Determines whether the specified object can have a link attached 
        /// at the specified side of the specified object inside 
        /// of this container, given its current relationships and
        /// state, and the capabilities of this container
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <param name="link">The link.</param>
        /// <param name="start">Whether the link is to be attached as a starting or ending point.</param>
        /// <returns>Whether the object can hook up the a link.</returns>
        public override bool CanConnectChild(GraphicObject obj, ILink link, bool start)
        {
            // Links may attach only to the content, never to a scroll bar.
            if (obj != Content)
            {
                return false;
            }
            return base.CanConnectChild(obj, link, start);
        }

        /// <summary>
        /// Gets the collection of logical child objects.
        /// </summary>
        /// <value>The collection of logical child data objects.</value>
        protected internal override ICollection LogicalChildren
        {
            get
            {
                // The logical children leave out the scroll bars, so code that walks logical
                // children sees only the content.
                return base.Children;
            }
        }

        /// <summary>
        /// Gets the collection of child objects.
        /// </summary>
        /// <value>The collection of child data objects.</value>
        protected internal override ICollection Children
        {
            get
            {
                ICollection children = base.Children;
                // The bars are listed first, followed by the content; for example with content the
                // array is [vertical bar, horizontal bar, content].
                object[] tab = new object[children.Count + 2];
                tab[0] = _vScrollBar;
                tab[1] = _hScrollBar;
                children.CopyTo(tab, 2);
                return tab;
            }
        }

        /// <summary>
        /// Gets the view rectangle in which the content is visible.
        /// </summary>
        /// <value>The view rectangle in which the content is visible.</value>
        [Browsable(false)]
        public Rectangle2D ViewRectangle
        {
            get
            {
                Rectangle2D cr = ClientRectangle;
                // Area left after the visible bars are removed; clamped at 0 so a control narrower
                // than a bar does not get a negative size.
                return new Rectangle2D(cr.Left, ClientRectangle.Top,
                                       Math.Max(0, ClientRectangle.Width - VScrollBarWidth),
                                       Math.Max(0, ClientRectangle.Height - HScrollBarHeight));
            }
        }

        private void CreateScrollBars()
        {
            // Both bars start hidden with the AsNeeded policy, which matches the DefaultValue
            // attributes on the properties.
            _isVScrollBarVisible = false;
            _vScrollBarVisibility = ScrollBarVisibility.AsNeeded;
            _vScrollBar = new VScrollBar();
            _vScrollBar.Cursor = Cursors.Default;
            _vScrollBar.ValueChanged += HandleVerticalScroll;

            _isHScrollBarVisible = false;
            _hScrollBarVisibility = ScrollBarVisibility.AsNeeded;
            _hScrollBar = new HScrollBar();
            _hScrollBar.Cursor = Cursors.Default;
            _hScrollBar.ValueChanged += HandleHorizontalScroll;

            // The bars are registered as children of this viewer like the content.
            OnChildrenAdded(new GraphicObject[] {_hScrollBar, _vScrollBar});
        }

        protected override void OnEnabledChanged(bool newvalue, bool oldvalue)
        {
            base.OnEnabledChanged(newvalue, oldvalue);
            // Enabling or disabling the viewer changes whether a Visible-policy bar is enabled, so
            // the bars are refreshed; during initialization this waits for layout.
            if (!IsInitializing)
            {
                UpdateHorizontalScroll();
                UpdateVerticalScroll();
            }
        }

        /// <summary>
        /// Paints the children of the scroll viewer. 
        /// </summary>
        /// <param name="context">The drawing context.</param>
        protected override void PaintChildren(DrawingContext context)
        {
            Rectangle2D viewRect = ViewRectangle;
            // The content is clipped to the view rectangle so it never draws over the bars.
            context.PushClip(viewRect);
            try // Ensures we pop
            {
                // Draw content if any.
                if (Content != null)
                {
                    base.PaintChildren(context);
                }
                else if (DesignMode)
                {
                    // If there is no content, draw a rectangle inside the margins
                    // in DesignMode only.
                    Rectangle2D rect = ClientRectangle;
                    // Moved in by 1 so the right and bottom edges of the outline stay inside the
                    // client area.
                    rect.Inflate(-1, -1);
                    context.Graphics.DrawRectangle(SystemPens.ControlDark,
                                                   rect.X, rect.Y,
                                                   rect.Width, rect.Height);

                    // Also draw informational text in DesignMode only.
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.LineAlignment = StringAlignment.Center;
                        sf.Alignment = StringAlignment.Center;
                        context.Graphics.DrawString("Scroll Viewer", SystemFonts.DefaultFont,
                                                    SystemBrushes.ControlText, (RectangleF)rect, sf);
                    }
                }
            }
            finally
            {
                context.PopClip();
            }
            // The bars are drawn after the clip is popped, because they lie outside the view
            // rectangle.
            if (IsHScrollBarVisible)
            {
                _hScrollBar.Paint(context);
            }
            if (IsVScrollBarVisible)
            {
                _vScrollBar.Paint(context);
            }
        }

        /// <summary>
        /// Returns the item hit.
        /// </summary>
        /// <param name="point">The point to hit test.</param>
        /// <param name="context">The context.</param>
        /// <returns>The graphic object hit, or null.</returns>
        protected override GraphicObject HitTestChildren(Point2D point, DrawingContext context)
        {
            // Content is searched only inside the view rectangle, so a hidden part of the content
            // under a bar or past the edge cannot be hit.
            bool isInViewRect = ViewRectangle.Contains(point);
            if (isInViewRect)
            {
                context.PushClip(ViewRectangle);
                try // ensures Pop
                {
                    GraphicObject obj = base.HitTestChildren(point, context);
                    if (obj != null)
                    {
                        return obj;
                    }
                }
                finally
                {
                    context.PopClip();
                }
            }
            if (IsHScrollBarVisible && _hScrollBar.HitTest(point, context) != null)
            {
                return _hScrollBar;
            }
            if (IsVScrollBarVisible && _vScrollBar.HitTest(point, context) != null)
            {
                return _vScrollBar;
            }
            // A point in the view rectangle that hits nothing still belongs to the viewer; a point
            // outside it that misses the bars belongs to nothing here.
            return isInViewRect ? this : null;
        }

        /// <summary>
        /// Returns whether this graphic object intersects the specified region.
        /// </summary>
        /// <param name="region">The region to test.</param>
        /// <param name="context">The context.</param>
        /// <returns>Whether this graphic object intersects the specified region.</returns>
        protected override bool IntersectsChildren(Region region, DrawingContext context)
        {
            bool intersects = base.IntersectsChildren(region, context);
            if (intersects)
            {
                return intersects;
            }
            if (IsHScrollBarVisible &&
                _hScrollBar.Intersects(region, context))
            {
                return true;
            }
            if (IsVScrollBarVisible &&
                _vScrollBar.Intersects(region, context))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Lays out the content and the scroll bars.
        /// </summary>
        /// <param name="rect">The bounds in which to layout.</param>
        protected override void DoLayout(Rectangle2D rect)
        {
            // The content is recorded under _settingObjectBoundsProperty while layout moves it;
            // finally always removes the entry, even if layout throws.
            this.Properties.Add(_settingObjectBoundsProperty, Content);
            try
            {
                // Order matters: the content is sized first, then the bars are updated from that
                // size, and only then is the content placed at the clamped offsets.
                base.DoLayout(rect);
                UpdateScroll();
                if (Content == null)
                {
                    return;
                }
                AdjustContentLocation();
            }
            finally
            {
                this.Properties.Remove(_settingObjectBoundsProperty);
            }
        }

        /// <summary>
        /// Occurs when the value of the ScrollBarVisibility property has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ScrollViewer_ScrollBarVisibilityChangedDescription")]
        public event EventHandler ScrollBarVisibilityChanged
        {
            add
            {
                Events.AddHandler(EventScrollBarVisibilityChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventScrollBarVisibilityChanged, value);
            }
        }

        /// <summary>
        /// Called when the scroll bar visibility has changed.
        /// </summary>
        protected virtual void OnScrollBarVisibilityChanged()
        {
            FireEvent(EventScrollBarVisibilityChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Gets whether this graphic object has a preferred height for its current size and properties.
        /// </summary>
        /// <value><CODE>true</CODE> if this graphic object has a preferred height; <CODE>false</CODE> otherwise.</value>
        /// <remarks>
        /// The <paramref name="AutoSize" /> property must be true for this method 
        /// to return true or calculate the preferred height. 
        /// It returns false in all other cases.
        /// </remarks>
        public override bool HasPreferredHeight
        {
            get
            {
                // A bar that is always visible takes a fixed strip, so that dimension is not
                // treated as preferred.
                return (base.HasPreferredHeight && VScrollBar != ScrollBarVisibility.Visible);
            }
        }

        /// <summary>
        /// Gets whether this graphic object has a preferred width for its current size and properties.
        /// </summary>
        /// <value><CODE>true</CODE> if this graphic object has a preferred width; <CODE>false</CODE> otherwise.</value>
        /// <remarks>
        /// The <paramref name="AutoSize" /> property must be true for this method 
        /// to return true or calculate the preferred width. 
        /// It returns false in all other cases.
        /// </remarks>
        public override bool HasPreferredWidth
        {
            get
            {
                return (base.HasPreferredWidth && HScrollBar != ScrollBarVisibility.Visible);
            }
        }

        /// <summary>
        /// Returns the preferred unscaled size of the graphic object given the proposed size.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred unscaled size.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            proposedSize = CheckProposedSize(proposedSize);
            if (Content == null || Content.IsCollapsed)
            {
                // Without visible content the size comes from the text, as in ContentControl.
                return CheckSize(GetPreferredSizeCoreFromText(proposedSize));
            }
            Size2D size = Size2D.Empty;
            // Scroll bar sizes come from the system metrics, the same values used for the actual
            // bar layout.
            int horizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
            int verticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            Size2D prefSize = Content.GetAutoSize();
            prefSize = ContentMargins.Inflate(prefSize);

            // Each combination of the two policies is handled separately. Visible takes the
            // proposed size on its own axis; Hidden follows the content; AsNeeded adds the other
            // bar's thickness only when the proposed size on that axis is non-zero and smaller
            // than the content.
            if (HScrollBar == ScrollBarVisibility.Visible)
            {
                if (VScrollBar == ScrollBarVisibility.Visible)
                { // Case 1
                    // Both bars are always shown, so any size works and the proposed size is kept.
                    size = proposedSize;
                }
                else
                {
                    if (VScrollBar == ScrollBarVisibility.Hidden)
                    { // Case 2
                        size.Width = proposedSize.Width;
                        size.Height = prefSize.Height + horizontalScrollBarHeight;
                        // We do not consider the VScrollBar, but the HScrollBar
                        // is used, so the size shouldn't exceed
                        // prefSize.Height + horizontalScrollBarHeight
                    }
                    else
                    {
                        if (VScrollBar == ScrollBarVisibility.AsNeeded)
                        { // Case 3
                            size.Width = proposedSize.Width;
                            // A proposed height of 0 is taken as no constraint. For example with
                            // content height 200, a proposed height of 150 means a vertical bar is
                            // needed, so its width is added.
                            if (proposedSize.Height != 0
                                && proposedSize.Height < prefSize.Height)
                            {
                                size.Width += verticalScrollBarWidth;
                                    // In this case, we use a VScrollBar, thus we must
                                    // count its width.
                                size.Height = proposedSize.Height;
                            }
                            else
                            {
                                size.Height = prefSize.Height + horizontalScrollBarHeight;
                                    // We take some space under, and no VScrollBar will be used anyway.
                            }
                        }
                    }
                }
            }
            else
            {
                if (HScrollBar == ScrollBarVisibility.Hidden)
                {
                    if (VScrollBar == ScrollBarVisibility.Visible)
                    { // Case 5
                        // The vertical bar is always shown, so its width is added to the content
                        // width.
                        size.Width = prefSize.Width + verticalScrollBarWidth;
                        size.Height = proposedSize.Height;
                        // We do not consider the HScrollBar, so the size may be
                        // greater than the size we obtain with proposedSize + prefSize
                    }
                    else
                    {
                        if (VScrollBar == ScrollBarVisibility.Hidden)
                        { // Case 6
                            // No bar can appear, so the content with its margins is the whole
                            // preferred size.
                            size = prefSize;
                            // We do not consider the scrollbars, so no space for
                            // them.
                        }
                        else
                        {
                            if (VScrollBar == ScrollBarVisibility.AsNeeded)
                            { // Case 7
                                size.Width = prefSize.Width;
                                if (proposedSize.Height != 0
                                    && proposedSize.Height < prefSize.Height)
                                {
                                    size.Width += verticalScrollBarWidth;
                                        // This time, the VScrollBar is needed, that's why
                                        // we take some additional width space.
                                    size.Height = proposedSize.Height;
                                }
                                else
                                {
                                    size.Height = prefSize.Height;
                                        // No VScrollBar needed, we don't count any additional space.
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (HScrollBar == ScrollBarVisibility.AsNeeded)
                    {
                        if (VScrollBar == ScrollBarVisibility.Visible)
                        { // Case 9
                            size.Height = proposedSize.Height;
                            // A proposed width of 0 means no constraint; a non-zero width smaller
                            // than the content brings in the horizontal bar.
                            if (proposedSize.Width != 0
                                && proposedSize.Width < prefSize.Width)
                            {
                                size.Height += horizontalScrollBarHeight;
                                    // An HScrollBar is needed, so we take its height into account.
                                size.Width = proposedSize.Width;
                            }
                            else
                            {
                                size.Width = prefSize.Width + verticalScrollBarWidth;
                                    // Don't need an additional HScrollBar height
                            }
                        }
                        else
                        {
                            if (VScrollBar == ScrollBarVisibility.Hidden)
                            { // Case 11
                                size.Height = prefSize.Height;
                                if (proposedSize.Width != 0
                                    && proposedSize.Width < prefSize.Width)
                                {
                                    size.Height += horizontalScrollBarHeight;
                                        // An HScrollBar is needed, so we take its height into account.
                                    size.Width = proposedSize.Width;
                                }
                                else
                                {
                                    size.Width = prefSize.Width;
                                        // No HScrollBar needed.
                                }
                            }
                            else
                            {
                                if (VScrollBar == ScrollBarVisibility.AsNeeded)
                                { // Case 12
                                    // When both bars are AsNeeded, the size that shows the whole
                                    // content needs no bar.
                                    size = prefSize;
                                }
                            }
                        }
                    }
                }
            }
            // A combination not handled above, such as Hidden on one axis with an unlisted value
            // on the other, leaves that dimension of size at 0.
            return CheckSize(size);
        }

        #region Layout Logic

        private void AdjustContentLocation()
        {
            // The translate below can cause a new layout; the flag stops that from recursing into
            // this method.
            if (Content == null || _adjustingContent)
            {
                return;
            }

            _adjustingContent = true;
            try
            {
                Point2D clientLoc = ClientRectangle.Location;

                // The content's top-left, with margins, is placed at the client origin minus the
                // scroll offset; for example an offset of 30 puts it 30 units above the client
                // top.
                clientLoc.X -= HorizontalOffset;
                clientLoc.Y -= VerticalOffset;
                Rectangle2D rect = Content.Bounds;
                rect = ContentMargins.Inflate(rect);
                Point2D loc = rect.Location;
                float dx = clientLoc.X - loc.X;
                float dy = clientLoc.Y - loc.Y;

                // The content is translated only when it has actually moved, which avoids needless
                // change notifications.
                if (dx != 0 || dy != 0)
                {
                    Content.Translate(dx, dy);
                }
            }
            finally
            {
                _adjustingContent = false;
            }
        }

        private void LayoutScrollBars()
        {
            if (IsVScrollBarVisible)
            {
                _vScrollBar.Visibility = Visibility.Visible;
                // The vertical bar stops above the horizontal bar's strip, so the bars do not
                // overlap in the corner.
                _vScrollBar.Bounds = new Rectangle2D(
                    ClientRectangle.Right - VScrollBarWidth,
                    ClientRectangle.Top,
                    VScrollBarWidth,
                    ClientRectangle.Height - HScrollBarHeight);
            }
            else
            {
                _vScrollBar.Visibility = Visibility.Collapsed;
            }
            if (IsHScrollBarVisible)
            {
                _hScrollBar.Visibility = Visibility.Visible;
                // Likewise the horizontal bar leaves room for the vertical bar's strip.
                _hScrollBar.Bounds = new Rectangle2D(
                    ClientRectangle.Left,
                    ClientRectangle.Bottom - HScrollBarHeight,
                    ClientRectangle.Width - VScrollBarWidth,
                    HScrollBarHeight);
            }
            else
            {
                _hScrollBar.Visibility = Visibility.Collapsed;
            }
        }

        private int VScrollBarWidth
        {
            get
            {
                // A hidden bar takes up no space, so the view rectangle grows to fill it.
                if (!IsVScrollBarVisible)
                {
                    return 0;
                }
                return SystemInformation.VerticalScrollBarWidth;
            }
        }

        private int HScrollBarHeight
        {
            get
            {
                if (!IsHScrollBarVisible)
                {
                    return 0;
                }
                return SystemInformation.HorizontalScrollBarHeight;
            }
        }

        #endregion

        #region ScrollBar Logic

        private bool IsHScrollBarVisible
        {
            get { return _isHScrollBarVisible; }
        }

        private bool IsVScrollBarVisible
        {
            get { return _isVScrollBarVisible; }
        }

        private bool IsVerticalScrollBarNeeded()
        {
            if (Content == null)
            {
                return false;
            }
            float height = ViewRectangle.Height;
            // A view with no height never asks for a bar.
            if (height <= 0)
            {
                return false;
            }
            // Margins count as scrollable space, so a bar appears as soon as content plus margins
            // exceeds the view.
            return Content.Height + ContentMargins.Vertical > height;
        }

        private bool IsHorizontalScrollBarNeeded()
        {
            if (Content == null)
            {
                return false;
            }
            float width = ViewRectangle.Width;
            if (width <= 0)
            {
                return false;
            }
            return Content.Width + ContentMargins.Horizontal > width;
        }

        private void UpdateScrollBarVisibility()
        {
            bool isOldHScrollBar = _isVScrollBarVisible;
            bool isOldVScrollBar = _isHScrollBarVisible;
            // With both policies AsNeeded, each bar shrinks the view for the other. After one bar
            // is turned on, the other axis is tested again against the reduced view rectangle.
            if (_hScrollBarVisibility == ScrollBarVisibility.AsNeeded
                && _vScrollBarVisibility == ScrollBarVisibility.AsNeeded)
            {
                // Start with both bars off, so the first test measures the full client area.
                _isHScrollBarVisible = false;
                _isVScrollBarVisible = false;

                bool needHorizontalScrollBar = IsHorizontalScrollBarNeeded();
                bool needVerticalScrollBar = IsVerticalScrollBarNeeded();
                if (needHorizontalScrollBar || needVerticalScrollBar)
                {
                    if (needHorizontalScrollBar && needVerticalScrollBar)
                    {
                        _isHScrollBarVisible = true;
                        _isVScrollBarVisible = true;
                    }
                    else if (needHorizontalScrollBar)
                    {
                        _isHScrollBarVisible = true;
                        // The horizontal bar now takes height, which may make vertical scrolling
                        // necessary.
                        _isVScrollBarVisible = IsVerticalScrollBarNeeded();
                    }
                    else if (needVerticalScrollBar)
                    {
                        _isVScrollBarVisible = true;
                        _isHScrollBarVisible = IsHorizontalScrollBarNeeded();
                    }
                }
            }
            else if (_hScrollBarVisibility == ScrollBarVisibility.AsNeeded)
            {
                _isVScrollBarVisible = _vScrollBarVisibility == ScrollBarVisibility.Visible;
                _isHScrollBarVisible = IsHorizontalScrollBarNeeded();
            }
            else if (_vScrollBarVisibility == ScrollBarVisibility.AsNeeded)
            {
                _isHScrollBarVisible = _hScrollBarVisibility == ScrollBarVisibility.Visible;
                _isVScrollBarVisible = IsVerticalScrollBarNeeded();
            }
            else
            {
                _isVScrollBarVisible = _vScrollBarVisibility == ScrollBarVisibility.Visible;
                _isHScrollBarVisible = _hScrollBarVisibility == ScrollBarVisibility.Visible;
            }
            // Notifications fire only when a visible state actually changed.
            if (isOldHScrollBar != IsVScrollBarVisible ||
                isOldVScrollBar != IsHScrollBarVisible)
            {
                bool isNewHScrollBar = _isHScrollBarVisible;
                bool isNewVScrollBar = _isVScrollBarVisible;
                // The old states are restored briefly so OnGraphicChanging reports bounds from
                // before the change; the new states are applied afterward.
                _isHScrollBarVisible = isOldVScrollBar;
                _isVScrollBarVisible = isOldHScrollBar;
                // With AutoSize the change affects layout; otherwise only how the control looks.
                GraphicChange change = AutoSize
                                           ? GraphicChange.LayoutBounds
                                           : GraphicChange.Appearance;
                OnGraphicChanging(change);
                _isHScrollBarVisible = isNewHScrollBar;
                _isVScrollBarVisible = isNewVScrollBar;
                OnScrollBarVisibilityChanged();
                OnGraphicChanged(change);
            }
        }

        internal void UpdateScroll()
        {
            // The bars can still be null if layout runs from the base constructor before
            // CreateScrollBars.
            if (_vScrollBar == null || _hScrollBar == null)
            {
                return;
            }
            // Protect reentrancy
            if (_updatingScrollBars)
            {
                return;
            }
            _updatingScrollBars = true;
            try
            {
                // Visibility must be settled first, because bar layout and the scroll ranges
                // depend on the view size it produces.
                UpdateScrollBarVisibility();
                LayoutScrollBars();

                UpdateHorizontalScroll();
                UpdateVerticalScroll();
            }
            finally
            {
                _updatingScrollBars = false;
            }
        }

        private void UpdateHorizontalScroll()
        {
            float minimumValue = 0;
            // The range covers the content plus margins, the same extent the view scrolls over.
            float maximumValue = Content != null
                                     ? Content.Width + ContentMargins.Horizontal
                                     : 0;
            float largeChange = Math.Max(0, ClientRectangle.Width - VScrollBarWidth);

            // When the content fits, the page equals the range, so the offset clamps to 0.
            if (largeChange > maximumValue)
            {
                largeChange = maximumValue;
            }
            if (HorizontalOffset < minimumValue)
            {
                _horizontalOffset = minimumValue;
            }
            // Largest offset is the range minus the page; for example a 500-wide content in a
            // 200-wide view allows offsets from 0 to 300.
            if (HorizontalOffset > maximumValue - largeChange)
            {
                _horizontalOffset = maximumValue - largeChange;
            }

            _hScrollBar.Minimum = minimumValue;
            _hScrollBar.Maximum = maximumValue;
            _hScrollBar.LargeChange = largeChange;
            _hScrollBar.Value = HorizontalOffset;
            // Fixed step of 10 units for arrow clicks.
            _hScrollBar.SmallChange = 10;
            // A bar that is always shown is disabled when the viewer is disabled or nothing needs
            // scrolling.
            _hScrollBar.Enabled = HScrollBar != ScrollBarVisibility.Visible ||
                                  (Enabled && largeChange != maximumValue);
        }

        private void UpdateVerticalScroll()
        {
            float minimumValue = 0;
            float maximumValue = Content != null
                                     ? Content.Height + ContentMargins.Vertical
                                     : 0;
            // Vertical version of UpdateHorizontalScroll; the page is the client height minus the
            // horizontal bar.
            float largeChange = Math.Max(0, ClientRectangle.Height - HScrollBarHeight);

            if (largeChange > maximumValue)
            {
                largeChange = maximumValue;
            }
            if (VerticalOffset < minimumValue)
            {
                _verticalOffset = minimumValue;
            }
            if (VerticalOffset > maximumValue - largeChange)
            {
                _verticalOffset = maximumValue - largeChange;
            }

            _vScrollBar.Minimum = minimumValue;
            _vScrollBar.Maximum = maximumValue;
            _vScrollBar.LargeChange = largeChange;
            _vScrollBar.Value = VerticalOffset;
            _vScrollBar.SmallChange = 10;
            _vScrollBar.Enabled = VScrollBar != ScrollBarVisibility.Visible ||
                                  (Enabled && largeChange != maximumValue);
        }
                
        private void HorizontalScrollTo(float value)
        {
            ScrollTo(value, VerticalOffset);
        }
        
        private void VerticalScrollTo(float value)
        {
            ScrollTo(HorizontalOffset, value);
        }

        private void ScrollTo(float x, float y)
        {
            // Offsets are clamped to the bar ranges that UpdateScroll last set, so they are only
            // as current as the last layout.
            x = Math.Max(_hScrollBar.Minimum, x);
            x = Math.Min(_hScrollBar.Maximum - _hScrollBar.LargeChange, x);
            y = Math.Max(_vScrollBar.Minimum, y);
            y = Math.Min(_vScrollBar.Maximum - _vScrollBar.LargeChange, y);
            // Protect two dimensional scrolls against being called twice 
            _scrollingHorizontally = true;
            _scrollingVertically = true;
            if (x != _hScrollBar.Value)
            {
                _hScrollBar.Value = x;
            }
            if (y != _vScrollBar.Value)
            {
                _vScrollBar.Value = y;
            }
            _scrollingHorizontally = false;
            _scrollingVertically = false;
            // Only a real offset change triggers layout; the layout moves the content through
            // AdjustContentLocation.
            if (x != HorizontalOffset || y != VerticalOffset)
            {
                _horizontalOffset = x;
                _verticalOffset = y;
                InvalidateLayout();
                OnGraphicChanged();
            }
        }

        private void HandleHorizontalScroll(object sender, EventArgs e)
        {
            // A change that ScrollTo made itself is ignored; only user-driven changes scroll.
            if (_scrollingHorizontally)
            {
                return;
            }

            float newValue = _hScrollBar.Value;
            HorizontalScrollTo(newValue);
        }

        private void HandleVerticalScroll(object sender, EventArgs e)
        {
            if (_scrollingVertically)
            {
                return;
            }

            float newValue = _vScrollBar.Value;
            VerticalScrollTo(newValue);
        }

        #endregion

        private static readonly object EventScrollBarVisibilityChanged =
            new object();

        /// <summary>
        /// Set only while AdjustContentLocation runs; it guards against re-entry.
        /// </summary>
        private bool _adjustingContent;
    }
}
