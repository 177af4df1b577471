using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;

using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Defines a <i>symbol</i>, i.e. a container graphic object with its own <see cref="SelectionGraphic"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A symbol provides a <see cref="SelectionGraphic"/> that is defined by a <see cref="SelectionGraphicAttribute"/>.
    ///  </para>
    /// </remarks>
    [LocalizedDescription("UserSymbolDescription")]
    [System.Drawing.ToolboxBitmap(typeof(UserSymbol))]
    [Designer("ILOG.Diagrammer.Design.UserSymbolDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
    [DesignerCategory("Component")]
    [ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Prevent)]
    [SelectionGraphicAttribute(typeof(UserSymbolSelectionGraphic))]
    public class UserSymbol : Composite, IRectangularShape
    {
        private static readonly object _rectangleProperty = new object();

        #region Construction

        public UserSymbol()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/sets the keep aspect ratio mode used when computing the rectangle.
        /// </summary>
        [StyleProperty(true)]
        [LocalizedDescription("UserSymbol_KeepAspectRatioDescription")]
        [Localizable(true)]
        [LocalizedCategory("Behavior")]
        public bool KeepAspectRatio
        {
            get { return _keepAspectRatio; }
            set
            {
                bool oldValue = _keepAspectRatio;
                if (oldValue != value)
                {
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "KeepAspectRatio");
                    OnGraphicChanging(args);
                    _keepAspectRatio = value;
                    UpdateRectangle();
                    OnKeepAspectRatioChanged(value, oldValue);
                    OnGraphicChanged(args);
                }
            }
        }
        private bool _keepAspectRatio = true;

        private bool ShouldSerializeKeepAspectRatio()
        {
            // Only a false value is serialized, since true is the default.
            return !_keepAspectRatio;
        }

        private void ResetKeepAspectRatio()
        {
            KeepAspectRatio = true;
        }

        /// <summary>
        /// An event that is fired when the KeepAspectRatio property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("UserSymbol_KeepAspectRatioChangedDescription")]
        public event EventHandler KeepAspectRatioChanged
        {
            add { Events.AddHandler(EventKeepAspectRatioChanged, value); }
            remove { Events.RemoveHandler(EventKeepAspectRatioChanged, value); }
        }
        private static readonly object EventKeepAspectRatioChanged = new object();

        /// <summary>
        /// This event is called after the <see cref="KeepAspectRatio"/> property has changed.
        /// </summary>
        /// <param name="newValue">The new KeepAspectRatio value.</param>
        /// <param name="oldValue">The old KeepAspectRatio value.</param>
        protected virtual void OnKeepAspectRatioChanged(bool newValue, bool oldValue)
        {
            FireEvent(EventKeepAspectRatioChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the mode used when resizing the children.
        /// </summary>
        [StyleProperty(true)]
        [LocalizedDescription("UserSymbol_ChildResizeModeDescription")]
        [Localizable(true)]
        [LocalizedCategory("Behavior")]
        public ResizeMode ChildResizeMode
        {
            get { return _childResizeMode; }
            set
            {
                ResizeMode oldValue = ChildResizeMode;
                if (value != oldValue)
                {
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, "ChildResizeMode");
                    OnGraphicChanging(args);
                    _childResizeMode = value;
                    OnChildResizeModeChanged(value, oldValue);
                    OnGraphicChanged(args);
                }
            }
        }
        private ResizeMode _childResizeMode = ResizeMode.Zoom;

        private bool ShouldSerializeChildResizeMode()
        {
            return _childResizeMode != ResizeMode.Zoom;
        }

        private void ResetChildResizeMode()
        {
            ChildResizeMode = ResizeMode.Zoom;
        }

        /// <summary>
        /// An event that is fired when the ChildResizeMode property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("UserSymbol_ChildResizeModeChangedDescription")]
        public event EventHandler ChildResizeModeChanged
        {
            add { Events.AddHandler(EventChildResizeModeChanged, value); }
            remove { Events.RemoveHandler (EventChildResizeModeChanged, value); }
        }
        private static readonly object EventChildResizeModeChanged = new object();

        /// <summary>
        /// This event is called after the <see cref="ChildResizeMode"/> property has changed.
        /// </summary>
        /// <param name="newValue">The new ChildResizeMode value.</param>
        /// <param name="oldValue">The old ChildResizeMode value.</param>
        protected virtual void OnChildResizeModeChanged(ResizeMode newValue, ResizeMode oldValue)
        {
            FireEvent(EventChildResizeModeChanged, EventArgs.Empty);
        }

        [Browsable(false)]
        public override Transform ChildTransform
        {
            get { return _childTransform; }
        }
        private Transform _childTransform = Transform.Identity;

        private void SetChildTransform(Transform t)
        {
            // Only an invertible transform is accepted, because other code here calls Inverse on
            // ChildTransform to map rectangles back into child coordinates.
            if (!t.IsInvertible)
                throw new System.ArgumentException("Invalid Transformation.");
            if (_childTransform != t)
            {
                Transform oldValue = _childTransform;
                // Changing the child transform moves and re-scales every child, so location,
                // z-order, geometry bounds and transform changes are reported together.
                GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.Location | GraphicChange.Zorder | GraphicChange.GeometryBounds | GraphicChange.Transform);
                OnGraphicChanging(args);
                _childTransform = t;
                OnChildTransformChanged(t, oldValue);
                OnGraphicChanged(args);
            }
        }

        /// <summary>
        /// <para>Gets or sets the minimum size of this UserSymbol.</para>
        /// <para>This is a logical size, as opposed to the <see cref="DefaultSize"/></para>
        /// </summary>
        /// <seealso cref="MinimumSizeChanged"/>
        [LocalizedDescription("UserSymbol_MinimumSizeDescription")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [Localizable(true)]
        [LocalizedCategory("Geometry")]
        public Size2D MinimumSize
        {
            get { return _minimumSize; }
            set
            {
                if (_minimumSize != value)
                {
                    Size2D oldValue = _minimumSize;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(
                        this, AutoSize ? GraphicChange.Location | GraphicChange.GeometryBounds | GraphicChange.Visual : GraphicChange.None, "MinimumSize");
                    OnGraphicChanging(args);
                    _minimumSize = value;
                    UpdateRectangle();
                    OnMinimumSizeChanged(value, oldValue);
                    OnGraphicChanged(args);
                }
            }
        }
        private Size2D _minimumSize = Size2D.Empty;

        private bool ShouldSerializeMinimumSize()
        {
            return !_minimumSize.IsEmpty;
        }

        private void ResetMinimumsize()
        {
            MinimumSize = Size2D.Empty;
        }

        /// <summary>
        /// An event that is fired when the MinimumSize property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("UserSymbol_MinimumSizeChangedDescription")]
        public event EventHandler MinimumSizeChanged
        {
            add { Events.AddHandler(EventMinimumSizeChanged, value); }
            remove { Events.RemoveHandler(EventMinimumSizeChanged, value); }
        }
        private static readonly object EventMinimumSizeChanged = new object();

        /// <summary>
        /// This event is called after the <see cref="MinimumSize"/> property has been changed.
        /// </summary>
        /// <param name="newValue">The new MinimumSize value.</param>
        /// <param name="oldValue">The old MinimumSize value.</param>
        protected virtual void OnMinimumSizeChanged(Size2D newValue, Size2D oldValue)
        {
            FireEvent(EventMinimumSizeChanged, EventArgs.Empty);
        }

        /// <summary>
        /// <para>Gets or sets the maximum size of this UserSymbol.</para>
        /// <para>This is a logical size, as opposed to the <see cref="DefaultSize"/></para>
        /// </summary>
        /// <seealso cref="MaximumSizeChanged"/>
        [LocalizedDescription("UserSymbol_MaximumSizeDescription")]
        [LocalizedCategory("Geometry")]
        [Localizable(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public Size2D MaximumSize
        {
            get { return _maximumSize; }
            set
            {
                if (_maximumSize != value)
                {
                    Size2D oldValue = _maximumSize;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(
                        this, AutoSize ? GraphicChange.Location | GraphicChange.GeometryBounds | GraphicChange.Visual : GraphicChange.None, "MaximumSize");
                    OnGraphicChanging(args);
                    _maximumSize = value;
                    UpdateRectangle();
                    OnMaximumSizeChanged(value, oldValue);
                    OnGraphicChanged(args);
                }
            }
        }
        private Size2D _maximumSize = Size2D.Empty;

        private bool ShouldSerializeMaximumSize()
        {
            return !_maximumSize.IsEmpty;
        }

        private void ResetMaximumsize()
        {
            MaximumSize = Size2D.Empty;
        }

        /// <summary>
        /// An event that is fired when the MaximumSize property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("UserSymbol_MaximumSizeChangedDescription")]
        public event EventHandler MaximumSizeChanged
        {
            add { Events.AddHandler(EventMaximumSizeChanged, value); }
            remove { Events.RemoveHandler(EventMaximumSizeChanged, value); }
        }
        private static readonly object EventMaximumSizeChanged = new object();

        /// <summary>
        /// This event is called after the <see cref="MaximumSize"/> property has been changed.
        /// </summary>
        /// <param name="newValue">The new MaximumSize value.</param>
        /// <param name="oldValue">The old MaximumSize value.</param>
        protected virtual void OnMaximumSizeChanged(Size2D newValue, Size2D oldValue)
        {
            FireEvent(EventMaximumSizeChanged, EventArgs.Empty);
        }
        
        /// <summary>
        /// <para>Gets or sets the rectangle occupied by this composite graphic object.</para> 
        /// 
        /// </summary>
        /// <seealso cref="RectangleChanged"/>
        [LocalizedDescription("UserSymbol_RectangleDescription")]
        [LocalizedCategory("Geometry")]
        [Localizable(true)]
        public Rectangle2D Rectangle
        {
            get 
            {
                // During initialization the rectangle is only stored, because the children may not
                // exist yet. The getter returns the stored value, or the current geometry bounds
                // when nothing was stored.
                if (IsInitializing)
                {
                    object value = Properties[_rectangleProperty]; // The FromString could have failed
                    if (value == null)
                        return GetGeometryBounds();
                    return (Rectangle2D)value;
                }
                return GetGeometryBounds();
            }
            set
            {
                // A value set during initialization is kept in Properties and applied in EndInit,
                // after the children are loaded.
                if (IsInitializing)
                    Properties[_rectangleProperty] = value;
                else
                    SetGeometryBounds(value);
            }
        }

        private void ResetRectangle()
        {
            // Keeps the current location and restores DefaultSize; the resulting size still goes
            // through the rectangle constraints.
            Rectangle = new Rectangle2D(Rectangle.Location, DefaultSize);
        }

        /// <summary>
        /// An event that is fired when the Rectangle property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("UserSymbol_RectangleChangedDescription")]
        public event EventHandler RectangleChanged
        {
            add { Events.AddHandler(EventRectangleChanged, value); }
            remove { Events.RemoveHandler(EventRectangleChanged, value); }
        }
        private static readonly object EventRectangleChanged = new object();
        
        /// <summary>
        /// This event is called after the <see cref="Rectangle"/> property has been changed.
        /// </summary>
        /// <param name="newValue">The new Rectangle value.</param>
        /// <param name="oldValue">The old Rectangle value.</param>
        protected virtual void OnRectangleChanged(Rectangle2D newValue, Rectangle2D oldValue)
        {
            FireEvent(EventRectangleChanged, EventArgs.Empty);
        }

        private Size2D _defaultSize = Size2D.Empty;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size2D DefaultSize
        {
            get { return _defaultSize; }
            set
            {
                if (_defaultSize != value)
                {
                    Size2D oldValue = _defaultSize;
                    _defaultSize = value;
                    OnDefaultSizeChanged(value, oldValue);
                    // DefaultSize raises no OnGraphicChanging and does not update the rectangle.
                    // It only affects later constraint checks and preferred-size computations.
                    OnGraphicChanged("DefaultSize");
                }
            }
        }

        protected virtual void OnDefaultSizeChanged(Size2D newValue, Size2D oldValue)
        {
            FireEvent(EventDefaultSizeChanged, EventArgs.Empty);
        }

        [Browsable(false)]
        public event EventHandler DefaultSizeChanged
        {
            add { Events.AddHandler(EventDefaultSizeChanged, value); }
            remove { Events.RemoveHandler(EventDefaultSizeChanged, value); }
        }
        private static readonly object EventDefaultSizeChanged = new object();

        #endregion // Properties

        #region Internal Methods

        /// <summary>
        /// Updates the rectangle of this symbol by computing its styled bounds.
        /// </summary>
        private void UpdateRectangle()
        {
            // During initialization the constraints are applied later, when EndInit sets the
            // stored rectangle.
            if (!IsInitializing)
            {
                SetGeometryBounds(GetGeometryBounds());
            }
        }

        /// <summary>
        /// Updates the specified rectangle based on the properties of this UserSymbol, and 
        /// returns the updated rectangle.
        /// </summary>
        /// <param name="rect">The proposed rectangle.</param>
        /// <returns>The resulting rectangle.</returns>
        private Rectangle2D CheckRectangle(Rectangle2D rect)
        {
            Size2D minSize = _minimumSize;
            Size2D maxSize = _maximumSize;

            // When KeepAspectRatio is on and DefaultSize has both dimensions non-zero, the
            // rectangle is forced to the DefaultSize width/height ratio. A zero DefaultSize
            // dimension skips this block, which also avoids dividing by zero.
            if (KeepAspectRatio && _defaultSize.Width != 0 && _defaultSize.Height != 0)
            {
                // Example: a DefaultSize of 40x20 gives a ratio of 2, so every constrained
                // rectangle ends up twice as wide as it is tall.
                float ratio = _defaultSize.Width / _defaultSize.Height;

                // Update the minSize and maxSize if needed
                if (minSize.Width != 0 && minSize.Height != 0)
                {
                    // The minimum size grows its short side to match the ratio, so it never falls
                    // below either stated minimum. With ratio 2, a minimum of 30x20 becomes 40x20.
                    if (minSize.Width > ratio * minSize.Height)
                        minSize.Height = minSize.Width / ratio;
                    else
                        minSize.Width = ratio * minSize.Height;
                }
                if (maxSize.Width != 0 && maxSize.Height != 0)
                {
                    // The maximum size shrinks its long side to match the ratio, so it never
                    // exceeds either stated maximum. With ratio 2, a maximum of 100x80 becomes
                    // 100x50.
                    if (maxSize.Width < ratio * maxSize.Height)
                        maxSize.Height = maxSize.Width / ratio;
                    else
                        maxSize.Width = ratio * maxSize.Height;
                }
                // Update the rect if needed
                if (rect.Width > ratio * rect.Height)
                {
                    float newWidth = ratio * rect.Height;
                    rect.X += (rect.Width - newWidth) / 2;
                    rect.Width = newWidth;
                }
                else
                {
                    float newHeight = rect.Width / ratio;
                    rect.Y += (rect.Height - newHeight) / 2;
                    rect.Height = newHeight;
                }
            }

            // A zero maximum means no limit. A maximum below the minimum is raised to the minimum,
            // so the minimum wins when the two conflict.
            if (maxSize.Width == 0)
            {
                maxSize.Width = float.MaxValue;
            }
            else if (maxSize.Width < minSize.Width)
            {
                maxSize.Width = minSize.Width;
            }
            if (maxSize.Height == 0)
            {
                maxSize.Height = float.MaxValue;
            }
            else if (maxSize.Height < minSize.Height)
            {
                maxSize.Height = minSize.Height;
            }
            
            // The size is clamped after the ratio adjustment, so a clamped rectangle can lose the
            // exact ratio. Only width and height are clamped here; the position is left as the
            // ratio step set it.
            rect.Width = Math.Min(Math.Max(rect.Width, minSize.Width), maxSize.Width);
            rect.Height = Math.Min(Math.Max(rect.Height, minSize.Height), maxSize.Height);

            return rect;
        }

        protected override Rectangle2D GetGeometryBounds()
        {
            return base.GetGeometryBounds();
        }

        public override Rectangle2D GetBounds(Transform t)
        {
            return base.GetBounds(t);
        }

        public override Rectangle2D GetStyledBounds(Transform t)
        {
            return base.GetStyledBounds(t);
        }

        public override void SetBounds(Transform t, Rectangle2D rect)
        {
            Rectangle2D r0 = GetBounds(t);
            if (r0 == rect)
                return;

            // A scale-only transform under ResizeMode.Self lets the rectangle be set directly in
            // local coordinates. Any other transform falls back to the base transform-based
            // resize.
            if (ResizeMode == ResizeMode.Self && t.IsScale)
            {
                SetGeometryBounds(t.Inverse().TransformRectangle(rect));
            }
            else
            {
                SetBoundsWithTransform(t, r0, rect);
            }
        }

        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            // First check the rectangle constraints
            rect = CheckRectangle(rect);
            Rectangle2D r0 = GetGeometryBounds();
            if (rect == r0)
                return;

            // _resizing is set for the whole resize and cleared in finally, so an exception from
            // the transform or from the layout cannot leave it set.
            _resizing = true;
            try
            {
                // A pure move, or Zoom mode, is handled by mapping the children's bounds onto the
                // target rectangle through ChildTransform. The children themselves are not
                // changed.
                if (r0.Size == rect.Size || _childResizeMode == ResizeMode.Zoom)
                {
                    //setting the rect
                    Transform transform = GeometryUtil.ComputeNonNullTransform(GetChildrenBounds(), rect);
                    SetChildTransform(transform);
                }
                else
                {
                    // The other resize modes keep ChildTransform and lay the children out again in
                    // child coordinates. Layout is suspended during this so that child changes do
                    // not trigger nested layouts; the matching ResumeLayout is in finally.
                    SuspendLayout();
                    try
                    {
                        Transform t = ChildTransform;

                        // First layout the children within the geometry bounds
                        rect = t.Inverse().TransformRectangle(rect);
                        LayoutChildren(rect);
                        // Nothing else needed, as the transform is already the correct one
                    }
                    finally
                    {
                        ResumeLayout();
                    }
                }
            }
            finally
            {
                _resizing = false;
            }

            // Rectangle is read again after the resize, so handlers see the bounds that actually
            // resulted, not the requested ones.
            OnRectangleChanged(Rectangle, r0);
        }

        protected virtual void LayoutChildren(Rectangle2D rect)
        {
            ResizeChildren(rect);
        }
        #endregion Internal Methods

        #region IInitializable interface

        public override void BeginInit()
        {
            base.BeginInit();
            // Layout stays suspended for the whole initialization. The matching ResumeLayout(true)
            // in EndInit lays the children out once, after the rectangle is applied.
            SuspendLayout();
        }

        public override void EndInit()
        {
            base.EndInit();
            object value = Properties[_rectangleProperty]; // The FromString could have failed
            if (value != null)
            {
                Rectangle2D rect = (Rectangle2D)value;
                // The stored rectangle is removed before it is applied, so the Rectangle setter,
                // now outside initialization, goes through SetGeometryBounds. An invalid rectangle
                // is dropped and not applied.
                Properties.Remove(_rectangleProperty);
                if (!rect.IsInvalid)
                    Rectangle = rect;
            }
            // This must come after the rectangle is applied, so the single layout runs against the
            // final bounds.
            ResumeLayout(true);
        }

        #endregion //IInitializable interface

        #region Children Management

        /// <summary>
        /// This method is called when children are added. It invalidates the layout;
        /// </summary>
        /// <param name="children">The added children.</param>
        internal override protected void OnChildrenAdded(IEnumerable<GraphicObject> children)
        {
            base.OnChildrenAdded(children);
            InvalidateLayout(false);
        }

        /// <summary>
        /// This method is called when children are removed. It invalidates the layout;
        /// </summary>
        /// <param name="children">The removed children.</param>
        internal override protected void OnChildrenRemoved(IEnumerable<GraphicObject> children)
        {
            base.OnChildrenRemoved(children);
            InvalidateLayout(false);
        }

        /// <summary>
        /// Called when the geometry bounds of a child container changes.
        /// </summary>
        /// <param name="args">Information about the change event.</param>
        private void ChildGeometryChanged(GraphicChangeEventArgs args)
        {
            // While the symbol is being designed, or while a layout is already running, child
            // geometry changes are ignored. This avoids re-entering layout from changes that the
            // layout itself causes.
            if (IsBeingDesigned)
            {
                return;
            }
            if (IsInLayout)
            {
                return;
            }
            // _inLayout blocks re-entry while handlers react to the change, and it is cleared in
            // finally.
            _inLayout = true;
            try
            {
                OnChildGeometryChanged(args);
            }
            finally
            {
                _inLayout = false;
            }
        }

        /// <summary>
        /// Called when the geometry bounds of a child container changes.
        /// </summary>
        /// <param name="args">Information about the change event.</param>
        protected virtual void OnChildGeometryChanged(GraphicChangeEventArgs args)
        {
            // Only direct children invalidate the layout. Changes from deeper descendants are
            // ignored here.
            if (args.Source.Parent == this)
            {
                InvalidateLayout(false);
            }
        }

        /// <summary>
        /// This method is called when a child of this UserSymbol changed.
        /// </summary>
        /// <param name="args">The <c>GraphicChangeEventArgs</c> describing the change.</param>
        internal override protected void OnChildChanged(GraphicChangeEventArgs args)
        {
            // Only styled-bounds changes that happen outside a layout are forwarded. The base
            // handler runs in every case.
            if (args.IsStyledBoundsChangeEvent && !IsInLayout)
            {
                ChildGeometryChanged(args);
            }
            base.OnChildChanged(args);
        }

        protected override bool ShouldSerializeObjects()
        {
            // Children are not written out through Objects by the designer serializer.
            return false;
        }

        #endregion // Children Management

        #region Size/Resizing

        public override bool HasPreferredHeight
        {
            // A preferred size exists only with AutoSize and at least one object.
            get { return AutoSize && Objects.Count > 0; }
        }

        public override bool HasPreferredWidth
        {
            get { return AutoSize && Objects.Count > 0; }
        }

        /// <summary>
        /// Checks the proposed size: the returned size is the closest possible size
        /// to the proposed size and that respects the minimum size and maximum size.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param> 
        /// <returns>The resulting size.</returns>
        internal Size2D CheckProposedSize(Size2D proposedSize)
        {
            // A positive proposed dimension is clamped between the minimum and maximum, where a
            // zero maximum means no limit. A zero or negative dimension becomes the maximum when
            // one is set, and otherwise is left unchanged.
            if (proposedSize.Width > 0)
            {
                proposedSize.Width = Math.Max(proposedSize.Width, MinimumSize.Width);
                if (MaximumSize.Width != 0)
                {
                    proposedSize.Width = Math.Min(proposedSize.Width, MaximumSize.Width);
                }
            }
            else
            {
                if (MaximumSize.Width != 0)
                {
                    proposedSize.Width = MaximumSize.Width;
                }
            }
            if (proposedSize.Height > 0)
            {
                proposedSize.Height = Math.Max(proposedSize.Height, MinimumSize.Height);
                if (MaximumSize.Height != 0)
                {
                    proposedSize.Height = Math.Min(proposedSize.Height, MaximumSize.Height);
                }
            }
            else
            {
                if (MaximumSize.Height != 0)
                {
                    proposedSize.Height = MaximumSize.Height;
                }
            }
            return proposedSize;
        }

        /// <summary>
        /// <para>Returns the preferred size for this UserSymbol.</para>
        /// </summary>
        /// <param name="proposedSize">The suggested size.</param>
        /// <returns>The preferred size.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            proposedSize = CheckProposedSize(proposedSize);

            // The natural size is DefaultSize, or the current geometry size when DefaultSize is
            // empty.
            Size2D resultSize =
                _defaultSize.IsEmpty
                ? GeometryBounds.Size
                : _defaultSize;
            // A zero proposed width with a non-zero height fits the height and derives the width.
            // When both are zero, the natural size is kept.
            if (proposedSize.Width == 0)
            {
                if (proposedSize.Height != 0)
                {
                    Rectangle2D from = new Rectangle2D(Point2D.Empty, resultSize);
                    Rectangle2D target = new Rectangle2D(0, 0, resultSize.Width, proposedSize.Height);
                    // Stretching is allowed only when growing. With KeepAspectRatio, the Minimum
                    // alignment scales both dimensions by the same factor.
                    bool canStretch = (proposedSize.Height >= resultSize.Height);
                    Transform t = new Transform(from, target, KeepAspectRatio ? AspectRatioAlignment.Minimum : AspectRatioAlignment.None, canStretch);
                    from = t.TransformRectangle(from);
                    resultSize.Width = from.Width;
                    resultSize.Height = proposedSize.Height;
                }
            }
            else
            {
                // A non-zero proposed width always drives the result, and the height is derived
                // from it, even when a height was also proposed.
                Rectangle2D from = new Rectangle2D(Point2D.Empty, resultSize);
                Rectangle2D target = new Rectangle2D(0, 0, proposedSize.Width, resultSize.Height);
                bool canStretch = (proposedSize.Width >= resultSize.Width);
                Transform t = new Transform(from, target, KeepAspectRatio ? AspectRatioAlignment.Minimum : AspectRatioAlignment.None, canStretch);
                from = t.TransformRectangle(from);
                resultSize.Height = from.Height;
                resultSize.Width = proposedSize.Width;
            }
            // The min/max clamp is applied again because deriving one dimension from the other can
            // move it outside the limits.
            resultSize.Width = Math.Max(_minimumSize.Width, resultSize.Width);
            resultSize.Height = Math.Max(_minimumSize.Height, resultSize.Height);
            if (_maximumSize.Width != 0 && (resultSize.Width > _maximumSize.Width))
            {
                resultSize.Width = _maximumSize.Width;
            }
            if (_maximumSize.Height != 0 && (resultSize.Height > _maximumSize.Height))
            {
                resultSize.Height = _maximumSize.Height;
            }
        
            return resultSize;
        }

        #endregion //Size/Resizing

        #region Anchors

        /// <summary>
        /// Get the default anchors of this symbol. By default, it looks for the default anchors
        /// in the children of this symbol, by calling <see cref="GetDefaultAnchors"/> on the children GOS.
        /// </summary>
        /// <remarks>
        /// Override this method to specify other default anchors.
        /// </remarks>
        public override ICollection<Anchor> GetDefaultAnchors()
        {
            ICollection<Anchor> result = new List<Anchor>();
            CreateDefaultAnchors(this, result);
            // If no child supplies anchors, this symbol falls back to the base default anchors.
            if (result.Count == 0)
            {
                return base.GetDefaultAnchors();
            }
            else
            {
                return result;
            }
        }

        private static int _anchorNameCounter;

        private void CreateDefaultAnchors(GraphicContainer container, ICollection<Anchor> anchors)
        {
            foreach (GraphicObject go in container.Children)
            {
                // Only children that are not logical children add anchors, and the search recurses
                // into nested containers.
                if (!IsALogicalChild(go))
                {
                    ICollection<Anchor> goAnchors = go.Anchors;
                    foreach (Anchor a in goAnchors)
                    {
                        // Unnamed anchors get a name from the current clock ticks plus a shared
                        // counter, so each one can be given a name to its delegate. Names that
                        // already exist are left alone.
                        if (string.IsNullOrEmpty(a.Name))
                        {
                            a.Name = DateTime.Now.Ticks.ToString() + "_" + System.Threading.Interlocked.Increment(ref _anchorNameCounter);
                        }
                        anchors.Add(new DelegateAnchor(a));
                    }
                    GraphicContainer gCont = go as GraphicContainer;
                    if (gCont != null)
                    {
                        CreateDefaultAnchors(gCont, anchors);
                    }
                }
            }
        }

        #endregion // Anchors

        #region Operations

        public override bool CanSelectChild(GraphicObject obj)
        {
            // When a container for logical children is given, child operations are checked by that
            // container. Otherwise they fall back to the base behavior.
            GraphicContainer container = GetContainerForLogicalChildren();

            if (container == null)
            {
                return base.CanSelectChild(obj);
            }
            else
            {
                return container.CanSelectChild(obj);
            }
        }

        public override bool CanRotateChild(GraphicObject obj)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();

            if (gContainer == null)
            {
                return base.CanRotateChild(obj);
            }
            else
            {
                return gContainer.CanRotateChild(obj);
            }
        }

        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();
            
            if (gContainer == null)
            {
                return base.CanResizeChild(obj, orientation);
            }
            else
            {
                return gContainer.CanResizeChild(obj, orientation);
            }
        }

        public override bool CanMoveChild(GraphicObject obj)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();

            if (gContainer == null)
            {
                return base.CanMoveChild(obj);
            }
            else
            {
                return gContainer.CanMoveChild(obj);
            }
        }

        public override bool CanReparentChild(GraphicObject obj)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();

            if (gContainer == null)
            {
                return base.CanReparentChild(obj);
            }
            else
            {
                return gContainer.CanReparentChild(obj);
            }
        }

        public override bool CanCopyChild(GraphicObject obj)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();

            if (gContainer == null)
            {
                return base.CanCopyChild(obj);
            }
            else
            {
                return gContainer.CanCopyChild(obj);
            }
        }

        public override bool CanConnectChild(GraphicObject obj, ILink link, bool start)
        {
            GraphicContainer gContainer = GetContainerForLogicalChildren();
            if (gContainer == null)
            {
                return base.CanConnectChild(obj, link, start);
            }
            else
            {
                return gContainer.CanConnectChild(obj, link, start);
            }
        }

        /// <summary>
        /// Returns null here, so all child operations use the base behavior unless a subclass
        /// supplies an inner container.
        /// </summary>
        protected virtual GraphicContainer GetContainerForLogicalChildren()
        {
            return null;
        }

        protected internal override bool SupportsChildReparenting
        {
            get
            {
                // restore the possibility to reparent the symbols:
                if (IsBeingDesigned)
                    return true;
                GraphicContainer container = GetContainerForLogicalChildren();
                return container != null && container.SupportsChildReparenting;
            }
        }

        protected internal override bool SupportsLinkReparenting
        {
            get
            {
                if (IsBeingDesigned)
                    return true;
                GraphicContainer container = GetContainerForLogicalChildren();
                return container != null && container.SupportsLinkReparenting;
            }
        }

        protected internal override bool IsLogicalParent(GraphicObject obj)
        {
            if (IsBeingDesigned)
            {
                return base.IsLogicalParent(obj);
            }
            GraphicContainer container = GetContainerForLogicalChildren();
            // Outside design mode, an object counts as a logical child only when its parent is the
            // inner container.
            return container != null && obj.Parent == container;
        }

        protected internal override System.Collections.ICollection LogicalChildren
        {
            get
            {
                if (IsBeingDesigned)
                {
                    return base.LogicalChildren;
                }
                else
                {
                    GraphicContainer container = GetContainerForLogicalChildren();
                    if (container == null)
                    {
                        // With no inner container, the symbol exposes no logical children at run
                        // time.
                        return new GraphicObject[] { }; 
                    }
                    else
                    {
                        return container.Children;
                    }
                }
            }
        }

        protected internal override void AddChildren(GraphicObject[] children)
        {
            GraphicContainer container = GetContainerForLogicalChildren();
            if (container == null)
                base.AddChildren(children);
            else
                container.AddChildren(children);
        }

        protected internal override void RemoveChildren(GraphicObject[] children)
        {
            GraphicContainer container = GetContainerForLogicalChildren();
            if (container == null)
                base.RemoveChildren(children);
            else
                container.RemoveChildren(children);
        }

        protected internal override void InsertChildren(int index, GraphicObject[] children)
        {
            GraphicContainer container = GetContainerForLogicalChildren();
            if (container == null)
                base.InsertChildren(index, children);
            else
                container.InsertChildren(index, children);
        }

        protected internal override void SetChildZOrder(GraphicObject obj, int zorder)
        {
            GraphicContainer container = GetContainerForLogicalChildren();
            if (container == null)
                base.SetChildZOrder(obj, zorder);
            else
                container.SetChildZOrder(obj, zorder);
        }

        protected internal override int GetChildZOrder(GraphicObject obj)
        {
            GraphicContainer container = GetContainerForLogicalChildren();
            return container != null ? container.GetChildZOrder(obj) :
                base.GetChildZOrder(obj);
        }

        protected internal override Transform LogicalChildTransform
        {
            get
            {
                GraphicContainer container = GetContainerForLogicalChildren();
                // Logical children live inside the inner container, so their transform combines
                // the path to this symbol with ChildTransform.
                return container != null ? container.GetTransformToContainer(this) * ChildTransform :
                    base.LogicalChildTransform;
            }
        }
        #endregion // Operations

        #region Layout

        /// <summary>
        /// Suspends the layout until <see cref="ResumeLayout()"/> is called.
        /// </summary>
        public void SuspendLayout()
        {
            // Suspensions nest. Layout resumes only when every SuspendLayout has been matched by a
            // ResumeLayout.
            _suspendLayout++;
        }

        /// <summary>
        /// Resumes the layout activity.
        /// </summary>
        public void ResumeLayout()
        {
            ResumeLayout(false);
        }

        /// <summary>
        /// Resumes the layout activity. 
        /// </summary>
        /// <param name="performLayout">If true, the layout is re-computed immediately, if needed.</param>
        public void ResumeLayout(bool performLayout)
        {
            // An unmatched ResumeLayout throws, so the counter never goes negative.
            if (_suspendLayout == 0)
                throw new InvalidOperationException("UserSymbol not in a Suspend/Resume layout cycle.");

            // When the outermost resume is reached, the layout is invalidated without a redraw. It
            // is performed at once only when performLayout is true.
            if (--_suspendLayout == 0)
            {
                InvalidateLayout(false);
                if (performLayout)
                {
                    PerformLayout();
                }
            }
        }

        [Browsable(false)]
        public bool IsLayoutSuspended
        {
            get
            {
                return _suspendLayout != 0;
            }
        }

        [Browsable(false)]
        internal bool IsInLayout
        {
            get { return _inLayout; }
        }

        /// <summary>
        /// Arranges children graphic objects according to the current Transform.
        /// </summary>
        protected void InvalidateLayout()
        {
            InvalidateLayout(true);
        }

        /// <summary>
        /// Arranges children graphic objects according to the current Transform.
        /// </summary>
        /// <param name="redraw">If true, it triggers a React event with the StyledBounds event.</param>
        protected void InvalidateLayout(bool redraw)
        {
            // Invalidation is ignored during initialization, because EndInit triggers the layout.
            if (IsInitializing)
                return;
            InvalidateCheckLayout();
            _validLayout = false;
            // A redraw event is raised only when layout is not suspended. With AutoSize, location
            // and visual changes are reported as well, because the size can change.
            if (redraw && !IsLayoutSuspended)
            {
                GraphicChange change = AutoSize ? GraphicChange.GeometryBounds | GraphicChange.Location | GraphicChange.Visual : GraphicChange.GeometryBounds;
                OnGraphicChanged(change);
            }
        }

        /// <summary>
        /// Overridden from CompoundGraphic, avoid from performing the layout when disabled.
        /// </summary>
        internal override void CheckLayout()
        {
            if (IsLayoutSuspended)    // avoid from performing the layout when disabled
                return;
            PerformLayout();
        }

        internal override void OnPainting()
        {
            base.OnPainting();
            if (IsLayoutSuspended)    // avoid from performing the layout when disabled
                return;
            PerformLayout();
        }

        /// <summary>
        /// Perform a layout away.
        /// </summary>
        public void PerformLayout()
        {
            // No layout runs when one is already in progress, when the current layout is still
            // valid, or when there are no objects.
            if (_inLayout || _validLayout || Objects.Count == 0)
            {
                return;
            }
            ValidateCheckLayout();
            _inLayout = true;
            try
            {
                DoLayout();
                // The layout is marked valid only when DoLayout completes. If it throws, the
                // layout stays invalid and is tried again on the next check.
                _validLayout = true;
                OnLayout(EventArgs.Empty);
            }
            finally
            {
                _inLayout = false;
            }
        }

        /// <summary>
        /// Called when a layout update is needed.
        /// </summary>
        /// <param name="args">Arguments to the event.</param>
        protected virtual void OnLayout(EventArgs args)
        {
            FireEvent(EventLayout, args);
        }

        /// <summary>
        /// This event is fired when a layout update is needed.
        /// </summary>
        [LocalizedDescription("UserSymbol_LayoutDescription")]
        [LocalizedCategory("Layout")]
        public event EventHandler Layout
        {
            add { Events.AddHandler(EventLayout, value); }
            remove { Events.RemoveHandler(EventLayout, value); }
        }
        private static readonly object EventLayout = new object();

        /// <summary>
        /// Performs a layout update.
        /// </summary>
        /// <remarks>
        /// When called, this method validates and computes the layout of the
        /// children graphic objects.
        /// </remarks>
        protected virtual void DoLayout()
        {
        }

        private bool _validLayout;
        private bool _inLayout;
        private int _suspendLayout;

        #endregion // Layout

        #region ToolBoxBitmap

        private System.Drawing.Bitmap GetToolboxItemBitmap()
        {
            System.Drawing.Bitmap bmp = null;
            ToolboxBitmapAttribute attr = TypeDescriptor.GetAttributes(this)[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
            if (attr != null)
            {
                // Get Toolbox bitmap resource, only if different from default UserSymbol attribute
                ToolboxBitmapAttribute attrUserSymbol = TypeDescriptor.GetAttributes(typeof(UserSymbol))[typeof(ToolboxBitmapAttribute)] as ToolboxBitmapAttribute;
                // The instance's own toolbox bitmap is used only when it differs from the one
                // declared on UserSymbol. Otherwise resources are tried, and then an image drawn
                // from this symbol.
                if (attrUserSymbol != null && !attrUserSymbol.Equals(attr))
                {
                    bmp = attr.GetImage(this) as Bitmap;
                    if (bmp != null)
                    {
                        return bmp;
                    }
                }
            }
            // Otherwise, try to fetch the bitmap from the toolbox item resources
            bmp = DiagramUtil.GetToolboxItemBitmapFromResources(GetType());
            if (bmp == null)
            {
                // Otherwise, build one from this UserSymbol.
                return DiagramUtil.CreateToolboxBitmapFromGraphicObject(this);
            }
            else
            {
                return bmp;
            }
        }		
	
        #endregion // ToolBoxBitmap
    }
}
