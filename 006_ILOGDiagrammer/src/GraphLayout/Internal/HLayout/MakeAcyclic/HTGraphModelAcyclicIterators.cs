using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic {

/// <summary> MAOutEdgeIterators are for MAA graph.
/// </summary>
internal sealed class HMAOutEdgeIterator : HTBaseOutEdgeIterator, HMAEdgeIterator {
	/// <summary> construct an InEdgeIterator pointing to no edges
	/// 
	/// Special constructor for an iterator with no edges.  All it does is
	/// save the node for subclasses, and does not initialize any iterator.
	/// 
	/// @param node	The node we are associated with.
	/// </summary>
	internal HMAOutEdgeIterator(HMANode node):base(node) {
	}

	/// <summary> Get the next element, in iterated order.
	/// 
	/// @post Next element in the iterated order is returned.
	/// 
	/// @return next element in the iteration.
	/// @exception IndexOutOfBoundsException when no more elements in iteration
	///							order. 
	/// </summary>
	public HMAEdge Next() {
		// The cast relies on this iterator only ever walking edges of an HMANode's graph.
		return (HMAEdge) NextBaseEdge();
	}

	/// <summary> Get the previous element, in the iterated order.
	/// 
	/// @post Previous element in the iterated order is returned.
	/// 
	/// @return previous element in the iteration.
	/// @exception IndexOutOfBoundsException when no more elements in iteration
	///							order. 
	/// </summary>
	public HMAEdge Prev() {
		// Steps backwards through the same edge order that Next walks forwards.
		return (HMAEdge) PrevBaseEdge();
	}
}

/// <summary> MAInEdgeIterators are for MAA graph.
/// </summary>
internal sealed class HMAInEdgeIterator : HTBaseInEdgeIterator, HMAEdgeIterator {
    /// <summary> construct an InEdgeIterator pointing to no edges
    /// 
    /// Special constructor for an iterator with no edges.  All it does is
    /// save the node for subclasses, and does not initialize any iterator.
    /// 
    /// @param node	The node we are associated with.
    /// </summary>
    internal HMAInEdgeIterator(HMANode node):base(node) {
	}
    
    /// <summary> Get the next element, in iterated order.
    /// 
    /// @post Next element in the iterated order is returned.
    /// 
    /// @return next element in the iteration.
    /// @exception IndexOutOfBoundsException when no more elements in iteration
    ///							order. 
    /// </summary>
	public HMAEdge Next() {
        // The cast relies on this iterator only ever walking edges of an HMANode's graph.
        return (HMAEdge) NextBaseEdge();
	}

    /// <summary> Get the previous element, in the iterated order.
    /// 
    /// @post Previous element in the iterated order is returned.
    /// 
    /// @return previous element in the iteration.
    /// @exception IndexOutOfBoundsException when no more elements in iteration
    ///							order. 
    /// </summary>
	public HMAEdge Prev() {
		// Steps backwards through the same edge order that Next walks forwards.
		return (HMAEdge) PrevBaseEdge();
	}
}

/// <summary> MAAdjEdgeIterators are for MAA graph.
/// </summary>
internal sealed class HMAAdjEdgeIterator : HTBaseAdjEdgeIterator, HMAEdgeIterator {
	/// <summary> construct an InEdgeIterator pointing to no edges
	/// 
	/// Special constructor for an iterator with no edges.  All it does is
	/// save the node for subclasses, and does not initialize any iterator.
	/// 
	/// @param node	The node we are associated with.
	/// </summary>
	internal HMAAdjEdgeIterator(HMANode node):base(node) {
	}

	/// <summary> Get the next element, in iterated order.
	/// 
	/// @post Next element in the iterated order is returned.
	/// 
	/// @return next element in the iteration.
	/// @exception IndexOutOfBoundsException when no more elements in iteration
	///							order. 
	/// </summary>
	public HMAEdge Next() {
		// The cast relies on this iterator only ever walking edges of an HMANode's graph.
		return (HMAEdge) NextBaseEdge();
	}

	/// <summary> Get the previous element, in the iterated order.
	/// 
	/// @post Previous element in the iterated order is returned.
	/// 
	/// @return previous element in the iteration.
	/// @exception IndexOutOfBoundsException when no more elements in iteration
	///							order. 
	/// </summary>
	public HMAEdge Prev() {
		// Steps backwards through the same edge order that Next walks forwards.
		return (HMAEdge) PrevBaseEdge();
	}
}
}
