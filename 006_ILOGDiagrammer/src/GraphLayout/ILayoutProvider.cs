/*
 * Maps a graph model to the GraphLayout to apply to it.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface ILayoutProvider
    {
        GraphLayout GetGraphLayout(IGraphModel graphModel);
    }
}
