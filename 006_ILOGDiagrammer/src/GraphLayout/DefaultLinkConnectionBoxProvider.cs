using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Default implementation of ILinkConnectionBoxProvider
    /// </summary>
    public class DefaultLinkConnectionBoxProvider :  ILinkConnectionBoxProvider, INodeBoxProvider
    {
        /// <summary>
        /// Can be null; both provider methods then fall back to plain values.
        /// </summary>
        private GraphLayout _layout;

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultLinkConnectionBoxProvider() :
            this(null)
        {}

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultLinkConnectionBoxProvider(GraphLayout layout)
        {
            _layout = layout;
        }

        /// <summary>
        /// The layout to be used 
        /// </summary>
        public GraphLayout GraphLayout
        {
            get { return _layout; }
            set { _layout = value; }
        }
        #region ILinkConnectionBoxProvider

        /// <summary>
        /// Get the asked tangential offset of the given node
        /// </summary>
        /// <param name="graphModel">The graphModel</param>
        /// <param name="node">The node</param>
        /// <param name="nodeSide">The side of the node</param>
        /// <returns>float: The offset</returns>
        public float GetTangentialOffset(IGraphModel graphModel,
                                         object node,
                                         NodeSide nodeSide)
        {
            // Offsets apply only to a GraphicContainerAdapter model with a layout set; any other
            // case gives 0.
            if (graphModel is GraphicContainerAdapter
                && _layout != null)
            {
                Margins m =_layout.GetTangentialOffset(node);
                switch(nodeSide)
                {
                    case NodeSide.Left:
                        return m.Left;
                    case NodeSide.Right:
                        return m.Right;
                    case NodeSide.Top:
                        return m.Top;
                    case NodeSide.Bottom:
                        return m.Bottom;
                    // A side other than the four named ones gets no offset.
                    default:
                        return 0;
                }
            }

            return 0;
        }
		#endregion ILinkConnectionBoxProvider

		#region INodeBoxProvider Members

        /// <summary>
        /// Get the substitute bounding box of a node
        /// </summary>
        /// <param name="graphModel">the graphModel</param>
        /// <param name="node">the node</param>
        /// <returns></returns>
        public Rectangle2D GetBox(IGraphModel graphModel,
                                  object node)
        {
            // A null graphModel throws here, before the adapter check is reached.
            Rectangle2D bb = graphModel.BoundingBox(node);

            if(graphModel is GraphicContainerAdapter
                && _layout != null)
            {
                Margins m = _layout.GetRadialOffset(node);
                // An empty margin leaves the model's bounding box unchanged.
                if(m != Margins.Empty)
                {
                    // The box is grown by the node's radial offset: a 10x10 box with 2 on each
                    // side becomes 14x14.
                    bb = m.Inflate(bb);
                }
            }
            return bb;
        }

		#endregion
    }
}
