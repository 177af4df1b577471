using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// <see cref="Circle"/> is a <see cref="Shape"/> that can be used to represent
	/// a circle.
	/// </summary>
	/// <remarks>
	/// In an IDE that support design-time, the default selection graphic is the 
	/// <see cref="CircleSelectionGraphic"/>.
	/// </remarks>
	[Designer("ILOG.Diagrammer.Design.CircleDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340"), 
        LocalizedDescription("CircleDescription"),
		SelectionGraphic(typeof(CircleSelectionGraphic))]
	public class Circle : Shape, ICircularShape
	{
		/// <summary>
		/// Constructs an instance of <see cref="Circle"/>.
		/// </summary>
		public Circle() : this(PointF.Empty, 100)
		{
		}

        /// <summary>
        /// Constructs an instance of <see cref="Circle"/>.
        /// </summary>
        /// <param name="cx">The x-coordinate of the center of the circle.</param>
        /// <param name="cy">The y-coordinate of the center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        public Circle(float cx, float cy, float radius)
        {
            // The radius is stored as given; nothing here rejects a zero or negative value.
            _center = new Point2D(cx, cy);
            _radius = radius;
        }

		/// <summary>
		/// Constructs an instance of <see cref="Circle"/>.
		/// </summary>
		/// <param name="center">The center of the circle.</param>
		/// <param name="radius">The radius of the circle.</param>
		public Circle(Point2D center, float radius)
		{
		    _center = center;
		    _radius = radius;
		}

		/// <summary>
		/// Gets or sets the center of the circle shape.
		/// </summary>
        [LocalizedCategory("Geometry"),LocalizedDescription("Circle_CenterDescription"),
		Localizable(true)]
		public Point2D Center 
		{
			get
			{
				return _center;
			}

			set
			{
				// Setting the same center again raises no changing or changed notification.
				if (value != _center)
				{
					Point2D oldvalue = _center;
					GraphicChangeEventArgs arg =
						new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds,"Center");
					// Changing is raised before the field is written and changed after it, so
					// listeners see the old geometry first and the new geometry last.
					OnGraphicChanging(arg);
					_center = value;
					// Runs before OnGraphicChanged so the path and cache are already invalidated
					// when the general change notification goes out.
					OnCenterChanged(value, oldvalue);
					OnGraphicChanged(arg);
				}
			}
		}

		/// <summary>
		/// Called when the <see cref="Center"/> of the <see cref="Circle"/> has changed.
		/// </summary>
		/// <param name="newvalue">The new value.</param>
		/// <param name="oldvalue">The old value.</param>
		protected virtual void OnCenterChanged(Point2D newvalue, Point2D oldvalue)
		{
		    // The cached path is built from the center, so it must be dropped before anything
		    // redraws.
		    InvalidatePathAndCache();
			FireEvent(EventCenterChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the value of the <see cref="Center"/> property has changed.
		/// </summary>
        [LocalizedDescription("Circle_CenterChangedDescription"), LocalizedCategory("PropertyChanged")]
		public event EventHandler CenterChanged 
		{
			add 
			{
				Events.AddHandler(EventCenterChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventCenterChanged, value);
			}
		}
        
		/// <summary>
		/// The key of the CenterChanged event.
		/// </summary>
        private static readonly object EventCenterChanged = new object();

		/// <summary>
		/// Gets or sets the radius of the circle.
		/// </summary>
		[LocalizedDescription("Circle_RadiusDescription"),
		LocalizedCategory("Geometry"),
		Localizable(true)]
		public float Radius 
		{
			get
			{
                return _radius;
			}

			set
			{
				// Exact float comparison: any nonzero difference counts as a change and triggers
				// the full notification sequence.
				if (value != _radius)
				{
					float oldvalue = _radius;
					GraphicChangeEventArgs arg =
						new GraphicChangeEventArgs(this,  GraphicChange.GeometryBounds,"Radius");
					// Same order as Center: changing, write, the specific hook, then changed.
					OnGraphicChanging(arg);
					_radius = value;
					OnRadiusChanged(value, oldvalue);
					OnGraphicChanged(arg);
				}
			}
		}

		/// <summary>
		/// Called when the <see cref="Radius"/> has changed.
		/// </summary>
		/// <param name="newvalue">New value.</param>
		/// <param name="oldvalue">Old value.</param>
		protected virtual void OnRadiusChanged(float newvalue, float oldvalue)
		{
		    // The path depends on the radius, so it is invalidated before the RadiusChanged
		    // handlers run.
		    InvalidatePathAndCache();
			FireEvent(EventRadiusChanged, EventArgs.Empty);
		}

		/// <summary>
		///  Occurs when the value of the <see cref="Radius"/> property has changed.
		/// </summary>
		[LocalizedDescription("Circle_RadiusChangedDescription"), LocalizedCategory("PropertyChanged")]
		public event EventHandler RadiusChanged 
		{
			add 
			{
				Events.AddHandler(EventRadiusChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventRadiusChanged, value);
			}
		}
        
		/// <summary>
		/// The key of the RadiusChanged event.
		/// </summary>
        private static readonly object EventRadiusChanged = new object();
        
        /// <summary>
        /// Returns the preferred <see cref="Size2D"/> of the  <see cref="Circle"/>.
        /// </summary>
        /// <param name="proposedSize">The proposedSize.</param>
        /// <returns>The <see cref="Size2D"/>.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            Size2D size = base.GetPreferredSizeCore(proposedSize);
            // Makes the preferred size square using the larger side; for example 80 by 50 becomes
            // 80 by 80.
            if (size.Width > size.Height)
            {
                size.Height = size.Width;
            }
            else
            {
                size.Width = size.Height;
            }
            return size;
        }

		/// <summary>
		/// Returns the geometry bounding box.
		/// </summary>
		/// <returns>A geometry bounding box with no transformation applied.</returns>
		protected override Rectangle2D GetGeometryBounds()
		{
            // Starts from a zero-size rectangle at the center and grows it by the radius on each
            // side; for center (10,10) and radius 5 this gives (5,5) to (15,15).
            Rectangle2D rect = new Rectangle2D(Center, Size2D.Empty);
            rect.Inflate(Radius, Radius);
            return rect;
		}

		/// <summary>
		/// Initializes the properties of this <see cref="Circle"/>
		/// based on the <see cref="Rectangle2D"/> specified as a parameter.
		/// </summary>
		/// <param name="rect">This <see cref="Rectangle2D"/> defines the position and the size
		/// of the shape to initialize.</param>
		protected override void SetGeometryBounds(Rectangle2D rect)
		{
			// Setting Center and Radius between BeginUpdate and EndUpdate groups the two changes
			// into one update.
			BeginUpdate();
			Center = GeometryUtil.GetCenter(rect);
			// Uses half the smaller side so the circle fits inside the rectangle; a 100 by 60
			// rectangle gives radius 30.
			Radius = (rect.Width > rect.Height) ? rect.Height / 2 : rect.Width / 2;
			EndUpdate();
		}

		/// <summary>
		/// Updates the graphics path according to the current properties of this shape.
		/// </summary>
		/// <param name="path">The <see cref="GraphicsPath"/> to update.
		/// At this point, the path is empty.</param>
		protected override void UpdateGraphicsPath(GraphicsPath path)
		{
            Shape.AddCircleShape(path, this._center.X, _center.Y, _radius);
		}

		/// <summary>
		/// Computes the tightest upright <see cref="Rectangle2D"/> that surrounds 
		/// this <see cref="Circle"/> after the given <see cref="Transform"/> is applied.
		/// </summary>
		/// <param name="t">The <see cref="Transform"/>.</param>
		/// <returns>Axis-aligned <see cref="Rectangle2D"/>
		/// that encompasses this graphic.</returns>
		/// <remarks>In case there are only scale contained in the transform, 
		/// the returned bounds is a precise bounds. In other cases it is only
		/// a safe approximation since an ellipse can be transformed into a "beveled diamond"
		/// non-allocated surface which is not representable by a rectangle.</remarks>
		public override Rectangle2D GetBounds(Transform t)
		{
			// Once the transform has rotation or skew, transforming the box no longer gives tight
			// bounds, so the base computation is used.
			if(!t.IsScale)
				return base.GetBounds(t);

			return t.TransformRectangle(GeometryBounds);
		}

		/// <summary>
		/// Returns this shape if the given point lies on it.
		/// </summary>
		/// <param name="point">The probed point.</param>
		/// <param name="context">The drawing context used for determining if a point
		/// hits the graphic object.</param>
		/// <returns>This shape if the specified point lies on it, otherwise
		/// <see langword="null"/>.</returns>
		protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
		{
			// The interior counts as a hit only when there is a fill; otherwise the base test
			// decides, for example on the outline.
			if(Fill != null && GeometryUtil.PointInCircle(point, Center, Radius))
				return this;
			return base.HitTestCore(point, context);
		}

		private Point2D _center;
		private float _radius;
	}
}
