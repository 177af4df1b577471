namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic
{
	using System;
	using System.Collections;

	/// <summary>
	/// Cycle removal algorithm.
	/// </summary>
	internal sealed class Algorithm : HLayout.GraphBase.Algorithm
	{
		#region fields
		private ArrayList			_selfLoops;
		private ArrayList			_twoCycles;
		private Stack				_roots;
		private Stack				_leaves;

		private bool				_topologicalOrdering;
		#endregion

		#region constructor methods
		/// <summary>
		/// Constructor method.
		/// </summary>
		internal Algorithm(HMAGraph graph, GraphLayout layout,
			PercCompleteController percController) : base()
		{
			// call init method on base class.
			Init(graph, layout, percController);

			// init fields
			_selfLoops = new ArrayList(5);
			_twoCycles = new ArrayList(5);

			_roots = new Stack();
			_leaves = new Stack();

			_topologicalOrdering = false;
		}
		#endregion

		#region util methods

		/// <summary>
		/// Deletes pointer to layout object.
		/// </summary>
		public override void Clean()
		{
			// The base is cleaned before the lists are dropped; afterwards GetSelfLoops and
			// GetTwoCycles return an empty enumeration.
			base.Clean();

			// dispose of memory
			_selfLoops = null;
			_twoCycles = null;

			_roots = null;
			_leaves = null;
		}
		#endregion

		#region run methods

		/// <summary>
		/// Main method. Removes and stores self loops and reverses edges to
		/// make the graph has no cycles. 
		/// The edges which are reversed are stored for later restoring.
		/// </summary>
		public override void Run()
		{
			// Temporary removal lists are emptied first because this run removes nodes and edges
			// temporarily and restores them at the end; leftovers from an earlier step would be
			// restored as well.
			GetGraph().EmptyTemporaryRemovedNodes();
			GetGraph().EmptyTemporaryRemovedEdges();

			// remove self loops
			RemoveSelfLoops();

			// remove 2-cycles
			BreakTwoCycles();

			// remove remaining cycles
			BreakRemainingCycles();

			// check for topological ordering
			if (IsTopologicalOrdering())
			{
				// calculate ordering numbers
				CalcTopologicalOrder();
			}
		}

		/// <summary>
		/// Sweeps through complete edge list to find self loops.
		/// Stores them and removes them from the graph.
		/// </summary>
		private void RemoveSelfLoops()
		{
			HMAGraph			graph = GetGraph();
			HMAEdgeIterator		eit = graph.GetEdges(false);

			while(eit.HasNext())
			{
				HMAEdge			edge = eit.Next();

				if(edge.IsSelfLoop())
				{
					graph.RemoveEdge(edge);
					_selfLoops.Add(edge);
				}
			}

			AddPercPoints(1);
			LayoutStepPerformed();
		}

		/// <summary>
		/// Marks the edges that take part in short cycles and reverses
		/// the edges that were selected for breaking them.
		/// </summary>
		private void BreakTwoCycles()
		{
			HMAGraph			graph = GetGraph();
			graph.ClearNodeEdgeData();

			AddPercPoints(1);
			LayoutStepPerformed();

			HMANode				src, tgt;
			HMAEdge				edge;
			HMANodeIterator		nit = graph.GetNodes(false);

			while(nit.HasNext())
			{
				src = nit.Next();

				// update incoming connectivity
				HMAEdgeIterator eit = src.GetOutEdges();
				while(eit.HasNext())
				{
					edge = eit.Next();
					edge.GetHMATarget().AddInEdgeData(edge);
				}

				// update outgoing connectivity 
				eit = src.GetInEdges();
				while(eit.HasNext())
				{
					edge = eit.Next();
					edge.GetHMASource().AddOutEdgeData(edge);
				}

				// check edges (node -> target)
				eit = src.GetOutEdges();
				while(eit.HasNext())
				{
					edge = eit.Next();

					// treat the target of the out edge
					tgt = edge.GetHMATarget();

					float srcOutPrio = tgt.GetOutPriority();
					float srcInPrio = tgt.GetInPriority();
					int srcOutUnb = tgt.GetOutUnbreakCount();
					int srcInUnb = tgt.GetInUnbreakCount();

					// test if target is a sink. If so,
					// remove edge data of this sink
					if(srcOutPrio == 0 && srcOutUnb == 0)
					{
						// sink node
						tgt.ClearEdgeData();
					} 
					else 
					{
						edge.MarkTwoCycle();
						// The edge is selected for reversal when the target's out side outweighs
						// its in side: unbreakable counts decide first, then priorities, and a tie
						// in priority does not reverse.
						if(srcOutUnb > srcInUnb || 
							(srcOutUnb == srcInUnb && srcOutPrio > srcInPrio))
						{
							_twoCycles.Add(edge);
						}
					}
				}

				// check edges (node <- in edges) i.e. only clear source nodes edge data
				eit = src.GetInEdges();
				while(eit.HasNext())
				{
					edge = eit.Next();
					// treat the source of the in edge
					tgt = edge.GetHMASource();
					tgt.ClearEdgeData();					
				}
			}

			AddPercPoints(1);
			LayoutStepPerformed();
			
			// reverse the selected 2-cycle edges
			IJavaStyleEnumerator			enm = TranslateUtil.Collection2JavaStyleEnum(_twoCycles);
			while(enm.HasMoreElements())
			{
				HMAEdge edge2	= (HMAEdge)enm.NextElement();
				edge2.MarkReversed();
				edge2.Reverse();
			}
		}

		/// <summary>
		/// Breaks the remaining cycles: nodes without incoming edges (roots)
		/// and nodes without outgoing edges (leaves) are removed repeatedly.
		/// If nodes remain, a break node is chosen and its incoming edges
		/// are reversed. Finally the removed nodes and edges are restored.
		/// </summary>
		private void BreakRemainingCycles()
		{
			HMAGraph		graph = GetGraph();

			graph.RecalcNodeEdgeData();

			AddPercPoints(1);
			LayoutStepPerformed();

			HMANodeIterator	nit = graph.GetNodes(false);
			HMANode node;

			// add nodes with indegree = 0 to roots list
			while(nit.HasNext())
			{
				// get next node
				node = nit.Next();

				// check in degree
				if(node.GetIndegree() == 0)
				{
					_roots.Push(node);
				}
				// check out degree
				else if(node.GetOutdegree() == 0)
				{
					_leaves.Push(node);
				}
			}

			// One more than the node count, so the first pass never trips the no-progress check
			// even when it removes nothing.
			int numberOfNodes = graph.GetNumberOfNodes() + 1;

			// while graph has nodes
			while(graph.GetNumberOfNodes() > 0)
			{
				// remove nodes with indegree = 0 (roots) 
				while(_roots.Count != 0)
				{
					// remove first root node
					node = (HMANode)_roots.Pop();
					// remove each edge from this node out of the graph
					RemoveOutEdges(node);
					// A node can be pushed twice, once at the start and again when its last edge
					// goes; the owner check skips a node that is already out of the graph.
					if(node.GetOwnerBaseGraph() != null)
					{
						graph.RemoveNode(node);
					}
				}

				// remove nodes with outdegree = 0 (leaves) 
				while(_leaves.Count != 0)
				{	
					// remove next leaf node
					node = (HMANode)_leaves.Pop();
					// remove each edge to this node out of the graph
					RemoveInEdges(node);
					if(node.GetOwnerBaseGraph() != null)
					{
						graph.RemoveNode(node);
					}
				}

				// no reduction in number of nodes?
				if(graph.GetNumberOfNodes() >= numberOfNodes)
				{
					// Each pass must remove at least one node, since a break node is pushed as a
					// root after its in edges are gone; no progress means the degree data is
					// inconsistent, and looping again would never end.
					throw new Exception("Infinite Loop in Algorithm");
				}

				// update numberOfNodes
				numberOfNodes = graph.GetNumberOfNodes();

				// if graph still has nodes -> cyclic graph
				// try to prevent cycles
				if(numberOfNodes > 0)
				{
					AddPercPoints(1);
					LayoutStepPerformed();

					// search for the node with edges with the highest weight
					// i.e. the edges that has to be cut
					node = SearchBreakNode();
					
					// remove and remember edges connected to break node
					ReverseAndRemoveInEdges(node);

					// insert node in root 'list'
					_roots.Push(node);
				} // if remaining cyclic nodes exist
			} // while graph has nodes

			// Nodes come back before edges, so every restored edge finds both of its end nodes in
			// the graph.
			graph.RestoreTemporaryRemovedNodes();
			graph.RestoreTemporaryRemovedEdges(false);

			LayoutStepPerformed();
		}

		/// <summary>
		/// Search through the whole graph for a node that has to be removed
		/// in order to break a cycle.
		/// </summary>
		/// <returns>The node that should be reversed.</returns>
		private HMANode SearchBreakNode()
		{

			// current values
			float inPrioVal = 0;
			float outPrioVal = 0;
			int inUnbreakVal = 0;

			// structure that is updated with a better break node candidate
			HMANode min = null;

			float srcInPrio = 0;
			float srcOutPrio = 0;
			int srcInUnbreak = 0;
			HMANode src;
			// iterate over all nodes
			HMANodeIterator nit = GetGraph().GetNodes(false);

			// while there are uncalculated nodes 
			while(nit.HasNext())
			{
				src = nit.Next();

				// set new val
				srcInPrio = src.GetInPriority();
				srcOutPrio = src.GetOutPriority();
				srcInUnbreak = src.GetInUnbreakCount();

				// A null min takes the first node. With an empty graph null is returned, but the
				// caller only asks when nodes remain.
				if(	min == null || 
					srcInUnbreak < inUnbreakVal || 
					(
						(srcInUnbreak == inUnbreakVal) && 
						(
							srcInPrio < inPrioVal ||
							(srcInPrio == inPrioVal && srcOutPrio > outPrioVal)
						)
					))
				{
					min = src;
					// set new val
					inPrioVal = srcInPrio;
					outPrioVal = srcOutPrio;
					inUnbreakVal = srcInUnbreak;
				}
			}

			// return candidate node
			return min;
		}

		/// <summary>
		/// Removes every outgoing edge of <code>node</code>.
		/// Store removed edges for later restore.
		/// </summary>
		/// <param name="node">
		/// The node where from the edges are removed.
		/// </param>
		private void RemoveOutEdges(HMANode node)
		{
			// set iterator over all out edges of node
			HMAEdgeIterator eit = node.GetOutEdges();
			HMAGraph graph = GetGraph();
			HMANode node2;

			// remove out edges from node from graph
			while(eit.HasNext())
			{
				HMAEdge edge = eit.Next();
				node2 = edge.GetHMATarget();
				graph.RemoveEdge(edge);

				// A target whose last in edge is removed becomes a new root, so it is removed in
				// the same pass.
				if(node2.GetIndegree() == 0)
				{
					_roots.Push(node2);
				}
			}
		}

		/// <summary>
		/// Every edge incoming to node is removed and stored for reconstruction
		/// of the graph.
		/// </summary>
		/// <param name="node">The node that is removed out of the graph.</param>
		private void RemoveInEdges(HMANode node)
		{
			// set iterator over all incoming edges of node
			HMAEdgeIterator eit = node.GetInEdges();
			HMAGraph graph = GetGraph();
			HMANode node2;

			// remove incoming edges from node from graph
			while(eit.HasNext())
			{
				HMAEdge edge = eit.Next();
				node2 = edge.GetHMASource();
				graph.RemoveEdge(edge);

				// A source whose last out edge is removed becomes a new leaf.
				if(node2.GetOutdegree() == 0)
				{
					_leaves.Push(node2);
				}
			}
		}

		/// <summary>
		/// Like RemoveInEdges, but each edge is marked and reversed after it has been taken out of
		/// the graph; the temporary restore brings it back pointing the other way.
		/// </summary>
		private void ReverseAndRemoveInEdges(HMANode node)
		{
			// set iterator over all incoming edges of node
			HMAEdgeIterator eit = node.GetInEdges();
			HMAGraph graph = GetGraph();
			HMANode node2;

			// remove incoming edges from node from graph
			while(eit.HasNext())
			{
				HMAEdge edge = eit.Next();
				node2 = edge.GetHMASource();
				graph.RemoveEdge(edge);

				edge.MarkReversed();
				edge.Reverse();
				if(node2.GetOutdegree() == 0)
				{
					_leaves.Push(node2);
				}
			}
		}

		/// <summary>
		/// A topological order is build. For each node an ordering number is
		/// calculated and updated. This method must be called after
		/// the acyclic transformation and after having reversed the necessary
		/// edges to eliminate cycles.
		/// </summary>
		private void CalcTopologicalOrder()
		{
			HMAGraph			graph		= GetGraph();
			HMANodeIterator		nit = graph.GetNodes(false);
			HMANode node;
			int ordering = 0;

			// while there are uncalculated nodes 
			while(nit.HasNext())
			{
				node = nit.Next();

				// set next ordering number to indegree-0 nodes
				if(node.GetIndegree() == 0)
				{
					// Only indegree-zero nodes are seeded, and RemoveOutEdges pushes each further
					// node once its last in edge is gone, so numbers follow edge direction and
					// start at 0.
					_roots.Push(node);
				}
			}

			// while graph has nodes
			while(_roots.Count != 0)
			{
				node = (HMANode)_roots.Pop();
				// set number
				node.SetOrderingNumber(ordering++);
				// remove node from graph
				RemoveOutEdges(node);
				graph.RemoveNode(node);
			}

			// restore temporarily removed nodes and edges
			graph.RestoreTemporaryRemovedNodes();
			// Restoring afterwards puts back the nodes and edges removed while numbering.
			graph.RestoreTemporaryRemovedEdges(false);
		}
		#endregion

		#region gets and sets
		private HMAGraph GetGraph()
		{
			return(HMAGraph)_graph;
		}

		/// <summary>
		/// Returns a vector containing all edges that form a self loop.
		/// </summary>
		/// <returns>The enumeration of all self loops.</returns>
		public IJavaStyleEnumerator GetSelfLoops()
		{
			if(_selfLoops != null)
			{
				return TranslateUtil.Collection2JavaStyleEnum(_selfLoops);
			}
			return LayoutUtil.GetVoidEnumeration();
		}

		/// <summary>
		/// Returns a list containing all 2 cycles.
		/// </summary>
		/// <returns>A list containing all 2 cycles.</returns>
		public IJavaStyleEnumerator GetTwoCycles()
		{
			if(_twoCycles != null)
			{
				return TranslateUtil.Collection2JavaStyleEnum(_twoCycles);
			}
			return LayoutUtil.GetVoidEnumeration();
		}

		/// <summary>
		/// Enables/disables topological levelization.
		/// </summary>
		public void SetTopologicalOrdering(bool flag)
		{
			_topologicalOrdering = flag;
		}

		/// <summary>
		/// Returns whether topological levelization is enabled.
		/// </summary>
		/// <returns>True, if it is enabled.</returns>
		public bool IsTopologicalOrdering()
		{
			return _topologicalOrdering;
		}
		#endregion
	}
}
