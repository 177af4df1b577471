/*
 * The Overview control is a DiagramView whose Content mirrors another view's Content, with
 * AutoSizeContent in Zoom mode, and it lets the user pan that other view by pressing or dragging
 * the left button. Setting ControlView subscribes to the other view's content, transform, bounds,
 * size and Disposed events, and the handlers repaint or re-sync the overview. OnPaint fills a
 * translucent frame showing the other view's visible area and stores its integer bounds in
 * _oldBounds. The transform handler uses those bounds to invalidate only the old and new frame
 * areas. Mouse input moves the other view's transform by the offset between the frame centre and
 * the pointer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides a small view displaying a bird's-eye view of the diagram.
    /// </summary>
    [ LocalizedDescription("Overview_Description") ]
    [ DefaultProperty("ControlView") ]
    [ Designer("ILOG.Diagrammer.Design.OverviewDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340") ]
    public class Overview : DiagramView
    {
        /// <summary>
        /// Constructor for Overview.
        /// </summary>
        public Overview()
            : base()
        {
            // The zoom range is unbounded so the automatic sizing can choose any scale. Wheel zoom
            // is off and events are not dispatched to objects, so mouse input here only pans the
            // control view.
            AutoSizeContentMode = ResizeMode.Zoom;
            AutoSizeContent = true;
            WheelZoom = false;
            MinimumZoom = 0;
            MaximumZoom = float.MaxValue;
            DispatchEventsToObjects = false;
        }

		/// <summary>
		/// Dispose ressources.
		/// </summary>
		/// <param name="disposing"><c>true</c> if component is disposed.</param>
		protected override void Dispose(bool disposing)
		{ 
            // This detaches the same five handlers the ControlView setter attaches, so the control
            // view stops referencing this overview after disposal.
            if (disposing && _controlView != null)
            {
                _controlView.ContentBoundsChanged -= new EventHandler(OnControlViewScrollableBoundsChanged);
                _controlView.TransformChanged -= new TransformChangeEventHandler(OnControlViewTransformChanged);
                _controlView.ContentChanged -= new ContentChangeEventHandler(OnControlViewContentsChanged);
                _controlView.ViewSizeChanged -= new EventHandler(OnControlViewSizeChanged);

                if (_controlView is IComponent)
                {
                    ((IComponent)_controlView).Disposed -= new EventHandler(OnControlViewDisposed);
                }
                _controlView = null;
            }

			base.Dispose(disposing);
		} 

        private IDiagramView _controlView;

        /// <summary>
        /// The control view associated with this overview.  The overview displays a bird's-eye view of the control view's contents.
        /// </summary>
        [ LocalizedCategory("Data") ]
        [ LocalizedDescription("Overview_ControlViewDescription") ]
        public IDiagramView ControlView
        {
            get
            {
                return _controlView;
            }

            set
            {
                if (value == this)
                {
                    throw new ArgumentException("Cannot set the control view of an overview to itself !");
                }

                // Assigning the view that is already set does nothing, so handlers are never
                // attached twice.
                if (_controlView != value)
                {
                    // Remove event handlers               
                    if (_controlView != null)
                    {
                        _controlView.ContentBoundsChanged -= new EventHandler(OnControlViewScrollableBoundsChanged);
                        _controlView.TransformChanged -= new TransformChangeEventHandler(OnControlViewTransformChanged);
                        _controlView.ContentChanged -= new ContentChangeEventHandler(OnControlViewContentsChanged);
                        _controlView.ViewSizeChanged -= new EventHandler(OnControlViewSizeChanged);

                        if (_controlView is IComponent)
                        {
                            ((IComponent)_controlView).Disposed -= new EventHandler(OnControlViewDisposed);
                        }
                    }

                    // Content is updated before the field changes. A null view clears the
                    // displayed content.
                    Content = (value != null) ? value.Content : null;
                    _controlView = value;
                  
                    // Add event handlers
                    if (_controlView != null)
                    {
                        _controlView.ContentBoundsChanged += new EventHandler(OnControlViewScrollableBoundsChanged);
                        _controlView.TransformChanged += new TransformChangeEventHandler(OnControlViewTransformChanged);
                        _controlView.ContentChanged += new ContentChangeEventHandler(OnControlViewContentsChanged);
                        _controlView.ViewSizeChanged += new EventHandler(OnControlViewSizeChanged);

                        if (_controlView is IComponent)
                        {
                            ((IComponent)_controlView).Disposed += new EventHandler(OnControlViewDisposed);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the content displayed by the overview.
        /// </summary>
        [ Browsable(false) ]
        [ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public new GraphicContainer Content
        {
            get
            {
                return base.Content;
            }

            set
            {
                base.Content = value;
            }
        }

        /// <summary>
        /// Overridden to implement customized echo feedback.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }            
            UpdateControlViewTransform(e.Location);
        }

        /// <summary>
        /// Overridden to implement customized echo feedback.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            UpdateControlViewTransform(e.Location);
        }

        private void UpdateControlViewTransform(Point location)
        {
            if (ControlView == null || ControlView.Content == null)
            {
                return;
            }

            // OverviewPath builds a new GraphicsPath on each access, so each caller must dispose
            // its own copy.
            using (GraphicsPath path = OverviewPath)
            {
                Rectangle2D controlRect = (Rectangle2D)path.GetBounds();
                Point2D center = controlRect.Center;
                // Both the frame centre and the pointer are in overview pixels. After mapping
                // through this view's inverse transform they are in content coordinates. With the
                // centre at content (100,50) and the pointer at content (160,80), the translation
                // becomes (-60,-30), and it is composed with the control view's transform.
                Point2D[] points = new Point2D[] { center, (Point2D)location };

                Transform inv = this.Transform.Inverse();
                inv.TransformPoints(points);
                inv = new Transform(1, 0, 0, 1, 
                                    points[0].X - points[1].X, 
                                    points[0].Y - points[1].Y);
                ControlView.Transform = inv * ControlView.Transform;
            }

            // Update repaints the invalidated areas at once, so the frame follows the pointer
            // while dragging.
            Update();
        }

        

        /// <summary>
        /// Overridden to draw the zoom feedback rectangle.
        /// </summary>
        /// <param name="e">The paint event.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (ControlView != null && _controlView.Content != null)
            {
                using (GraphicsPath path = OverviewPath)
                {
                    // The frame's integer bounds are recorded here so that a later transform
                    // change can invalidate exactly what was painted.
                    _oldBounds = DrawUtil.CropRectangle(path.GetBounds());
                    // An alpha of 50 keeps the diagram under the frame visible.
                    using (Brush brush = new SolidBrush(Color.FromArgb(50, this.ForeColor)))
                    {
                        e.Graphics.FillPath(brush, path);
                    }
                }                
            }
        }

        private GraphicsPath OverviewPath
        {
            get
            {
                // The control view's visible area is a rectangle at the origin with its ViewSize.
                // It is mapped through the inverse of the control transform into content
                // coordinates, then through this overview's transform into overview pixels.
                // _controlView must be non-null here.
                Rectangle2D rect = new Rectangle2D(Point2D.Empty, _controlView.ViewSize);
                Transform controlTransform = ControlView.Transform;

                GraphicsPath path = new GraphicsPath();
                path.AddRectangle((RectangleF)rect);
                Transform t = controlTransform.Inverse();
                t.TransformGraphicsPath(path);
                this.Transform.TransformGraphicsPath(path);
                return path;
            }
        }

        private void OnControlViewDisposed(object sender, EventArgs args)
        {
            // Going through the setter removes every handler and clears Content.
            ControlView = null;          
        }

        private void OnControlViewContentsChanged(object sender, ContentChangeEventArgs args)
        {
            // The overview's Content is kept equal to the control view's Content whenever the
            // latter changes.
            Content = _controlView.Content;
        }

        private void OnControlViewScrollableBoundsChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// This stays Empty until the first paint, so the first transform change invalidates only
        /// the new frame.
        /// </summary>
        private Rectangle _oldBounds = Rectangle.Empty;

        private void OnControlViewTransformChanged(object sender, EventArgs e)
        {
            RectangleF rectf = OverviewPath.GetBounds();
            // CropRectangle rounds outward. For (1.5, 2.2, 3, 3), the X value floors to 1 with
            // width 0.5+3=3.5, which ceils to 4. The Y value floors to 2 with height 3.2, which
            // ceils to 4, giving (1,2,4,4), which covers the float area.
            Rectangle rect = ILOG.Diagrammer.Util.DrawUtil.CropRectangle(rectf);
            // If both the old and new frames cover the whole view rectangle, the fill looks
            // identical, so nothing is invalidated.
            if (rect.Contains(ViewRectangle) && _oldBounds.Contains(ViewRectangle)) 
            {
                return;
            }
            // Overlapping frames are repainted as one union, for example (0,0,10,10) and
            // (5,5,10,10) give (0,0,15,15). Disjoint frames are invalidated separately so the gap
            // between them is not repainted.
            if (rect.IntersectsWith(_oldBounds))
            {
                InternalInvalidate(Rectangle.Union(rect,_oldBounds));
                return;
            }
            InternalInvalidate(_oldBounds);
            InternalInvalidate(rect);
        }

        private void OnControlViewSizeChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
