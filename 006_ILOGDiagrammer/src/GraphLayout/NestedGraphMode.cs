/*
 * Treatment of a nested graph: Node (0, the default), Transparent or Subgraph.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum NestedGraphMode
    {
        Node,
        Transparent,
        Subgraph
    }
}
