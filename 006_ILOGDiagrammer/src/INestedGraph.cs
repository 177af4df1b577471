/*
 * Nested graph with a NestedGraphMode and a hook that corrects its subgraph for a GraphLayout.
 */
namespace ILOG.Diagrammer
{
    using ILOG.Diagrammer.GraphLayout;

    public interface INestedGraph
    {
        void CorrectSubgraph(ILOG.Diagrammer.GraphLayout.GraphLayout layout);

        NestedGraphMode NestedGraphMode { get; }
    }
}
