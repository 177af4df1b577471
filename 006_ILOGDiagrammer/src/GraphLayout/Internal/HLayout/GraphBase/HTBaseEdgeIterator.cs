/*
 * Walks an HTBaseGraph's edges as a linked chain: forward from its first edge, backward from its
 * last edge, or in either direction from any edge passed in. The field holds the edge that the
 * next call returns.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase {
    internal class HTBaseEdgeIterator {
        internal HTBaseEdge _edge;
        
        internal HTBaseEdgeIterator(HTBaseGraph graph, bool backward) {
            if (backward) {
                _edge = graph._lastEdge;
            }
            else {
                _edge = graph._firstEdge;
            }
        }

        internal HTBaseEdgeIterator(HTBaseEdge startEdge) {
            Init(startEdge);
        }

        public void Init(HTBaseEdge edge) {
            _edge = edge;
        }

        public bool HasNext() {
            return (_edge != null);
        }

        public bool HasPrev() {
            return (_edge != null);
        }

        /// <summary>
        /// Call only while HasNext is true, because reading _next through a null cursor throws
        /// NullReferenceException.
        /// </summary>
        public HTBaseEdge NextBaseEdge() {
            HTBaseEdge result = _edge;
            _edge = ((HTBaseEdge)_edge._next);
            return result;
        }

        public HTBaseEdge PrevBaseEdge() {
            HTBaseEdge result = _edge;
            _edge = ((HTBaseEdge)_edge._prev);
            return result;
        }
    }
}
