/*
 * Extends node boxes with a tangential offset for each node side.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface ILinkConnectionBoxProvider : INodeBoxProvider
    {
        float GetTangentialOffset(IGraphModel graphModel, object node, NodeSide nodeSide);
    }
}
