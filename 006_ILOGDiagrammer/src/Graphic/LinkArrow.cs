using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// The decoration drawn at one end of a <see cref="Link"/>. <see cref="Start"/> tells which end:
    /// the first point (true) or the last point (false).
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(LinkArrowConverter))]
    public abstract class LinkArrow : StyleBase
    {
        private Size2D _size = DefaultSize;
        private bool _start;

        protected LinkArrow() { }

        internal LinkArrow(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _size = (Size2D)info.GetValue("size", typeof(Size2D));
        }

        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("size", _size);
        }

        /// <summary>The size of an arrow that nobody has resized: 8 long by 8 wide.</summary>
        public static Size2D DefaultSize
        {
            get { return new Size2D(8, 8); }
        }

        /// <summary>The length (Width) and the width across the link (Height) of the arrow.</summary>
        [TypeConverter(typeof(ArrowSizeConverter))]
        public Size2D Size
        {
            get { return _size; }
            set
            {
                CheckMutable();
                if (_size != value)
                {
                    OnChanging(StyleChangeType.Bounds);
                    _size = value;
                    OnSizeChanged();
                    OnChanged(StyleChangeType.Bounds);
                }
            }
        }

        internal virtual void OnSizeChanged() { }

        [Browsable(false)]
        public bool Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Gets the tip of the arrow and the unit direction in which it points, in the link's geometry.
        /// </summary>
        protected bool GetTipAndDirection(Link link, out Point2D tip, out float dx, out float dy)
        {
            Point2D[] points = link.Points.ToArray();
            tip = Point2D.Empty;
            dx = dy = 0;
            if (points.Length < 2)
                return false;
            Point2D from;
            if (_start)
            {
                tip = points[0];
                int i = 1;
                while (i < points.Length - 1 && points[i] == tip) i++;
                from = points[i];
            }
            else
            {
                tip = points[points.Length - 1];
                int i = points.Length - 2;
                while (i > 0 && points[i] == tip) i--;
                from = points[i];
            }
            float vx = tip.X - from.X, vy = tip.Y - from.Y;
            float l = (float)Math.Sqrt(vx * vx + vy * vy);
            if (l == 0)
                return false;
            dx = vx / l;
            dy = vy / l;
            return true;
        }

        /// <summary>The distance by which the link line is shortened at this end.</summary>
        public virtual float GetOffset(Link link)
        {
            return 0;
        }

        /// <summary>Paints the arrow; the context transform maps link geometry to the device.</summary>
        public virtual void Paint(DrawingContext context, Link link) { }

        public virtual bool HitTest(Point2D point, Link link, DrawingContext context)
        {
            return false;
        }

        public virtual Rectangle2D GetBounds(Link link, Transform t)
        {
            return Rectangle2D.Empty;
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ _size.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            LinkArrow a = obj as LinkArrow;
            return a != null && a.GetType() == GetType() && a._size == _size;
        }
    }

    /// <summary>An arrow drawn by GDI+ as the custom line cap of the link's pen.</summary>
    [Serializable]
    public sealed class CapArrow : LinkArrow
    {
        internal AdjustableArrowCap _cap;

        public CapArrow()
        {
            UpdateCap();
        }

        private CapArrow(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            UpdateCap();
        }

        private void UpdateCap()
        {
            Size2D s = Size;
            // The cap is sized in pen widths.
            _cap = new AdjustableArrowCap(Math.Max(s.Height / 2, 0.1f), Math.Max(s.Width / 2, 0.1f), true);
        }

        internal override void OnSizeChanged()
        {
            UpdateCap();
        }

        public override object Clone()
        {
            CapArrow c = (CapArrow)base.Clone();
            c.UpdateCap();
            return c;
        }

        public override string ToString()
        {
            return "Cap";
        }
    }

    /// <summary>A triangle filled and stroked at the link end, the link line stopping at its base.</summary>
    [Serializable]
    public sealed class ShapeArrow : LinkArrow
    {
        private Fill _fill = DefaultFill;
        private Stroke _stroke = DefaultStroke;
        private static readonly Fill _defaultFill = new SolidFill(Color.Black);
        private static readonly Stroke _defaultStroke = new Stroke(Color.Black, 1);

        static ShapeArrow()
        {
            _defaultFill.Freeze();
            _defaultStroke.Freeze();
        }

        public ShapeArrow() { }

        public static Fill DefaultFill
        {
            get { return _defaultFill; }
        }

        public static Stroke DefaultStroke
        {
            get { return _defaultStroke; }
        }

        public Fill Fill
        {
            get { return _fill; }
            set
            {
                CheckMutable();
                if (!Equals(_fill, value))
                {
                    OnChanging(StyleChangeType.Appearance);
                    _fill = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        public Stroke Stroke
        {
            get { return _stroke; }
            set
            {
                CheckMutable();
                if (!Equals(_stroke, value))
                {
                    OnChanging(StyleChangeType.Bounds);
                    _stroke = value;
                    OnChanged(StyleChangeType.Bounds);
                }
            }
        }

        private GraphicsPath GetPath(Link link)
        {
            Point2D tip;
            float dx, dy;
            if (!GetTipAndDirection(link, out tip, out dx, out dy))
                return null;
            Size2D s = Size;
            float bx = tip.X - dx * s.Width, by = tip.Y - dy * s.Width;
            float hw = s.Height / 2;
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new PointF[] {
                new PointF(tip.X, tip.Y),
                new PointF(bx - dy * hw, by + dx * hw),
                new PointF(bx + dy * hw, by - dx * hw) });
            return path;
        }

        public override float GetOffset(Link link)
        {
            return Size.Width;
        }

        public override void Paint(DrawingContext context, Link link)
        {
            using (GraphicsPath path = GetPath(link))
            {
                if (path == null)
                    return;
                Transform t = context.Transform;
                Rectangle2D bounds = (Rectangle2D)path.GetBounds();
                if (!t.IsIdentity)
                    using (Matrix m = t.ToMatrix())
                        path.Transform(m);
                if (_fill != null)
                    using (Brush b = _fill.GetBrush(t.TransformRectangle(bounds), path))
                        context.Graphics.FillPath(b, path);
                if (_stroke != null)
                    using (Pen pen = _stroke.GetPen(bounds, t))
                        context.Graphics.DrawPath(pen, path);
            }
        }

        public override bool HitTest(Point2D point, Link link, DrawingContext context)
        {
            using (GraphicsPath path = GetPath(link))
            {
                if (path == null)
                    return false;
                Fill f = _fill ?? _defaultFill;
                return f.HitTest(point, path, context);
            }
        }

        public override Rectangle2D GetBounds(Link link, Transform t)
        {
            using (GraphicsPath path = GetPath(link))
            {
                if (path == null)
                    return Rectangle2D.Empty;
                if (!t.IsIdentity)
                    using (Matrix m = t.ToMatrix())
                        path.Transform(m);
                Rectangle2D r = (Rectangle2D)path.GetBounds();
                if (_stroke != null)
                    r.Inflate(_stroke.Width, _stroke.Width);
                return r;
            }
        }

        public override bool Equals(object obj)
        {
            ShapeArrow a = obj as ShapeArrow;
            return a != null && base.Equals(obj) && Equals(a._fill, _fill) && Equals(a._stroke, _stroke);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "Shape";
        }
    }
}

namespace ILOG.Diagrammer.Design
{
    using ILOG.Diagrammer.Graphic;

    /// <summary>Lists the arrow kinds (none, cap, shape) and converts between their names and new arrows.</summary>
    public class LinkArrowConverter : TypeConverter
    {
        private const string NoneName = "None";

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;
            if (s == null)
                return base.ConvertFrom(context, culture, value);
            switch (s.Trim())
            {
                case "":
                case NoneName: return null;
                case "Cap": return new CapArrow();
                case "Shape": return new ShapeArrow();
            }
            throw new ArgumentException(s);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return value == null ? NoneName : value.ToString();
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new object[] { null, new CapArrow(), new ShapeArrow() });
        }
    }

    /// <summary>The property-grid converter of Link.StartArrow/EndArrow: the arrow kinds plus the arrow's own properties.</summary>
    public class CreateLinkArrowConverter : LinkArrowConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(value, attributes);
        }
    }
}
