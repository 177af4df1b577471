namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using System;
	using ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning;
	
	/// Internal class used to represent a graph level, its supernodes (leaves
	/// of the nested subgraphs) stricto sensu and their links.
	/// 
	/// The segments of a link are not contained within a level at a particular
	/// step of the layout algorithm.  When the levels are first built after
	/// filtering, the segments are stored in a separate structure so as every
	/// algorithm (like decross) can be performed on nodes without being burdened by the
	/// segments.
	/// 
	/// Given that it is useful to keep all the elements needed in an algorithm
	/// but not during another algorithm at a particular point of the layout,
	/// the following concept is used: some items, node or segments for example
	/// are constant ; others (some fields of the nodes, for example) are
	/// variable.  The layout is built by different steps (the decross, the
	/// compaction steps for example), and each algorithm uses some variable
	/// items.
	/// 
	/// To save memory, Levels contains the nodes, but they have pointers to
	/// their child- and parent- links.
	internal sealed class HLevel:HGraphMember
	{
		/// Justification values used when placing the nodes of a level.
		private const int JustifyMin = -1;
		private const int JustifyCenter = 0;
		private const int JustifyMax = 1;
		
		/// Local to a level
		private HNode[] _nodes;
		private HNode[] _nodesWhenSwimLanesAreUsed;
		private int _firstFreeNodeSlot;
		private float[] _coord;
		private float[] _size;
		private float _fromForkCoord;
		private float _toForkCoord;
		private HNode _westExtremeNode;
		private HNode _eastExtremeNode;
		private HRPGraph _constraintNetwork;
		
		private int _numberOfCrossings;
		private int _generalIntValue;
		private bool _flagsUpToDate;
		private bool _hasNodesWithSpecPos;
		private bool[] _hasFixedNodes;
		
		internal HLevel()
		{
			Init();
		}
		
		private void  Init()
		{
			_nodes = null;
			_firstFreeNodeSlot = - 1;
			_coord = new float[2];
			_coord[0] = 0.0f;
			_coord[1] = 0.0f;
			_size = new float[2];
			_size[0] = 0.0f;
			_size[1] = 0.0f;
			_fromForkCoord = 0.0f;
			_toForkCoord = 0.0f;
			_westExtremeNode = null;
			_eastExtremeNode = null;
			_constraintNetwork = null;
			_flagsUpToDate = true;
			_hasNodesWithSpecPos = false;
			_hasFixedNodes = new bool[2];
			_hasFixedNodes[0] = false;
			_hasFixedNodes[1] = false;
		}
		
		/// This method sets the initial size of the nodes array (_nodes). 
		internal void  SetCapacity(int numberOfNodes)
		{
			// A non-positive capacity on a fresh level leaves _nodes null and the count at -1,
			// which the iterators and GetNodesCount treat as empty.
			if (_nodes == null)
			{
				if (numberOfNodes > 0)
				{
					_nodes = new HNode[numberOfNodes];
					_firstFreeNodeSlot = 0;
				}
			}
			else
			{
				if (numberOfNodes > _nodes.Length)
				// needs to resize _nodes 
				{
					HNode[] oldNodes = _nodes;
					_nodes = new HNode[numberOfNodes];
					// Only the occupied slots are copied; the slots past _firstFreeNodeSlot are
					// left null in the larger array.
					for (int i = 0; i < _firstFreeNodeSlot; _nodes[i] = oldNodes[i++]);
				}
			}
		}
		
		/// This method adds a node to the node array (_nodes) of a level. 
		internal void  Add(HNode node)
		{
			// No growth is done here; SetCapacity must have reserved enough slots, otherwise the
			// store runs past the array.
			_nodes[_firstFreeNodeSlot++] = node;
			// Positions and fixed/special-position flags are recomputed lazily by UpdateInfo.
			MarkInfoOutOfDate();
		}
		
		/// This method removes a node from the node array (_nodes) of a level. 
		internal void  Remove(HNode node)
		{
			for (int i = 0; i < _firstFreeNodeSlot; i++)
			{
				if (_nodes[i] == node)
				{
					// Shifting the tail left keeps the remaining nodes in their level order; a
					// node not found leaves the array unchanged.
					System.Array.Copy((System.Array) _nodes, i + 1, (System.Array) _nodes, i, _firstFreeNodeSlot - i - 1);
					_firstFreeNodeSlot--;
					break;
				}
			}
			MarkInfoOutOfDate();
		}
		
		internal void  MarkInfoOutOfDate()
		{
			_flagsUpToDate = false;
		}
		
		/// <summary>
		/// Recomputes the cached flags and also renumbers each node's position to its array index,
		/// which the iterators' Init(node) depend on.
		/// </summary>
		internal void  UpdateInfo()
		{
			if ((!_flagsUpToDate))
			{
				_hasNodesWithSpecPos = false;
				_hasFixedNodes[0] = false;
				_hasFixedNodes[1] = false;
				for (int i = 0; i < _firstFreeNodeSlot; i++)
				{
					if (_nodes[i].IsFixedForIncremental(0))
						_hasFixedNodes[0] = true;
					if (_nodes[i].IsFixedForIncremental(1))
						_hasFixedNodes[1] = true;
					if (_nodes[i].GetSpecPositionInLevel() >= 0)
						_hasNodesWithSpecPos = true;
					_nodes[i].SetPositionInLevel(i);
				}
				_flagsUpToDate = true;
			}
		}
		
		internal HNode[] GetNodesField()
		{
			return _nodes;
		}
		
		internal void  SetNodesField(HNode[] nodes)
		{
			_nodes = nodes;
			// The whole array is taken as occupied, so it must hold no null slots.
			_firstFreeNodeSlot = nodes.Length;
			MarkInfoOutOfDate();
		}
		
		internal void  TrimNodesField()
		{
			if (_nodes.Length == _firstFreeNodeSlot)
				return ;
			HNode[] arrayOfNode = new HNode[_firstFreeNodeSlot];
			for (int i = 0; i < _firstFreeNodeSlot; arrayOfNode[i] = _nodes[i++])
			;
			_nodes = arrayOfNode;
		}
		
		/// This method returns a forward iterator on the nodes of this level. 
		internal HNodeIterator GetNodes()
		{
			if (_nodes != null)
			{
				return new AnonClass_1(this);
			}
			return new AnonClass_2();
		}

		private class AnonClass_1:HNodeIterator
		{
			private void  InitBlock(HLevel enclosingInstance)
			{
				this.__outerThis = enclosingInstance;
			}
			private HLevel __outerThis;
			internal int count;
			internal AnonClass_1(HLevel enclosingInstance)
			{
				if (enclosingInstance != null)
				{
					InitBlock(enclosingInstance);
				}
				count = 0;
			}
			public void  Init(HNode node)
			{
				if (node != null)
				{
					// Starting from a node relies on its stored position matching its index, so
					// UpdateInfo or StoreLevelPositionsInNodes must have run since the last
					// change.
					count = node.GetPositionInLevel();
				}
			}
			public bool HasNext()
			{
				return (count < __outerThis._firstFreeNodeSlot);
			}
			public HNode Next()
			{
				return __outerThis._nodes[count++];
			}
		}

		private class AnonClass_2:HNodeIterator
		{
			public bool HasNext()
			{
				return false;
			}
			public HNode Next()
			{
				return null;
			}
			public void  Init(HNode node)
			{
			}
		}
		
		/// This method returns a backward iterator on the nodes of this level. 
		internal HNodeIterator GetNodesBackward()
		{
			if (_nodes != null)
			{
				return new AnonClass_3(this);
			}
			return new AnonClass_4();
		}

		private class AnonClass_3:HNodeIterator
		{
			private void  InitBlock(HLevel enclosingInstance)
			{
				this.__outerThis = enclosingInstance;
			}
			private HLevel __outerThis;
			internal int count;
			internal AnonClass_3(HLevel enclosingInstance)
			{
				if (enclosingInstance != null)
				{
					InitBlock(enclosingInstance);
				}
				// Starts at the last occupied slot; with no nodes this is -1 or lower and HasNext
				// is false at once.
				count = __outerThis._firstFreeNodeSlot - 1;
			}
			public void  Init(HNode node)
			{
				if (node != null)
				{
					// The given node itself is the first one returned, then iteration walks toward
					// index 0.
					count = node.GetPositionInLevel();
				}
			}
			public bool HasNext()
			{
				return (count >= 0);
			}
			public HNode Next()
			{
				return __outerThis._nodes[count--];
			}
		}

		private class AnonClass_4:HNodeIterator
		{
			public bool HasNext()
			{
				return false;
			}
			public HNode Next()
			{
				return null;
			}
			public void  Init(HNode node)
			{
			}
		}
		
		/// This method returns the count of the nodes of _nodes. 
		internal int GetNodesCount()
		{
			if (_firstFreeNodeSlot <= 0)
				return 0;
			return _firstFreeNodeSlot;
		}
		
		/// This method returns the (index)th node of this level. 
		internal HNode GetNode(int index)
		{
			return _nodes[index];
		}
		
		internal void  BuildNodesFieldForSwimLanes(HSwimLane[] orderedSwimLanes)
		{
			// Trimming first makes _nodes.Length equal the node count, which the size computation
			// below relies on.
			TrimNodesField();
			// The border array has one slot per node plus one border node between each pair of
			// consecutive swim lanes; e.g. 5 nodes and 3 lanes give 7 slots. The nodes must
			// already be grouped in the order of orderedSwimLanes, and the last lane gets no
			// trailing border node.
			int index = _nodes.Length + orderedSwimLanes.Length - 1;
			_nodesWhenSwimLanesAreUsed = new HNode[index];
			int newNodesIndex = 0, orderedSIIndex = 0;
			HSwimLane currentSL = orderedSwimLanes[orderedSIIndex];
			for (index = 0; index < _nodes.Length; )
			{
				// A node outside the current lane means the lane is finished: its border node goes
				// in and the next lane is taken, without consuming the node, so empty lanes in
				// between still get their own border node.
				if (_nodes[index].GetSwimLane() != currentSL)
				{
					_nodesWhenSwimLanesAreUsed[newNodesIndex++] = currentSL.GetBorderNode(GetNumID());
					orderedSIIndex++;
					currentSL = orderedSwimLanes[orderedSIIndex];
				}
				else
				{
					_nodesWhenSwimLanesAreUsed[newNodesIndex++] = _nodes[index];
					index++;
				}
			}
			// Lanes after the last node still need their separating border nodes so the array is
			// filled to its full length.
			while (orderedSIIndex < orderedSwimLanes.Length - 1)
			{
				_nodesWhenSwimLanesAreUsed[newNodesIndex++] = currentSL.GetBorderNode(GetNumID());
				orderedSIIndex++;
				currentSL = orderedSwimLanes[orderedSIIndex];
			}
		}
		
		internal void  SwapNodesFieldForSwimLanes()
		{
			// Swapping rather than copying lets a second call restore the plain node array;
			// positions are refreshed at once because every node index changes.
			HNode[] tempNodes = _nodesWhenSwimLanesAreUsed;
			_nodesWhenSwimLanesAreUsed = _nodes;
			_nodes = tempNodes;
			_firstFreeNodeSlot = _nodes.Length;
			_flagsUpToDate = false;
			UpdateInfo();
		}
		
		/// This method returns an iterator of the forward segments of the nodes 
		internal HSegmentIterator GetSegmentsFrom()
		{
			if (_nodes != null)
			{
				return new AnonClass_5(this);
			}
			return new AnonClass_6();
		}

		private class AnonClass_5:HSegmentIterator
		{
			private void  InitBlock(HLevel enclosingInstance)
			{
				this.__outerThis = enclosingInstance;
			}
			private HLevel __outerThis;
			internal int count;
			internal HSegmentIterator iter;
			internal AnonClass_5(HLevel enclosingInstance)
			{
				if (enclosingInstance != null)
				{
					InitBlock(enclosingInstance);
				}
				count = 0;
				iter = MoveToNextIter();
			}
			private HSegmentIterator MoveToNextIter()
			{
				// Nodes without outgoing segments are skipped so iter is null only when the whole
				// level is exhausted; HasNext depends on that.
				while (count < __outerThis._firstFreeNodeSlot)
				{
					if (__outerThis._nodes[count++].GetSegmentsFromCount() > 0)
					{
						return __outerThis._nodes[count - 1].GetSegmentsFrom();
					}
				}
				return null;
			}
			public bool HasNext()
			{
				return (iter != null);
			}
			public HSegment Next()
			{
				HSegment retSegment = iter.Next();
				// Advancing eagerly after each segment keeps HasNext a plain null test.
				if (!iter.HasNext())
					iter = MoveToNextIter();
				return retSegment;
			}
			public void  Remove()
			{
				throw new System.Exception("HSegmentIterator.remove() in Level Segment Iterator");
			}
		}

		private class AnonClass_6:HSegmentIterator
		{
			public bool HasNext()
			{
				return false;
			}
			public HSegment Next()
			{
				return null;
			}
			public void  Remove()
			{
			}
		}
		
		/// This method returns an iterator of the backward segments of the nodes 
		internal HSegmentIterator GetSegmentsTo()
		{
			if (_nodes != null)
			{
				return new AnonClass_7(this);
			}
			return new AnonClass_8();
		}

		private class AnonClass_7:HSegmentIterator
		{
			private void  InitBlock(HLevel enclosingInstance)
			{
				this.__outerThis = enclosingInstance;
			}
			private HLevel __outerThis;
			internal int count;
			internal HSegmentIterator iter;
			internal AnonClass_7(HLevel enclosingInstance)
			{
				if (enclosingInstance != null)
				{
					InitBlock(enclosingInstance);
				}
				count = 0;
				iter = MoveToNextIter();
			}
			private HSegmentIterator MoveToNextIter()
			{
				// Same walk as the forward segment iterator, over each node's incoming segments.
				while (count < __outerThis._firstFreeNodeSlot)
				{
					if (__outerThis._nodes[count++].GetSegmentsToCount() > 0)
					{
						return __outerThis._nodes[count - 1].GetSegmentsTo();
					}
				}
				return null;
			}
			public bool HasNext()
			{
				return (iter != null);
			}
			public HSegment Next()
			{
				HSegment retSegment = iter.Next();
				if (!iter.HasNext())
					iter = MoveToNextIter();
				return retSegment;
			}
			public void  Remove()
			{
				throw new System.Exception("HSegmentIterator.remove() in Level Segment Iterator");
			}
		}

		private class AnonClass_8:HSegmentIterator
		{
			public bool HasNext()
			{
				return false;
			}
			public HSegment Next()
			{
				return null;
			}
			public void  Remove()
			{
			}
		}
		
		/// Methods to handle coords and sizes on one axis.
		internal void  SetCoord(int index, float coord)
		{
			_coord[index] = coord;
		}
		
		internal float GetCoord(int index)
		{
			return _coord[index];
		}
		
		internal void  SetSize(int index, float size)
		{
			_size[index] = size;
		}
		
		internal float GetSize(int index)
		{
			return _size[index];
		}
		
		/// This method returns the largest size of the nodes of this level. 
		internal float GetLargestSize(int index)
		{
			float size = 0.0f, nodeSize;
			HNodeIterator nodeIter = GetNodes();
			while (nodeIter.HasNext())
			{
				nodeSize = nodeIter.Next().GetSize(index);
				if (nodeSize > size)
					size = nodeSize;
			}
			return size;
		}
		
		/// This method sets the mincoord and the size of the level and also
		/// sets the coord of all the nodes. 
		internal void  SetCoord(int index, float minCoord, float maxCoord, int justification)
		{
			HNodeIterator nodeIter = GetNodes();
			// The level extent starts at the requested interval and only grows to cover nodes
			// reaching outside it.
			float minCoordSoFar = minCoord, coordLimit = maxCoord;
			HNode node;
			float nodeMinCoord;
			while (nodeIter.HasNext())
			{
				node = nodeIter.Next();
				// Nodes fixed for incremental layout keep their coordinate but still widen the
				// level bounds below.
				if (!node.IsFixedForIncremental(index))
				{
					if (node.IsDummyNode())
					{
						// Upper bypass dummies are pushed to the max side and lower ones to the
						// min side; other dummies are always centred whatever the justification.
						if (node.IsUpperBypassNode())
							node.SetCoord(index, maxCoord - node.GetSize(index));
						else if (node.IsLowerBypassNode())
							node.SetCoord(index, minCoord);
						else
							node.SetCoord(index, 0.5f * (minCoord + maxCoord - node.GetSize(index)));
					}
					else
					{
						switch (justification)
						{
							case JustifyMin: 
								node.SetCoord(index, minCoord);
								break;
							
							case JustifyCenter: 
								node.SetCoord(index, 0.5f * (minCoord + maxCoord - node.GetSize(index)));
								break;
							
							case JustifyMax: 
								node.SetCoord(index, maxCoord - node.GetSize(index));
								break;
							}
					}
				}
				nodeMinCoord = node.GetCoord(index);
				if (nodeMinCoord < minCoordSoFar)
					minCoordSoFar = nodeMinCoord;
				nodeMinCoord = node.GetCoord(index) + node.GetSize(index);
				if (nodeMinCoord > coordLimit)
					coordLimit = nodeMinCoord;
			}
			SetCoord(index, minCoordSoFar);
			SetSize(index, coordLimit - minCoordSoFar);
		}
		
		/// This method sets the mincoord and the size of the level and also
		/// sets the coord of all the nodes. 
		/// It works as "SetCoord", however, it is used when the initial
		/// position of the level has been modified very locally. Indeed,
		/// it propagate the constraint through the incident edges of every
		/// node. 
		internal void  SetCoordWithLinkUpdate(int index, float minCoord, float maxCoord, int justification)
		{
			HNodeIterator nodeIter = GetNodes();
			float minCoordSoFar = minCoord, coordLimit = maxCoord;
			HNode node;
			float nodeMinCoord;
			while (nodeIter.HasNext())
			{
				node = nodeIter.Next();
				if (node.IsDummyNode())
				{
					// Dummy nodes are centred without link propagation; only real nodes push their
					// change through incident edges.
					node.SetCoord(index, 0.5f * (minCoord + maxCoord - node.GetSize(index)));
				}
				else
				{
					switch (justification)
					{
						
						case JustifyMin: 
							node.SetCoordWithLinkUpdate(index, minCoord);
							break;
						
						case JustifyCenter: 
							node.SetCoordWithLinkUpdate(index, 0.5f * (minCoord + maxCoord - node.GetSize(index)));
							break;
						
						case JustifyMax: 
							node.SetCoordWithLinkUpdate(index, maxCoord - node.GetSize(index));
							break;
						}
				}
				nodeMinCoord = node.GetCoord(index);
				if (nodeMinCoord < minCoordSoFar)
					minCoordSoFar = nodeMinCoord;
				nodeMinCoord = node.GetCoord(index) + node.GetSize(index);
				if (nodeMinCoord > coordLimit)
					coordLimit = nodeMinCoord;
			}
			SetCoord(index, minCoordSoFar);
			SetSize(index, coordLimit - minCoordSoFar);
		}
		
		internal void  UpdateBounds(int index, bool fixedOnly)
		{
			if (GetNodesCount() == 0)
			{
				SetCoord(index, 0);
				SetSize(index, 0);
				return ;
			}
			HNodeIterator nodeIter = GetNodes();
			// Extremes start inverted so the first counted node sets both. If fixedOnly is true
			// and no node is fixed, the size becomes MinValue minus MaxValue.
			float minCoordSoFar = float.MaxValue, coordLimit = float.MinValue;
			HNode node;
			float nodeMinCoord;
			while (nodeIter.HasNext())
			{
				node = nodeIter.Next();
				if (!fixedOnly || node.IsFixedForIncremental(index))
				{
					nodeMinCoord = node.GetCoord(index);
					if (nodeMinCoord < minCoordSoFar)
						minCoordSoFar = nodeMinCoord;
					nodeMinCoord = node.GetCoord(index) + node.GetSize(index);
					if (nodeMinCoord > coordLimit)
						coordLimit = nodeMinCoord;
				}
			}
			SetCoord(index, minCoordSoFar);
			SetSize(index, coordLimit - minCoordSoFar);
		}
		
		/// This method returns the average center, along the edge flow, of the
		/// non-dummy nodes of this level that are not marked for incremental
		/// layout, or float.MaxValue if there is none.  
		internal float GetReferenceCoord()
		{
			// Summed in double to limit rounding when many centers are added.
			double total = 0.0;
			int counter = 0;
			HNodeIterator nodeIter = GetNodes();
			HNode node;
			int edgeFlow = GetOwnerGraph().GetEdgeFlow();
			while (nodeIter.HasNext())
			{
				node = nodeIter.Next();
				if (!node.IsDummyNode() && (!node.IsMarkedForIncremental()))
				{
					total += node.GetCenter(edgeFlow);
					counter += 1;
				}
			}
			if (counter > 0)
			{
				return (float) (total / counter);
			}
			// MaxValue is the "no reference" marker tested by HandleDummyNodesForIncremental.
			return float.MaxValue;
		}
		
		/// This method decides, for each dummy node of this level, whether it
		/// must be moved by the incremental layout.  
		internal void  HandleDummyNodesForIncremental()
		{
			float referenceCoord = GetReferenceCoord();
			HNodeIterator levelNodeIter = GetNodes();
			HNode node;
			if (referenceCoord == float.MaxValue)
			{
				// it means that all the nodes are fixed... the dummies are moved
				// only if one of their link is moved; this process will be
				// handled by HGraph.handleDummyNodesForIncremental
				while (levelNodeIter.HasNext())
				{
					node = levelNodeIter.Next();
					if (node.IsDummyNode())
						node.MarkForIncremental(); // dummies must no be outside of the view !
				}
			}
			else
			{
				HLink link;
				HGraph graph = GetOwnerGraph();
				int levelFlow = graph.GetLevelFlow(), edgeFlow = graph.GetEdgeFlow();
				while (levelNodeIter.HasNext())
				{
					node = levelNodeIter.Next();
					if (node.IsDummyNode())
					{
						// Every dummy is first marked free to move; the tests below decide whether
						// it is also marked for incremental layout.
						node.MarkToMoveFreeOnIncremental();
						link = node.GetOwnerLink();
						// one of the link end fixed is moved -> the dummy has to be moved
						if (link.GetFrom().IsMarkedForIncremental() || link.GetTo().IsMarkedForIncremental())
						{
							node.MarkForIncremental();
						}
						else if (!link.IsCrossingAt(referenceCoord))
						// the link does not cross the level anymore (one of the other linked
						// node upper or lower the rc coord) -> the dummy node has to be moved
						{
							node.MarkForIncremental();
						}
						else
						{
							// just change their current coords for the graph to be displayed okay
							node.SetCoord(levelFlow, link.GetCrossCoordAt(referenceCoord));
							node.SetCoord(edgeFlow, referenceCoord);
						}
					}
				}
			}
		}
		
		internal float GetFromForkCoord()
		{
			return _fromForkCoord;
		}
		
		internal void  SetFromForkCoord(float coord)
		{
			_fromForkCoord = coord;
		}
		
		internal float GetToForkCoord()
		{
			return _toForkCoord;
		}
		
		internal void  SetToForkCoord(float coord)
		{
			_toForkCoord = coord;
		}
		
		internal bool HasNodesWithSpecPos()
		{
			return _hasNodesWithSpecPos;
		}
		
		/// This method store in each nodes their level position 
		internal void  StoreLevelPositionsInNodes(int startIndex, bool ignoreEastWestNodes)
		{
			// Positions count from startIndex; when ignoreEastWestNodes is true an east/west port
			// aux node shares the position of the node after it.
			HNodeIterator iter = GetNodes();
			HNode nextNode;
			int currentPos = startIndex;
			while (iter.HasNext())
			{
				nextNode = iter.Next();
				nextNode.SetPositionInLevel(currentPos);
				if (!ignoreEastWestNodes || !nextNode.IsEastWestPortAuxNode())
					currentPos++;
			}
		}
		
		internal bool HasFixedNodes(int index)
		{
			return _hasFixedNodes[index];
		}
		
		internal HRPGraph GetConstraintNetwork()
		{
			return _constraintNetwork;
		}
		
		internal HRPGraph GetOrAllocateConstraintNetwork()
		{
			if (_constraintNetwork == null)
			{
				HGraph ownerGraph = GetOwnerGraph();
				// Node IDs are refreshed first because constraint nodes are allocated and looked
				// up through them.
				ownerGraph.UpdateNodeIDs();
				_constraintNetwork = new HRPGraph();
				HNodeIterator nodeIter = GetNodes();
				while (nodeIter.HasNext())
					ownerGraph.AllocConstraintNode(nodeIter.Next(), _constraintNetwork);
				HNode westExtremN = GetWestExtremeNode();
				HNode eastExtremN = GetEastExtremeNode();
				// Either extreme may be null, and the network is then initialised without that
				// bound.
				_constraintNetwork.Init(westExtremN == null?null:ownerGraph.GetConstraintNode(westExtremN), eastExtremN == null?null:ownerGraph.GetConstraintNode(eastExtremN));
			}
			return _constraintNetwork;
		}
		
		internal int GetReferenceIndex()
		{
			return _generalIntValue;
		}
		
		internal void  SetReferenceIndex(int index)
		{
			_generalIntValue = index;
		}
		
		internal HNode GetWestExtremeNode()
		{
			return _westExtremeNode;
		}
		
		internal void  SetWestExtremeNode(HNode node)
		{
			// this construct is useful when there is only one node at a given level.
			// If this option were not chosen, it would break the upper- and lower-bound
			// in such a way that it would never be possible to shorten the entire distance.
			if (node != _eastExtremeNode || node == null)
				_westExtremeNode = node;
		}
		
		internal HNode GetEastExtremeNode()
		{
			return _eastExtremeNode;
		}
		
		internal void  SetEastExtremeNode(HNode node)
		{
			// this construct is useful when there is only one node at a given level.
			// If this option were not chosen, it would break the upper- and lower-bound
			// in such a way that it would never be possible to shorten the entire distance.
			if (node != _westExtremeNode || node == null)
				_eastExtremeNode = node;
		}
		
		internal void  CleanupConstraintNetwork()
		{
			// Dropping the network forces GetOrAllocateConstraintNetwork to rebuild it from the
			// current nodes and extremes.
			_westExtremeNode = null;
			_eastExtremeNode = null;
			_constraintNetwork = null;
		}
		
		internal void  SetNumberOfCrossings(int number)
		{
			_numberOfCrossings = number;
		}
		
		internal int GetNumberOfCrossings()
		{
			return _numberOfCrossings;
		}
	}
}
