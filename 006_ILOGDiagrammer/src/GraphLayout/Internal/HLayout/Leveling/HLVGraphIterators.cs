/*
 * Typed iterators over an HLVGraph's edges and nodes; each forwards to the base iterator, passing
 * on the backwards flag, and casts its result to the leveling type.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	internal sealed class HLVGraphEdgeIterator : GraphBase.HTBaseEdgeIterator, HLVEdgeIterator {

		internal HLVGraphEdgeIterator (HLVGraph graph, bool backwards) : base (graph, backwards) {
		}

		public HLVEdge Next() {
			// The cast lets null through but throws on any object that is not an HLVEdge.
			return (HLVEdge) NextBaseEdge ();
		}

		public HLVEdge Prev () {
			return (HLVEdge) PrevBaseEdge ();
		}
	}

	internal sealed class HLVGraphNodeIterator : GraphBase.HTBaseNodeIterator, HLVNodeIterator {

		internal HLVGraphNodeIterator (HLVGraph graph, bool backwards) : base (graph, backwards) {
		}

		public HLVNode Next() {
			return (HLVNode) NextBaseNode ();
		}

		public HLVNode Prev() {
			return (HLVNode) PrevBaseNode ();
		}
	}
}
