using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A horizontal or vertical ruler beside a <see cref="DiagramView"/>: ticks and labels in the
    /// chosen unit at the view's current zoom and scroll. A Custom unit is converted through the
    /// <see cref="ConvertRulerUnit"/> event.
    /// </summary>
    public class DiagramRuler : System.Windows.Forms.Control
    {
        private DiagramView _view;
        private Orientation _orientation = Orientation.Horizontal;
        private RulerUnit _unit = RulerUnit.Pixels;

        public event ConvertRulerUnitEventHandler ConvertRulerUnit;

        public DiagramRuler()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Control;
            Size = new Size(200, 20);
        }

        [DefaultValue(null)]
        public DiagramView View
        {
            get { return _view; }
            set
            {
                if (_view != null)
                    _view.TransformChanged -= ViewTransformChanged;
                _view = value;
                if (_view != null)
                    _view.TransformChanged += ViewTransformChanged;
                Invalidate();
            }
        }

        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; Invalidate(); }
        }

        [DefaultValue(RulerUnit.Pixels)]
        public RulerUnit Unit
        {
            get { return _unit; }
            set { _unit = value; Invalidate(); }
        }

        private void ViewTransformChanged(object sender, TransformChangeEventArgs e)
        {
            Invalidate();
        }

        /// <summary>Converts a length between the ruler's unit and pixels at the given resolution.</summary>
        protected double Convert(double value, bool toPixels, float dpi)
        {
            double perUnit;
            switch (_unit)
            {
                case RulerUnit.Inchs: perUnit = dpi; break;
                case RulerUnit.Centimers: perUnit = dpi / 2.54; break;
                case RulerUnit.Custom:
                    ConvertRulerUnitEventArgs e = new ConvertRulerUnitEventArgs(this, toPixels, value, dpi);
                    if (ConvertRulerUnit != null)
                        ConvertRulerUnit(this, e);
                    return e.Value;
                default: perUnit = 1; break;
            }
            return toPixels ? value * perUnit : value / perUnit;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_view == null)
                return;
            bool horizontal = _orientation == Orientation.Horizontal;
            Transform t = _view.Transform;
            float zoom = horizontal ? t.ScaleX : t.ScaleY;
            float offset = horizontal ? t.DX : t.DY;
            if (zoom == 0)
                return;
            float dpi = horizontal ? e.Graphics.DpiX : e.Graphics.DpiY;
            int length = horizontal ? Width : Height;
            int thickness = horizontal ? Height : Width;
            // A major tick about every 50 pixels, on a round number of units.
            double unitPixels = Convert(1, true, dpi) * zoom;
            double step = Math.Pow(10, Math.Ceiling(Math.Log10(50 / Math.Max(1e-6, unitPixels))));
            double first = Math.Floor(Convert(-offset / zoom, false, dpi) / step) * step;
            using (Pen pen = new Pen(ForeColor))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                for (double u = first; ; u += step / 10)
                {
                    float p = (float)(Convert(u, true, dpi) * zoom + offset);
                    if (p > length)
                        break;
                    bool major = Math.Abs(Math.IEEERemainder(u, step)) < step / 100;
                    float tick = major ? thickness : thickness / 4f;
                    if (horizontal)
                        e.Graphics.DrawLine(pen, p, thickness - tick, p, thickness);
                    else
                        e.Graphics.DrawLine(pen, thickness - tick, p, thickness, p);
                    if (major)
                    {
                        string label = u.ToString("0.##");
                        if (horizontal)
                            e.Graphics.DrawString(label, Font, brush, p + 2, 0);
                        else
                            e.Graphics.DrawString(label, Font, brush, 0, p + 2);
                    }
                }
            }
        }
    }
}
