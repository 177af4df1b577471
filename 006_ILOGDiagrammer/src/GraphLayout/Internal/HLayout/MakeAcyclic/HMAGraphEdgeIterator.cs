/*
 * Gives the MakeAcyclic graph typed edge walks. It reuses the base cursor and casts each returned
 * edge to HMAEdge, so the chain must hold only HMAEdge objects.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic {
	using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

    internal sealed class HMAGraphEdgeIterator : HTBaseEdgeIterator, HMAEdgeIterator {
        internal HMAGraphEdgeIterator(HMAGraph graph, bool backwards) 
            : base(graph, backwards) {
        }

        public HMAEdge Next() {
            return (HMAEdge)NextBaseEdge();
        }

        public HMAEdge Prev() {
            return (HMAEdge)PrevBaseEdge();
        }
    }
}
