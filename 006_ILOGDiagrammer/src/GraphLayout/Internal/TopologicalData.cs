using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
	/// <summary> This class collects topological information about the graph. 
	/// </summary>
	internal sealed class TopologicalData
	{
		/// <summary> Constructs a TopologicalData instance for a graph model. Calls init</summary>
		/// <param name="layout">
		/// The layout computation containing additional information about the actual graph layout
		/// being computed. 
		/// </param>
		/// <param name="layoutData">
		/// Contains a data structure which is used to be associate an integer identifier with every
		/// element in the graph.
		/// </param>
		/// <param name="oneConnectedComp">
		/// Specifies if only one componten is to be considered, or whether the complete graph is to
		/// be considered.
		/// </param>
		internal TopologicalData(GraphLayout layout, GraphLayoutData layoutData, bool oneConnectedComp)
		{
			_layout = layout;
			_layoutData = layoutData;
			Initialize(oneConnectedComp);
		}

		/// <summary>
		/// Scratch set reused for every node in InitializeNeighbours and cleared per node, so only
		/// one table is allocated across the whole pass.
		/// </summary>
		private readonly Hashtable _neighbors = new Hashtable(500);
		private GraphLayout _layout; 
		private GraphLayoutData _layoutData;
		private IGraphModel _graphModel; 
		private int _numberOfNodes; 
		private int _numberOfLinks; 
		private bool _noMoveableNode; 
		private ListOfIntegers[] _vectNeighbours; 
		private Object[] _vectNodes; 
		private Object[] _vectLinks; 
		private KeyDataInt _whatLinkBetweenTwoNodes;

		/// <summary> Initializes all internal data structures. </summary>
		/// <param name="oneConnectedComp"></param>
		public void Initialize(bool oneConnectedComp)
		{
			_graphModel = _layout.GetGraphModel();
			ComputeVectNodesAndLinks(oneConnectedComp);
		}

		/// <summary> Builds a structure of the neighbours of every node.</summary>
		public void InitializeNeighbours()
		{
			Object from;
			int numberOfNeighbours;
			Object to;
			int idTo;


			// The array is kept when its length still matches the node count, so a repeated call
			// only replaces the per-node lists.
			if (_vectNeighbours == null || _vectNeighbours.Length != _numberOfNodes)
			{
				_vectNeighbours = new ListOfIntegers[_numberOfNodes];
			}
			{
        Hashtable neighbors = _neighbors;
		    for (int i=0; i<_numberOfNodes; i++) 
		    {
			    from = GetNode(i);
			    if (from != null) {
				    numberOfNeighbours = GraphModelUtil.GetNodeDegree(_graphModel, from);
				    if (numberOfNeighbours >= 0) 
				    {
					    // The degree is only a capacity hint; after self-neighbours and duplicates
					    // are dropped, the list may end up shorter.
					    _vectNeighbours[i] = new ListOfIntegers(numberOfNeighbours);
              // Must be cleared per node, otherwise a neighbour seen for an earlier node would be
              // wrongly skipped for this one.
              neighbors.Clear();
					    IJavaStyleEnumerator enumNeighbors = TranslateUtil.Collection2JavaStyleEnum(GraphModelUtil.GetNeighbors(_graphModel, from));
					    while (enumNeighbors.HasMoreElements()) 
					    {
						    to = enumNeighbors.NextElement();
						    // Self-loops and repeated neighbours (several links between the same
						    // pair) are dropped, so each distinct neighbour appears once.
						    if ((to != null) && (to != from) && !neighbors.Contains(to)) 
						    {
							    // Relies on CountNodesAndLinks or the traversal having already
							    // assigned integer IDs to every node.
							    idTo = _layoutData.GetIntIdentifier(to);
							    _vectNeighbours[i].Append(idTo);
							    neighbors[to]=to;
						    }
					    }
				    }
			    }
		    }
	    }
    }
		/// <summary>
		/// Retrieves one neighbour of a node. Every node has a list of neighbours which are referred
		/// to by an index, in the range [0..n[, where n is obtained by a call to
		/// GetNumberOfNeighbours. 
		/// </summary>
		/// <param name="nodeId">The index of the node.</param>
		/// <param name="neighbourId">The index of the neighbour.</param>
		/// <returns>The ID of the neighbourId'th neighbour of node nodeId.</returns>
		public int GetNeighbour(int nodeId, int neighbourId)
		{
			// Throws if InitializeNeighbours has not run; a node whose slot is null or whose
			// degree was negative has a null list here too.
			return _vectNeighbours[nodeId].Get(neighbourId);
		}
		
		/// <summary>Determines the number of neighbours of a node. </summary>
		/// <param name="nodeId">The id of the node.</param>
		/// <returns> The number of neighbours of that node.</returns>
		public int GetNumberOfNeighbours(int nodeId)
		{
			return _vectNeighbours[nodeId].Length();
		}

		/// <summary>Returns a the vector of nodes in the graph. Be aware that this contains contains
		/// all nodes, use GetNumberOfNodes () to determine the length of _vectNodes that are 
		/// really used.
		/// </summary>
		/// <returns>A vector of nodes.</returns>
		public Object[] GetNodes()
		{
			return _vectNodes;
		}
		
		/// <summary>Retrieves a node according to its ID. </summary>
		/// <param name="nodeId">The ID of the node.</param>
		/// <returns>The node with index nodeId.</returns>
		public Object GetNode(int nodeId)
		{
			return _vectNodes[nodeId];
		}
		

		/// <summary>Determines the number of nodes of the graph.</summary>
		/// <returns> number of nodes</returns>
		public int GetNumberOfNodes()
		{
			return _numberOfNodes;
		}
		
		/// <summary>Retrieves a link according to its ID. </summary>
		/// <param name="linkId">The ID of the link.</param>
		/// <returns>The link with index linkId.</returns>
		public Object GetLink(int linkId)
		{
			return _vectLinks[linkId];
		}
		
		/// <summary>Determines the number of links of the graph.</summary>
		/// <returns> number of links</returns>
		public int GetNumberOfLinks()
		{
			return _numberOfLinks;
		}
		
		/// <summary>Determines the number of nodes and links in the graph model. </summary>
		private void CountNodesAndLinks()
		{
			Object node;
			Object link;
			
			_numberOfNodes = 0;
			_numberOfLinks = 0;
			// Nodes get IDs 0..n-1 in enumeration order, and links separately get 0..m-1, so a
			// node and a link can share the same number.
			IJavaStyleEnumerator enumNodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
			while (enumNodes.HasMoreElements()) {
				node = enumNodes.NextElement();
				_layoutData.SetIntIdentifier(node, _numberOfNodes++);
			}
      
			IJavaStyleEnumerator enumLinks = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);
			while (enumLinks.HasMoreElements()) {
				link = enumLinks.NextElement();
				_layoutData.SetIntIdentifier(link, _numberOfLinks++);
			}
		}
		
		
		/// <summary> Retrieves the ID of a link that is between two nodes. </summary>
		/// <param name="nodeId1">The ID of one of the nodes.</param>
		/// <param name="nodeId2">The ID of the other node.</param>
		/// <returns>
		/// -1 if there is no link between the nodes, otherwise the ID of the link.
		/// </returns>
		public int GetLinkId(int nodeId1, int nodeId2)
		{
			// Order of the two IDs does not matter, because the key is symmetric. Requires
			// ComputeWhatLinkBetweenTwoNodes to have run first.
			return _whatLinkBetweenTwoNodes.Get(ComputeUniqueIndex(nodeId1, nodeId2, _numberOfNodes));
		}
		
		/// <summary> Determines if a link exists between two nodes.</summary>
		/// <param name="nodeId1">The ID of one of the nodes.</param>
		/// <param name="nodeId2">The ID of the other node.</param>
		/// <returns>true iff. there is a link between the nodes.</returns>
		public bool IsLinkBetween(int nodeId1, int nodeId2)
		{
			return _whatLinkBetweenTwoNodes.Get(ComputeUniqueIndex(nodeId1, nodeId2, _numberOfNodes)) >= 0;
		}

		/// <summary> Computes a vector of nodes, and a vector of links of the graph model.
		/// </summary>
		/// <param name="oneConnectedComp">
		/// Specifies if only one componten is to be considered, or whether the complete graph is to
		/// be considered.
		/// </param>
		private void ComputeVectNodesAndLinks(bool oneConnectedComp)
		{
			if (oneConnectedComp) {
				ComputeVectNodesAndLinksOneConnectedComp();
			}
			else {
				ComputeVectNodesAndLinksGlobal();
			}
		}

		/// <summary>
		/// Produces no nodes or links, so with oneConnectedComp set both vectors stay null and the
		/// counts keep their earlier values.
		/// </summary>
		private void ComputeVectNodesAndLinksOneConnectedComp()
		{
		}
		
		/// <summary> Computes the nodes and links of the entire graph. </summary>
		private void ComputeVectNodesAndLinksGlobal()
		{
			
			// Must run before the arrays are sized, since it sets the counts and assigns the IDs
			// that match the array positions below.
			CountNodesAndLinks();
			
			_vectNodes = new Object[_numberOfNodes];
			_vectLinks = new Object[_numberOfLinks];
			
			int i = 0, j = 0;
			
			// Fixed state is only checked when the layout both supports and enables preserving
			// fixed nodes; otherwise every node counts as moveable.
			bool computeFixed = _layout.SupportsPreserveFixedNodes() && _layout.PreserveFixedNodes;
			bool allFixed = true;
			// Collecting the nodes
			IJavaStyleEnumerator enumNodes = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
			Object node;
			while (enumNodes.HasMoreElements()) {
				node = enumNodes.NextElement();
				if (computeFixed)
				{
					// Once one unfixed node is found, GetFixed is no longer queried for the
					// remaining nodes.
					if (allFixed && !_layout.GetFixed(node))
					{
						allFixed = false;
					}
				}
				// Guards against the model yielding more nodes than it did during counting, which
				// would mean it changed between the two enumerations.
				if (i < _numberOfNodes)
					_vectNodes[i++] = node;
				else
					throw new System.Exception("There are more nodes in the graph than expected!");
			}
			if (computeFixed) {
				// With an empty graph allFixed stays true, so a graph with no nodes reports no
				// moveable node.
				SetNoMoveableNode(allFixed);
			}
			else {
				SetNoMoveableNode(false);
			}
			// Collecting the links
			IJavaStyleEnumerator enumLinks = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);
			while (enumLinks.HasMoreElements()) {
				Object link = enumLinks.NextElement();
				if (j < _numberOfLinks)
					_vectLinks[j++] = link;
				else
					throw new System.Exception("There are more links in the graph than expected!");
			}
		}
		
		private void SetNoMoveableNode(bool noMoveableNode)
		{
			this._noMoveableNode = noMoveableNode;
		}
		public bool IsNoMoveableNode()
		{
			return this._noMoveableNode;
		}
		/// <summary>
		/// Computes a structure to associate node pairs to links.
		/// </summary>
		internal void ComputeWhatLinkBetweenTwoNodes(bool memorySavings)
		{
			// Capacity is n*n, so for example 50,000 nodes give 2,500,000,000, which overflows
			// int.
			_whatLinkBetweenTwoNodes = new KeyDataInt(_numberOfNodes*_numberOfNodes, false);
			{
				int i;
				int fromId, toId;
				Object link;
				Object from;
				Object to;
				for (i=0; i<_numberOfLinks; i++) 
				{
					link = _vectLinks[i];
					from = _graphModel.GetFrom(link);
					to = _graphModel.GetTo(link);
					fromId = _layoutData.GetIntIdentifier(from);
					toId = _layoutData.GetIntIdentifier(to);
					// Only one link is kept per unordered node pair; with parallel links, the one
					// with the highest index wins, and a reversed link overwrites the same key.
					_whatLinkBetweenTwoNodes.Put(ComputeUniqueIndex(fromId, toId, _numberOfNodes), i);
				}
			}
		}
		
		/// <summary>
		/// Maps an unordered pair to smaller + larger*n. For example, with n=10, (3,7) and (7,3)
		/// both give 3+70=73. Distinct pairs stay distinct while IDs are below n.
		/// </summary>
		public static int ComputeUniqueIndex(int nodeId1, int nodeId2, int numberOfNodes)
		{
			if (nodeId1 < nodeId2) 
			{
				return (nodeId1 + nodeId2 * numberOfNodes);
			}
			else 
			{
				return (nodeId2 + nodeId1 * numberOfNodes);
			}
		}
		
		/// <summary> Adjusts the layout region, taking the sizes of the nodes into account. The general code works
		/// under certain assumptions. Some algorithms can do better: they can make an exact ajustment,
		/// since they depend on this. This algorithm should not be used by other things than a layout
		/// graph. (Adjustment is based on heuristics and approximation. It will not work if there
		/// are large nodes.) 
		/// </summary>
		/// <returns> new rectangle</returns>
		public InternalRect GetModifiedLayoutRegion(InternalRect layoutRegion)
		{
			float maxWidth = 0;
			float maxHeight = 0;
			int n = GetNumberOfNodes();
			for (int i = 0; i < n; i++)
			{
				Object node = GetNode(i);
				InternalRect boundingBox = GraphModelUtil.BoundingBox(_graphModel, node);
				
				if (boundingBox.Width > maxWidth)
				{
					maxWidth = boundingBox.Width;
				}
				if (boundingBox.Height > maxHeight)
				{
					maxHeight = boundingBox.Height;
				}
			}
			// Shrinks the region by half the largest node extent on each side. For example,
			// maxWidth 20 moves X in by 10 and reduces Width by 20. Width or height can go
			// negative when nodes are larger than the region.
			return new InternalRect(layoutRegion.X + maxWidth * 0.5f, layoutRegion.Y + maxHeight * 0.5f, layoutRegion.Width - maxWidth, layoutRegion.Height - maxHeight);
		}

		internal sealed class ConnectedComponentTraversal : GraphModelDFS
		{
			internal TopologicalData __outerThis;
			private System.Collections.ArrayList _vectNodes2;
			private System.Collections.ArrayList _vectLinks2;
			private int _nNodes;
			private int _nLinks;

			internal ConnectedComponentTraversal(TopologicalData input__outerThis, IGraphModel graphModel, String temporaryPropName) : base(graphModel, temporaryPropName)
			{
				__outerThis = input__outerThis;
			}
			
			internal void  Execute(System.Object startNode, System.Collections.ArrayList vectNodes, System.Collections.ArrayList vectLinks)
			{
				_vectNodes2 = vectNodes;
				_vectLinks2 = vectLinks;
				_nNodes = 0;
				_nLinks = 0;
				// The DFS numbers nodes and links from 0 in the order they are visited,
				// overwriting any earlier IDs.
				base.Execute(startNode, true);
			}
			
			/// <summary> Call back for the mark node action. Puts a node in the array _vectNodes and marks the node to
			/// set the ID number in _layoutData. 
			/// </summary>
			/// <param name="node">A reference of a node.</param>
			protected internal override void MarkNode(System.Object node)
			{
				base.MarkNode(node);
				_vectNodes2.Add(node);
				__outerThis._layoutData.SetIntIdentifier(node, _nNodes++);
			}
			
			/// <summary> Call back for the mark link action. Puts a link in the array _vectLinks and marks the link to
			/// set the ID number in _layoutData. 
			/// </summary>
			/// <param name="link">A reference of a link.</param>
			protected internal override void MarkLink(System.Object link)
			{
				base.MarkLink(link);
				_vectLinks2.Add(link);
				__outerThis._layoutData.SetIntIdentifier(link, _nLinks++);
			}
			
			/// <summary> Clean up the graph model. Removes all marks.</summary>
			protected internal override void  Clean()
			{
				// Marks are removed only from elements collected during this traversal, not by
				// scanning the whole model.
				if (_graphModel == null)
					return ;
				int sizeNodes = _vectNodes2.Count;
				{
					int i;
					for (i = 0; i < sizeNodes; i++)
					{
						_graphModel.SetProperty(_vectNodes2[i], _propName, null);
					}
				}
				sizeNodes = _vectLinks2.Count;
				{
					int i;
					for (i = 0; i < sizeNodes; i++)
					{
						_graphModel.SetProperty(_vectLinks2[i], _propName, null);
					}
				}
			}
		} // -------------------------------- End of ConnectedComponentTraversal --------------------------------
	}
}
