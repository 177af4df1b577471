namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

  /// <summary>
  /// An edge iterator for the <see cref="HRPGraph"/> specialized for edge
  /// reversals through the introduced method <see cref="Prev()"/>. This
  /// iterator works on <see cref="HRPEdge"/> instances.
  /// </summary>
  internal sealed class HRPGraphEdgeIterator :
    HTBaseEdgeIterator, HMAEdgeIterator {
    internal HRPGraphEdgeIterator(HRPGraph graph, bool backwards) :
      base(graph, backwards) {
    }

    public HMAEdge Next() {
      // An edge that is not an HMAEdge makes this cast throw InvalidCastException.
      return (HMAEdge)NextBaseEdge();
    }

    public HMAEdge Prev() {
      // An edge that is not an HMAEdge makes this cast throw InvalidCastException.
      return (HMAEdge)PrevBaseEdge();
    }
  }
}
