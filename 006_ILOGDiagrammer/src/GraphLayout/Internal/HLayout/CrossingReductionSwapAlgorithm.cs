/*
 * Reduces edge crossings between two adjacent levels of a layered layout by swapping neighbouring
 * nodes within a level. Run works on the upper level only when it is the graph's first level and
 * has crossings, then on the lower level when either level has crossings. CheckAndSwap asks
 * NeedsSwap about each adjacent pair and calls Swap to exchange their slots.
 */
using ILOG.Diagrammer.GraphLayout;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	internal sealed class CrossingReductionSwapAlgorithm:HLevelAlgorithm
	{
		internal CrossingReductionSwapAlgorithm()
		{
		}
		protected internal override void  Init(HLevel upperLevel, HLevel lowerLevel)
		{
			base.Init(upperLevel, lowerLevel);
		}
		internal override void  Clean()
		{
			base.Clean();
		}
		public override void  Run()
		{
			HLevel upperLevel = GetUpperLevel();
			HLevel lowerLevel = GetLowerLevel();
			if (upperLevel.GetNumberOfCrossings() > 0 && GetGraph().GetFirstLevel() == upperLevel)
			{
				CheckAndSwap(upperLevel);
			}
			if (upperLevel.GetNumberOfCrossings() > 0 || lowerLevel.GetNumberOfCrossings() > 0)
			{
				CheckAndSwap(lowerLevel);
			}
		}
		private void  CheckAndSwap(HLevel level)
		{
			// Levels with a constraint network are left in their current order.
			if (level.GetConstraintNetwork() != null)
				return ;
			int nb = level.GetNodesCount();
			HNode node1, node2;
			bool needToCheck = true;
			// Passes repeat until one full pass makes no swap, as in a bubble sort.
			while (needToCheck)
			{
				needToCheck = false;
				for (int i = 0; i < nb - 1; i++)
				{
					node1 = level.GetNode(i);
					node2 = level.GetNode(i + 1);
					if (NeedsSwap(node1, node2))
					{
						needToCheck = true;
						Swap(node1, node2);
					}
				}
			}
		}
		internal bool NeedsSwap(HNode node1, HNode node2)
		{
			// Nodes with a specified position never move, and neither do pairs in different swim
			// lanes.
			if (node1.GetSpecPositionInLevel() >= 0)
				return false;
			if (node2.GetSpecPositionInLevel() >= 0)
				return false;
			if (node1.GetSwimLane() != node2.GetSwimLane())
				return false;
			int crossing_in_order = 0;
			int crossing_out_of_order = 0;
			
			HSegmentIterator i1 = node1.GetSegmentsFrom();
			HSegmentIterator i2;
			int position1, position2;
			// For each pair of segment ends, node1 reaching position 3 and node2 reaching position
			// 1 cross in the current order, so crossing_in_order grows. Equal positions count
			// toward neither total.
			while (i1.HasNext())
			{
				position1 = i1.Next().GetTo().GetPositionInLevel();
				i2 = node2.GetSegmentsFrom();
				while (i2.HasNext())
				{
					position2 = i2.Next().GetTo().GetPositionInLevel();
					if (position2 < position1)
						crossing_in_order++;
					if (position2 > position1)
						crossing_out_of_order++;
				}
			}
			
			i1 = node1.GetSegmentsTo();
			while (i1.HasNext())
			{
				position1 = i1.Next().GetFrom().GetPositionInLevel();
				i2 = node2.GetSegmentsTo();
				while (i2.HasNext())
				{
					position2 = i2.Next().GetFrom().GetPositionInLevel();
					if (position2 < position1)
						crossing_in_order++;
					if (position2 > position1)
						crossing_out_of_order++;
				}
			}
			
			// Only a strict gain triggers a swap, so ties keep the current order.
			return crossing_in_order > crossing_out_of_order;
		}
		internal static void  Swap(HNode node1, HNode node2)
		{
			// The array slots and each node's stored position change together, which keeps
			// GetPositionInLevel matching the array.
			HNode[] nodes = node1.GetLevel().GetNodesField();
			int p1 = node1.GetPositionInLevel();
			int p2 = node2.GetPositionInLevel();
			nodes[p1] = node2;
			nodes[p2] = node1;
			node1.SetPositionInLevel(p2);
			node2.SetPositionInLevel(p1);
		}
	}
}
