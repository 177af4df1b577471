using System.Drawing;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Design
{
    /// <summary>
    /// The designer of <see cref="GraphicContainer"/> objects (named by the container's
    /// <c>Designer</c> attribute). Beside what every graphic object designer does, it tells the
    /// host when the children of the container change and outlines the container when it is
    /// the target of a drop.
    /// </summary>
    public class GraphicContainerDesigner : GraphicObjectDesigner
    {
        /// <summary>
        /// Raises <see cref="System.ComponentModel.Design.IComponentChangeService.ComponentChanging"/>
        /// for the container before its children change.
        /// </summary>
        public virtual void RaiseChildrenChanging()
        {
            if (ComponentChangeService != null)
                ComponentChangeService.OnComponentChanging(Component, null);
        }

        /// <summary>
        /// Raises <see cref="System.ComponentModel.Design.IComponentChangeService.ComponentChanged"/>
        /// for the container after its children changed.
        /// </summary>
        public virtual void RaiseChildrenChanged()
        {
            if (ComponentChangeService != null)
                ComponentChangeService.OnComponentChanged(Component, null, null, null);
        }

        private float HighlightSize
        {
            get
            {
                SelectionStyle style = View != null ? View.SelectionStyle : null;
                return style != null ? style.HighlightSize : 4F;
            }
        }

        /// <summary>
        /// Gets the area of the view, in view coordinates, that the drop highlight of the
        /// container covers: its bounds widened by the highlight width plus one pixel.
        /// </summary>
        public virtual Rectangle2D GetDropHighlightBounds()
        {
            GraphicObject obj = GraphicObject;
            if (obj == null || View == null || obj.Parent == null)
                return Rectangle2D.Empty;
            Transform t = obj.Parent.GetTransformToView(View);
            Point2D[] pts = GeometryUtil.GetPointsFromRectangle(obj.GeometryBounds);
            t.TransformPoints(pts);
            Rectangle2D bounds = GeometryUtil.GetRectangleFromPoints(pts);
            float width = HighlightSize;
            bounds.Inflate(width + 1, width + 1);
            return bounds;
        }

        /// <summary>
        /// Paints the drop highlight of the container, in view coordinates.
        /// </summary>
        public virtual void OnPaintDropHightlight(Graphics graphics)
        {
            GraphicObject obj = GraphicObject;
            if (obj == null || View == null)
                return;
            SelectionStyle style = View.SelectionStyle;
            Color color = style != null ? style.HighlightColor : SystemColors.Highlight;
            using (HatchBrush brush = new HatchBrush(HatchStyle.SmallCheckerBoard, color, Color.Black))
            using (Pen pen = new Pen(brush, HighlightSize))
            {
                Transform t = obj.GetGeometryToViewTransform(View);
                Point2D[] pts = GeometryUtil.GetPointsFromRectangle(obj.GeometryBounds);
                PointF[] fs = GeometryUtil.ConvertToPointF(pts, t);
                graphics.DrawPolygon(pen, fs);
            }
        }
    }
}
