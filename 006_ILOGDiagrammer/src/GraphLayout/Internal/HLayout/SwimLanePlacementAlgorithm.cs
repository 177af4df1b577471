/*
 * Places swim lanes along the level-flow direction, moves nodes so each lane's nodes stay between
 * its borders, and compacts nodes by shifting linked groups left and then right. The constructor
 * zeroes the priority of segments that cross lanes and records, for each lane, where fixed nodes
 * block it. Run then sets the borders, shifting lanes whose side has no fixed nodes, and derives
 * each lane's coordinate and size from those borders. CalcFinalSwimLaneBounds additionally
 * stretches lanes to their relative sizes. ShiftTogether relies on the node marker and two
 * per-level boundary arrays, which it resets at the start of each phase.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    /// <summary>Internal class. Should be treated as part of 
    /// SwimLaneAlgorithm.</summary>
    internal sealed class SwimLanePlacementAlgorithm : HGraphAlgorithm
    {


        #region Attributes

        /// <summary>
        /// Lanes in the order returned by GetSortedSwimLanes, addressed by position. The field
        /// stays null when the graph has no lanes, and the border and bound methods then return at
        /// once.
        /// </summary>
        private HSwimLane[] _swimLanes;
        /// <summary>
        /// Ordering number of the lane ShiftTogether is currently working through; -1 lets root
        /// nodes come from any lane.
        /// </summary>
        internal int _actSwimLaneOrderingNumber;
        internal int _maxSwimLaneOrderingNumber;
        internal int _minSwimLaneOrderingNumber;

        /// <summary>
        /// Per-node state for ShiftTogether: 0 means untouched in this phase, 1 means measured as
        /// part of a group and 2 means shifted. PushOnStack only raises the value, so a node is
        /// pushed at most once for each value.
        /// </summary>
        private HIntNodeMarker _nodeShiftMarker;
        /// <summary>
        /// Per level, the index boundary of nodes already taken into a measured group. In the left
        /// phase this covers everything at or below the index, and in the right phase everything at
        /// or above it. _visitedNodeIndexPhase2 does the same for nodes that have already been
        /// shifted.
        /// </summary>
        private int[] _visitedNodeIndexPhase1;
        private int[] _visitedNodeIndexPhase2;
        /// <summary>
        /// Level range touched by the group measured last; it is reset to an empty range (length,
        /// -1) before each measurement.
        /// </summary>
        internal int _minComponentLevelIndex;
        internal int _maxComponentLevelIndex;
        /// <summary>
        /// Set when the measured group holds a node that is fixed for incremental layout, which
        /// makes the group's shift zero.
        /// </summary>
        internal bool _fixedNodesInShiftTogether;

        internal bool _useConnectionPoints;

        private int _levelFlowDirection;
        /// <summary>
        /// Extra gap kept on each side of a lane border; it is zero on a final run.
        /// </summary>
        private float _additionalSwimLaneBorderOffset;
        #endregion Attributes
        #region Constructors

        internal SwimLanePlacementAlgorithm(HGraph graph)
        {
            Init(graph);
            _levelFlowDirection = graph.GetLevelFlow();
            _swimLanes = null;
            if (graph.HasSwimLanes())
            {
                // Only with lanes: these steps fill _swimLanes and the ordering-number range that
                // ShiftTogether's lane-by-lane mode reads.
                PreprocessSwimLanes();
            }
            _nodeShiftMarker = new HIntNodeMarker(graph);
            // One entry per level, sized here, so the level count must not change while this
            // object is in use.
            _visitedNodeIndexPhase1 = new int[graph.GetNumberOfLevels()];
            _visitedNodeIndexPhase2 = new int[graph.GetNumberOfLevels()];
        }

        #endregion Constructors
        #region Methods

        internal override void Clean()
        {
            base.Clean();
            if (_nodeShiftMarker != null)
            {
                _nodeShiftMarker.Clean();
            }
            _nodeShiftMarker = null;
            _visitedNodeIndexPhase1 = null;
            _visitedNodeIndexPhase2 = null;
            _swimLanes = null;
        }

        public override void Run()
        {
            // Borders come first because CalcSwimLaneBounds reads each lane's border node
            // coordinate.
            CalcSwimLaneBorders(true);
            CalcSwimLaneBounds();
        }

        private void PreprocessSwimLanes()
        {
            // Cross-lane segments are zeroed first so that TreatParentsAndChildren, which follows
            // only nonzero-priority segments, never pulls a node of another lane into a shifted
            // group.
            ProcessSegmentsForSwimLanes();
            CalcSwimLaneMarkers();
            HLevelIterator levelIt = GetGraph().GetLevels();
            while (levelIt.HasNext())
            {
                levelIt.Next().BuildNodesFieldForSwimLanes(_swimLanes);
            }
        }

        private void ProcessSegmentsForSwimLanes()
        {
            HGraph graph = GetGraph();
            HSegmentIterator segIt = graph.GetSegments();
            while (segIt.HasNext())
            {
                HSegment segment = segIt.Next();
                if (segment.GetFrom().GetSwimLane() != segment.GetTo().GetSwimLane())
                {
                    segment.SetPriority(0);
                }
            }
        }

        private void CalcSwimLaneMarkers()
        {
            HGraph graph = GetGraph();
            _swimLanes = graph.GetSortedSwimLanes();
            int count = _swimLanes.Length;
            // The minimum and maximum ordering numbers are taken from the first and last entries,
            // relying on the sort order of GetSortedSwimLanes.
            _minSwimLaneOrderingNumber = _swimLanes[0].GetOrderingNumber();
            _maxSwimLaneOrderingNumber = _swimLanes[count - 1].GetOrderingNumber();
            int i = 0;
            float margin;
            for (; i < count; i++)
            {
                // The border of lane i is allocated with its own minimum margin plus that of lane
                // i+1, because the border separates the two lanes; the last lane gets only its own
                // margin. With margins 5 and 8, the first lane's border is given 13.
                margin = _swimLanes[i].GetMinMargin();
                if (i + 1 < _swimLanes.Length)
                {
                    margin += _swimLanes[i + 1].GetMinMargin();
                }
                _swimLanes[i].SetMarker(i);
                _swimLanes[i].SetFreeToLeft(true);
                _swimLanes[i].SetFreeToRight(true);
                // The fixed and influenced ranges start at opposite extremes, which means no fixed
                // node has been seen yet; PreprocessSwimLanes(HLevel) narrows them level by level.
                _swimLanes[i].SetMinFixed(Single.MaxValue);
                _swimLanes[i].SetMaxFixed(Single.MinValue);
                _swimLanes[i].SetMinInfluencedFromFixed(Single.MaxValue);
                _swimLanes[i].SetMaxInfluencedFromFixed(Single.MinValue);
                _swimLanes[i].AllocateBorderNodes(graph, margin);
            }
            HLevelIterator levelIt = graph.GetLevels();
            while (levelIt.HasNext())
            {
                PreprocessSwimLanes(levelIt.Next());
            }
            // A lane is free to the left only when no lane before it has a fixed node, and free to
            // the right only when no lane after it has one; the lane's own fixed nodes don't
            // count. With three lanes and a fixed node only in the middle one, the left flags are
            // true, true, false and the right flags are false, true, true.
            bool free = true;
            i = 0;
            for (; i < count; i++)
            {
                _swimLanes[i].SetFreeToLeft(free);
                free &= (_swimLanes[i].GetMaxFixed() == Single.MinValue);
            }
            free = true;
            i = count - 1;
            for (; i >= 0; i--)
            {
                _swimLanes[i].SetFreeToRight(free);
                free &= (_swimLanes[i].GetMinFixed() == Single.MaxValue);
            }
        }

        /// <summary>
        /// Scans one level in both directions to report to each lane where its fixed nodes sit and
        /// how far they push the free nodes packed next to them.
        /// </summary>
        private void PreprocessSwimLanes(HLevel level)
        {
            int fd = _levelFlowDirection;
            HNodeIterator it = level.GetNodes();
            HNode node;
            HNode lastNode = null;
            HSwimLane swimLane;
            float distvalue;
            // Stays Single.MinValue until the first fixed node is met, so free nodes to the left
            // of it report nothing in this pass.
            float minvalue = Single.MinValue;
            while (it.HasNext())
            {
                node = it.Next();
                swimLane = node.GetSwimLane();
                if (node.IsFixedForIncremental(fd))
                {
                    // A fixed node reports its span widened by the lane margin on both sides, and
                    // resets the running right edge to its own right end.
                    swimLane.UpdateMinFixed(node.GetCoord(fd) - swimLane.GetMinMargin());
                    distvalue = node.GetCoord(fd) + node.GetSize(fd) + swimLane.GetMinMargin();
                    swimLane.UpdateMaxFixed(distvalue);
                    swimLane.UpdateMaxInfluencedFromFixed(distvalue);
                    minvalue = node.GetCoord(fd) + node.GetSize(fd);
                }
                else if (minvalue != Single.MinValue)
                {
                    if (lastNode != null)
                    {
                        // A free node after a fixed one is packed as tightly as the minimum
                        // distances allow, so minvalue becomes its smallest possible right end.
                        // For example, a fixed node at 100 with size 20, followed by a node of
                        // size 10 at minimum distance 8, gives 138, which is reported as 143 with
                        // a margin of 5.
                        minvalue += GetMinDist(lastNode, node);
                    }
                    minvalue += node.GetSize(fd);
                    distvalue = minvalue + swimLane.GetMinMargin();
                    swimLane.UpdateMaxInfluencedFromFixed(distvalue);
                }
                lastNode = node;
            }
            lastNode = null;
            // The backward pass mirrors the forward one from the right. It tracks the largest
            // possible left end of free nodes packed to the left of a fixed node, and GetMinDist
            // still takes the left node as its first argument.
            it = level.GetNodesBackward();
            minvalue = Single.MaxValue;
            while (it.HasNext())
            {
                node = it.Next();
                swimLane = node.GetSwimLane();
                if (node.IsFixedForIncremental(fd))
                {
                    distvalue = node.GetCoord(fd) - swimLane.GetMinMargin();
                    swimLane.UpdateMinInfluencedFromFixed(distvalue);
                    minvalue = node.GetCoord(fd);
                }
                else if (minvalue != Single.MaxValue)
                {
                    if (lastNode != null)
                    {
                        minvalue -= GetMinDist(node, lastNode);
                    }
                    minvalue -= node.GetSize(fd);
                    distvalue = minvalue - swimLane.GetMinMargin();
                    swimLane.UpdateMinInfluencedFromFixed(distvalue);
                }
                lastNode = node;
            }
        }

        /// <summary>
        /// Sets every lane's border, then moves nodes so that no lane's nodes cross a border,
        /// working lane by lane from the first. Shifts build up in each lane's shift value and are
        /// applied together at the end.
        /// </summary>
        public void CalcSwimLaneBorders(bool finalrun)
        {
            if (_swimLanes == null)
            {
                return;
            }
            if (finalrun)
            {
                _additionalSwimLaneBorderOffset = 0;
            }
            else
            {
                // A non-final run keeps three minimum node distances of extra room on each side of
                // a border, for example 30 when that distance is 10.
                _additionalSwimLaneBorderOffset = 3 * GetGraph().GetMinDistBetweenNodes(_levelFlowDirection);
            }
            // This also resets every lane's shift value to zero, so shifts from an earlier run are
            // not applied twice.
            CalcSwimLaneMinMaxNodePositions();
            // Order matters: each handler reads shift values that lanes handled earlier have
            // already added to.
            for (int i = 0; i < _swimLanes.Length; i++)
            {
                // A lane free to the right has no fixed nodes after it, so its border follows its
                // own nodes and the later lanes move. Otherwise, a lane free to the left places
                // the border of the lane before it, and the earlier lanes move.
                if (_swimLanes[i].IsFreeToRight())
                {
                    HandleFreeToRightSwimLane(i);
                }
                else if (_swimLanes[i].IsFreeToLeft())
                {
                    HandleFreeToLeftSwimLane(i);
                }
                else
                {
                    HandleFixedSwimLane(i);
                }
            }
            EvaluateShiftValues();
        }

        private void EvaluateShiftValues()
        {
            HLevelIterator lit = GetGraph().GetLevels();
            while (lit.HasNext())
            {
                HNodeIterator it = lit.Next().GetNodes();
                while (it.HasNext())
                {
                    HNode node = it.Next();
                    HSwimLane swimLane = node.GetSwimLane();
                    MoveNodeBy(node, swimLane.GetShiftValue());
                }
            }
        }

        /// <summary>
        /// Finds the start of the leftmost node and the end of the rightmost node in each lane
        /// along the flow direction. A lane with no nodes keeps Single.MaxValue and
        /// Single.MinValue.
        /// </summary>
        private void CalcSwimLaneMinMaxNodePositions()
        {
            int i;
            for (i = 0; i < _swimLanes.Length; i++)
            {
                _swimLanes[i].SetMinNodePosition(Single.MaxValue);
                _swimLanes[i].SetMaxNodePosition(Single.MinValue);
                _swimLanes[i].SetShiftValue(0);
            }
            int fd = _levelFlowDirection;
            HLevelIterator lit = GetGraph().GetLevels();
            while (lit.HasNext())
            {
                HNodeIterator it = lit.Next().GetNodes();
                while (it.HasNext())
                {
                    HNode node = it.Next();
                    HSwimLane swimLane = node.GetSwimLane();
                    float value = node.GetCoord(fd);
                    if (value < swimLane.GetMinNodePosition())
                    {
                        swimLane.SetMinNodePosition(value);
                    }
                    value += node.GetSize(fd);
                    if (value > swimLane.GetMaxNodePosition())
                    {
                        swimLane.SetMaxNodePosition(value);
                    }
                }
            }
        }


        private void HandleFreeToRightSwimLane(int actSwimLaneOrderingNumber)
        {
            int fd = _levelFlowDirection;
            HSwimLane swimLane = _swimLanes[actSwimLaneOrderingNumber];
            // The border starts right after the lane's rightmost node, plus any shift already
            // gathered and the extra offset; the border node of level 0 supplies the border's
            // width.
            float distvalue = swimLane.GetMaxNodePosition() + swimLane.GetShiftValue() + _additionalSwimLaneBorderOffset;
            swimLane.SetBorderCoord(fd, distvalue);
            distvalue += swimLane.GetBorderNode(0).GetSize(fd);
            if (actSwimLaneOrderingNumber < _swimLanes.Length - 1)
            {
                HSwimLane nextswimLane = _swimLanes[actSwimLaneOrderingNumber + 1];
                float nextvalue = nextswimLane.GetMinNodePosition() + nextswimLane.GetShiftValue() - _additionalSwimLaneBorderOffset;
                // A positive distdif means the next lane's leftmost node would overlap the border,
                // so every following lane moves right by that amount; otherwise the gap is closed
                // only for lanes free to the left. Example: a lane ending at 200 with border width
                // 10 and a next lane starting at 190 gives 20, so all later lanes move 20 right; a
                // next lane starting at 250 gives -40, and only lanes free to the left move 40
                // left.
                float distdif = distvalue - nextvalue;
                int i = actSwimLaneOrderingNumber + 1;
                for (; i < _swimLanes.Length; i++)
                {
                    if (distdif > 0)
                    {
                        _swimLanes[i].AddShiftValue(distdif);
                    }
                    else if (_swimLanes[i].IsFreeToLeft())
                    {
                        _swimLanes[i].AddShiftValue(distdif);
                    }
                }
            }
        }

        private void HandleFreeToLeftSwimLane(int actSwimLaneOrderingNumber)
        {
            // The first lane has no lane before it whose border could be moved.
            if (actSwimLaneOrderingNumber == 0)
            {
                return;
            }
            int fd = _levelFlowDirection;
            HSwimLane swimLane = _swimLanes[actSwimLaneOrderingNumber];
            HSwimLane prevswimLane = _swimLanes[actSwimLaneOrderingNumber - 1];
            float distvalue = swimLane.GetMinNodePosition() + swimLane.GetShiftValue() - _additionalSwimLaneBorderOffset;
            // The previous lane's border is placed so that its right edge touches the current
            // lane's leftmost node, less the extra offset.
            distvalue -= prevswimLane.GetBorderNode(0).GetSize(fd);
            prevswimLane.SetBorderCoord(fd, distvalue);
            float prevvalue = prevswimLane.GetMaxNodePosition() + prevswimLane.GetShiftValue() + _additionalSwimLaneBorderOffset;
            // A positive distdif means the previous lane's nodes reach past that border, so all
            // earlier lanes move left by that amount. A negative value is a gap that only lanes
            // free to the right close, by moving right.
            float distdif = prevvalue - distvalue;
            for (int i = actSwimLaneOrderingNumber - 1; i >= 0; i--)
            {
                if (distdif > 0)
                {
                    _swimLanes[i].AddShiftValue(-distdif);
                }
                else if (_swimLanes[i].IsFreeToRight())
                {
                    _swimLanes[i].AddShiftValue(-distdif);
                }
            }
        }

        private void HandleFixedSwimLane(int actSwimLaneOrderingNumber)
        {
        }

        /// <summary>
        /// Derives each lane's coordinate and size from the border nodes. A lane runs from the
        /// previous border's right edge (or, for the first lane, from the smallest first-node
        /// coordinate of any level) minus its margin, up to its own border coordinate plus its
        /// margin.
        /// </summary>
        public void CalcSwimLaneBounds()
        {
            if (_swimLanes == null)
            {
                return;
            }
            int fd = _levelFlowDirection;
            float start = Single.MaxValue;
            float end = Single.MinValue;
            // calaculate start value
            {
                float curvalue;
                HLevelIterator lit = GetGraph().GetLevels();
                while (lit.HasNext())
                {
                    HLevel level = lit.Next();
                    if (level.GetNodesCount() > 0)
                    {
                        // Only the first node of each non-empty level is compared. If every level
                        // is empty, start remains Single.MaxValue.
                        curvalue = level.GetNode(0).GetCoord(fd);
                        if (curvalue < start)
                        {
                            start = curvalue;
                        }
                    }
                }
            }
            int i;
            HNode border;
            for (i = 0; i < _swimLanes.Length - 1; i++)
            {
                border = _swimLanes[i].GetBorderNode(0);
                start -= _swimLanes[i].GetMinMargin();
                // Example: start 50, margin 5 and a border at 200 give a lane at 45 with size 160.
                // With a border width of 10 and a next margin of 5, the next lane starts at 205,
                // exactly where this one ends.
                end = border.GetCoord(fd) + _swimLanes[i].GetMinMargin();
                _swimLanes[i].SetCoord(fd, start);
                _swimLanes[i].SetSize(fd, end - start);
                start = border.GetCoord(fd) + border.GetSize(fd);
            }
            // The last lane is handled the same way outside the loop, using its own border node
            // for its end.
            i = _swimLanes.Length - 1;
            border = _swimLanes[i].GetBorderNode(0);
            start -= _swimLanes[i].GetMinMargin();
            end = border.GetCoord(fd) + _swimLanes[i].GetMinMargin();
            _swimLanes[i].SetCoord(fd, start);
            _swimLanes[i].SetSize(fd, end - start);
        }

        /// <summary>
        /// Runs a final border and bound pass, then widens lanes that have a positive relative size
        /// so their sizes follow those proportions, moving their nodes so they stay centred.
        /// </summary>
        public void CalcFinalSwimLaneBounds()
        {
            if (_swimLanes == null)
            {
                return;
            }
            CalcSwimLaneBorders(true);
            CalcSwimLaneBounds();
            int i;
            int fd = _levelFlowDirection;
            float valuePerRelativeSize = 0;
            float actValuePerRelativeSize;
            float relativeSize;
            float value;
            i = 0;
            for (; i < _swimLanes.Length; i++)
            {
                // Shift values are cleared here, after CalcSwimLaneBorders has already applied its
                // own, so the closing EvaluateShiftValues applies only the moves made below.
                _swimLanes[i].SetShiftValue(0);
                relativeSize = _swimLanes[i].GetRelativeSize();
                if (relativeSize > 0)
                {
                    // The largest size per relative-size unit is kept so that no lane with a
                    // relative size shrinks. For example, lanes of size 100 and 300 with relative
                    // sizes 1 and 2 give 100 and 150, so 150 wins and the lanes become 150 and
                    // 300.
                    actValuePerRelativeSize = _swimLanes[i].GetSize(fd) / relativeSize;
                    if (actValuePerRelativeSize > valuePerRelativeSize)
                    {
                        valuePerRelativeSize = actValuePerRelativeSize;
                    }
                }
            }
            // No lane has a positive relative size, so the bounds from the normal pass stand.
            if (valuePerRelativeSize == 0)
            {
                return;
            }
            float curCoord;
            float newSize;
            curCoord = _swimLanes[0].GetCoord(fd);
            i = 0;
            for (; i < _swimLanes.Length; i++)
            {
                relativeSize = _swimLanes[i].GetRelativeSize();
                if (relativeSize > 0)
                {
                    newSize = valuePerRelativeSize * relativeSize;
                }
                else
                {
                    newSize = _swimLanes[i].GetSize(fd);
                }
                value = _swimLanes[i].GetCoord(fd);
                // diff moves the lane's nodes to the new start and by half of the growth, so they
                // stay centred: a lane at 0 that grows from 100 to 150 gets a diff of 25.
                float diff = curCoord - value + 0.5f * (newSize - _swimLanes[i].GetSize(fd));
                // This pass lays out only lanes free to the right, working from the left edge.
                // Other lanes keep their place but still set where the next lane starts.
                if (_swimLanes[i].IsFreeToRight())
                {
                    _swimLanes[i].AddShiftValue(diff);
                    _swimLanes[i].SetCoord(fd, curCoord);
                    _swimLanes[i].SetSize(fd, newSize);
                    // The border is placed one lane margin before the lane's new right end.
                    _swimLanes[i].SetBorderCoord(fd, curCoord + newSize - _swimLanes[i].GetMinMargin());
                }
                curCoord = _swimLanes[i].GetCoord(fd) + _swimLanes[i].GetSize(fd);
            }
            i = _swimLanes.Length - 1;
            // The second pass lays out lanes free to the left, working backwards from the right
            // end of the last lane. A lane already resized above has no growth left, so only its
            // move remains.
            value = _swimLanes[i].GetCoord(fd) + _swimLanes[i].GetSize(fd);
            i = _swimLanes.Length - 1;
            for (; i >= 0; i--)
            {
                relativeSize = _swimLanes[i].GetRelativeSize();
                if (relativeSize > 0)
                {
                    newSize = valuePerRelativeSize * relativeSize;
                }
                else
                {
                    newSize = _swimLanes[i].GetSize(fd);
                }
                value -= newSize;
                curCoord = _swimLanes[i].GetCoord(fd);
                float diff = value - curCoord + 0.5f * (newSize - _swimLanes[i].GetSize(fd));
                if (_swimLanes[i].IsFreeToLeft())
                {
                    _swimLanes[i].AddShiftValue(diff);
                    _swimLanes[i].SetCoord(fd, value);
                    _swimLanes[i].SetSize(fd, newSize);
                    _swimLanes[i].SetBorderCoord(fd, value + newSize - _swimLanes[i].GetMinMargin());
                }
                value = _swimLanes[i].GetCoord(fd);
            }
            EvaluateShiftValues();
        }

        /// <summary>
        /// Compacts the layout by moving connected groups of nodes first left, then right, as far
        /// as the minimum distances to their neighbours allow, repeating while any group moved.
        /// </summary>
        public void ShiftTogether(bool hasSwimLaneBorderNodes)
        {
            bool check = true;
            int counter = 0;
            while (check)
            {
                check = false;
                counter++;
                // The sixth check ends the method, so at most five full left-right rounds run.
                if (counter > 5)
                {
                    return;
                }
                int i;
                for (i = 0; i < _visitedNodeIndexPhase1.Length; i++)
                {
                    // -1 means no node of the level has been handled yet in the left phase.
                    _visitedNodeIndexPhase1[i] = -1;
                    _visitedNodeIndexPhase2[i] = -1;
                }
                _nodeShiftMarker.SetAll(0);
                // With border nodes, the phase goes lane by lane from the lowest ordering number;
                // -1 lets roots come from any lane.
                if (hasSwimLaneBorderNodes)
                {
                    _actSwimLaneOrderingNumber = _minSwimLaneOrderingNumber;
                }
                else
                {
                    _actSwimLaneOrderingNumber = -1;
                }
                HNode node = GetRootNodeForShiftToLeft();
                float shiftValue;
                // Each root yields a group that is measured and then shifted; the loop ends when
                // no unhandled node is left in the allowed lanes.
                while (node != null)
                {
                    shiftValue = GetShiftDistForShiftToLeft(node);
                    if (shiftValue > 0)
                    {
                        check = true;
                    }
                    ShiftToLeft(node, shiftValue);
                    node = GetRootNodeForShiftToLeft();
                }

                for (i = 0; i < _visitedNodeIndexPhase1.Length; i++)
                {
                    // In the right phase the boundary starts past the last node, so every node
                    // counts as unhandled.
                    _visitedNodeIndexPhase1[i] = GetGraph().GetLevel(i).GetNodesCount();
                    _visitedNodeIndexPhase2[i] = GetGraph().GetLevel(i).GetNodesCount();
                }
                _nodeShiftMarker.SetAll(0);
                if (hasSwimLaneBorderNodes)
                {
                    _actSwimLaneOrderingNumber = _maxSwimLaneOrderingNumber;
                }
                else
                {
                    _actSwimLaneOrderingNumber = -1;
                }
                node = GetRootNodeForShiftToRight();
                while (node != null)
                {
                    shiftValue = GetShiftDistForShiftToRight(node);
                    if (shiftValue > 0)
                    {
                        check = true;
                    }
                    ShiftToRight(node, shiftValue);
                    node = GetRootNodeForShiftToRight();
                }
            }
        }

        private HNode GetRootNodeForShiftToLeft()
        {
            // Among the first unshifted node of every level, the one with the smallest gap to its
            // left becomes the root; a node at index 0 gives -1 and so comes first.
            HNode node = GetNodeWithSmallestShiftDistToLeft(0, _visitedNodeIndexPhase1.Length - 1, true, _actSwimLaneOrderingNumber);
            if (node != null || _actSwimLaneOrderingNumber < 0)
            {
                return node;
            }
            // When the current lane has no unhandled node left, its border nodes are counted as
            // handled and the next ordering number is tried, up to the highest one.
            while (_actSwimLaneOrderingNumber < _maxSwimLaneOrderingNumber)
            {
                MarkSwimLaneBorderNodesVisited(_actSwimLaneOrderingNumber, true);
                _actSwimLaneOrderingNumber++;
                node = GetNodeWithSmallestShiftDistToLeft(0, _visitedNodeIndexPhase1.Length - 1, true, _actSwimLaneOrderingNumber);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        private HNode GetRootNodeForShiftToRight()
        {
            HNode node = GetNodeWithSmallestShiftDistToRight(0, _visitedNodeIndexPhase1.Length - 1, true, _actSwimLaneOrderingNumber);
            if (node != null || _actSwimLaneOrderingNumber < 0)
            {
                return node;
            }
            while (_actSwimLaneOrderingNumber > _minSwimLaneOrderingNumber)
            {
                // Mirrors the left case towards lower ordering numbers: it marks as handled the
                // border nodes of the lane one below the current one, then moves to that lane.
                MarkSwimLaneBorderNodesVisited(_actSwimLaneOrderingNumber - 1, false);
                _actSwimLaneOrderingNumber--;
                node = GetNodeWithSmallestShiftDistToRight(0, _visitedNodeIndexPhase1.Length - 1, true, _actSwimLaneOrderingNumber);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Raises (left phase) or lowers (right phase) both boundaries of every level to the
        /// position of the given lane's border node on that level, so those nodes and everything
        /// beyond them in the handled direction count as done. An ordering number with no matching
        /// lane changes nothing.
        /// </summary>
        private void MarkSwimLaneBorderNodesVisited(int orderingNumber, bool toLeft)
        {
            HSwimLane swimLane = null;
            int i = 0;
            for (; i < _swimLanes.Length; i++)
            {
                if (_swimLanes[i].GetOrderingNumber() == orderingNumber)
                {
                    swimLane = _swimLanes[i];
                    break;
                }
            }
            if (swimLane == null)
            {
                return;
            }
            i = 0;
            for (; i < _visitedNodeIndexPhase1.Length; i++)
            {
                HNode borderNode = swimLane.GetBorderNode(i);
                int refvalue = borderNode.GetPositionInLevel();
                if (toLeft)
                {
                    if (_visitedNodeIndexPhase1[i] < refvalue)
                    {
                        _visitedNodeIndexPhase1[i] = refvalue;
                    }
                    if (_visitedNodeIndexPhase2[i] < refvalue)
                    {
                        _visitedNodeIndexPhase2[i] = refvalue;
                    }
                }
                else
                {
                    if (_visitedNodeIndexPhase1[i] > refvalue)
                    {
                        _visitedNodeIndexPhase1[i] = refvalue;
                    }
                    if (_visitedNodeIndexPhase2[i] > refvalue)
                    {
                        _visitedNodeIndexPhase2[i] = refvalue;
                    }
                }
            }
        }

        private float GetShiftDistForShiftToLeft(HNode node)
        {
            // The level range starts empty, so a root that already belongs to a measured group,
            // which the visit skips, yields no candidate and therefore a zero shift.
            _minComponentLevelIndex = _visitedNodeIndexPhase1.Length;
            _maxComponentLevelIndex = -1;
            _fixedNodesInShiftTogether = false;
            VisitForCalcLevelRangeToLeft(node);
            if (_fixedNodesInShiftTogether)
            {
                return (0);
            }
            // Candidates are the first unshifted node of each level in the group's level range;
            // nodes at index 0 get Single.MaxValue because nothing lies to their left. Example:
            // gaps of 12 and 7 on two levels and an index-0 node on a third give 7. If every
            // candidate sits at index 0, no node is chosen and the shift is 0.
            node = GetNodeWithSmallestShiftDistToLeft(_minComponentLevelIndex, _maxComponentLevelIndex, false, -1);
            if (node == null)
            {
                return (0);
            }
            float result = GetShiftDistToLeft(node);
            if (result < 0)
            {
                result = 0;
            }
            return (result);
        }

        private float GetShiftDistForShiftToRight(HNode node)
        {
            _minComponentLevelIndex = _visitedNodeIndexPhase1.Length;
            _maxComponentLevelIndex = -1;
            _fixedNodesInShiftTogether = false;
            VisitForCalcLevelRangeToRight(node);
            if (_fixedNodesInShiftTogether)
            {
                return (0);
            }
            // Same as the left case, using the last unshifted node of each level and treating the
            // last position in a level as unconstrained.
            node = GetNodeWithSmallestShiftDistToRight(_minComponentLevelIndex,
              _maxComponentLevelIndex, false, -1);
            if (node == null)
            {
                return (0);
            }
            float result = GetShiftDistToRight(node);
            if (result < 0)
            {
                result = 0;
            }
            return (result);
        }

        private HNode GetNodeWithSmallestShiftDistToLeft(int minLevelIndex, int maxLevelIndex,
          bool preferLeftestNode, int swimLaneIndex)
        {
            HNode result = null;
            float distvalue = Single.MaxValue;
            {
                HLevel level;
                HNode node;
                float value;
                int index;
                int i = minLevelIndex;
                for (; i <= maxLevelIndex; i++)
                {
                    level = GetGraph().GetLevel(i);
                    // Looks at the node just after the shifted prefix; in the right variant this
                    // is the node just before the shifted suffix.
                    index = _visitedNodeIndexPhase2[i] + 1;
                    if (index < level.GetNodesCount())
                    {
                        node = level.GetNode(index);
                        if (swimLaneIndex < 0 || ((node.GetSwimLane() != null) && node.GetSwimLane().GetOrderingNumber() == swimLaneIndex))
                        {
                            if (index == 0 && !preferLeftestNode)
                            {
                                value = Single.MaxValue;
                            }
                            else
                            {
                                value = GetShiftDistToLeft(node);
                            }
                            if (value < distvalue)
                            {
                                result = node;
                                distvalue = value;
                            }
                        }
                    }
                }
            }
            return (result);
        }

        private HNode GetNodeWithSmallestShiftDistToRight(int minLevelIndex, int maxLevelIndex,
          bool preferRightestNode, int swimLaneIndex)
        {
            HNode result = null;
            float distvalue = Single.MaxValue;
            {
                HLevel level;
                HNode node;
                float value;
                int index;
                int i = minLevelIndex;
                for (; i <= maxLevelIndex; i++)
                {
                    level = GetGraph().GetLevel(i);
                    index = _visitedNodeIndexPhase2[i] - 1;
                    if (index >= 0)
                    {
                        node = level.GetNode(index);
                        if (swimLaneIndex < 0 || ((node.GetSwimLane() != null) && node.GetSwimLane().GetOrderingNumber() == swimLaneIndex))
                        {
                            if (index == level.GetNodesCount() - 1 && !preferRightestNode)
                            {
                                value = Single.MaxValue;
                            }
                            else
                            {
                                value = GetShiftDistToRight(node);
                            }
                            if (value < distvalue)
                            {
                                result = node;
                                distvalue = value;
                            }
                        }
                    }
                }
            }
            return (result);
        }

        private float GetShiftDistToLeft(HNode node)
        {
            int fd = _levelFlowDirection;
            HLevel level = node.GetLevel();
            int index = node.GetPositionInLevel();
            // -1 signals that there is no left neighbour; callers either treat it as the smallest
            // value or clamp it to zero.
            if (index <= 0)
            {
                return -1f;
            }
            HNode leftNode = level.GetNode(index - 1);
            // The gap beyond the minimum distance: a node at 150 after a neighbour at 100 of size
            // 30, with minimum distance 10, can move 10. Overlaps give 0.
            float distvalue = node.GetCoord(fd) - leftNode.GetCoord(fd) -
              leftNode.GetSize(fd) - GetMinDist(leftNode, node);
            if (distvalue < 0)
            {
                distvalue = 0;
            }
            return (distvalue);
        }

        private float GetShiftDistToRight(HNode node)
        {
            int fd = _levelFlowDirection;
            HLevel level = node.GetLevel();
            int index = node.GetPositionInLevel();
            // -1 signals the last node of the level, which has no right neighbour.
            if (index >= level.GetNodesCount() - 1)
            {
                return -1f;
            }
            HNode rightNode = level.GetNode(index + 1);
            float distvalue = rightNode.GetCoord(fd) - (node.GetCoord(fd)) -
              node.GetSize(fd) - GetMinDist(node, rightNode);
            if (distvalue < 0)
            {
                distvalue = 0;
            }
            return (distvalue);
        }

        /// <summary>
        /// Collects the group that must move with the node when shifting left, recording its level
        /// range and whether it holds a fixed node. It uses marker value 1 and the first boundary
        /// array.
        /// </summary>
        private void VisitForCalcLevelRangeToLeft(HNode node)
        {
            if (_nodeShiftMarker.Get(node) >= 1)
            {
                return;
            }
            Stack stack = new Stack();
            stack.Push(node);
            _nodeShiftMarker.Set(node, 1);
            while (stack.Count != 0)
            {
                node = (HNode)(stack.Pop());
                if (node.IsFixedForIncremental(_levelFlowDirection))
                {
                    _fixedNodesInShiftTogether = true;
                }
                HLevel level = node.GetLevel();
                int levelNo = node.GetLevelNumber();
                int index = node.GetPositionInLevel();
                int min = _visitedNodeIndexPhase1[levelNo];
                if (levelNo < _minComponentLevelIndex)
                {
                    _minComponentLevelIndex = levelNo;
                }
                if (levelNo > _maxComponentLevelIndex)
                {
                    _maxComponentLevelIndex = levelNo;
                }
                // Every unhandled node between the level's boundary and this node joins the group,
                // since a left move can't pass over them; the old boundary is read before it is
                // raised.
                if (min < index)
                {
                    _visitedNodeIndexPhase1[levelNo] = index;
                }
                int i = min + 1;
                for (; i < index; i++)
                {
                    PushOnStack(level.GetNode(i), stack, 1);
                }
                // Neighbours over nonzero-priority segments join the group as well, so linked
                // nodes move together.
                TreatParentsAndChildren(node, stack, 1);
            }
        }

        private void VisitForCalcLevelRangeToRight(HNode node)
        {
            if (_nodeShiftMarker.Get(node) >= 1)
            {
                return;
            }
            Stack stack = new Stack();
            stack.Push(node);
            _nodeShiftMarker.Set(node, 1);
            while (stack.Count != 0)
            {
                node = (HNode)(stack.Pop());
                if (node.IsFixedForIncremental(_levelFlowDirection))
                {
                    _fixedNodesInShiftTogether = true;
                }
                HLevel level = node.GetLevel();
                int levelNo = node.GetLevelNumber();
                int index = node.GetPositionInLevel();
                int max = _visitedNodeIndexPhase1[levelNo];
                if (levelNo < _minComponentLevelIndex)
                {
                    _minComponentLevelIndex = levelNo;
                }
                if (levelNo > _maxComponentLevelIndex)
                {
                    _maxComponentLevelIndex = levelNo;
                }
                // In the right variant the boundary is lowered to the node's index, and the
                // unhandled nodes between the node and the old boundary join the group.
                if (max > index)
                {
                    _visitedNodeIndexPhase1[levelNo] = index;
                }
                int i = index + 1;
                for (; i < max; i++)
                {
                    PushOnStack(level.GetNode(i), stack, 1);
                }
                TreatParentsAndChildren(node, stack, 1);
            }
        }

        /// <summary>
        /// Moves the group rooted at node left by shiftValue. It walks the group the same way as
        /// the measurement, but with marker value 2 and the second boundary array, which advances
        /// past the shifted nodes.
        /// </summary>
        private void ShiftToLeft(HNode node, float shiftValue)
        {
            if (_nodeShiftMarker.Get(node) >= 2)
            {
                return;
            }
            Stack stack = new Stack();
            stack.Push(node);
            _nodeShiftMarker.Set(node, 2);
            while (stack.Count != 0)
            {
                node = (HNode)(stack.Pop());
                // A zero shift still walks the group, so its nodes are marked and the boundaries
                // advance.
                if (shiftValue != 0)
                {
                    node.ShiftCoord(_levelFlowDirection, -shiftValue);
                }
                HLevel level = node.GetLevel();
                int levelNo = node.GetLevelNumber();
                int index = node.GetPositionInLevel();
                int min = _visitedNodeIndexPhase2[levelNo];
                if (min < index)
                {
                    _visitedNodeIndexPhase2[levelNo] = index;
                }
                int i = min + 1;
                for (; i < index; i++)
                {
                    PushOnStack(level.GetNode(i), stack, 2);
                }
                TreatParentsAndChildren(node, stack, 2);
            }
        }

        private void ShiftToRight(HNode node, float shiftValue)
        {
            if (_nodeShiftMarker.Get(node) >= 2)
            {
                return;
            }
            Stack stack = new Stack();
            stack.Push(node);
            _nodeShiftMarker.Set(node, 2);
            while (stack.Count != 0)
            {
                node = (HNode)(stack.Pop());
                if (shiftValue != 0)
                {
                    node.ShiftCoord(_levelFlowDirection, shiftValue);
                }
                HLevel level = node.GetLevel();
                int levelNo = node.GetLevelNumber();
                int index = node.GetPositionInLevel();
                int max = _visitedNodeIndexPhase2[levelNo];
                if (max > index)
                {
                    _visitedNodeIndexPhase2[levelNo] = index;
                }
                int i = index + 1;
                for (; i < max; i++)
                {
                    PushOnStack(level.GetNode(i), stack, 2);
                }
                TreatParentsAndChildren(node, stack, 2);
            }
        }

        private float GetMinDist(HNode node1, HNode node2)
        {
            return (GetGraph().GetMinDist(_levelFlowDirection, node1, node2));
        }

        public void SetUseConnectionPoints(bool flag)
        {
            _useConnectionPoints = flag;
        }

        /// <summary>
        /// Zero offsets are skipped. With connection points on, the link-updating setter is used
        /// instead of a plain coordinate change.
        /// </summary>
        private void MoveNodeBy(HNode node, float offset)
        {
            if (offset != 0)
            {
                float coordvalue = node.GetCoord(_levelFlowDirection) + offset;
                if (_useConnectionPoints)
                {
                    node.SetCoordWithLinkUpdate(_levelFlowDirection, coordvalue);
                }
                else
                {
                    node.SetCoord(_levelFlowDirection, coordvalue);
                }
            }
        }

        private void TreatParentsAndChildren(HNode node, Stack stack, int desired)
        {
            HSegmentIterator it = node.GetSegments();
            while (it.HasNext())
            {
                HSegment segment = it.Next();
                // Priority-0 segments, including every segment between two lanes, are not
                // followed.
                if (segment.GetPriority() != 0)
                {
                    PushOnStack(segment.GetOpposite(node), stack, desired);
                }
            }
        }

        private void PushOnStack(HNode node, Stack stack, int desired)
        {
            // Pushes the node only when its marker is below the wanted value, raising the marker
            // first, so each node enters a given walk once.
            if (_nodeShiftMarker.Get(node) < desired)
            {
                _nodeShiftMarker.Set(node, desired);
                stack.Push(node);
            }
        }

        #endregion
    }
}
