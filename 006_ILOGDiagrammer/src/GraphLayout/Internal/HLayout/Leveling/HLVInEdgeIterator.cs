/*
 * Gives a leveling node's incoming edges as HLVEdge values; HLVNode uses it to walk predecessors
 * when pushing maximum level numbers backward.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	internal sealed class HLVInEdgeIterator:HTBaseInEdgeIterator, HLVEdgeIterator {
		/*
		 * constructors
		 */

		internal HLVInEdgeIterator( HLVNode node):base( node) {}

		/*
		 * methods
		 */

		public HLVEdge Next() { return( (HLVEdge)NextBaseEdge()); }
		public HLVEdge Prev() { return( (HLVEdge)PrevBaseEdge()); }
	}
}
