using System;

using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {
    /// <summary>
    /// Implementation of HLayout phase 4, rel-pos solving phase (single-phase algorithm).
    /// </summary>
    internal sealed class HRPSolving : GraphBase.Algorithm {
        /// <summary>
        /// Set by CollectStartNodes to a node without a parent. StorePositionNumbers starts
        /// numbering from it.
        /// </summary>
        internal HRPNode _rootOfNesting;

        /// <summary>
        /// The priority queue used for creating the ordering chain.
        /// </summary>
        internal PriorityQueue _queue;

        internal HRPSolving(HRPGraph graph, GraphLayout layout, PercCompleteController percController) {
            // _queue is created after the base Init. The one-argument Init uses _queue, so it
            // needs a fully constructed instance.
            Init(graph, layout, percController);
            _queue = new HRPSolvePriorityQueue();
        }

        public void Init(HRPGraph graph) {
            _graph = graph;
            _rootOfNesting = null;
            HRPNodeIterator nodeIter = GetGraph().GetNodes(false);
            while (nodeIter.HasNext()) {
                nodeIter.Next().Init();
            }
            // The queue is sized to the node count before any node is added.
            _queue.Init(GetGraph().GetNumberOfNodes());
        }

        public override void Run() {
            // Order matters. Building the chain removes edges and nodes, so both are restored
            // before position numbers are written over the nesting tree.
            CollectStartNodes();
            CreateOrderingChain();
            GetGraph().RestoreTemporaryRemovedNodes();
            GetGraph().RestoreTemporaryRemovedEdges(false);
            StorePositionNumbers(_rootOfNesting, 0);
            AddPercPoints(1);
            LayoutStepPerformed();
        }

        private HRPGraph GetGraph() {
            return (HRPGraph) _graph;
        }

        /// <summary>
        /// Collects all nodes with indegree 0 for initialization of the priority queue.
        /// Also identifies the root of the (topmost) nesting.
        /// </summary>
        private void CollectStartNodes() {
            HRPGraph graph = GetGraph();
            HRPNodeIterator iter = graph.GetNodes(false);
            while (iter.HasNext()) {
                HRPNode node = iter.Next();
                // Nodes with incoming edges enter the queue later, once CreateOrderingChain has
                // removed all of those edges.
                if (node.GetIndegree() == 0) {
                    _queue.Add(node);
                }

                if (node.GetParent() == null) {
                    _rootOfNesting = node;
                    // cannot break, since the iterator must also consider temporarily
                    // removed nodes
                }
            }

            AddPercPoints(1);
            LayoutStepPerformed();
        }

        /// <summary>
        /// The main loop of the rel-pos solving algorithm.
        /// Creates the order in which the children of a node ordered by movable positioning constraints
        /// are arranged by using a priority queue.
        /// </summary>
        private void CreateOrderingChain() {
            HRPGraph graph = GetGraph();
            while (!_queue.IsEmpty()) {
                // The node with the lowest barycenter comes first, as defined by
                // HRPSolvePriorityQueue.
                var currentNode = (HRPNode) _queue.PopMin();
                HMAEdge edge;
                HRPNode target;

                HRPNode parent = currentNode.GetParent();
                // The parentless root is not appended to any order, but it still releases its
                // out-edges.
                if (parent != null) {
                    if (currentNode.IsNeighbored()) {
                        CreateOrderingForNeighborChain(currentNode);
                    } else {
                        parent.AppendToOrder(currentNode);
                    }
                }

                HMAEdgeIterator edgeIter = currentNode.GetOutEdges();
                while (edgeIter.HasNext()) {
                    edge = edgeIter.Next();
                    target = (HRPNode) edge.GetHMATarget();

                    // Removing the edge lowers the target's indegree, and a target that reaches
                    // zero becomes ready. A self-loop is not queued again.
                    graph.RemoveEdge(edge);
                    if (target != currentNode && target.GetIndegree() == 0) {
                        _queue.Add(target);
                    }
                }

                // Run undoes this removal through the Restore calls.
                graph.RemoveNode(currentNode);
            }

            AddPercPoints(1);
            LayoutStepPerformed();
        }

        private void CreateOrderingForNeighborChain(HRPNode node) {
            HRPNode parent = node.GetParent();

            // initialization is done for whole neighbor chain, so we are already finished
            // after the first call for each neighbor chain
            if (parent.GetFirstChildInOrder() != null) {
                return;
            }

            // compare barycenter numbers of both orders/ decide which order to take
            // in case of a draw rely on the barycenter-order
            HRPNode leftmost = node.GetLeftmostOrExtremeNeighbor();
            HRPNodeIterator iter;
            if (leftmost.HasOrderedNeighbors()) {
                iter = leftmost.GetNeighborChain();
                while (iter.HasNext()) {
                    parent.AppendToOrder(iter.Next());
                }
            } else {
                var barys = new float[parent.GetNumberOfChildren()];
                int pos = 0;
                iter = leftmost.GetNeighborChain();
                while (iter.HasNext()) {
                    barys[pos++] = iter.Next().GetBaryCenter();
                }

                // Example: barycenters 3, 1, 2 give 2 inversions (3 > 1, 3 > 2) and 1
                // non-inversion (1 < 2), so the chain is taken from the other end. Equal values
                // count in neither; a tie also takes the other end.
                int noi = NumberOfInversions(barys);
                int nni = NumberOfNonInversions(barys);
                if (noi < nni) {
                    // compare to the other order
                    iter = leftmost.GetNeighborChain();
                    while (iter.HasNext()) {
                        parent.AppendToOrder(iter.Next());
                    }
                } else {
                    // Walks the chain starting from leftmost's extreme neighbor on the opposite
                    // side.
                    iter = leftmost.GetExtremeNeighbor(leftmost.GetOppositeNeighborIndex(null)).GetNeighborChain();
                    while (iter.HasNext()) {
                        parent.AppendToOrder(iter.Next());
                    }
                }
            }
        }

        private int NumberOfInversions(float[] array) {
            int count = 0;
            for (int i = 0; i < array.Length; i++) {
                for (int j = i + 1; j < array.Length; j++) {
                    if (array[i] > array[j]) {
                        count++;
                    }
                }
            }
            return count;
        }

        private int NumberOfNonInversions(float[] array) {
            int count = 0;
            for (int i = 0; i < array.Length; i++) {
                for (int j = i + 1; j < array.Length; j++) {
                    if (array[i] < array[j]) {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Writes the element in the node order in an ascending order into the node's field positionNumber.
        /// </summary>
        /// <param name="node">The current node.</param>
        /// <param name="number">The starting position number of the node.</param>
        private void StorePositionNumbers(HRPNode node, int number) {
            // Each node takes the current number, its children are numbered from the same start,
            // and then the number advances by the node's represented count. Example: siblings
            // representing 2 and 3 nodes, starting at 0, get 0 and 2.
            while (node != null) {
                node.SetPositionNumber(number);

                StorePositionNumbers(node.GetFirstChildInOrder(), number);
                number += node.GetNumberOfRepresentedNodes();

                node = node.GetSiblingInOrder();
            }
        }
    }

    internal class HRPSolvePriorityQueue : PriorityQueue {
        public override float GetValue(Object obj) {
            var node = (HRPNode) obj;
            return node.GetBaryCenter();
        }
    }

}
