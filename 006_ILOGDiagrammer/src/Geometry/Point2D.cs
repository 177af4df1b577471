using System;
using System.ComponentModel;
using System.Drawing;

namespace ILOG.Diagrammer
{
    /// <summary>A point with float coordinates. <see cref="Invalid"/> (both coordinates NaN) stands for "no point".</summary>
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.Point2DConverter))]
    public struct Point2D
    {
        private float _x;
        private float _y;

        public static readonly Point2D Empty = new Point2D(0f, 0f);
        public static readonly Point2D Zero = new Point2D(0f, 0f);
        public static readonly Point2D Invalid = new Point2D(float.NaN, float.NaN);

        public Point2D(float x, float y)
        {
            _x = x;
            _y = y;
        }

        public float X { get { return _x; } set { _x = value; } }
        public float Y { get { return _y; } set { _y = value; } }

        [Browsable(false)]
        public bool IsEmpty { get { return _x == 0f && _y == 0f; } }

        [Browsable(false)]
        public bool IsInvalid { get { return float.IsNaN(_x) || float.IsNaN(_y); } }

        public static implicit operator PointF(Point2D p) { return new PointF(p._x, p._y); }
        public static implicit operator Point2D(PointF p) { return new Point2D(p.X, p.Y); }
        public static implicit operator Point2D(Point p) { return new Point2D(p.X, p.Y); }

        public static bool operator ==(Point2D a, Point2D b) { return a._x.Equals(b._x) && a._y.Equals(b._y); }
        public static bool operator !=(Point2D a, Point2D b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Point2D && this == (Point2D)obj; }
        public override int GetHashCode() { return _x.GetHashCode() ^ (_y.GetHashCode() << 7); }

        public override string ToString()
        {
            return "{X=" + _x + ",Y=" + _y + "}";
        }
    }

    /// <summary>A size with float dimensions.</summary>
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.Size2DConverter))]
    public struct Size2D
    {
        private float _width;
        private float _height;

        public static readonly Size2D Empty = new Size2D(0f, 0f);

        public Size2D(float width, float height)
        {
            _width = width;
            _height = height;
        }

        public float Width { get { return _width; } set { _width = value; } }
        public float Height { get { return _height; } set { _height = value; } }

        [Browsable(false)]
        public bool IsEmpty { get { return _width == 0f && _height == 0f; } }

        public static implicit operator SizeF(Size2D s) { return new SizeF(s._width, s._height); }
        public static implicit operator Size2D(SizeF s) { return new Size2D(s.Width, s.Height); }
        public static implicit operator Size2D(Size s) { return new Size2D(s.Width, s.Height); }

        public static bool operator ==(Size2D a, Size2D b) { return a._width.Equals(b._width) && a._height.Equals(b._height); }
        public static bool operator !=(Size2D a, Size2D b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Size2D && this == (Size2D)obj; }
        public override int GetHashCode() { return _width.GetHashCode() ^ (_height.GetHashCode() << 7); }

        public override string ToString()
        {
            return "{Width=" + _width + ",Height=" + _height + "}";
        }
    }

    /// <summary>A rectangle with float coordinates. <see cref="Invalid"/> (NaN) stands for "no bounds".</summary>
    [Serializable]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.Rectangle2DConverter))]
    public struct Rectangle2D
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;

        public static readonly Rectangle2D Empty = new Rectangle2D(0f, 0f, 0f, 0f);
        public static readonly Rectangle2D Invalid = new Rectangle2D(float.NaN, float.NaN, float.NaN, float.NaN);

        public Rectangle2D(float x, float y, float width, float height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public Rectangle2D(Point2D location, Size2D size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public float X { get { return _x; } set { _x = value; } }
        public float Y { get { return _y; } set { _y = value; } }
        public float Width { get { return _width; } set { _width = value; } }
        public float Height { get { return _height; } set { _height = value; } }

        [Browsable(false)] public float Left { get { return _x; } }
        [Browsable(false)] public float Top { get { return _y; } }
        [Browsable(false)] public float Right { get { return _x + _width; } }
        [Browsable(false)] public float Bottom { get { return _y + _height; } }

        [Browsable(false)]
        public Point2D Location
        {
            get { return new Point2D(_x, _y); }
            set { _x = value.X; _y = value.Y; }
        }

        [Browsable(false)]
        public Size2D Size
        {
            get { return new Size2D(_width, _height); }
            set { _width = value.Width; _height = value.Height; }
        }

        [Browsable(false)] public Point2D Center { get { return new Point2D(_x + _width / 2f, _y + _height / 2f); } }
        [Browsable(false)] public Point2D TopLeft { get { return new Point2D(Left, Top); } }
        [Browsable(false)] public Point2D TopRight { get { return new Point2D(Right, Top); } }
        [Browsable(false)] public Point2D BottomLeft { get { return new Point2D(Left, Bottom); } }
        [Browsable(false)] public Point2D BottomRight { get { return new Point2D(Right, Bottom); } }

        [Browsable(false)]
        public bool IsEmpty { get { return _width <= 0f || _height <= 0f; } }

        [Browsable(false)]
        public bool IsInvalid { get { return float.IsNaN(_x) || float.IsNaN(_y) || float.IsNaN(_width) || float.IsNaN(_height); } }

        public bool Contains(Point2D p)
        {
            return p.X >= _x && p.X <= Right && p.Y >= _y && p.Y <= Bottom;
        }

        public bool Contains(Rectangle2D r)
        {
            return r._x >= _x && r.Right <= Right && r._y >= _y && r.Bottom <= Bottom;
        }

        public bool IntersectsWith(Rectangle2D r)
        {
            return r._x <= Right && r.Right >= _x && r._y <= Bottom && r.Bottom >= _y;
        }

        public void Intersect(Rectangle2D r)
        {
            float x1 = Math.Max(_x, r._x);
            float y1 = Math.Max(_y, r._y);
            float x2 = Math.Min(Right, r.Right);
            float y2 = Math.Min(Bottom, r.Bottom);
            if (x2 >= x1 && y2 >= y1)
                this = new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
            else
                this = Empty;
        }

        public void Inflate(float dx, float dy)
        {
            _x -= dx;
            _y -= dy;
            _width += 2 * dx;
            _height += 2 * dy;
        }

        public void Offset(float dx, float dy)
        {
            _x += dx;
            _y += dy;
        }

        public void Offset(Point2D p)
        {
            Offset(p.X, p.Y);
        }

        public static Rectangle2D Union(Rectangle2D a, Rectangle2D b)
        {
            float x1 = Math.Min(a._x, b._x);
            float y1 = Math.Min(a._y, b._y);
            float x2 = Math.Max(a.Right, b.Right);
            float y2 = Math.Max(a.Bottom, b.Bottom);
            return new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
        }

        public static implicit operator RectangleF(Rectangle2D r) { return new RectangleF(r._x, r._y, r._width, r._height); }
        public static implicit operator Rectangle2D(RectangleF r) { return new Rectangle2D(r.X, r.Y, r.Width, r.Height); }
        public static implicit operator Rectangle2D(Rectangle r) { return new Rectangle2D(r.X, r.Y, r.Width, r.Height); }

        public static bool operator ==(Rectangle2D a, Rectangle2D b)
        {
            return a._x.Equals(b._x) && a._y.Equals(b._y) && a._width.Equals(b._width) && a._height.Equals(b._height);
        }

        public static bool operator !=(Rectangle2D a, Rectangle2D b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Rectangle2D && this == (Rectangle2D)obj; }

        public override int GetHashCode()
        {
            return _x.GetHashCode() ^ (_y.GetHashCode() << 5) ^ (_width.GetHashCode() << 11) ^ (_height.GetHashCode() << 17);
        }

        public override string ToString()
        {
            return "{X=" + _x + ",Y=" + _y + ",Width=" + _width + ",Height=" + _height + "}";
        }
    }

    /// <summary>Space kept around a rectangle, side by side (left, right, top, bottom).</summary>
    [Serializable]
    [TypeConverter(typeof(MarginsConverter))]
    public struct Margins
    {
        private float _left;
        private float _right;
        private float _top;
        private float _bottom;

        public static readonly Margins Empty = new Margins(0f);

        public Margins(float all) : this(all, all, all, all)
        {
        }

        public Margins(float left, float right, float top, float bottom)
        {
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
        }

        public float Left { get { return _left; } set { _left = value; } }
        public float Right { get { return _right; } set { _right = value; } }
        public float Top { get { return _top; } set { _top = value; } }
        public float Bottom { get { return _bottom; } set { _bottom = value; } }

        [Browsable(false)] public float Horizontal { get { return _left + _right; } }
        [Browsable(false)] public float Vertical { get { return _top + _bottom; } }

        public Size2D Inflate(Size2D size)
        {
            return new Size2D(size.Width + Horizontal, size.Height + Vertical);
        }

        public Rectangle2D Inflate(Rectangle2D rect)
        {
            return new Rectangle2D(rect.X - _left, rect.Y - _top, rect.Width + Horizontal, rect.Height + Vertical);
        }

        public Rectangle2D Deflate(Rectangle2D rect)
        {
            return new Rectangle2D(rect.X + _left, rect.Y + _top, Math.Max(0f, rect.Width - Horizontal), Math.Max(0f, rect.Height - Vertical));
        }

        public static bool operator ==(Margins a, Margins b)
        {
            return a._left == b._left && a._right == b._right && a._top == b._top && a._bottom == b._bottom;
        }

        public static bool operator !=(Margins a, Margins b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Margins && this == (Margins)obj; }

        public override int GetHashCode()
        {
            return _left.GetHashCode() ^ (_right.GetHashCode() << 5) ^ (_top.GetHashCode() << 11) ^ (_bottom.GetHashCode() << 17);
        }
    }
}
