/*
 * Supplies the rectangle used as a node's box in a graph model.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface INodeBoxProvider
    {
        Rectangle2D GetBox(IGraphModel graphModel, object node);
    }
}
