/*
 * Occupancy grid for placing nodes on rows or columns: each cell (index1, index2) holds the
 * NodeOnMatrix covering it, stored as a GrowableArray of per-index1 GrowableArrays created on
 * demand. A node covers index1 to index1+width-1 and index2 to index2+height-1. Nodes that are not
 * fixed are cut off at the available size in the first dimension, while fixed nodes may have
 * negative indices that are clamped to zero. IsFree and GetFirstOccupiedPlace test cells before
 * placement, SetNodeOnMatrix writes them, and UpdateNodeOnMatrix re-places a node after its
 * location is recomputed.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid {
	/// <summary>
	/// This class represents the matrix used by the RowColumnGridGraphLayout
	/// to store the graph.
	/// </summary>
	internal sealed class Matrix {

		/// <summary>
		/// Growth step passed to every GrowableArray the matrix creates.
		/// </summary>
		private const int CAPACITY_INCREMENT = 100;
		private GrowableArray _matrix;
		/// <summary>
		/// Number of positions allowed along the first dimension; cells beyond it are refused
		/// unless a node is wider than this.
		/// </summary>
		private int _availableSize;
		/// <summary>
		/// Result buffer reused by GetFirstOccupiedPlace, so each call overwrites the previous
		/// answer.
		/// </summary>
		private int[] _firstOccupiedPlace = new int[2];
		/// <summary>
		/// When true, cells held by dead nodes count as free.
		/// </summary>
		private bool _usePlaceFromDeadNodes = true;

		internal Matrix(GraphOnMatrix gridGraph) {
			int availableSize = gridGraph.GetNumberOfRowsOrColumns();
			_matrix = new GrowableArray(availableSize,CAPACITY_INCREMENT);
			_availableSize = availableSize;
		}

		internal void Dispose() {
			_matrix = null;
			_availableSize = 0;
		}

		internal void UpdateIncremental(GraphOnMatrix graphOnMatrix) {
			SetAvailableSize(graphOnMatrix.GetNumberOfRowsOrColumns());
		}

		/// <summary>
		/// Stores the given indices on the node and marks its cells; unlike the overload below, it
		/// does not clamp negative indices.
		/// </summary>
		internal void SetNodeOnMatrix(NodeOnMatrix nodeOnMatrix,int index1,int index2) {
			nodeOnMatrix.SetIndex1(index1);
			nodeOnMatrix.SetIndex2(index2);
			int width = nodeOnMatrix.GetWidth();
			int height = nodeOnMatrix.GetHeight();
			int finalIndex1 = index1 + width;
			int finalIndex2 = index2 + height;
			if (!nodeOnMatrix.IsFixed()) {
				// for the restricted area: we only really need to store one extra
				// length, but doing the computation just before using this
				// value would introduce too complex code
				finalIndex1 = System.Math.Min(finalIndex1, GetAvailableSize());
			}
			for (int i = index1; i < finalIndex1; i++) {
				for (int j = index2; j < finalIndex2; j++) {
					SetNodeOnMatrixInternal(nodeOnMatrix,i,j,false);}}
		}

		internal void SetNodeOnMatrix(NodeOnMatrix nodeOnMatrix) {
			int index1 = nodeOnMatrix.GetIndex1();
			int index2 = nodeOnMatrix.GetIndex2();
			if (!nodeOnMatrix.IsFixed()) {
				if ((index1 < 0) || (index2 < 0)) {
					throw new Exception("indexes cannot be negative, " +
						"except for fixed nodes");
				}
			}
			// The end is computed before clamping. Example: a fixed node at index1 -2 with width 3
			// gets finalIndex1 = 1, so only column 0 is marked.
			int finalIndex1 = index1 + nodeOnMatrix.GetWidth();
			int finalIndex2 = index2 + nodeOnMatrix.GetHeight();
			if (index1 < 0) {
				index1 = 0;
			}
			if (index2 < 0) {
				index2 = 0;
			}
			if (!nodeOnMatrix.IsFixed()) {
				// for the restricted area: we only really need to store one extra
				// length, but doing the computation just before using this
				// value would introduce too complex code
				finalIndex1 = System.Math.Min(finalIndex1, GetAvailableSize());
			}
			for (int i = index1; i < finalIndex1; i++) {
				for (int j = index2; j < finalIndex2; j++) {
					SetNodeOnMatrixInternal(nodeOnMatrix,i,j,false);}}
		}

		internal void RemoveNodeFromMatrix(NodeOnMatrix nodeOnMatrix) {
			RemoveNodeFromMatrix(nodeOnMatrix,
				nodeOnMatrix.GetIndex1(),
				nodeOnMatrix.GetIndex2(),
				nodeOnMatrix.GetWidth(),
				nodeOnMatrix.GetHeight());
		}

		/// <summary>
		/// Clears only cells that still hold this node, so cells taken over by another node are
		/// left alone; the first-dimension end is capped at the matrix length.
		/// </summary>
		internal void RemoveNodeFromMatrix(NodeOnMatrix nodeOnMatrix,
			int index1, int index2, int width, int height) {
			int index1Fin = index1 + width;
			int index2Fin = index2 + height;
			if (index1 < 0) {
				index1 = 0;
			}
			if (index2 < 0) {
				index2 = 0;
			}
			index1Fin = System.Math.Min(index1Fin, _matrix.Length());
			for (int i = index1; i < index1Fin; i++) {
				for (int j = index2; j < index2Fin; j++) {
					RemoveNodeFromMatrixInternal(nodeOnMatrix,i,j);
				}
			}
		}

		private void RemoveNodeFromMatrixInternal(NodeOnMatrix nodeOnMatrix,
			int index1, int index2) {
			if (object.ReferenceEquals(GetNodeOnMatrixInternal(index1,index2), nodeOnMatrix)) {
				SetNodeOnMatrixInternal(null,index1,index2,false);
			}
		}


		/// <summary>
		/// Grows the outer and inner arrays as needed before writing. When
		/// moveOverlappingFloatingNode is true, a different node that is not fixed and already
		/// placed in the cell is removed from all its cells and marked unplaced, so it must be
		/// placed again.
		/// </summary>
		private void SetNodeOnMatrixInternal(NodeOnMatrix nodeOnMatrix,
			int index1, int index2, bool moveOverlappingFloatingNode) {
			if (index1 > (_matrix.Length() - 1)) {
				_matrix.EnsureCapacity(index1 + 1);
			}
			GrowableArray firstDimensionArray = (GrowableArray)_matrix.GetElement(index1);
			if (firstDimensionArray == null) {
				firstDimensionArray = new GrowableArray(index2 + 1, CAPACITY_INCREMENT);
				_matrix.SetElement(firstDimensionArray,index1);
			} else if (index2 > (firstDimensionArray.Length()) - 1) {
				firstDimensionArray.EnsureCapacity(index2 + 1);
			}

			if (moveOverlappingFloatingNode) {
				NodeOnMatrix overlappingNode = (NodeOnMatrix)firstDimensionArray.GetElement(index2);
				if ((overlappingNode != null)
					&& (!object.ReferenceEquals(overlappingNode, nodeOnMatrix))
					&& (!overlappingNode.IsFixed())
					&& (overlappingNode.IsAlreadyPlaced())) {
					RemoveNodeFromMatrix(overlappingNode);
					overlappingNode.SetNotAlreadyPlaced();
				}
			}

			firstDimensionArray.SetElement(nodeOnMatrix,index2);
		}

		/// <summary>
		/// Cells that are out of range or never created read as empty.
		/// </summary>
		private NodeOnMatrix GetNodeOnMatrixInternal(int index1, int index2) {
			if (index1 > (_matrix.Length() - 1)) {
				return null;
			}
			GrowableArray firstDimensionArray = (GrowableArray)_matrix.GetElement(index1);
			if (firstDimensionArray == null) {
				return null;
			}
			if (index2 > (firstDimensionArray.Length()) -1 ) {
				return null;
			}
			return (NodeOnMatrix) firstDimensionArray.GetElement(index2);
		}

		/// <summary>
		/// Returns true if the part of the matrix represented by the node's
		/// width and height is free.
		/// <br/>
		/// Processing is done differently if the node width is bigger than
		/// availableSize. In that case, the node has to be left aligned and
		/// the indexation outside the limit is allowed.
		/// </summary>
		internal bool IsFree(NodeOnMatrix nodeOnMatrix,int index1, int index2) {
			int index1Fin = index1 + nodeOnMatrix.GetWidth();
			int index2Fin = index2 + nodeOnMatrix.GetHeight();
			bool outsideOfAvailableSize = false;
			// Example: with an available size of 5, width 3 at index1 3 ends at 6 and is refused,
			// while width 7 is accepted only at index1 0 and may reach past the stored matrix.
			if (nodeOnMatrix.GetWidth() > GetAvailableSize()) {
				if (index1 == 0) {
					outsideOfAvailableSize = true;
				} else {
					return false;
				}
			}
			if (!outsideOfAvailableSize) {
				if (index1Fin > GetAvailableSize()) {
					return false;
				}
			}
			for (int i = index1; i < index1Fin; i++) {
				for (int j = index2; j < index2Fin; j++) {
					if (!IsFreeInternal(i,j,outsideOfAvailableSize)) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same test as IsFree, but returns the first blocking cell (scanning index1, then index2)
		/// or null when all cells are free, and throws on an invalid position. Here the width test
		/// uses &gt;=, so a node exactly as wide as the available size is also treated as extra
		/// large.
		/// </summary>
		internal int[] GetFirstOccupiedPlace(NodeOnMatrix nodeOnMatrix,int index1, int index2) {
			int index1Fin = index1 + nodeOnMatrix.GetWidth();
			int index2Fin = index2 + nodeOnMatrix.GetHeight();
			bool outsideOfAvailableSize = false;
			if (nodeOnMatrix.GetWidth() >= GetAvailableSize()) {
				if (index1 == 0) {
					outsideOfAvailableSize = true;
				} else {
					throw new ArgumentException("extra large nodes must be left aligned");
				}
			}
			if (!outsideOfAvailableSize) {
				if (index1Fin > GetAvailableSize()) {
					throw new ArgumentException("cannot go outside available area");
				}
			}
			for (int i = index1; i < index1Fin; i++) {
				for (int j = index2; j < index2Fin; j++) {
					if (!IsFreeInternal(i,j,outsideOfAvailableSize)) {
						_firstOccupiedPlace[0] = i;
						_firstOccupiedPlace[1] = j;
						return _firstOccupiedPlace;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Records the old extent, lets ComputeLocationOnMatrix set the new one, then hands off:
		/// fixed nodes move to their new place, and floating nodes keep their old place when they
		/// can.
		/// </summary>
		internal void UpdateNodeOnMatrix(IGraphModel graphModel,
			GraphLayout layout, GraphOnMatrix graphOnMatrix,
			NodeOnMatrix nodeOnMatrix) {
			int oldIndex1 = nodeOnMatrix.GetIndex1();
			int oldIndex2 = nodeOnMatrix.GetIndex2();
			int oldWidth = nodeOnMatrix.GetWidth();
			int oldHeight = nodeOnMatrix.GetHeight();
			nodeOnMatrix.ComputeLocationOnMatrix(graphOnMatrix);
			int newIndex1 = nodeOnMatrix.GetIndex1();
			int newIndex2 = nodeOnMatrix.GetIndex2();
			int newWidth = nodeOnMatrix.GetWidth();
			int newHeight = nodeOnMatrix.GetHeight();
			if (nodeOnMatrix.IsFixed()) {
				UpdateFixedNode(nodeOnMatrix,oldIndex1,oldIndex2,oldWidth,oldHeight,
					newIndex1,newIndex2,newWidth,newHeight);
			} else {
				UpdateFloatingNode(nodeOnMatrix,oldIndex1,oldIndex2,oldWidth,oldHeight,
					newWidth,newHeight);
			}
		}

		private void UpdateFixedNode(NodeOnMatrix nodeOnMatrix,
			int oldIndex1, int oldIndex2, int oldWidth, int oldHeight,
			int newIndex1, int newIndex2, int newWidth, int newHeight) {
			if ((oldIndex1 == newIndex1)
				&&(oldIndex2 == newIndex2)
				&&(oldWidth == newWidth)
				&&(oldHeight == newHeight)) {
				return;
			}
			if (oldIndex1 < 0) {
				oldIndex1 = 0;
			}
			if (oldIndex2 < 0) {
				oldIndex2 = 0;
			}
			int i,j;
			for (i = oldIndex1; i < (oldIndex1 + oldWidth); i++) {
				for (j = oldIndex2; j < (oldIndex2 + oldHeight); j++) {
					RemoveNodeFromMatrixInternal(nodeOnMatrix,i,j);
				}
			}

			int index1Fin = newIndex1 + newWidth;
			int index2Fin = newIndex2 + newHeight;
			if (newIndex1 < 0) {
				newIndex1 = 0;
			}
			if (newIndex2 < 0) {
				newIndex2 = 0;
			}
			for (int index1 = newIndex1; index1 < index1Fin; index1++) {
				for (int index2 = newIndex2; index2 < index2Fin; index2++) {
					// Writing with eviction lets a fixed node take its cells from floating nodes
					// that were already placed there.
					SetNodeOnMatrixInternal(nodeOnMatrix,index1,index2,true);
				}
			}
		}

		/// <summary>
		/// A floating node keeps its old origin. With the same size, its indices are restored; if
		/// it grows in either dimension, it is removed and marked unplaced for a later search; if
		/// it shrinks, its cells are re-marked at the old origin with the new size. Example: going
		/// from 2x3 to 2x2 re-marks the 2x2 block at the old origin.
		/// </summary>
		private void UpdateFloatingNode(NodeOnMatrix nodeOnMatrix,
			int oldIndex1, int oldIndex2, int oldWidth, int oldHeight,
			int newWidth, int newHeight) {
			if ((oldWidth == newWidth)
				&&(oldHeight == newHeight)) {
				nodeOnMatrix.SetIndex1(oldIndex1);
				nodeOnMatrix.SetIndex2(oldIndex2);
				return;
			}
			RemoveNodeFromMatrix(nodeOnMatrix,oldIndex1,oldIndex2,oldWidth,
				oldHeight);
			if ((newWidth > oldWidth)
				||(newHeight > oldHeight)) {
				nodeOnMatrix.SetNotAlreadyPlaced();
				return;
			}
			int index1Fin = oldIndex1 + newWidth;
			int index2Fin = oldIndex2 + newHeight;
			nodeOnMatrix.SetIndex1(oldIndex1);
			nodeOnMatrix.SetIndex2(oldIndex2);
			if (oldIndex1 < 0) {
				oldIndex1 = 0;
			}
			if (oldIndex2 < 0) {
				oldIndex2 = 0;
			}
			for (int index1 = oldIndex1; index1 < index1Fin; index1++) {
				for (int index2 = oldIndex2; index2 < index2Fin; index2++) {
					SetNodeOnMatrixInternal(nodeOnMatrix,index1,index2,true);
				}
			}
		}

		/// <summary>
		/// Internal method which allow a call from IsFree which has already
		/// check that the part of the grid represented by the node is OK.
		/// </summary>
		private bool IsFreeInternal(int index1, int index2,
			bool outsideAvailableSizeAllowed) {
			// When extra-large nodes are allowed, cells past the stored matrix are free; otherwise
			// cells past the available size are not.
			if (outsideAvailableSizeAllowed) {
				if (index1 > (_matrix.Length() - 1)) {
					return true;
				}
			} else
			if (index1 > (GetAvailableSize() - 1)) {
				return false;
			}
			GrowableArray firstDimensionArray
				= (GrowableArray)_matrix.GetElement(index1);
			if (firstDimensionArray == null) {
				return true;
			}
			if (index2 > (firstDimensionArray.Length() - 1)) {
				return true;
			}
			NodeOnMatrix nomTmp
				= (NodeOnMatrix)firstDimensionArray.GetElement(index2);
			return ((nomTmp == null)
				||((_usePlaceFromDeadNodes)
					&&(nomTmp.IsDied())));
		}

		internal void SetUsePlaceFromDeadNodes(bool usePlace) {
			_usePlaceFromDeadNodes = usePlace;
		}

		internal int GetAvailableSize() {
			return _availableSize;
		}

		/// <summary>
		/// Rebuilds the outer array at the new size and copies the first min(old length, size)
		/// entries, dropping any beyond a smaller size. Example: a length of 8 resized to 5 keeps
		/// entries 0 to 4.
		/// </summary>
		private void SetAvailableSize(int size) {
			if (size == GetAvailableSize()) {
				return;
			}
			GrowableArray oldArray = _matrix;
			_matrix = new GrowableArray(size,CAPACITY_INCREMENT);
			_availableSize = size;
			int oldSize = oldArray.Length();
			if (oldSize > size) {
				oldSize = size;
			}
			for (int i = 0; i < oldSize; i++) {
				_matrix.SetElement(oldArray.GetElement(i),i);
			}
		}

	}
}
