using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;
using System.Drawing.Drawing2D;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Represents an ellipse.
    /// </summary>
    /// <remarks>
    /// An ellipse is implemented by an x and y <see cref="Location"/>
    /// and a <see cref="BoundedShape.Width"/>, a <see cref="BoundedShape.Height"/>.
    /// </remarks>
    [LocalizedDescription("EllipseDescription")]
    public class Ellipse : BoundedShape
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the Ellipse class.
        /// </summary>
        public Ellipse()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Ellipse class with the
        /// coordinates, width and height.
        /// </summary>
        /// <param name="x">The horizontal position of the ellipse.</param>
        /// <param name="y">The vertical position of the ellipse.</param>
        /// <param name="width">The width of the ellipse.</param>
        /// <param name="height">The height of the ellipse.</param>
        public Ellipse(float x, float y, float width, float height)
            : base(new Rectangle2D(x, y, width, height))
        {
        }

        /// <summary>
        /// Initializes a new instance of the Ellipse class with the
        /// specified rectangle.
        /// </summary>
        /// <param name="rect">The rectangle explaining the ellipse position and dimensions.</param>
        public Ellipse(Rectangle2D rect)
            : base(rect)
        {
        }
        #endregion

        #region Rectangle properties.
        
        /// <summary>
        /// Updates the graphics paths representing this instance.
        /// </summary>
        protected override void UpdateGraphicsPath(GraphicsPath path)
        {
           Shape.AddEllipseShape(path, this.Rectangle);
        }

        /// <summary>
        /// Returns the bounding rectangle of this instance.
        /// </summary>
        /// <param name="t">The optional transformation to apply to this geometry.</param>
        /// <returns>A Rectangle2D instance</returns>
        /// <remarks>
        /// <para>
        /// Even if the shape has a zero line width, the bounding rectangle may be different than the
        /// <see cref="AbstractGeometry.BoundingRectangle"/> property.
        /// This is typically true for shape with curved line (like Bezier).
        /// </para>
        /// </remarks>
        public override Rectangle2D GetBounds(Transform t)
        {
            // When the transform is only a scale, the transformed rectangle is an exact bound for
            // the ellipse; other transforms use the base computation.
            if (!t.IsScale)
            {
                return base.GetBounds(t);
            }
            return t.TransformRectangle(this.Rectangle);
        }

        /// <summary>
        /// Checks whether the specified coordinates belong to this instance.
        /// </summary>
        /// <param name="point">The point to test</param>
        /// <param name="context">The rendering context.</param>
        /// <returns>The graphic at the specified point if part of the graphic object,
        /// null otherwise</returns>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            // A filled ellipse is hit anywhere inside its rectangle's ellipse; otherwise, or
            // outside it, the base test decides.
            if (Fill != null &&
                GeometryUtil.PointInEllipse(point, Rectangle))
            {
                return this;
            }
            return base.HitTestCore(point, context);
        }
        #endregion
    }
}
