/*
 * Shifts the anchor coordinates of the link segments on one side of a node toward each segment's
 * wanted anchor coordinate, while keeping neighbouring segments at least their combined
 * half-widths apart. One of the two Init overloads fills parallel arrays indexed by segment order
 * along the level flow. Run then relaxes the actual anchors in repeated passes and writes them
 * back as each segment's wanted anchor. Clean drops the arrays, so Init must run again before each
 * Run.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
    // Anchorpoint optimization 
    internal sealed class AnchorPointOptimization : HGraphAlgorithm {
        private int _numberOfSegments;
        private HSegment[] _segments;
        private int[] _portNumbers; // the port number left(-1,-2,...),right+1 to make 0 false
        /// <summary>
        /// Current anchor coordinate per segment; Run moves these toward the wanted values.
        /// </summary>
        private float[] _actAnchors;
        private float[] _wantedAnchors;
        /// <summary>
        /// Half of the link thickness plus the graph's minimum link distance; two neighbours must
        /// be at least the sum of their values apart.
        /// </summary>
        private float[] _minDist;
        /// <summary>
        /// Tolerance that lets a gap slightly under the required distance count as enough; it is
        /// set to zero when the graph has no positive minimum link distance.
        /// </summary>
        private float _epsilon = 0.00001f;
        internal AnchorPointOptimization(HGraph graph) {
            Init(graph);
        }
        internal void Init(HSegmentIterator iter, int numberOfSegments, bool fromSide) {
            _numberOfSegments = numberOfSegments;

            // With no segments the arrays stay unallocated, and Run returns at once.
            if (_numberOfSegments == 0) return;
            HSegment segment;
            int count = 0;

            int flow = GetGraph().GetLevelFlow();
            float minDist = GetGraph().GetMinDistBetweenLinks(flow);
            if (minDist <= 0) this._epsilon = 0;

            _segments = new HSegment[numberOfSegments];
            _actAnchors = new float[numberOfSegments];
            _wantedAnchors = new float[numberOfSegments];
            _minDist = new float[numberOfSegments];
            _portNumbers = new int[numberOfSegments];

            while (iter.HasNext()) {
                segment = iter.Next();
                float thickness = segment.GetOwnerLink().GetThickness();
                _segments[count] = segment;
                // Zero port numbers make IsBlocked treat every pair as blocking, so each segment
                // is checked only against its direct neighbour.
                _portNumbers[count] = 0;
                if (fromSide)
                    _actAnchors[count] = segment.GetFromCoord(flow);
                else
                    _actAnchors[count] = segment.GetToCoord(flow);
                this._wantedAnchors[count] = segment.GetWantedAnchorCoord();
                // Example: a thickness of 2 and a minimum distance of 4 give 3, so two such links
                // need 6 between their anchors.
                _minDist[count] = 0.5f * (thickness + minDist);
                count++;
            }
        }
        internal void Init(HSegmentIterator fromSegIter, HSegmentIterator toSegIter, int numberOfSegments, bool fromSide) {
            _numberOfSegments = numberOfSegments;

            if (_numberOfSegments == 0) return;
            HSegment segmentA, segmentT, segmentF;
            int count = 0;

            int flow = GetGraph().GetLevelFlow();
            float currAA, thickness;
            float minDist = GetGraph().GetMinDistBetweenLinks(flow);
            if (minDist <= 0) this._epsilon = 0;

            _segments = new HSegment[numberOfSegments];
            _portNumbers = new int[numberOfSegments];
            _actAnchors = new float[numberOfSegments];
            _wantedAnchors = new float[numberOfSegments];
            _minDist = new float[numberOfSegments];

            if (fromSegIter.HasNext())
                segmentF = fromSegIter.Next();
            else
                segmentF = null;
            if (toSegIter.HasNext())
                segmentT = toSegIter.Next();
            else
                segmentT = null;
            // Merges the two iterators by coordinate, so the result is ordered only if each
            // iterator already is; on equal coordinates the to-side segment goes first.
            while (segmentF != null || segmentT != null) {
                if (segmentF == null)
                    segmentA = segmentT;
                else if (segmentT == null)
                    segmentA = segmentF;
                else if (segmentF.GetFromCoord(flow) < segmentT.GetToCoord(flow))
                    segmentA = segmentF;
                else
                    segmentA = segmentT;
                if (segmentA == segmentF) {
                    currAA = segmentA.GetFromCoord(flow);
                    if (fromSegIter.HasNext())
                        segmentF = fromSegIter.Next();
                    else
                        segmentF = null;
                    int fromPortNumber = segmentA.GetFromPortNumber();
                    if (fromPortNumber != -1 || fromSide == true) {
                        // Subtracting -1 adds one, so from-side ports map to values of zero or
                        // more: port 0 becomes 1, and port -1 becomes 0.
                        this._portNumbers[count] = fromPortNumber - -1;
                    } else {
                        // The iterator has already advanced, so this drops the segment without
                        // storing it.
                        continue;
                    }
                } else {
                    currAA = segmentA.GetToCoord(flow);
                    if (toSegIter.HasNext())
                        segmentT = toSegIter.Next();
                    else
                        segmentT = null;
                    int toPortNumber = segmentA.GetToPortNumber();
                    if (toPortNumber != -1 || fromSide == false) {
                        // To-side ports map to values of zero or less: port 0 becomes -1, and port
                        // 2 becomes -3.
                        this._portNumbers[count] = -toPortNumber + -1;
                    } else {
                        continue;
                    }
                }
                thickness = segmentA.GetOwnerLink().GetThickness();
                _segments[count] = segmentA;
                _actAnchors[count] = currAA;
                this._wantedAnchors[count] = segmentA.GetWantedAnchorCoord();
                _minDist[count] = 0.5f * (thickness + minDist);
                count++;
            }
            // Skipped segments leave unused tail slots; Run only uses the first count entries.
            _numberOfSegments = count;
        }
        internal override void Clean() {
            _segments = null;
            _actAnchors = null;
            _wantedAnchors = null;
            _minDist = null;
        }
        public override void Run() {
            if (_numberOfSegments == 0) return;
            int i, j;
            int last = _numberOfSegments - 1;
            bool changed = true;
            // Example: with the default epsilon, a required gap of 6 is met by any gap of 5.99994
            // or more.
            float realMinDist = 1f - this._epsilon;

            // Force anchor to be between source and target node,
            // for case where the node are smaller than the wanted spacing between
            // links
            if (this._wantedAnchors[0] < this._actAnchors[0]) {
                this._actAnchors[0] = this._wantedAnchors[0];
            }
            if (this._wantedAnchors[last] > this._actAnchors[last]) {
                this._actAnchors[last] = this._wantedAnchors[last];
            }
            // Repeats both passes until neither pass moves an anchor. An anchor only ever moves
            // onto its wanted value and is then never eligible again, so the loop ends.
            while (changed) {
                changed = false;

                for (i = 1; i <= last; i++) {
                    if (_wantedAnchors[i] < _actAnchors[i]) {
                        // Walks down past lower segments that IsBlocked reports as not blocking,
                        // and stops at the first blocker.
                        for (j = i - 1; j >= 0 && !IsBlocked(i, j); j--) {
                        }
                        // Moves only if there is no blocker, or if the wanted position still
                        // clears the blocker's current anchor by the combined minimum distance.
                        if (j < 0 || _wantedAnchors[i] - _actAnchors[j] >= realMinDist * (_minDist[i] + _minDist[j])) {
                            _actAnchors[i] = _wantedAnchors[i];
                            changed = true;
                        }
                    }
                }
                // Mirror pass: segments that want a higher coordinate are checked against the
                // nearest blocker above them.
                for (i = last - 1; i >= 0; i--) {
                    if (_wantedAnchors[i] > _actAnchors[i]) {
                        for (j = i + 1; j <= last && !IsBlocked(i, j); j++) {
                        }
                        if (j > last || _actAnchors[j] - _wantedAnchors[i] >= realMinDist * (_minDist[i] + _minDist[j])) {
                            _actAnchors[i] = _wantedAnchors[i];
                            changed = true;
                        }
                    }
                }
            }

            for (i = 0; i < _numberOfSegments; i++) {
                // The result is stored as the segment's wanted anchor, not as its actual
                // coordinate.
                _segments[i].SetWantedAnchorCoord(_actAnchors[i]);
            }
        }
        /// <summary>
        /// A zero or a shared sign always blocks. For a negative i, j is passed over only when j
        /// exceeds |i|; for a positive i, only when |j| is below i. Example: i=-2 with j=3 passes,
        /// i=2 with j=-1 passes, and i=2 with j=-3 blocks.
        /// </summary>
        internal bool IsBlocked(int i, int j) {
            //numbers have different signs
            if (_portNumbers[i] * _portNumbers[j] >= 0)
                return true;
            if (_portNumbers[i] < 0) {
                if (_portNumbers[j] <= -_portNumbers[i])
                    return true;
            } else {
                if (_portNumbers[i] <= -_portNumbers[j])
                    return true;
            }
            return false;
        }
    }
}
