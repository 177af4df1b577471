/*
 * Gathers nodes for one grid row and places them side by side. FillWithNodes takes nodes from a
 * shared list from a start index until the row hits its node limit or available width, keeping the
 * total width with gaps and the tallest height; Layout then moves them left to right, or right to
 * left from startX when reversed, aligning each within the row height.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
	internal sealed class Row
	{
		/// <summary>
		/// How far past the current index GetNextNode2 looks for a node that fits.
		/// </summary>
		private const int MAX_STEPS = 40;
		private float _maxHeight;
		private float _totalWidth;
		private ArrayList _nodes = new ArrayList(50);
		internal Row()
		{
		}
		internal int Size()
		{
			if (_nodes == null)
			{
				return 0;
			}
			return _nodes.Count;
		}
		internal void Clear()
		{
			_nodes.Clear();
			_totalWidth = 0f;
			_maxHeight = 0f;
		}
		/// <summary>
		/// The gap is added from the second node on, so widths 30 and 20 with gap 5 total 55.
		/// </summary>
		internal void AddNode(GraphOnRowsOrColumns graph, object node, InternalRect nodeBox, float hOffset)
		{
			_nodes.Add(node);
			float width = graph.GetHeight(nodeBox);
			if (width > _maxHeight)
			{
				_maxHeight = width;
			}
			_totalWidth += graph.GetWidth(nodeBox);
			if (Size() > 1)
			{
				_totalWidth += hOffset;
			}
		}
		internal object ElementAt(int i)
		{
			if (_nodes == null)
			{
				return null;
			}
			return _nodes[i];
		}
		internal void RemoveElementAt(int i)
		{
			if (_nodes != null && i >= 0 && i < _nodes.Count)
			{
				_nodes.RemoveAt(i);
			}
		}
		internal void RemoveElement(object node)
		{
			if (_nodes != null)
			{
				TranslateUtil.Remove(_nodes, node);
			}
		}
		internal float GetMaxHeight()
		{
			return _maxHeight;
		}
		internal float GetTotalWidth()
		{
			return _totalWidth;
		}
		/// <summary>
		/// Returns startIndex plus the number of nodes taken. The per-row limit is at least 1 even
		/// if the graph gives 0 or less. When the comparator is not Graph.NO_ORDERING, GetNextNode2
		/// may reorder floatingNodes in place.
		/// </summary>
		internal int FillWithNodes(ArrayList floatingNodes, GraphOnRowsOrColumns graph, int startIndex, float hOffset, float availableWidthOnRow, bool redraw)
		{
			int nNodes = floatingNodes.Count;
			object node;
			int nodeIndex = startIndex;
			bool isNoOrdering = ((object)graph.GetNodeComparator() == (object)Graph.NO_ORDERING);
			int maxNumberOfNodesPerRow = Math.Max(1, graph.GetMaxNumberOfNodesPerRowOrColumn());
			while (nodeIndex < nNodes && Size() < maxNumberOfNodesPerRow && GetTotalWidth() < availableWidthOnRow)
			{
				if (isNoOrdering)
				{
					node = GetNextNode1(nodeIndex, graph, floatingNodes, hOffset, availableWidthOnRow, maxNumberOfNodesPerRow);
				}
				else
				{
					node = GetNextNode2(nodeIndex, graph, floatingNodes, hOffset, availableWidthOnRow, maxNumberOfNodesPerRow);
				}
				if (node == null)
				{
					break;
				}
				AddNode(graph, node, graph.GetNodeBox(node), hOffset);
				nodeIndex++;
			}
			return nodeIndex;
		}
		/// <summary>
		/// Takes the node at indexNode if it fits the remaining width; an empty row takes it
		/// anyway, so an oversized node gets a row to itself.
		/// </summary>
		private object GetNextNode1(int indexNode, GraphOnRowsOrColumns graph, ArrayList floatingNodes, float hOffset, float availableWidthOnRow, int maxNumberOfNodesPerRow)
		{
			Object node = floatingNodes[indexNode];
			if (Size() < maxNumberOfNodesPerRow)
			{
				if ((GetTotalWidth() + graph.GetNodeWidth(node) + ((Size() > 0)?hOffset:0f)) <= availableWidthOnRow)
				{
					return node;
				}
			}
			if (Size() > 0)
			{
				return null;
			}
			else
			{
				return node;
			}
		}
		/// <summary>
		/// Scans up to MAX_STEPS nodes for the first that fits and swaps it into indexNode; widths
		/// [80, 30] with 50 left take the 30 and move the 80 to its slot. An empty row takes the
		/// node at indexNode regardless.
		/// </summary>
		private object GetNextNode2(int indexNode, GraphOnRowsOrColumns graph, ArrayList floatingNodes, float hOffset, float availableWidthOnRow, int maxNumberOfNodesPerRow)
		{
			int maxIndexNode = Math.Min(floatingNodes.Count, indexNode + MAX_STEPS);
			object node;
			float nodesWidth = GetTotalWidth();
			for (int i = indexNode; i < maxIndexNode; i++)
			{
				node = floatingNodes[i];
				if (Size() < maxNumberOfNodesPerRow)
				{
					if ((nodesWidth + graph.GetNodeWidth(node) + ((Size() > 0)?hOffset:0f)) <= availableWidthOnRow)
					{
						if (i != indexNode)
						{
							SwapNodes(floatingNodes, i, indexNode);
						}
						return floatingNodes[indexNode];
					}
				}
			}
			if (Size() > 0)
			{
				return null;
			}
			else
			{
				return floatingNodes[indexNode];
			}
		}
		private void SwapNodes(ArrayList vectNodes, int loc1, int loc2)
		{
			object tmp = vectNodes[loc1];
			vectNodes[loc1] = vectNodes[loc2];
			vectNodes[loc2] = tmp;
		}
		/// <summary>
		/// Reversed, startX is the right edge: widths 30 and 20, gap 5 and startX 100 place nodes
		/// at 70 and 45.
		/// </summary>
		internal void Layout(GraphOnRowsOrColumns graph, float startX, float yRow, float hOffset, int globalVertAlignment, bool isReversedOrder, bool redraw)
		{
			int nNodes = Size();
			if (nNodes < 1)
			{
				return;
			}
			object node;
			InternalRect nodeBox;
			float curX = startX;
			if (isReversedOrder)
			{
				for (int i = 0; i < nNodes; i++)
				{
					node = _nodes[i];
					nodeBox = graph.GetNodeBox(node);
					curX -= graph.GetWidth(nodeBox);
					MoveNode(graph, node, nodeBox, curX, yRow, redraw);
					curX -= hOffset;
				}
			}
			else
			{
				for (int i = 0; i < nNodes; i++)
				{
					node = _nodes[i];
					nodeBox = graph.GetNodeBox(node);
					MoveNode(graph, node, nodeBox, curX, yRow, redraw);
					curX += graph.GetWidth(nodeBox) + hOffset;
				}
			}
		}
		/// <summary>
		/// Mode 0 centres the node in the band of height _maxHeight, the other listed mode aligns
		/// its far edge with the band's, and other values keep yRow; row height 40 and node height
		/// 10 centred give an offset of 15. Inverted coordinates read the horizontal alignment and
		/// pass (y, x).
		/// </summary>
		private void MoveNode(GraphOnRowsOrColumns graph, object node, InternalRect nodeBox, float x, float yRow, bool redraw)
		{
			float nodeX = x;
			float nodeY = yRow;
			if (graph.IsInvertedCoords())
			{
				int alignmentMode = graph.GetHorizontalAlignment(node);
				switch (alignmentMode)
				{
					case 0:
						nodeY += (_maxHeight - graph.GetHeight(nodeBox)) * 0.5f;
						break;
					case 2:
						nodeY += _maxHeight - graph.GetHeight(nodeBox);
						break;
				}
				graph.MoveNode(node, nodeY, nodeX, redraw);
			}
			else
			{
				switch (graph.GetVerticalAlignment(node))
				{
					case 0:
						nodeY += (_maxHeight - graph.GetHeight(nodeBox)) * 0.5f;
						break;
					case 4:
						nodeY += _maxHeight - graph.GetHeight(nodeBox);
						break;
				}
				graph.MoveNode(node, nodeX, nodeY, redraw);
			}
		}
	}
}
