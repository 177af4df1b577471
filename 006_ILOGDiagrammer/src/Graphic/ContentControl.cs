using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// A control that has a content.
    /// </summary>
    [Designer(
        "ILOG.Diagrammer.Design.ContentControlDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
        typeof(IDesigner))]
    public abstract class ContentControl : Control
    {
        /// <summary>
        /// The single hosted child; null means the control has no content and sizes itself from its
        /// text instead.
        /// </summary>
        private GraphicObject _content;
        /// <summary>
        /// Space kept between the control's client area and the content; it is added to the content
        /// size for preferred sizing and scrolling.
        /// </summary>
        private Margins _contentMargins;

        /// <summary>
        /// Initializes a new instance of the ContentControl 
        /// class, which represents a control with a content.
        /// </summary>
        protected ContentControl()
        {
        }

        /// <summary>
        /// Releases all resources used by the Content.
        /// </summary>
        /// <param name="disposing">Indicates whether it is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Only the managed path touches the content, because the content is another
                // managed object that may already be finalized otherwise.
                if (disposing && _content != null)
                {
                    // Unhook before disposing the content, or its Disposed event would call back
                    // into the Content setter on a control that is being torn down.
                    _content.Disposed -= _content_Disposed;
                    // Detach the content from this parent before disposing it, so the content is
                    // not left pointing at a disposed container.
                    _content.SetParent(null);
                    _content.Dispose();
                    // Cleared directly rather than through the Content setter, so no change
                    // notifications or layout run during disposal.
                    _content = null;
                }
            }
            finally
            {
                // Runs even if disposing the content throws, so the base class always releases its
                // own resources.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Paints the children of the content. 
        /// </summary>
        /// <param name="context">The drawing context.</param>
        protected override void PaintChildren(DrawingContext context)
        {
            // Skips painting when the content lies outside the area the drawing context will
            // render.
            if (Content != null && context.IsVisible(Content))
            {
                Content.Paint(context);
            }
        }

        /// <summary>
        /// Returns the item hit.
        /// </summary>
        /// <param name="point">The point to hit test.</param>
        /// <param name="context">The context.</param>
        /// <returns>The Content object hit, or null.</returns>
        protected override GraphicObject HitTestChildren(Point2D point, DrawingContext context)
        {
            // Only the content is tested here; if it returns null, the caller falls back to its
            // own hit handling.
            if (Content != null && context.IsHitTestable(Content))
            {
                GraphicObject obj = Content.HitTest(point, context);
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns whether this graphic object intersects the specified region.
        /// </summary>
        /// <param name="region">The region to test.</param>
        /// <param name="context">The context.</param>
        /// <returns>Whether the graphic object intersects.</returns>
        protected override bool IntersectsChildren(Region region, DrawingContext context)
        {
            // Mirrors HitTestChildren: only hit-testable content can report an intersection.
            if (Content != null && context.IsHitTestable(Content))
            {
                bool intersects = Content.Intersects(region, context);
                if (intersects)
                {
                    return intersects;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets or sets the content that is hosted inside the control.
        /// </summary>
        /// <value>The graphic object that is the content of the control.</value>
        [Browsable(false)]
        public GraphicObject Content
        {
            get { return _content; }
            set
            {
                // Reference comparison; assigning the same object again raises no events and does
                // no layout.
                if (_content != value)
                {
                    // Layout is suspended while the child is swapped, so the intermediate state
                    // with no child is never laid out; ResumeLayout in finally keeps suspend and
                    // resume balanced even if a handler throws.
                    SuspendLayout();
                    try
                    {
                        if (value != null)
                        {
                            // Takes the new content out of its current container first, because a
                            // graphic object can have only one parent.
                            value.RemoveFromParent();
                        }

                        GraphicObject old = _content;
                        // With AutoSize the control's own size follows the content, so the change
                        // is reported as a layout-bounds change; otherwise only the geometry
                        // bounds are affected.
                        GraphicChangeEventArgs args =
                            new GraphicChangeEventArgs(this,
                                                       AutoSize
                                                           ? GraphicChange.
                                                                 LayoutBounds
                                                           : GraphicChange.
                                                                 GeometryBounds,
                                                       "Content");
                        // The changing notification must come before the field is written, so
                        // listeners see the old content.
                        OnGraphicChanging(args);
                        _content = value;
                        if (old != null)
                        {
                            // Stops listening to the old content so that disposing it later does
                            // not clear the new content.
                            old.Disposed -= _content_Disposed;
                            OnChildrenRemoved(new GraphicObject[] { old });
                        }
                        if (_content != null)
                        {
                            // If the content is disposed elsewhere, _content_Disposed resets
                            // Content to null so the control never holds a disposed object.
                            _content.Disposed += _content_Disposed;
                            OnChildrenAdded(new GraphicObject[] { value });
                        }
                        // OnContentChanged runs before OnGraphicChanged so layout is invalidated
                        // before listeners react to the change.
                        OnContentChanged(value, old);
                        OnGraphicChanged(args);         
                    }
                    finally
                    {
                        ResumeLayout();
                    }
                }
            }
        }

        private static readonly object EventContentChanged = new object();

        /// <summary>
        /// Disposing the content detaches it through the normal setter, so removal events still
        /// fire.
        /// </summary>
        void _content_Disposed(object sender, EventArgs args)
        {
            Content = null;
        }

        /// <summary>
        /// Used by the designer serializer; a null content is not written out.
        /// </summary>
        bool ShouldSerializeContent()
        {
            return Content != null;
        }

        /// <summary>
        /// Called when the value of the Content property has changed.
        /// </summary>
        /// <param name="newvalue">The new value.</param>
        /// <param name="oldvalue">The old value.</param>
        protected virtual void OnContentChanged(GraphicObject newvalue, GraphicObject oldvalue)
        {
            // Every content change invalidates layout, since preferred size and child placement
            // both depend on the content.
            FireEvent(EventContentChanged, EventArgs.Empty);
            InvalidateLayout();
        }

        /// <summary>
        /// Occurs when the value of the Content property has changed.
        /// </summary>
        [LocalizedDescription("ContentControl_ContentChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler ContentChanged
        {
            add
            {
                Events.AddHandler(EventContentChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventContentChanged, value);
            }
        }

        private static readonly object EventContentMarginsChanged = new object();

        /// <summary>
        /// Gets or sets margins between the boundaries of the
        /// control and the content.
        /// </summary>
        /// <value>The margins of the control.</value>
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("ContentControl_ContentMarginsDescription")]
        [DefaultValue(typeof(Margins), "0")]
        public Margins ContentMargins
        {
            get { return _contentMargins; }
            set
            {
                // Compared by value; setting equal margins does nothing.
                if (_contentMargins != value)
                {
                    Margins old = _contentMargins;
                    // Margins change the space around the content, so they are reported as a
                    // geometry-bounds change.
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ContentMargins");
                    OnGraphicChanging(args);
                    _contentMargins = value;
                    OnContentMarginsChanged(value, old);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when the value of the ContentMargins property has changed.
        /// </summary>
        /// <param name="newvalue">The new value.</param>
        /// <param name="oldvalue">The old value.</param>
        protected virtual void OnContentMarginsChanged(Margins newvalue, Margins oldvalue)
        {
            FireEvent(EventContentMarginsChanged, EventArgs.Empty);
            // A missing or collapsed content is not laid out with margins, so changing them then
            // needs no new layout.
            if (Content != null && !Content.IsCollapsed)
            {
                InvalidateLayout();
            }
        }

        /// <summary>
        /// Occurs when the value of the ContentMargins property has changed.
        /// </summary>
        [LocalizedDescription("ContentControl_ContentMarginsChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler ContentMarginsChanged
        {
            add
            {
                Events.AddHandler(EventContentMarginsChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventContentMarginsChanged, value);
            }
        }

        /// <summary>
        /// Determines whether the specified object can be moved inside of this container.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <returns>Whether the child object can be moved.</returns>
        public override bool CanMoveChild(GraphicObject obj)
        {
            // The content is placed by the control, not by the user, so moving it inside is
            // refused.
            return false;
        }

        /// <summary>
        /// Determines whether the specified object can be rotated inside of this container.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <returns>Whether the child object can be rotated.</returns>
        public override bool CanRotateChild(GraphicObject obj)
        {
            // Rotating the content inside is refused as well.
            return false;
        }

        /// <summary>
        /// Determines whether the specified object can be resized
        /// according to the specified orientation inside of this container.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <param name="orientation">The orientation.</param>
        /// <returns>Whether the child object can be resized.</returns>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            // All base rules must pass first; this method only adds restrictions.
            if (!base.CanResizeChild(obj, orientation))
            {
                return false;
            }
            // A rotated child cannot be resized along one axis because its axes no longer line up
            // with the container's.
            bool okRotation =
                GeometryUtil.IsNotARotation(obj.Transform);
            if (!okRotation)
            {
                return false;
            }
            // A dimension that the child computes for itself as a preferred size cannot be resized
            // by hand.
            return orientation == Orientation.Horizontal
                       ? !obj.HasPreferredWidth
                       : !obj.HasPreferredHeight;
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
                // Without AutoSize the control keeps whatever size it is given.
                if (!AutoSize)
                {
                    return false;
                }
                // A missing or collapsed content has no size to follow.
                if (Content == null || Content.IsCollapsed)
                {
                    return false;
                }
                return true;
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
                // Same rules as HasPreferredHeight, applied to the width.
                if (!AutoSize)
                {
                    return false;
                }
                if (Content == null || Content.IsCollapsed)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the preferred unscaled size of the graphic object given the proposed size.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred unscaled size.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            // Normalizes the proposed size before it is used.
            proposedSize = CheckProposedSize(proposedSize);
            Size2D size;
            if (Content == null || Content.IsCollapsed)
            {
                // Without visible content the preferred size comes from the control's text.
                size = GetPreferredSizeCoreFromText(proposedSize);
            }
            else
            {
                size = Content.GetAutoSize();
                // Margins are added on every side; for example a 100 x 50 content with margins of
                // 5 gives 110 x 60.
                size = ContentMargins.Inflate(size);
            }
            // The result is checked before it is returned.
            return CheckSize(size);
        }

        /// <summary>
        /// Gets the collection of child objects.
        /// </summary>
        /// <value>The collection of child data objects.</value>
        protected internal override ICollection Children
        {
            get
            {
                if (Content == null)
                {
                    // A new empty array each time, so callers can never change the child list
                    // through it.
                    return new object[0];
                }
                return new object[] { Content };
            }
        }

        /// <summary>
        /// Lays out the content.
        /// </summary>
        /// <param name="rect">The bounds in which to layout.</param>
        protected override void DoLayout(Rectangle2D rect)
        {
            if (Content != null && !Content.IsCollapsed)
            {
                // The content is only resized here; subclasses decide where it goes.
                Content.ResizeToPreferredSize();
            }
        }

        /// <summary>
        /// Gets a value indicating whether adding and removing children is supported. 
        /// </summary>
        /// <value>Whether child management is supported.</value>
        /// <remarks>
        /// This value can differ according to the interfaces supported
        /// by the graphic object.
        /// </remarks>
        protected internal override bool SupportsChildManagement
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether child reparenting is supported. 
        /// </summary>
        protected internal override bool SupportsChildReparenting
        {
            get { return true; }
        }

        /// <summary>
        /// Determines whether the specified graphic object can be dropped inside of this container.
        /// </summary>
        /// <param name="obj">The graphic object to drop.</param>
        /// <returns>Whether the child object can be dropped.</returns>
        /// <remarks>
        /// In the case of containers that support querying of layout information, the container
        /// will often call the layout information <c>GraphicObject.CanDropChild</c> in its overload.
        /// </remarks>
        public override bool CanDropChild(GraphicObject obj)
        {
            // Dropping is refused for a descendant that is not the content itself, since it would
            // replace the content that holds it, and for an ancestor of this control, which would
            // become its own descendant. Null and the current content are always accepted.
            return obj == null || obj == Content || !(obj.IsDescendantOf(this)
                || (obj is GraphicContainer container && IsDescendantOf(container)));
        }

        /// <summary>
        /// Adds the specified graphic object children to this container.
        /// </summary>
        /// <param name="children">The children to add.</param>
        protected internal override void AddChildren(GraphicObject[] children)
        {
            // An empty array leaves the current content in place.
            if (children.Length == 0)
            {
                return;
            }
            // In the designer the old content is removed through DiagramUtil, so the designer
            // records the removal and the replaced object does not stay behind as an orphan.
            if (DesignMode && _content != null)
            {
                DiagramUtil.RemoveGraphicObject(this, _content);
            }
            // Only one child is kept: the first element wins and the rest are ignored.
            Content = children[0];
        }

        /// <summary>
        /// Inserts the specified children before the specified index.
        /// </summary>
        /// <param name="index">The index at which to insert the specified children.</param>
        /// <param name="children">The children to insert.</param>
        protected internal override void InsertChildren(int index, GraphicObject[] children)
        {
            // The index is ignored because there is at most one child.
            AddChildren(children);
        }

        /// <summary>
        /// Removes the specified children.
        /// </summary>
        /// <param name="children">The children to remove.</param>
        protected internal override void RemoveChildren(GraphicObject[] children)
        {
            // Only the first element is looked at, and only when it is the current content; other
            // objects are ignored.
            if (children.Length != 0 && children[0] == Content)
            {
                Content = null;
            }
        }

        /// <summary>
        /// Returns the z-order of the specified child. 
        /// </summary>
        /// <param name="obj">The child graphic object.</param>
        /// <returns>The z-order of the specified child.</returns>
        protected internal override int GetChildZOrder(GraphicObject obj)
        {
            // There is a single content child, so z-order is always 0 and setting it does nothing.
            return 0;
        }

        /// <summary>
        /// Sets the z-order of the specified child.
        /// </summary>
        /// <param name="obj">The child graphic object.</param>
        /// <param name="zorder">The z-order at which to put the child graphic object.</param>
        protected internal override void SetChildZOrder(GraphicObject obj, int zorder)
        {
        }
    }
}
