/*
 * Gives a leveling node's outgoing edges as HLVEdge values; HLVNode uses it to push minimum level
 * numbers forward to target nodes.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	internal sealed class HLVOutEdgeIterator:HTBaseOutEdgeIterator, HLVEdgeIterator {
		/*
		 * constructors
		 */
		
		internal HLVOutEdgeIterator( HLVNode node):base( node) {}

		/*
		 * methods
		 */

		public HLVEdge Next() { return( (HLVEdge)NextBaseEdge()); }
		public HLVEdge Prev() { return( (HLVEdge)PrevBaseEdge()); }
	}
}
