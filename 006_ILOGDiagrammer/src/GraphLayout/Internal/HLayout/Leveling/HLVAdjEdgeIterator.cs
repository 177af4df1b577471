/*
 * Gives a leveling node's incoming edges, then its outgoing edges, as HLVEdge values by casting
 * each edge the shared base iterator returns.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	internal sealed class HLVAdjEdgeIterator:HTBaseAdjEdgeIterator, HLVEdgeIterator {
		/*
		 * constructors
		 */
		internal HLVAdjEdgeIterator( HLVNode node)
			: base( node) {}
		
		/*
		 * methods
		 */

		public HLVEdge Next() { return( (HLVEdge)NextBaseEdge()); }
		public HLVEdge Prev() { return( (HLVEdge)PrevBaseEdge()); }
	}
}
