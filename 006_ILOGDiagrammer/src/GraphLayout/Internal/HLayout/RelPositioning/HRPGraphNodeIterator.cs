namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

  /// <summary>
  /// A node iterator for the <see cref="HRPGraph"/> specialized to access the
  /// only edges of interests. This iterator extends the node iterator through
  /// the introduced method <see cref="Prev()"/>. This iterator works on
  /// <see cref="HRPNode"/> instances.
  /// </summary>
  internal sealed class HRPGraphNodeIterator :
    HTBaseNodeIterator, HRPNodeIterator {

    internal HRPGraphNodeIterator(HRPGraph graph, bool backwards) :
      base(graph, backwards) {
    }

    public HRPNode Next() {
      // A node that is not an HRPNode makes this cast throw InvalidCastException.
      return (HRPNode)NextBaseNode();
    }

    public HRPNode Prev() {
      // A node that is not an HRPNode makes this cast throw InvalidCastException.
      return (HRPNode)PrevBaseNode();
    }
  }
}
