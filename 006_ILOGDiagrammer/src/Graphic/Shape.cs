using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Abstract base class for all shape graphic objects. 
    /// </summary>
    /// <remarks>
    /// The position of a shape is relative to its internal graphics path.
    /// Transforms are first applied to this path, to get the initial shape
    /// in local page coordinates. Then translation and scales are applied
    /// to position the shape in parent coordinates.
    /// </remarks>
    [System.ComponentModel.DesignerCategory("Component")]
#if !SILVERLIGHT
    [System.ComponentModel.Designer("ILOG.Diagrammer.Design.ShapeDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
#endif
    public abstract class Shape : GraphicObject,
        IQueryGraphicsPath, IQueryOutlinePath, IFillProvider, IStrokeProvider
    {
        private const float MinSizeEpsilon = 0.001f;
        private static readonly Stroke _defaultStroke;
        private GraphicsPath _path;
        private bool _pathValid;
        private Fill _fill;
        private Stroke _stroke;
        private BoundsCache _styledBoundsCache;
        private static readonly object EventStrokeChanged;
        private static readonly object EventFillChanged;

        static Shape()
        {
            EventStrokeChanged = new object();
            EventFillChanged = new object();
            _defaultStroke = new Stroke(Color.Black);
            _defaultStroke.Freeze();
        }

        /// <summary>
        /// Constructs a shape.
        /// </summary>
        protected Shape()
        {
            _stroke = _defaultStroke;
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The base takes the shape out of its parent, which asks its bounds, so it runs while the path is there.
            base.Dispose(disposing);
            if (disposing)
            {
                if (_stroke != null && _stroke.Mutable)
                {
                    _stroke.Changing -= StrokeIsChanging;
                    _stroke.Changed -= StrokeHasChanged;
                }
                if (_fill != null && _fill.Mutable)
                {
                    _fill.Changed -= FillHasChanged;
                }
                if (_path != null)
                {
                    _path.Dispose();
                    _path = null;
                }
            }
        }

        #region Stroke and fill management

        /// <summary>
        /// Gets or sets the stroke used to draw the outline of this shape.
        /// </summary>
        /// <value>
        /// Default: A black stroke, frozen.
        /// </value>
        [StyleProperty(true)]
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("Shape_StrokeDescription")]
        public virtual Stroke Stroke
        {
            get { return _stroke; }
            set
            {
                if (value != _stroke)
                {
                    Stroke oldvalue = _stroke;

                    GraphicChangeEventArgs args =
                        new GraphicChangeEventArgs(this,
                            GraphicChange.StyledBounds, "Stroke");
                    OnGraphicChanging(args);

                    if (_stroke != null && _stroke.Mutable)
                    {
                        _stroke.Changing -= StrokeIsChanging;
                        _stroke.Changed -= StrokeHasChanged;
                    }

                    _stroke = value;

                    if (_stroke != null && _stroke.Mutable)
                    {
                        _stroke.Changing += StrokeIsChanging;
                        _stroke.Changed += StrokeHasChanged;
                    }

                    OnStrokeChanged(value, oldvalue);

                    OnGraphicChanged(args);
                }
            }
        }

        private bool ShouldSerializeStroke()
        {
            return _stroke == null || _stroke.IsShared 
                || _defaultStroke.Equals(_stroke) == false;
        }

        private void ResetStroke()
        {
            Stroke = _defaultStroke;
        }

        /// <summary>
        /// Called when the style of this shape stroke
        /// or object is changed.
        /// </summary>
        /// <param name="type">
        /// The type of the change.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method invalidates the cache containing the styled bounds of 
        /// this object and fires the <see cref="StrokeChanged"/> event.
        /// </para>
        /// </remarks>
        protected virtual void OnStrokeChanged(StyleChangeType type)
        {
            InvalidateStyledBounds();
            FireEvent(EventStrokeChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the stroke object is changed.
        /// </summary>
        /// <param name="newvalue">
        /// The new value of the <see cref="Stroke"/> property.
        /// </param>
        /// <param name="oldvalue">
        /// The old value of the <see cref="Stroke"/> property.
        /// </param>
        /// <remarks>
        /// This method invalidates the cache containing the styled
        /// bounds of this object and fires the <see cref="StrokeChanged"/> event.
        /// </remarks>
        protected virtual void OnStrokeChanged(Stroke newvalue, Stroke oldvalue)
        {
            InvalidateStyledBounds();
            FireEvent(EventStrokeChanged, EventArgs.Empty);
        }

        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Shape_StrokeChangedDescription")]
        public event EventHandler StrokeChanged
        {
            add { Events.AddHandler(EventStrokeChanged, value); }
            remove { Events.RemoveHandler(EventStrokeChanged, value); }
        }

        private void StrokeIsChanging(object source,
            StyleChangeEventArgs args)
        {
            OnGraphicChanging(args.ChangeType == StyleChangeType.Bounds ?
                GraphicChange.StyledBounds :
                GraphicChange.AppearanceMask);
        }

        private void StrokeHasChanged(object source,
            StyleChangeEventArgs args)
        {
            OnStrokeChanged(args.ChangeType);
            OnGraphicChanged(args.ChangeType == StyleChangeType.Bounds ?
                GraphicChange.StyledBounds :
                GraphicChange.AppearanceMask);
        }

        /// <inheritdoc/>
        protected override void OnTransformChanged(Transform newvalue,
            Transform oldvalue)
        {
            if (!Transform.IsATranslation(newvalue, oldvalue))
            {
                // Bounds are translation-variant
                InvalidateStyledBounds();
            }
            base.OnTransformChanged(newvalue, oldvalue);
        }

        /// <summary>
        /// Gets or sets the fill used for the shape's interior.
        /// </summary>
        /// <value>
        /// Default: No fill (null).
        /// </value>
        [StyleProperty(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("Shape_FillDescription")]
        [Localizable(true)]
        [DefaultValue(null)]
        public virtual Fill Fill
        {
            get { return _fill; }
            set
            {
                if (value != _fill)
                {
                    Fill oldvalue = _fill;

                    GraphicChangeEventArgs args =
                        new GraphicChangeEventArgs(this,
                            GraphicChange.AppearanceMask, "Fill");
                    OnGraphicChanging(args);

                    if (_fill != null && _fill.Mutable)
                    {
                        _fill.Changed -= FillHasChanged;
                    }

                    _fill = value;

                    if (_fill != null && _fill.Mutable)
                    {
                        _fill.Changed += FillHasChanged;
                    }

                    OnFillChanged(value, oldvalue);

                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when the fill style or object is changed.
        /// </summary>
        /// <remarks>
        /// This method raises the <see cref="FillChanged"/> event.
        /// </remarks>
        protected virtual void OnFillChanged()
        {
            FireEvent(EventFillChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when the fill object is changed.
        /// </summary>
        /// <param name="newvalue">
        /// The new value of the <see cref="Fill"/> property.
        /// </param>
        /// <param name="oldvalue">
        /// The old value of the <see cref="Fill"/> property.
        /// </param>
        /// <remarks>
        /// This method raises the <see cref="FillChanged"/> event.
        /// </remarks>
        protected virtual void OnFillChanged(Fill newvalue, Fill oldvalue)
        {
            FireEvent(EventFillChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the fill object of this object is changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Shape_FillChangedDescription")]
        public event EventHandler FillChanged
        {
            add { Events.AddHandler(EventFillChanged, value); }
            remove { Events.RemoveHandler(EventFillChanged, value); }
        }

        private void FillHasChanged(object source,
            StyleChangeEventArgs args)
        {
            OnFillChanged();
            OnGraphicChanged(GraphicChange.AppearanceMask);
        }

        #endregion

        #region Path management

        /// <summary>
        /// Returns the graphical path that represents this shape.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The returned path is located relative to the <see cref="Position"/>,
        /// and not transformed.
        /// </para>
        /// <para>
        /// The returned value should not be modified.
        /// </para>
        /// </remarks>
        public GraphicsPath GetGraphicsPath()
        {
            return ((IQueryGraphicsPath)this).GetGraphicsPath(Transform.Identity);
        }

        GraphicsPath IQueryGraphicsPath.GetGraphicsPath(Transform t)
        {
            return t.TransformGraphicsPath(Path.Clone() as GraphicsPath);
        }

        GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
        {
            if (Path != null)
                return GeometryUtil.GetOutlinePath(Path, Stroke,
                    Fill != null, t);
            return new GraphicsPath();
        }

        /// <summary>
        /// Gets the internal graphics path which represents the shape.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(
            DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal GraphicsPath Path
        {
            get
            {
                if (!_pathValid)
                {
                    if (_path == null)
                    {
                        _path = new GraphicsPath();
                    }
                    else
                    {
                        _path.Reset();
                    }
                    UpdateGraphicsPath(_path);
                    _pathValid = true;
                }
                return _path;
            }
        }

        /// <summary>
        /// Updates the <see cref="Path"/> given in parameter,
        /// so that it defines the current shape.
        /// </summary>
        /// <param name="path">
        /// The existing path object, which holds no previously computed data.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method is called by the <see cref="Path"/> property when 
        /// the internal path is invalidated.
        /// </para>
        /// <para>
        /// The resulting path is located at (X,Y), and not transformed.
        /// </para>
        /// </remarks>
        protected abstract void UpdateGraphicsPath(GraphicsPath path);

        internal BoundsCache StyledBoundsCache
        {
            get { return _styledBoundsCache; }
        }

        /// <summary>
        /// Invalidates the bounds cache.
        /// </summary>
        protected void InvalidateStyledBounds()
        {
            _styledBoundsCache = null;
        }

        /// <inheritdoc/>
        public override Rectangle2D GetStyledBounds(Transform t)
        {
            Rectangle2D result;
            if (_styledBoundsCache != null && _styledBoundsCache.GetValue(t, out result))
                return result;

            result = ComputeStyledBounds(t);

            if (_styledBoundsCache == null)
            {
                // Create a new cache.
                _styledBoundsCache = new BoundsCache(false);
            }
            _styledBoundsCache.AddValue(t, result);

            return result;
        }

        /// <summary>
        /// Computes the styled bounds of this shape.
        /// </summary>
        /// <param name="t">
        /// The tranform which will be applied on the shape.
        /// </param>
        /// <returns>
        /// The styled bounds of this shape when the given tranform is applied,
        /// in the local space of this tranform.
        /// If the bounds are empty, <see cref="ILOG.Diagrammer.Rectangle2D.Invalid"/>
        /// is returned instead.
        /// </returns>
        protected virtual Rectangle2D ComputeStyledBounds(Transform t)
        {
            using (var pen = _stroke == null ? null : _stroke.GetPenForBounds(t))
            using (var matrix = t.IsIdentity || Text.Length > 0 ? null : t.ToMatrix())
            {
                Rectangle2D result = GeometryUtil.GetBounds(Path, pen, matrix);
                if (!result.IsInvalid && !t.IsIdentity && Text.Length > 0)
                {
                    // Complicated case: transform the text
                    // bounds one way, and use that
                    result = t.TransformRectangle(result);
                }
                return result;
            }
        }

        /// <inheritdoc/>
        public override Rectangle2D GetBounds(Transform t)
        {
            if (t.IsIdentity)
                return GeometryUtil.GetBounds(Path);

            using (var matrix = t.ToMatrix())
                return GeometryUtil.GetBounds(Path, null, matrix);
        }

        /// <inheritdoc/>
        protected override Rectangle2D GetGeometryBounds()
        {
            return GeometryUtil.GetBounds(Path);
        }

        /// <summary>
        /// Invalidates the internal graphic path.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This method is called by the many internal methods that
        /// modify the internal representation of the shape.
        /// </para>
        /// </remarks>
        protected void InvalidateGraphicsPath()
        {
            _pathValid = false;
        }

        internal void InvalidatePathAndCache()
        {
            InvalidateStyledBounds();
            InvalidateGraphicsPath();
        }

        #endregion

        #region Intersects

        /// <inheritdoc/>
        protected override bool IntersectsCore(Region region, DrawingContext context)
        {
            using (var path = ((IQueryOutlinePath)this).GetOutlinePath(context.Transform))
            {
                if (path.PointCount == 0)
                    return false;

                using (region = region.Clone())
                {
                    context.Transform.TransformRegion(region);
                    region.Intersect(path);
                    return !GeometryUtil.IsRegionEmpty(region, context.Graphics);
                }
            }
        }

        #endregion

        #region Hit testing

        /// <inheritdoc/>
        protected override GraphicObject HitTestCore(Point2D point,
            DrawingContext context)
        {
            if (Path == null)
                // No path => is not hit
                return null;

            if (_fill != null && _fill.HitTest(point, Path, context))
                return this;

            if (_stroke != null && _stroke.HitTest(point, Path, context))
                return this;

            return null;
        }

        #endregion

        #region Paint

        /// <inheritdoc/>
        protected override void PaintCore(DrawingContext context)
        {
            if (_fill != null)
                RenderFill(context);
            if (_stroke != null)
                RenderStroke(context);
        }

        /// <summary>
        /// Renders the fill for this object.
        /// </summary>
        /// <param name="context">
        /// Provides graphics and other information for painting.
        /// </param>
        protected virtual void RenderFill(DrawingContext context)
        {
            // Fill shapes
            Rectangle2D untransformedBounds = GeometryBounds;
            Rectangle2D tb = context.Transform.TransformRectangle(untransformedBounds);
            if (tb.Width > 0.5 && tb.Height > 0.5)
            {
                using (Brush brush = context.GetBrush(_fill, untransformedBounds, Path))
                {
                    context.Graphics.FillPath(brush, Path);
                }
            }
        }

        /// <summary>
        /// Renders the stroke for this object.
        /// </summary>
        /// <param name="context">
        /// Provides graphics and other information for painting.
        /// </param>        
        protected virtual void RenderStroke(DrawingContext context)
        {
            // Draw shape outline
            Rectangle2D bounds = GetBoundsForStroke(_stroke, context.Transform);
            using (Pen pen = context.GetPen(_stroke, bounds, Path))
            {
                context.Graphics.DrawPath(pen, Path);
            }
        }

        #endregion

        #region Utility methods

        /// <summary>
        /// Adds a standardized point shape at the given position. 
        /// </summary>
        /// <param name="p">
        /// The path to which the method adds the point.
        /// </param>
        /// <param name="x">
        /// The point's x coordinate.
        /// </param>
        /// <param name="y">
        /// The point's y coordinate.
        /// </param>
        /// <param name="closed">
        /// <b>true</b> to build a closed shape (a small square), 
        /// <b>false</b> to build a line shape (a small horizontal line).
        /// </param>
        internal static void AddPointShape(GraphicsPath p, float x, float y, bool closed)
        {
            if (closed)
            {
                p.AddRectangle(new RectangleF(x, y, MinSizeEpsilon, MinSizeEpsilon));
            }
            else
            {
                p.AddLine(x, y, x + MinSizeEpsilon, y);
            }
        }

        /// <summary>
        /// Adds a standardized point shape at the given position. 
        /// </summary>
        /// <param name="p">
        /// The path to which the method adds the point.
        /// </param>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <param name="closed">
        /// <b>true</b> to build a closed shape (a small square), 
        /// <b>false</b> to build a line shape (a small horizontal line).
        /// </param>
        internal static void AddPointShape(GraphicsPath p, Point2D point, bool closed)
        {
            AddPointShape(p, point.X, point.Y, closed);
        }

        /// <summary>
        /// Adds an ellipse shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the ellipse shape.
        /// </param>
        /// <param name="r">
        /// The rectangle that circumscribes then ellipse.
        /// </param>
        /// <remarks>
        /// If the rectangle is a degenerated (the width or height is 0.0)
        /// then the ellipse is a rectangle.
        /// </remarks>
        internal static void AddEllipseShape(GraphicsPath path, Rectangle2D r)
        {
            if (r.Width == 0.0 || r.Height == 0.0)
            {
                // Degenerated case
                AddRectShape(path, r);
            }
            else
            {
                path.AddEllipse(r);
            }
        }

        /// <summary>
        /// Adds a circle shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the circle shape.
        /// </param>
        /// <param name="x">
        /// The <i>x</i> center coordinate of the circle.
        /// </param>
        /// <param name="y">
        /// The <i>y</i> center coordinate of the circle.
        /// </param>
        /// <param name="r">
        /// The radius of the circle.
        /// </param>
        /// <remarks>
        /// If the radius is 0.0, then the circle is a marker shape built through the 
        /// use of the <see cref="AddPointShape(GraphicsPath, float, float, bool)"/> method.
        /// </remarks>
        internal static void AddCircleShape(GraphicsPath path,
            float x, float y, float r)
        {
            if (r == 0.0)
            {
                // Degenerated case
                AddPointShape(path, x, y, true);
            }
            else
            {
                path.AddEllipse(x - r, y - r, 2 * r, 2 * r);
            }
        }

        /// <summary>
        /// Adds a line shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the line shape.
        /// </param>
        /// <param name="p1">
        /// The first point to add.
        /// </param>
        /// <param name="p2">
        /// The second point to add.
        /// </param>
        /// <param name="closed">
        /// <b>true</b> to build a closed shape (a 3-point polygon), 
        /// <b>false</b> to build a line shape (a 2-point polyline).
        /// </param>
        /// <remarks>
        /// If the two points are equal, then the shape is a marker shape 
        /// built through a call to <see cref="AddPointShape(GraphicsPath, Point2D, bool)"/>.
        /// </remarks>
        internal static void AddLineShape(GraphicsPath path,
            Point2D p1, Point2D p2, bool closed)
        {
            if (p1 == p2)
            {
                AddPointShape(path, p1, closed);
            }
            else if (closed)
            {
                PointF[] pts = { p1, p2, p1 };
                path.AddPolygon(pts);
            }
            else
            {
                path.AddLine(p1, p2);
            }
        }

        /// <summary>
        /// Adds a line shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the line shape.
        /// </param>
        /// <param name="p1">
        /// The first point to add.
        /// </param>
        /// <param name="p2">
        /// The second point to add.
        /// </param>
        /// <remarks>
        /// If the two points are equal, then the shape is a marker shape 
        /// built through a call to <see cref="AddPointShape(GraphicsPath, Point2D, bool)"/>.
        /// </remarks>
        internal static void AddLineShape(GraphicsPath path,
            Point2D p1, Point2D p2)
        {
            AddLineShape(path, p1, p2, false);
        }

        /// <summary>
        /// Adds a polygon shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the polygon shape.
        /// </param>
        /// <param name="pts">
        /// The polygon points. If no point is provided, nothing is added.
        /// </param>
        /// <remarks>
        /// <para>
        /// If the number of points in the <paramref name="pts"/> parameter is less
        /// than 3 (1 or 2 points) then the method adds a point or line shape 
        /// to the given path.
        /// </para>
        /// <para>
        /// If the number of points in the <paramref name="pts"/> parameter is 
        /// greater or equal than 3 then the method builds a closed path.
        /// </para>
        /// </remarks>
        internal static void AddPolygonShape(GraphicsPath path, IList<Point2D> pts)
        {
            AddPolylineShape(path, pts, true);
        }

        /// <summary>
        /// Adds a polyline shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the polyline shape.
        /// </param>
        /// <param name="pts">
        /// The polyline points. the number of points must be greater than 0.
        /// </param>
        /// <remarks>
        /// <para>
        /// If the number of points in the <paramref name="pts"/> parameter is 1 or 2 then the method adds
        /// a point or line shape to the given path.
        /// </para>
        /// <para>
        /// If the number of points in the <paramref name="pts"/> parameter
        /// is greater or equal than 3 then the method builds a multi-segment
        /// unclosed path.
        /// </para>
        /// </remarks>
        internal static void AddPolylineShape(GraphicsPath path, IList<Point2D> pts)
        {
            AddPolylineShape(path, pts, false);
        }

        /// <summary>
        /// Adds a polyline shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the polyline shape.
        /// </param>
        /// <param name="pts">
        /// The polyline points.
        /// </param>
        /// <param name="closed">
        /// <b>true</b> to build a closed shape, 
        /// <b>false</b> to build a line shape.
        /// </param>
        /// <remarks>
        /// If all the points are equal, then the shape is a marker shape 
        /// built through a call to <see cref="AddPointShape(GraphicsPath, Point2D, bool)"/>.
        /// </remarks>
        internal static void AddPolylineShape(GraphicsPath path,
            IList<Point2D> pts, bool closed)
        {
            int n = pts.Count;
            if (n == 0)
                return;
            if (n == 1)
            {
                AddPointShape(path, pts[0], closed);
            }
            else if (n == 2)
            {
                AddLineShape(path, pts[0], pts[1], closed);
            }
            else
            {
                bool same = true;
                PointF ptf0 = pts[0];
                PointF[] bpts = new PointF[n];
                for (int i = 0; i < n; i++)
                {
                    bpts[i] = pts[i];
                    if (ptf0 != bpts[i])
                        same = false;
                }
                if (same)
                {
                    AddPointShape(path, ptf0, closed);
                }
                else
                {
                    if (closed)
                        path.AddPolygon(bpts);
                    else
                        path.AddLines(bpts);
                }
            }
        }

        /// <summary>
        /// Adds a rectangular shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the rectangular shape.
        /// </param>
        /// <param name="r">
        /// The rectangle.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method supports degenerated cases.  If the width or the 
        /// height is zero, then it builds a line shape or a point shape.
        /// It it degenerated case, the method does not fill the resulting 
        /// path.
        /// </para>
        /// <para>
        /// If the width or the height is zero,
        /// then it set them to <see cref="MinSizeEpsilon"/> to avoid issues with
        /// GDI+ in case of extreme values.
        /// </para>
        /// </remarks>
        internal static void AddRectShape(GraphicsPath path, Rectangle2D r)
        {
            if (r.Width == 0)
            {    // Degenerated cases
                if (r.Height == 0)
                {
                    // Point
                    AddPointShape(path, r.Location, true);
                }
                else
                {
                    // Vertical line
                    path.AddRectangle(new RectangleF(r.Left, r.Top,
                        MinSizeEpsilon, r.Height));
                }
            }
            else
            {
                if (r.Height == 0)
                {
                    // Horizontal line
                    path.AddRectangle(new RectangleF(r.Left, r.Top,
                        r.Width, MinSizeEpsilon));
                }
                else
                {
                    // Normal rectangle.
                    path.AddRectangle(new RectangleF(r.Left, r.Top, r.Width,
                        r.Height));
                }
            }
        }

        /// <summary>
        /// Adds a "rounded" rectangular shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the "rounded" rectangular shape.
        /// </param>
        /// <param name="r">
        /// The rectangle.
        /// </param>
        /// <param name="rx">
        /// The "round" <i>x</i> parameter to build the rectangular shape.
        /// Must the positive.
        /// </param>
        /// <param name="ry">
        /// The "round" <i>y</i> parameter to build the rectangular shape.
        /// Must the positive.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method supports degenerated cases. If the rectangle's width or the 
        /// height is zero, it creates a line of a point shape by calling
        /// <see cref="AddRectShape(GraphicsPath, Rectangle2D)"/>.
        /// It it degenerated case, the method does not fill the resulting 
        /// path.
        /// </para>
        /// <para>
        /// This method supports rounding radius that are too big regarding 
        /// with the size of the rectangle, by adjusting the radius so that 
        /// it fits.
        /// </para>
        /// </remarks>
        internal static void AddRectShape(GraphicsPath path, Rectangle2D r,
            float rx, float ry)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                // Degenerated size cases.
                AddRectShape(path, r);
                return;
            }

            // Adjust RX and RY to make sure that
            // there are not bigger than the width and the height.

            if (2 * rx > r.Width)
                rx = r.Width / 2;
            if (2 * ry > r.Height)
                ry = r.Height / 2;

            // Degenerated rounding cases.
            if (rx == 0 || ry == 0)
            {
                path.AddRectangle(r);
                return;
            }

            float rwidth = rx * 2;
            float rheight = ry * 2;

            float x = r.X;
            float y = r.Y;
            float w = r.X + r.Width;
            float h = r.Y + r.Height;

            path.StartFigure();
            path.AddArc(w - rwidth, y, rwidth, rheight, -90f, 90f);
            path.AddArc(w - rwidth, h - rheight, rwidth, rheight, 0f, 90f);
            path.AddArc(x, h - rheight, rwidth, rheight, 90f, 90f);
            path.AddArc(x, y, rwidth, rheight, -180f, 90f);
            path.CloseFigure();
        }

        /// <summary>
        /// Adds a "rounded" rectangular shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the "rounded" rectangular shape.
        /// </param>
        /// <param name="r">
        /// The rectangle.
        /// </param>
        /// <param name="radii">
        /// The "round" radii to build the rectangular shape.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method supports degenerated cases. If the rectangle's width or the 
        /// height is zero, it creates a line of a point shape by calling
        /// <see cref="AddRectShape(GraphicsPath, Rectangle2D)"/>.
        /// It it degenerated case, the method does not fill the resulting 
        /// path.
        /// </para>
        /// <para>
        /// This method supports rounding radius that are too big regarding 
        /// with the size of the rectangle, by adjusting the radius so that 
        /// it fits.
        /// </para>
        /// </remarks>
        internal static void AddRectShape(GraphicsPath path, Rectangle2D r,
            CornerRadius radii)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                // Degenerated size cases.
                AddRectShape(path, r);
                return;
            }

            float minSize = r.Width < r.Height ? r.Width : r.Height;

            // Adjust radii to make sure that they are not bigger than 
            // the width and/or the height divided by 2.
            float tl = radii.TopLeft;
            if (tl > minSize / 2) tl = minSize / 2;
            float tr = radii.TopRight;
            if (tr > minSize / 2) tr = minSize / 2;
            float bl = radii.BottomLeft;
            if (bl > minSize / 2) bl = minSize / 2;
            float br = radii.BottomRight;
            if (br > minSize / 2) br = minSize / 2;

            // Degenerated rounding cases.
            if (tl == 0f && tr == 0f && bl == 0f && br == 0f)
            {
                path.AddRectangle(r);
                return;
            }

            tl *= 2;
            tr *= 2;
            bl *= 2;
            br *= 2;

            // Get rectangle values
            float x = r.X;
            float y = r.Y;
            float w = r.Right;
            float h = r.Bottom;

            // Build rectangle 
            // by starting at the left of the top edge and turning
            // clockwise around the rectangle.
            path.StartFigure();

            if (tl == 0)
            {
                path.AddLine(x, y, w - tr, y);
            }

            if (tr == 0)
            {
                path.AddLine(w, y, w, h - br);
            }
            else
            {
                path.AddArc(w - tr, y, tr, tr, -90, 90);
            }
            if (br == 0)
            {
                path.AddLine(w, h, w - bl, h);
            }
            else
            {
                path.AddArc(w - br, h - br, br, br, 0, 90);
            }
            if (bl == 0)
            {
                path.AddLine(x, h, x, y + tl);
            }
            else
            {
                path.AddArc(x, h - bl, bl, bl, 90, 90);
            }
            if (tl != 0)
            {
                path.AddArc(x, y, tl, tl, -180, 90);
            }
            path.CloseFigure();
        }

        /// <summary>
        /// Adds a curve shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the curve shape.
        /// </param>
        /// <param name="pts">
        /// The curve points.
        /// </param>
        /// <param name="tension">
        /// The curve tension (see the <see cref="GraphicsPath.AddCurve(PointF[], float)"/>
        /// method for more information).
        /// </param>
        /// <param name="closed">
        /// <b>true</b> to build a closed shape, 
        /// <b>false</b> to build a line shape.
        /// </param>
        /// <remarks>
        /// If there are less than 3 points in the <paramref name="pts"/>
        /// parameter, or if the tension is 0.0, then the method draws a polyline
        /// by calling <see cref="AddPolylineShape(GraphicsPath, IList&lt;Point2D&gt;, bool)"/>.
        /// </remarks>
        internal static void AddCurveShape(GraphicsPath path,
            IList<Point2D> pts, float tension, bool closed)
        {
            int n = pts.Count;
            if (n == 0)
                return;
            if (GeometryUtil.IsNear0(tension) || n < 3)
            {
                AddPolylineShape(path, pts, closed);
            }
            else
            {
                bool same = true;
                PointF ptf0 = pts[0];
                PointF[] bpts = new PointF[n];
                for (int i = 0; i < n; i++)
                {
                    bpts[i] = pts[i];
                    if (ptf0 != bpts[i])
                        same = false;
                }
                if (same)
                {
                    AddPointShape(path, ptf0, closed);
                }
                else
                {
                    if (closed)
                        path.AddClosedCurve(bpts, tension);
                    else
                        path.AddCurve(bpts, tension);
                }
            }
        }

        /// <summary>
        /// Adds a bezier curve shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the bezier curve shape.
        /// </param>
        /// <param name="pts">
        /// The 4n bezier curve points.
        /// </param>
        /// <remarks>
        /// If there is less than 4 points in the <paramref name="pts"/>
        /// parameter, then nothing is added to the path.
        /// </remarks>
        /// <seealso cref="GraphicsPath.AddBeziers(PointF[])"/>
        internal static void AddBezierCurveShape(GraphicsPath path, IList<Point2D> pts)
        {
            // Make sure we don't draw an irrevelant number of points.
            int npts = pts.Count;
            if (npts < 4)
                return;

            int limit = npts - (npts - 4) % 3;

            PointF[] bpts = new PointF[limit];
            for (int i = 0; i < limit; i++)
                bpts[i] = pts[i];
            path.AddBeziers(bpts);
        }

        /// <summary>
        /// Adds an arc shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the arc shape.
        /// </param>
        /// <param name="r">
        /// The rectangle for the ellipse that defines the arc.
        /// </param>
        /// <param name="startAngle">
        /// The start angle.
        /// </param>
        /// <param name="sweepAngle">
        /// The sweep angle.
        /// </param>
        /// <remarks>
        /// <para>
        /// This method support degenerated cases.  If the width or height 
        /// of the rectangle is null, then the method returns a point or 
        /// a line.
        /// </para>
        /// <para>
        /// This method support cases when the sweeping angle is 0 by computing 
        /// the extremity of the arc corresponding to the starting angle 
        /// parameter, and adds a point shape to the given path.
        /// </para>
        /// </remarks>
        /// <seealso cref="GraphicsPath.AddArc(Rectangle, float, float)"/>
        internal static void AddArcShape(GraphicsPath path, Rectangle2D r,
            float startAngle, float sweepAngle)
        {
            if (sweepAngle == 0f)
            {
                Point2D p = GeometryUtil.GetPointOnArc(r,
                    GeometryUtil.AdjustAngle(startAngle));
                AddPointShape(path, p, true);
            }
            else if (r.Width == 0 || r.Height == 0)
            {
                // Degenerated size case
                AddRectShape(path, r);
            }
            else
            {
                path.AddArc(r, startAngle, sweepAngle);
            }
        }

        /// <summary>
        /// Adds a pie shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the pie shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="startAngle">
        /// The start angle.
        /// </param>
        /// <param name="sweepAngle">
        /// The sweep angle.
        /// </param>
        /// <param name="hole">
        /// The multiplier applied to the ellipse of the system's base ellipse. 
        /// This parameter allows to creates "hole pies".
        /// </param>
        /// <remarks>
        /// <para>
        /// This method support degenerated cases.  If the width or height 
        /// of the rectangle is null, then the method returns a point or 
        /// a line.
        /// </para>
        /// <para>
        /// This method support cases when the sweeping angle is 0 by computing 
        /// the extremity of the arc corresponding to the starting angle 
        /// parameter, and returns a line polygon.
        /// </para>
        /// </remarks>
        /// <seealso cref="GraphicsPath.AddArc(float, float, float, float, float, float)"/>
        internal static void AddPieShape(GraphicsPath path,
            Rectangle2D r, float startAngle, float sweepAngle, float hole)
        {
            if (sweepAngle == 0f)
            {
                Point2D p = GeometryUtil.GetPointOnArc(r,
                    GeometryUtil.AdjustAngle(startAngle));
                AddPolygonShape(path, new Point2D[] { p, GeometryUtil.GetCenter(r), p });
                return;
            }

            if (r.Width == 0 || r.Height == 0)
            {
                // Degenerated size case
                AddRectShape(path, r);
                return;
            }

            if (hole == 0f)
            {
                path.AddPie(r.X, r.Y, r.Width, r.Height, startAngle, sweepAngle);
            }
            else if (hole == 1.0)
            {
                AddPointShape(path, r.Location, true);
            }
            else
            {
                path.AddArc(r.X, r.Y, r.Width, r.Height, startAngle, sweepAngle);
                float holeWidth = hole * r.Width;
                float holeHeight = hole * r.Height;
                path.AddArc(r.X + r.Width / 2 - holeWidth / 2,
                    r.Y + r.Height / 2 - holeHeight / 2, holeWidth, holeHeight,
                    startAngle + sweepAngle, -sweepAngle);
                path.CloseFigure();
            }
        }

        /// <summary>
        /// Adds a parallelogram shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the parallelogram shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddParallelogramShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float width = r.Width;
            float xoffset = controlValue * width;


            Point2D[] points = new Point2D[4];
            points[0] = new Point2D(r.X + xoffset, r.Y);
            points[1] = new Point2D(r.Right, r.Y);
            points[2] = new Point2D(r.Right - xoffset, r.Bottom);
            points[3] = new Point2D(r.X, r.Bottom);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a trapezoid shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the trapezoid shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddTrapezoidShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float width = r.Width;
            float xoffset = controlValue * width / 2;


            Point2D[] points = new Point2D[4];
            points[0] = new Point2D(r.X + xoffset, r.Y);
            points[1] = new Point2D(r.Right - xoffset, r.Y);
            points[2] = new Point2D(r.Right, r.Bottom);
            points[3] = new Point2D(r.X, r.Bottom);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a triangle shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the triangle shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddTriangleShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float xoffset = controlValue * r.Width;


            Point2D[] points = new Point2D[3];
            points[0] = new Point2D(r.X + xoffset, r.Y);
            points[1] = new Point2D(r.Right, r.Bottom);
            points[2] = new Point2D(r.X, r.Bottom);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a diamond shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the diamond shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        internal static void AddDiamondShape(GraphicsPath path, Rectangle2D r)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            Point2D[] points = new Point2D[4];
            points[0] = new Point2D(r.X + r.Width / 2, r.Y);
            points[1] = new Point2D(r.Right, r.Y + r.Height / 2);
            points[2] = new Point2D(r.X + r.Width / 2, r.Bottom);
            points[3] = new Point2D(r.X, r.Y + r.Height / 2);

            AddPolygonShape(path, points);
        }
        /// <summary>
        /// Adds a rugular pentagon shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the rugular pentagon shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        internal static void AddRegularPentagonShape(GraphicsPath path,
            Rectangle2D r)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            const double dangle0 = 3 * Math.PI / 10;    // 54.0
            const double dangle3 = Math.PI / 10;        // 18.0
            float cos0 = (float)Math.Cos(dangle0);
            float sin0 = (float)Math.Sin(dangle0);
            float cos3 = -(float)Math.Cos(dangle3);
            float sin3 = -(float)Math.Sin(dangle3);

            Point2D[] points = new Point2D[5];
            points[0] = new Point2D(0, -1);
            points[1] = new Point2D(-cos3, sin3);
            points[2] = new Point2D(cos0, sin0);
            points[3] = new Point2D(-cos0, sin0);
            points[4] = new Point2D(cos3, sin3);

            Rectangle2D br = GeometryUtil.GetRectangleFromPoints(points);

            Transform t = new Transform(br, r);
            t.TransformPoints(points);
            AddPolygonShape(path, points);
        }
        /// <summary>
        /// Adds a hexagon shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the hexagon shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddHexagonShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float m = (r.Width > r.Height) ? r.Height : r.Width;
            float xoffset = controlValue * m / 2;


            Point2D[] points = new Point2D[6];
            // Top
            points[0] = new Point2D(r.X + xoffset, r.Y);
            points[1] = new Point2D(r.Right - xoffset, r.Y);
            // Middle
            points[2] = new Point2D(r.Right, r.Y + r.Height / 2);
            // Bottom
            points[3] = new Point2D(r.Right - xoffset, r.Bottom);
            points[4] = new Point2D(r.X + xoffset, r.Bottom);
            // Middle
            points[5] = new Point2D(r.X, r.Y + r.Height / 2);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds an octagon shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the octagon shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddOctagonShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float m = (r.Width > r.Height) ? r.Height : r.Width;
            float offset = controlValue * m / 2;

            Point2D[] points = new Point2D[8];
            // top
            points[0] = new Point2D(r.X + offset, r.Y);
            points[1] = new Point2D(r.Right - offset, r.Y);
            // right
            points[2] = new Point2D(r.Right, r.Y + offset);
            points[3] = new Point2D(r.Right, r.Bottom - offset);
            // bottom
            points[4] = new Point2D(r.Right - offset, r.Bottom);
            points[5] = new Point2D(r.X + offset, r.Bottom);
            // left
            points[6] = new Point2D(r.X, r.Bottom - offset);
            points[7] = new Point2D(r.X, r.Y + offset);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a cross shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the cross shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddCrossShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float m = (r.Width > r.Height) ? r.Height : r.Width;
            float offset = controlValue * m / 2;

            Point2D[] points = new Point2D[12];
            // top
            points[0] = new Point2D(r.X + offset, r.Y);
            points[1] = new Point2D(r.Right - offset, r.Y);
            // right
            points[2] = new Point2D(r.Right - offset, r.Y + offset);
            points[3] = new Point2D(r.Right, r.Y + offset);
            points[4] = new Point2D(r.Right, r.Bottom - offset);
            points[5] = new Point2D(r.Right - offset, r.Bottom - offset);
            // bottom
            points[6] = new Point2D(r.Right - offset, r.Bottom);
            points[7] = new Point2D(r.X + offset, r.Bottom);
            // left
            points[8] = new Point2D(r.X + offset, r.Bottom - offset);
            points[9] = new Point2D(r.X, r.Bottom - offset);
            points[10] = new Point2D(r.X, r.Y + offset);
            points[11] = new Point2D(r.X + offset, r.Y + offset);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds only an arrow shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the arrow shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddArrowShape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float width = r.Width;
            float xoffset = controlValue * width;
            float t1 = r.Y + r.Height * 0.25f;
            float t2 = r.Y + r.Height * 0.75f;

            Point2D[] points = new Point2D[7];
            points[0] = new Point2D(r.X, t1);
            points[1] = new Point2D(r.X + xoffset, t1);
            points[2] = new Point2D(r.X + xoffset, r.Y);
            points[3] = new Point2D(r.Right, r.Y + r.Height / 2);
            points[4] = new Point2D(r.X + xoffset, r.Bottom);
            points[5] = new Point2D(r.X + xoffset, t2);
            points[6] = new Point2D(r.X, t2);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a 4-point star shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the 4-point star shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddStar4Shape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f ||
                r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            float width = r.Width;
            float xoffset = controlValue * width / 2;

            Point2D[] points = new Point2D[8];

            Point2D c = GeometryUtil.GetCenter(r);
            Point2D p = GeometryUtil.GetLineIntersection(
                r.Location, c,
                new Point2D(r.X + xoffset, r.Y),
                new Point2D(r.X + xoffset, r.Y + 100));
            float xa = p.X - r.X;
            float ya = p.Y - r.Y;
            points[0] = new Point2D(r.X + xa, r.Y + ya);
            points[1] = new Point2D(c.X, r.Y);
            points[2] = new Point2D(r.Right - xa, r.Y + ya);
            points[3] = new Point2D(r.Right, c.Y);
            points[4] = new Point2D(r.Right - xa, r.Bottom - ya);
            points[5] = new Point2D(c.X, r.Bottom);
            points[6] = new Point2D(r.X + xa, r.Bottom - ya);
            points[7] = new Point2D(r.X, c.Y);

            AddPolygonShape(path, points);
        }

        /// <summary>
        /// Adds a 5-point star shape to the given path.
        /// </summary>
        /// <param name="path">
        /// The path to which the method adds the 5-point star shape.
        /// </param>
        /// <param name="r">
        /// The rectangle of the system's base ellipse.
        /// </param>
        /// <param name="controlValue">
        /// The control value.
        /// </param>
        internal static void AddStar5Shape(GraphicsPath path,
            Rectangle2D r, float controlValue)
        {
            if (controlValue == 0f)
            {
                AddRegularPentagonShape(path, r);
                return;
            }

            if (r.Width == 0 || r.Height == 0)
            {
                AddRectShape(path, r);
                return;
            }

            const double dangle0 = 3 * Math.PI / 10;    // 54.0
            const double dangle2 = Math.PI / 10;        // 18.0
            float cos0 = (float)Math.Cos(dangle0);
            float sin0 = (float)Math.Sin(dangle0);
            float cos2 = -(float)Math.Cos(dangle2);
            float sin2 = -(float)Math.Sin(dangle2);

            Point2D[] pts = new Point2D[5];
            pts[0] = new Point2D(0, -1);
            pts[1] = new Point2D(-cos2, sin2);
            pts[2] = new Point2D(cos0, sin0);
            pts[3] = new Point2D(-cos0, sin0);
            pts[4] = new Point2D(cos2, sin2);

            Point2D[] points = new Point2D[10];
            points[0] = pts[0];
            points[2] = pts[1];
            points[4] = pts[2];
            points[6] = pts[3];
            points[8] = pts[4];

            Rectangle2D br = GeometryUtil.GetRectangleFromPoints(pts);
            Point2D c = GeometryUtil.GetCenter(br);

            // Middle circle.

            Point2D m = GeometryUtil.GetLineIntersection(c,
                GeometryUtil.GetCenter(points[0], points[2]),
                points[0], points[2]);
            points[1] = GeometryUtil.GetPointOnSegment(c, m, 1 - controlValue);
            m = GeometryUtil.GetLineIntersection(c,
                GeometryUtil.GetCenter(points[2], points[4]),
                points[2], points[4]);
            points[3] = GeometryUtil.GetPointOnSegment(c, m, 1 - controlValue);
            m = GeometryUtil.GetLineIntersection(c,
                GeometryUtil.GetCenter(points[4], points[6]),
                points[4], points[6]);
            points[5] = GeometryUtil.GetPointOnSegment(c, m, 1 - controlValue);
            m = GeometryUtil.GetLineIntersection(c,
                GeometryUtil.GetCenter(points[6], points[8]),
                points[6], points[8]);
            points[7] = GeometryUtil.GetPointOnSegment(c, m, 1 - controlValue);
            m = GeometryUtil.GetLineIntersection(c,
                GeometryUtil.GetCenter(points[8], points[0]),
                points[8], points[0]);
            points[9] = GeometryUtil.GetPointOnSegment(c, m, 1 - controlValue);

            Transform t = new Transform(br, r);
            t.TransformPoints(points);
            AddPolygonShape(path, points);
        }

        #endregion

    }
}
