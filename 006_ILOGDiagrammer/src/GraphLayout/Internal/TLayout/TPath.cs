/*
 * Represents one side of a node's box as a cell in a singly linked list. Each cell holds its node,
 * its start and end coordinates in both dimensions, and a separate correction offset. _next links
 * the cells, and the head cell's _last points to the tail; a one-cell list points to itself.
 * CutPath, Append, Swap and DisposeNextUntil splice lists and update _last as they go. Dispose
 * clears any reference the subtree root still holds to the cell.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
    internal sealed class TPath
    {
        private TNode _node;
        private TNode _subtreeRoot;

        private TPath _next;
        private TPath _last;

        private float[] _startCoord;
        private float[] _endCoord;
        private float[] _coordCorrection;

        internal TPath(TNode node, bool isLeftOrTop, int dir)
        {
            _next = null;
            // A new cell is a one-cell list, so it is its own tail.
            _last = this;

            _startCoord = new float[2];
            _endCoord = new float[2];
            _coordCorrection = new float[2];
            _coordCorrection[0] = 0.0f;
            _coordCorrection[1] = 0.0f;

            _subtreeRoot = null;

            _node = node;
            this.Update(isLeftOrTop, dir);
        }

        internal void Dispose()
        {
            // Clears each of the subtree root's four first-visible entries that still refer to
            // this cell.
            if (_subtreeRoot != null)
            {
                if (_subtreeRoot.GetFirstVisibleAtBorder(0, 0) == this)
                    _subtreeRoot.SetFirstVisibleAtBorder(0, 0, null);
                if (_subtreeRoot.GetFirstVisibleAtBorder(0, 1) == this)
                    _subtreeRoot.SetFirstVisibleAtBorder(0, 1, null);
                if (_subtreeRoot.GetFirstVisibleAtBorder(1, 0) == this)
                    _subtreeRoot.SetFirstVisibleAtBorder(1, 0, null);
                if (_subtreeRoot.GetFirstVisibleAtBorder(1, 1) == this)
                    _subtreeRoot.SetFirstVisibleAtBorder(1, 1, null);
            }

            _subtreeRoot = null;

            _startCoord = null;
            _endCoord = null;
            _coordCorrection = null;

            _next = null;
            _last = null;

            _node = null;
        }

        /// <summary>
        /// Along dir the segment is a single coordinate: the node's minimum on the left or top
        /// side, and its maximum otherwise. Across dir it spans the node's extent. Example: with
        /// dir 0 and a node from x 10 to 50 and y 5 to 25, the left side gives start (10, 5) and
        /// end (10, 25).
        /// </summary>
        internal void Update(bool isLeftOrTop, int dir)
        {
            if (isLeftOrTop)
            {
                _endCoord[dir] = _node.GetMinCoord(dir);
            }
            else
            {
                _endCoord[dir] = _node.GetMaxCoord(dir);
            }
            _startCoord[dir] = _endCoord[dir];

            _startCoord[1 - dir] = _node.GetMinCoord(1 - dir);
            _endCoord[1 - dir] = _node.GetMaxCoord(1 - dir);
        }

        internal TNode GetNode()
        {
            return _node;
        }

        internal TPath GetNext()
        {
            return _next;
        }

        internal TPath GetLast()
        {
            return _last;
        }

        internal TNode GetSubtreeRoot()
        {
            return _subtreeRoot;
        }

        internal void SetSubtreeRoot(TNode root)
        {
            _subtreeRoot = root;
        }

        internal float GetStartCoord(int index)
        {
            return _startCoord[index];
        }

        internal void SetStartCoord(int index, float coord)
        {
            _startCoord[index] = coord;
        }

        internal float GetEndCoord(int index)
        {
            return _endCoord[index];
        }

        internal void SetEndCoord(int index, float coord)
        {
            _endCoord[index] = coord;
        }

        /// <summary>
        /// Moves both ends by the same distance and leaves the correction untouched.
        /// </summary>
        internal void ShiftCoord(int index, float dist)
        {
            _startCoord[index] += dist;
            _endCoord[index] += dist;
        }

        internal float GetCoordCorrection(int index)
        {
            return _coordCorrection[index];
        }

        internal void SetCoordCorrection(int index, float coordCorrection)
        {
            _coordCorrection[index] = coordCorrection;
        }

        internal void ShiftCoordCorrection(int index, float dist)
        {
            _coordCorrection[index] += dist;
        }

        /// <summary>
        /// Called on the head cell. Splits the list after cutCell, so this list ends at cutCell and
        /// the returned remainder, or null if there is none, keeps the old tail as its _last.
        /// </summary>
        internal TPath CutPath(TPath cutCell)
        {
            var next = cutCell.GetNext();
            if (next != null)
                next._last = _last;

            cutCell._next = null;
            _last = cutCell;

            return next;
        }

        /// <summary>
        /// Links path after the current tail and makes last the new tail. Path is no longer a head,
        /// so its _last is cleared.
        /// </summary>
        internal void Append(TPath path, TPath last)
        {
            _last._next = path;
            _last = last;
            path._last = null;
        }

        /// <summary>
        /// Exchanges all contents, including _next, so each object takes the other's place in its
        /// list. A _last that pointed to its own cell is redirected to the new owner, so a one-cell
        /// list stays its own tail.
        /// </summary>
        internal void Swap(TPath path)
        {
            TNode tmpN = _node;
            _node = path.GetNode();
            path._node = tmpN;

            tmpN = _subtreeRoot;
            _subtreeRoot = path.GetSubtreeRoot();
            path._subtreeRoot = tmpN;

            float tmpD = _startCoord[0];
            _startCoord[0] = path.GetStartCoord(0);
            path._startCoord[0] = tmpD;
            tmpD = _startCoord[1];
            _startCoord[1] = path.GetStartCoord(1);
            path._startCoord[1] = tmpD;
            tmpD = _endCoord[0];
            _endCoord[0] = path.GetEndCoord(0);
            path._endCoord[0] = tmpD;
            tmpD = _endCoord[1];
            _endCoord[1] = path.GetEndCoord(1);
            path._endCoord[1] = tmpD;
            tmpD = _coordCorrection[0];
            _coordCorrection[0] = path.GetCoordCorrection(0);
            path._coordCorrection[0] = tmpD;
            tmpD = _coordCorrection[1];
            _coordCorrection[1] = path.GetCoordCorrection(1);
            path._coordCorrection[1] = tmpD;

            TPath tmpP = _next;
            _next = path.GetNext();
            path._next = tmpP;

            tmpP = _last;
            if (path.GetLast() == path)
            {
                _last = this;
            }
            else
            {
                _last = path.GetLast();
            }
            if (tmpP == this)
            {
                path._last = path;
            }
            else
            {
                path._last = tmpP;
            }
        }

        /// <summary>
        /// Disposes the cells after this one, up to but not including lastCell, and makes this a
        /// one-cell list. lastCell and the cells after it are detached but not disposed; if
        /// lastCell is never reached, every later cell is disposed.
        /// </summary>
        internal void DisposeNextUntil(TPath lastCell)
        {
            if (lastCell == this)
                return;

            TPath need = _next;

            while (need != null && need != lastCell)
            {
                TPath next = need.GetNext();
                need.Dispose();
                need = next;
            }

            _next = null;
            _last = this;
        }
    }
}
