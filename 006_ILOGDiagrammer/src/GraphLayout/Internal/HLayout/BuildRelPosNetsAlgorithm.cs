using System.Collections;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// Builds the per-level constraint networks that crossing reduction solves: east/west
	/// extremity constraints become the level's extreme nodes, relative position constraints
	/// become edges from the lower to the higher subject, and side-by-side groups chain their
	/// members of a level as neighbours.
	/// </summary>
	internal sealed class BuildRelPosNetsAlgorithm : HGraphAlgorithm
	{
		private ConstraintManager _constraintManager;

		internal BuildRelPosNetsAlgorithm(HGraph graph, ConstraintManager constraintManager)
		{
			Init(graph);
			_constraintManager = constraintManager;
		}

		internal override void Clean()
		{
			base.Clean();
			_constraintManager = null;
		}

		public override void Run()
		{
			if (_constraintManager == null || _constraintManager.GetNumberOfConstraints() == 0)
				return;
			HGraph graph = GetGraph();
			graph.UpdateNodeIDs();

			// Extremes first: a network reads them when it is allocated.
			IJavaStyleEnumerator gc = _constraintManager.GetConstraints();
			while (gc.HasMoreElements())
			{
				HierarchicalExtremityConstraint c = gc.NextElement() as HierarchicalExtremityConstraint;
				if (c == null || !c.IsValidForLayout())
					continue;
				HNode node = graph.GetNode(c.GetNode());
				if (node == null || node.GetLevel() == null)
					continue;
				if (c.Side == HierarchicalLayoutSide.West)
					node.GetLevel().SetWestExtremeNode(node);
				else if (c.Side == HierarchicalLayoutSide.East)
					node.GetLevel().SetEastExtremeNode(node);
			}

			HLevelIterator levels = graph.GetLevels();
			while (levels.HasNext())
			{
				HLevel level = levels.Next();
				if (level.GetWestExtremeNode() != null || level.GetEastExtremeNode() != null)
					level.GetOrAllocateConstraintNetwork();
			}

			gc = _constraintManager.GetConstraints();
			while (gc.HasMoreElements())
			{
				HierarchicalConstraint c = (HierarchicalConstraint)gc.NextElement();
				if (!c.IsValidForLayout())
					continue;
				if (c is HierarchicalRelativePositionConstraint)
				{
					HierarchicalRelativePositionConstraint rp = (HierarchicalRelativePositionConstraint)c;
					AddRelativePosition(GetNodesByLevel(rp.GetLowerSubject()), GetNodesByLevel(rp.GetHigherSubject()), rp.Priority);
				}
				else if (c is HierarchicalSideBySideConstraint)
				{
					ChainSideBySide(GetNodesByLevel(((HierarchicalSideBySideConstraint)c).GetGroup()));
				}
			}
			LayoutStepPerformed();
		}

		/// <summary>The layout nodes of a node or group, as level -> list of HNode.</summary>
		private Hashtable GetNodesByLevel(object nodeOrGroup)
		{
			HGraph graph = GetGraph();
			Hashtable byLevel = new Hashtable();
			IEnumerable subjects = nodeOrGroup as HierarchicalNodeGroup;
			if (subjects == null)
				subjects = new object[] { nodeOrGroup };
			foreach (object subject in subjects)
			{
				HNode node = subject == null ? null : graph.GetNode(subject);
				if (node == null || node.GetLevel() == null)
					continue;
				ArrayList list = (ArrayList)byLevel[node.GetLevel()];
				if (list == null)
					byLevel[node.GetLevel()] = list = new ArrayList();
				if (!list.Contains(node))
					list.Add(node);
			}
			return byLevel;
		}

		private void AddRelativePosition(Hashtable lower, Hashtable higher, float priority)
		{
			HGraph graph = GetGraph();
			foreach (DictionaryEntry entry in lower)
			{
				HLevel level = (HLevel)entry.Key;
				ArrayList higherNodes = (ArrayList)higher[level];
				if (higherNodes == null)
					continue;
				HRPGraph network = level.GetOrAllocateConstraintNetwork();
				ArrayList source = ConstraintNodes(graph, (ArrayList)entry.Value);
				ArrayList target = ConstraintNodes(graph, higherNodes);
				if (source.Count == 1 && target.Count == 1)
					network.AddEdge(priority, false, (HRPNode)source[0], (HRPNode)target[0]);
				else
					network.AddEdge(priority, source, target);
			}
		}

		private void ChainSideBySide(Hashtable byLevel)
		{
			HGraph graph = GetGraph();
			foreach (DictionaryEntry entry in byLevel)
			{
				ArrayList nodes = ConstraintNodes(graph, (ArrayList)entry.Value);
				if (nodes.Count < 2)
					continue;
				HRPGraph network = ((HLevel)entry.Key).GetOrAllocateConstraintNetwork();
				for (int i = 1; i < nodes.Count; i++)
				{
					HRPNode left = (HRPNode)nodes[i - 1];
					HRPNode right = (HRPNode)nodes[i];
					if (network.CanNeighbor(left, right, false))
						network.Neighbor(left, right, false);
				}
			}
		}

		private static ArrayList ConstraintNodes(HGraph graph, ArrayList nodes)
		{
			ArrayList result = new ArrayList(nodes.Count);
			foreach (HNode node in nodes)
			{
				HRPNode cnode = graph.GetConstraintNode(node);
				if (cnode != null)
					result.Add(cnode);
			}
			return result;
		}
	}

	/// <summary>
	/// Runs on each pair of adjacent levels after crossing reduction: a link between two nodes
	/// that ended up next to each other on one level, which so far detours through a single
	/// bypass node on the neighbouring level, loses that bypass node and becomes an east-west
	/// link of the graph, routed later by <see cref="EastWestLinkRoutingAlgorithm"/>.
	/// </summary>
	internal sealed class EastWestLinkRemovalAlgorithm : HLevelAlgorithm
	{
		internal EastWestLinkRemovalAlgorithm()
		{
		}

		public override void Run()
		{
			HGraph graph = GetGraph();
			RemoveBypasses(GetLowerLevel(), GetUpperLevel());
			RemoveBypasses(GetUpperLevel(), GetLowerLevel());
			graph.GetPercController().AddPoints(1);
			graph.LayoutStepPerformed();
		}

		/// <summary>Bypass nodes in bypassLevel of links whose both ends lie next to each other in endsLevel.</summary>
		private void RemoveBypasses(HLevel bypassLevel, HLevel endsLevel)
		{
			Hashtable positions = new Hashtable();
			int pos = 0;
			HNodeIterator it = endsLevel.GetNodes();
			while (it.HasNext())
				positions[it.Next()] = pos++;

			ArrayList found = new ArrayList();
			it = bypassLevel.GetNodes();
			while (it.HasNext())
			{
				HNode dummy = it.Next();
				if (!dummy.IsDummyNode())
					continue;
				HLink link = dummy.GetOwnerLink();
				if (link == null || found.Contains(link))
					continue;
				object fromPos = positions[link.GetFrom()];
				object toPos = positions[link.GetTo()];
				if (fromPos == null || toPos == null || System.Math.Abs((int)fromPos - (int)toPos) != 1)
					continue;
				HNodeIterator dummies = link.GetNodes();
				int count = 0;
				while (dummies.HasNext())
				{
					dummies.Next();
					count++;
				}
				if (count == 1)
					found.Add(link);
			}

			HGraph graph = GetGraph();
			foreach (HLink link in found)
			{
				HNodeIterator dummies = link.GetNodes();
				HNode dummy = dummies.Next();
				link.RemoveDummyNode(dummy);
				graph.MakeEastWestLink(link);
			}
		}
	}
}
