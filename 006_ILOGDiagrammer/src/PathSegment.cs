namespace ILOG.Diagrammer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Text;
    using ILOG.Diagrammer.Util;

    /// <summary>
    /// One command of a <see cref="PathData"/>, in absolute coordinates. Segments are added to a
    /// GraphicsPath in order, sharing the current point, the last Bezier control point and the
    /// start point of the figure.
    /// </summary>
    [Serializable]
    public abstract class PathSegment : ICloneable
    {
        public abstract object Clone();

        /// <summary>The point where the segment ends.</summary>
        public abstract Point2D EndPoint { get; }

        /// <summary>Applies <paramref name="t"/> to the segment's points.</summary>
        public abstract void Transform(Transform t);

        internal abstract void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint);

        /// <summary>Writes the segment in SVG path syntax.</summary>
        internal abstract void Append(StringBuilder sb);

        internal static void AppendPoint(StringBuilder sb, Point2D p)
        {
            sb.Append(p.X.ToString(CultureInfo.InvariantCulture)).Append(',').Append(p.Y.ToString(CultureInfo.InvariantCulture)).Append(' ');
        }
    }

    /// <summary>Starts a new figure at <see cref="Point"/> (SVG M).</summary>
    [Serializable]
    public class StartSegment : PathSegment
    {
        private Point2D _point;

        public StartSegment() { }
        public StartSegment(float x, float y) { _point = new Point2D(x, y); }
        public StartSegment(PointF p) { _point = p; }
        public StartSegment(Point2D p) { _point = p; }

        public Point2D Point { get { return _point; } set { _point = value; } }
        public override Point2D EndPoint { get { return _point; } }
        public override object Clone() { return new StartSegment(_point); }
        public override void Transform(Transform t) { _point = t.TransformPoint(_point); }

        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            path.StartFigure();
            lastPoint = lastBezierPoint = lastStartPoint = _point;
        }

        internal override void Append(StringBuilder sb) { sb.Append("M "); AppendPoint(sb, _point); }
    }

    /// <summary>A straight line to <see cref="Point"/> (SVG L).</summary>
    [Serializable]
    public class LineSegment : PathSegment
    {
        private Point2D _point;

        public LineSegment() { }
        public LineSegment(float x, float y) { _point = new Point2D(x, y); }
        public LineSegment(PointF p) { _point = p; }
        public LineSegment(Point2D p) { _point = p; }

        public Point2D Point { get { return _point; } set { _point = value; } }
        public override Point2D EndPoint { get { return _point; } }
        public override object Clone() { return new LineSegment(_point); }
        public override void Transform(Transform t) { _point = t.TransformPoint(_point); }

        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            path.AddLine(lastPoint, _point);
            lastPoint = lastBezierPoint = _point;
        }

        internal override void Append(StringBuilder sb) { sb.Append("L "); AppendPoint(sb, _point); }
    }

    /// <summary>A cubic Bezier curve with control points 1 and 2, ending at point 3 (SVG C).</summary>
    [Serializable]
    public class BezierSegment : PathSegment
    {
        private Point2D _p1, _p2, _p3;

        public BezierSegment() { }
        public BezierSegment(Point2D p1, Point2D p2, Point2D p3) { _p1 = p1; _p2 = p2; _p3 = p3; }
        public BezierSegment(PointF p1, PointF p2, PointF p3) : this((Point2D)p1, (Point2D)p2, (Point2D)p3) { }
        public BezierSegment(float x1, float y1, float x2, float y2, float x3, float y3)
            : this(new Point2D(x1, y1), new Point2D(x2, y2), new Point2D(x3, y3)) { }

        public Point2D Point1 { get { return _p1; } set { _p1 = value; } }
        public Point2D Point2 { get { return _p2; } set { _p2 = value; } }
        public Point2D Point3 { get { return _p3; } set { _p3 = value; } }
        public override Point2D EndPoint { get { return _p3; } }
        public override object Clone() { return new BezierSegment(_p1, _p2, _p3); }

        public override void Transform(Transform t)
        {
            _p1 = t.TransformPoint(_p1);
            _p2 = t.TransformPoint(_p2);
            _p3 = t.TransformPoint(_p3);
        }

        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            path.AddBezier(lastPoint, _p1, _p2, _p3);
            lastBezierPoint = _p2;
            lastPoint = _p3;
        }

        internal override void Append(StringBuilder sb)
        {
            sb.Append("C ");
            AppendPoint(sb, _p1);
            AppendPoint(sb, _p2);
            AppendPoint(sb, _p3);
        }
    }

    /// <summary>A quadratic Bezier curve with control point 1, ending at point 2 (SVG Q).</summary>
    [Serializable]
    public class QuadraticBezierSegment : PathSegment
    {
        private Point2D _p1, _p2;

        public QuadraticBezierSegment() { }
        public QuadraticBezierSegment(Point2D p1, Point2D p2) { _p1 = p1; _p2 = p2; }
        public QuadraticBezierSegment(float x1, float y1, float x2, float y2) : this(new Point2D(x1, y1), new Point2D(x2, y2)) { }

        public Point2D Point1 { get { return _p1; } set { _p1 = value; } }
        public Point2D Point2 { get { return _p2; } set { _p2 = value; } }
        public override Point2D EndPoint { get { return _p2; } }
        public override object Clone() { return new QuadraticBezierSegment(_p1, _p2); }

        public override void Transform(Transform t)
        {
            _p1 = t.TransformPoint(_p1);
            _p2 = t.TransformPoint(_p2);
        }

        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            // A quadratic curve is the cubic one whose control points lie two thirds of the way to the quadratic control point.
            PointF c1 = new PointF(lastPoint.X + 2f / 3f * (_p1.X - lastPoint.X), lastPoint.Y + 2f / 3f * (_p1.Y - lastPoint.Y));
            PointF c2 = new PointF(_p2.X + 2f / 3f * (_p1.X - _p2.X), _p2.Y + 2f / 3f * (_p1.Y - _p2.Y));
            path.AddBezier(lastPoint, c1, c2, _p2);
            lastBezierPoint = _p1;
            lastPoint = _p2;
        }

        internal override void Append(StringBuilder sb)
        {
            sb.Append("Q ");
            AppendPoint(sb, _p1);
            AppendPoint(sb, _p2);
        }
    }

    /// <summary>An elliptical arc to <see cref="Point"/> with radii <see cref="Size"/> (SVG A).</summary>
    [Serializable]
    public class ArcSegment : PathSegment
    {
        private Point2D _point;
        private Size2D _size;
        private double _xRotation;
        private bool _largeArc;
        private bool _sweepFlag;

        public ArcSegment() { }

        public ArcSegment(Point2D point, Size2D size, double xRotation, bool largeArc, bool sweepFlag)
        {
            _point = point;
            _size = size;
            _xRotation = xRotation;
            _largeArc = largeArc;
            _sweepFlag = sweepFlag;
        }

        public Point2D Point { get { return _point; } set { _point = value; } }
        public Size2D Size { get { return _size; } set { _size = value; } }
        public double XRotation { get { return _xRotation; } set { _xRotation = value; } }
        public bool LargeArc { get { return _largeArc; } set { _largeArc = value; } }
        public bool SweepFlag { get { return _sweepFlag; } set { _sweepFlag = value; } }
        public override Point2D EndPoint { get { return _point; } }
        public override object Clone() { return new ArcSegment(_point, _size, _xRotation, _largeArc, _sweepFlag); }

        public override void Transform(Transform t)
        {
            _point = t.TransformPoint(_point);
            _size = new Size2D(Math.Abs(_size.Width * t.ScaleX), Math.Abs(_size.Height * t.ScaleY));
        }

        /// <summary>Adds the arc as Bezier curves, from the SVG endpoint parameterization converted to a center one.</summary>
        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            double x1 = lastPoint.X, y1 = lastPoint.Y, x2 = _point.X, y2 = _point.Y;
            double rx = Math.Abs(_size.Width), ry = Math.Abs(_size.Height);
            if (rx == 0 || ry == 0 || (x1 == x2 && y1 == y2))
            {
                path.AddLine(lastPoint, _point);
                lastPoint = lastBezierPoint = _point;
                return;
            }
            double phi = _xRotation * Math.PI / 180.0, cos = Math.Cos(phi), sin = Math.Sin(phi);
            double dx = (x1 - x2) / 2, dy = (y1 - y2) / 2;
            double x1p = cos * dx + sin * dy, y1p = -sin * dx + cos * dy;
            double lambda = x1p * x1p / (rx * rx) + y1p * y1p / (ry * ry);
            if (lambda > 1) { rx *= Math.Sqrt(lambda); ry *= Math.Sqrt(lambda); }
            double num = rx * rx * ry * ry - rx * rx * y1p * y1p - ry * ry * x1p * x1p;
            double den = rx * rx * y1p * y1p + ry * ry * x1p * x1p;
            double coef = Math.Sqrt(Math.Max(0, num / den)) * (_largeArc == _sweepFlag ? -1 : 1);
            double cxp = coef * rx * y1p / ry, cyp = -coef * ry * x1p / rx;
            double cx = cos * cxp - sin * cyp + (x1 + x2) / 2, cy = sin * cxp + cos * cyp + (y1 + y2) / 2;
            double theta1 = Math.Atan2((y1p - cyp) / ry, (x1p - cxp) / rx);
            double theta2 = Math.Atan2((-y1p - cyp) / ry, (-x1p - cxp) / rx);
            double delta = theta2 - theta1;
            if (_sweepFlag && delta < 0) delta += 2 * Math.PI;
            else if (!_sweepFlag && delta > 0) delta -= 2 * Math.PI;
            int n = (int)Math.Ceiling(Math.Abs(delta) / (Math.PI / 2));
            double step = delta / n;
            double k = 4.0 / 3.0 * Math.Tan(step / 4);
            PointF prev = lastPoint;
            double t = theta1;
            for (int i = 0; i < n; i++)
            {
                double c0 = Math.Cos(t), s0 = Math.Sin(t), c1 = Math.Cos(t + step), s1 = Math.Sin(t + step);
                PointF p1 = Map(cx, cy, rx, ry, cos, sin, c0 - k * s0, s0 + k * c0);
                PointF p2 = Map(cx, cy, rx, ry, cos, sin, c1 + k * s1, s1 - k * c1);
                PointF p3 = i == n - 1 ? (PointF)_point : Map(cx, cy, rx, ry, cos, sin, c1, s1);
                path.AddBezier(prev, p1, p2, p3);
                prev = p3;
                t += step;
            }
            lastPoint = lastBezierPoint = _point;
        }

        private static PointF Map(double cx, double cy, double rx, double ry, double cos, double sin, double ux, double uy)
        {
            double x = rx * ux, y = ry * uy;
            return new PointF((float)(cx + cos * x - sin * y), (float)(cy + sin * x + cos * y));
        }

        internal override void Append(StringBuilder sb)
        {
            sb.Append("A ");
            sb.Append(_size.Width.ToString(CultureInfo.InvariantCulture)).Append(',').Append(_size.Height.ToString(CultureInfo.InvariantCulture)).Append(' ');
            sb.Append(_xRotation.ToString(CultureInfo.InvariantCulture)).Append(' ');
            sb.Append(_largeArc ? "1" : "0").Append(',').Append(_sweepFlag ? "1" : "0").Append(' ');
            AppendPoint(sb, _point);
        }
    }

    /// <summary>Closes the current figure (SVG Z).</summary>
    [Serializable]
    public class CloseSegment : PathSegment
    {
        private Point2D _end;

        public override Point2D EndPoint { get { return _end; } }
        public override object Clone() { return new CloseSegment(); }
        public override void Transform(Transform t) { }

        internal override void AddToGraphicsPath(GraphicsPath path, ref PointF lastPoint, ref PointF lastBezierPoint, ref PointF lastStartPoint)
        {
            path.CloseFigure();
            lastPoint = lastBezierPoint = lastStartPoint;
            _end = lastStartPoint;
        }

        internal override void Append(StringBuilder sb) { sb.Append("Z "); }
    }

    /// <summary>The segments of a <see cref="PathData"/>; every change notifies the path data.</summary>
    [Serializable]
    internal sealed class PathSegmentCollection : Collection<PathSegment>
    {
        private readonly PathData _owner;

        public PathSegmentCollection(PathData owner)
        {
            _owner = owner;
        }

        /// <summary>Replaces all segments at once.</summary>
        public void Set(PathSegment[] segments)
        {
            _owner.OnChanging();
            ((List<PathSegment>)Items).Clear();
            if (segments != null) ((List<PathSegment>)Items).AddRange(segments);
            _owner.OnChanged();
        }

        protected override void ClearItems()
        {
            _owner.OnChanging();
            base.ClearItems();
            _owner.OnChanged();
        }

        protected override void InsertItems(int index, IEnumerable<PathSegment> items)
        {
            _owner.OnChanging();
            base.InsertItems(index, items);
            _owner.OnChanged();
        }

        protected override void RemoveItems(int index, int count)
        {
            _owner.OnChanging();
            base.RemoveItems(index, count);
            _owner.OnChanged();
        }

        protected override void SetItem(int index, PathSegment item)
        {
            _owner.OnChanging();
            base.SetItem(index, item);
            _owner.OnChanged();
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            _owner.OnChanging();
            base.MoveItem(oldIndex, newIndex);
            _owner.OnChanged();
        }
    }

    /// <summary>A list of points that tells before and after it changes.</summary>
    [Serializable]
    public class Point2DCollection : Collection<Point2D>
    {
        private bool _isFixedSize;

        public event EventHandler CollectionChanging;
        public event EventHandler CollectionChanged;

        public Point2DCollection() { }

        public Point2DCollection(IEnumerable<Point2D> points)
        {
            ((List<Point2D>)Items).AddRange(points);
        }

        public Point2DCollection(Point2D[] points) : this((IEnumerable<Point2D>)points) { }

        /// <summary>When true, points can be changed but not added or removed.</summary>
        public bool IsFixedSize
        {
            get { return _isFixedSize; }
            set { _isFixedSize = value; }
        }

        public void Set(ICollection<Point2D> points)
        {
            OnChanging();
            ((List<Point2D>)Items).Clear();
            ((List<Point2D>)Items).AddRange(points);
            OnChanged();
        }

        public void Set(Point2D[] points)
        {
            Set((ICollection<Point2D>)points);
        }

        private void OnChanging()
        {
            if (CollectionChanging != null) CollectionChanging(this, EventArgs.Empty);
        }

        private void OnChanged()
        {
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }

        private void CheckSize()
        {
            if (_isFixedSize) throw new NotSupportedException("The number of points cannot change.");
        }

        protected override void ClearItems() { CheckSize(); OnChanging(); base.ClearItems(); OnChanged(); }
        protected override void InsertItems(int index, IEnumerable<Point2D> items) { CheckSize(); OnChanging(); base.InsertItems(index, items); OnChanged(); }
        protected override void RemoveItems(int index, int count) { CheckSize(); OnChanging(); base.RemoveItems(index, count); OnChanged(); }
        protected override void SetItem(int index, Point2D item) { OnChanging(); base.SetItem(index, item); OnChanged(); }
        protected override void MoveItem(int oldIndex, int newIndex) { OnChanging(); base.MoveItem(oldIndex, newIndex); OnChanged(); }
    }
}
