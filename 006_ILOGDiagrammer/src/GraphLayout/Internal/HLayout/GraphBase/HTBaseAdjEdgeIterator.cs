namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase {
	/// <summary>
	/// Walks all incoming edges first, then all outgoing edges; it moves forward only.
	/// </summary>
	internal class HTBaseAdjEdgeIterator {
		// next edge to iterate, can be null
		internal HTBaseEdge _inedge;

		// next edge to iterate, can be null
		internal HTBaseEdge _outedge;

		/*
		 * constructors
		 */

		/// <summary>
		/// Constructs the HTBaseAdjEdgeIterator for the specified node.
		/// </summary>
		internal HTBaseAdjEdgeIterator( HTBaseNode node) {
			_inedge = node._firstInEdge;
			_outedge = node._firstOutEdge;
		}
		
		/*
		 * methods
		 */

		/// <summary>
		/// Checks, if some more edges are to be iterated.
		/// </summary>
		public bool HasNext() {
			return _inedge != null || _outedge != null;
		}

		public HTBaseEdge NextBaseEdge() {
			// Calling this after HasNext returns false dereferences a null outgoing edge.
			HTBaseEdge edge;
			if( _inedge != null) {
				edge = _inedge;
				_inedge = _inedge._nextInEdge;
			} else {
				edge = _outedge;
				_outedge = _outedge._nextOutEdge;
			}
			return edge;
		}

		/// <summary>
		/// Reverse iteration is not supported: Init does nothing and PrevBaseEdge always returns
		/// null.
		/// </summary>
		public void Init( HTBaseEdge edge) {}
		public bool HasPrev() { return false; }
		public HTBaseEdge PrevBaseEdge() { return null; }
	}
}
