/*
 * Walks a node's outgoing edges through the base adjacency list iterator and casts each edge to
 * HMAEdge, so the node can hand out an HMAEdgeIterator.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

  internal sealed class HRPOutEdgeIterator : HTBaseOutEdgeIterator, HMAEdgeIterator
  {
    internal HRPOutEdgeIterator(HMANode node) : base(node)
    {
    }

    public HMAEdge Next()
    {
      return (HMAEdge)NextBaseEdge();
    }

    public HMAEdge Prev()
    {
      return (HMAEdge)PrevBaseEdge();
    }
  }
}
