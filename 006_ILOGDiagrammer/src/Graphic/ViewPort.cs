using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// A <see cref="ContentControl"/> subclass that can contain a zoomable child 
    /// and stretch it to fit the client area.
    /// </summary>
    [LocalizedDescription("ViewPort_Description")]
    [SelectionGraphicAttribute(typeof(ViewPortSelectionGraphic))]
    public class ViewPort : ContentControl
    {
        #region Constructors

        /// <summary>
        /// Construct a <see cref="ViewPort"/>
        /// </summary>
	    public ViewPort()
	    {
            // The field initializers already set these values; repeating them here keeps the
            // constructor self-describing.
            _aspectRatio = AspectRatioAlignment.XMidYMid;
            _viewBox     = Rectangle2D.Invalid;
	    }
	    #endregion

        #region ViewBox

        /// <summary>
        /// The position and dimension of the viewable portion of the child content.
        /// </summary>
        [LocalizedDescription("ViewPort_ViewBoxDescription")]
        [Localizable(true)]
        [LocalizedCategory("Stretch")]
        public Rectangle2D ViewBox
        {
            get
            {
                // An unset view box (Invalid) falls back to the content's bounds, or to this
                // graphic's own rectangle when there is no content, so the getter never returns
                // Invalid.
                if (_viewBox.IsInvalid)
                {
                    if (this.Content == null)
                        return Rectangle;
                    else
                        return this.Content.Bounds;
                }
                return _viewBox;
            }
            set
            {
                // An empty rectangle is stored as Invalid, so assigning an empty box means "fit
                // the whole content" rather than a zero-size view.
                if (value.IsEmpty)
                    value = Rectangle2D.Invalid;
                if (_viewBox != value)
                {
                    // The old value is read through the getter, not the field, so an unset box
                    // reports the fallback bounds that were actually in effect.
                    Rectangle2D oldValue = this.ViewBox;
                    GraphicChangeEventArgs changeArgs = new GraphicChangeEventArgs(this,
                        GraphicChange.Transform, "ViewBox");
                    // Changing is raised before the field is written and Changed after the child
                    // transform is updated, so listeners see the old and new states in order.
                    OnGraphicChanging(changeArgs);
                    _viewBox = value;
                    // The getter is passed rather than the raw value, so an Invalid box hands
                    // subscribers the effective fallback rectangle.
                    OnViewBoxChanged(ViewBox, oldValue);
                    OnGraphicChanged(changeArgs);
                }
            }
        }

        /// <summary>
        /// Only an explicitly set box is serialized; the fallback is recomputed from content at
        /// load time.
        /// </summary>
        private bool ShouldSerializeViewBox()
        {
            return !_viewBox.IsInvalid;
        }

        private void ResetViewBox()
        {
            this.ViewBox = Rectangle2D.Invalid;
        }

        /// <summary>
        /// Called when the <see cref="ViewBox"/> changes to adjust the child
        /// coordinate system and fire the ViewBoxChanged event.
        /// </summary>
        /// <param name="newvalue">The new value of the ViewBox.</param>
        /// <param name="oldvalue">The old value of the ViewBox</param>
        protected virtual void OnViewBoxChanged(Rectangle2D newvalue,
            Rectangle2D oldvalue)
        {
            // The old transform is rebuilt from the old view box with the current rectangle,
            // alignment and slice, so only the view box differs between the two transforms passed
            // on.
            OnChildTransformChanged(this.ChildTransform,
                ComputeChildTransform(oldvalue, Rectangle, _aspectRatio, _slice));
            FireEvent(EventViewBoxChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the <see cref="ViewBox"/> has changed.
        /// </summary>
        [LocalizedDescription("ViewPort_RectangleChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler ViewBoxChanged
        {
            add
            {
                Events.AddHandler(EventViewBoxChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventViewBoxChanged, value);
            }
        }

        #endregion
        #region KeepAspectRatio

        /// <summary>
        /// How the aspect ratio of the content is kept when it is fitted.
        /// </summary>
        [DefaultValue(AspectRatioAlignment.XMidYMid)]
        [Localizable(true)]
        [LocalizedDescription("ImageObject_KeepAspectRatioDescription")]
        [LocalizedCategory("Stretch")]
        public AspectRatioAlignment KeepAspectRatio
        {
            get
            {
                return _aspectRatio;
            }
            set
            {
                if (_aspectRatio != value)
                {
                    AspectRatioAlignment oldValue = _aspectRatio;
                    GraphicChangeEventArgs changeArgs = new GraphicChangeEventArgs(this,
                        GraphicChange.Transform, "KeepAspectRatio");
                    OnGraphicChanging(changeArgs);
                    _aspectRatio = value;
                    OnKeepAspectRatioChanged(value, oldValue);
                    OnGraphicChanged(changeArgs);
                }
            }
        }

        /// <summary>
        /// Notify subscribers that the <see cref="KeepAspectRatio"/>
        /// property changed.
        /// </summary>
        protected virtual void OnKeepAspectRatioChanged(
            AspectRatioAlignment newvalue, AspectRatioAlignment oldvalue)
        {
            // Same pattern as for the view box: the old transform differs from the current one
            // only in the alignment.
            OnChildTransformChanged(this.ChildTransform,
                ComputeChildTransform(ViewBox, Rectangle, oldvalue, _slice));
            FireEvent(EventKeepAspectRatioChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the <see cref="KeepAspectRatio"/> property has changed.
        /// </summary>
        [LocalizedDescription("Image_KeepAspectRatioChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler KeepAspectRatioChanged
        {
            add
            {
                Events.AddHandler(EventKeepAspectRatioChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeepAspectRatioChanged, value);
            }
        }

        #endregion
        #region Slice

        /// <summary>
        /// Whether to slice the image to the rectangle, if the image is bigger
        /// than the rectangle.
        /// </summary>
        [Localizable(true)]
        [LocalizedDescription("ImageObject_SliceDescription")]
        [DefaultValue(false)]
        [LocalizedCategory("Stretch")]
        public bool Slice
        {
            get
            {
                return _slice;
            }
            set
            {
                if (_slice != value)
                {
                    GraphicChangeEventArgs changeArgs = new GraphicChangeEventArgs(this,
                        GraphicChange.Transform, "Slice");
                    OnGraphicChanging(changeArgs);
                    _slice = value;
                    // Slice is a bool, so the old value is always the negation of the new one.
                    OnSliceChanged(value, !value);
                    OnGraphicChanged(changeArgs);
                }
            }
        }

        /// <summary>
        /// Notify subscribers that the <see cref="Slice"/>
        /// property changed.
        /// </summary>
        protected virtual void OnSliceChanged(bool newvalue, bool oldvalue)
        {
            // The old transform uses the previous slice flag with the current view box, rectangle
            // and alignment.
            OnChildTransformChanged(this.ChildTransform,
                ComputeChildTransform(ViewBox,
                Rectangle, _aspectRatio, oldvalue));
            FireEvent(EventSliceChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the <see cref="Slice"/> property has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Image_SliceChangedDescription")]
        public event EventHandler SliceChanged
        {
            add
            {
                Events.AddHandler(EventSliceChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventSliceChanged, value);
            }
        }

        #endregion
        #region ChildTransform override

        /// <summary>
        /// Maps r1 (source box) into r2 (target area); an empty source yields identity, so no scale
        /// is computed from a zero-size box.
        /// </summary>
        private static Transform ComputeChildTransform(Rectangle2D r1,
            Rectangle2D r2, AspectRatioAlignment alignment, bool slice)
        {
            if (!r1.IsEmpty)
                return GeometryUtil.ComputeNonNullTransform(r1, r2, alignment, slice);
            return Transform.Identity;
        }

        /// <summary>
        /// Get the transformation from the content's coordinate system to
        /// this <see cref="ControlGraphic"/>'s coordinate system.
        /// </summary>
        public override Transform ChildTransform
        {
            get
            {
                // Without visible content or with an empty view box, the base transform is used
                // unchanged.
                if (Content == null || Content.IsCollapsed || ViewBox.IsEmpty)
                    return base.ChildTransform;
                // The target area is the rectangle minus the content margins, so the fitted child
                // never draws into the margins.
                Rectangle2D r = ContentMargins.Deflate(Rectangle);
                return ComputeChildTransform(ViewBox, r, _aspectRatio, _slice);
            }
        }

        #endregion
        #region Mouse notifications and selection

        /// <summary>
        /// Cannot move a child.
        /// </summary>
        public override bool CanMoveChild(GraphicObject obj)
        {
            // The child's placement is always derived from the view box, so direct moves and
            // resizes of it are refused.
            return false;
        }

        /// <summary>
        /// Cannot resize a child.
        /// </summary>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            return false;
        }

        #endregion

        #region OnRectangleChanged override

        /// <summary>
        /// Respond to a changed rectangle, either by the user or the child object.
        /// </summary>
        /// <param name="newvalue">The new Rectangle.</param>
        /// <param name="oldvalue">The old Rectangle.</param>
        protected override void OnRectangleChanged(Rectangle2D newvalue,
            Rectangle2D oldvalue)
        {
            // The old rectangle is deflated by the margins so the old transform is computed
            // against the same inner area the getter uses; the deflated value is also what the
            // base receives.
            oldvalue = ContentMargins.Deflate(oldvalue);
            OnChildTransformChanged(this.ChildTransform,
                ComputeChildTransform(ViewBox, oldvalue, _aspectRatio, _slice));
            base.OnRectangleChanged(newvalue, oldvalue);
        }
        #endregion

        #region Paint override

        /// <summary>
        /// Paints the child, or a placeholder at design time when there is no child.
        /// </summary>
        /// <param name="context">The context in which the painting occurs.</param>
        protected override void PaintChildren(DrawingContext context)
        {
            // Outside design mode an empty viewport paints nothing.
            if (this.Content != null)
            {
                base.PaintChildren(context);
                return;
            }
            if (this.DesignMode)
            {
                Rectangle2D viewport = this.ClientRectangle;
                // Shrinking by one unit on each side keeps the placeholder border inside the
                // client area.
                viewport.Inflate(-1.0f, -1.0f);
                context.Graphics.DrawRectangle(System.Drawing.SystemPens.ControlDark,
                    viewport.X, viewport.Y, viewport.Width, viewport.Height);
                using (StringFormat format = new StringFormat())
                {
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    context.Graphics.DrawString("View Port",
                        System.Drawing.SystemFonts.DefaultFont, System.Drawing.SystemBrushes.ControlText,
                        (RectangleF)viewport, format);
                }
            }
        }

        #endregion

        #region Instance data

        private AspectRatioAlignment _aspectRatio = AspectRatioAlignment.XMidYMid;
        private bool _slice = false;
        private Rectangle2D _viewBox = Rectangle2D.Invalid;

        private static readonly object EventKeepAspectRatioChanged = new object();
        private static readonly object EventSliceChanged = new object();
        private static readonly object EventViewBoxChanged = new object();
        #endregion
    }

    /// <summary>
    /// Custom selection graphic for ViewPort.
    /// </summary>
    public class ViewPortSelectionGraphic : ControlSelectionGraphic
    {
        /// <summary>
        /// Construct an instance of ViewPortSelectionGraphic.
        /// </summary>
        /// <param name="obj">The ViewPort for which to build a SelectionGraphic</param>
        public ViewPortSelectionGraphic(GraphicObject obj) : base(obj)
        {
        }

        /// <summary>
        /// Don't show a move handle when the available size is small.
        /// </summary>
        protected override bool ShowMoveHandle
        {
            get
            {
                return !HasSmallSize;
            }
        }
    }
}
