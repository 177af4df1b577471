/*
 * Hook to correct a subgraph, given its layout and bounding rectangle.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using ILOG.Diagrammer;

    public interface ISubgraphCorrection
    {
        void Correct(object subgraph, GraphLayout layout, Rectangle2D boundingBox);
    }
}
