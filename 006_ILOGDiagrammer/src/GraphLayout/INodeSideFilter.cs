/*
 * Accepts or rejects a node side for one end of a link.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface INodeSideFilter
    {
        bool Accept(IGraphModel graphModel, object link, bool origin, object node, NodeSide side);
    }
}
