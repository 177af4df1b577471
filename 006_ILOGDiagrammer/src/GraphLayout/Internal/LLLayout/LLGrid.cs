using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
    /// <summary>
    /// The routing grid of the long link layout. Dimension 0 is x and 1 is y; grid line i of
    /// dimension d lies at coordinate Min(d) + i * GridDist(d). <c>GetGridLine(d, i)</c> is the line
    /// whose coordinate in dimension d is grid index i; it runs along dimension 1 - d and is cut by
    /// obstacles (node rectangles, routed link segments) into free <see cref="LLGridSegment"/>s.
    /// </summary>
    internal sealed class LLGrid
    {
        private readonly float[] _min = new float[2];
        private readonly float[] _dist = new float[2] { 1, 1 };
        private readonly float[] _margin = new float[2];
        private readonly int[] _count = new int[2] { 1, 1 };
        private LLGridLine[][] _lines = new LLGridLine[2][] { new LLGridLine[0], new LLGridLine[0] };
        private bool _immediateReorganization = true;

        internal LLGrid() { }

        /// <summary>Sets the grid origin, spacing, margins and number of lines, and clears every obstacle.</summary>
        internal void Init(float minX, float minY, float distX, float distY, float marginX, float marginY, int width, int height)
        {
            Dispose();
            _min[0] = minX; _min[1] = minY;
            _dist[0] = distX > 0 ? distX : 1; _dist[1] = distY > 0 ? distY : 1;
            _margin[0] = marginX; _margin[1] = marginY;
            _count[0] = Math.Max(1, width); _count[1] = Math.Max(1, height);
            _lines = new LLGridLine[2][] { new LLGridLine[_count[0]], new LLGridLine[_count[1]] };
        }

        internal void Dispose()
        {
            for (int d = 0; d < 2; d++)
                foreach (LLGridLine l in _lines[d])
                    if (l != null)
                        l.Dispose();
            _lines = new LLGridLine[2][] { new LLGridLine[0], new LLGridLine[0] };
        }

        internal void SetImmediateReorganizationNeeded(bool value)
        {
            _immediateReorganization = value;
        }

        internal bool ImmediateReorganization
        {
            get { return _immediateReorganization; }
        }

        internal int GetNumberOfGridLines(int dir) { return _count[dir]; }

        internal float GetGridDist(int dir) { return _dist[dir]; }

        internal float GetMinCoord(int dir) { return _min[dir]; }

        internal float GetMaxCoord(int dir) { return _min[dir] + (_count[dir] - 1) * _dist[dir]; }

        internal float GetGridCoord(int dir, int index) { return _min[dir] + index * _dist[dir]; }

        internal static float GetMinCoord(InternalRect rect, int dir) { return dir == 0 ? rect.X : rect.Y; }

        internal static float GetMaxCoord(InternalRect rect, int dir) { return dir == 0 ? rect.X + rect.Width : rect.Y + rect.Height; }

        private int Clamp(int dir, int index)
        {
            return Math.Max(0, Math.Min(_count[dir] - 1, index));
        }

        /// <summary>The index of the grid line at coord, rounded up (ceil) or down.</summary>
        internal int GetGridIndex(int dir, float coord, bool roundUp)
        {
            double v = (coord - _min[dir]) / _dist[dir];
            int i = roundUp ? (int)Math.Ceiling(v - 1e-4) : (int)Math.Floor(v + 1e-4);
            return Clamp(dir, i);
        }

        internal int GetClosestGridIndex(int dir, float coord)
        {
            return Clamp(dir, (int)Math.Round((coord - _min[dir]) / _dist[dir]));
        }

        /// <summary>The first grid line at least the dimension's margin beyond coord, upwards or downwards.</summary>
        internal int GetGridIndexAtMinDist(int dir, float coord, bool upwards)
        {
            return upwards ? GetGridIndex(dir, coord + _margin[dir], true) : GetGridIndex(dir, coord - _margin[dir], false);
        }

        /// <summary>The lowest grid index in dimension dir inside the rectangle side shrunk by offset.</summary>
        internal int GetMinGridIndexAtSide(InternalRect rect, int dir, float offset)
        {
            return GetGridIndex(dir, GetMinCoord(rect, dir) + offset, true);
        }

        internal int GetMaxGridIndexAtSide(InternalRect rect, int dir, float offset)
        {
            return GetGridIndex(dir, GetMaxCoord(rect, dir) - offset, false);
        }

        internal LLGridLine GetGridLine(int dir, int index)
        {
            if (index < 0 || index >= _count[dir])
                return null;
            LLGridLine line = _lines[dir][index];
            if (line == null)
            {
                line = new LLGridLine(this, dir, index, _count[1 - dir]);
                _lines[dir][index] = line;
            }
            return line;
        }

        /// <summary>Adds room at the borders: every line keeps its cells and gains none; the border cells are freed.</summary>
        internal void EnsureBorder(int border)
        {
            for (int d = 0; d < 2; d++)
                for (int i = 0; i < _count[d]; i++)
                    if (i < border || i >= _count[d] - border)
                    {
                        LLGridLine l = GetGridLine(d, i);
                        l.ClearObstacles();
                    }
        }

        private void MarkRect(float x0, float y0, float x1, float y1, int delta)
        {
            int ix0 = GetGridIndex(0, x0, true), ix1 = GetGridIndex(0, x1, false);
            int iy0 = GetGridIndex(1, y0, true), iy1 = GetGridIndex(1, y1, false);
            // Lines of dimension 0 (constant x) run along y; lines of dimension 1 run along x.
            for (int i = ix0; i <= ix1; i++)
                GetGridLine(0, i).AddObstacle(iy0, iy1, delta);
            for (int j = iy0; j <= iy1; j++)
                GetGridLine(1, j).AddObstacle(ix0, ix1, delta);
        }

        internal void SetObstacle(InternalRect rect)
        {
            MarkRect(rect.X, rect.Y, rect.X + rect.Width, rect.Y + rect.Height, 1);
        }

        internal void SetObstacle(InternalPoint p1, InternalPoint p2)
        {
            MarkRect(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y), 1);
        }

        internal void SetObstacle(InternalPoint p)
        {
            MarkRect(p.X, p.Y, p.X, p.Y, 1);
        }

        /// <summary>Sets (or clears) the obstacle of a link segment on the line of dimension dir at limits[2], cells limits[0]..limits[1].</summary>
        internal void SetGridLineObstacle(bool set, int dir, int[] limits)
        {
            LLGridLine line = GetGridLine(dir, limits.Length > 2 ? limits[2] : 0);
            if (line != null)
                line.AddObstacle(Math.Min(limits[0], limits[1]), Math.Max(limits[0], limits[1]), set ? 1 : -1);
        }

        /// <summary>Frees the cells limits[0]..limits[1] of the grid line (dir, index) that the link's segment held.</summary>
        internal void RemoveObstacle(int dir, int index, int[] limits, LLLink link, int extra)
        {
            LLGridLine line = GetGridLine(dir, index);
            if (line != null)
                line.AddObstacle(Math.Min(limits[0], limits[1]), Math.Max(limits[0], limits[1]), -1);
        }

        internal bool IsWithoutObstacles(int dir, int index, int[] limits)
        {
            LLGridLine line = GetGridLine(dir, index);
            return line == null || line.IsFree(Math.Min(limits[0], limits[1]), Math.Max(limits[0], limits[1]));
        }

        /// <summary>Whether the grid point (index0, index1) lies inside the rectangle.</summary>
        internal bool IsWithinRectObstacle(int index0, int index1, InternalRect rect)
        {
            float x = GetGridCoord(0, index0), y = GetGridCoord(1, index1);
            return x >= rect.X && x <= rect.X + rect.Width && y >= rect.Y && y <= rect.Y + rect.Height;
        }

        /// <summary>
        /// The free segment through grid point (index0, index1) on the line of dimension dir; when
        /// that cell is blocked, the closest free segment on the same line if searchClosest.
        /// </summary>
        internal LLGridSegment SearchClosestSegmentAlive(int index0, int index1, int dir, bool searchClosest)
        {
            int lineIndex = dir == 0 ? index0 : index1;
            int cell = dir == 0 ? index1 : index0;
            LLGridLine line = GetGridLine(dir, lineIndex);
            if (line == null)
                return null;
            LLGridSegment s = line.SearchSegment(cell);
            if (s == null && searchClosest)
                s = line.SearchClosestSegment(cell, 0);
            return s;
        }

        internal void ReorganizeAllBeforeSearch()
        {
            for (int d = 0; d < 2; d++)
                foreach (LLGridLine l in _lines[d])
                    if (l != null)
                        l.Reorganize(true);
        }

        internal void ReorganizeDirtyBeforeSearch()
        {
            for (int d = 0; d < 2; d++)
                foreach (LLGridLine l in _lines[d])
                    if (l != null)
                        l.Reorganize(false);
        }
    }

    /// <summary>
    /// One grid line: a count of obstacles per cell along it, and the chain of free segments
    /// between the blocked cells (rebuilt when the obstacles change).
    /// </summary>
    internal sealed class LLGridLine
    {
        private LLGrid _grid;
        private readonly int _dir;
        private readonly int _index;
        private readonly int[] _obstacles;
        private LLGridSegment _first;
        private bool _dirty = true;

        internal LLGridLine(LLGrid grid, int dir, int index, int length)
        {
            _grid = grid;
            _dir = dir;
            _index = index;
            _obstacles = new int[Math.Max(1, length)];
        }

        internal int GetIndex() { return _index; }

        /// <summary>A line of constant y (dimension 1) runs horizontally.</summary>
        internal bool IsHorizontal() { return _dir == 1; }

        internal void Dispose()
        {
            for (LLGridSegment s = _first; s != null; )
            {
                LLGridSegment n = s.GetNext1();
                s.Dispose();
                s = n;
            }
            _first = null;
            _grid = null;
        }

        internal void ClearObstacles()
        {
            Array.Clear(_obstacles, 0, _obstacles.Length);
            Changed();
        }

        internal void AddObstacle(int start, int end, int delta)
        {
            start = Math.Max(0, start);
            end = Math.Min(_obstacles.Length - 1, end);
            for (int i = start; i <= end; i++)
                _obstacles[i] = Math.Max(0, _obstacles[i] + delta);
            Changed();
        }

        private void Changed()
        {
            _dirty = true;
            if (_grid == null || _grid.ImmediateReorganization)
                Reorganize(false);
        }

        internal bool IsFree(int start, int end)
        {
            start = Math.Max(0, start);
            end = Math.Min(_obstacles.Length - 1, end);
            for (int i = start; i <= end; i++)
                if (_obstacles[i] > 0)
                    return false;
            return true;
        }

        /// <summary>Rebuilds the free segments from the obstacle counts (when dirty, or always).</summary>
        internal void Reorganize(bool all)
        {
            if (!_dirty && !all)
                return;
            Dispose2();
            LLGridSegment first = null, last = null;
            int i = 0, n = _obstacles.Length;
            while (i < n)
            {
                while (i < n && _obstacles[i] > 0) i++;
                if (i >= n) break;
                int start = i;
                while (i < n && _obstacles[i] == 0) i++;
                LLGridSegment s = new LLGridSegment(this, start, i - 1, null);
                if (last == null) first = s; else last.SetNexts(last.GetNext0(), s);
                last = s;
            }
            _first = first;
            _dirty = false;
        }

        private void Dispose2()
        {
            for (LLGridSegment s = _first; s != null; )
            {
                LLGridSegment n = s.GetNext1();
                s.Dispose();
                s = n;
            }
            _first = null;
        }

        /// <summary>Adds a free segment for the cells start..end (clearing their obstacles).</summary>
        internal void AddSegment(int start, int end)
        {
            AddObstacle(start, end, -int.MaxValue / 2);
        }

        /// <summary>The free segment that contains cell i, or null.</summary>
        internal LLGridSegment SearchSegment(int i)
        {
            if (_dirty) Reorganize(false);
            for (LLGridSegment s = _first; s != null; s = s.GetNext1())
                if (!s.IsInvalid() && s.GetStartIndex() <= i && i <= s.GetEndIndex())
                    return s;
            return null;
        }

        /// <summary>The free segment that holds cell i, else the nearest one toward higher indices when positive is set, toward lower ones otherwise.</summary>
        internal LLGridSegment SearchClosestSegment(int i, bool positive)
        {
            return SearchClosestSegment(i, positive ? 1 : -1);
        }

        /// <summary>The free segment nearest to cell i, searching in direction dir (positive, negative, or 0 for both).</summary>
        internal LLGridSegment SearchClosestSegment(int i, int dir)
        {
            if (_dirty) Reorganize(false);
            LLGridSegment best = null;
            int bestDist = int.MaxValue;
            for (LLGridSegment s = _first; s != null; s = s.GetNext1())
            {
                if (s.IsInvalid())
                    continue;
                int d;
                if (s.GetStartIndex() <= i && i <= s.GetEndIndex()) d = 0;
                else if (s.GetStartIndex() > i) d = dir < 0 ? int.MaxValue : s.GetStartIndex() - i;
                else d = dir > 0 ? int.MaxValue : i - s.GetEndIndex();
                if (d < bestDist)
                {
                    bestDist = d;
                    best = s;
                }
            }
            return best;
        }

        /// <summary>The free segment of the orthogonal line at cell i that passes through this line.</summary>
        internal LLGridSegment SearchOrthogonalSegment(LLGrid grid, int i)
        {
            LLGridLine other = grid.GetGridLine(1 - _dir, i);
            return other == null ? null : other.SearchSegment(_index);
        }

        /// <summary>The number of orthogonal lines between min and max that are blocked where they cross this line.</summary>
        internal int CalcApproxCrossings(LLGrid grid, int min, int max)
        {
            int count = 0;
            for (int i = Math.Min(min, max); i <= Math.Max(min, max); i++)
            {
                LLGridLine other = grid.GetGridLine(1 - _dir, i);
                if (other != null && !other.IsFree(_index, _index))
                    count++;
            }
            return count;
        }
    }

    /// <summary>
    /// A candidate end point of a routed link on a node side: its grid position, the free segment
    /// range it may slide in, the direction of its first segment, its penalty and side preference.
    /// </summary>
    internal sealed class LLTerminationPoint : InternalPoint, IComparable
    {
        /// <summary>Side preference constants: which side, then how it is reached.</summary>
        internal const int LeftLeft = 0;
        internal const int LeftTop = 1;
        internal const int RightLeft = 2;
        internal const int RightTop = 3;

        private readonly int[] _index = new int[2];
        private int _forbiddenMin;
        private int _forbiddenMax;
        private int _dir;
        private int _penalty;
        private int _sidePreference;
        private int _side;
        private LLGridSegment _segment;

        internal LLTerminationPoint() { }

        /// <summary>indexAlong is the grid index in dimension dir (the way the first segment runs), indexAcross the one in the other dimension.</summary>
        internal LLTerminationPoint(int indexAlong, int indexAcross, int forbiddenMin, int forbiddenMax, int dir, int penalty, int sidePreference, int side, LLGridSegment segment)
        {
            _index[dir] = indexAlong;
            _index[1 - dir] = indexAcross;
            _forbiddenMin = forbiddenMin;
            _forbiddenMax = forbiddenMax;
            _dir = dir;
            _penalty = penalty;
            _sidePreference = sidePreference;
            _side = side;
            _segment = segment;
        }

        internal int GetIndex(int dir) { return _index[dir]; }

        internal void SetIndex(int dir, int value) { _index[dir] = value; }

        internal int GetSide() { return _side; }

        internal int GetPenalty() { return _penalty; }

        internal LLGridSegment GetSegment() { return _segment; }

        internal int GetForbiddenMinIndex() { return _forbiddenMin; }

        internal int GetForbiddenMaxIndex() { return _forbiddenMax; }

        /// <summary>Copies p's data, its grid position shifted by (delta0, delta1).</summary>
        internal void CopyData(LLTerminationPoint p, int delta0, int delta1)
        {
            _index[0] = p._index[0] + delta0;
            _index[1] = p._index[1] + delta1;
            _forbiddenMin = p._forbiddenMin;
            _forbiddenMax = p._forbiddenMax;
            _dir = p._dir;
            _penalty = p._penalty;
            _sidePreference = p._sidePreference;
            _side = p._side;
            _segment = p._segment;
        }

        /// <summary>How far grid line index of dimension dir lies from the middle of the rectangle, relative to its half size.</summary>
        internal static float GetDeviation(LLGrid grid, InternalRect rect, int index, int dir)
        {
            float min = LLGrid.GetMinCoord(rect, dir), max = LLGrid.GetMaxCoord(rect, dir);
            float half = (max - min) / 2;
            if (half <= 0)
                return 0;
            return Math.Abs(grid.GetGridCoord(dir, index) - (min + half)) / half;
        }

        /// <summary>Lower penalty first, then the preferred side.</summary>
        public int CompareTo(object obj)
        {
            LLTerminationPoint p = (LLTerminationPoint)obj;
            int c = _penalty.CompareTo(p._penalty);
            return c != 0 ? c : _sidePreference.CompareTo(p._sidePreference);
        }

        internal void Sort(LLTerminationPoint[] points)
        {
            int n = 0;
            while (n < points.Length && points[n] != null) n++;
            Array.Sort(points, 0, n);
        }

        internal void Sort(LLTerminationPoint[] points, int[] keys)
        {
            int n = 0;
            while (n < points.Length && points[n] != null) n++;
            Array.Sort(keys, points, 0, Math.Min(n, keys.Length));
        }

        internal void Dispose()
        {
            _segment = null;
        }
    }
}
