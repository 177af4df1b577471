namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.Collections.Generic;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.Util;

    /// <summary>
    /// A graphic object that represents a single string in a font.
    /// </summary>
    [Designer("ILOG.Diagrammer.Design.TextDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
    [LocalizedDescriptionAttribute("TextObjectDescription")]
    [SelectionGraphicAttribute(typeof(TextSelectionGraphic))]
    public class Text : TextBase, IQueryGraphicsPath, IQueryOutlinePath
    {
        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Text()
            : this(Point2D.Empty, string.Empty, HorizontalTextAlignment.Left)
        {
        }

        /// <summary>
        /// Create a text object with default horizontal alignment left.
        /// </summary>
        /// <param name="location">The location of the origin of the text.</param>
        /// <param name="text">The text to show.</param>
        public Text(Point2D location, string text)
            : this(location, text, HorizontalTextAlignment.Left)
        {
        }

        /// <summary>
        /// Create a text object.
        /// </summary>
        /// <param name="location">The location of the origin of the text.</param>
        /// <param name="text">The text to show.</param>
        /// <param name="alignment">Horzontal alignment.</param>
        public Text(Point2D location, string text, HorizontalTextAlignment alignment)
        {
            _textLocation = location;
            this.Text = text;
            this.HorizontalAlignment = alignment;
        }

        #endregion

        #region Properties

        [LocalizableAttribute(true)]
        [LocalizedDescription("TextObject_TextLocationDescription")]
        [LocalizedCategoryAttribute("Geometry")]
        public Point2D TextLocation
        {
            get
            {
                return _textLocation;
            }
            set
            {
                // Events fire only when the value really changes, so setting the same location is
                // a no-op.
                if (_textLocation != value)
                {
                    Point2D oldvalue = _textLocation;
                    GraphicChangeEventArgs args =
                        new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "TextLocation");
                    // The changing notification goes out before the field is written and the
                    // changed one after, so listeners see the old and new bounds.
                    OnGraphicChanging(args);
                    _textLocation = value;
                    OnTextLocationChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="TextLocation"/> property has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The value before the change operation.</param>
        protected virtual void OnTextLocationChanged(Point2D newvalue, Point2D oldvalue)
        {
            InvalidateStyledBounds();
            // The cached path was built at the old location and has to be rebuilt.
            InvalidateTextShape();
            FireEvent(EventTextLocationChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the TextLocation property has changed.
        /// </summary>
        [LocalizedCategoryAttribute("PropertyChanged")]
        [LocalizedDescription("TextObject_TextLocationChangedDescription")]
        public event EventHandler TextLocationChanged
        {
            add { Events.AddHandler(EventTextLocationChanged, value); }
            remove { Events.RemoveHandler(EventTextLocationChanged, value); }
        }
        #endregion

        #region Geometry operations
        /// <summary>
        /// Set the bounds of this graphic object with respect to the given transform.
        /// </summary>
        /// <param name="t">The transform.</param>
        /// <param name="rect">The new graphic object bounding rectangle.</param>
        public override void SetBounds(Transform t, Rectangle2D rect)
        {
            Rectangle2D oldRect = GetBounds(t);
            // A pure move is applied as a translation in untransformed space so the text is not
            // rescaled; only a size change goes through the transform-based resize.
            if (rect.Size == oldRect.Size)
            {
                Point2D delta = new Point2D(rect.X - oldRect.X, rect.Y - oldRect.Y);
                // The delta is in transformed space; the inverse transform turns it into a
                // geometry offset. TransformVector ignores translation.
                delta = t.Inverse().TransformVector(delta);
                rect = GeometryBounds;
                rect.Offset(delta);
                GeometryBounds = rect;
            }
            else
            {
                rect = CheckBounds(rect);
                SetBoundsWithTransform(t, oldRect, rect);
            }
        }

        /// <summary>
        /// Change the geometry bounding rectangle of this graphic.
        /// </summary>
        /// <param name="rect">The new graphic object bounding rectangle.</param>
        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            Point2D oldpos = this.GeometryBounds.Location;
            // Text geometry is defined by its location, so a new bounds rectangle only shifts the
            // location; its size is ignored here.
            this.TextLocation =
                new Point2D(_textLocation.X + (rect.X - oldpos.X), _textLocation.Y + (rect.Y - oldpos.Y));
        }
        #endregion

        #region Geometry support methods

        /// <summary>
        /// Compute the geometric space occupied by this graphic.
        /// </summary>
        protected override Rectangle2D GetGeometryBounds()
        {
            EnsureShapeComputed();
            return _geometryBounds;
        }

        /// <summary>
        /// Compute the geometric space occupied by this graphic.
        /// </summary>
        /// <param name="t">The transformation matrix to apply to the graphic's geometry.</param>
        /// <returns>The bounding rectangle.</returns>
        public override Rectangle2D GetBounds(Transform t)
        {
            EnsureShapeComputed();
            if (t.IsIdentity)
            {
                // The identity transform skips building a matrix.
                return GeometryUtil.GetBounds(_shape);
            }
            using (Matrix m = t.ToMatrix())
            {
                return GeometryUtil.GetBounds(_shape, null, m);
            }
        }

        /// <summary>
        /// Compute the screen space occupied by this graphic with the stroke styles and transform.
        /// </summary>
        /// <param name="t">The transformation to apply to the graphic's geometry.</param>
        /// <returns>A <c>Rectangle2D</c> that is the bounding rectangle.</returns>
        protected override Rectangle2D ComputeStyledBounds(Transform t)
        {
            EnsureShapeComputed();
            // Pen and matrix are native GDI+ objects and are disposed in finally even if the
            // bounds computation throws.
            Pen pen = (this.Stroke != null) ? this.Stroke.GetPenForBounds(t) : null;
            Matrix m = !t.IsIdentity ? t.ToMatrix() : null;
            try
            {
                return GeometryUtil.GetBounds(_shape, pen, m);
            }
            finally
            {
                if (pen != null) pen.Dispose();
                if (m != null) m.Dispose();
            }
        }

        private void InvalidateTextShape()
        {
            // The path holds native resources, so it is disposed rather than just dropped.
            if (_shape != null) _shape.Dispose();
            _shape = null;
        }

        private void EnsureShapeComputed()
        {
            // The path and _geometryBounds are built together and stay valid until
            // InvalidateTextShape runs.
            if (_shape != null) return;

            string text = this.Text;
            if (string.IsNullOrEmpty(text))
            {
                // Empty text gives an empty path and a zero-size bounds at the location, so
                // callers never get a null shape.
                _shape = new GraphicsPath();
                _geometryBounds = new Rectangle2D(_textLocation, Size2D.Empty);
                return;
            }

            Font font = this.Font;
            FontFamily ff = font.FontFamily;
            int ascendHeight = ff.GetCellAscent(font.Style);
            int descendHeight = ff.GetCellDescent(font.Style);
            // Points are converted to pixels at 96 dpi: a 12-point font gives 12 * 96 / 72 = 16
            // pixels.
            float sizeInPixels = font.SizeInPoints * 96 / 72;  // compute pixel size
            int emSize = ff.GetEmHeight(font.Style);
            // Font design units are scaled to pixels, e.g. ascent 1854 of em 2048 at 16 px gives
            // about 14.5 px.
            float ascend = sizeInPixels * ascendHeight / emSize;
            float descend = sizeInPixels * descendHeight / emSize;
            float height = ascend + descend;
            Point2D point = _textLocation;
            GraphicsPath gp = new GraphicsPath();
            using (StringFormat sf = new StringFormat(StringFormat.GenericTypographic))
            {
                if (this.HorizontalAlignment == HorizontalTextAlignment.Center)
                {
                    sf.Alignment = StringAlignment.Center;
                }
                else if (this.HorizontalAlignment == HorizontalTextAlignment.Right)
                {
                    sf.Alignment = StringAlignment.Far;
                }
                switch (this.VerticalAlignment)
                {
                    // AddString puts the cell top at the point; these shifts move the top so the
                    // chosen line (baseline, middle, top or bottom edge) falls on TextLocation.
                    case VerticalTextAlignment.Baseline:
                        {
                            point.Y -= ascend;
                            break;
                        }
                    case VerticalTextAlignment.Center:
                        {
                            point.Y -= height / 2;
                            break;
                        }
                    case VerticalTextAlignment.Top:
                        {
                            point.Y -= height;
                            break;
                        }
                    case VerticalTextAlignment.Bottom:
                        {
                            break;
                        }
                }
                // The emSize passed to AddString is in world units, which is why the pixel size is
                // used rather than points.
                gp.AddString(text, ff, (int)font.Style, sizeInPixels, point, sf);
            }
            _shape = gp;
            // Bounds come from the actual glyph outlines, so they can be tighter than the ascent
            // and descent cell.
            _geometryBounds = GeometryUtil.GetBounds(_shape);
        }

        private GraphicsPath Shape
        {
            get
            {
                EnsureShapeComputed();
                return _shape;
            }
        }

        /// <summary>
        /// Get a <c>GraphicsPath</c> object for the area of this 
        /// graphic object in transform mode.
        /// </summary>
        public GraphicsPath GetGraphicsPath()
        {
            return ((IQueryGraphicsPath)this).GetGraphicsPath(Transform.Identity);
        }

        GraphicsPath IQueryGraphicsPath.GetGraphicsPath(Transform t)
        {
            // A clone is transformed so the cached shape stays unchanged; the caller owns the
            // returned path.
            return t.TransformGraphicsPath(Shape.Clone() as GraphicsPath);
        }

        GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
        {
            if (Shape == null) return new GraphicsPath();
            return GeometryUtil.GetOutlinePath(Shape, Stroke, Fill != null, t);
        }
        #endregion

        #region Rendering support methods

        /// <summary>
        /// Paint the object.
        /// </summary>
        /// <param name="context">The paint context.</param>
        protected override void PaintCore(DrawingContext context)
        {
            Graphics g = context.Graphics;
            GraphicsPath path = Shape;

            if (Fill != null)
            {
                using (Brush brush = Fill.GetBrush(GeometryBounds, path))
                {
                    g.FillPath(brush, path);
                }
            }
            if (Stroke != null)
            {
                Rectangle2D docBounds = GetBoundsForStroke(Stroke, context.Transform);
                using (Pen pen = context.GetPen(Stroke, docBounds, path))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Computes whether this object is intersected by a given point.
        /// </summary>
        /// <param name="point">The point to test for intersection, in device space.</param>
        /// <param name="context">The diagram context.</param>
        /// <returns>If the point intersected the object, returns the object that intersected with the point; otherwise, null.</returns>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            if (Shape == null) return null;
            // A fill hit test uses a 2-pixel tolerance, so thin glyphs can be picked.
            if (Fill != null && Fill.HitTest(point, Shape, context, 2)) return this;
            if (Stroke != null && Stroke.HitTest(point, Shape, context)) return this;
            return null;
        }

        /// <summary>
        /// Test whether this graphic intersects the region, 
        /// using a given transform to determine the boundaries of the graphic.
        /// </summary>
        /// <param name="region">The intersect region.</param>
        /// <param name="context">The diagram context.</param>
        /// <returns><c>true</c> if the graphic intersects the region; <c>false</c> otherwise.</returns>
        protected override bool IntersectsCore(Region region, DrawingContext context)
        {
            if (Shape == null) return false;
            using (GraphicsPath path = ((IQueryOutlinePath)this).GetOutlinePath(context.Transform))
            {
                if (path.PointCount == 0) return false;
                // The region is cloned before being transformed and intersected, so the caller's
                // region is left unchanged.
                using (region = region.Clone())
                {
                    context.Transform.TransformRegion(region);
                    region.Intersect(path);
                    return !GeometryUtil.IsRegionEmpty(region, context.Graphics);
                }
            }
        }
        #endregion

        #region Property change handling

        /// <summary>
        /// Called when the <see cref="TextBase.Text"/> property has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The value before the change operation.</param>
        protected override void OnTextChanged(string newvalue, string oldvalue)
        {
            base.OnTextChanged(newvalue, oldvalue);
            // Each of these handlers drops the cached path because text, alignment and font all
            // change the glyph outlines.
            InvalidateTextShape();
        }

        /// <summary>
        /// Called when the <see cref="TextBase.HorizontalAlignment"/> property has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The value before the change operation.</param>
        protected override void OnHorizontalAlignmentChanged(HorizontalTextAlignment newvalue, HorizontalTextAlignment oldvalue)
        {
            base.OnHorizontalAlignmentChanged(newvalue, oldvalue);
            InvalidateTextShape();
        }

        /// <summary>
        /// Called when the <see cref="TextBase.VerticalAlignment"/> property has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The value before the change operation.</param>
        protected override void OnVerticalAlignmentChanged(VerticalTextAlignment newvalue, VerticalTextAlignment oldvalue)
        {
            base.OnVerticalAlignmentChanged(newvalue, oldvalue);
            InvalidateTextShape();
        }

        /// <summary>
        /// Called when the <see cref="TextBase.Font"/> property has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The value before the change operation.</param>
        protected override void OnFontChanged(Font newvalue, Font oldvalue)
        {
            base.OnFontChanged(newvalue, oldvalue);
            InvalidateTextShape();
        }

       #endregion

        #region Anchor support methods

        /// <summary>
        /// Get the default anchor points for this graphic object.
        /// </summary>
        /// <returns>A collection of anchor points.</returns>
        public override ICollection<Anchor> GetDefaultAnchors()
        {
            // Anchors sit at the middles of the bounding-box sides.
            System.Collections.Generic.ICollection<Anchor> anchors = new System.Collections.Generic.List<Anchor>();
            anchors.Add(new BoundsAnchor(AnchorPosition.Left));
            anchors.Add(new BoundsAnchor(AnchorPosition.Top));
            anchors.Add(new BoundsAnchor(AnchorPosition.Right));
            anchors.Add(new BoundsAnchor(AnchorPosition.Bottom));
            return anchors;
        }

        #endregion

        #region Data

        private Point2D _textLocation;
        private Rectangle2D _geometryBounds;
        private GraphicsPath _shape;

        private static readonly object EventTextLocationChanged = new object();
        #endregion


    }

    /// <summary>
    /// A selection graphic for <see cref="Text"/> objects.
    /// </summary>
    public class TextSelectionGraphic : ReshapeSelectionGraphic
    {
        public TextSelectionGraphic(GraphicObject obj) : base(obj)
        {
        }

        protected override bool IsTypeSupported(Type type)
        {
            return typeof(Text).IsAssignableFrom(type);
        }

        protected override ResizeMode SelectedObjectResizeMode
        {
            // Resizing scales the text rather than reflowing it.
            get { return ResizeMode.Zoom; }
        }

        protected override bool KeepAspectRatio
        {
            get
            {
                return base.KeepAspectRatio || ((Text)SelectedObject).KeepAspectRatio;
            }
        }

        protected override bool ShowMiddleHandles
        {
            // Middle handles would stretch only one axis, so they are hidden when the aspect ratio
            // is kept.
            get { return !((Text)SelectedObject).KeepAspectRatio; }
        }
    }
}
