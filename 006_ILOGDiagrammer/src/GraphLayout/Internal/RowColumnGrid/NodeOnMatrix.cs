/*
 * Tracks where one graph node sits on a cell grid: the cell indices of its top-left corner (index1
 * from X, index2 from Y) and how many cells it spans across and down. Fixed nodes get their
 * indices from their current box. Other nodes get only a cell span and stay unplaced, with
 * NOT_COMPUTED in both indices, until indices are set.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
    using System;

    internal sealed class NodeOnMatrix
    {
        /// <summary>
        /// Marks an index that has not been assigned.
        /// </summary>
        private const Int32 NOT_COMPUTED = -2147483647;

        private object _node;
        private bool _isFixed;

        private Int32 _index1 = NOT_COMPUTED;
        private Int32 _index2 = NOT_COMPUTED;
        private Int32 _width = 1;
        private Int32 _height = 1;

        internal NodeOnMatrix(object node, bool f)
        {
            _node = node;
            _isFixed = f;
        }

        /// <summary>
        /// Both Dispose and NodeDied drop the node reference, after which IsDied returns true.
        /// </summary>
        internal void Dispose()
        {
            _node = null;
        }

        internal object GetGraphNode()
        {
            return _node;
        }

        internal void NodeDied()
        {
            _node = null;
        }

        internal Boolean IsDied()
        {
            return _node == null;
        }

        internal void SetIndex1(Int32 index)
        {
            _index1 = index;
        }

        internal Int32 GetIndex1()
        {
            return _index1;
        }

        internal void SetIndex2(Int32 index)
        {
            _index2 = index;
        }

        internal Int32 GetIndex2()
        {
            return _index2;
        }

        internal Int32 GetWidth()
        {
            return _width;
        }

        internal Int32 GetHeight()
        {
            return _height;
        }

        internal void SetFixed(bool f)
        {
            _isFixed = f;
        }

        internal Boolean IsFixed()
        {
            return _isFixed;
        }

        internal void ComputeLocationOnMatrix(GraphOnMatrix graphOnMatrix)
        {
            var node = GetGraphNode();
            var nodeBox = graphOnMatrix.GetNodeBox(node);
            if (IsFixed())
            {
                // For a fixed node, the indices come from the box's offset to the grid origin. The
                // span counts every cell from the one holding the left or top edge to the one
                // holding the right or bottom edge; for example, edges in columns 2 and 4 give a
                // width of 3.
                _index1 = GraphOnMatrix.GetIndexOfCell(graphOnMatrix.GetX(nodeBox) - graphOnMatrix.GetPositionX(), graphOnMatrix.GetHorizontalGridOffset());
                _index2 = GraphOnMatrix.GetIndexOfCell(graphOnMatrix.GetY(nodeBox) - graphOnMatrix.GetPositionY(), graphOnMatrix.GetVerticalGridOffset());
                _width = GraphOnMatrix.GetIndexOfCell(graphOnMatrix.GetX(nodeBox) + graphOnMatrix.GetWidth(nodeBox) - graphOnMatrix.GetPositionX(), graphOnMatrix.GetHorizontalGridOffset()) - _index1 + 1;
                _height = GraphOnMatrix.GetIndexOfCell(graphOnMatrix.GetY(nodeBox) + graphOnMatrix.GetHeight(nodeBox) - graphOnMatrix.GetPositionY(), graphOnMatrix.GetVerticalGridOffset()) - _index2 + 1;
            }
            else
            {
                // A free node has no location yet, but its span covers its size plus the margins
                // on both sides.
                _index1 = NOT_COMPUTED;
                _index2 = NOT_COMPUTED;
                _width = GraphOnMatrix.GetNumberOfOverlappedCells(graphOnMatrix.GetWidth(nodeBox) + graphOnMatrix.GetLeftMargin() + graphOnMatrix.GetRightMargin(), graphOnMatrix.GetHorizontalGridOffset());
                _height = GraphOnMatrix.GetNumberOfOverlappedCells(graphOnMatrix.GetHeight(nodeBox) + graphOnMatrix.GetTopMargin() + graphOnMatrix.GetBottomMargin(), graphOnMatrix.GetVerticalGridOffset());
            }
        }

        /// <summary>
        /// True only for a 1-by-1 span, which is also the span before any computation.
        /// </summary>
        internal Boolean FitsInOneCell()
        {
            return _width == 1 && _height == 1;
        }

        internal void SetNotAlreadyPlaced()
        {
            this._index1 = NOT_COMPUTED;
            this._index2 = NOT_COMPUTED;
        }

        internal Boolean IsAlreadyPlaced()
        {
            // A node counts as placed only when both indices have been set.
            return this._index1 != NOT_COMPUTED && this._index2 != NOT_COMPUTED;
        }
    }
}
