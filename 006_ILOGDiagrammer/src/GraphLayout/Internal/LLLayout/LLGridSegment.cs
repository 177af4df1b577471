namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	/// <summary>
	/// This class is used to implement a segment of a grid line.
	/// </summary>
	sealed internal class LLGridSegment
	{
		private LLGridLine _gridLine;
		private int _startIndex;
		private int _endIndex;

		// all the backtrack informations
		private int _backtrackDist;
		private int _minSegmentNumber;
		private int _btStartIndex;
		private int _btEndIndex;
		private LLGridSegment _next0, _next1,_btnext;

		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="owner">the owner gridline</param>
		/// <param name="startIndex">the start index</param>
		/// <param name="endIndex">the end index</param>
		/// <param name="next">the next segment in the list</param>
		internal LLGridSegment ( LLGridLine owner, int startIndex, int endIndex, LLGridSegment next )
		{
			_gridLine   = owner;
			_startIndex = startIndex;
			_endIndex   = endIndex;
			// MaxValue for the distance and start and -1 for the end mark "not reached"; Clear and
			// ShiftIndex test for these same values.
			_backtrackDist = int.MaxValue;
			_btStartIndex = int.MaxValue;
			_btEndIndex = -1;
			_minSegmentNumber = int.MaxValue;
			_next0 = null;
			// New segments are placed in front of next in the _next1 chain.
			_next1 = next;
			_btnext = null;
		}
		/// <summary>
		/// Performs the cleaning-up.
		/// </summary>
		internal void Dispose ()
		{
			_next0 = null;
			_next1 = null;
			_btnext = null;
			_gridLine = null;
		}
		/// <summary>
		/// Gets the gridline owner.
		/// </summary>
		/// <returns></returns>
		internal LLGridLine GetGridLine ()
		{
			return _gridLine;
		}
		/// <summary>
		/// Gets the start index.
		/// </summary>
		/// <returns></returns>
		internal int GetStartIndex ()
		{
			return _startIndex;
		}
		/// <summary>
		/// Gets the end index.
		/// </summary>
		/// <returns></returns>
		internal int GetEndIndex ()
		{
			return _endIndex;
		}
		/// <summary>
		/// Sets the start index.
		/// </summary>
		/// <param name="index"></param>
		internal void SetStartIndex (int index)
		{
			_startIndex = index;
		}
		/// <summary>
		/// Sets the end index.
		/// </summary>
		/// <param name="index"></param>
		internal void SetEndIndex (int index)
		{
			_endIndex = index;
		}
		/// <summary>
		/// Gets the next segement.
		/// </summary>
		/// <returns></returns>
		internal LLGridSegment GetNext1 ()
		{
			return _next1;
		}
		/// <summary>
		/// Gets the next segement.
		/// </summary>
		/// <returns></returns>
		internal LLGridSegment GetNext0 ()
		{
			return _next0;
		}
		/// <summary>
		/// Sets the next segements.
		/// </summary>
		/// <param name="seg0">next 0</param>
		/// <param name="seg1">next 1</param>
		internal void SetNexts (LLGridSegment seg0, LLGridSegment seg1)
		{
			_next0 = seg0;
			_next1 = seg1;
		}


		/// <summary>
		/// Returns true if this is a horizontal segment, false if vertical.
		/// </summary>
		/// <returns></returns>
		internal bool IsHorizontal ()
		{
			return GetGridLine().IsHorizontal ();
		}
		
		/// <summary>
		/// Calculates and returns true if a given oriogonal segment deadlocks the current segment
		/// </summary>
		/// <param name="grid">the grid instance</param>
		/// <param name="minIndex">smallest index of segment that should be tested</param>
		/// <param name="maxIndex">highest index of segment that should be tested</param>
		/// <returns>if there is a deadlock</returns>
		internal bool IsDeadlock (LLGrid grid, int minIndex, int maxIndex)
		{
			if (IsInvalid ())
				return true;

			LLGridLine gridLine = GetGridLine ();

			// The tested range is clipped to the segment, so a range outside it checks no cells
			// and gives a deadlock.
			if (minIndex < _startIndex)
				minIndex = _startIndex;

			if (maxIndex > _endIndex)
				maxIndex = _endIndex;

			for(int i=minIndex; i<=maxIndex; i++)
			{
				LLGridSegment s = gridLine.SearchOrthogonalSegment (grid,i);
				// One orthogonal crossing anywhere in the range is enough to keep the segment
				// open.
				if (s != null)
					return false;
			}

			return true;
		}
		/// <summary>
		/// Returns true if the segment is invalid.
		/// </summary>
		/// <returns></returns>
		internal bool IsInvalid ()
		{
			// Both ends set to -1 is the invalid marker that SetObstacle uses; such segments stay
			// in the chain until RemoveInvalidNext drops them.
			return _startIndex == -1 && _endIndex == -1;
		}
		/// <summary>
		/// Searches and removes all invalid segments.
		/// </summary>
		internal void RemoveInvalidNext ()
		{
			LLGridSegment s = _next1;
			LLGridSegment prev;
			// Only invalid segments directly after this one are removed; the scan stops at the
			// first valid one.
			while (s != null && s.IsInvalid ())
			{
				prev = s;
				s = prev.GetNext1 ();
				prev.Dispose ();
			}
			_next1 = s;
		}
		/// <summary>
		/// The method to split the segment into two at a given obstacle.
		/// </summary>
		/// <param name="obstacleStartIndex">the index of the cell that contains the obstacle start</param>
		/// <param name="obstacleEndIndex">the index of the cell that contains the obstacle end</param>
		internal void SetObstacle (int obstacleStartIndex, int obstacleEndIndex)
		{
			if (IsInvalid ())
				return;

			if (obstacleStartIndex > _endIndex)
				return;

			if (obstacleEndIndex < _startIndex)
				return;

			// Obstacle indices are inclusive cells: on a segment 2..9, an obstacle 4..5 leaves
			// 2..3 and adds a new segment 6..9.
			if (obstacleStartIndex <= _startIndex)
			{
				if (_endIndex <= obstacleEndIndex)
				{
					// invalidate, because it is completely included by the obstacle
					_startIndex = -1;
					_endIndex = -1;
					return;
				}
				else
					// cut the seg at its start.
					_startIndex = obstacleEndIndex + 1;
			}
			else
			{
				if (_endIndex <= obstacleEndIndex)
					// cut the seg at its end.
					_endIndex = obstacleStartIndex - 1;
				else
				{
					// split the segment.
					LLGridSegment newSeg = new LLGridSegment (_gridLine,obstacleEndIndex+1,_endIndex,_next1);
					_next1 = newSeg;
					_endIndex = obstacleStartIndex - 1;
				}
			}
		}

		// methods concerning search
		/// <summary>
		/// Returns true if the segement is back trackable.
		/// </summary>
		/// <returns></returns>
		internal bool CanBacktrack ()
		{
			// After Clear the backtrack range is empty (start MaxValue, end -1), so this holds for
			// any valid segment.
			return _btStartIndex > _startIndex || _btEndIndex < _endIndex;
		}
		/// <summary>
		/// Returns the back track start index.
		/// </summary>
		/// <returns></returns>
		internal int GetBacktrackStartIndex ()
		{
			return _btStartIndex;
		}
		/// <summary>
		/// Returns the back track end index.
		/// </summary>
		/// <returns></returns>
		internal int GetBacktrackEndIndex ()
		{
			return _btEndIndex;
		}
		/// <summary>
		/// Sets the back track start index.
		/// </summary>
		/// <param name="startIndex"></param>
		internal void SetBacktrackStartIndex (int startIndex)
		{
			_btStartIndex = startIndex;
		}
		/// <summary>
		/// Sets the back track end index.
		/// </summary>
		/// <param name="endIndex"></param>
		internal void SetBacktrackEndIndex (int endIndex)
		{
			_btEndIndex = endIndex;
		}
		/// <summary>
		/// Returns true if the segment is on the backtrack stack.
		/// </summary>
		/// <returns></returns>
		internal bool IsOnBacktrackStack ()
		{
			// A non-null link marks membership, so the segment at the bottom of the stack must
			// point to something other than null to count as on it.
			return _btnext != null;
		}
		/// <summary>
		/// Returns the next backtrack segment.
		/// </summary>
		/// <returns></returns>
		internal LLGridSegment GetNextBacktrackSegement ()
		{
			return _btnext;
		}
		/// <summary>
		/// Sets the next backtrack segment.
		/// </summary>
		/// <param name="next"></param>
		internal void SetNextBacktrackSegement (LLGridSegment next)
		{
			_btnext = next;
		}
		/// <summary>
		/// Returns the back track distance.
		/// </summary>
		/// <returns></returns>
		internal int GetBacktrackDist ()
		{
			return _backtrackDist;
		}		
		/// <summary>
		/// Sets the back track distance.
		/// </summary>
		/// <param name="dist"></param>
		internal void SetBacktrackDist (int dist)
		{
			_backtrackDist = dist;
		}
		/// <summary>
		/// Returns the backtrack distance of the ith cell
		/// </summary>
		/// <param name="i">the cell index </param>
		/// <returns></returns>
		internal int CalcBacktrackDist (int i)
		{
			int dist = GetBacktrackDist ();
			if (dist == int.MaxValue)
				return int.MaxValue;

			if (i < _startIndex || i > _endIndex)
				return int.MaxValue;

			// Cells outside the backtrack range cost one more per cell: with dist 3 and range
			// 5..7, cell 2 gives 6 and cell 9 gives 5.
			if (i < _btStartIndex)
				return dist + _btStartIndex - i;
			if (i > _btEndIndex)
				return dist + i - _btEndIndex;
			return dist;
		}
		/// <summary>
		/// Gets the min segment number.
		/// </summary>
		/// <returns></returns>
		internal int GetMinSegmentNumber ()
		{
			return _minSegmentNumber;
		}
		/// <summary>
		/// Sets the min segment number.
		/// </summary>
		/// <param name="segNumber"></param>
		internal void SetMinSegmentNumber (int segNumber)
		{
			_minSegmentNumber = segNumber;
		}
		/// <summary>
		/// Updates the min segment number.
		/// </summary>
		/// <param name="segNumber"></param>
		internal void UpdateMinSegmentNumber (int segNumber)
		{
			if (segNumber < _minSegmentNumber)
				_minSegmentNumber = segNumber;
		}
		/// <summary>
		/// Clears all the backtrack informations.
		/// </summary>
		internal void Clear ()
		{
			_btnext = null;
			_backtrackDist = int.MaxValue;
			_btStartIndex = int.MaxValue;
			_btEndIndex = -1;
			_minSegmentNumber = int.MaxValue;
		}
		/// <summary>
		/// Clears all the backtrack informations.
		/// </summary>
		internal void ClearRecursive ()
		{
			Clear ();
			if (_next0 != null)
				_next0.ClearRecursive ();

			if (_next1 != null)
				_next1.ClearRecursive ();

		}
		/// <summary>
		/// Increase the segments indices of a given delta.
		/// </summary>
		/// <param name="delta"></param>
		internal void ShiftIndex (int delta)
		{
			if (!IsInvalid ())
			{
				
				_startIndex += delta;
				_endIndex += delta;
				// Sentinel values are left alone so that "not reached" survives the shift.
				if (_btStartIndex != int.MaxValue)
					_btStartIndex += delta;
				if (_btEndIndex != -1)
					_btEndIndex += delta;
			}
			// Shifting goes through both next links, so a whole structure moves by one call;
			// invalid segments keep -1.
			if (_next0 != null)
				_next0.ShiftIndex(delta);
			if (_next1 != null)
				_next1.ShiftIndex(delta);
		}
		/// <summary>
		/// Returns the orthogonal segment that overlaps
		/// the cell number i
		/// only for straight segment
		/// </summary>
		/// <param name="grid">the grid instance</param>
		/// <param name="i">the cell index</param>
		/// <returns></returns>
		internal LLGridSegment SearchOrthogonalSegment ( LLGrid grid, int i )
		{
			return GetGridLine ().SearchOrthogonalSegment (grid,i);
		}

	} // class LLGridSegment
}// namespace
