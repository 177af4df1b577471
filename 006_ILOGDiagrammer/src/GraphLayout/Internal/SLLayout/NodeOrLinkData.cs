using ILOG.Diagrammer.GraphLayout;

using SLLayout = ILOG.Diagrammer.GraphLayout.Internal.SLLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{ 
    /// <summary>
    /// Common record for nodes and links in the layout; the bounding box starts as a zero rectangle
    /// at the origin until it is filled in.
    /// </summary>
    internal abstract class NodeOrLinkData
    {
        /// <summary>
        /// Node or link object associated to this data record.
        /// </summary>
        protected internal object nodeOrLink;

        /// <summary>
        /// Bounding box of nodes or bounding box of links.
        /// </summary>
        protected internal InternalRect boundingBox = new InternalRect(0, 0, 0, 0);

        /// <summary>
        /// Create a NodeOrLinkData for the given object.
        /// </summary>
        internal NodeOrLinkData(object nodeOrLink)
        {
            this.nodeOrLink = nodeOrLink;
        }

        /// <summary>
        /// Whether this is a valid intersecting object for a given link.
        /// </summary>
        internal abstract bool IsIntersectingObjectValid(SLLayout.LinkData linkData);

        /// <summary>
        /// Whether this is a node.
        /// </summary>
        internal abstract bool IsNode();

        /// <summary>
        /// Whether this is a link.
        /// </summary>
        internal abstract bool IsLink();
    }
}
