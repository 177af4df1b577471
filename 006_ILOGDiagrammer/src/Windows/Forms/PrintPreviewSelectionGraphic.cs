using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// The selection for print preview.
    /// </summary>
    internal class PrintPreviewSelectionGraphic : ReshapeSelectionGraphic
    {
        /// <summary>
        /// Creates a new selection graphic.
        /// </summary>
        /// <param name="obj">The object being selected.</param>
        public PrintPreviewSelectionGraphic(GraphicObject obj) : base(obj)
        {
            // A white dotted frame keeps the selection distinguishable from the page being
            // previewed.
            DashStyle = DashStyle.Dot;
            ForeColor = Color.White;
        }

        /// <summary>
        /// Creates a pen.
        /// </summary>
        /// <param name="active">Whether the selection is active.</param>
        /// <returns>The pen to use to draw the frame.</returns>
        protected override Pen GetPenForBorder(bool active)
        {
            Pen pen = base.GetPenForBorder(active);
            // A zero-width pen is drawn one device pixel wide at any zoom, so the frame does not
            // thicken when the preview is scaled.
            pen.Width = 0; //Always one pixel wide
            return pen;
        }

        /// <summary>
        /// Outlines an L shape within the handle square, covering its top half and right half, with
        /// the notch at the square's center. This is the top-right orientation; the other corners
        /// rotate it about the handle center.
        /// </summary>
        private static PointF[] GetCornerHandlePoints(Rectangle2D r)
        {
            Point2D c = GeometryUtil.GetCenter(r);
            return new PointF[] {
                                    new PointF(r.X, r.Y),
                                    new PointF(r.Right, r.Y),
                                    new PointF(r.Right, r.Bottom),
                                    new PointF(c.X, r.Bottom),
                                    new PointF(c.X, c.Y),
                                    new PointF(r.X, c.Y)
                               };
        }

        /// <summary>
        /// Draws a selection handle.
        /// </summary>
        /// <param name="context">The drawing context used to draw the screen.</param>
        /// <param name="index">The index of the handle to draw.
        /// Returned by <see cref="SelectionGraphic.HandleIndexAt">HandleIndexAt</see>.
        /// </param>
        /// <param name="point">The position of the center of the handle, in screen space.</param>
        /// <param name="angle">The rotation angle of the handle, in degrees.</param>
        /// <param name="pen">The pen to use to draw the border of the handle, or <c>null</c> to not draw a border.</param>
        /// <param name="brush">The brush to use to fill the handle, or <c>null</c> to not fill it.</param>
        protected override void DrawHandle(DrawingContext context, int index, Point2D point, float angle, Pen pen, Brush brush)
        {
            // Only corner and edge-center handles get the custom shapes; this relies on those enum
            // values forming one contiguous range from TopLeftCorner to LeftCenter, and other
            // indices fall through to the base drawing.
            if (index >= (int)SelectionHandleIndex.TopLeftCorner &&
                index <= (int)SelectionHandleIndex.LeftCenter)
            {
                Rectangle2D r = GetHandleRect(point, SelectionHandleType.Square);

                GraphicsPath path = new GraphicsPath();

                switch (index)
                {
                    case (int)SelectionHandleIndex.TopRightCorner: 
                        path.AddPolygon(GetCornerHandlePoints(r));
                        break;
                    
                    case (int)SelectionHandleIndex.BottomRightCorner:
                        path.AddPolygon(GetCornerHandlePoints(r));
                        using (Matrix m = new Matrix())
                        {
                            // The corners are drawn clockwise from top-right, so each one turns
                            // the L a further 90 degrees: bottom-right 90, bottom-left 180,
                            // top-left 270.
                            m.RotateAt(90, point);
                            path.Transform(m);
                        }
                        break;
                    
                    case (int)SelectionHandleIndex.BottomLeftCorner:
                        path.AddPolygon(GetCornerHandlePoints(r));
                        using (Matrix m = new Matrix())
                        {
                            m.RotateAt(180, point);
                            path.Transform(m);
                        }
                        break;
                    
                    case (int)SelectionHandleIndex.TopLeftCorner:
                        path.AddPolygon(GetCornerHandlePoints(r));
                        using (Matrix m = new Matrix())
                        {
                            m.RotateAt(270, point);
                            path.Transform(m);
                        }
                        break;
                    
                    case (int)SelectionHandleIndex.TopCenter:
                        // Edge-center handles are drawn as a half square on the side facing away
                        // from the selected area, for example the upper half for the top edge.
                        path.AddRectangle(new RectangleF(r.X, r.Y, r.Width, r.Height / 2));
                        break;
                    
                    case (int)SelectionHandleIndex.LeftCenter:
                        path.AddRectangle(new RectangleF(r.X, r.Y, r.Width / 2, r.Height));
                        break;
                    
                    case (int)SelectionHandleIndex.BottomCenter:
                        path.AddRectangle(new RectangleF(r.X, r.Y + r.Height / 2, r.Width, r.Height / 2));
                        break;
                    
                    case (int)SelectionHandleIndex.RightCenter:
                        path.AddRectangle(new RectangleF(r.X + r.Width / 2, r.Y, r.Width / 2, r.Height));
                        break;
                }

                // A null brush or pen skips the fill or border, as documented on the parameters.
                if (brush != null)
                    context.Graphics.FillPath(brush, path);

                if (pen != null)
                    context.Graphics.DrawPath(pen, path);
            }
            else
            {
                base.DrawHandle(context, index, point, angle, pen, brush);
            }
        }
    }
}
