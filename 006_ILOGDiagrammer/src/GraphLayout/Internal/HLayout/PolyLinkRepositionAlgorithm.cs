namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    /// <summary>
    /// Reroutes sloped segments between two adjacent levels: each segment gets a bend height at the
    /// upper and lower end so its slope clears neighbouring nodes and attach points, then bends are
    /// inserted as dummy nodes.
    /// </summary>
    sealed class PolyLinkRepositionAlgorithm : HLevelAlgorithm
    {
        // -----------------------------------------------------------------------
        #region Attributes
        float _middleBetweenLevels;
        /// <summary>
        /// Clearance kept between a rerouted segment and an obstacle; halved repeatedly while
        /// conflicts persist.
        /// </summary>
        float _minShiftOffset;
        HSegment[] _segments;
        // x and y coordinate of a block of nodes
        // obstacle at the upper and lower level
        float[] _obstacleXCoordUpperLevel; // x coordinate
        /// <summary>
        /// Upper and lower tables are each ordered by node, with a node's attach points between its
        /// left and right corner, so indices run in level order.
        /// </summary>
        float[] _obstacleYCoordUpperLevel; // y coordinate
        float[] _obstacleXCoordLowerLevel; // x coordinate
        float[] _obstacleYCoordLowerLevel; // y coordinate
        // if the node is a node (false) or a clippingpoint (true)
        bool[] _obstacleIsSegmentUpperLevel;
        bool[] _obstacleIsSegmentLowerLevel;
        // find the correspond index of the y-coordinate according to the segment
        int[] _segmentsUpperLevelIndex;
        /// <summary>
        /// Indexed by a segment's slot in _segments; -1 when the segment has no entry in that
        /// level's table.
        /// </summary>
        int[] _segmentsLowerLevelIndex;
        #endregion
        internal PolyLinkRepositionAlgorithm()
        {
        }
        protected internal override void Init(HLevel upperLevel,
            HLevel lowerLevel)
        {
            base.Init(upperLevel, lowerLevel);
            // initialize the attributes
            int edgeFlow = GetGraph().GetEdgeFlow();
            _minShiftOffset = 2; // just as example, will be set in Run
            // Midway between the upper level's far edge and the lower level's start; an upper bend
            // may not go below it and a lower bend may not go above it, so both ends never cross.
            _middleBetweenLevels = 0.5f
              * (upperLevel.GetCoord(edgeFlow)
              + upperLevel.GetSize(edgeFlow)
              + lowerLevel.GetCoord(edgeFlow));
        }
        internal override void Clean()
        {
            base.Clean();
            _segments = null;
            _obstacleXCoordUpperLevel = null;
            _obstacleYCoordUpperLevel = null;
            _obstacleXCoordLowerLevel = null;
            _obstacleYCoordLowerLevel = null;
            _obstacleIsSegmentUpperLevel = null;
            _obstacleIsSegmentLowerLevel = null;
            _segmentsUpperLevelIndex = null;
            _segmentsLowerLevelIndex = null;
        }
        public override void Run()
        {
            // The real clearance replaces the placeholder from Init; Run must follow Init.
            _minShiftOffset = GetGraph().GetMinDistBetweenNodeAndLink(
                GetGraph().GetEdgeFlow());
            GenerateSegmentIndexe();
            GenerateUpperLevelObstacleTable();
            GenerateLowerLevelObstacleTable();
            // tell if there was a change in the last iteration
            bool conflict = true;
            // previous value of the minShiftOffset
            float prevMSO;
            // tell if we have to choose aequivalent new y-coordinates 
            int changesMadeCount = 0;
            // if we cannot resolve conflict in a level
            // we break the while loop
            int changeCount = 0;
            // Stops when a full pass changes nothing, or after 100 passes without a clearance cut.
            while (conflict)
            {
                changeCount++;
                if (changeCount > 100)
                {
                    break;
                }
                // After three passes at one clearance it is halved, giving segments room to
                // settle.
                if (changeCount > 3)
                {
                    // if somebody only fights against us and we have not 
                    // found a solution we can try to decrease the offset
                    // perhaps some links find a proper new degree then
                    _minShiftOffset = 0.5f * _minShiftOffset;
                }
                prevMSO = _minShiftOffset;
                conflict = ResolveConflicts();
                // do extra check for solution if the _minShiftOffset was 
                // decreased (there are more solution we can find)
                if (prevMSO > _minShiftOffset)
                {
                    // After three clearance cuts the clearance drops to zero, the loosest setting,
                    // so the final passes need only avoid crossing obstacles exactly.
                    if (changesMadeCount >= 3)
                    {
                        // if the number of made full changes exceeds the max.
                        // we can try to make it straight forward in the next
                        // iteration
                        _minShiftOffset = 0;
                    }
                    // Clearance was cut, so every bend height is reset from the geometry and a new
                    // round forced, since heights found with the larger clearance may now be too
                    // far off.
                    conflict = true;
                    FillUpperLevelObstacleTable();
                    FillLowerLevelObstacleTable();
                    // we have to iterate at least 3-times
                    changesMadeCount++;
                    // A new clearance gets a fresh pass budget.
                    changeCount = 0;
                }
                else
                {
                    // if we have not found a solution in the new degree, we
                    // continue looking for solutions just as the 1st service
                    conflict |= CorrectForkLinks();
                }
            }
            // Bends are created only once at the end, from the settled tables.
            CreateAllBends();
        }
        // find the appropriate index in the segmentsUpperLevelIndex and 
        // segmentsLowerLevelIndex table
        internal void GenerateSegmentIndexe()
        {
            // at first we have to find out which segment has to be computed again
            // if there are equal start or end coordinates of the segments 
            // we don't want to compute these segments twice
            HSegmentIterator segIter = GetUpperLevel().GetSegmentsFrom();
            HSegment segment;
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                // Flat segments never need rerouting and get -1 throughout.
                if (segment.IsGradientZeroInFlow())
                {
                    segment.SetSortValue(-1);
                }
                else
                {
                    segment.SetSortValue(1);
                }
            }
            segIter = GetLowerLevel().GetSegmentsTo();
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                if (segment.IsGradientZeroInFlow())
                {
                    segment.SetSortValue(-1);
                }
                else
                {
                    segment.SetSortValue(1);
                }
            }
            // now count the number of segments to compute, and mark non-computes
            // links with a -1
            int validIndexCount = 0;
            segIter = GetUpperLevel().GetSegmentsFrom();
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                // A shared segment is seen in both iterators but reset to -1 the first time, so
                // the second sees -1 and skips it.
                if (segment.GetSortValue() >= 0)
                {
                    validIndexCount++;
                    segment.SetSortValue(-1);
                }
            }
            segIter = GetLowerLevel().GetSegmentsTo();
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                if (segment.GetSortValue() >= 0)
                {
                    validIndexCount++;
                    segment.SetSortValue(-1);
                }
            }
            // initialize the index table
            _segmentsUpperLevelIndex = new int[validIndexCount];
            _segmentsLowerLevelIndex = new int[validIndexCount];
            _segments = new HSegment[validIndexCount];
            int i = 0; // counter
            for (; i < _segmentsUpperLevelIndex.Length; i++)
            {
                _segmentsUpperLevelIndex[i] = _segmentsLowerLevelIndex[i] = -1;
            }
            // now fill the segment with sort information which contains the
            // index for the next refernce
            i = 0;
            segIter = GetUpperLevel().GetSegmentsFrom();
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                // Now -1 means not yet indexed; a flat segment is told apart by its gradient, not
                // by the mark.
                if (segment.GetSortValue() < 0
                    && !segment.IsGradientZeroInFlow())
                {
                    // The sort value now holds the segment's slot in _segments, read back by the
                    // index getters and table fills; nothing may re-sort these segments before Run
                    // ends.
                    segment.SetSortValue(i);
                    _segments[i] = segment;
                    i++;
                }
            }
            segIter = GetLowerLevel().GetSegmentsTo();
            while (segIter.HasNext())
            {
                segment = segIter.Next();
                if (segment.GetSortValue() < 0
                    && !segment.IsGradientZeroInFlow())
                {
                    segment.SetSortValue(i);
                    _segments[i] = segment;
                    i++;
                }
            }
        }
        private int GetUpperLevelIndex(HSegment segment)
        {
            int segIndex = (int)segment.GetSortValue();
            // The check allows segIndex equal to Length.
            if (segIndex < 0 || segIndex > _segmentsUpperLevelIndex.Length)
            {
                return -1;
            }
            return _segmentsUpperLevelIndex[segIndex];
        }
        private int GetLowerLevelIndex(HSegment segment)
        {
            int segIndex = (int)segment.GetSortValue();
            if (segIndex < 0 || segIndex > _segmentsLowerLevelIndex.Length)
            {
                return -1;
            }
            return _segmentsLowerLevelIndex[segIndex];
        }
        // fill the Upper & Lower Level Tables: coordinates of the nodes and
        // and segments of the respective level
        private void GenerateUpperLevelObstacleTable()
        {
            // fill it with the coordinates of the nodes and of the segments
            int tableCount = 2 * GetUpperLevel().GetNodesCount();
            HSegmentIterator segIter = GetUpperLevel().GetSegmentsFrom();
            while (segIter.HasNext())
            {
                HSegment seg = segIter.Next();
                if (seg.GetSortValue() >= 0)
                {
                    tableCount++;
                }
            }
            // allocate the table
            _obstacleXCoordUpperLevel = new float[tableCount];
            _obstacleYCoordUpperLevel = new float[tableCount];
            _obstacleIsSegmentUpperLevel = new bool[tableCount];
            // now call a "service" method to do the rest
            FillUpperLevelObstacleTable();
        }
        private void FillUpperLevelObstacleTable()
        {
            int v = GetGraph().GetEdgeFlow();
            // Flow indices are 0 and 1, so 1-v selects the other axis.
            int h = 1 - v;
            int tableIdx;
            HNodeIterator nodeIter = GetUpperLevel().GetNodes();
            HNode node;
            HSegmentIterator segIter;
            HSegment seg;
            tableIdx = 0;
            while (nodeIter.HasNext())
            {
                node = nodeIter.Next();
                // Port aux nodes contribute no corners, only their attach points.
                if (!node.IsEastWestPortAuxNode())
                {
                    _obstacleXCoordUpperLevel[tableIdx] = node.GetCoord(h);
                    // Upper-level obstacles sit at the node's far edge in edge flow, the side
                    // facing the lower level.
                    _obstacleYCoordUpperLevel[tableIdx] = node.GetCoord(v)
                      + node.GetSize(v);
                    _obstacleIsSegmentUpperLevel[tableIdx] = false;
                    tableIdx++;
                }
                segIter = node.GetSegmentsFrom();
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    int seg_idx = (int)seg.GetSortValue();
                    if (seg_idx >= 0)
                    {
                        // Recorded on every fill so the slot-to-table mapping stays current after
                        // a refill.
                        _segmentsUpperLevelIndex[seg_idx] = tableIdx;
                        _obstacleXCoordUpperLevel[tableIdx] =
                            seg.GetFromCoord(h);
                        _obstacleYCoordUpperLevel[tableIdx] =
                            seg.GetFromCoord(v);
                        _obstacleIsSegmentUpperLevel[tableIdx] = true;
                        tableIdx++;
                    }
                }
                if (!node.IsEastWestPortAuxNode())
                {
                    _obstacleXCoordUpperLevel[tableIdx] = node.GetCoord(h)
                      + node.GetSize(h);
                    _obstacleYCoordUpperLevel[tableIdx] = node.GetCoord(v)
                      + node.GetSize(v);
                    _obstacleIsSegmentUpperLevel[tableIdx] = false;
                    tableIdx++;
                }
            }
        }
        private void GenerateLowerLevelObstacleTable()
        {
            int tableCount = 2 * GetLowerLevel().GetNodesCount();
            HSegmentIterator segIter = GetLowerLevel().GetSegmentsTo();
            while (segIter.HasNext())
            {
                HSegment seg = segIter.Next();
                if (seg.GetSortValue() >= 0)
                {
                    tableCount++;
                }
            }
            _obstacleXCoordLowerLevel = new float[tableCount];
            _obstacleYCoordLowerLevel = new float[tableCount];
            _obstacleIsSegmentLowerLevel = new bool[tableCount];
            FillLowerLevelObstacleTable();
        }
        private void FillLowerLevelObstacleTable()
        {
            int v = GetGraph().GetEdgeFlow();
            int h = 1 - v;
            int tableIdx;
            HNodeIterator nodeIter = GetLowerLevel().GetNodes();
            HNode node;
            HSegmentIterator segIter;
            HSegment seg;
            tableIdx = 0;
            while (nodeIter.HasNext())
            {
                node = nodeIter.Next();
                if (!node.IsEastWestPortAuxNode())
                {
                    _obstacleXCoordLowerLevel[tableIdx] = node.GetCoord(h);
                    // Lower-level obstacles sit at the node's near edge, the side facing the upper
                    // level.
                    _obstacleYCoordLowerLevel[tableIdx] = node.GetCoord(v);
                    _obstacleIsSegmentLowerLevel[tableIdx] = false;
                    tableIdx++;
                }
                segIter = node.GetSegmentsTo();
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    int seg_idx = (int)seg.GetSortValue();
                    if (seg_idx >= 0)
                    {
                        _segmentsLowerLevelIndex[seg_idx] = tableIdx;
                        _obstacleXCoordLowerLevel[tableIdx] =
                            seg.GetToCoord(h);
                        _obstacleYCoordLowerLevel[tableIdx] =
                            seg.GetToCoord(v);
                        _obstacleIsSegmentLowerLevel[tableIdx] = true;
                        tableIdx++;
                    }
                }
                if (!node.IsEastWestPortAuxNode())
                {
                    _obstacleXCoordLowerLevel[tableIdx] = node.GetCoord(h)
                      + node.GetSize(h);
                    _obstacleYCoordLowerLevel[tableIdx] = node.GetCoord(v);
                    _obstacleIsSegmentLowerLevel[tableIdx] = false;
                    tableIdx++;
                }
            }
        }
        /// <summary>
        /// Returns 0 for flat or unindexed segments; callers must check the index before trusting
        /// the value.
        /// </summary>
        private float GetUpperLevelYCoord(HSegment segment)
        {
            // the YCoord is the same as the from-/totalArcRiser so we can use
            // the same method
            if (segment.IsGradientZeroInFlow())
            {
                return 0;
            }
            int i = GetUpperLevelIndex(segment);
            if (i < 0)
            {
                return 0f;
            }
            return _obstacleYCoordUpperLevel[i];
        }
        private float GetLowerLevelYCoord(HSegment segment)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return 0;
            }
            int i = GetLowerLevelIndex(segment);
            if (i < 0)
            {
                return 0f;
            }
            return _obstacleYCoordLowerLevel[i];
        }
        // insert the new YCoord in the segment table
        private void UpdateUpperLevelYCoord(HSegment segment, float y)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return;
            }
            int i = GetUpperLevelIndex(segment);
            if (i < 0)
            {
                return;
            }
            // Upper bends only move downward, toward the lower level; a smaller height is ignored.
            if (_obstacleYCoordUpperLevel[i] < y)
            {
                _obstacleYCoordUpperLevel[i] = y;
            }
        }
        private void UpdateLowerLevelYCoord(HSegment segment, float y)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return;
            }
            int i = GetLowerLevelIndex(segment);
            if (i < 0)
            {
                return;
            }
            // Lower bends only move upward; a larger height is ignored.
            if (_obstacleYCoordLowerLevel[i] > y)
            {
                _obstacleYCoordLowerLevel[i] = y;
            }
        }
        private bool ResolveConflicts()
        {
            bool conflict = false;
            float initValue = _minShiftOffset;
            for (int i = 0; i < _segments.Length; i++)
            {
                conflict |= ResolveConflictsAtUpperLevel(_segments[i]);
                conflict |= ResolveConflictsAtLowerLevel(_segments[i]);
                // A shrunk clearance means one segment could not be placed within its half; stop
                // so Run can refill tables at the new clearance instead of working on stale
                // heights.
                if (_minShiftOffset < initValue)
                {
                    // we can't find local solution we have to find a global one
                    break;
                }
            }
            return conflict;
        }
        private bool ResolveConflictsAtUpperLevel(HSegment segment)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return false;
            }
            int segmentIndex = GetUpperLevelIndex(segment);
            if (segmentIndex < 0)
            {
                return false;
            }
            int edgeFlow = GetGraph().GetEdgeFlow();
            int levelFlow = 1 - edgeFlow;
            // Saved to report whether this segment's bend height moved.
            float currArcRiser = _obstacleYCoordUpperLevel[segmentIndex];
            float startX = segment.GetFromCoord(levelFlow);
            float startY = segment.GetFromCoord(edgeFlow);
            float endX = segment.GetToCoord(levelFlow);
            float endY = segment.GetToCoord(edgeFlow);
            int lowerLevelIndex = GetLowerLevelIndex(segment);
            if (lowerLevelIndex >= 0)
            {
                // Aim for the segment's current lower bend rather than its raw end so both halves
                // stay consistent.
                endY = _obstacleYCoordLowerLevel[lowerLevelIndex];
            }
            // Walk along the table toward the segment's far end, checking each obstacle it passes
            // over, until one forces a global retry or the walk leaves the span.
            bool inc = (endX - startX) > 0;
            int index = segmentIndex;
            do
            {
                if (inc)
                {
                    index++;
                    if (index >= _obstacleYCoordUpperLevel.Length)
                    {
                        break;
                    }
                    if (_obstacleXCoordUpperLevel[index] >= endX)
                    {
                        break;
                    }
                }
                else
                { // (!inc)
                    index--;
                    if (index < 0 || _obstacleXCoordUpperLevel[index] <= endX)
                    {
                        break;
                    }
                }
            } while (!ResolveUpperLevelConflict(
                segment,
                startX, startY, endX, endY, index));
            // Float equality is intended: any change at all is a conflict for the next pass.
            return _obstacleYCoordUpperLevel[segmentIndex] != currArcRiser;
        }
        private bool ResolveConflictsAtLowerLevel(HSegment segment)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return false;
            }
            int segmentIndex = GetLowerLevelIndex(segment);
            if (segmentIndex < 0)
            {
                return false;
            }
            int edgeFlow = GetGraph().GetEdgeFlow();
            int levelFlow = 1 - edgeFlow;
            float currArcRiser = _obstacleYCoordLowerLevel[segmentIndex];
            float startX = segment.GetToCoord(levelFlow);
            float startY = segment.GetToCoord(edgeFlow);
            float endX = segment.GetFromCoord(levelFlow);
            float endY = segment.GetFromCoord(edgeFlow);
            int upperLevelIndex = GetUpperLevelIndex(segment);
            if (upperLevelIndex >= 0)
            {
                endY = _obstacleYCoordUpperLevel[upperLevelIndex];
            }
            bool inc = (endX - startX) > 0;
            int index = segmentIndex;
            do
            {
                if (inc)
                {
                    index++;
                    if (index >= _obstacleYCoordLowerLevel.Length)
                    {
                        break;
                    }
                    if (_obstacleXCoordLowerLevel[index] >= endX)
                    {
                        break;
                    }
                }
                else
                { // (!inc)
                    index--;
                    if (index < 0 || _obstacleXCoordLowerLevel[index] <= endX)
                    {
                        break;
                    }
                }
            } while (!ResolveLowerLevelConflict(
                segment, startX, startY, endX, endY, index));
            return _obstacleYCoordLowerLevel[segmentIndex] != currArcRiser;
        }
        // a retrun value of "true" indicates, that we cannot find a local 
        // solution. In such case we have to find a global one. In such case
        // there the arc risers of the connecting segments will be decrased or
        // increased equally, and we can try to resolve the conflicts.
        private bool ResolveUpperLevelConflict(HSegment segment, float x1,
            float y1, float x2, float y2, int i)
        {
            // now we've got obstacle s1, and we have to get the degree d1
            float x3 = _obstacleXCoordUpperLevel[i];
            // The obstacle plus clearance is the point the segment must clear.
            float y3 = _obstacleYCoordUpperLevel[i] + _minShiftOffset;
            // if the segment is completely on one site of the obstacle, then
            // everything is ok
            if (x3 >= x1 && x3 >= x2)
            {
                return false;
            }
            if (x3 <= x1 && x3 <= x2)
            {
                return false;
            }
            // now we have to check, if we really have a conflict
            // which means that the "from node" of the node has the same x
            // coordinate in the level flow as the cut of node has
            int levelFlow = GetGraph().GetLevelFlow();
            int edgeFlow = 1 - levelFlow;
            HNode fromNode = segment.GetFrom();
            float fromX = fromNode.GetCoord(levelFlow);
            float toX = fromX + fromNode.GetSize(levelFlow);
            float toY = fromNode.GetCoord(edgeFlow) + fromNode.GetSize(
                edgeFlow);
            if (_obstacleIsSegmentUpperLevel[i])
            {
                // if we have a x coordinate of a clipping point which is
                // positive
                if (fromX <= x3 && x3 <= toX && _obstacleYCoordUpperLevel[i]
                  <= toY)
                {
                    // then we don't have to reposition
                    return false;
                }
            }
            else
            {
                if (fromX <= x3 && x3 <= toX)
                {
                    // then we don't have to reposition
                    return false;
                }
            }
            // if we have a start and end coordinate of a conflicting segment
            // don't have a same coordinate then we can find a degree 
            // our found degree should not breake our rule that the risers
            // don't exceed the normal arc riser to the next level
            // proof if the arc riser is greater than normal
            float y4 = y2 - (y2 - y3) * (x2 - x1) / (x2 - x3);
            // A bend past the midline cannot fit on this side at this clearance; halving and
            // returning true ends the walk and signals a global retry.
            if (y4 > _middleBetweenLevels)
            {
                // this can be true only in case we have to find a global solution
                // so we have to decrease the offset and try again
                _minShiftOffset = 0.5f * _minShiftOffset;
                return true;
            }
            UpdateUpperLevelYCoord(segment, y4);
            return false;
        }
        private bool ResolveLowerLevelConflict(HSegment segment, float x1,
            float y1, float x2, float y2, int i)
        {
            // this is the obstacle table for the lower level
            // so the new degree must be smaller not bigger as the current one
            float x3 = _obstacleXCoordLowerLevel[i];
            // Lower level works the mirror way: the segment must pass above the obstacle by the
            // clearance.
            float y3 = _obstacleYCoordLowerLevel[i] - _minShiftOffset;
            // if the segment is on one site of the obstacle, then everything is
            // ok
            if (x3 >= x1 && x3 >= x2)
            {
                return false;
            }
            if (x3 <= x1 && x3 <= x2)
            {
                return false;
            }
            // now look if the anchor of the obstacle (e.g. the node at which the
            // the other segment starts) if the ancor points away from the
            // segment and the segment is going to point in this direction
            // so we can conluce that we can choose that the segment will take a cut
            // of the y coordinate, which is smaller than the y coordinate of the
            // anchor segment. The so computed degree will be changed, and the
            // proved
            int levelFlow = GetGraph().GetLevelFlow();
            int edgeFlow = 1 - levelFlow;
            HNode toNode = segment.GetTo();
            float fromX = toNode.GetCoord(levelFlow);
            float toX = fromX + toNode.GetSize(levelFlow);
            float toY = toNode.GetCoord(edgeFlow);
            // find out, if the degree we found is against the rule
            // if a node is directed outside the area of the segment and the
            // segment points in the same direction, we have taken the degree
            // a value which narrows the difference between the y coordinates
            // of the segment. The visual effect is, that the arrow risers bend
            // so that we have to change the degree
            if (_obstacleIsSegmentLowerLevel[i])
            {
                // if we have a x coordinate of a clipping point which is 
                // positive
                if (fromX <= x3 && x3 <= toX && _obstacleYCoordLowerLevel[i]
                  >= toY)
                {
                    // then we don't have to reposition
                    return false;
                }
            }
            else
            {
                if (fromX <= x3 && x3 <= toX)
                {
                    // then we don't have to reposition
                    return false;
                }
            }
            // if we have a start and end coordinate of a conflicting segment
            // don't have a same coordinate then we can find a degree 
            // our found degree should not breake our rule that the risers
            // don't exceed the normal arc riser to the next level
            // proof if the arc riser is greater than normal
            float y4 = y2 - (y2 - y3) * (x2 - x1) / (x2 - x3);
            // Mirror of the upper check: a lower bend above the midline does not fit.
            if (y4 < _middleBetweenLevels)
            {
                // this can be true only in case we have to find a global solution
                // so we have to decrease the offset and try again
                _minShiftOffset = 0.5f * _minShiftOffset;
                return true;
            }
            UpdateLowerLevelYCoord(segment, y4);
            return false;
        }
        #region ForkLinks-Methods
        private bool CorrectForkLinks()
        {
            bool conflict = false;
            // correct the table with the arcriser connection points for upper
            // level...
            conflict |= CorrectForkLinks(
              _obstacleXCoordUpperLevel, _obstacleYCoordUpperLevel,
              _obstacleIsSegmentUpperLevel, true);
            // ... and the table for the lower level
            conflict |= CorrectForkLinks(
              _obstacleXCoordLowerLevel, _obstacleYCoordLowerLevel,
              _obstacleIsSegmentLowerLevel, false);
            return conflict;
        }
        /// <summary>
        /// Attach points sharing one x coordinate are set to one common bend height, the lowest for
        /// the upper table and the highest for the lower, so links forking from one point bend
        /// together. Relies on equal x values being adjacent, which the node-ordered tables give.
        /// </summary>
        private bool CorrectForkLinks(float[] xarray, float[] yarray,
          bool[] isSegment, bool increase)
        {
            if (xarray.Length == 0)
            {
                return false; // otherwise we get an exception in the next line!
            }
            bool conflict = false;
            // Starts one below the first x so index 0 begins a new group.
            float currentX = xarray[0] - 1;
            float maxY;
            int segmentStart = 0;
            int segmentEnd = 0;
            int i;
            for (int index = 0; index < xarray.Length; index++)
            {
                // Exact float equality groups only identical attach points.
                if (xarray[index] == currentX)
                {
                    // if we get an equal value as the prev we have to proceed
                    segmentEnd = index;
                    continue;
                }
                // we have found a group of points with equal x-coordinate
                if (segmentEnd > segmentStart)
                {
                    if (increase)
                    {
                        maxY = float.MinValue;
                    }
                    else
                    {
                        maxY = float.MaxValue;
                    }
                    // find the max/min Y coordinate of all points with the same
                    // x coordinate (nodes and clipping points)
                    for (i = segmentStart; i <= segmentEnd; i++)
                    {
                        // Node corners in the group are skipped, so a group without attach points
                        // leaves maxY at its start value and changes nothing.
                        if (isSegment[i])
                        {
                            // remember the max value of all segments with the same
                            // x coordinate, since this is the place for bending
                            if (maxY < yarray[i] && increase)
                            {
                                maxY = yarray[i];
                            }
                            else if (maxY > yarray[i] && !increase)
                            {
                                maxY = yarray[i];
                            }
                        }
                    }
                    // set the Y coordinate for any point of all with the same
                    // x coordinate to the max Y value (the bend place)
                    for (i = segmentStart; i <= segmentEnd; i++)
                    {
                        if (isSegment[i])
                        {
                            // get the message, if something has changed
                            conflict |= (yarray[i] != maxY);
                            // change the value of the y coordinate to the max
                            // y coordinate of all group points with the same
                            // x coordinate as the current point
                            yarray[i] = maxY;
                        }
                    }
                }
                segmentStart = segmentEnd = index;
                currentX = xarray[index];
            }
            return conflict;
        }
        #endregion
        #region Create-Bendpoints-Methods
        // actually insert the bendpoints
        private void CreateAllBends()
        {
            for (int i = 0; i < _segments.Length; i++)
            {
                CreateBends(_segments[i]);
            }
        }
        private void CreateBends(HSegment segment)
        {
            if (segment.IsGradientZeroInFlow())
            {
                return;
            }
            bool autoRouter = false;
            int up = GetUpperLevelIndex(segment);
            int low = GetLowerLevelIndex(segment);
            int edgeFlow = GetGraph().GetEdgeFlow();
            int levelFlow = 1 - edgeFlow;
            HLink link = segment.GetOwnerLink();
            HNode dummyNode = null;
            float upperLevelYCoord =
                GetUpperLevelYCoord(segment);
            float lowerLevelYCoord =
                GetLowerLevelYCoord(segment);
            // A bend is needed only if the computed height moved past the segment's own start;
            // bypass nodes keep their route.
            if (up >= 0 && upperLevelYCoord >
              segment.GetFromCoord(edgeFlow)
              && !segment.GetFrom().IsUpperBypassNode())
            {
                // Bending a segment that starts at a real node changes where the link leaves it,
                // so connectors need recomputing.
                if (!segment.GetFrom().IsDummyNode())
                {
                    autoRouter = true;
                }
                dummyNode = link.AddDummyNode(segment);
                dummyNode.SetCoord(levelFlow, _obstacleXCoordUpperLevel[up]);
                dummyNode.SetCoord(edgeFlow, _obstacleYCoordUpperLevel[up]);
                // After the first dummy the lower bend must be added on the new piece; for a
                // reversed segment the original object is used, so which piece that is depends on
                // AddDummyNode.
                if (!segment.IsReversed())
                {
                    segment = dummyNode.GetFirstSegmentFrom();
                }
            }
            if (low >= 0 && lowerLevelYCoord <
              segment.GetToCoord(edgeFlow)
              && !segment.GetTo().IsLowerBypassNode())
            {
                if (!segment.GetTo().IsDummyNode())
                {
                    autoRouter = true;
                }
                dummyNode = link.AddDummyNode(segment);
                dummyNode.SetCoord(levelFlow, _obstacleXCoordLowerLevel[low]);
                dummyNode.SetCoord(edgeFlow, _obstacleYCoordLowerLevel[low]);
            }
            // Connector style 100 is the only one whose clipped connectors are recomputed here.
            if (GetGraph().GetConnectorStyle() == 100)
            {
                if (autoRouter)
                {
                    CalcConnectors connectorAlgorithm = GetGraph().GetConnectorAlgorithm();
                    connectorAlgorithm.CalcFromClippedConnector(link);
                    connectorAlgorithm.CalcToClippedConnector(link);
                }
            }
        }
        #endregion
    }
}
