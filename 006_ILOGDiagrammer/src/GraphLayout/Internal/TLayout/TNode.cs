using System;


namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	/// <exclude/>
	/// <summary>The <code>TNode</code> class provides all the information about a single node among
	/// a 2-dimensional <code>TGraph</code>.
	/// <p>
	/// Also used for extern API.</summary>
	/// <seealso cref="TGraph#TGraph">	
	/// </seealso>
	internal sealed class TNode : System.Object
	{
		/// <summary>
		/// Allocates the arrays that Reinitialize clears. The constructor calls this first, so
		/// Reinitialize never meets a null array.
		/// </summary>
		private void  InitBlock()
		{
			_subtreeCoordCorrection = new float[2];
			_firstVisibleAtBorder = new TPath[2][];
			for (int i = 0; i < 2; i++)
				_firstVisibleAtBorder[i] = new TPath[2];
		}
		/// <summary> The default constructor, that allocates all variables and set default values.<br>
		/// </summary>
		internal TNode()
		{
			InitBlock();
			_immediateParent = null;
			_originalParent = null;
			_children = null;
			_ewNeighbors = null;
			// A value of -1 means no children array exists. SetChildrenCapacity must run before
			// AddChild, or AddChild throws.
			_firstFreeChildrenSlot = - 1;
			_rootNodePreference = 0;
			
			_coord = new float[2];
			_coord[0] = 0.0f;
			_coord[1] = 0.0f;
			
			_orthSplitCoord = new float[2];
			_orthSplitCoord[0] = 0.0f;
			_orthSplitCoord[1] = 0.0f;
			
			_size = new float[2];
			_size[0] = 0.0f;
			_size[1] = 0.0f;
			
			_origSize = new float[2];
			_origSize[0] = 0.0f;
			_origSize[1] = 0.0f;
			
			_offsetToVirtualCenter = null;
			
			_realBounds = null;
			
			_alignmentStyle = 0;
			_origAlignmentStyle = 0;
			_bestAlignmentStyle = 0;
			
			// Reinitialize may run after InitBlock only, because it writes into the arrays
			// InitBlock creates.
			Reinitialize();
			
			_prevSibling = null;
			
			_iflag = 0;
			_sortValue = 0.0;
		}
		
		private TNode _immediateParent;
		private TNode _originalParent;
		private TNode[] _children;
		/// <summary>
		/// This is both the child count and the next insertion index. The range is -1 (no storage),
		/// then 0 up to _children.Length.
		/// </summary>
		private int _firstFreeChildrenSlot;
		private TNode[] _ewNeighbors;
		private int _rootNodePreference;
		private float[] _coord;
		private float[] _size;
		private float[] _origSize;
		private float[] _realBounds;
		/// <summary>
		/// These are four offsets: [0],[1] for x and [2],[3] for y, with the near side first. The
		/// array stays null unless SetBoundingBoxes supplies one.
		/// </summary>
		private float[] _offsetToVirtualCenter;
		private float[] _orthSplitCoord;
		private int _iflag;
		private int _alignmentStyle;
		private int _origAlignmentStyle;
		private int _bestAlignmentStyle;
		private double _sortValue;
		
		
		/// <summary>Coordinate correction (only to set relative coordinates because of sorting)</summary>
		private float[] _subtreeCoordCorrection;
		
		
		/// <summary>The previous node at same tree level</summary>
		private TNode _prevSibling;
		
		/// <summary>Refers for every shift direction and near and far of the node to the left topmost path cell of the same level where
		/// the node has been shifted to </summary>
		private TPath[][] _firstVisibleAtBorder;
		
		/// <summary>Re-set the subtree coordinate correction.</summary>
		/// <seealso cref="#getSubtreeCoordCorrection">	
		/// </seealso>
		/// <seealso cref="#setSubtreeCoordCorrection">	
		/// </seealso>
		internal void  Reinitialize()
		{
			// Only the per-pass scratch state is cleared here. Position, size and tree links are
			// kept.
			_subtreeCoordCorrection[0] = 0.0f;
			_subtreeCoordCorrection[1] = 0.0f;
			_firstVisibleAtBorder[0][0] = null;
			_firstVisibleAtBorder[1][0] = null;
			_firstVisibleAtBorder[0][1] = null;
			_firstVisibleAtBorder[1][1] = null;
		}
		
		/// <summary>Returns the immediate parent node.</summary>
		/// <returns>the immediate parent node</returns>
		internal TNode GetImmediateParent()
		{
			return _immediateParent;
		}
		
		/// <summary>Sets the immediate parent node.</summary>
		/// <param name="parent">the immediate parent node</param>
		internal void  SetImmediateParent(TNode parent)
		{
			_immediateParent = parent;
			// A node must not be both the parent and a child of this node. Setting the parent
			// drops it from the children list if it is there.
			if (_children != null) RemoveChild(parent);
		}
		
		/// <summary>Returns the original parent node.</summary>
		/// <returns>the original parent node</returns>
		internal TNode GetOriginalParent()
		{
			return _originalParent;
		}
		
		/// <summary>Sets the original parent node.</summary>
		/// <param name="parent">the original parent node</param>
		internal void  SetOriginalParent(TNode parent)
		{
			_originalParent = parent;
			// This also sets the immediate parent, so both links start out equal. The immediate
			// parent may be changed later on its own.
			SetImmediateParent(parent);
		}
		
		/// <summary>Returns the number of children of this node.</summary>
		/// <returns>the number of children of this node</returns>
		internal int GetNumberOfChildren()
		{
			// The -1 "no storage" state is reported as zero children.
			if (_firstFreeChildrenSlot <= 0)
			{
				return 0;
			}
			else
			{
				return _firstFreeChildrenSlot;
			}
		}
		
		/// <summary>Returns the child at a specified index.</summary>
		/// <param name="i">the index of the child</param>
		/// <returns>the child at the index</returns>
		internal TNode GetChild(int i)
		{
			return _children[i];
		}
		
		/// <summary>Returns the last child on the list of children.</summary>
		/// <returns>the last child of this node</returns>
		internal TNode GetLastChild()
		{
			// The caller must ensure there is at least one child. With no children the index is -1
			// and the call throws.
			return _children[_firstFreeChildrenSlot - 1];
		}
		
		/// <summary>Returns the first child in a real sorted list of children.</summary>
		/// <returns>the first child in a real sorted list of children</returns>
		internal TNode GetFirstRealChild()
		{
			if (_firstFreeChildrenSlot <= 0)
			{
				return null;
			}
			int index = 0;
			TNode child = GetChild(index);
			// Skips children that are this node's own east/west neighbours. The first remaining
			// one is the first real child.
			while (index < GetNumberOfChildren() - 1 && HasEastWestNeighbor(child))
				child = GetChild(++index);
			// The loop stops at the last index even when that child is a neighbour. This check
			// returns null when every child is a neighbour.
			if (HasEastWestNeighbor(child))
				return null;
			return child;
		}
		
		/// <summary>Returns the last child in a real sorted list of children.</summary>
		/// <returns>the last child in a real sorted list of children</returns>
		internal TNode GetLastRealChild()
		{
			if (_firstFreeChildrenSlot <= 0)
			{
				return null;
			}
			int index = GetNumberOfChildren() - 1;
			TNode child = GetChild(index);
			// Mirrors GetFirstRealChild, scanning from the end. It returns null when all children
			// are neighbours.
			while (index > 0 && HasEastWestNeighbor(child))
				child = GetChild(--index);
			if (HasEastWestNeighbor(child))
				return null;
			return child;
		}
		
		/// <summary>Returns the last child in a complete sorted list of children.</summary>
		/// <returns>the last child in a complete sorted list of children</returns>
		internal TNode GetLastVirtualChild()
		{
			TNode node = GetLastRealChild();
			if (node != null)
			{
				// Walks the far-neighbour chain of the last real child to reach the last node in
				// the complete order.
				while (node.GetEastWestNeighbor(1) != null)
				{
					node = node.GetEastWestNeighbor(1);
				}
			}
			return node;
		}
		
		/// <summary>Returns an iterator for all children of this node with no sorted order.</summary>
		/// <returns>an iterator for all children with no sorted order</returns>
		internal TNodeIterator GetChildren()
		{
			return new TChildrenIterator(this);
		}
		
		/// <summary>Returns an iterator for only all real children of this node in real sorted order.</summary>
		/// <returns>an iterator for only all real children in real sorted order</returns>
		internal TNodeIterator GetRealChildren()
		{
			return new TRealChildrenIterator(this);
		}
		
		/// <summary>Returns an iterator for all real and virtual children of this node in complete sorted order.</summary>
		/// <returns>an iterator for all real and virtual children in complete sorted order</returns>
		internal TNodeIterator GetVirtualChildren()
		{
			return new TVirtualChildrenIterator(this);
		}
		
		/// <summary>Sets the capacity for children.</summary>
		/// <param name="maxNumberOfChildren">the capacity for children</param>
		internal void  SetChildrenCapacity(int maxNumberOfChildren)
		{
			if (maxNumberOfChildren > 0)
			{
				// Any children added before are discarded, not copied.
				_children = new TNode[maxNumberOfChildren];
				_firstFreeChildrenSlot = 0;
			}
			else
			{
				_children = null;
				_firstFreeChildrenSlot = - 1;
			}
		}
		
		/// <summary>Adds a child node at the end of the list of children.</summary>
		/// <param name="child">the child node to be added</param>
		internal void  AddChild(TNode child)
		{
			// if node is already child do nothing
			TNodeIterator iter = GetChildren();
			// Adding a node that is already a child does nothing, so repeated adds cannot create
			// duplicate entries.
			while (iter.HasNext())
			{
				if (iter.Next() == child)
					return ;
			}
			// The fixed capacity is never grown. Adding past it, or before any capacity was set,
			// throws.
			if ((_firstFreeChildrenSlot < 0) || (_firstFreeChildrenSlot >= _children.Length))
			{
				throw new System.Exception("Children capacity exceeded");
			}
			_children[_firstFreeChildrenSlot++] = child;
		}
		
		/// <summary>Removes a child node from the list of children.</summary>
		/// <param name="child">the child node to be removed</param>
		internal void  RemoveChild(TNode child)
		{
			for (int i = 0; i < GetNumberOfChildren(); i++)
			{
				if (GetChild(i) == child)
				{
					// Shifts the tail one slot left to close the gap and keep the children
					// contiguous. For example, removing index 1 of [a,b,c] gives [a,c].
					Array.Copy(_children, i + 1, _children, i, _firstFreeChildrenSlot - i - 1);
					_firstFreeChildrenSlot--;
					// Clears the freed slot so the array holds no stale reference past the count.
					_children[_firstFreeChildrenSlot] = null;
					return ;
				}
			}
		}
		
		/// <summary>Sorts the children list of this node dependend of its sort values.
		/// <p>
		/// Does not change the sorting order of the root node(s).
		/// <p>
		/// Disables re-sorting for all sorted cousins.
		/// <p></summary>
		/// <param name="graph">the graph object</param>
		/// <param name="initial">initial or final sorting</param>
		internal void  SortChildren(TGraph graph, bool initial)
		{
			// Radial and tip-over-both-sides layouts use their own sorts. All other layouts use
			// the coordinate-based orthogonal sort.
			if (!initial && IsTipOverBothSides())
			{
				SortChildrenForTipOverBothSides(graph);
			}
			else if (graph.IsRadialLayout())
			{
				SortChildrenForRadial(graph, initial);
			}
			else
			{
				SortChildrenForNonRadial(graph, initial);
			}
		}
		
		/// <summary>Sorting the orthogonal order of children, when the layout is not radial. </summary>
		private void  SortChildrenForNonRadial(TGraph graph, bool initial)
		{
			if (GetNumberOfChildren() > 1)
			{
				TNode node;
				
				TNodeIterator iter = GetChildren();
				while (iter.HasNext())
				{
					node = iter.Next();
					// Each child's key is computed before sorting, because the comparator reads
					// only the stored sort values.
					node.SetSortValue(node.OrthogonalOrder(graph));
				}
				
				// The comparator uses the child count at construction time, so children must not
				// be added or removed while sorting.
				TNode.ChildrenSort comparator = new TNode.ChildrenSort(this, this, initial);
				
				comparator.Sort();
				comparator.Dispose();
			}
		}
		
		/// <summary>Sorting the orthogonal order of children for tip-over-both-sides style. </summary>
		private void  SortChildrenForTipOverBothSides(TGraph graph)
		{
			if (GetNumberOfChildren() > 1)
			{
				TNode node0, node1;
				
				int dir = graph.GetFlowDirection();
				int irel = graph.GetDirTowardsLeaves();
				// There are two axes, so the orthogonal axis is the one that is not the leaf axis.
				int iorth = 1 - irel;
				// Flow directions 2 and 3 reverse the x and y axis respectively. This keeps
				// sorting ascending in flow order.
				float[] fac = new float[] { (dir == 2) ? - 1.0f : 1.0f, (dir == 3) ? - 1.0f : 1.0f };
				
				TNodeIterator iter = GetChildren();
				while (iter.HasNext())
				{
					node0 = iter.Next();
					node0.SetSortValue(node0.GetCenter(irel) * fac[irel]);
				}
				
				TNode.ChildrenSort comparator = new TNode.ChildrenSort(this, this, false);
				
				comparator.Sort();
				comparator.Dispose();
				
				// After sorting along the leaf axis, children are taken in consecutive pairs
				// (0,1), (2,3) and so on. Within a pair, the one with the smaller orthogonal
				// coordinate comes first. With an odd count the last child stays unpaired.
				for (int i = 0; i < _firstFreeChildrenSlot - 1; i += 2)
				{
					node0 = _children[i];
					node1 = _children[i + 1];
					if (node0.GetCenter(iorth) * fac[iorth] > node1.GetCenter(iorth) * fac[iorth])
					{
						// switch the nodes
						_children[i] = node1;
						_children[i + 1] = node0;
					}
				}
			}
		}
		
		/// <summary>Sorting the orthogonal order of children, when the layout is radial. </summary>
		private void  SortChildrenForRadial(TGraph graph, bool initial)
		{
			if (GetNumberOfChildren() > 1)
			{
				float gx, gy; // towards global center
				
				// Angles are measured around the center of the topmost ancestor, not around this
				// node.
				TNode node = this; // towards global center
				while (node.GetImmediateParent() != null)
					node = node.GetImmediateParent();
				
				gx = node.GetCenter(0);
				gy = node.GetCenter(1);
				
				TNode child;
				
				TNodeIterator iter = GetChildren();
				while (iter.HasNext())
				{
					child = iter.Next();
					if (graph.GetFlowDirection() == 1 || graph.GetFlowDirection() == 2)
					{
						// Flow directions 1 and 2 run the angle the other way. For example, an
						// angle of 1.0 becomes 2π - 1.0 ≈ 5.283.
						child.SetSortValue(6.283185307179586 - child.Angle(gx, gy)); //2 * pi
					}
					else
					{
						child.SetSortValue(child.Angle(gx, gy));
					}
				}
				
				TNode.ChildrenSort comparator = new TNode.ChildrenSort(this, this, initial);
				
				comparator.Sort();
				
				TNode task = GetChild(0);
				double max;
				
				// The root has no incoming link, so its first child is the one lying furthest
				// along the leaf axis. That means the largest coordinate when the flow direction
				// is below 2, else the smallest.
				if (GetImmediateParent() == null)
				{
					int idir = graph.GetDirTowardsLeaves();
					bool sign = graph.GetFlowDirection() < 2;
					
					gx = task.GetCenter(idir);
					
					for (int i = 1; i < GetNumberOfChildren(); i++)
					{
						child = GetChild(i);
						if (sign && child.GetCenter(idir) > gx || !sign && child.GetCenter(idir) < gx)
						{
							gx = child.GetCenter(idir);
							task = child;
						}
					}
				}
				else
				{
					TNode prevChild = GetLastChild();
					// For a non-root node, the first child is the one after the widest angular
					// gap. The gap that wraps from the last child back to the first is measured as
					// first + 2π - last.
					max = task.GetSortValue() + 6.283185307179586 - prevChild.GetSortValue(); //2 * pi
					prevChild = task;
					
					for (int i = 1; i < GetNumberOfChildren(); i++)
					{
						child = GetChild(i);
						// Example: sort values 0.5, 1.0, 5.0. The wrap gap is 0.5 + 6.283 - 5.0 ≈
						// 1.783, but the gap from 1.0 to 5.0 is 4.0. So the child at 5.0 becomes
						// the first.
						double tmp = child.GetSortValue() - prevChild.GetSortValue();
						if (tmp > max)
						{
							max = tmp;
							task = child;
						}
						prevChild = child;
					}
				}
				
				if (task != GetChild(0))
				{
					// Rotates all angles so the chosen child gets 0, and wraps negatives back into
					// [0, 2π). In the example, 5.0 → 0, 0.5 → 1.783 and 1.0 → 2.283. Re-sorting
					// then gives the order 5.0, 0.5, 1.0.
					max = - task.GetSortValue();
					
					iter = GetChildren();
					while (iter.HasNext())
					{
						child = iter.Next();
						child.AddSortValue(max);
						if (child.GetSortValue() < 0)
						{
							child.AddSortValue(6.283185307179586);
						}
					}
					
					comparator.Sort();
				}
				comparator.Dispose();
			}
		}
		
		/// <summary>Returns the previous node at the same level of the tree from this node's view.</summary>
		/// <returns>the previous node at the same tree level</returns>
		internal TNode GetPrevSibling()
		{
			return _prevSibling;
		}
		
		/// <summary>Recursive local function for nodes at the same tree level to sign the previous real node.</summary>
		internal void  InitPrevSiblings()
		{
			TNode prevChild = null;
			
			// The near neighbour (index 0) comes before this node in its level, and the far
			// neighbour (index 1) comes after it. The links are set both ways, and the walk
			// recurses into each neighbour.
			TNode east = GetEastWestNeighbor(0);
			if (east != null)
			{
				_prevSibling = east;
				east.InitPrevSiblings();
			}
			TNode west = GetEastWestNeighbor(1);
			if (west != null)
			{
				west._prevSibling = this;
				west.InitPrevSiblings();
			}
			// Children follow in complete virtual order. The first one gets null as its previous
			// sibling, and each later one points to the child before it.
			TNodeIterator iter = GetVirtualChildren();
			while (iter.HasNext())
			{
				TNode child = iter.Next();
				child._prevSibling = prevChild;
				prevChild = child;
				child.InitPrevSiblings();
			}
		}
		
		/// <summary>Sets the previous node at same tree level.</summary>
		/// <param name="node">the previous node at same tree level</param>
		internal void  SetPrevNode(TNode node)
		{
			_prevSibling = node;
		}
		
		/// <summary>Returns the prev node of the same tree level where this node has laid out the links.</summary>
		/// <returns>the prev node of the same tree level where this node has laid out the links</returns>
		internal TNode GetPrevNode()
		{
			return _prevSibling;
		}
		
		/// <summary>Gets the first visible atom at border.</summary>
		/// <param name="dir">the shift direction</param>
		/// <param name="lowerOrHigher">near or far </param>
		/// <returns>the first visible at border</returns>
		internal TPath GetFirstVisibleAtBorder(int dir, int lowerOrHigher)
		{
			// dir and lowerOrHigher must each be 0 or 1.
			return _firstVisibleAtBorder[dir][lowerOrHigher];
		}
		
		/// <summary>Sets the first visible atom at border.</summary>
		/// <param name="dir">the shift direction</param>
		/// <param name="lowerOrHigher">near or far </param>
		/// <param name="pathCell">the first visible at border</param>
		internal void  SetFirstVisibleAtBorder(int dir, int lowerOrHigher, TPath pathCell)
		{
			_firstVisibleAtBorder[dir][lowerOrHigher] = pathCell;
		}
		
		/// <summary>East/West-Neighbors may be null, this means undefined.
		/// <p>
		/// Returns the East or West neighbor of this node.</summary>
		/// <param name="i">the index of the neighbor</param>
		/// <returns>the East or West neighbor of this node</returns>
		internal TNode GetEastWestNeighbor(int i)
		{
			if (_ewNeighbors == null)
				return null;
			// This returns null both when no neighbours were ever set and when the given slot is
			// empty.
			return _ewNeighbors[i];
		}
		
		/// <summary>East/West-Neighbors may be null, this means undefined.
		/// <p>
		/// Sets the East or West neighbor of this node.</summary>
		/// <param name="i">the index of the neighbor</param>
		/// <param name="node">the East or West neighbor of this node</param>
		internal void  SetEastWestNeighbor(int i, TNode node)
		{
			// Clearing a slot never allocates. The two-slot array is created only on the first
			// non-null assignment.
			if (node == null)
			{
				if (_ewNeighbors != null)
					_ewNeighbors[i] = null;
			}
			else
			{
				if (_ewNeighbors == null)
				{
					_ewNeighbors = new TNode[2];
					_ewNeighbors[0] = null;
					_ewNeighbors[1] = null;
				}
				_ewNeighbors[i] = node;
			}
		}
		
		/// <summary>Validates that no node called east and west, if this is impossible, we set both to undefined.</summary>
		internal void  ValidateEastWestNeighbor()
		{
			// Fix input assertion
			if (GetEastWestNeighbor(0) == GetEastWestNeighbor(1))
			{
				SetEastWestNeighbor(0, null);
			}
			
			// Validate all children
			
			TNode node;
			
			TNodeIterator iter = GetChildren();
			while (iter.HasNext())
			{
				node = iter.Next();
				// A tip-over parent keeps only the far neighbours of its children. A both-sides
				// tip-over parent keeps neither neighbour.
				if (IsTipOver())
				{
					node.SetEastWestNeighbor(0, null);
				}
				else if (IsTipOverBothSides())
				{
					node.SetEastWestNeighbor(0, null);
					node.SetEastWestNeighbor(1, null);
				}
				// Validation is recursive, so the whole subtree below this node is checked.
				node.ValidateEastWestNeighbor();
			}
			
			// Validate self
			
			for (int idx = 0; idx <= 1; idx++)
			{
				node = GetEastWestNeighbor(idx);
				if (node != null)
				{
					// A neighbour must be a child of this node. A neighbour that itself has a
					// neighbour on the opposite side is also dropped, so chains run one way only.
					if (node.GetImmediateParent() != this)
					{
						SetEastWestNeighbor(idx, null);
					}
					else if (node.GetEastWestNeighbor(1 - idx) != null)
					{
						SetEastWestNeighbor(idx, null);
					}
				}
			}
		}
		
		/// <summary>Returns true, if this node is east resp. west neighbor of its parent,
		/// <p>
		/// otherwise returns false.</summary>
		/// <param name="i">the index of the neighbor</param>
		/// <returns>true, if this node id east resp. west neighbor of its parent</returns>
		internal bool IsEastWestNeighbor(int i)
		{
			TNode parent = GetImmediateParent();
			
			if (parent == null)
				return false;
			if (parent._ewNeighbors == null)
				return false;
			
			if (parent._ewNeighbors[i] == this)
				return true;
			return false;
		}
		
		/// <summary>Checks if the specified node is east or west neighbor of this node.</summary>
		/// <param name="node">the node to be checked</param>
		/// <returns>if the specified node is east or west neighbor of this node or not</returns>
		internal bool HasEastWestNeighbor(TNode node)
		{
			// A node counts as a neighbour only when this node is also its immediate parent.
			if (node.GetImmediateParent() != this)
				return false;
			if (_ewNeighbors == null)
				return false;
			
			if (_ewNeighbors[0] == node)
				return true;
			if (_ewNeighbors[1] == node)
				return true;
			return false;
		}
		
		/// <summary>Checks if the specified node is east or west neighbor of this node.</summary>
		/// <param name="i">the index of the neighbor</param>
		/// <param name="node">the node to be checked</param>
		/// <returns>if the specified node is east or west neighbor or not</returns>
		internal bool HasEastWestNeighbor(int i, TNode node)
		{
			if (node.GetImmediateParent() != this)
				return false;
			if (_ewNeighbors == null)
				return false;
			
			if (_ewNeighbors[i] == node)
				return true;
			return false;
		}
		
		/// <summary>Mirror all values of this node.</summary>
		/// <param name="coordinateIndex">x or y value</param>
		internal void  Mirror(int coordinateIndex)
		{
			// This reflects the box across 0 on the given axis. For example, a node at 10 with
			// size 4 spans 10..14, and after mirroring it spans -14..-10.
			_coord[coordinateIndex] = - _coord[coordinateIndex] - _size[coordinateIndex];
			_orthSplitCoord[coordinateIndex] = - _orthSplitCoord[coordinateIndex];
			
			// The virtual-center offsets must be mirrored together with the box, or the virtual
			// center no longer matches the mirrored node.
			MirrorOffsetsToVirtualCenter(coordinateIndex);
		}
		
		/// <summary>Mirrors the offsets to virtual center for that node.</summary>
		/// <param name="coordinateIndex">the coordinate index</param>
		internal void  MirrorOffsetsToVirtualCenter(int coordinateIndex)
		{
			if (_offsetToVirtualCenter != null)
			{
				// On the mirrored axis both offsets change sign. On the other axis the near and
				// far offsets swap places. For axis 0, [0],[1] are negated and [2],[3] are
				// exchanged.
				int i1 = 2 * coordinateIndex;
				int i2 = 2 - 2 * coordinateIndex;
				
				_offsetToVirtualCenter[i1] = - _offsetToVirtualCenter[i1];
				_offsetToVirtualCenter[i1 + 1] = - _offsetToVirtualCenter[i1 + 1];
				
				float v = _offsetToVirtualCenter[i2];
				_offsetToVirtualCenter[i2] = _offsetToVirtualCenter[i2 + 1];
				_offsetToVirtualCenter[i2 + 1] = v;
			}
		}
		
		/// <summary>Shift the nodes' coordinates by a specified count of pixels.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the shift distance</param>
		internal void  ShiftCoord(int index, float coord)
		{
			_coord[index] += coord;
			// The split coordinate moves with the node, so their relative position stays the same.
			_orthSplitCoord[index] += coord;
		}
		
		/// <summary>Sets the center coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new center coordinate</param>
		internal void  SetCenter(int index, float coord)
		{
			_coord[index] = coord - 0.5f * _size[index];
		}
		
		/// <summary>Gets the center coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the center coordinate</returns>
		internal float GetCenter(int index)
		{
			return _coord[index] + 0.5f * _size[index];
		}
		
		/// <summary>Auxiliary to check whether the virual center is unchanged.</summary>
		private bool HasDifferentVirtualCenter()
		{
			// always "false", if not incremental mode
			if (_offsetToVirtualCenter == null)
				return false;
			
			// always "false", if node's size is null
			if (_size[0] == 0.0f && _size[1] == 0.0f)
				return false;
			
			// all conditions are set for using virtual centers
			return true;
		}
		
		/// <summary>Sets the virtual center coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new virtual center coordinate</param>
		internal void  SetVirtualCenter(int index, float coord)
		{
			if (HasDifferentVirtualCenter())
				_coord[index] = coord - 0.5f * (_size[index] + _offsetToVirtualCenter[2 * index] + _offsetToVirtualCenter[2 * index + 1]);
			else
				SetCenter(index, coord);
		}
		
		/// <summary> Sets the virtual center coordinate of this node with respect to
		/// whether it is considered from the view of the top/left or bottom/right side;
		/// necessary for top node positions in radial layouts at incremental mode.</summary>
		internal void  SetVirtualCenter(int index, bool topleftside, float coord)
		{
			if (HasDifferentVirtualCenter())
				_coord[index] = coord - 0.5f * _size[index] - _offsetToVirtualCenter[2 * index + (topleftside?0:1)];
			else
				SetCenter(index, coord);
		}
		
		
		/// <summary>Gets the virtual center coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the virtual center coordinate</returns>
		internal float GetVirtualCenter(int index)
		{
			if (HasDifferentVirtualCenter())
				return _coord[index] + 0.5f * (_size[index] + _offsetToVirtualCenter[2 * index] + _offsetToVirtualCenter[2 * index + 1]);
			else
				return GetCenter(index);
		}
		
		
		/// <summary> Gets the virtual center coordinate of this node with respect to
		/// whether it is considered from the view of the top/left or bottom/right side;
		/// necessary for top node positions in radial layouts at incremental mode.</summary>
		internal float GetVirtualCenter(int index, bool topleftside)
		{
			if (HasDifferentVirtualCenter())
				return _coord[index] + 0.5f * _size[index] + _offsetToVirtualCenter[2 * index + (topleftside?0:1)];
			else
				return GetCenter(index);
		}
		
		
		
		/// <summary>Sets the max coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new max coordinate</param>
		internal void  SetMaxCoord(int index, float coord)
		{
			_coord[index] = coord - _size[index];
		}
		
		/// <summary>Gets the max coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the max coordinate</returns>
		internal float GetMaxCoord(int index)
		{
			return _coord[index] + _size[index];
		}
		
		/// <summary>Sets the min coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new min coordinate</param>
		internal void  SetMinCoord(int index, float coord)
		{
			_coord[index] = coord;
		}
		
		/// <summary>Gets the min coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the min coordinate</returns>
		internal float GetMinCoord(int index)
		{
			return _coord[index];
		}
		
		/// <summary>Sets the size of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="size">the new size</param>
		internal void  SetSize(int index, float size)
		{
			_size[index] = size;
		}
		
		/// <summary>Gets the size of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the size</returns>
		internal float GetSize(int index)
		{
			return _size[index];
		}
		
		/// <summary>Gets the original size of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the original size</returns>
		internal float GetOriginalSize(int index)
		{
			return _origSize[index];
		}
		
		
		/// <summary>Sets the real and the size bounding boxes of this node using the original and real boxes and the offsets.</summary>
		/// <param name="origBBox">the original bounding box</param>
		/// <param name="realBBox">the real bounding box</param>
		/// <param name="offsetToVirtualCenter">the offset to virtual center array</param>
		/// <param name="respectNodeSizes">whether the node's size is used for the layout</param>
		/// <param name="radialLayout">whether the virual layout is radial</param>
		internal void  SetBoundingBoxes(InternalRect origBBox, InternalRect realBBox, float[] offsetToVirtualCenter, bool respectNodeSizes, bool radialLayout)
		{
			// Real bounds are stored only when they differ from the layout box. They are kept as
			// an offset from its corner plus the real width and height.
			if (!(realBBox.Equals(origBBox)))
			{
				_realBounds = new float[4];
				_realBounds[0] = realBBox.X - origBBox.X;
				_realBounds[1] = realBBox.Y - origBBox.Y;
				_realBounds[2] = realBBox.Width;
				_realBounds[3] = realBBox.Height;
			}
			
			_offsetToVirtualCenter = offsetToVirtualCenter;
			
			// A negative width or height is turned into a positive size, and the min coordinate
			// moves to the other corner. For example, x 50 with width -20 gives x 30 and size 20.
			if (origBBox.Width >= 0)
			{
				_coord[0] = origBBox.X;
				_origSize[0] = origBBox.Width;
			}
			else
			{
				_coord[0] = origBBox.X + origBBox.Width;
				_origSize[0] = - origBBox.Width;
			}
			
			if (origBBox.Height >= 0)
			{
				_coord[1] = origBBox.Y;
				_origSize[1] = origBBox.Height;
			}
			else
			{
				_coord[1] = origBBox.Y + origBBox.Height;
				_origSize[1] = - origBBox.Height;
			}
			
			// When sizes are ignored, or the box is empty, the node becomes a point at its virtual
			// center. For example, x 30, width 20 and offsets 4 and 6 give x 45 with size 0.
			if (!respectNodeSizes || _origSize[0] == 0 && _origSize[1] == 0)
			{
				_coord[0] += 0.5f * (GetOriginalSize(0) + GetOffsetToVirtualCenter(0) + GetOffsetToVirtualCenter(1));
				_coord[1] += 0.5f * (GetOriginalSize(1) + GetOffsetToVirtualCenter(2) + GetOffsetToVirtualCenter(3));
				_size[0] = _size[1] = 0.0f;
			}
			else
			{
				if (radialLayout)
				{
					double sx = _origSize[0];
					double sy = _origSize[1];
					// Radial layouts use the box diagonal for both axes, so the node fits at any
					// angle. For example, a 30 by 40 box becomes 50 by 50.
					float d = (float) System.Math.Sqrt(sx * sx + sy * sy);
					_size[0] = _size[1] = d;
				}
				else
				{
					_size[0] = _origSize[0];
					_size[1] = _origSize[1];
				}
			}
		}
		
		
		/// <summary>Gets the offset to virtual center or zero, if no virtual centers are given.</summary>
		/// <param name="side">the side</param>
		/// <returns>the offset to virtual center</returns>
		internal float GetOffsetToVirtualCenter(int side)
		{
			if (_offsetToVirtualCenter == null)
				return 0.0f;
			else
				return _offsetToVirtualCenter[side];
		}
		
		/// <summary>Gets the offset to real top left.</summary>
		/// <param name="index">the index</param>
		/// <returns>the offset to real top left</returns>
		internal float GetOffsetToRealTopLeft(int index)
		{
			// Without stored real bounds the offset is 0, so the real box equals the layout box.
			if (_realBounds == null)
				return 0.0f;
			else
				return _realBounds[index];
		}
		
		/// <summary>Gets the real min coordinate of this node.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the real min coordinate</returns>
		internal float GetRealMinCoord(int index)
		{
			if (_realBounds == null)
				return GetMinCoord(index);
			else
				return _coord[index] + _realBounds[index];
		}

        /// <summary>Gets the real size of this node.</summary>
        /// <param name="index">x or y value</param>
        /// <returns>the real size, if respectNodeSizes is true</returns>
        internal float GetRealSize(int index)
        {
            if (_realBounds == null)
                return GetSize(index);
            else
                return _realBounds[2 + index];
        }
		
        /// <summary>To finish the job of the layout algorithm: set the original sizes and the coordinates back to their original values.</summary>
        /// <param name="respectNodeSizes">whether the node's size is used for the layout</param>
        internal void  SetBackToOriginalSize(bool respectNodeSizes)
		{
			// The centers are read before the sizes change. This keeps the node centered where the
			// layout placed it.
			float centerX = GetCenter(0);
			float centerY = GetCenter(1);
			float sizeX = GetOriginalSize(0);
			float sizeY = GetOriginalSize(1);
			
			if (respectNodeSizes)
			{
				SetSize(0, sizeX);
				SetSize(1, sizeY);
				SetCenter(0, centerX);
				SetCenter(1, centerY);
			}
			else
			{
				// This reverses the point shift made in SetBoundingBoxes. The virtual-center point
				// goes back to the original min corner with the original size.
				centerX -= 0.5f * (sizeX + GetOffsetToVirtualCenter(0) + GetOffsetToVirtualCenter(1));
				centerY -= 0.5f * (sizeY + GetOffsetToVirtualCenter(2) + GetOffsetToVirtualCenter(3));
				SetSize(0, sizeX);
				SetSize(1, sizeY);
				SetMinCoord(0, centerX);
				SetMinCoord(1, centerY);
			}
		}
		
		/// <summary>Returns the angle of this node to the given center (x; y).</summary>
		/// <param name="x">the center's first coordinate</param>
		/// <param name="y">the center's second coordinate</param>
		/// <returns>the node's angle </returns>
		internal double Angle(float x, float y)
		{
			return LayoutUtil.Angle(x, y, GetCenter(0), GetCenter(1));
		}
		
		/// <summary>Utility that sign the orthogonal order of children, dependend on the flow direction of the layout and the tree
		/// levels.</summary>
		/// <param name="graph">the graph object</param>
		/// <returns>the orthogonal order of children</returns>
		private double OrthogonalOrder(TGraph graph)
		{
			// Builds a scalar sort key from the min corner. On the reversed axis of flow
			// directions 2 and 3, the key uses the max corner with a negated sign, so "first in
			// flow" still sorts low.
			float[] coord = new float[2];
			int[] sign = new int[2];
			
			coord[0] = GetMinCoord(0);
			coord[1] = GetMinCoord(1);
			
			sign[0] = 1;
			sign[1] = 1;
			
			int dir = graph.GetFlowDirection();
			switch (dir)
			{
				
				case 2: 
					sign[0] = - 1;
					coord[0] = GetMaxCoord(0);
					break;
				
				case 3: 
					sign[1] = - 1;
					coord[1] = GetMaxCoord(1);
					break;
				}
			
			// In level layouts, the leaf-axis position depends on level justification: the center
			// for 0, and the far edge in flow order for 1.
			if (graph.IsLevelLayout())
			{
				// diretion towards which the tree is layouted
				int idir = graph.GetDirTowardsLeaves();
				switch (graph.GetLevelJustification())
				{
					
					case 0: 
						coord[idir] = GetCenter(idir);
						break;
					
					case 1: 
						if (sign[idir] < 0)
							coord[idir] = GetMinCoord(idir);
						else
							coord[idir] = GetMaxCoord(idir);
						break;
					}
			}
			
			// Only one axis counts. Tip-over children are ordered along the axis picked by dir %
			// 2, and other children along the remaining axis. A root node keeps both axes.
			if (GetImmediateParent() != null)
			{
				if (GetImmediateParent().IsTipOverFromCoord(graph))
				{
					sign[1 - dir % 2] = 0;
				}
				else
				{
					sign[dir % 2] = 0;
				}
			}
			
			// Example: dir 0, coordinates (10, 40), y weight zeroed. The key is then 10.
			return (double) sign[0] * coord[0] + (double) sign[1] * coord[1];
		}
		
		/// <summary>Gets the orth split coordinate.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the orth split coordinate</returns>
		internal float GetOrthSplitCoord(int index)
		{
			return _orthSplitCoord[index];
		}
		
		/// <summary>Sets the orth split coordinate.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new orth split coordinate</param>
		internal void  SetOrthSplitCoord(int index, float coord)
		{
			_orthSplitCoord[index] = coord;
		}
		
		/// <summary>Gets the subtree coordinate correction.</summary>
		/// <param name="index">x or y value</param>
		/// <returns>the subtree coordinate correction</returns>
		internal float GetSubtreeCoordCorrection(int index)
		{
			return _subtreeCoordCorrection[index];
		}
		
		/// <summary>Sets the subtree coordinate correction.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="coord">the new subtree coordinate correction</param>
		internal void  SetSubtreeCoordCorrection(int index, float coord)
		{
			_subtreeCoordCorrection[index] = coord;
		}
		
		/// <summary>Shifts the subtree coordinate correction.</summary>
		/// <param name="index">x or y value</param>
		/// <param name="dist">the shift distance</param>
		internal void  ShiftSubtreeCoordCorrection(int index, float dist)
		{
			// The correction accumulates, so repeated shifts add up. Reinitialize resets it to 0.
			_subtreeCoordCorrection[index] += dist;
		}
		
		/// <summary>Gets the alignment style of this node.</summary>
		/// <returns>the current alignment style</returns>
		internal int GetAlignmentStyle()
		{
			return _alignmentStyle;
		}
		
		/// <summary>Sets the alignment style of this node.</summary>
		/// <param name="alignmentStyle">the new alignment style</param>
		internal void  SetAlignmentStyle(int alignmentStyle)
		{
			_alignmentStyle = alignmentStyle;
		}
		
		/// <summary>Stores the original alignment style of  this node.</summary>
		internal void  StoreOriginalAlignmentStyle()
		{
			// The store/restore pairs save one earlier alignment style each, so the style can be
			// changed for a trial and then reverted.
			_origAlignmentStyle = _alignmentStyle;
		}
		
		/// <summary>Restores the original alignment style of  this node.</summary>
		internal void  RestoreOriginalAlignmentStyle()
		{
			_alignmentStyle = _origAlignmentStyle;
		}
		
		/// <summary>Stores the best alignment style of  this node.</summary>
		internal void  StoreBestAlignmentStyle()
		{
			_bestAlignmentStyle = _alignmentStyle;
		}
		
		/// <summary>Restores the best alignment style of  this node.</summary>
		internal void  RestoreBestAlignmentStyle()
		{
			_alignmentStyle = _bestAlignmentStyle;
		}
		
		/// <summary> Returns whether this node has assigned the auto-tiped over style.</summary>
		/// <returns> whether this node has assigned the auto-tiped over style</returns>
		internal bool IsTipOver()
		{
			return _alignmentStyle == 10;
		}
		
		/// <summary> Returns whether this node has assigned the auto-tiped over style, called by both sides of its parent's level.</summary>
		/// <returns> whether this node has assigned the auto-tiped over style, called by both sides of its parent's level</returns>
		internal bool IsTipOverBothSides()
		{
			return _alignmentStyle == 11;
		}
		
		/// <summary> Utility for the sorting order from view of the parent node: returns whether
		/// at least one real child of this node allows a tip-over arrangement.
		/// Does not check the alignment style!</summary>
		private bool IsTipOverFromCoord(TGraph graph)
		{
			int rel = graph.GetDirTowardsLeaves();
			
			bool shift = true;
			float left = 0.0F, right = 0.0F;
			
			TNode node = GetFirstRealChild();
			if (node == null)
			return false;
			
			float globalLeft = node.GetMinCoord(0);
			float globalRight = node.GetMaxCoord(0);
			float globalTop = node.GetMinCoord(1);
			float globalBottom = node.GetMaxCoord(1);
			
			TNodeIterator iter = GetRealChildren();
			while (iter.HasNext())
        {
            node = iter.Next();
            if (shift)
            {
                // Coordinates of 0,0 start the overlap interval with the current child. Any later
                // child lying fully outside the interval clears the shift flag. Otherwise the
                // interval grows to include the child.
                if (left == 0.0F && right == 0.0F)
                {
                    left = node.GetMinCoord(rel);
                    right = node.GetMaxCoord(rel);
                }
                else
                {
                    if (node.GetMinCoord(rel) > right)
                        shift = false;
                    else if (node.GetMaxCoord(rel) < left)
                        shift = false;
                    if (node.GetMinCoord(rel) < left)
                        left = node.GetMinCoord(rel);
                    if (node.GetMaxCoord(rel) > right)
                        right = node.GetMaxCoord(rel);
                }
            }
            // The overall bounding box of the real children is collected regardless of the shift
            // flag.
            if (node.GetMinCoord(0) < globalLeft)
                globalLeft = node.GetMinCoord(0);
            if (node.GetMaxCoord(0) > globalRight)
                globalRight = node.GetMaxCoord(0);
            if (node.GetMinCoord(1) < globalTop)
                globalTop = node.GetMinCoord(1);
            if (node.GetMaxCoord(1) > globalBottom)
                globalBottom = node.GetMaxCoord(1);
        }
			
			float hcenter = GetCenter(0);
			float vcenter = GetCenter(1);
			
			if (!shift)
			{
				// The center must be outside the children's box horizontally and vertically. Being
				// outside on one axis alone gives false.
				if (hcenter < globalLeft || hcenter > globalRight)
					return (vcenter < globalTop || vcenter > globalBottom);
			}
			return false;
		}
		
		/// <summary>Returns whether this node has assigned self tipping and can only assign that style automatically</summary>
		/// <returns>whether this node has assigned self tipping and can only assign that style automatically</returns>
		internal bool CanAutoTipOver()
		{
			if (IsTipOver())
			return false;
			// Auto tip-over needs at least two children, none of which has a near neighbour. A
			// node already set to tip-over is excluded.
			if (GetNumberOfChildren() < 2)
			return false;
			for (int i = 0; i < GetNumberOfChildren(); i++)
			{
				if (GetChild(i).GetEastWestNeighbor(TLayoutConstants.NEAR) != null) return false;
			}
			return true;
		}
		
		
		/// <summary>Gets the layout iterative steps of the last visit.</summary>
		/// <param name="visitedLevel">layout iterative step for visiation</param>
		/// <returns>true, if the level of the last visit is lower than for current visiation</returns>
		internal bool IsVisited(int visitedLevel)
		{
			// True means the stored step is below the given level, so the node is still to be
			// visited at that level, even though the name says otherwise.
			return _iflag < visitedLevel;
		}
		
		/// <summary>Returns an integer value, normally representing the layout iterative step of the last visit. </summary>
		/// <returns>an integer value</returns>
		internal int GetIndex()
		{
			return _iflag;
		}
		
		/// <summary>Sets an integer value, normally for representing the layout iterative step of the last visit.</summary>
		/// <param name="v">the new integer value</param>
		internal void  SetIndex(int v)
		{
			_iflag = v;
		}
		
		/// <summary> Gets the preferred integer for considering that node to be a root node of a tree/graph or not.
		/// <p>
		/// Nodes with higher values have higher preferences to be nodes of greater trees or to be the root node of simple trees.
		/// <p>
		/// Helper method [for extern use].</summary>
		/// <returns> the preferred integer for being root node</returns>
		internal int GetRootNodePreference()
		{
			return _rootNodePreference;
		}
		
		/// <summary> Changes the preferred integer for considering that node to be the root node, if at least half of the declared nodes building the
		/// tree(s) will be used.
		/// <p>
		/// Nodes with higher values have higher preferences to be root nodes.          
		/// Helper method [for extern use].</summary>
		/// <param name="x">the preferred integer for being a root node</param>
		internal void  SetRootNodePreference(int x)
		{
			_rootNodePreference = x;
		}
		
		/// <summary>Returns the sort value of a node (normally)</summary>
		/// <returns> sort value</returns>
		internal double GetSortValue()
		{
			return _sortValue;
		}
		
		/// <summary>Sets the sort value of a node (normally)</summary>
		/// <param name="x">new sort value</param>
		internal void  SetSortValue(double x)
		{
			_sortValue = x;
		}
		
		/// <summary>Addsition a value to the sort value of a node (normally)</summary>
		/// <param name="x">additional sort value</param>
		private void  AddSortValue(double x)
		{
			_sortValue += x;
		}
		
		/// <summary>
		/// Sorts the parent's children in place through index-based Compare and Swap. The count is
		/// fixed when the sorter is created.
		/// </summary>
		internal class ChildrenSort : QuickSort
		{
			internal TNode __outerThis;
			internal bool _initial;
			internal int _numberOfElements;
			
			internal ChildrenSort(TNode input__outerThis, TNode node, bool initial)
            {
                __outerThis = input__outerThis;
                _numberOfElements = node.GetNumberOfChildren();
                _initial = initial;
            }
			
			internal void  Sort()
			{
				Sort(_numberOfElements);
			}
			internal void  Dispose()
			{
			}
			protected internal override int Compare(int loc1, int loc2)
			{
				TNode node0 = __outerThis.GetChild(loc1);
				TNode node1 = __outerThis.GetChild(loc2);
				
				// The near neighbour of the parent always sorts before everything else. If both
				// nodes are near neighbours, the result depends on argument order.
				if (__outerThis.HasEastWestNeighbor(TLayoutConstants.NEAR, node0))
				{
					return - 1;
				}
				if (__outerThis.HasEastWestNeighbor(TLayoutConstants.NEAR, node1))
				{
					return 1;
				}
				// The far neighbour sorts first in the initial sort and last in the final sort.
				if (__outerThis.HasEastWestNeighbor(TLayoutConstants.FAR, node0))
				{
					if (!_initial)
						return 1;
					return - 1;
				}
				if (__outerThis.HasEastWestNeighbor(TLayoutConstants.FAR, node1))
				{
					if (!_initial)
						return - 1;
					return 1;
				}
				
				// Ties return 0, so children with equal keys have no defined relative order after
				// sorting.
				if (node0.GetSortValue() == node1.GetSortValue())
					return 0;
				
				if (node0.GetSortValue() < node1.GetSortValue())
					return -1;
				
				return 1;
			}
			
			/// <summary>
			/// Writes straight to the backing array. Going through a setter would be checked
			/// against the child count.
			/// </summary>
			protected internal override void  Swap(int loc1, int loc2)
			{
				TNode node = __outerThis.GetChild(loc1);
				
				__outerThis._children[loc1] = __outerThis.GetChild(loc2);
				__outerThis._children[loc2] = node;
			}
		}
		
		/// <summary>
		/// Visits only the children that are not this node's east/west neighbours, in array order.
		/// The skip runs before each return, so HasNext is exact.
		/// </summary>
		internal class TRealChildrenIterator : TNodeIterator
		{
			internal TNode __outerThis;
			internal int count;
			
			
			internal TRealChildrenIterator(TNode input__outerThis) : base()
			{
				__outerThis = input__outerThis;
				count = 0;
				while (count < __outerThis._firstFreeChildrenSlot && __outerThis.HasEastWestNeighbor(__outerThis.GetChild(count)))
					count++;
			}
			
			public bool HasNext()
			{
				return count < __outerThis._firstFreeChildrenSlot;
			}
			
			public TNode Next()
			{
				TNode node = __outerThis.GetChild(count++);
				while (count < __outerThis._firstFreeChildrenSlot && __outerThis.HasEastWestNeighbor(__outerThis.GetChild(count)))
					count++;
				return node;
			}
		}
		
		/// <summary>
		/// Yields the complete order. For each real child it gives first the start of its near
		/// chain, then the nodes walking back toward the real child, then the far chain.
		/// </summary>
		internal class TVirtualChildrenIterator : TNodeIterator
		{
			internal TNode __outerThis;
			internal int count;
			internal bool isRight;
			internal TNode actChild;
			
			internal TVirtualChildrenIterator(TNode input__outerThis) : base()
			{
				__outerThis = input__outerThis;
				count = 0;
				isRight = false;
				actChild = null;
				
				if (MoveCountToRealChild())
				{
					// With no real child, actChild stays null and the iteration is empty.
					actChild = GetFirstChild(count);
				}
			}
			
			public bool HasNext()
			{
				return !(actChild == null);
			}
			
			public TNode Next()
			{
				TNode node = actChild;
				// When a branch is used up, the next real child is found and its near chain
				// begins.
				actChild = GetChildAfterActChild(count);
				if (actChild == null)
				{
					count++;
					if (MoveCountToRealChild())
					{
						actChild = GetFirstChild(count);
					}
				}
				return node;
			}
			
			
			private bool MoveCountToRealChild()
			{
				int size = __outerThis.GetNumberOfChildren();
				
				while (count < size && __outerThis.HasEastWestNeighbor(__outerThis.GetChild(count)))
					count++;
				
				return (count < size);
			}
			private TNode GetFirstChild(int branch)
			{
				TNode help = __outerThis.GetChild(branch);
				
				// Follows near links to the outermost node, which is the first node yielded for
				// this branch.
				while (help.GetEastWestNeighbor(TLayoutConstants.NEAR) != null)
				{
					help = help.GetEastWestNeighbor(TLayoutConstants.NEAR);
				}
				
				isRight = false;
				
				return help;
			}
			private TNode GetChildAfterActChild(int branch)
			{
				// Once the real child has been passed, only far links are followed.
				if (actChild == __outerThis.GetChild(branch) || isRight)
				{
					isRight = true;
					return actChild.GetEastWestNeighbor(TLayoutConstants.FAR);
				}
				else
				{
					//actChild != __outerThis.getChild(count) && isRight==false
					TNode help = __outerThis.GetChild(branch);
					// Before the real child, the next node is the one whose near link points at
					// the current node. The search starts from the real child and moves outward.
					while (help.GetEastWestNeighbor(TLayoutConstants.NEAR) != actChild)
					{
						help = help.GetEastWestNeighbor(TLayoutConstants.NEAR);
					}
					
					return help;
				}
			}
		}
		
		/// <summary>
		/// Visits all children in raw array order, including neighbours. The count is re-read on
		/// every call, so changing the children during a walk changes what it yields.
		/// </summary>
		private class TChildrenIterator : TNodeIterator
		{
			private TNode __outerThis;
			internal int count;
			
			internal TChildrenIterator(TNode input__outerThis)
			{
				__outerThis = input__outerThis;
				count = 0;
			}
			
			public bool HasNext()
			{
				return count < __outerThis._firstFreeChildrenSlot;
			}
			
			public TNode Next()
			{
				return __outerThis.GetChild(count++);
			}
		}
	}
}
