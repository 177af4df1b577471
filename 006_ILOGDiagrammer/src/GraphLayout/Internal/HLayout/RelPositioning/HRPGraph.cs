using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {
	/// <summary>
	/// The graph upon which the Sugiyama approach algorithm operates.
	/// </summary>
	internal class HRPGraph : HMAGraph {

		/// <summary>
		/// Creates an empty graph.
		/// </summary>
		internal HRPGraph() : base() {}

		/// <summary>
		/// Adds an edge with the specified characteristics between the
		/// two specified nodes.  If the two specified nodes are taken
		/// to be neigbors.  If the two specified nodes have the same
		/// parent, the parent-relation is not changed.  Otherwise,
		/// both are lifted up to be descendants of their marked
		/// nearest common parent.
		/// @param priority the priority, which may range from -1
		/// to 1.  If 0 the edge has been removed and no longer in effect.
		/// @param unbreakable <code>true</code> if and only if
		/// this edge is unbreakable
		/// @param source source node of the edge
		/// @param target target node of the edge
		/// </summary>
		public virtual void AddEdge(float priority, bool unbreakable, HRPNode source, HRPNode target) {
			if (source == target)
				return ;
			if (source.GetParent() != target.GetParent()) {
				
				// Marking source lets target find the nearest ancestor it shares with source; the
				// mark is cleared right after, so later lookups start unmarked.
				source.Mark();
				HRPNode markedParent = target.GetMarkedAncestor();
				source.Unmark();
				// If one node is an ancestor of the other, no edge is added between them.
				if (source == markedParent)
					return ;
				if (target == markedParent)
					return ;
				// Both ends are lifted to the children of the common ancestor, so the edge joins
				// siblings.
				while (source.GetParent() != markedParent)
					source = source.GetParent();
				while (target.GetParent() != markedParent)
					target = target.GetParent();
			}
			
			// Nodes already chained as neighbours get no edge; an unordered chain is only given a
			// direction here.
			if (source.IsNeighbored() && source.IsThisOrChainedNeighbor(target)) {
				if (!source.HasOrderedNeighbors()) {
					HRPNode firstNgbr = source.GetLeftmostOrExtremeNeighbor();
					HRPNode ngbr = firstNgbr;
					HRPNode prevNgbr = null;
					// Walks the chain from its extreme end until reaching either source or target;
					// whichever is met first lies further left, and that decides the side on which
					// the end node gets its opposite neighbour.
					while (ngbr != source && ngbr != target) {
						int ngbr2side = ngbr.GetOppositeNeighborIndex(prevNgbr);
						prevNgbr = ngbr;
						ngbr = ngbr.GetNeighbor(ngbr2side);
					}
					if (ngbr == source)
						firstNgbr.SetRightNeighbor(firstNgbr.GetOppositeNeighbor(null));
					else
						firstNgbr.SetLeftNeighbor(firstNgbr.GetOppositeNeighbor(null));
					return ;
				}
			}
			else {
				HMAEdge edge = new HMAEdge(priority);
				if (unbreakable)
					edge.MakeUnbreakable();
				AddEdge(edge, source, target);
			}
		}
		/// <summary>
		/// Adds an edge with the specified characteristics between the
		/// two specified nodes.  If necessary, two artificial nodes
		/// are created and interposed.  All nodes of the first array are connected
		/// to one of and the leftmost of the two artificial nodes, all nodes
		/// of the second array are connected to the other one of the two
		/// artificial nodes.  The two artificial nodes themselves are connected
		/// to by means of the specified edge.  The two artificial nodes are
		/// made siblings of the common parent of the nodes of the two arrays,
		/// that is, of the parent of the nodes of the first and the parent of
		/// the nodes of the second array.  By definition, the common parent of
		/// both node sets must exist.
		/// @param priority the priority, which may range from -1
		/// to 1.  If 0 the edge has been removed and no longer in effect.
		/// @param source specifies the nodes where the edge originates
		/// @param target specifies the nodes where the edge ends at
		/// </summary>
		public virtual void AddEdge(float priority, System.Collections.ArrayList source, System.Collections.ArrayList target) {
			// An empty set on either side adds nothing.
			if (source.Count == 0)
				return ;
			if (target.Count == 0)
				return ;
			
			HRPNode firstSource = (HRPNode) source[0];
			HRPNode parent = firstSource.GetParent();
			
			HRPNode sourceRepr;
			// A single node stands for itself; several nodes are joined through one new artificial
			// node.
			if (source.Count == 1)
				sourceRepr = firstSource;
			else {
				sourceRepr = new HRPNode(0);
				// The artificial node is placed under the parent of the first source node, taken
				// as the common parent of both sets.
				sourceRepr.SetParent(parent);
				AddNode(sourceRepr);
				IJavaStyleEnumerator enumx = TranslateUtil.Collection2JavaStyleEnum(source);
				while (enumx.HasMoreElements()) {
					HRPNode node = (HRPNode) enumx.NextElement();
					// Connector edges have priority 0 but are unbreakable, so they keep each set
					// tied to its representative.
					HMAEdge edge = new HMAEdge((float) 0);
					edge.MakeUnbreakable();
					AddEdge(edge, node, sourceRepr);
				}
			}
			HRPNode targetRepr;
			if (target.Count == 1)
				targetRepr = (HRPNode) target[0];
			else {
				targetRepr = new HRPNode(0);
				targetRepr.SetParent(parent);
				AddNode(targetRepr);
				IJavaStyleEnumerator enumx = TranslateUtil.Collection2JavaStyleEnum(target);
				while (enumx.HasMoreElements()) {
					HRPNode node = (HRPNode) enumx.NextElement();
					HMAEdge edge = new HMAEdge((float) 0);
					edge.MakeUnbreakable();
					AddEdge(edge, targetRepr, node);
				}
			}
			// Only this edge carries the given priority; with one node on each side it links those
			// two nodes directly.
			AddEdge(new HMAEdge(priority), sourceRepr, targetRepr);
		}
		public virtual void Init(HRPNode westNode, HRPNode eastNode) {
			// The frame node gets the current node count as its rank; the corner node gets the
			// same count lowered by one for each boundary node given, e.g. 10 nodes with both
			// boundaries gives graph rank 10 and corner rank 8.
			int graphRank = GetNumberOfNodes();
			HRPNode graph = new HRPNode(graphRank);
			HRPNode corner = graph;
			AddNode(graph);
			// Without boundary nodes the frame node is its own corner, and all other nodes hang
			// directly under it.
			if (eastNode != null || westNode != null) {
				if (eastNode != null)
					--graphRank;
				if (westNode != null)
					--graphRank;
				
				corner = new HRPNode(graphRank);
				AddNode(corner);
				corner.SetParent(graph);
			}
			
			HRPNodeIterator allnodes = GetNodes(false);
			
			while (allnodes.HasNext()) {
				HRPNode node = allnodes.Next();
				// Boundary nodes stay outside the corner so they can sit as its west and east
				// neighbours under the frame node.
				if (node != graph && node != corner && node != eastNode && node != westNode)
					node.SetParent(corner);
			}
			if (westNode != null) {
				westNode.SetParent(graph);
				Neighbor(westNode, corner, true);
			}
			if (eastNode != null) {
				eastNode.SetParent(graph);
				Neighbor(corner, eastNode, true);
			}
		}
		internal virtual bool CanNeighbor(HRPNode node1, HRPNode node2, bool node1IsLeft) {
			if (node1IsLeft) {
				HRPNode node1Right = node1.GetRightNeighbor();
				HRPNode node2Left = node2.GetLeftNeighbor();
				// If one of both is already the other node's neighbor,
				// there is nothing more to do.
				if (node1Right == node2)
					return true;
				// node2 already on node1's left cannot also become its right neighbour.
				if (node1.GetLeftNeighbor() == node2)
					return false;
				// A node with ordered neighbours keeps its sides fixed, so an occupied side cannot
				// be taken.
				if (node1.HasOrderedNeighbors() && node1Right != null)
					return false;
				if (node2.HasOrderedNeighbors() && node2Left != null)
					return false;
			}
			
			// If one of both is already the other node's neighbor,
			// there is nothing more to do.
			if (node1.GetNeighbor(0) == node2)
				return true;
			if (node1.GetNeighbor(1) == node2)
				return true;
			
			// If one of both has already got two neighbors,
			// they may not become neighbors.
			if (node1.GetNeighbor(0) != null && node1.GetNeighbor(1) != null)
				return false;
			// A node can have at most two neighbours, one per side.
			if (node2.GetNeighbor(0) != null && node2.GetNeighbor(1) != null)
				return false;
			// If at least one of both is already chained in,
			// they may not become neighbors.
			return !node1.IsThisOrChainedNeighbor(node2);
		}
		internal virtual void Neighbor(HRPNode node1, HRPNode node2, bool node1IsLeft) {
			// The link is set on both nodes; only when node1IsLeft is node2's left side fixed
			// explicitly.
			node1.SetNeighbor(node2);
			
			if (node1IsLeft)
				node2.SetLeftNeighbor(node1);
			else
				node2.SetNeighbor(node1);
		}
		internal virtual void AssignPositions(int position, HRPNode leftmostCorner) {
			HRPNodeIterator corners = leftmostCorner.GetNeighborChain();
			while (corners.HasNext()) {
				HRPNode current = corners.Next();
				// Positions run consecutively from the given start along the neighbour chain, e.g.
				// starting at 3 a chain of three nodes gets 3, 4, 5.
				current.SetPositionNumber(position++);
			}
		}
		public HRPNodeIterator GetNodes(bool backwards) {
			return new HRPGraphNodeIterator(this, backwards);
		}
		// Returns an edge iterator which may or may not return
		// the edges in reversed order.
		// @param backwards if and only if the edges are to be iterated
		// in reverse order this is true
		// @return the iterator iterating the edges
		public HMAEdgeIterator GetEdges(bool backwards) {
			return new HRPGraphEdgeIterator(this, backwards);
		}
	}
}
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	/// <summary>
	/// This class implements a doubly-linked list of HGraphMember objects.
	/// </summary>
	internal class HGraphMemberList {
		// The first element of the list (null if the list is empty.)
		private HGraphMember _first;
		// The last element of the list (null if the list is empty.)
		private HGraphMember _last;
		// The number of elements in the list.
		private int _size;
		// Whether the list element positions correspond to the values of
		// their IDs.
		private bool _IDsUpToDate;
		internal HGraphMemberList() {
			_first = null;
			_last = null;
			_size = 0;
			_IDsUpToDate = true;
		}
		internal virtual HGraphMember GetFirst() {
			return _first;
		}
		internal virtual HGraphMember GetLast() {
			return _last;
		}
		internal virtual int GetSize() {
			return _size;
		}
		/// <summary>
		/// Returns whether the list contains the specified element.
		/// </summary>
		internal virtual bool Contains(HGraphMember obj) {
			return (obj != null) && obj.IsContainedIn(_first);
		}
		internal virtual bool IsIDsUpToDate() {
			return _IDsUpToDate;
		}
		/// <summary>
		/// Appends the specified element to the end of the list.
		/// </summary>
		internal virtual void Add(HGraph owner, HGraphMember obj) {
			if (_last != null) {
				obj.InsertAfter(owner, _last);
				_last = obj;
			}
			else {
				obj.InsertBefore(owner, null);
				_first = _last = obj;
			}
			// A new element's ID equals its position, since it is appended after the last of _size
			// elements.
			obj.SetNumID(_size);
			++_size;
		}
		/// <summary>
		/// Removes the specified element from the list.
		/// </summary>
		internal virtual void Remove(HGraphMember obj) {
			if (_first == obj)
				_first = (HGraphMember) obj.GetNext();
			if (_last == obj)
				_last = (HGraphMember) obj.GetPrev();
			obj.Remove();
			--_size;
			// Removing an element shifts later positions, so IDs must be renumbered by
			// UpdateNumIDs before they are relied on.
			_IDsUpToDate = false;
		}
		/// <summary>
		/// Removes the last element from the list.
		/// </summary>
		internal virtual void RemoveLast() {
			// Removing the tail shifts no earlier element, so the remaining IDs stay equal to
			// their positions; the previous up-to-date state is restored after Remove clears it.
			bool wasUpToDate = _IDsUpToDate;
			Remove(_last);
			_IDsUpToDate = wasUpToDate;
		}
		/// <summary>
		/// Assigns to all elements their correct positions in the list.
		/// </summary>
		internal virtual void UpdateNumIDs() {
			if (!_IDsUpToDate) {
				int num = 0;
				for (HGraphMember node = _first; node != null; node = (HGraphMember) node.GetNext())
					node.SetNumID(num++);
				_IDsUpToDate = true;
			}
		}
	}
}
