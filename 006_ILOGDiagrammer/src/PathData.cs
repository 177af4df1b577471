using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Serialization;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// Represents the geometry of a path.
    /// </summary>
    [DesignerSerializer(typeof(ILOG.Diagrammer.PathDataSerializer), typeof(CodeDomSerializer)),
    DesignerSerializer(typeof(ILOG.Diagrammer.PathDataXmlSerializer), typeof(ILOG.Diagrammer.Serialization.ObjectXmlSerializerBase))]
    [TypeConverter(typeof(ILOG.Diagrammer.Design.PathDataConverter))]
    public class PathData : ICloneable
    {
        /// <summary>
        /// While true, segment and geometry edits raise no Changing or Changed events, so a batch
        /// of edits can report a single change pair.
        /// </summary>
        private bool _notificationDisabled = false;
        private Transform _transform = Transform.Identity;
        /// <summary>
        /// Caches bounds per transform. It is set to null whenever the geometry changes and is
        /// rebuilt on the next GetBounds call.
        /// </summary>
        private GraphicObject.BoundsCache _transformCache = null;
        private PathSegmentCollection _segments = null;

        /// <summary>
        /// Occurs when the PathData has changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Occurs when the PathData is going to change. This event is thrown before any modification
        /// to the geometry of the PathData, unlike the <see cref="PathData.Changed"/> event which
        /// is thrown after the geometry has been modified.
        /// </summary>
        public event EventHandler Changing;

        /// <summary>
        /// Creates a new empty PathData.
        /// </summary>
        public PathData() : this(null as GraphicsPath)
        {
        }

        /// <summary>
        /// Creates a new  PathData from a given GraphicsPath.
        /// </summary>
        /// <param name="path">The path whose geometry is to be copied</param>
        public PathData(GraphicsPath path)
        {
            // The collection is created before any path is added, because AddPath writes through
            // Segments.
            this._segments = new PathSegmentCollection(this);
            if (path != null)
                this.AddPath(path);
        }

        /// <summary>
        /// Creates a new PathData as a copy of this PathData.
        /// </summary>
        /// <returns>The new PathData.</returns>
        public object Clone()
        {
            // The clone's segments are deep copies, so edits to one PathData never reach the
            // other's segments.
            PathData clone = new PathData();
            clone.Transform = this.Transform;
            foreach (PathSegment s in this.Segments)
                clone.Segments.Add((PathSegment)s.Clone());
            return clone;
        }

        /// <summary>
        /// Gets the geometry data of this PathData.
        /// </summary>
        /// <returns>The path geometry as a string of number pairs separated 
        /// by optional commas. The syntax is the following (taken from the SVG specification): 
        /// <para>
        /// This is a string with moveto, lineto, curveto (cubic bezier), elliptical arc and closepath commands.
        /// The following commands are available per path:
        /// <list type="bullet">
        /// <item>MoveTo: M or m (x y)+</item>
        /// <item>LineTo: L or l (x y)+</item>
        /// <item>Horizontal LineTo: H or h x+</item>
        /// <item>Vertical LineTo: V or v y+</item>
        /// <item>Cubic Bezier Curve: C or c (x1 y1 x2 y2 x y)+</item>
        /// <item>Quadratic Bezier Curve: Q or q (x1 y1 x y)+</item>
        /// <item>Smooth Cubic Bezier Curve: S or s (x2 y2 x y)+</item>
        /// <item>Smooth Quadratic Bezier Curve: T or t (x y)+</item>
        /// <item>Elliptical Arc: A or a (rx ry x-axis-rotation large-arc-flag sweep-flag x y)+</item>
        /// <item>Close Path: Z or z</item>
        /// </list>
        /// Consequently, a path data string is a sequence of path commands. Each command is specified 
        /// with a single letter (such as 'M' for "moveto") and is followed by a list of numbers, which
        /// represents coordinates and parameters. Some commands do not take any parameter, such as 'Z'
        /// ("close path").
        /// </para>
        /// <para>
        /// Parameters for commands are separated by whitespace and/or comma characters, and the sequence of
        /// commands is generally expressed with no intervening whitespace. Superfluous white space and 
        /// separators such as commas can be eliminated (e.g. "M 100 100 L 200 200" contains unnecessary 
        /// spaces and could be expressed more compactly as "M100 100L200 200").
        /// </para>
        /// <para>
        /// The command letter can be eliminated on subsequent commands if the same command is used multiple
        /// times in a row (e.g., you can drop the second "L" in "M 100 200 L 200 100 L -100 -200" for the 
        /// same result).
        /// </para>
        /// <para>
        /// The superfluous letter that was used when a command is repeated is the one corresponding to
        /// relative mode (lower case).
        /// </para>
        /// <para>
        /// All path data must begin with a "moveto" command.
        /// </para>
        /// </returns>
        public string GetGeometry()
        {
            // An empty PathData gives an empty string, and SetGeometry(null or "") maps back to an
            // empty segment list.
            StringBuilder sb = new StringBuilder();

            foreach (PathSegment s in this.Segments)
                s.Append(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Sets the data of this PathData.
        /// </summary>
        /// <param name="geometry">The path geometry as a string of number pairs separated by optional commas.
        /// See the <see cref="PathData.GetGeometry"/>method for a description of the syntax.</param>
        public void SetGeometry(string geometry)
        {
            // An empty or null string clears the segments and returns. This branch raises only the
            // notifications that Clear itself raises, with no outer Changing and Changed pair.
            if (string.IsNullOrEmpty(geometry))
            {
                this.Segments.Clear();
                return;
            }
            try
            {
                // Changing is raised before notifications are muted, so listeners still see the
                // geometry as it was before the edit.
                this.OnChanging();
                this._notificationDisabled = true;
                this.Segments.Clear();
                PathParser parser = new PathParser(new StringReader(geometry), this);
                parser.Parse();
            }
            catch(Exception e)
            {
                // Any parse failure is wrapped. The segments parsed before the failure stay in
                // place, and Changed is still raised from the finally block.
                throw new ArgumentException("wrong path data description", e);
            }
            finally
            {
                // Notifications are turned back on before OnChanged, because OnChanged returns
                // early while they are muted.
                this._notificationDisabled = false;
                this.OnChanged();
            }
        }

        public void SetGeometry(PathSegment[] segments)
        {
            ((PathSegmentCollection)this.Segments).Set(segments);
        }
        
        /// <summary>
        /// Replaces both the segments and the transform with copies from data. The field is
        /// assigned directly, so the invertibility check in the Transform setter is skipped and the
        /// whole edit reports as one change.
        /// </summary>
        public void SetGeometry(PathData data)
        {
            try
            {
                this.OnChanging();
                this._notificationDisabled = true;
                this.Segments.Clear();
                foreach (PathSegment s in data.Segments)
                    this.Segments.Add(s.Clone() as PathSegment);
                this._transform = data.Transform;
            }
            finally
            {
                this._notificationDisabled = false;
                this.OnChanged();
            }
        }

        internal void Add(PathSegment s)
        {
            this.Segments.Add(s);
        }

        internal void AddRange(PathSegment[] ss)
        {
            this.Segments.AddRange(ss);
        }

        /// <summary>
        /// The source transform is baked into the cloned segments, so the added geometry looks the
        /// same under this PathData's own transform only if that transform is the identity.
        /// </summary>
        public void AddPath(PathData data)
        {
            int count = data.Segments.Count;
            PathSegment[] ss = new PathSegment[count];
            for (int i = 0; i < count; i++)
            {
                ss[i] = (PathSegment)data.Segments[i].Clone();
                ss[i].Transform(data.Transform);
            }
            this.Segments.AddRange(ss);
        }

        /// <summary>
        /// Converts GDI+ point types into segments. An empty path adds nothing.
        /// </summary>
        public void AddPath(GraphicsPath path)
        {
            // An empty path returns before the segment list is built or anything is added.
            if (path.PointCount == 0)
                return;

            System.Collections.Generic.List<PathSegment> ss = new System.Collections.Generic.List<PathSegment>();
            PointF[] points = path.PathPoints;
            byte[] types = path.PathTypes;
            // GDI+ stores a cubic Bezier as three consecutive Bezier-typed points after the
            // current point. Points are buffered until all three are present.
            PointF[] bez3points = new PointF[3];
            int bez3index = 0;
            for (int i = 0; i < points.Length; i++)
            {
                PathPointType type = (PathPointType)types[i];
                switch (type & PathPointType.PathTypeMask)
                {
                    case PathPointType.Start:
                    // Type value 2 falls inside the type mask but has no named PathPointType
                    // member. It is handled like a start point.
                    case (PathPointType)2:
                        ss.Add(new StartSegment(points[i]));
                        break;
                    case PathPointType.Line:
                        ss.Add(new LineSegment(points[i]));
                        break;
                    case PathPointType.Bezier:
                        bez3points[bez3index] = points[i];
                        bez3index++;
                        if (bez3index == 3)
                        {
                            ss.Add(new BezierSegment(bez3points[0], bez3points[1], bez3points[2]));
                            bez3index = 0;
                        }
                        break;
                }
                // The close flag can be set on a point of any type. A CloseSegment is added after
                // the segment built from that point.
                bool closePath = ((type & PathPointType.CloseSubpath) != 0);
                if (closePath)
                    ss.Add(new CloseSegment());
            }
            // Everything is added in one AddRange call, not one Add per point.
            this.Segments.AddRange(ss);
        }

        public void AddRectangle(Rectangle2D rect)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddRectangle(rect);
                this.AddPath(path);
            }
        }

        public void AddEllipse(Rectangle2D rect)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(rect);
                this.AddPath(path);
            }
        }

        public void AddArc(Rectangle2D rect, float startAngle, float sweepAngle)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rect, startAngle, sweepAngle);
                this.AddPath(path);
            }
        }

        public void AddPie(Rectangle2D rect, float startAngle, float sweepAngle)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPie(rect.X, rect.Y, rect.Width, rect.Height, startAngle, sweepAngle);
                this.AddPath(path);
            }
        }

        public void AddBezier(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddBezier(p1, p2, p3, p4);
                this.AddPath(path);
            }
        }

        public void AddClosedCurve(Point2D[] points, float tension)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // Conversion uses the identity transform, so the points go in unchanged.
                PointF[] pointsF = GeometryUtil.ConvertToPointF(points, Transform.Identity);
                path.AddClosedCurve(pointsF, tension);
                this.AddPath(path);
            }
        }

        public void AddCurve(Point2D[] points, float tension)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                PointF[] pointsF = GeometryUtil.ConvertToPointF(points, Transform.Identity);
                path.AddCurve(pointsF, tension);
                this.AddPath(path);
            }
        }

        public void AddLine(Point2D p1, Point2D p2)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLine(p1, p2);
                this.AddPath(path);
            }
        }

        public void AddLines(Point2D[] points)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddLines(GeometryUtil.ConvertToPointF(points, Transform.Identity));
                this.AddPath(path);
            }
        }

        public void AddPolygon(Point2D[] points)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(GeometryUtil.ConvertToPointF(points, Transform.Identity));
                this.AddPath(path);
            }
        }

        public void AddString(string s, FontFamily family, int style, float emSize, Point2D origin, StringFormat format)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(s, family, style, emSize, origin, format);
                this.AddPath(path);
            }
        }

        public void AddString(string s, FontFamily family, int style, float emSize, Rectangle2D layoutRect, StringFormat format)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(s, family, style, emSize, layoutRect, format);
                this.AddPath(path);
            }
        }

        public void AddSegment(PathSegment segment)
        {
            this.Segments.Add(segment);
        }
        
        public void AddSegments(PathSegment[] segments)
        {
            this.Segments.AddRange(segments);
        }

        public override string ToString()
        {
            return "(PathData)";
        }

        /// <summary>
        /// A flattened, polyline-only snapshot of a path used to walk along it by distance. It
        /// never updates after construction.
        /// </summary>
        internal class PathPosition
        {
            private PointF[] points;
            private byte[] types;
            private int _currentSegment = 0; 
            private float _positionOnSegment = 0;
            /// <summary>
            /// -1 means the length has not been computed yet. PathLength fills it in on first
            /// access.
            /// </summary>
            private float _length = -1;

            internal PathPosition(GraphicsPath path)
            {
                using (GraphicsPath p = (GraphicsPath)path.Clone())
                {
                    // The path is flattened so that every step between consecutive points is a
                    // straight line, which the distance walk relies on.
                    p.Flatten();
                    System.Drawing.Drawing2D.GraphicsPathIterator pi = new System.Drawing.Drawing2D.GraphicsPathIterator(p);
                    pi.Rewind();
                    points = new PointF[pi.Count];
                    types = new byte[pi.Count];
                    pi.Enumerate(ref points, ref types);
                }
            }

            public void Rewind()
            {
                _currentSegment = 0;
                _positionOnSegment = 0;
            }

            internal int PointsCount
            {
                get { return points.Length; }
            }

            /// <summary>
            /// Gives the vector from the current point to the next one. The caller must make sure
            /// that a next point exists.
            /// </summary>
            internal void CurrentSegment(out float dx, out float dy)
            {
                dx = points[_currentSegment + 1].X - points[_currentSegment].X;
                dy = points[_currentSegment + 1].Y - points[_currentSegment].Y;
            }

            /// <summary>
            /// Moves forward by distance from the current position and returns the point reached.
            /// If fewer than two points exist, it returns Point2D.Empty.
            /// </summary>
            public Point2D MoveOnPath(float distance)
            {
                if (_currentSegment + 1 >= points.Length)
                    return Point2D.Empty;
                float segmentLength = GeometryUtil.GetDistance(points[_currentSegment + 1], points[_currentSegment]);
                while (distance != 0)
                {
                    segmentLength = GeometryUtil.GetDistance(points[_currentSegment + 1], points[_currentSegment]);
                    // The remaining distance passes the end of this segment, so the walk moves to
                    // the next segment.
                    if (_positionOnSegment + distance > segmentLength)
                    {
                        // On the last segment the position goes past its end, so the returned
                        // point is extrapolated beyond the final point.
                        if (_currentSegment >= points.Length - 2)
                        {
                            _positionOnSegment += distance;
                            break;
                        }
                        distance -= (segmentLength - _positionOnSegment);
                        _positionOnSegment = 0;
                        // A Start point two ahead means the next step would jump between figures.
                        // That gap is skipped by advancing two points instead of one.
                        PathPointType type = (PathPointType)types[_currentSegment + 2];
                        if (type == PathPointType.Start)
                            _currentSegment += 2;
                        else
                            _currentSegment += 1;
                    }
                    else
                    {
                        _positionOnSegment += distance;
                        distance = 0;
                    }
                }
                // Linear interpolation along the segment. Example: position 5 on a segment of
                // length 10 gives coeff 0.5, the midpoint. A segment of zero length gives a NaN
                // coordinate.
                float coeff = _positionOnSegment / segmentLength;
                float x = points[_currentSegment].X + (points[_currentSegment + 1].X - points[_currentSegment].X) * coeff;
                float y = points[_currentSegment].Y + (points[_currentSegment + 1].Y - points[_currentSegment].Y) * coeff;
                return new Point2D(x, y);
            }

            public float PathLength
            {
                get
                {
                    // The length covers the first figure only. Summing stops at the first later
                    // Start point.
                    if (_length == -1)
                    {
                        _length = 0;
                        if (types.Length > 1)
                        {
                            for (int i = 0; i < types.Length - 1; i++)
                            {
                                PathPointType type = (PathPointType)types[i + 1];
                                if (type == PathPointType.Start)
                                    break;
                                float dist = GeometryUtil.GetDistance(points[i], points[i + 1]);
                                _length += dist;
                            }
                        }
                    }
                    return _length;
                }
            }

            /// <summary>
            /// Builds a rotation about center that lines up the x axis with the current segment's
            /// direction. Example: a segment pointing along +y gives a 90° rotation.
            /// </summary>
            public Transform ComputeRotationTransform(Point2D center)
            {
                float dx, dy;
                CurrentSegment(out dx, out dy);
                double x = dx;
                double y = dy;
                // If the current segment has zero length, d is 0 and the transform holds NaN.
                double d = Math.Sqrt(y * y + x * x);
                y /= d;
                x /= d;
                // The translation keeps center fixed under the rotation: center minus R times
                // center.
                float dx2 = (float)(center.X - center.X * x + y * center.Y);
                float dy2 = (float)(center.Y - center.Y * x - y * center.X);
                Transform t = new Transform((float)x, -(float)y, (float)y, (float)x, (float)dx2, (float)dy2);
                return t;
            }
        }

        internal PathPosition GetPathPosition()
        {
            using (GraphicsPath gp = new GraphicsPath()) {
                this.AddToGraphicsPath(gp);
                return new PathPosition(gp);
            }
        }

        /// <summary>
        /// Normalize the path data by inserting start segments where appropriate
        /// </summary>
        internal void Normalize()
        {
            // One Changing and Changed pair wraps all the inserted segments.
            OnChanging();
            try
            {
                this._notificationDisabled = true;
                bool wasStarted = false;
                for (int i = 0; i < this.Segments.Count; i++)
                {
                    PathSegment segment = this.Segments[i];
                    if (segment is StartSegment)
                        wasStarted = true;
                    else if (segment is CloseSegment)
                        wasStarted = false;
                    else if (!wasStarted)
                    {
                        // Insert happens before index i. The i++ skips the new StartSegment so
                        // that the current segment is not examined a second time.
                        this.Segments.Insert(i++, new StartSegment());
                        wasStarted = true;
                    }
                }
            }
            finally
            {
                this._notificationDisabled = false;
                OnChanged();
            }
        }

        /// <summary>
        /// Adds a <code>CloseSegment</code> at the end of each contour. Duplicated segments
        /// are removed from the path data.
        /// </summary>
        public void CloseFigures()
        {
            OnChanging();
            try
            {
                this._notificationDisabled = true;
                bool wasStarted = false;
                for (int i = 0; i < this.Segments.Count; i++)
                {
                    PathSegment segment = this.Segments[i];
                    if (segment is CloseSegment)
                        wasStarted = false;
                    else
                    {
                        // A StartSegment inside an open figure closes that figure first. The
                        // post-increment skips the inserted CloseSegment.
                        if (segment is StartSegment && wasStarted)
                            this.Segments.Insert(i++, new CloseSegment());
                        wasStarted = true;
                    }
                }
                // The last figure has no CloseSegment after it yet, so one is added at the end.
                if (wasStarted)
                    this.Segments.Add(new CloseSegment());
            }
            finally
            {
                this._notificationDisabled = false;
                OnChanged();
            }
        }

        /// <summary>
        /// Removes <code>CloseSegment</code>s from the path data.
        /// </summary>
        public void OpenFigures()
        {
            OnChanging();
            try
            {
                this._notificationDisabled = true;
                // The loop goes backward so that RemoveAt does not shift indices that are still to
                // be visited.
                for (int i = this.Segments.Count - 1; i >= 0; i--)
                {
                    PathSegment segment = this.Segments[i];
                    if (segment is CloseSegment)
                        this.Segments.RemoveAt(i);
                }
            }
            finally
            {
                this._notificationDisabled = false;
                OnChanged();
            }
        }

        public void AddToGraphicsPath(GraphicsPath path)
        {
            this.AddToGraphicsPath(path, true);
        }

        /// <summary>
        /// Adds the content of the path data to its GraphicsPath.
        /// </summary>
        /// <param name="path">The GraphicsPath we want to add to.</param>
        /// <param name="transform">Whether the transformation of the path data is applied to the GraphicsPath.</param>
        internal void AddToGraphicsPath(GraphicsPath path, bool transform)
        {
            // The segments share the current point, the last Bezier control point and the start
            // point of the figure. This state is needed for relative, smooth and close segments,
            // so the order of segments matters.
            PointF lastPoint = PointF.Empty, lastBezierPoint = PointF.Empty, lastStartPoint = PointF.Empty;
            foreach (PathSegment s in this.Segments)
                s.AddToGraphicsPath(path, ref lastPoint, ref lastBezierPoint, ref lastStartPoint);
            // The transform is applied after every segment has been added, so it affects the whole
            // built path, including geometry already in path.
            if (transform)
                this.Transform.TransformGraphicsPath(path);
        }

        public void ApplyTransform(Transform t)
        {
            OnChanging();
            try
            {
                _notificationDisabled = true;
                // Changes the segment coordinates themselves, not the Transform property.
                foreach(PathSegment s in this.Segments)
                    s.Transform(t);
            }
            finally
            {
                _notificationDisabled = false;
                OnChanged();
            }
        }

        /// <summary>
        /// Gets or sets the transformation applied to the local path coordinate system.
        /// </summary>
        [LocalizedDescription("PathData_TransformDescription"), Localizable(true), NotifyParentProperty(true)]
        public Transform Transform
        {
            get { return this._transform; }
            set 
            {
                // The check allows Transform to be inverted elsewhere. A non-invertible value
                // throws, and the current transform stays as it was.
                if (!(value.IsInvertible))
                    throw new ArgumentException("value must be invertible !");
                if (this._transform != value)
                {
                    // When the change is only a scale, the cached bounds are kept. A cache entry
                    // is keyed by the transform passed to GetBounds, so the entries remain valid.
                    bool isAScale = Transform.IsAScale(_transform, value); // Consider scale matrix changes differently
                    
                    OnChanging();
                    this._transform = value;
                    OnChanged(!isAScale);
                }
            }
        }

        /// <summary>
        /// The designer writes Transform only when it differs from the identity.
        /// </summary>
        private bool ShouldSerializeTransform()
        {
            return (!_transform.IsIdentity);
        }

        private void ResetTransform()
        {
            this.Transform = Transform.Identity;
        }
        
        /// <summary>
        /// Gets the path data geometry.
        /// </summary>
        [LocalizedDescription("PathData_SegmentsDescription"), Editor(typeof(ILOG.Diagrammer.PathSegmentCollectionEditor), typeof(UITypeEditor)), NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<PathSegment> Segments
        {
            get { return this._segments; }
        }

        /// <summary>
        /// Called by segments when they change. The call is ignored while a batch edit has
        /// notifications muted.
        /// </summary>
        internal void SegmentChanged()
        {
            if (_notificationDisabled)
                return;
            OnChanged();
        }

        internal void SegmentChanging() 
        {
            if (_notificationDisabled)
                return;
            OnChanging();
        }

        internal void OnChanging()
        {
            if (_notificationDisabled)
                return;
            OnChanging(EventArgs.Empty);
        }

        internal void OnChanged(bool invalidateBounds)
        {
            if (_notificationDisabled)
                return;
            if (invalidateBounds)
                InvalidateBounds();
            OnChanged(EventArgs.Empty);
        }

        internal void OnChanged()
        {
            if (_notificationDisabled)
                return;
            OnChanged(true);
        }

        protected internal virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        protected internal virtual void OnChanging(EventArgs e)
        {
            if (Changing != null)
                Changing(this, e);
        }

        protected internal void InvalidateBounds()
        {
            _transformCache = null;
        }

        internal Rectangle2D GetTransformedBounds()
        {
            return GetBounds(this.Transform);
        }

        /// <summary>
        /// Gets the bounding box of this PathData.
        /// </summary>
        /// <param name="t">Transform to apply to the geometry to compute the bounds.</param>
        /// <returns>The computed bounding box.</returns>        
        public Rectangle2D GetBounds(Transform t)
        {
            // The cache is created lazily and dropped by InvalidateBounds after each change.
            if (this._transformCache == null)
                this._transformCache = new GraphicObject.BoundsCache(true);
            Rectangle2D retval;
            if (!this._transformCache.GetValue(t, out retval))
            {
                using (GraphicsPath p = new GraphicsPath())
                {
                    // The path is built without its own transform, because the bounds are computed
                    // under t alone.
                    this.AddToGraphicsPath(p, false);
                    using (Matrix m = t.ToMatrix())
                        retval = GeometryUtil.GetBounds(p, null, m);
                }
                this._transformCache.AddValue(t, retval);
            }
            return retval;
        }
    }
}
