/*
 * Walks an HTBaseGraph's nodes as a linked chain: forward from its first node, backward from its
 * last node, or in either direction from any node passed in. The field holds the node that the
 * next call returns.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase {
    internal class HTBaseNodeIterator {
        internal HTBaseNode _node;
        
        internal HTBaseNodeIterator(HTBaseGraph graph, bool backward) {
            if (backward) {
                _node = graph._lastNode;
            }
            else {
                _node = graph._firstNode;
            }
        }

        internal HTBaseNodeIterator(HTBaseNode startNode) {
            Init(startNode);
        }

        public void Init(HTBaseNode node) {
            _node = node;
        }

        public bool HasNext() {
            return (_node != null);
        }

        /// <summary>
        /// This is the same test as HasNext. One cursor serves both directions, so a true result
        /// means a node remains in whichever direction the iterator is being stepped.
        /// </summary>
        public bool HasPrev() {
            return (_node != null);
        }

        public HTBaseNode NextBaseNode() {
            HTBaseNode result = _node;
            _node = ((HTBaseNode)_node._next);
            return result;
        }

        public HTBaseNode PrevBaseNode() {
            HTBaseNode result = _node;
            _node = ((HTBaseNode)_node._prev);
            return result;
        }
    }
}
