namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Drawing.Drawing2D;
    using ILOG.Diagrammer.Design;

    /// <summary>
    /// Defines a rectangle having optionally rounded corners.
    /// </summary>
    [LocalizedDescription("RectangleDescription")] 
	public class Rect : BoundedShape
	{
        /// <summary>
        /// Creates a new Rect.
        /// </summary>
        public Rect()
		{}

        /// <summary>
        /// Creates a new Rect with the specified bounding rectangle.
        /// </summary>
        /// <param name="rect">Rectangle bounding the shape</param>
        public Rect(Rectangle2D rect) : base(rect)
		{}

        /// <summary>
        /// Creates a new Rect defined by the specified coordinates
        /// </summary>
        /// <param name="x">x position of top-left corner</param>
        /// <param name="y">y position of top-left corner</param>
        /// <param name="width">Width of the rectangle</param>
        /// <param name="height">Height of the rectangle</param>
        public Rect(float x, float y, float width, float height) : base(x, y, width, height)
		{}

        // Radius --------------------------------------------------

        #region RadiusProperty

        /// <summary>
        /// Gets and sets the horizontal and vertical radii of the corners of the shape.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The radii are used to form the radiused corners of the rectangle.
        /// </para>
        /// <para>Set the radius to Size2D.Empty to have square corners (the default).</para>
        /// </remarks>
        /// <exception cref="ArgumentException">If <c>value.Width</c> or <c>value.Height</c> is negative</exception>
        /// <seealso cref="RadiusX"/>
        /// <seealso cref="RadiusY"/>
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("Rect_RadiusDescription")]
		[DefaultValue(typeof(Size2D), "0,0")]
        public Size2D Radius 
        {
            get { return _radius; }
            set
            {
                // Each radius must be 0 or more. The check runs before the equality test, so a
                // negative value throws even if it would have matched.
                if (value.Width < 0 || value.Height < 0)
                {
                    throw new ArgumentException("Radius cannot be negative");
                }

                if (_radius != value)
                {
                    Size2D prev = _radius;
                    // The change is reported as GeometryBounds because rounded corners can change
                    // the bounds computed by GetBounds.
                    GraphicChangeEventArgs arg = new GraphicChangeEventArgs(this,
                                                     GraphicChange.GeometryBounds, "Radius");
                    // The order is: Changing is raised before the field is written, then the path
                    // and cache are invalidated and RadiusChanged fires, then Changed. Listeners
                    // see the old value in Changing and the new one afterwards.
                    OnGraphicChanging(arg);
                    _radius = value;
                    OnRadiusChanged(value, prev); 
                    OnGraphicChanged(arg);
                }
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="Radius"/> property is changed. Raises
        /// the <see cref="RadiusChanged"/> event.
        /// </summary>
        /// <param name="newvalue">New radius</param>
        /// <param name="oldvalue">Old radius</param>
        protected virtual void OnRadiusChanged(Size2D newvalue, Size2D oldvalue)
        {
            // The cached path depends on the radius, so it must be rebuilt before any listener
            // redraws.
            InvalidatePathAndCache();
            FireEvent(EventRadiusChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the value of the <see cref="Radius"/> property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Rect_RadiusChangedDescription")]
        public event EventHandler RadiusChanged
        {
            add { Events.AddHandler(EventRadiusChanged, value); }
            remove { Events.RemoveHandler(EventRadiusChanged, value); }
        }

        #endregion

        /// <summary>
        /// Gets and sets the horizontal radius used to form
        /// the radiused corners of the shape
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float RadiusX
        {
            get { return _radius.Width; }
            // This goes through Radius so that validation and change events also apply when one
            // axis is set on its own.
            set { Radius = new Size2D(value, _radius.Height); }
        }

        /// <summary>
        /// Gets and sets the vertical radius used to form
        /// the radiused corners of the shape
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float RadiusY
        {
            get { return _radius.Height; }
            set { Radius = new Size2D(_radius.Width, value); }
        }

        // Drawing and rendering ---------------------------------------------------

        // Compute the graphics path associated with this shape
        override protected void UpdateGraphicsPath(GraphicsPath path)
        {
            Shape.AddRectShape(path, Rectangle, _radius.Width, _radius.Height);
        }

        // Gets the bounding rectangle of the Rect shape  
        /// <summary>
        /// Gets the bounding rectangle for this object without its Pen.
        /// </summary>
        /// <param name="t">Transformation matrix</param>
        /// <returns>Bounding rectangle</returns>
        public override Rectangle2D GetBounds(Transform t) 
        {
            // Square corners, or a pure scale transform, let the bounds come straight from the
            // transformed rectangle. Rounded corners under rotation or shear fall back to the base
            // computation.
            if (!_radius.IsEmpty && !t.IsScale)
            {
                return base.GetBounds(t);
            }
            return t.TransformRectangle(Rectangle);
        }

        // Check whether the specified point is inside the shape 
        // or inside its pen width 
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            // Fast path for a filled square-cornered shape: any point inside the rectangle is a
            // hit. Otherwise the base hit test decides, which also covers the pen.
            if (_radius.IsEmpty && this.Fill != null)
            {
                if (Rectangle.Contains(point))
                {
                    return this;
                }
            }
            return base.HitTestCore(point, context);
        }

        // Fields ---------------------------------------

        private static readonly object EventRadiusChanged = new object();
        private Size2D _radius = Size2D.Empty;
    }
}
