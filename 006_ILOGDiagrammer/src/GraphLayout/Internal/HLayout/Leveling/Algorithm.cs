/*
 * Assigns level numbers to HLVGraph nodes in four passes run in order: a topological sweep from
 * nodes without in-edges sets initial levels, nodes are raised and then lowered toward their
 * neighbours in level order, and up to five barycentric sweeps move each node toward the
 * priority-weighted mean of neighbour levels. The later passes clamp candidates with
 * LimitLevelNumber, and _maxLevelNumber grows with the levels assigned and bounds the upward
 * searches.
 */
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling
{
	internal sealed class Algorithm : GraphBase.Algorithm
	{
		/// <summary>
		/// Worklist of nodes whose in-degree is zero, filled by CollectRoots and drained by
		/// CalcInitialLevelNumbers.
		/// </summary>
		private Stack _roots;
		private int _maxLevelNumber;
		internal Algorithm(HLVGraph graph, GraphLayout layout, PercCompleteController percController)
		{
			Init(graph, layout, percController);
			_roots = new Stack();
			_maxLevelNumber = 0;
		}
		public override void Clean()
		{
			base.Clean();
			_roots = null;
		}
		/// <summary>
		/// Each pass starts from the levels the one before left.
		/// </summary>
		public override void Run()
		{
			CalcInitialLevelNumbers();
			PullToHigherLevel();
			PullToLowerLevel();
			PullToBaryLevel(5, true);
		}
		/// <summary>
		/// A popped node takes its minimum level number, at least 0, and loses its out-edges, so
		/// targets whose in-degree falls to zero join the stack.
		/// </summary>
		public void CalcInitialLevelNumbers()
		{
			HLVGraph graph = GetGraph();
			CollectRoots();
			HLVNode node;
			HLVNode opNode;
			HLVEdgeIterator it;
			HLVEdge edge;
			int actNumber;
			while (_roots.Count != 0)
			{
				node = (HLVNode)_roots.Pop();
				actNumber = node.GetMinLevelNumber();
				if (actNumber < 0)
				{
					actNumber = 0;
				}
				if (actNumber > _maxLevelNumber)
				{
					_maxLevelNumber = actNumber;
				}
				node.SetLevelNumber(actNumber);
				it = node.GetOutEdges();
				while (it.HasNext())
				{
					edge = it.Next();
					opNode = edge.GetHLVTarget();
					graph.RemoveEdge(edge);
					if (opNode != node && opNode.GetIndegree() == 0)
					{
						_roots.Push(opNode);
					}
				}
				// Removal is temporary; the restore calls below bring back the full graph for the
				// later passes.
				graph.RemoveNode(node);
			}
			// The sweep only sets levels of nodes that reached in-degree zero; the nodes this loop
			// yields get LimitLevelNumber(0).
			HLVNodeIterator nIt = graph.GetNodes(true);
			while (nIt.HasNext())
			{
				node = nIt.Next();
				node.SetLevelNumber(node.LimitLevelNumber(0));
			}
			graph.RestoreTemporaryRemovedNodes();
			graph.RestoreTemporaryRemovedEdges(false);
			AddPercPoints(10);
			LayoutStepPerformed();
		}
		private void CollectRoots()
		{
			HLVGraph graph = GetGraph();
			HLVNodeIterator it = graph.GetNodes(false);
			while (it.HasNext())
			{
				HLVNode node = it.Next();
				if (node.GetIndegree() == 0)
				{
					_roots.Push(node);
				}
			}
			LayoutStepPerformed();
		}
		/// <summary>
		/// Goes from the highest level down, so higher neighbours have already moved when a node's
		/// level is computed.
		/// </summary>
		private void PullToHigherLevel()
		{
			HLVNodeSort sort = new HLVNodeSort(GetGraph());
			HLVNode[] sortedNodes = sort.GetSortedNodes();
			HLVNode node;
			int actNumber;
			for (int i = sortedNodes.Length - 1; i >= 0; i--)
			{
				node = sortedNodes[i];
				actNumber = CalcHighestPossibleLevel(node);
				actNumber = node.LimitLevelNumber(actNumber);
				if (actNumber > _maxLevelNumber)
				{
					_maxLevelNumber = actNumber;
				}
				node.SetLevelNumber(actNumber);
			}
			AddPercPoints(10);
			LayoutStepPerformed();
		}
		private void PullToLowerLevel()
		{
			HLVNodeSort sort = new HLVNodeSort(GetGraph());
			HLVNode[] sortedNodes = sort.GetSortedNodes();
			int actNumber;
			for (int i = 0; i < sortedNodes.Length; i++)
			{
				HLVNode node = sortedNodes[i];
				actNumber = CalcLowestPossibleLevel(node);
				actNumber = node.LimitLevelNumber(actNumber);
				if (actNumber > _maxLevelNumber)
				{
					_maxLevelNumber = actNumber;
				}
				node.SetLevelNumber(actNumber);
			}
			AddPercPoints(10);
			LayoutStepPerformed();
		}
		/// <summary>
		/// Stops after maxIteration sweeps or after a sweep that changes nothing. With roundUp, 0.5
		/// is added before truncation, so 2.5 becomes 3 and 2.4 stays 2.
		/// </summary>
		private void PullToBaryLevel(int maxIteration, bool roundUp)
		{
			HLVGraph graph = GetGraph();
			bool goOn = true;
			int iterNo = 0;
			HLVNodeIterator it;
			HLVNode node;
			int newNumber;
			float baryWindow = 0f;
			if (roundUp)
			{
				baryWindow = 0.5f;
			}
			while (goOn && iterNo < maxIteration)
			{
				goOn = false;
				iterNo++;
				it = graph.GetNodes(false);
				while (it.HasNext())
				{
					node = it.Next();
					newNumber = CalcBaryLevel(node, baryWindow);
					newNumber = node.LimitLevelNumber(newNumber);
					if (newNumber != node.GetLevelNumber())
					{
						if (newNumber > _maxLevelNumber)
						{
							_maxLevelNumber = newNumber;
						}
						node.SetLevelNumber(newNumber);
						goOn = true;
					}
				}
				AddPercPoints(1);
				LayoutStepPerformed();
			}
		}
		/// <summary>
		/// Takes the smallest non-negative opLevel minus minimum span over higher neighbours that
		/// are not propagation group start nodes; if none applies, the marker _maxLevelNumber + 1
		/// keeps the current level. Example: level 1, neighbours at 5 (span 1) and 4 (span 2) give
		/// 2. A same-level neighbour pins the node.
		/// </summary>
		private int CalcHighestPossibleLevel(HLVNode node)
		{
			int newLevelNumber = _maxLevelNumber + 1;
			int opLevelNumber;
			int theLevelNumber;
			int actLevelNumber = node.GetLevelNumber();
			HLVEdgeIterator it = node.GetInAndOutEdges();
			while (it.HasNext())
			{
				HLVEdge edge = it.Next();
				HLVNode opNode = edge.GetOpposite(node);
				opLevelNumber = opNode.GetLevelNumber();
				if (!opNode.IsPropagationGroupStartNode())
				{
					if (opLevelNumber == actLevelNumber)
					{
						return actLevelNumber;
					}
					if (opLevelNumber > actLevelNumber)
					{
						theLevelNumber = opLevelNumber - edge.GetMinSpan();
						if (theLevelNumber < newLevelNumber && theLevelNumber >= 0)
						{
							newLevelNumber = theLevelNumber;
						}
					}
				}
			}
			if (newLevelNumber == (_maxLevelNumber + 1))
			{
				return actLevelNumber;
			}
			return newLevelNumber;
		}
		/// <summary>
		/// Mirror image with lower neighbours, propagation group end nodes and the marker -1: level
		/// 6, neighbours at 1 (span 2) and 3 (span 1) give max(3, 4) = 4.
		/// </summary>
		private int CalcLowestPossibleLevel(HLVNode node)
		{
			int newLevelNumber = -1;
			int opLevelNumber;
			int theLevelNumber;
			int actLevelNumber = node.GetLevelNumber();
			HLVEdgeIterator it = node.GetInAndOutEdges();
			while (it.HasNext())
			{
				HLVEdge edge = it.Next();
				HLVNode opNode = edge.GetOpposite(node);
				opLevelNumber = opNode.GetLevelNumber();
				if (!opNode.IsPropagationGroupEndNode())
				{
					if (opLevelNumber == actLevelNumber)
					{
						return actLevelNumber;
					}
					if (opLevelNumber < actLevelNumber)
					{
						theLevelNumber = opLevelNumber + edge.GetMinSpan();
						if (theLevelNumber > newLevelNumber)
						{
							newLevelNumber = theLevelNumber;
						}
					}
				}
			}
			if (newLevelNumber == -1)
			{
				return actLevelNumber;
			}
			return newLevelNumber;
		}
		private int CalcBaryLevel(HLVNode node, float roundOffset)
		{
			// There are 3 bounds to consider:
			// LMin is the minimum bound calculated from edges with targets
			//      placed at lower level numbers.
			// LMax is the maximum bound calculated from edges with targets
			//       placed at higher level numbers.
			// theLevel is the Barycentric bound calculated from the levels
			// of all opposite nodes, weighted by the edge priorities.
			int lMin = 0;
			int lMax = _maxLevelNumber;
			int theLevel;
			int opLevelNumber;
			float priority;
			float baryLevel = 0f;
			float sumPriorities = 0f;
			int result;
			int actLevelNumber = node.GetLevelNumber();
			HLVEdgeIterator it = node.GetInAndOutEdges();
			while (it.HasNext())
			{
				HLVEdge edge = it.Next();
				HLVNode opNode = edge.GetOpposite(node);
				opLevelNumber = opNode.GetLevelNumber();
				priority = edge.GetPriority();
				// Every neighbour counts toward the weighted mean; only the bounds below skip
				// propagation group start and end nodes.
				sumPriorities += priority;
				baryLevel += priority * opLevelNumber;
				if (!opNode.IsPropagationGroupEndNode() && !opNode.IsPropagationGroupStartNode())
				{
					if (opLevelNumber == actLevelNumber)
					{
						return actLevelNumber;
					}
					if (opLevelNumber < actLevelNumber)
					{
						theLevel = opLevelNumber + edge.GetMinSpan();
						if (theLevel > lMin)
						{
							lMin = theLevel;
						}
					}
					else
					{
						theLevel = opLevelNumber - edge.GetMinSpan();
						if (theLevel < lMax && theLevel >= 0)
						{
							lMax = theLevel;
						}
					}
				}
			}
			// With no edges or priorities summing to zero the level is kept, which also avoids
			// dividing by zero.
			if (sumPriorities == 0f)
			{
				return actLevelNumber;
			}
			// Example: neighbours at levels 1 and 4 with priorities 1 and 2 give 9 / 3 = 3, and
			// 3.5 truncates to 3; the result is then clamped to lMin, then to lMax.
			result = (int)(baryLevel / sumPriorities + roundOffset);
			if (result < lMin)
			{
				return lMin;
			}
			if (result > lMax)
			{
				return lMax;
			}
			return result;
		}
		private HLVGraph GetGraph()
		{
			return (HLVGraph)_graph;
		}
		/// <summary>
		/// Copies the graph's nodes into an array that Sort orders by ascending level number
		/// through QuickSort's Compare and Swap.
		/// </summary>
		internal class HLVNodeSort : QuickSort
		{
			internal HLVNode[] _nodes;
			internal HLVNodeSort(HLVGraph graph)
			{
				_nodes = new HLVNode[graph.GetNumberOfNodes()];
				HLVNodeIterator nodeIt = graph.GetNodes(false);
				int count = 0;
				while (nodeIt.HasNext())
				{
					_nodes[count++] = nodeIt.Next();
				}
			}
			internal HLVNode[] GetSortedNodes()
			{
				Sort();
				return _nodes;
			}
			internal void Sort()
			{
				Sort(_nodes.Length);
			}
			protected internal override int Compare(int loc1, int loc2)
			{
				return _nodes[loc1].GetLevelNumber() - _nodes[loc2].GetLevelNumber();
			}
			protected internal override void Swap(int loc1, int loc2)
			{
				HLVNode tmp = _nodes[loc1];
				_nodes[loc1] = _nodes[loc2];
				_nodes[loc2] = tmp;
			}
		}
	}
}
