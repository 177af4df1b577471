using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// A color at an offset (0 to 1) between the start and end colors of a <see cref="GradientFill"/>.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class GradientStop
    {
        private Color _color;
        private float _offset;

        public GradientStop() : this(Color.Black, 0f) { }

        public GradientStop(Color color, float offset)
        {
            _color = color;
            _offset = offset;
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public float Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public override bool Equals(object obj)
        {
            GradientStop s = obj as GradientStop;
            return s != null && s._color == _color && s._offset == _offset;
        }

        public override int GetHashCode()
        {
            return _color.GetHashCode() ^ _offset.GetHashCode();
        }
    }

    /// <summary>
    /// Base of the fills whose color goes from <see cref="StartColor"/> to <see cref="EndColor"/>
    /// through the <see cref="GradientStops"/>.
    /// </summary>
    [Serializable]
    public abstract class GradientFill : Fill
    {
        private Color _startColor = Color.Red;
        private Color _endColor = Color.Blue;
        private CoordinateSpace _coordinateSpace = CoordinateSpace.ObjectBBox;
        private WrapMode _wrapMode = WrapMode.TileFlipXY;
        private BlendType _blendType = BlendType.Linear;
        internal Collection<GradientStop> _stops = new Collection<GradientStop>();

        protected GradientFill() { }

        protected GradientFill(Color startColor, Color endColor)
        {
            _startColor = startColor;
            _endColor = endColor;
        }

        internal GradientFill(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _startColor = (Color)info.GetValue("start", typeof(Color));
            _endColor = (Color)info.GetValue("end", typeof(Color));
            _coordinateSpace = (CoordinateSpace)info.GetValue("space", typeof(CoordinateSpace));
            _wrapMode = (WrapMode)info.GetValue("wrap", typeof(WrapMode));
            _blendType = (BlendType)info.GetValue("blend", typeof(BlendType));
            GradientStop[] stops = (GradientStop[])info.GetValue("stops", typeof(GradientStop[]));
            if (stops != null)
                _stops.AddRange(stops);
        }

        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("start", _startColor);
            info.AddValue("end", _endColor);
            info.AddValue("space", _coordinateSpace);
            info.AddValue("wrap", _wrapMode);
            info.AddValue("blend", _blendType);
            info.AddValue("stops", _stops.ToArray());
        }

        [LocalizedCategory("Appearance")]
        public Color StartColor
        {
            get { return _startColor; }
            set
            {
                CheckMutable();
                if (_startColor != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _startColor = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        [LocalizedCategory("Appearance")]
        public Color EndColor
        {
            get { return _endColor; }
            set
            {
                CheckMutable();
                if (_endColor != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _endColor = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        [DefaultValue(CoordinateSpace.ObjectBBox)]
        public CoordinateSpace CoordinateSpace
        {
            get { return _coordinateSpace; }
            set
            {
                CheckMutable();
                if (_coordinateSpace != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _coordinateSpace = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        [DefaultValue(WrapMode.TileFlipXY)]
        public WrapMode WrapMode
        {
            get { return _wrapMode; }
            set
            {
                CheckMutable();
                if (_wrapMode != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _wrapMode = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        [DefaultValue(BlendType.Linear)]
        public BlendType BlendType
        {
            get { return _blendType; }
            set
            {
                CheckMutable();
                if (_blendType != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _blendType = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<GradientStop> GradientStops
        {
            get { return _stops; }
        }

        public override object Clone()
        {
            GradientFill f = (GradientFill)base.Clone();
            f._stops = new Collection<GradientStop>();
            foreach (GradientStop s in _stops)
                f._stops.Add(new GradientStop(s.Color, s.Offset));
            return f;
        }

        /// <summary>
        /// The blend from the start color at 0 through the stops (sorted by offset) to the end color at 1,
        /// each color scaled by the fill opacity.
        /// </summary>
        internal ColorBlend ComputeColorBlend()
        {
            GradientStop[] stops = _stops.ToArray();
            Array.Sort(stops, delegate(GradientStop a, GradientStop b) { return a.Offset.CompareTo(b.Offset); });
            ColorBlend blend = new ColorBlend(stops.Length + 2);
            Color[] colors = new Color[stops.Length + 2];
            float[] positions = new float[stops.Length + 2];
            colors[0] = GetTransparentColor(_startColor);
            positions[0] = 0;
            for (int i = 0; i < stops.Length; i++)
            {
                colors[i + 1] = GetTransparentColor(stops[i].Color);
                positions[i + 1] = Math.Max(0, Math.Min(1, stops[i].Offset));
            }
            colors[colors.Length - 1] = GetTransparentColor(_endColor);
            positions[positions.Length - 1] = 1;
            blend.Colors = colors;
            blend.Positions = positions;
            return blend;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ _startColor.GetHashCode() ^ _endColor.GetHashCode() ^ _stops.Count;
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj) || obj.GetType() != GetType())
                return false;
            GradientFill f = (GradientFill)obj;
            if (f._startColor != _startColor || f._endColor != _endColor || f._coordinateSpace != _coordinateSpace
                || f._wrapMode != _wrapMode || f._blendType != _blendType || f._stops.Count != _stops.Count)
                return false;
            for (int i = 0; i < _stops.Count; i++)
                if (!f._stops[i].Equals(_stops[i]))
                    return false;
            return true;
        }

        public override string ToString()
        {
            return "(GradientFill)";
        }
    }

    /// <summary>
    /// A gradient along the line from <see cref="P1"/> to <see cref="P2"/>, in the unit square of the
    /// object's bounds (ObjectBBox) or in user space.
    /// </summary>
    [Serializable]
    public sealed class LinearGradientFill : GradientFill
    {
        private Point2D _p1 = new Point2D(0, 0);
        private Point2D _p2 = new Point2D(1, 0);

        public LinearGradientFill() { }

        public LinearGradientFill(Color startColor, Color endColor) : base(startColor, endColor) { }

        public LinearGradientFill(Point2D p1, Point2D p2, Color startColor, Color endColor) : base(startColor, endColor)
        {
            _p1 = p1;
            _p2 = p2;
        }

        private LinearGradientFill(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _p1 = (Point2D)info.GetValue("p1", typeof(Point2D));
            _p2 = (Point2D)info.GetValue("p2", typeof(Point2D));
        }

        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("p1", _p1);
            info.AddValue("p2", _p2);
        }

        public Point2D P1
        {
            get { return _p1; }
            set
            {
                CheckMutable();
                if (_p1 != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _p1 = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        public Point2D P2
        {
            get { return _p2; }
            set
            {
                CheckMutable();
                if (_p2 != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _p2 = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        public override Brush GetBrush(Rectangle2D bbox, GraphicsPath p)
        {
            Point2D p1 = _p1, p2 = _p2;
            if (CoordinateSpace == CoordinateSpace.ObjectBBox)
            {
                if (bbox.Width == 0 || bbox.Height == 0)
                    return new SolidBrush(GetTransparentColor(StartColor));
                Transform t = GetRelativeBBoxTransform(bbox);
                p1 = t.TransformPoint(p1);
                p2 = t.TransformPoint(p2);
            }
            if (p1 == p2)
                return new SolidBrush(GetTransparentColor(EndColor));
            LinearGradientBrush brush = new LinearGradientBrush((PointF)p1, (PointF)p2, GetTransparentColor(StartColor), GetTransparentColor(EndColor));
            if (_stops.Count > 0)
                brush.InterpolationColors = ComputeColorBlend();
            else if (BlendType == BlendType.SigmaBell)
                brush.SetSigmaBellShape(1);
            if (WrapMode != WrapMode.Clamp)
                brush.WrapMode = WrapMode;
            return brush;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ _p1.GetHashCode() ^ _p2.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            LinearGradientFill f = obj as LinearGradientFill;
            return f != null && base.Equals(obj) && f._p1 == _p1 && f._p2 == _p2;
        }

        public override string ToString()
        {
            return "(LinearGradientFill)";
        }
    }
}
