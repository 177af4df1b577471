using System.ComponentModel;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// An open arc of the ellipse inscribed in <see cref="BoundedShape.Rectangle"/>, from
    /// <see cref="StartAngle"/> over <see cref="SweepAngle"/> degrees, clockwise from the x axis.
    /// </summary>
    public class Arc : BoundedShape, IArcShape
    {
        private float _startAngle;
        private float _sweepAngle = 360;

        public Arc()
        {
        }

        [LocalizedCategory("Geometry")]
        [DefaultValue(0f)]
        public float StartAngle
        {
            get { return _startAngle; }
            set { SetAngle(ref _startAngle, value, "StartAngle"); }
        }

        [LocalizedCategory("Geometry")]
        [DefaultValue(360f)]
        public float SweepAngle
        {
            get { return _sweepAngle; }
            set { SetAngle(ref _sweepAngle, value, "SweepAngle"); }
        }

        private void SetAngle(ref float field, float value, string propertyName)
        {
            if (value == field)
                return;
            GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, propertyName);
            OnGraphicChanging(e);
            field = value;
            InvalidatePathAndCache();
            OnGraphicChanged(e);
        }

        protected override void UpdateGraphicsPath(GraphicsPath path)
        {
            Rectangle2D r = Rectangle;
            if (r.Width > 0 && r.Height > 0)
                AddFigure(path, r);
        }

        /// <summary>Adds the outline to the path: the arc alone here.</summary>
        internal virtual void AddFigure(GraphicsPath path, Rectangle2D r)
        {
            path.AddArc(r.X, r.Y, r.Width, r.Height, _startAngle, _sweepAngle);
        }
    }

    /// <summary>An <see cref="Arc"/> closed through the centre of its ellipse.</summary>
    public class Pie : Arc
    {
        public Pie()
        {
        }

        internal override void AddFigure(GraphicsPath path, Rectangle2D r)
        {
            path.AddPie(r.X, r.Y, r.Width, r.Height, StartAngle, SweepAngle);
        }
    }
}
