using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{   
    /// <summary>
    /// Represents a multi-segmented line connecting an arbitrary number of points.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The points can be defined with properties of type Point2D[] or IEnumerable&lt;Point2D&gt;.
    /// </para>
    /// </remarks>
    [Anchor(typeof(PolylineAnchor))]
    [LocalizedDescription("PolylineDescription")]
    public class Polyline : PolyPoints
    {
        #region Public constructors.

        /// <summary>
        /// Construct a default polyline.
        /// </summary>
        public Polyline() : this(new Point2D[]{})
        {
        }

        /// <summary>
        /// Construct a polyline with the specified points.
        /// </summary>
        public Polyline(IEnumerable<Point2D> points) : base(points)
        {
        }
        #endregion
        #region Overriden members.
        /// <summary>
        /// Updates the graphics path representing this instance.
        /// </summary>
        protected override void UpdateGraphicsPath(GraphicsPath path)
        {
            Shape.AddPolylineShape(path, Points);
        }

        /// <summary>
        /// Get the default anchor of this line.
        /// </summary>
        /// <returns>A collection of <see cref="PolylineAnchor"/></returns>
        public override ICollection<Anchor> GetDefaultAnchors()
        {
            // Limit the number of anchors.
            ICollection<Anchor> anchors = new List<Anchor>();
            int size = Points.Count;
            // Up to 100 points every vertex and every segment midpoint get an anchor. Above 200
            // only every (size / 200)th vertex does; for example 1000 points give one vertex
            // anchor every 5 points and no midpoints.
            int count = 100;
            for (int i = 0; i < size; i++)
            {
                if (size <= count * 2 || i % (size / (count * 2)) == 0)
                {
                    PolylineAnchor anchor = new PolylineAnchor();
                    anchor.StartVertex = i;
                    anchor.EndVertex = i;
                    anchors.Add(anchor);
                    if (i != size - 1 && size <= count)
                    {
                        anchor = new PolylineAnchor();
                        anchor.StartVertex = i;
                        anchor.EndVertex = i + 1;
                        anchor.Position = 0.5f;
                        anchors.Add(anchor);
                    }
                }
            }
            return anchors;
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
            if (this.Path == null)
            {
                return null;
            }
            
            // The fill is tested first, so a point inside a filled polyline hits it even away from
            // the stroke.
            if (Fill != null && Fill.HitTestPolygon(point, this.Path, context))
            {
                return this;
            }
            else if (Stroke != null && Stroke.HitTestPolygon(point, this.Path, context))
            {
                return this;
            }
            return null;
        }
        #endregion
    }
}
