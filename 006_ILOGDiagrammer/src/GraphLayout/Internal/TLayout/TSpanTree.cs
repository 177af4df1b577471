/*
 * Builds a spanning forest over a TGraph by reordering the graph's node array in place, so that
 * each tree fills a contiguous breadth-first block. Run numbers the nodes and sorts their children
 * by index. It then repeatedly picks the unplaced node with the highest root preference and grows
 * its tree, dropping child links to nodes already placed. Afterwards the roots are moved to the
 * front and may be hung under the invisible root; children are then resorted heuristically, and
 * tip-over-both-sides parents get chains of dummy nodes.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	/// <summary>
	/// This class is used for to calculate the spanning tree.
	/// </summary>
	sealed internal class TSpanTree : TGraphAlgorithm
	{
		/// <summary>
		/// Boundary between placed and unplaced nodes: positions below it already belong to a tree,
		/// and the search for the next root starts here.
		/// </summary>
		private int _firstUnvisitedIndex;
		/// <summary>
		/// TSpanTree constructor
		/// </summary>
		/// <param name="graph">the graph instance</param>
		internal TSpanTree ( TGraph graph ) : base ( graph )
		{
			_firstUnvisitedIndex = 0;
		}
		/// <summary>
		/// Performs the cleaning-up.
		/// </summary>
		internal override void DisposeIt ()
		{
			base.DisposeIt ();
		}
		/// <summary>
		/// Performs the layout algorithm.
		/// </summary>
		internal void Run ()
		{
			TGraph graph = GetGraph ();
			int nodeNumber = graph.GetNumberOfNodes();

			// Seven points per node are budgeted: one per node each for the index sort, the
			// breadth-first walk and the heuristic sort, plus four bulk additions of the node
			// count.
			StartStep(graph.GetPercForSpanTree(), 7 * nodeNumber);

			// 1) Sort children by index
			for(int i=0; i<nodeNumber; i++)
			{
				TNode t = graph.GetNode(i);
				t.SetIndex(i);
				t.SortChildren (graph,true);
                AddPercPoints(1);
                LayoutStepPerformed();
			}

			// 2) Create the spanning trees
			_firstUnvisitedIndex = 0;
			// Starting at position 1 keeps the invisible root out of the root search and out of
			// every tree.
			TNode invisibleRoot = graph.GetInvisibleRoot ();
			if (invisibleRoot != null)
				_firstUnvisitedIndex = 1;

			TNode root = SearchRootNode ();
			int numberOfTrees = 0;
			// The loop ends once every position is placed, because SearchRootNode then has no
			// candidate and returns null.
			while (root != null)
			{
				numberOfTrees++;
				CalcSpanningTree (root);
				root = SearchRootNode();
			}
			ResortRootNodes ();

			if (invisibleRoot != null)
			{
				// With several trees, the parentless nodes after position 0 become children of the
				// invisible root; with a single tree, the invisible root is instead swapped to
				// position 1.
				if (numberOfTrees > 1)
				{
					invisibleRoot.SetChildrenCapacity(numberOfTrees);
					// Stopping at the first node with a parent relies on ResortRootNodes having
					// moved all roots to the front.
					for(int i=1; i<nodeNumber && graph.GetNode(i).GetImmediateParent() == null; i++)
					{
						TNode t = graph.GetNode(i);
						invisibleRoot.AddChild (t);
						t.SetOriginalParent(invisibleRoot);
					}
				}
				else if (nodeNumber>1)
					graph.SwapPosition (invisibleRoot,1);
			}

            AddPercPoints(nodeNumber);
            LayoutStepPerformed();

			bool radialLayout = graph.IsRadialLayout();

			for(int i=0; i<nodeNumber && graph.GetNode(i).GetImmediateParent() == null; i++)
			{
				TNode t = graph.GetNode(i);
				if (radialLayout)
				{
					t.SetEastWestNeighbor(0,null);
					t.SetEastWestNeighbor(1,null);
				}
				t.ValidateEastWestNeighbor();
			}

            AddPercPoints(nodeNumber);
            LayoutStepPerformed();

			// 3) Sort children by heuristical order
			for(int i=0; i<nodeNumber; i++)
			{
				graph.GetNode(i).SortChildren (graph,false);
                AddPercPoints(1);
                LayoutStepPerformed();
			}
			RearrangeTipOverBothSides ();

            LayoutStepPerformed();

			// Re-read because RearrangeTipOverBothSides may have added dummy nodes.
			nodeNumber = graph.GetNumberOfNodes(); // node number might have changed.
			for(int i=0; i<nodeNumber && graph.GetNode(i).GetImmediateParent() == null; i++)
				graph.GetNode(i).InitPrevSiblings();

            AddPercPoints(nodeNumber);
            LayoutStepPerformed();

			graph.CalcMaxDepth ();

            AddPercPoints(nodeNumber);
            LayoutStepPerformed();
		}
		/// <summary>
		/// Searches for the root node for the next tree.
		/// </summary>
		/// <returns>the root node</returns>
		private TNode SearchRootNode ()
		{
			TGraph graph = GetGraph();
			int numberOfNodes = graph.GetNumberOfNodes();
			int maxRootPref = 0;
			TNode result = null;

			for(int i=_firstUnvisitedIndex; i<numberOfNodes; i++)
			{
				TNode node = graph.GetNode(i);
				// The first candidate is taken whatever its preference, so a root is found while
				// any node is unplaced; the strict comparison keeps the lowest index on ties.
				if (result == null || node.GetRootNodePreference() > maxRootPref)
				{
					result = node;
					maxRootPref = node.GetRootNodePreference();
				}
			}
			return result;
		}
		/// <summary>
		/// Calculates one spanning tree.
		/// </summary>
		private void CalcSpanningTree ( TNode root )
		{
			TGraph graph = GetGraph ();
			int begin    = _firstUnvisitedIndex;
			// The node array doubles as a breadth-first queue: begin is its head and
			// _firstUnvisitedIndex its tail.
			graph.SwapPosition (root,_firstUnvisitedIndex++);

			while (begin < _firstUnvisitedIndex)
			{
				TNode node = graph.GetNode(begin++);

                AddPercPoints(1);
                LayoutStepPerformed();

				for(int i=0; i<node.GetNumberOfChildren (); i++)
				{
					TNode child = node.GetChild (i);
					// Unvisited children are appended to the queue; otherwise the link is dropped
					// from the tree, and i is decremented so the child shifted into slot i is not
					// skipped.
					if (child.IsVisited(_firstUnvisitedIndex) == false)
					{
						child.SetOriginalParent (node);
						graph.SwapPosition (child,_firstUnvisitedIndex++);
					}
					else
					{
						node.RemoveChild (child);
						i--;
					}
				}
			}
		}
		/// <summary>
		/// Reassures that all root nodes are located at the beginning of the node index
		/// </summary>
		private void ResortRootNodes ()
		{
			TGraph graph = GetGraph ();
			int numberOfNodes = graph.GetNumberOfNodes ();

			int currTreeCount = 0;
			// Each parentless node moves to the next free front slot, so roots keep their relative
			// order.
			for(int i=0; i<numberOfNodes; i++)
			{
				TNode node = graph.GetNode(i);
				if (node.GetImmediateParent () == null)
					graph.SwapPosition (node,currTreeCount++);
			}
		}

		/// <summary>
		/// Moves children that are tipOverBothSides to the left in order to have straight odd/even cut lines
		/// </summary>
		private void RearrangeTipOverBothSides ()
		{
			TGraph graph = GetGraph ();
			if (graph.IsRadialLayout())
				return;

			int numberOfNodes = graph.GetNumberOfNodes ();
			int numberOfTotallyNewNodes = 0;

			// Counting all dummies first lets the capacity grow once; both loops use the old
			// count, so new dummies are not themselves processed.
			for(int i=0; i<numberOfNodes; i++)
				numberOfTotallyNewNodes += CalcTipOverBothSidesDummyNodes (graph.GetNode (i));

			if (numberOfTotallyNewNodes > 0)
			{
				graph.IncreaseNodeCapacity (numberOfTotallyNewNodes);
				for(int i=0; i<numberOfNodes; i++)
					CreateTipOverBothSidesDummyNodes (graph.GetNode (i));
			}
		}

		private int CalcTipOverBothSidesDummyNodes (TNode node)
		{
			if (!node.IsTipOverBothSides ())
				return 0;

			if (node.GetNumberOfChildren () <= 1)
				return 0;

			// One dummy per pair of children, rounded up: 5 children need 3 dummies, 4 need 2.
			return (node.GetNumberOfChildren () + 1) / 2;
		}

		private void CreateTipOverBothSidesDummyNodes (TNode node)
		{
			int numOfChildren = node.GetNumberOfChildren ();
			if (node.IsTipOverBothSides ())
			{
				if (numOfChildren <= 1)
				{
					// To prevent side switching 
					node.SetAlignmentStyle (0);
					return;
				}

				TGraph graph = GetGraph ();
				int i;
				TNode[] allChildren = new TNode[numOfChildren];
				for(i=0; i<numOfChildren; i++)
					allChildren[i] = node.GetChild(i);
				// Only the first dummy stays a direct child; the original children are re-parented
				// beneath the dummy chain.
				node.SetChildrenCapacity(1);

				TNode fatherDummy,leftDummy,rightDummy=null;
				int direction = graph.GetDirTowardsLeaves();
				float newSize = 0;
				bool lastDummy = false;
				i = 0;
				node.AddChild (fatherDummy = graph.CreateDummyNode ());
				fatherDummy.SetImmediateParent (node);
				while (i < numOfChildren)
				{
					if (i >= numOfChildren - 2)
						lastDummy = true;
					// Each dummy holds a west child, the next dummy and an east child; the last
					// one holds the remaining one or two children.
					fatherDummy.SetChildrenCapacity(lastDummy?numOfChildren-i:3);
					newSize = allChildren[i].GetSize(direction);
					// The dummy gets zero size in the other direction and, towards the leaves, the
					// larger of its children's sizes.
					fatherDummy.SetSize(1-direction, 0);
					fatherDummy.SetSize(direction, newSize);
					allChildren[i].SetImmediateParent(fatherDummy);
					fatherDummy.AddChild (allChildren[i]);
					fatherDummy.SetEastWestNeighbor(0,allChildren[i]);
					if (++i >= numOfChildren)
						return;

					if (!lastDummy)
					{
						fatherDummy.AddChild (rightDummy = graph.CreateDummyNode ());
						rightDummy.SetImmediateParent (fatherDummy);
					}

					newSize = allChildren[i].GetSize(direction);
					if (newSize > fatherDummy.GetSize(direction))
						fatherDummy.SetSize (direction,newSize);
					allChildren[i].SetImmediateParent(fatherDummy);
					fatherDummy.AddChild (allChildren[i]);
					fatherDummy.SetEastWestNeighbor(1,allChildren[i]);

					if (++i >= numOfChildren)
						return;

					// For 5 children the chain is (c0, d2, c1), then d2 holds (c2, d3, c3), then
					// d3 holds (c4).
					fatherDummy = rightDummy;
				}
			}
		}

	} // class TSpanTree
} // namespace
