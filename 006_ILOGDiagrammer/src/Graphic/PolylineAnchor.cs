namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using ILOG.Diagrammer;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.Graphic;
    using ILOG.Diagrammer.Util;
    using Bitmap = System.Drawing.Bitmap;

    /// <summary>
    /// An <see cref="Anchor"/> that lies on a <see cref="PolyPoints"/>.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class PolylineAnchor : Anchor
    {
        float _position;
        int _startVertex;
        int _endVertex;

        /// <summary>
        /// Creates a new <see cref="PolylineAnchor"/> with a given <see cref="Position"/>.
        /// </summary>
        /// <param name="position">The initial position</param>
        public PolylineAnchor(float position)
        {
            _position = position;
            // End vertex -1 means "last vertex of the polyline", so by default the anchor spans
            // the whole line.
            _endVertex = -1;
        }

        /// <summary>
        /// Creates a new <see cref="PolylineAnchor"/> with default parameters.
        /// </summary>
        public PolylineAnchor() : this(0.5f)
        {
        }

        /// <summary>
        /// The position of this anchor on the polyline.
        /// </summary>
        /// <value>
        /// The position must be between 0.0 and 1.0, 0.0 being
        /// the start of the polyline and 1.0 its end. The default is 0.5.
        /// </value>
        [DefaultValue(0.5f), LocalizedCategory("Appearance"), LocalizedDescription("PolylineAnchor_PositionDescription"), Localizable(true)]
        public float Position
        {
            get
            {
                return _position;
            }

            set
            {
                // Range is enforced here, so GetPoint and Move can rely on 0 <= position <= 1 when
                // interpolating.
                if (value < 0 || value > 1)
                {
                    throw new System.ArgumentException("Polyline position must be between 0 and 1");
                }
                OnAnchorChanging();
                _position = value;
                OnAnchorChanged();
            }
        }

        /// <summary>
        /// Sets or gets the start vertex (<see cref="Position"/> = 0).
        /// 
        /// This property is not browsable and kept only for backward compatibility. 
        /// Use <see cref="StartVertex"/> instead.
        /// </summary>
        /// <value>
        /// Must be >= 0.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Use the StartVertex property instead.")]
        public int StartEdge
        {
            get
            {
                return StartVertex;
            }

            set
            {
                StartVertex = value;
            }
        }

        /// <summary>
        /// Sets or gets the start vertex (<see cref="Position"/> = 0).
        /// </summary>
        /// <value>
        /// Must be >= 0.  If this value is > 0 you must also set the <see cref="EndVertex"/>.  
        /// See the class documentation for more details.
        /// </value>
        [DefaultValue(0), LocalizedCategory("Appearance"), LocalizedDescription("PolylineAnchor_StartEdgeDescription"), Localizable(true)]
        public int StartVertex
        {
            get
            {
                return _startVertex;
            }

            set
            {
                // Any negative value is normalised to -1, which GetPoint treats as "last vertex";
                // the change events fire only on a real change.
                if (value < 0)
                {
                    value = -1;
                }
                if (_startVertex != value)
                {
                    OnAnchorChanging();
                    _startVertex = value;
                    OnAnchorChanged();
                }
            }
        }

        /// <summary>
        /// Sets or gets the end vertex (<see cref="Position"/> = 1).
        /// 
        /// This property is not browsable and kept only for backward compatibility. 
        /// Use <see cref="EndVertex"/> instead.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Use the EndVertex property instead.")]
        public int EndEdge
        {
            get
            {
                return EndVertex;
            }

            set
            {
                EndVertex = value;
            }
        }

        /// <summary>
        /// Sets or gets the end vertex defining the sub portion of the polyline where the anchor lays.
        /// </summary>
        /// <value>
        /// By default, a <see cref="Position"/> of 0.0 refers to the start vertex and 1.0 refers to the end vertex.
        /// If you do not want these positions to refer to the start and end vertices of the polyline, you can use
        /// this property to get a sub portion of the polyline in which the "start position" is <see cref="StartVertex"/>
        /// and the "end position" is <see cref="EndVertex"/>.
        /// 
        /// If you set <see cref="StartVertex"/> > 0 you will also need to set this value.
        /// 
        /// If the values of these properties are invalid, then the "end position" will
        /// correspond to the end vertex of the polyline.
        /// 
        /// For example:
        /// 
        /// <code>
        /// PolylineAnchor anchor = new PolylineAnchor();
        /// anchor.StartVertex = 1;
        /// anchor.EndVertex = 2;
        /// </code>
        /// 
        /// In this case, if the Position is 0.0, the anchor's point
        /// will be considered to be <c>Vertex[1]</c> of the polyline.
        /// 
        /// If the Position is 1.0, the anchor's connection point will
        /// be considered to be <c>Vertex[2]</c>.
        /// </value>
        [DefaultValue(-1), LocalizedCategory("Appearance"), LocalizedDescription("PolylineAnchor_EndEdgeDescription"), Localizable(true)]
        public int EndVertex
        {
            get
            {
                return _endVertex;
            }

            set
            {
                if (value < 0)
                {
                    value = -1;
                }
                if (_endVertex != value)
                {
                    OnAnchorChanging();
                    _endVertex = value;
                    OnAnchorChanged();
                }
            }
        }

        #region Anchor members

        /// <see cref="Anchor.GetPoint(Point2D, out Point2D, out Point2D)"/>
        public override void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
        {
            Collection<Point2D> points = ((IPolyPointsShape)Owner).Points;
            if (points.Count == 0)
            {
                connectionPoint = Point2D.Empty;
            }
            else if (points.Count == 1)
            {
                connectionPoint = points[0];
            }
            else
            {
                int startIndex = _startVertex;
                // An out-of-range or -1 start falls back to the last vertex, the same rule as for
                // the end, so both indices are always valid below.
                if (startIndex < 0 || startIndex >= points.Count)
                {
                    startIndex = points.Count - 1;
                }
                int endIndex = _endVertex;
                if (endIndex < 0 || endIndex >= points.Count)
                {
                    endIndex = points.Count - 1;
                }
                // Equal start and end pin the anchor to one vertex whatever the position; this
                // also guards the division by a zero total length below.
                if (startIndex == endIndex || _position == 0)
                {
                    connectionPoint = points[startIndex];
                }
                else if (_position == 1)
                {
                    connectionPoint = points[endIndex];
                }
                else
                {
                    float position = _position;
                    int startEdge = startIndex;
                    int endEdge = endIndex;
                    // A start after the end walks the polyline backwards: swapping the bounds and
                    // mirroring the position keeps the walk ascending. For example, start 3, end 1
                    // and position 0.25 become start 1, end 3 and position 0.75.
                    if (startEdge > endEdge)
                    {
                        position = 1 - position;
                        int tmp = startEdge;
                        startEdge = endEdge;
                        endEdge = tmp;
                    }
                    float[] lengths = new float[endEdge - startEdge];
                    float length = 0;
                    int i;
                    for (i = startEdge; i < endEdge; i++)
                    {
                        float l = GeometryUtil.GetDistance(points[i], points[i + 1]);
                        lengths[i - startEdge] = l;
                        length += l;
                    }
                    // The position is a fraction of the arc length, not of the vertex count. For
                    // example, segment lengths 10 and 30 with position 0.5 give pos 20, which
                    // falls 10 units into the second segment.
                    float pos = length * position;
                    length = 0;
                    for (i = startEdge; i < endEdge; i++)
                    {
                        length += lengths[i - startEdge];
                        // The strict comparison means a pos exactly at a vertex belongs to the
                        // next segment; float rounding can let the loop run out, which is handled
                        // as the end vertex.
                        if (pos < length)
                        {
                            break;
                        }
                    }
                    if (i == endEdge)
                    {
                        connectionPoint = points[i];
                    }
                    else
                    {
                        float l = lengths[i - startEdge];
                        // d is the distance back from the segment's far end, so the interpolation
                        // starts at points[i + 1]. With length 40, pos 20 and l 30, d is 20 and
                        // the ratio is 20/30 from points[i + 1] toward points[i].
                        float d = length - pos;
                        connectionPoint = GeometryUtil.GetPointOnSegment(points[i + 1], points[i], d / l);
                    }
                }
            }
            // This anchor has no separate origin; the origin is always the connection point.
            originPoint = connectionPoint;
        }


        /// <see cref="Anchor.NeedsReferencePoint"/>
        public override bool NeedsReferencePoint()
        {
            return false;
        }


        /// <see cref="Anchor.ValidFor"/>
        public override bool ValidFor(GraphicObject obj)
        {
            return obj is IPolyPointsShape;
        }


        /// <summary>
        /// Returns a string representation of this instance..
        /// </summary>
        /// <returns/>
        public override string ToString()
        {
            // A single-vertex anchor shows its vertex; otherwise it shows the fractional position.
            if (_startVertex == _endVertex)
            {
                return string.Format(Properties.Resources.Anchor_PolylineAnchorPointFormat, _startVertex);
            }
            else
            {
                return string.Format(Properties.Resources.Anchor_PolylineAnchorFormat, _position);
            }
        }


        /// <see cref="Anchor.IsSame"/>
        public override bool IsSame(Anchor obj)
        {
            if (!base.IsSame(obj)) 
            {
                return false;
            }
            PolylineAnchor pa = obj as PolylineAnchor;
            return (pa != null) && (pa.StartVertex == _startVertex) && (pa.EndVertex == _endVertex);
        }


        /// <summary>
        /// Determines whether if this instance supports the move operation.
        /// </summary>
        /// <returns/>
        protected override bool SupportsMove()
        {
            // An anchor fixed to one vertex cannot slide, so it reports that it cannot be moved.
            return _startVertex != _endVertex;
        }


        /// <summary>
        /// Moves this anchor by changing its <see cref="Position"/> accordingly.
        /// </summary>
        /// <param name="offset">delta from the current location</param>
        public override void Move(Point2D offset)
        {
            // This cast is to IPolyPointsShape, the same type accepted by ValidFor.
            Collection<Point2D> points = ((IPolyPointsShape)Owner).Points;

            if (points.Count < 2)
            {
                return;
            }

            Point2D p;
            // The current connection point plus the drag offset gives the target. It is then
            // snapped to the nearest segment of the whole polyline.
            GetPoint(Point2D.Empty, out p, out p);
            Point2D p1 = new Point2D(p.X + offset.X, p.Y + offset.Y);

            int bestIndex = -1;
            double bestDistance = double.MaxValue;
            Point2D bestProjection = Point2D.Empty;
            // The squared distance is enough for comparing distances, so no square root is taken.
            for (int i = 0; i < points.Count - 1; i++)
            {
                Point2D p2 = Project(p1, points[i], points[i + 1]);
                double d = (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    bestProjection = p2;
                    bestIndex = i;
                }
            }

            if (bestIndex == -1)
            {
                return;
            }

            int startEdge = _startVertex;
            if (startEdge < 0 || startEdge >= points.Count)
            {
                startEdge = points.Count - 1;
            }
            int endEdge = _endVertex;
            if (endEdge < 0 || endEdge >= points.Count)
            {
                endEdge = points.Count - 1;
            }
            // The sub-range is normalised the same way as in GetPoint, and the position is
            // mirrored back for reversed ranges.
            bool mirrored = false;
            if (startEdge > endEdge)
            {
                mirrored = true;
                int tmp = startEdge;
                startEdge = endEdge;
                endEdge = tmp;
            }

            float totalLength = 0;
            float projectionLength = 0;
            for (int i = startEdge; i < endEdge; i++)
            {
                float l = GeometryUtil.GetDistance(points[i], points[i + 1]);
                totalLength += l;
                // Full segments before the nearest one are added, plus the partial run up to the
                // projection; segments past it add only to the total.
                if (i < bestIndex)
                {
                    projectionLength += l;
                }
                else if (i == bestIndex)
                {
                    projectionLength += GeometryUtil.GetDistance(points[i], bestProjection);
                }
            }
            // The result is capped at 1 because the projection may lie past the sub-range end; the
            // Position setter then raises the change events.
            float newPosition = Math.Min(1, projectionLength / totalLength);
            Position = mirrored ? 1 - newPosition : newPosition;
        }

        #endregion

        // Returns the projection of the point P on the segment P1 P2
        static Point2D Project(Point2D p, Point2D p1, Point2D p2)
        {
            float dx = p2.X - p1.X;
            float dy = p2.Y - p1.Y;
            // p3 is p offset along the perpendicular (-dy, dx), so the line p-p3 meets the
            // segment's line at the foot of the perpendicular.
            Point2D p3 = new Point2D(p.X-dy, p.Y+dx);
            p3 = GeometryUtil.GetLineIntersection(p, p3, p1, p2);
            // Clamping each coordinate to the segment's bounding box keeps the result within the
            // segment's extent.
            p3.X = Math.Max(p3.X, Math.Min(p1.X, p2.X));
            p3.X = Math.Min(p3.X, Math.Max(p1.X, p2.X));
            p3.Y = Math.Max(p3.Y, Math.Min(p1.Y, p2.Y));
            p3.Y = Math.Min(p3.Y, Math.Max(p1.Y, p2.Y));
            return p3;
        }
    }
}
