/*
 * Extends the acyclic graph with a group-aware way to add edges, a pass that refreshes every
 * node's propagation flags, and node and edge iterators typed to the leveling node and edge
 * classes.
 */
using System;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	internal class HLVGraph:ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.HMAGraph {
		internal HLVGraph() {
		}

		/// <summary>
		/// Before adding the requested edge, it checks each edge entering target; when that edge's
		/// source starts a propagation group and source has no direct edge from it, an extra edge
		/// from source to that group start is added first.
		/// </summary>
		public void AddEdgeWithGroupCheck(HLVEdge edge, HLVNode source, HLVNode target) {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.HLVEdgeIterator inEdgesIt = target.GetInEdges();
			while(inEdgesIt.HasNext())
			{
				HLVEdge inEdge = inEdgesIt.Next();
				ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.HLVNode edgeSource = inEdge.GetHLVSource();
				if(edgeSource.IsPropagationGroupStartNode() && !BelongsToSameGroup(source,edgeSource))
				{
					// add spanning edge between source and propgstart node of edgeSource

					inEdge = new ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.HLVEdge(0);
                    inEdge.SetMinSpan(Int32.MinValue);

					base.AddEdge(inEdge,source,edgeSource);
				}
			}

			base.AddEdge(edge,source,target);
		}



		/// <summary>
		/// Only direct in-edges of node are checked, so a node reached from the group start through
		/// intermediate nodes counts as outside the group.
		/// </summary>
		private bool BelongsToSameGroup(HLVNode node, HLVNode groupStartNode) {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.HLVEdgeIterator inEdgesIt = node.GetInEdges();
			while(inEdgesIt.HasNext())
				if(inEdgesIt.Next().GetHLVSource() == groupStartNode)
					return true;
			return false;
		}

		/// <summary>
		/// Walks the nodes forward and lets each node recompute its own flags.
		/// </summary>
		public virtual void UpdatePropagationFlags() {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.HLVNodeIterator nodesIt = GetNodes(false);
			while(nodesIt.HasNext())
				nodesIt.Next().UpdatePropagationFlags();
		}


		/// <summary> casting override </summary>
		public HLVNodeIterator GetNodes(Boolean backwards) {
			return new HLVGraphNodeIterator(this,backwards);
		}
		public HLVEdgeIterator GetEdges(Boolean backwards) {
			return new HLVGraphEdgeIterator(this,backwards);
		}
	}
}
