using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Graphic {
    /// <summary>
    /// Represents a polygon shape.
    /// </summary>
    [LocalizedDescription("PolygonDescription")]
    [AnchorAttribute(typeof(PolygonAnchor))]
    public class Polygon : PolyPoints {
        private FillMode _fillMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="Polygon"/> class.
        /// </summary>
        public Polygon()
            : this(new Point2D[] { }) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Polygon"/> class with specific points.
        /// </summary>
        /// <param name="points">The list of polygon points.</param>
        public Polygon(IEnumerable<Point2D> points)
            : base(points) {
        }

        /// <summary>
        /// Gets a value indicating whether the polygon is closed or not.
        /// Always returns <c>true</c>.
        /// </summary>
        [Browsable(false)] // always closed
        public override bool IsClosed {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the fill mode. 
        /// The default value is <see cref="F:System.Drawing.Drawing2D.FillMode.Alternate"/>.
        /// </summary>
        /// <value>
        /// One of the values of the <see cref="T:System.Drawing.Drawing2D.FillMode"/> enumeration.
        /// </value>
        /// <remarks>
        /// Gets or sets the <see cref="T:System.Drawing.Drawing2D.FillMode"/>, which
        /// determines how the outline is filled. The default value is
        ///  <see cref="F:System.Drawing.Drawing2D.FillMode.Alternate"/>.
        /// </remarks>
        /// <seealso cref="FillModeChanged"/>
        [Localizable(true)]
        [StyleProperty(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("Polygon_FillModeDescription")]
        [DefaultValue(FillMode.Alternate)]
        public FillMode FillMode {
            get {
                return _fillMode;
            }
            set {
                // Assigning the current value raises no events.
                if (value != _fillMode) {
                    FillMode oldvalue = _fillMode;
                    // Reported as a geometry change because fill mode changes which areas the path
                    // covers.
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.Geometry, "FillMode");
                    // Order matters: listeners see the changing event before the field changes,
                    // and the changed event only after the path cache is invalidated.
                    OnGraphicChanging(args);
                    _fillMode = value;
                    OnFillModeChanged(value, oldvalue);
                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Called when the fill mode has changed.
        /// </summary>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        /// <seealso cref="FillMode"/>
        protected virtual void OnFillModeChanged(FillMode newvalue, FillMode oldvalue) {
            // The cached path holds the old fill mode, so it must be rebuilt.
            InvalidatePathAndCache();
            FireEvent(EventFillModeChanged, EventArgs.Empty);
        }

        private static readonly object EventFillModeChanged = new object();

        #region FillModeChanged

        /// <summary>
        /// Occurs after the <see cref="FillMode"/> property has changed.
        /// </summary>
        /// <seealso cref="FillMode"/>
        [LocalizedDescription("Polygon_FillModeChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler FillModeChanged {
            add { Events.AddHandler(EventFillModeChanged, value); }
            remove { Events.RemoveHandler(EventFillModeChanged, value); }
        }

        #endregion

        /// <summary>
        /// Creates the drawing path of this object.
        /// </summary>
        /// <param name="path">The graphics path to fill.</param>
        /// <remarks>
        /// Sets the fill mode of the path and draws the polygon using the
        /// points.
        /// </remarks>
        protected override void UpdateGraphicsPath(GraphicsPath path) {
            Shape.AddPolygonShape(path, Points);
            // Set after the points are added; the path keeps this mode for filling and hit
            // testing.
            path.FillMode = _fillMode;
        }

        /// <summary>
        /// Returns a collection of anchors that are used when
        /// the shape is created via the interactors in a <see cref="Diagram"/>.
        /// </summary>
        /// <returns>Returns an anchor collection.</returns>
        /// <remarks>
        /// Returns a <see cref="ShapeAnchor"/>, as well
        /// as <see cref="PolygonAnchor"/>s at the first vertices, up to a maximum of 100
        /// vertices, on a by n'th basis, and one at the center of each polygon side if the
        /// polygon has less than 100 vertices.
        /// </remarks>
        public override ICollection<Anchor> GetDefaultAnchors() {
            // Returns a shape anchor plus vertex anchors, and edge-midpoint anchors for small
            // polygons.
            ICollection<Anchor> anchors = new List<Anchor>();
            anchors.Add(new ShapeAnchor());
            int nPoints = Points.Count;
            int nMaxAnchors = 100;
            for (int i = 0; i < nPoints; i++) {
                // Up to 200 points every vertex gets an anchor; above that, only every (nPoints /
                // 200)-th vertex does. Example: 450 points gives a step of 2, so 225 vertex
                // anchors, because integer division rounds the step down and the total can exceed
                // 200.
                if (nPoints <= nMaxAnchors * 2 || (i % (nPoints / (nMaxAnchors * 2))) == 0) {
                    PolygonAnchor anchor = new PolygonAnchor();
                    anchor.StartVertex = i;
                    anchors.Add(anchor);
                    // Midpoint anchors only for at most 100 points, to keep the list short; each
                    // one spans the single edge starting at vertex i.
                    if (nPoints <= nMaxAnchors) {
                        anchor = new PolygonAnchor();
                        anchor.StartVertex = i;
                        anchor.EdgeCount = 1;
                        anchor.Position = 0.5f;
                        anchors.Add(anchor);
                    }
                }
            }
            return anchors;
        }

        /// <summary>
        /// Mouse hit detection implementation.
        /// </summary>
        /// <param name="point">Mouse point.</param>
        /// <param name="context">Context.</param>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context) {
            // With no path yet there is nothing to hit.
            if (Path == null)
                return null;
            // The fill is tested first, so a point inside the polygon hits even when it is away
            // from the outline.
            if (Fill != null && Fill.HitTestPolygon(point, Path, context)) {
                return this;
            }
            if (Stroke != null && Stroke.HitTestPolygon(point, Path, context)) {
                return this;
            }
            return null;
        }
    }

    #region PolygonAnchor class

    /// <summary>
    /// An anchor for a <see cref="Polygon"/> or other <see cref="PolyPoints">polygon</see>
    /// shape.
    /// </summary>
    /// <remarks>
    /// A polygon anchor is positioned along either the entire polygon or a
    /// user-specified set of contiguous edges of a polygon. The position is the
    /// distance from the start edge to the end edge as a percentage of the edges
    /// total length. For example, a polygon has edges of 50, 100, and 200
    /// respectively, a position value of 0.5 would yield the point along the
    /// second edge (half way between 0 and 1). A position value of 0 corresponds
    /// to the start vertex of the start edge; a position of 1 corresponds to the
    /// end vertex of the end edge. You will rarely have to create a polygon anchor
    /// yourself. This is only used in the constructors of the predefined polygon
    /// shapes. For example, classes derived from <see cref="ILOG.Diagrammer.PolygonNode"/>
    /// implement the <tt>GetDefaultAnchors</tt> method, which is used by the
    /// interactors to make anchor choices when the user draws links between nodes.
    /// The <tt>GetDefaultAnchors</tt> method returns a collection of anchors to use
    /// when in draw anchor mode. The collection of anchors online node contains
    /// <see cref="ShapeAnchor"/>(s), in addition to a per-vertex arrangement using
    /// <see cref="PolygonAnchor"/>(s) and a per-edge arrangement using
    /// <see cref="PolygonAnchor"/>(s).
    /// </remarks>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class PolygonAnchor : Anchor {
        private float _position;
        private int _startVertex;
        private int _edgeCount;
        private bool _sweepOrder;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonAnchor"/> class.
        /// </summary>
        public PolygonAnchor()
            : this(0) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonAnchor"/> class.
        /// </summary>
        /// <param name="position">The initial position (on a scale of 0 to 1).</param>
        public PolygonAnchor(float position) {
            _position = position;
            // -1 means the anchor spans all edges.
            _edgeCount = -1;
        }

        /// <summary>
        /// Gets or sets the relative position around the polygon.
        /// </summary>
        /// <value>
        /// The relative position around the polygon where
        /// 0=start at vertex, 1=end at vertex.
        /// </value>
        /// <remarks>
        /// The position is a percentage from the edge start to the edge end.
        /// The edge start and end are part of the anchor. They go around the polygon
        /// counterclockwise starting at the polygon's 0 vertex border around it. For
        /// example, a polygon has edges of 50, 100, and 200 respectively: a position value
        /// of 0.5 would yield the point along the second edge (half way between 0 and 1).
        /// Specifically, a position value of 0 corresponds to the start vertex of the start
        /// edge; a position of 1 corresponds to the end vertex of the end edge. The default
        /// value is 0. <seealso cref="StartVertex"/><seealso cref="EdgeCount"/>.
        /// </value>
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
        [LocalizedDescription("PolygonAnchor_PositionDescription")]
        [DefaultValue(0f)]
        public float Position {
            get {
                return _position;
            }
            set {
                // Out-of-range values throw before any change events are raised.
                if (value < 0f || value > 1f)
                    throw new ArgumentException("Polyline position must be between 0 and 1");
                OnAnchorChanging();
                _position = value;
                OnAnchorChanged();
            }
        }

        /// <summary>
        /// Gets or sets the 0 based vertex index for the anchor.
        /// Obsoleted.
        /// </summary>
        [Browsable(false)] // hidden property 
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Obsolete("Use the StartVertex property instead.")]
        public int StartEdge {
            get {
                return StartVertex;
            }
            set {
                StartVertex = value;
            }
        }

        /// <summary>
        /// Gets or sets the 0 based vertex index for the edges over which the anchor is spread.
        /// </summary>
        /// <value>
        /// The 0 based vertex index for the edges over which the anchor is spread.
        /// </value>
        /// <remarks>
        /// The edge starts at the specified vertex. The edges are traversed counterclockwise
        /// around the polygon. Specifically, when that vertex is the polygon's first point,
        /// the most counterclockwise edge is the suite composed by the initial and the last
        /// points. The default value is 0. <seealso cref="EdgeCount"/>,
        /// <seealso cref="Position"/>.
        /// </remarks>
        [DefaultValue(0)]
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("PolygonAnchor_StartEdgeDescription")]
        public int StartVertex {
            get {
                return _startVertex;
            }
            set {
                // Any negative value is stored as -1; GetPoint then treats it as the last vertex.
                if (value < 0)
                    value = -1;
                // Setting the same value raises no events.
                if (_startVertex != value) {
                    OnAnchorChanging();
                    _startVertex = value;
                    OnAnchorChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of edges spanned by the anchor, starting from
        /// the polygon vertex identified by the <see cref="StartVertex"/> property.
        /// </summary>
        /// <value>
        /// The number of edges over which the anchor is placed.
        /// </value>
        /// <remarks>
        /// The value should be smaller than or equal to the number of edges in the polygon.
        /// If it's -1, the anchor is spanned across all the edges of the polygon.
        /// If it's 0, or <see cref="P:ILOG.Diagrammer.Graphic.PolygonAnchor.StartVertex"/> is 0, then the anchor is attached to the polygon
        /// vertex identified by the <see cref="StartVertex"/> property. The default
        /// value is -1. <seealso cref="Position"/>.
        /// </remarks>
        [DefaultValue(-1)]
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("PolygonAnchor_EdgeCountDescription")]
        public int EdgeCount {
            get {
                return _edgeCount;
            }
            set {
                // Any negative value becomes -1, meaning all edges.
                if (value < 0)
                    value = -1;
                if (_edgeCount != value) {
                    OnAnchorChanging();
                    _edgeCount = value;
                    OnAnchorChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating in which direction (rotation) the anchor is spanned.
        /// </summary>
        /// <value>
        /// A value indicating in which direction (rotation) the anchor is spanned.
        /// </value>
        /// <remarks>
        /// If the value is <c>true</c>, the anchor points are specified clockwise,
        /// thus clockwise around the shape. By default, the anchor is specified
        /// counter-clockwise. The anchor is 0 at
        /// the startVertex and 1 at the end of the edge equal to <see cref="P:ILOG.Diagrammer.Graphic.PolygonAnchor.StartVertex"/>
        /// plus <see cref="EdgeCount"/>.
        /// </remarks>
        [DefaultValue(false)]
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("PolygonAnchor_SweepOrderDescription")]
        public bool SweepOrder {
            get {
                return _sweepOrder;
            }
            set {
                if (_sweepOrder != value) {
                    OnAnchorChanging();
                    _sweepOrder = value;
                    OnAnchorChanged();
                }
            }
        }

        /// <summary>
        /// Get connection and origin points, based on a reference point.
        /// </summary>
        /// <param name="referencePoint">
        /// The reference point (however, this version of anchor doesn't use one).
        /// </param>
        /// <param name="connectionPoint">Output connection point.</param>
        /// <param name="originPoint">Output origin point.</param>
        public override void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint) {
            // Returns a point that depends only on the owner's vertices, ignoring the reference
            // point; the origin point equals the connection point.
            Collection<Point2D> points = null;
            if (Owner is IPolyPointsShape) {
                points = ((IPolyPointsShape)Owner).Points;
            }
            // No vertices gives Point2D.Empty, and a single vertex is used as it is.
            if (points.Count == 0) {
                connectionPoint = Point2D.Empty;
            } else if (points.Count == 1) {
                connectionPoint = points[0];
            } else {
                int startVertex = _startVertex;
                // An out-of-range start vertex falls back to the last vertex.
                if (startVertex < 0 || startVertex >= points.Count)
                    startVertex = points.Count - 1;
                int edgeCount = _edgeCount;
                // An out-of-range edge count means all edges, one per vertex of the closed
                // polygon.
                if (edgeCount < 0 || edgeCount > points.Count)
                    edgeCount = points.Count;
                // Exact 0 and 1 are shortcuts that skip the length walk.
                if (edgeCount == 0 || Position == 0) {
                    connectionPoint = points[startVertex];
                } else if (Position == 1) {
                    // Counterclockwise goes edgeCount vertices forward. The sweep-order form works
                    // out to Count - edgeCount + startVertex, which is the same as stepping
                    // backward by edgeCount modulo Count.
                    int endEdge = (!_sweepOrder) ? startVertex + edgeCount
                                                 : points.Count - (edgeCount - startVertex);
                    connectionPoint = points[endEdge % points.Count];
                } else {
                    // compute the length of the contiguous edges
                    float[] lengths = new float[edgeCount];
                    float shapeLength = 0;
                    int vertexIndex = startVertex;
                    for (int i = 0; i < lengths.Length; i++) {
                        // Steps to the previous vertex in sweep order and wraps from 0 to the last
                        // one; otherwise steps to the next vertex.
                        int nextVertexIndex = (_sweepOrder) ? (vertexIndex == 0 ? points.Count - 1 : vertexIndex - 1)
                                                            : (vertexIndex + 1) % points.Count;
                        float distance = GeometryUtil.GetDistance(points[vertexIndex], points[nextVertexIndex]);
                        lengths[i] = distance;
                        shapeLength += distance;
                        vertexIndex = nextVertexIndex;
                    }

                    // compute the position along the shape
                    float position = shapeLength * Position;

                    // walk the shape to find the edge and point on the edge that
                    // maps to the given position
                    shapeLength = 0; // reset (will be tallied in loop)
                    vertexIndex = startVertex;
                    int j = 0;
                    for (; j < lengths.Length; j++) {
                        shapeLength += lengths[j];
                        // Strict less-than puts a point that lands exactly on a vertex onto the
                        // following edge.
                        if (position < shapeLength)
                            break;
                        vertexIndex = (_sweepOrder) ? (vertexIndex == 0 ? points.Count - 1 : vertexIndex - 1)
                                                    : (vertexIndex + 1) % points.Count;
                    }

                    // sanity check
                    if (j == lengths.Length) {
                        connectionPoint = points[vertexIndex];
                    } else {
                        // compute the position on the segment that maps to our desired 
                        // position on the entire polygon
                        float edgeLength = lengths[j];
                        // Distance left to the end of edge j, so the point is taken from the far
                        // vertex back toward vertexIndex. Example: 200 - 25 = 175 gives a ratio of
                        // 0.875 from the far end.
                        float edgePosition = shapeLength - position;
                        int vertexCapIndex = (_sweepOrder) ? (vertexIndex == 0 ? points.Count - 1 : vertexIndex - 1)
                                                           : (vertexIndex + 1) % points.Count;
                        connectionPoint = GeometryUtil.GetPointOnSegment(points[vertexCapIndex],
                            points[vertexIndex],
                            edgePosition / edgeLength);
                    }
                }
            }
            originPoint = connectionPoint;
        }

        /// <summary>
        /// Returns whether the anchor requires a reference point to determine
        /// the connection point.
        /// </summary>
        /// <returns><c>false</c>.</returns>
        public override bool NeedsReferencePoint() {
            return false;
        }

        /// <summary>
        /// Determines whether the anchor is valid for the specified object.
        /// </summary>
        /// <param name="obj">The object to validate for.</param>
        /// <returns>
        /// Returns <c>true</c> if the object is both a <see cref="PolyPointsShape"/>
        /// instance and is closed.
        /// </returns>
        public override bool ValidFor(GraphicObject obj) {
            IPolyPointsShape polyPointsShapeObj = obj as IPolyPointsShape;
            return ((polyPointsShapeObj != null) && polyPointsShapeObj.IsClosed);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string.</returns>
        public override string ToString() {
            return string.Format(Resources.Anchor_PolyPointsAnchorFormat, _position);
        }

        /// <summary>
        /// Tests whether this anchor and another are the same anchor.
        /// </summary>
        /// <param name="obj">The other anchor.</param>
        /// <returns><c>true</c> if the anchors are the same, or <c>false</c> otherwise.</returns>
        public override bool IsSame(Anchor obj) {
            if (base.IsSame(obj)) {
                PolygonAnchor anchor = obj as PolygonAnchor;
                return anchor != null
                    && anchor._position == _position
                    && anchor._startVertex == _startVertex
                    && anchor._edgeCount == _edgeCount
                    && anchor._sweepOrder == _sweepOrder;
            }
            return false;
        }
    }

    #endregion
}
