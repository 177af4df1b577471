using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
	/// <summary>
	/// <see cref="GraphOnMatrix"/> is an internal abstract data type used to
	/// represent a kind of graph with restrictions.  These restrictions are:
	/// <list type="bullet">
	/// <item><description>Nodes cannot overlap.</description></item>
	/// <item><description>All the nodes have a size in matrix units</description></item>
	/// </list>
	/// In order to satisfy these restrictions there are two limitations:
	/// <list type="bullet">
	/// <item><description>There can be blank spaces between nodes.</description></item>
	/// <item><description>Some nodes may be bigger than others in matrix units.</description></item>
	/// </list>
	/// This class forms the base for the Row-Column and Tile layout systems.
	/// It implements common behavior such as positioning of the generic nodes
	/// in matrix cells, and moving the nodes on the matrix.
	/// </summary>
	internal abstract class GraphOnMatrix : Graph
	{
		public const int TILE_TO_GRID_FIXED_WIDTH = 2;
		public const int TILE_TO_GRID_FIXED_HEIGHT = 3;
		private const int STOPPED_INDEX = int.MinValue + 1;

		private Matrix _matrix;

		private float _totalHorizMargin;
		private float _totalVertMargin;

		private ArrayList _vectNodesOnMatrix;

		private float _horizontalGridOffset = 0f;
		private float _verticalGridOffset = 0f;

		private ArrayStableSort _sortByDescendingMatrixNodeHeight = new SortNodesByDescendingMatrixNodeHeight();

		private float _topMargin = 0f;
		private float _bottomMargin = 0f;
		private float _leftMargin = 0f;
		private float _rightMargin = 0f;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="graphLayout">The layout this object belongs to.</param>
		internal GraphOnMatrix(GraphLayout graphLayout) : base(graphLayout)
		{
		}

		/// <summary>
		/// Frees the structures used when doing the layout.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if (_matrix != null)
			{
				_matrix.Dispose();
				_matrix = null;
			}
			if (_vectNodesOnMatrix != null)
			{
				_vectNodesOnMatrix.Clear();
			}
		}

		protected internal abstract override int GetVerticalIndividualAlignment(
			object node);
		protected internal abstract override int GetNodeIndex(
			object node);

		protected internal override bool IsSupportedLayoutMode(int mode)
		{
			return mode == 2
				|| mode == 3;
		}

		/// <summary> 
		/// Does a layout.
		/// </summary>
		/// <param name="redraw">If <c>true</c>, each node will be
		/// redrawn after being placed.
		/// </param>
		protected internal override void DoLayout(bool redraw)
		{
			this._totalHorizMargin = GetLeftMargin() + GetRightMargin();
			this._totalVertMargin = GetTopMargin() + GetBottomMargin();
			if (this._matrix == null)
			{
				this._matrix = new Matrix(this);
			}
			else if (IsIncrementalMode())
			{
				if (this._matrix.GetAvailableSize() != GetNumberOfRowsOrColumns())
				{
					this._matrix = new Matrix(this);
				}
				else
				{
					this._matrix.UpdateIncremental(this);
				}
			}
			else
			{
				this._matrix = new Matrix(this);
			}
			this._matrix.SetUsePlaceFromDeadNodes(true);
			ProcessNodes(redraw);
			LayoutStepPerformed();
		}

		protected internal abstract override int GetHorizontalIndividualAlignment(object node);


		protected internal abstract override bool MayContinue();

		protected internal abstract override void LayoutStepPerformed();

		internal override void UpdateIncremental()
		{
			if (this._matrix != null)
			{
				this._matrix.UpdateIncremental(this);
			}
		}


		/// <summary>
		/// Places every node of the graph, in order: fixed nodes and (when incremental) already
		/// placed nodes first, then nodes at least as wide as the matrix, then multi-cell nodes by
		/// descending height, then single-cell nodes. Later passes rely on the cells taken by
		/// earlier ones. Every pass checks MayContinue and returns at once when it is false,
		/// leaving the layout partly done.
		/// </summary>
		private void ProcessNodes(bool redraw)
		{
			if (!MayContinue())
			{
				return;
			}
			IGraphModel graphModel = GetGraphModel();
			GraphLayout layout = GetLayout();
			object node;
			NodeOnMatrix nodeOnMatrix;
			// Incremental reuse needs a node list from an earlier run; on the first run it is
			// false even in incremental mode.
			bool incremental = IsIncrementalMode() && this._vectNodesOnMatrix != null;
			bool fixedNodes = false;
			bool preserveFixedNodes = (layout.SupportsPreserveFixedNodes() && layout.PreserveFixedNodes);
			ArrayList vectNodesSmall = new ArrayList(500);
			ArrayList vectNodesBig = new ArrayList(500);
			ArrayList vectNodesExtraBig = null;
			if (this._vectNodesOnMatrix == null)
			{
				this._vectNodesOnMatrix = new ArrayList(500);
			}
			else if (incremental)
			{
				// Must run before the Clear below, because it walks the previous run's list to
				// mark removed nodes as dead and to refresh the matrix for nodes still present.
				UpdateOldNodesOnMatrix(preserveFixedNodes);
			}
			this._vectNodesOnMatrix.Clear();
			IJavaStyleEnumerator nodeEnumerator = 
				TranslateUtil.Collection2JavaStyleEnum(layout.GetGraphModel().Nodes);
			if (!MayContinue())
			{
				return;
			}
			while (nodeEnumerator.HasMoreElements())
			{
				node = nodeEnumerator.NextElement();
				nodeOnMatrix = null;
				if (incremental)
				{
					// In incremental mode the NodeOnMatrix attached by an earlier run is reused,
					// so the node keeps its matrix position; a node with none attached is treated
					// as new.
					nodeOnMatrix = (NodeOnMatrix) layout.GetProperty(
						graphModel,
		                node,
		                ATTACH_PROPERTY
						);
				}
				if (nodeOnMatrix == null)
				{
					nodeOnMatrix = new NodeOnMatrix(node, (preserveFixedNodes && layout.
						GetFixed(node)));
					layout.SetProperty(
						graphModel, 
						node, 
						ATTACH_PROPERTY, 
						nodeOnMatrix
						);
					nodeOnMatrix.ComputeLocationOnMatrix(this);
				}
				this._vectNodesOnMatrix.Add(nodeOnMatrix);
				// A node placed in an earlier run keeps its cells; only its drawing position is
				// recomputed, because margins, offsets or alignment may have changed. A fixed node
				// is not moved.
				if (incremental && nodeOnMatrix.IsAlreadyPlaced())
				{
					if (!nodeOnMatrix.IsFixed())
					{
						MoveNode(nodeOnMatrix, redraw);
						if (!MayContinue())
						{
							return;
						}
					}
				}
				else if (nodeOnMatrix.IsFixed())
				{
					fixedNodes = true;
					// Fixed nodes are put on the matrix straight away so that the floating passes
					// below see their cells as taken.
					this._matrix.SetNodeOnMatrix(nodeOnMatrix);
				}
				else if (nodeOnMatrix.FitsInOneCell())
				{
					vectNodesSmall.Add(nodeOnMatrix);
				}
				else if (nodeOnMatrix.GetWidth() >= this._matrix.GetAvailableSize())
				{
					if (vectNodesExtraBig == null)
					{
						vectNodesExtraBig = new ArrayList(500);
					}
					vectNodesExtraBig.Add(nodeOnMatrix);
				}
				else
				{
					vectNodesBig.Add(nodeOnMatrix);
				}
			}
			int firstFreeIndex = 
				ProcessExtraBigFloatingNodes(vectNodesExtraBig, fixedNodes || incremental, 
				redraw);
			if (firstFreeIndex == STOPPED_INDEX)
			{
				return;
			}
			if (!MayContinue())
			{
				return;
			}
			SortNodesByHeight(vectNodesBig);
			if (!MayContinue())
			{
				return;
			}
			ProcessBigFloatingNodes(vectNodesBig, fixedNodes || incremental, 
				(fixedNodes?0:firstFreeIndex), redraw);
			if (!MayContinue())
			{
				return;
			}
			int countExtraBig = (vectNodesExtraBig == null?0:vectNodesExtraBig.Count);
			int countBig = vectNodesBig.Count;
			// The fast path that ignores occupied cells is safe only when the matrix is empty when
			// the single-cell pass starts; any earlier placement or a node ordering forces
			// checking.
			bool checkAvailablePlace = 
				incremental || fixedNodes || GetNodeComparator() != NO_ORDERING || countBig > 
				0;
			// Single-cell nodes are sorted only when they are the only floating nodes.
			if (!fixedNodes && countExtraBig == 0 && countBig == 0)
			{
				SortNodes(vectNodesSmall);
			}
			ProcessRegularFloatingNodes(vectNodesSmall, checkAvailablePlace, 0, (fixedNodes?
				0:firstFreeIndex), redraw);
			if (!MayContinue())
			{
				return;
			}
			LayoutStepPerformed();
		}

		/// <summary>
		/// Stacks each extra big node at position 0 along the band, one under another. Returns the
		/// first band index after the last one placed, 0 for an empty or null list, or
		/// STOPPED_INDEX if MayContinue turned false. For example, heights 2 and 3 with no
		/// obstacles give bands 0-1 and 2-4, and 5 is returned.
		/// </summary>
		private int ProcessExtraBigFloatingNodes(ArrayList vectNodes, bool 
			checkAvailablePlace, bool redraw)
		{
			int vectNodesSize = (vectNodes == null?0:vectNodes.Count);
			if (vectNodesSize < 1)
			{
				return 0;
			}
			NodeOnMatrix nodeOnMatrix;
			int index = 0;
			if (!checkAvailablePlace)
			{
				for (int i = 0; i < vectNodesSize; i++)
				{
					if (!MayContinue())
					{
						return STOPPED_INDEX;
					}
					nodeOnMatrix = (NodeOnMatrix) vectNodes[i];
					this._matrix.SetNodeOnMatrix(nodeOnMatrix, 0, index);
					MoveNode(nodeOnMatrix, redraw);
					index += nodeOnMatrix.GetHeight();
				}
			}
			else
			{
				int actIndex = 0;
				int[] cellDimensions = null;
				bool nodesProcessed = false;
				nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
				while (!nodesProcessed)
				{
					if (!MayContinue())
					{
						return STOPPED_INDEX;
					}
					cellDimensions = this._matrix.GetFirstOccupiedPlace(nodeOnMatrix, 0, index);
					if (cellDimensions == null)
					{
						if (!MayContinue())
						{
							return STOPPED_INDEX;
						}
						this._matrix.SetNodeOnMatrix(nodeOnMatrix, 0, index);
						MoveNode(nodeOnMatrix, redraw);
						index += nodeOnMatrix.GetHeight();
						actIndex++;
						if (actIndex < vectNodesSize)
						{
							nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
						}
						else
						{
							nodesProcessed = true;
						}
					}
					else
					{
						// The place is blocked; the search restarts just after the blocking cell's
						// second index. This assumes the returned array holds that cell's indexes.
						index = cellDimensions[1] + 1;
					}
				}
			}
			return index;
		}

		/// <summary>
		/// Fills bands left to right with nodes already sorted by descending height. When the next
		/// node would pass maxIndex1, it moves down to a new band by the tallest height seen in the
		/// current band.
		/// </summary>
		private void ProcessBigFloatingNodes(ArrayList vectNodes, bool checkAvailablePlace, 
			int startIndex2, bool redraw)
		{
			int vectNodesSize = (vectNodes == null?0:vectNodes.Count);
			if (vectNodesSize < 1)
			{
				return;
			}
			NodeOnMatrix nodeOnMatrix = null;
			int receivedIndex1 = 0;
			int index2 = startIndex2;
			int maxIndex1 = this._matrix.GetAvailableSize() - 1;
			// A negative value means no node was placed in the current band yet.
			int rowHeight = - 10;
			int i;
			if (!checkAvailablePlace)
			{
				for (i = 0; i < vectNodesSize; i++)
				{
					if (!MayContinue())
					{
						return;
					}
					nodeOnMatrix = (NodeOnMatrix) vectNodes[i];
					if (receivedIndex1 + nodeOnMatrix.GetWidth() - 1 > maxIndex1)
					{
						// An empty band that still cannot hold the node means the node is at least
						// as wide as the matrix, which ProcessNodes sends to the extra big pass
						// instead.
						if (rowHeight < 0)
						{
							throw new Exception("Error: extra big floating node " + "processed as normal big floating node (" + "width = " + nodeOnMatrix
								.GetWidth() + ")");
						}
						else
						{
							receivedIndex1 = 0;
							index2 += rowHeight;
							rowHeight = - 10;
						}
					}
					this._matrix.SetNodeOnMatrix(nodeOnMatrix, receivedIndex1, index2);
					MoveNode(nodeOnMatrix, redraw);
					receivedIndex1 += nodeOnMatrix.GetWidth();
					if (nodeOnMatrix.GetHeight() > rowHeight)
					{
						rowHeight = nodeOnMatrix.GetHeight();
					}
				}
			}
			else
			{
				int actIndex = 0;
				int[] cellDimensions = null;
				bool nodesProcessed = false;
				nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
				while (!nodesProcessed)
				{
					if (!MayContinue())
					{
						return;
					}
					if (receivedIndex1 + nodeOnMatrix.GetWidth() - 1 > maxIndex1)
					{
						if (rowHeight < 0)
						{
							// If nothing fitted in the band before wrapping, advance by at least
							// one band so the loop still makes progress.
							rowHeight = 1;
						}
						receivedIndex1 = 0;
						index2 += rowHeight;
						rowHeight = - 10;
					}
					cellDimensions = this._matrix.GetFirstOccupiedPlace(nodeOnMatrix,
						receivedIndex1, index2);
					if (cellDimensions == null)
					{
						this._matrix.SetNodeOnMatrix(nodeOnMatrix, receivedIndex1, index2);
						MoveNode(nodeOnMatrix, redraw);
						receivedIndex1 += nodeOnMatrix.GetWidth();
						// The band height is raised to the height of each node once it is placed.
						if (nodeOnMatrix.GetHeight() > rowHeight)
						{
							rowHeight = nodeOnMatrix.GetHeight();
						}
						actIndex++;
						if (actIndex < vectNodesSize)
						{
							nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
						}
						else
						{
							nodesProcessed = true;
						}
					}
					else
					{
						// Skip past the blocking cell along the band and try again there. This
						// assumes the first returned value is that cell's first index.
						receivedIndex1 = cellDimensions[0] + 1;
					}
				}
			}
		}

		/// <summary>
		/// Places single-cell nodes one per cell in reading order, wrapping to the next band after
		/// maxIndex1. When checking, occupied cells are skipped. The cursor always advances, so
		/// each cell is tried at most once per node.
		/// </summary>
		private void ProcessRegularFloatingNodes(ArrayList vectNodes, bool 
			checkAvailablePlace, int startIndex1, int startIndex2, bool redraw)
		{
			int vectNodesSize = (vectNodes == null?0:vectNodes.Count);
			if (vectNodesSize < 1)
			{
				return;
			}
			NodeOnMatrix nodeOnMatrix = null;
			int index1 = startIndex1;
			int index2 = startIndex2;
			int maxIndex1 = this._matrix.GetAvailableSize() - 1;
			int i;
			if (!checkAvailablePlace)
			{
				for (i = 0; i < vectNodesSize; i++)
				{
					if (!MayContinue())
					{
						return;
					}
					nodeOnMatrix = (NodeOnMatrix) vectNodes[i];
					if (index1 > maxIndex1)
					{
						index1 = 0;
						index2++;
					}
					this._matrix.SetNodeOnMatrix(nodeOnMatrix, index1, index2);
					MoveNode(nodeOnMatrix, redraw);
					index1++;
				}
			}
			else
			{
				int actIndex = 0;
				bool nodesProcessed = false;
				nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
				while (!nodesProcessed)
				{
					if (!MayContinue())
					{
						return;
					}
					if (index1 > maxIndex1)
					{
						index1 = 0;
						index2++;
					}
					if (this._matrix.IsFree(nodeOnMatrix, index1, index2))
					{
						this._matrix.SetNodeOnMatrix(nodeOnMatrix, index1, index2);
						MoveNode(nodeOnMatrix, redraw);
						actIndex++;
						if (actIndex < vectNodesSize)
						{
							nodeOnMatrix = (NodeOnMatrix) vectNodes[actIndex];
						}
						else
						{
							nodesProcessed = true;
						}
					}
					index1++;
				}
			}
		}

		/// <summary>
		/// Brings the previous run's nodes up to date with the model. Every death and fixed-state
		/// change is recorded before the matrix is updated for any node.
		/// </summary>
		private void UpdateOldNodesOnMatrix(bool preserveFixedNodes)
		{
			if (this._vectNodesOnMatrix == null)
			{
				return;
			}
			int vectNodesSize = this._vectNodesOnMatrix.Count;
			NodeOnMatrix nodeOnMatrix;
			GraphLayout layout = GetLayout();
			IGraphModel graphModel = GetGraphModel();
			
			int i;
			for (i = 0; i < vectNodesSize; i++)
			{
				nodeOnMatrix = (NodeOnMatrix) this._vectNodesOnMatrix[i];
				if (!graphModel.IsNode(nodeOnMatrix.GetGraphNode()))
				{
					nodeOnMatrix.NodeDied();
				}
				else
				{
					// Update the fixed state
					nodeOnMatrix.SetFixed(preserveFixedNodes && layout.GetFixed(nodeOnMatrix.
						GetGraphNode()));
				}
			}
			
			for (i = 0; i < vectNodesSize; i++)
			{
				nodeOnMatrix = (NodeOnMatrix) this._vectNodesOnMatrix[i];
				if (!nodeOnMatrix.IsDied() && nodeOnMatrix.IsAlreadyPlaced())
				{
					this._matrix.UpdateNodeOnMatrix(graphModel, layout, this, nodeOnMatrix);
				}
			}
		}

		/// <summary>
		/// Returns the box of the graph node that the passed node stands for.
		/// </summary>
		/// <param name="node">A given node.</param>
		/// <returns>The size of this node.</returns>
		protected internal override InternalRect GetNodeBox(object node)
		{
			return base.GetNodeBox(GetGraphNode(node));
		}

		/// <summary>
		/// Moves a node to the index of the passed <see cref="NodeOnMatrix"/> on
		/// the matrix.
		/// </summary>
		/// <param name="redraw">If <c>true</c>, each node will be
		/// redrawn after being placed.
		/// </param>
		private void MoveNode(NodeOnMatrix nodeOnMatrix, bool redraw)
		{
			// Compute the raw position
			float x = nodeOnMatrix.GetIndex1() * GetHorizontalGridOffset ()
				+ GetLeftMargin();
			float y = nodeOnMatrix.GetIndex2() * GetVerticalGridOffset ()
				+ GetTopMargin();
			// Compute the raw size
			float cellHorizMeasure = GetHorizontalGridOffset () * nodeOnMatrix.
				GetWidth();
			float cellVertMeasure = GetVerticalGridOffset () * nodeOnMatrix.GetHeight();


			object node = nodeOnMatrix.GetGraphNode();
			InternalRect nodeDims = GetNodeBox(node);
			// In inverted mode the matrix axes are swapped. Alignments apply to the swapped axes
			// and x and y are swapped back when the position is added.
			bool invertedCoords = IsInvertedCoords();
			if (invertedCoords)
			{
				int horiz = GetHorizontalAlignment(node);
				switch (horiz)
				{
					case 0:
						// Centring removes the margins and the node size from the cell span and
						// shares the rest evenly. Any other alignment value leaves the node at the
						// cell origin plus margin.
						y += (cellVertMeasure - this._totalVertMargin - GetHeight
							(nodeDims)) / 2;
						break;

					case 2:
						y += cellVertMeasure - this._totalVertMargin - GetHeight
							(nodeDims);
						break;
				} // switch
				int vert = GetVerticalAlignment(node);
				switch (vert)
				{
					case 0:
						x += (cellHorizMeasure - this._totalHorizMargin - GetWidth
							(nodeDims)) / 2;
						break;

					case 4:
						x += cellHorizMeasure - this._totalHorizMargin - GetWidth(nodeDims);
						break;
				} // switch
			}
			else
			{
				int horiz = GetHorizontalAlignment(node);
				switch (horiz)
				{
					case 0:
						x += (cellHorizMeasure - this._totalHorizMargin - GetWidth
							(nodeDims)) / 2;
						break;

					case 2:
						x += cellHorizMeasure - this._totalHorizMargin - GetWidth(nodeDims);
						break;
				} // switch
				int vert = GetVerticalAlignment(node);
				switch (vert)
				{
					case 0:
						y += (cellVertMeasure - this._totalVertMargin - GetHeight
							(nodeDims)) / 2;
						break;

					case 4:
						y += cellVertMeasure - this._totalVertMargin - GetHeight(nodeDims
							);
						break;
				} // switch
			}

			InternalPoint xyOffset = GetPosition();
			float xOffset;
			float yOffset;
			if (invertedCoords)
			{
				xOffset = y + xyOffset.X;
				yOffset = x + xyOffset.Y;
			}
			else
			{
				xOffset = x + xyOffset.X;
				yOffset = y + xyOffset.Y;
			}
			MoveNode(node, xOffset, yOffset, redraw);
		}

		/// <summary>
		/// Detaches from the graph and drops the matrix.
		/// </summary>
		public override void Detach()
		{
			// Only the reference is dropped here, unlike Dispose, which also disposes the matrix.
			this._matrix = null;
			base.Detach();
		}

		/// <summary>
		/// Sets the horizontal distance between the origin of 2 horizontally
		/// adjacent cells.
		/// </summary>
		/// <param name="offset">The offset between the origin of 2 horizontally 
		/// adjacent cells.</param>
		public void SetHorizontalGridOffset(float offset)
		{
			this._horizontalGridOffset = offset;
		}

		/// <summary>
		/// Gets the horizontal distance between the origin of 2 horizontally
		/// adjacent cells.
		/// </summary>
		/// <returns>The offset between the origin of 2 horizontally 
		/// adjacent cells.</returns>
		public float GetHorizontalGridOffset()
		{
			// The getters below swap axes in inverted mode, so callers always work in matrix axis
			// terms while the setters store screen axis values.
			if (!IsInvertedCoords())
			{
				return this._horizontalGridOffset;
			}
			return this._verticalGridOffset;
		}

		/// <summary>
		/// Sets the vertical distance between the origin of 2 vertically
		/// adjacent cells.
		/// </summary>
		/// <param name="offset">The offset between the origin of 2 vertically 
		/// adjacent cells.</param>
		public void SetVerticalGridOffset(float offset)
		{
			this._verticalGridOffset = offset;
		}

		/// <summary>
		/// Gets the vertical distance between the origin of 2 vertically
		/// adjacent cells.
		/// </summary>
		/// <returns>The offset between the origin of 2 vertically 
		/// adjacent cells.</returns>
		public float GetVerticalGridOffset()
		{
			if (!IsInvertedCoords())
			{
				return this._verticalGridOffset;
			}
			return this._horizontalGridOffset;
		}

		public void SetTopMargin(float margin)
		{
			this._topMargin = margin;
		}

		/// <summary>Gets the top margin of the area in which nodes will fit.</summary>
		public float GetTopMargin()
		{
			if (!IsInvertedCoords())
			{
				return this._topMargin;
			}
			return this._leftMargin;
		}

		public void SetBottomMargin(float margin)
		{
			this._bottomMargin = margin;
		}

		/// <summary>
		/// Gets the bottom margin of the area in which nodes will fit.
		/// </summary>
		public float GetBottomMargin()
		{
			if (!IsInvertedCoords())
			{
				return this._bottomMargin;
			}
			return this._rightMargin;
		}

		/// <param name="margin">The margin to be set to this object.</param>
		public void SetLeftMargin(float margin)
		{
			this._leftMargin = margin;
		}

		/// <summary>
		/// Gets the left margin of the area in which nodes will fit.
		/// </summary>
		/// <returns>The left margin of the area in which nodes will fit.</returns>
		public float GetLeftMargin()
		{
			if (!IsInvertedCoords())
			{
				return this._leftMargin;
			}
			return this._topMargin;
		}

		/// <param name="margin">The margin to be set to this object.</param>
		public void SetRightMargin(float margin)
		{
			this._rightMargin = margin;
		}

		/// <summary>
		/// Gets the right margin of the area in which nodes will fit.
		/// </summary>
		/// <returns>The right margin of the area in which nodes will fit.</returns>
		public float GetRightMargin()
		{
			if (!IsInvertedCoords())
			{
				return this._rightMargin;
			}
			return this._bottomMargin;
		}

		/// <summary>
		/// Gets the number of cells overlapped by a given dimension to the
		/// next integer with respect to a gridsize.
		/// </summary>
		/// <remarks>
		/// For example, if dim = 30 and gridsize = 20, it returns 2
		/// because a straightforward division will return 1.5 as a result.
		/// </remarks>
		/// <param name="dim">The whole dimension.</param>
		/// <param name="gridSize">The size of the grid.</param>
		/// <returns>The number of cells overlapped by a given dimension to the
		/// next integer with respect to a gridsize.</returns>
		internal static int GetNumberOfOverlappedCells(float dim, float gridSize)
		{
			// The ceiling makes a partial cell count as a whole one; Round only turns the double
			// into an int.
			return (int) System.Math.Round(System.Math.Ceiling((double) (dim / gridSize
				)));
		}

		/// <summary>
		/// Returns the index of a cell that contains a coord, given a gridSize.
		/// </summary>
		/// <remarks>
		/// For example, if the coordinate is 410, and we have a grid of 10
		/// by 10, then the number 410 is in the cell [0,40].
		/// </remarks>
		/// <param name="coord">The coordinate.</param>
		/// <param name="gridSize">The size of the grid.</param>
		/// <returns>The index of a cell that contains a coord, given a gridSize.
		/// </returns>
		internal static int GetIndexOfCell(float coord, float gridSize)
		{
			// Floor, rather than a cast that rounds toward zero, keeps negative coordinates in the
			// right cell. For example, -5 with a grid of 10 gives -1.
			return (int) System.Math.Round(System.Math.Floor((double) (coord / gridSize
				)));
		}

		/// <summary>
		/// Gets the number of rows or columns that will be placed in matrix.
		/// </summary>
		/// <returns>The number of rows or columns that will be placed in matrix.
		/// </returns>
		internal int GetNumberOfRowsOrColumns()
		{
			if (!IsInvertedCoords())
			{
				// At least one band even if the maximum dimension is smaller than a single grid
				// offset.
				return System.Math.Max(1, (int) System.Math.Floor((double) (GetMaxDimension() /
					GetHorizontalGridOffset())));
			}
			return System.Math.Max(1, (int) System.Math.Floor((double) (GetMaxDimension() / GetHorizontalGridOffset
				())));
		}

		/// <summary> 
		/// If the node param is a NodeOnMatrix it returns the real network node.
		/// Otherwise it returns the node itself.
		/// </summary>
		/// <param name="node">A given node.</param>
		/// <returns>The node itself if it is not a NodeOnMatrix, or the real
		/// network node if it is.
		/// </returns>
		protected internal override object GetGraphNode(object node)
		{
			if (!(node is NodeOnMatrix))
			{
				return node;
			}
			else
			{
				return ((NodeOnMatrix) node).GetGraphNode();
			}
		}

		/// <summary> 
		/// Sorts nodes in the size descending order.
		/// </summary>
		private void SortNodesByHeight(ArrayList vectNodes)
		{
			SortNodesVector(_sortByDescendingMatrixNodeHeight, vectNodes);
		}

		private sealed class SortNodesByDescendingMatrixNodeHeight : ArrayStableSort
		{
			protected internal override bool Compare(object nodeOnMatrix1, object nodeOnMatrix2)
			{
				// The >= makes this a descending order by height, and the stable sort keeps the
				// model order among nodes of equal height.
				return ((NodeOnMatrix)nodeOnMatrix1).GetHeight() >= ((NodeOnMatrix)nodeOnMatrix2).
					GetHeight();
			}
		}
	}
}
