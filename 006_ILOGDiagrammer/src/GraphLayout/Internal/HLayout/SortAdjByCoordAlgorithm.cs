/*
 * Reorders each node's outgoing and incoming segment lists by where the segments attach along the
 * level-flow axis. Run reserves 2(n − 1) progress points for n levels and runs the inherited
 * forward and backward sweeps. The forward sweep sorts the "from" segments of each previous level,
 * and the backward sweep sorts the "to" segments. Each node is sorted twice: first by the raw
 * attach coordinate, then again after a small tie-breaking offset is added that depends on the
 * level position of the segment's opposite node.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    sealed class SortAdjByCoordAlgorithm : HLevelSweepAlgorithm
    {
        HSegmentSort _segmentSortAlg;
        int _levelFlowDirection;
        internal SortAdjByCoordAlgorithm(HGraph graph)
        {
            // Init is called in the constructor so the graph and its progress controller are ready
            // before Run; the level-flow direction is cached once here.
            Init(graph);
            _segmentSortAlg = new HSegmentSort();
            _levelFlowDirection = graph.GetLevelFlow();
        }
        internal override void Clean()
        {
            base.Clean();
            _segmentSortAlg = null;
        }
        public override void Run()
        {
            HGraph graph = GetGraph();
            int points = 2 * (graph.GetNumberOfLevels() - 1);
            GetPercController().StartStep(
              graph._percForSortAdjByCoordAlgorithm,
              points);
            // Because each Treat call sorts prevLevel, the two sweeps sort the from-segments of
            // every level except the last and the to-segments of every level except the first.
            SweepForward();
            SweepBackward();
        }
        private void SortFromSegments(HLevel level)
        {
            HNodeIterator nodeIter = level.GetNodes();
            while (nodeIter.HasNext())
            {
                HNode node = nodeIter.Next();
                HSegmentIterator segIter = node.GetSegmentsFrom();
                HSegment seg;
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    seg.SetSortValue(seg.GetFromCoord(
                                          _levelFlowDirection));
                }
                node.SortFromSegments(_segmentSortAlg);
                // GetMinDelta reads the sort values left by the first sort, so it sees them in
                // sorted order.
                float gap = GetMinDelta(node, node.GetSegmentsFrom());
                segIter = node.GetSegmentsFrom();
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    float value = seg.GetFromCoord(_levelFlowDirection);
                    // The offset is gap/(position + 2), at most half the gap for a non-negative
                    // position, so segments with distinct coordinates keep their order and only
                    // ties are separated. For example, with gap 4 an opposite node at position 0
                    // adds 2 and one at position 2 adds 1.
                    value += gap / (seg.GetTo().GetPositionInLevel() + 2);
                    seg.SetSortValue(value);
                }
                node.SortFromSegments(_segmentSortAlg);
            }
        }
        private void SortToSegments(HLevel level)
        {
            HNodeIterator nodeIter = level.GetNodes();
            while (nodeIter.HasNext())
            {
                HNode node = nodeIter.Next();
                HSegmentIterator segIter = node.GetSegmentsTo();
                HSegment seg;
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    seg.SetSortValue(seg.GetToCoord(_levelFlowDirection));
                }
                node.SortToSegments(_segmentSortAlg);
                float gap = GetMinDelta(node, node.GetSegmentsTo());
                segIter = node.GetSegmentsTo();
                while (segIter.HasNext())
                {
                    seg = segIter.Next();
                    float value = seg.GetToCoord(_levelFlowDirection);
                    value += gap / (seg.GetFrom().GetPositionInLevel() + 2);
                    seg.SetSortValue(value);
                }
                node.SortToSegments(_segmentSortAlg);
            }
        }
        private float GetMinDelta(HNode node, HSegmentIterator iter)
        {
            // The node size + 1 is the default when no positive difference exists, and starting
            // one unit before the node's start lets the first segment count. For example, a node
            // at 10 with size 20 and segments at 12, 12, 18 gives differences 3, 0 (skipped) and
            // 6, so the result is 3.
            float minDiff = node.GetSize(_levelFlowDirection) + 1;
            float nodeMin = node.GetCoord(_levelFlowDirection) - 1;
            while (iter.HasNext())
            {
                float diff = iter.Next().GetSortValue();
                if (diff - nodeMin > 0 && diff - nodeMin < minDiff)
                {
                    minDiff = diff - nodeMin;
                }
                nodeMin = diff;
            }
            return minDiff;
        }
        protected internal override void TreatForwardLevel(HLevel prevLevel,
            HLevel level)
        {
            SortFromSegments(prevLevel);
        }
        protected internal override void TreatBackwardLevel(HLevel prevLevel,
            HLevel level)
        {
            SortToSegments(prevLevel);
        }
    }
}
