/*
 * Gives the MakeAcyclic graph typed node walks. It reuses the base cursor and casts each returned
 * node to HMANode, so the chain must hold only HMANode objects.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic {
	using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

    internal sealed class HMAGraphNodeIterator : HTBaseNodeIterator, HMANodeIterator {
        internal HMAGraphNodeIterator(HMAGraph graph, bool backwards) 
            : base (graph, backwards) {
        }

        public HMANode Next() {
            return (HMANode)NextBaseNode();
        }

        public HMANode Prev() {
            return (HMANode)PrevBaseNode();
        }
    }
}
