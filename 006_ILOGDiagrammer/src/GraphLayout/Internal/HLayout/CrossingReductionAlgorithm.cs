/*
 * Orders the nodes inside each level of a layered graph so that fewer links cross between
 * neighbouring levels. Run first numbers connected components so each one gets a block of sort
 * values. It then makes alternating forward and backward sweeps. At each level it computes
 * barycenters (and optionally medians) from the adjacent level, applies constraint networks,
 * sorts, and pins nodes with specified positions. With backtracking enabled, every sweep counts
 * crossings and the best arrangement so far is saved per node. That arrangement is restored at the
 * end before the final 0-based positions are written.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using HRPGraph = ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning.HRPGraph;
	using HLink = ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLink;

	internal class CrossingReductionAlgorithm:HLevelSweepAlgorithm
	{
		/// <summary>
		/// Reads the sweep count, backtracking and median options from the graph's layout once, so
		/// changes to the layout after construction are not seen.
		/// </summary>
		internal CrossingReductionAlgorithm(HGraph graph)
		{
			Init(graph);
			HierarchicalLayout layout = graph.GetLayout();
			_nodeSortAlg = new HNodeSort();
			_solveAlg = new ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning.HRPSolving(null, layout, graph.GetPercController());
			_numberOfSweeps = layout.NumberOfLinkCrossingSweeps;
			_checkBestPositions = layout.BacktrackCrossingReductionEnabled;
			_useMedianCrossingValue = layout.MedianCrossingValueEnabled;
		}
		
		internal override void  Clean()
		{
			base.Clean();
			_nodeSortAlg = null;
		}
		
		public override void Run()
		{
			HGraph graph = GetGraph();
			// Progress estimate, for example 4 sweeps over 5 levels gives (4+3)*4+2 = 30 points,
			// plus 2*4 = 8 more when ports or fixed link sides add the extra port sweeps.
			int estimPoints = (_numberOfSweeps + 3) * (graph.GetNumberOfLevels() - 1) + 2;
			if (graph.HasPorts() || graph.HasFixedLinkSides())
			{
				estimPoints += 2 * (graph.GetNumberOfLevels() - 1);
			}
			GetPercController().StartStep(graph._percForCrossReduction, estimPoints);
			UnwindDisconnectedParts();
			UpdateInfoInLevels();
			// Reset on each run so the first checked sweep is always saved as best.
			_bestNumberOfCrossings = System.Int32.MaxValue;
			bool firstSweepDone = false;
			// Port-aware barycenters are used only for this first forward/backward pair; the
			// regular sweeps below always use plain barycenters.
			if (graph.HasPorts() || graph.HasFixedLinkSides())
			{
				_usePortBaryCenter = true;
				SweepForward();
				firstSweepDone = true;
				if (!IsOptimal())
				{
					SweepBackward();
				}
			}
			_usePortBaryCenter = false;
			// A single level has no neighbour to sweep against, so it only gets one treatment with
			// no previous level.
			if (graph.GetNumberOfLevels() == 1)
			{
				TreatForwardLevel(null, graph.GetFirstLevel());
			}
			else
			{
				for (int loop = 0; loop < _numberOfSweeps; loop++)
				{
					// Stops early only once a zero-crossing result was recorded, which requires
					// backtracking (see IsOptimal); the first pass always runs.
					if (firstSweepDone && IsOptimal())
					{
						break;
					}
					// Even passes sweep forward and odd passes sweep backward, so the sweep
					// direction alternates.
					if (loop % 2 == 0)
					{
						SweepForward();
					}
					else
					{
						SweepBackward();
					}
					firstSweepDone = true;
				}
			}
			RestoreBestPositions();
			// just for stats, also needed if backtrackCrossingReductionEnabled == false
			CalcCrossings(true);
			// Final positions are written 0-based, unlike the 1-based positions used during the
			// sweeps.
			StoreLevelPositionsInNodes();
		}
		
		/// <summary>
		/// Gives every node a traversal number as its sort value, with -1 meaning not yet visited,
		/// then sorts each level so nodes of one connected component end up in a contiguous run.
		/// </summary>
		private void  UnwindDisconnectedParts()
		{
			_traversalNumber = 1;
			HGraph graph = GetGraph();
			
			HNodeIterator nodes = graph.GetNodes();
			while (nodes.HasNext())
			{
				nodes.Next().SetSortValue(- 1);
			}
			
			nodes = graph.GetNodes();
			while (nodes.HasNext())
			{
				HNode node = nodes.Next();
				if (node.GetSortValue() < 0)
				{
					TraverseConnectedComponent(node);
				}
			}
			
			HLevelIterator levEnum = GetGraph().GetLevels();
			while (levEnum.HasNext())
			{
				HLevel level = levEnum.Next();
				if (level.GetNodesField() != null)
				{
					_nodeSortAlg.Sort(level.GetNodesField());
				}
				LayoutStepPerformed();
			}
		}
		
		/// <summary>
		/// Walks all nodes reachable through segments in either direction, using an explicit stack
		/// instead of recursion. Nodes are numbered when they are discovered, so no node is pushed
		/// twice.
		/// </summary>
		private void  TraverseConnectedComponent(HNode node)
		{
			System.Collections.Stack stack = new System.Collections.Stack();
			
			stack.Push(node);
			node.SetSortValue(_traversalNumber++);
			
			HSegmentIterator segEnum;
			HSegment segment;
			HNode adjNode;
			
			while (stack.Count != 0)
			{
				node = (HNode) stack.Pop();
				
				segEnum = node.GetSegmentsFrom();
				while (segEnum.HasNext())
				{
					segment = segEnum.Next();
					adjNode = segment.GetTo();
					if (adjNode.GetSortValue() < 0)
					{
						adjNode.SetSortValue(_traversalNumber++);
						stack.Push(adjNode);
					}
				}
				
				segEnum = node.GetSegmentsTo();
				while (segEnum.HasNext())
				{
					segment = segEnum.Next();
					adjNode = segment.GetFrom();
					if (adjNode.GetSortValue() < 0)
					{
						adjNode.SetSortValue(_traversalNumber++);
						stack.Push(adjNode);
					}
				}
			}
		}
		
		protected internal override void SweepForward()
		{
			base.SweepForward();
			CheckForBestPositions();
		}
		
		protected internal override void SweepBackward()
		{
			base.SweepBackward();
			CheckForBestPositions();
		}
		
		/// <summary>
		/// For each slot, a node whose specified index is in range and differs from the slot is
		/// swapped into that index, and the displaced node is checked next. A negative or
		/// out-of-range index ends the chain. The count+1 bound stops endless swapping when two
		/// nodes claim the same index.
		/// </summary>
		private void  VerifySpecifiedPositionIndex(HLevel level)
		{
			int count = level.GetNodesCount();
			if (count > 0 && level.HasNodesWithSpecPos())
			{
				HNodeIterator nodes = level.GetNodes();
				HNode node;
				int pos = 0;
				while (nodes.HasNext())
				{
					node = nodes.Next();
					int usedPos = node.GetSpecPositionInLevel();
					int loop = level.GetNodesCount() + 1;
					while (usedPos != pos && usedPos >= 0 && usedPos < count && loop > 0)
					{
						loop--;
						HNode swapNode = level.GetNodesField()[usedPos];
						level.GetNodesField()[usedPos] = node;
						level.GetNodesField()[pos] = swapNode;
						node = swapNode;
						usedPos = node.GetSpecPositionInLevel();
					}
					pos++;
				}
			}
		}
		
		/// <summary>
		/// Sets each node's sort value from its predecessors. Nodes without incoming segments are
		/// then placed between their connected neighbours.
		/// </summary>
		private void  CalcPredBaryCenter(HLevel level)
		{
			int n = level.GetNodesCount();
			HNodeIterator nodes = level.GetNodes();
			if (_usePortBaryCenter)
			{
				while (nodes.HasNext())
				{
					nodes.Next().CalcPredBaryCenterForPorts();
				}
			}
			else
			{
				while (nodes.HasNext())
				{
					nodes.Next().CalcPredBaryCenter(n);
				}
			}
			
			if (_useMedianCrossingValue)
			{
				nodes = level.GetNodes();
				while (nodes.HasNext())
				{
					nodes.Next().AddPredMedian(n);
				}
			}
			
			// The first level has no predecessors, so the isolated-node spreading is skipped
			// there.
			if (!(level == GetGraph().GetFirstLevel()))
			{
				nodes = level.GetNodes();
				HNode node;
				// The forward pass copies the last connected value. lastVal is deliberately
				// carried into the backward pass. Example: values A=2, isolated, B=6 give the
				// isolated node 2 going forward and (6+2)/2 = 4 going backward, which keeps it
				// between A and B.
				float lastVal = 0;
				while (nodes.HasNext())
				{
					node = nodes.Next();
					if (node.GetSegmentsToCount() == 0) // isolated nodes keep order
						node.SetSortValue(lastVal);
					else
						lastVal = node.GetSortValue();
				}
				
				nodes = level.GetNodesBackward();
				while (nodes.HasNext())
				{
					node = nodes.Next();
					if (node.GetSegmentsToCount() == 0) // isolated nodes keep order
						node.SetSortValue((lastVal + node.GetSortValue()) / 2);
					else
						lastVal = node.GetSortValue();
				}
			}
		}
		
		/// <summary>
		/// Mirror of CalcPredBaryCenter that uses successors, skipping the spreading step on the
		/// last level.
		/// </summary>
		private void  CalcSuccBaryCenter(HLevel level)
		{
			int n = level.GetNodesCount();
			
			HNodeIterator nodes = level.GetNodes();
			if (_usePortBaryCenter)
			{
				while (nodes.HasNext())
				{
					nodes.Next().CalcSuccBaryCenterForPorts();
				}
			}
			else
			{
				while (nodes.HasNext())
				{
					nodes.Next().CalcSuccBaryCenter(n);
				}
			}
			
			if (_useMedianCrossingValue)
			{
				nodes = level.GetNodes();
				while (nodes.HasNext())
				{
					nodes.Next().AddSuccMedian(n);
				}
			}
			
			if (!(level == GetGraph().GetLastLevel()))
			{
				nodes = level.GetNodes();
				HNode node;
				float lastVal = 0;
				while (nodes.HasNext())
				{
					node = nodes.Next();
					if (node.GetSegmentsFromCount() == 0) // isolated nodes keep order
						node.SetSortValue(lastVal);
					else
						lastVal = node.GetSortValue();
				}
				
				nodes = level.GetNodesBackward();
				while (nodes.HasNext())
				{
					node = nodes.Next();
					if (node.GetSegmentsFromCount() == 0) // isolated nodes keep order
						node.SetSortValue((lastVal + node.GetSortValue()) / 2);
					else
						lastVal = node.GetSortValue();
				}
			}
		}
		
		/// <summary>
		/// Without a constraint network the sort values stay untouched. Otherwise each node's sort
		/// value seeds its constraint node's barycenter with weight 1. After the solver runs, its
		/// position number replaces the sort value.
		/// </summary>
		private void  ProcessConstraints(HLevel level)
		{
			HGraph graph = GetGraph();
			HRPGraph constr = level.GetConstraintNetwork();
			if (constr == null)
			{
				return ;
			}
			
			_solveAlg.Init(constr);
			
			HNodeIterator nodeIt = level.GetNodes();
			HNode node;
			while (nodeIt.HasNext())
			{
				node = nodeIt.Next();
				graph.GetConstraintNode(node).SetBarycenter(node.GetSortValue(), 1);
			}
			
			_solveAlg.Run();
			
			nodeIt = level.GetNodes();
			while (nodeIt.HasNext())
			{
				node = nodeIt.Next();
				node.SetSortValue(graph.GetConstraintNode(node).GetPositionNumber());
			}
		}
		
		/// <summary>
		/// The first level of a sweep has no neighbour to take barycenters from, so its current
		/// 1-based order is used as input to the constraint solver.
		/// </summary>
		protected internal override void  InitForwardFirstLevel(HLevel firstLevel)
		{
			if (firstLevel.GetConstraintNetwork() != null)
			{
				StorePositionAsSortValue(firstLevel);
				ProcessConstraints(firstLevel);
				if (firstLevel.GetNodesField() != null)
				{
					_nodeSortAlg.Sort(firstLevel.GetNodesField());
				}
			}
			VerifySpecifiedPositionIndex(firstLevel);
			firstLevel.StoreLevelPositionsInNodes(1, false);
		}
		protected internal override void  InitBackwardFirstLevel(HLevel firstLevel)
		{
			if (firstLevel.GetConstraintNetwork() != null)
			{
				StorePositionAsSortValue(firstLevel);
				ProcessConstraints(firstLevel);
				if (firstLevel.GetNodesField() != null)
				{
					_nodeSortAlg.Sort(firstLevel.GetNodesField());
				}
			}
			VerifySpecifiedPositionIndex(firstLevel);
			firstLevel.StoreLevelPositionsInNodes(1, false);
		}
		
		private void StorePositionAsSortValue(HLevel level)
		{
			HNodeIterator nodeIt = level.GetNodes();
			HNode node;
			int count = 1;
			while (nodeIt.HasNext())
			{
				node = nodeIt.Next();
				node.SetSortValue(count ++);
			}
		}
		
		/// <summary>
		/// The order of steps matters: barycenters, then constraints, then sorting, then specified
		/// positions, then storing positions from 1. The next level's barycenters read these stored
		/// positions.
		/// </summary>
		protected internal override void  TreatForwardLevel(HLevel prevLevel, HLevel level)
		{
			CalcPredBaryCenter(level);
			ProcessConstraints(level);
			
			if (level.GetNodesField() != null)
			{
				_nodeSortAlg.Sort(level.GetNodesField());
			}
			VerifySpecifiedPositionIndex(level);
			level.StoreLevelPositionsInNodes(1, false);
		}
		
		protected internal override void  TreatBackwardLevel(HLevel prevLevel, HLevel level)
		{
			CalcSuccBaryCenter(level);
			ProcessConstraints(level);
			
			if (level.GetNodesField() != null)
			{
				_nodeSortAlg.Sort(level.GetNodesField());
			}
			VerifySpecifiedPositionIndex(level);
			level.StoreLevelPositionsInNodes(1, false);
		}
		
		/// <summary>
		/// Uses strict less-than, so on a tie the earlier sweep's arrangement is kept.
		/// </summary>
		private void  CheckForBestPositions()
		{
			if (!_checkBestPositions)
			{
				return ;
			}
			
			int cross = CalcCrossings(false);
			if (cross < _bestNumberOfCrossings)
			{
				SaveBestPositions();
				_bestNumberOfCrossings = cross;
			}
		}
		
		private bool IsOptimal()
		{
			return _checkBestPositions && _bestNumberOfCrossings == 0;
		}
		
		private void  SaveBestPositions()
		{
			HNodeIterator nodeEnum = GetGraph().GetNodes();
			while (nodeEnum.HasNext())
			{
				nodeEnum.Next().SaveBestPosition();
			}
		}
		
		/// <summary>
		/// Without backtracking nothing was saved, so the last sweep's order stays. Otherwise each
		/// level is re-sorted and renumbered from 1 after the nodes are restored.
		/// </summary>
		private void  RestoreBestPositions()
		{
			if (!_checkBestPositions)
			{
				return ;
			}
			HNodeIterator nodeEnum = GetGraph().GetNodes();
			while (nodeEnum.HasNext())
			{
				nodeEnum.Next().RestoreBestPosition();
			}
			
			HLevelIterator levEnum = GetGraph().GetLevels();
			while (levEnum.HasNext())
			{
				HLevel level = levEnum.Next();
				if (level.GetNodesField() != null)
				{
					_nodeSortAlg.Sort(level.GetNodesField());
				}
				level.StoreLevelPositionsInNodes(1, false);
			}
		}
		
		protected internal void  StoreLevelPositionsInNodes()
		{
			HLevelIterator levIter = GetGraph().GetLevels();
			while (levIter.HasNext())
			{
				levIter.Next().StoreLevelPositionsInNodes(0, false);
				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}
		}
		
		protected internal void  UpdateInfoInLevels()
		{
			HLevelIterator levIter = GetGraph().GetLevels();
			while (levIter.HasNext())
			{
				levIter.Next().UpdateInfo();
				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}
		}
		
		/// <summary>
		/// Sums crossings over consecutive level pairs. When storing, each count is attached to the
		/// upper level of its pair. A single level yields 0.
		/// </summary>
		protected internal virtual int CalcCrossings(bool storeInLevels)
		{
			HLevelIterator levIter = GetGraph().GetLevels();
			HLevel lastLevel = null;
			HLevel level;
			int count = 0;
			
			while (levIter.HasNext())
			{
				level = levIter.Next();
				if (lastLevel != null)
				{
					int cross = calcCrossAlg.GetNumberOfCrossings(lastLevel, level);
					count += cross;
					if (storeInLevels)
					{
						lastLevel.SetNumberOfCrossings(cross);
					}
				}
				lastLevel = level;
			}
			return count;
		}
		
		protected internal HNodeSort _nodeSortAlg;
		private ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning.HRPSolving _solveAlg;
		
		/// <summary>
		/// True only during the initial port sweeps that Run starts.
		/// </summary>
		protected internal bool _usePortBaryCenter;
		
		private bool _useMedianCrossingValue;
		
		protected internal int _numberOfSweeps;
		protected internal bool _checkBestPositions;
		/// <summary>
		/// int.MaxValue means nothing has been recorded yet.
		/// </summary>
		private int _bestNumberOfCrossings;
		
		/// <summary>
		/// Starts at 1 so every visited node gets a positive number, distinct from the -1 marker.
		/// </summary>
		private int _traversalNumber;
		
		private CalcCrossings calcCrossAlg = new CalcCrossings();
	}
}
