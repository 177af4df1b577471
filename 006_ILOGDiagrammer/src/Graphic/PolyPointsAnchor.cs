using System;
using System.ComponentModel;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Represents a ConnectionPoint anchor that depends on the position of a 
    /// point in the list of points of an IPolyEdge shape.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class PolyPointsAnchor : Anchor
    {

        private int _vertex;


        /// <summary>
        /// Creates a point anchor based on a specific 
        /// polygon vertex index, which can accept an 
        /// inverse shape index of -1.
        /// </summary>
        /// <param name="vertex">The zero-based index of 
        /// the polygon vertex. Any negative value is 
        /// treated as an inverse index to the last vertex.</param>
        public PolyPointsAnchor(int vertex)
        {
            // The constructor stores the value as given, so a negative index such as -3 is kept
            // here, while the Vertex setter would turn it into -1.
            _vertex = vertex;
        }

        /// <summary>
        /// Creates a point anchor based on the first vertex 
        /// of a polygon shape.
        /// </summary>
        public PolyPointsAnchor()
            : this(0)
        {

        }


        /// <summary>
        /// Gets or sets the zero-based index of the vertex 
        /// of the IPolyEdge object that defines the anchor 
        /// point. Negative index values define the anchor 
        /// point from the last vertex.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Obsolete("Use the Vertex property.")]
        public int Edge
        {
            get
            {
                return this.Vertex;
            }
            set
            {
                this.Vertex = value;
            }
        }

        /// <summary>
        /// Gets or sets the zero-based index of the vertex 
        /// of the IPolyEdge object that defines the anchor 
        /// point. Any negative value for the vertex index 
        /// is converted to -1 and is an inverse index to 
        /// the last vertex of the polygon shape to which this 
        /// anchor is attached.
        /// </summary>
        [LocalizedDescription("PolyPointsAnchor_EdgeDescription"), LocalizedCategory("Appearance"), DefaultValue(0)]
        public int Vertex
        {
            get
            {
                return _vertex;
            }
            set
            {
                // Every negative index collapses to -1, so setting -5 and then -1 counts as no
                // change and raises no events.
                if (value < 0)
                    value = -1;
                // Change events fire only when the stored index really differs, keeping the events
                // paired around the assignment.
                if (_vertex != value)
                {
                    OnAnchorChanging();
                    _vertex = value;
                    OnAnchorChanged();
                }
            }
        }


        /// <inheritdoc cref="Anchor.GetPoint(Point2D,out Point2D,out Point2D)"/>
        public override void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
        {
            // The cast assumes the owner is an IPolyPointsShape, which ValidFor checks.
            ILOG.Diagrammer.Util.Collection<Point2D> points = ((IPolyPointsShape)Owner).Points;
            // With no points the anchor yields Point2D.Empty instead of indexing into an empty
            // list.
            if (points.Count == 0)
                connectionPoint = Point2D.Empty;
            else if (points.Count == 1)
                connectionPoint = points[0];
            else
            {
                int index = _vertex;
                // An index that is negative or past the end falls back to the last point; with 4
                // points, index 7 or -1 both give points[3].
                if (index < 0 || index >= points.Count)
                    index = points.Count - 1;
                connectionPoint = points[index];
            }
            // A vertex anchor has no separate origin, so both outputs hold the same point.
            originPoint = connectionPoint;
        }


        /// <inheritdoc cref="Anchor.NeedsReferencePoint"/>
        public override bool NeedsReferencePoint()
        {
            // The point depends only on the vertex index, never on where the connection comes
            // from.
            return false;
        }

        /// <inheritdoc cref="Anchor.ValidFor"/>
        public override bool ValidFor(GraphicObject obj)
        {
            return obj is IPolyPointsShape;
        }


        /// <inheritdoc cref="Object.ToString"/>
        public override string ToString()
        {
            return string.Format(ILOG.Diagrammer.Properties.Resources.Anchor_PolylineAnchorPointFormat, _vertex);
        }

        /// <inheritdoc cref="Anchor.IsSame"/>
        public override bool IsSame(Anchor obj)
        {
            if (!base.IsSame(obj))
                return false;
            PolyPointsAnchor cast = obj as PolyPointsAnchor;
            // Two anchors are the same only if the base check passes and both target the same
            // stored vertex index.
            return cast != null && cast.Vertex == _vertex;
        }


        /// <summary>
        /// During shape moves, no AnchorMoving/AnchorMoved events 
        /// are sent for polyline anchors.
        /// </summary>
        protected override bool SupportsMove()
        {
            return false;
        }


    }
}
