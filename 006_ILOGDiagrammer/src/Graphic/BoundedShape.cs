using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Abstract base class for shapes with a rectangle.
    /// </summary>
    [Designer("ILOG.Diagrammer.Design.BoundedShapeDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
            typeof(System.ComponentModel.Design.IDesigner))]
    public abstract class BoundedShape : Shape, IRectangularShape
    {
        /// <summary>
        /// The key under which RectangleChanged handlers are stored in Events.
        /// </summary>
        private static readonly object EventRectangleChanged = new object();
        private Rectangle2D _rect;

        /// <summary>
        /// A shared default of 100x100 at the origin, used by the parameterless constructor.
        /// </summary>
        internal static readonly Rectangle2D _defaultBoundedShapeBounds = new Rectangle2D(0, 0, 100, 100);

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected BoundedShape()
        {
           _rect = _defaultBoundedShapeBounds;
        }

        /// <summary>
        /// The constructor that takes as an initial value a <see cref="Rectangle2D"/> object.
        /// </summary>
        /// <param name="rect">initial value for the <see cref="Rectangle"/>`property.</param>
        protected BoundedShape(Rectangle2D rect)
        {
            _rect = rect;
        }

        /// <summary>
        /// The constructor that takes as an initial value four values for a <see cref="Rectangle2D"/> object.
        /// </summary>
        /// <param name="x">x-coordinate value of rectangle.</param>
        /// <param name="y">y-coordinate value of rectangle.</param>
        /// <param name="width">width value of rectangle.</param>
        /// <param name="height">height value of rectangle.</param>
        protected BoundedShape(float x, float y, float width, float height) : this(new Rectangle2D(x, y, width, height))
        {}

        /// <summary>
        /// Gets or sets the bounding rectangle.
        /// </summary>
        [Localizable(true)]
        [LocalizedCategory("Geometry")]
        [LocalizedDescription("BoundedShape_RectangleDescription")]
        public Rectangle2D Rectangle
        {
            get
            {
                return _rect;
            }
            set
            {
                // Assigning an equal rectangle raises no events and does not rebuild the path.
                if (value != _rect)
                {
                    Rectangle2D oldRect = _rect;
                    GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Rectangle");
                    // The changing notification goes out before the field changes, so handlers can
                    // still see the old rectangle.
                    OnGraphicChanging(e);
                    _rect = value;
                    // The path and cache are invalidated before OnGraphicChanged, so listeners of
                    // the final event get the updated geometry.
                    OnRectangleChanged(value, oldRect);
                    OnGraphicChanged(e);
                }
            }
        }

        /// <summary>
        /// This method is called by <see cref="Rectangle"/> for firing the event and updating the circumstances concerning
        /// this property.
        /// </summary>
        /// <remarks>
        /// The event EventRectangleChanged is fired.
        /// </remarks>
        /// <param name='newvalue'>The new value.</param>
        /// <param name='oldvalue'>The old value.</param>
        protected virtual void OnRectangleChanged(Rectangle2D newvalue, Rectangle2D oldvalue)
        {
            // The outline depends on the rectangle, so the cached path is rebuilt the next time it
            // is used.
            InvalidatePathAndCache();
            FireEvent(EventRectangleChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the change has been successfully made.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("BoundedShape_RectangleChangedDescription")]
        public event EventHandler RectangleChanged
        {
            add{ Events.AddHandler(EventRectangleChanged, value); }
            remove{ Events.RemoveHandler(EventRectangleChanged, value); }
        }

        #region Resize Support

        /// <summary>
        /// Returns the bounding geometry rectangle.
        /// </summary>
        protected override Rectangle2D GetGeometryBounds()
        {
            return _rect;
        }

        /// <summary>
        /// Sets the bounding geometry rectangle.
        /// </summary>
        /// <param name="rect">the new bounding geometry rectangle.</param>
        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            // Routed through the property so that resizing raises the same change events as a
            // direct assignment.
            Rectangle = rect;
        }

        #endregion

        /// <summary>
        /// Overrides <see cref="ILOG.Diagrammer.Graphic.Shape.GetDefaultAnchors()">Shape.GetDefaultAnchors</see>
        /// to add an anchor class that links are attached
        /// to when the user draws a link to this graphic.
        /// </summary>
        /// <returns>By default it returns a
        /// <see cref="ILOG.Diagrammer.Graphic.ShapeAnchor">ShapeAnchor</see>
        /// to add to the collection of anchors.</returns>
        public override System.Collections.Generic.ICollection<Anchor> GetDefaultAnchors()
        {
            // Anchors from the base class are kept, and a ShapeAnchor is added to them.
            System.Collections.Generic.ICollection<Anchor> anchors= base.GetDefaultAnchors();
            anchors.Add(new ShapeAnchor());
            return anchors;
        }
    }
}
