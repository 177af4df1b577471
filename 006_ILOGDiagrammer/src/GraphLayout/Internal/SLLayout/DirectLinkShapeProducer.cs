/*
 * Supplies the short-link layout with candidate link shape types for straight links, and sorts
 * those candidates by estimated length. The side-pair methods return fixed one-element arrays.
 * Perpendicular side pairs switch to a three-bend overlap variant when the node rectangles
 * overlap. The position methods return several candidates, and for purely horizontal or vertical
 * offsets they drop the facing-sides shape when the gap is no wider than twice the bypass
 * distance. SortShapeTypes hands the array, copied or not, to the nested LinkOrderSort, which
 * scores each candidate by the squared distance between its two outward-pushed end points and
 * reorders the array in place.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{

    /// <summary>
    /// Typically produces a straight line link shape type.
    /// </summary>
    internal sealed class DirectLinkShapeProducer : LinkShapeProducer
    {

        /// <summary>
        /// One sorter per producer, reused by every SortShapeTypes call; it keeps references and a
        /// length buffer between calls, so two sorts on the same producer must not run at the same
        /// time.
        /// </summary>
        private readonly LinkOrderSort _linkOrderSort = new LinkOrderSort();

        internal DirectLinkShapeProducer(ShortLinkAlgorithm layout)
            : base(layout)
        {
        }

        /// <summary>
        /// Three is the largest bend count this producer declares; the overlap arrays below hold
        /// the three-bend shape types, and every other shape it returns is a direct type.
        /// </summary>
        internal override int GetMaxNumberOfBends()
        {
            return 3;
        }

        /// <summary>
        /// Any per-link bypass distance is ignored here, so every link gets the layout's global
        /// value.
        /// </summary>
        protected internal override float GetBypassDistance(LinkData linkData, float globalBypassDistance)
        {
            return globalBypassDistance;
        }

        /// <summary>
        /// Same-side and opposite-side pairs ignore the rectangles and the overlap flag, returning
        /// one shared direct shape type whatever the geometry.
        /// </summary>
        protected internal override LinkShapeType[] GetTopToTopSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return TOP_TOP_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetTopToBottomSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return TOP_BOTTOM_SIDE_ARRAY;
        }

        /// <summary>
        /// Perpendicular side pairs are the only ones that react to overlap: overlapping rectangles
        /// get the three-bend overlap variant instead of the direct one.
        /// </summary>
        protected internal override LinkShapeType[] GetTopToLeftSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? TOP_LEFT_SIDE_OVERLAP_ARRAY : TOP_LEFT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetTopToRightSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? TOP_RIGHT_SIDE_OVERLAP_ARRAY : TOP_RIGHT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetBottomToTopSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return BOTTOM_TOP_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetBottomToBottomSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return BOTTOM_BOTTOM_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetBottomToLeftSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? BOTTOM_LEFT_SIDE_OVERLAP_ARRAY : BOTTOM_LEFT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetBottomToRightSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? BOTTOM_RIGHT_SIDE_OVERLAP_ARRAY : BOTTOM_RIGHT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetLeftToTopSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? LEFT_TOP_SIDE_OVERLAP_ARRAY : LEFT_TOP_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetLeftToBottomSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? LEFT_BOTTOM_SIDE_OVERLAP_ARRAY : LEFT_BOTTOM_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetLeftToLeftSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return LEFT_LEFT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetLeftToRightSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return LEFT_RIGHT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetRightToTopSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? RIGHT_TOP_SIDE_OVERLAP_ARRAY : RIGHT_TOP_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetRightToBottomSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return isOverlapping ? RIGHT_BOTTOM_SIDE_OVERLAP_ARRAY : RIGHT_BOTTOM_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetRightToLeftSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return RIGHT_LEFT_SIDE_ARRAY;
        }

        protected internal override LinkShapeType[] GetRightToRightSideTypes(InternalRect fromRect, InternalRect toRect, bool isOverlapping, float bypassDistance)
        {
            return RIGHT_RIGHT_SIDE_ARRAY;
        }

        /// <summary>
        /// Quasi-self intergraph links may try all 16 direct side combinations; no overlap variants
        /// are offered for them.
        /// </summary>
        protected internal override LinkShapeType[] GetAllQuasiSelfInterGraphLinkShapeTypes()
        {
            return ALL_QUASI_SELF_INTERGRAPH_LINK_TYPES;
        }

        /// <summary>
        /// Diagonal placements need no gap test and always get the same four candidates, whatever
        /// the rectangles or bypass distance.
        /// </summary>
        protected internal override LinkShapeType[] GetFromBottomLeftToTopRightPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            return BOTTOM_LEFT_TO_TOP_RIGHT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromTopLeftToBottomRightPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            return TOP_LEFT_TO_BOTTOM_RIGHT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromLeftToRightPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            // The target must start more than two bypass distances right of the source's right
            // edge. Example: source X 0, width 50, bypass 10. A target at X 80 gives 60 > 50, so
            // the full array is returned, including RL. A target at X 65 gives 45, so only TT and
            // BB remain.
            return toRect.X - 2 * bypassDistance > fromRect.X + fromRect.Width ?
                      LEFT_TO_RIGHT_POSITION_ARRAY :
                      CLOSE_LEFT_TO_RIGHT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromBottomRightToTopLeftPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            return BOTTOM_RIGHT_TO_TOP_LEFT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromTopRightToBottomLeftPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            return TOP_RIGHT_TO_BOTTOM_LEFT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromRightToLeftPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            // Mirror of the left-to-right test. Example: target X 0, width 50, bypass 10, source X
            // 80 gives 60 > 50 and the full array, including LR. A source at X 65 gives 45 and
            // leaves only TT and BB.
            return fromRect.X - 2 * bypassDistance > toRect.X + toRect.Width ?
                      RIGHT_TO_LEFT_POSITION_ARRAY :
                      CLOSE_RIGHT_TO_LEFT_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromBottomToTopPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            // Vertical counterpart of the horizontal tests: the target's bottom edge plus two
            // bypass distances must lie above the source's top edge. Example: target Y 0, height
            // 30, bypass 5, source Y 50 gives 40 < 50, so TB is offered. A source at Y 35 leaves
            // only LL and RR.
            return toRect.Y + toRect.Height + 2 * bypassDistance < fromRect.Y ? 
                      BOTTOM_TO_TOP_POSITION_ARRAY :
                      CLOSE_BOTTOM_TO_TOP_POSITION_ARRAY;
        }

        protected internal override LinkShapeType[] GetFromTopToBottomPositionTypes(LinkData linkData, InternalRect fromRect, InternalRect toRect, float bypassDistance)
        {
            // Example: source Y 0, height 30, bypass 5. A target at Y 50 gives 40 > 30, so BT is
            // kept. A target at Y 35 gives 25, so only LL and RR remain.
            return toRect.Y - 2 * bypassDistance>  fromRect.Y + fromRect.Height ?
                      TOP_TO_BOTTOM_POSITION_ARRAY :
                      CLOSE_TOP_TO_BOTTOM_POSITION_ARRAY;
        }

        /// <summary>
        /// Returns the sorted array, shortest estimated link first. With copyBeforeSort false the
        /// caller's array is reordered in place. If one of the shared static arrays above is passed
        /// that way, its order changes for every later call.
        /// </summary>
        protected internal override LinkShapeType[] SortShapeTypes(LinkShapeType[] shapeTypes, LinkData linkData, float minFinalSegmentLength, bool copyBeforeSort)
        {
            // Copies all elements before sorting, so the caller's original order is kept when
            // requested.
            var realShapeTypes = copyBeforeSort ? CopyShapeTypes(shapeTypes, shapeTypes.Length) : shapeTypes;
            _linkOrderSort.Sort(realShapeTypes, linkData, minFinalSegmentLength);
            return realShapeTypes;
        }

        /// <summary>
        /// Supplies the comparison and swap hooks for the QuickSort base, keeping a parallel array
        /// of lengths so each candidate's score moves with it.
        /// </summary>
        internal class LinkOrderSort : QuickSort
        {

            /// <summary>
            /// Set by each Sort call that has at least two entries; Swap reorders this array
            /// directly, so the caller's array is the one that ends up sorted.
            /// </summary>
            private LinkShapeType[] _shapeTypes;
            /// <summary>
            /// Parallel to _shapeTypes; it only ever grows, so it can be longer than the current
            /// candidate count, and entries past it hold values from earlier calls.
            /// </summary>
            private double[] _lengthArray;
            /// <summary>
            /// Scratch points overwritten for every candidate; only their final coordinates after
            /// the outward translation are read.
            /// </summary>
            private InternalPoint _p1 = new InternalPoint(0, 0);
            private InternalPoint _p2 = new InternalPoint(0, 0);

            internal virtual void Sort(LinkShapeType[] shapeTypes, LinkData linkData, float minFinalSegmentLength)
            {
                // Null or single-element input has nothing to order and is returned as is, without
                // touching the stored references.
                if (shapeTypes == null) {
                    return;
                }
                int size = shapeTypes.Length;
                if (size < 2) {
                    return;
                }
                _shapeTypes = shapeTypes;
                // The buffer is reallocated only when too short; a larger buffer from an earlier
                // call is reused.
                if (_lengthArray == null || _lengthArray.Length < size) {
                    _lengthArray = new double[size];
                }
                var fromNode = linkData.GetFromNode();
                var toNode = linkData.GetToNode();
                // Both connection rectangles are fixed for the link, so they are fetched once and
                // shared by every candidate.
                var r1 = fromNode.GetLinkConnectionRect();
                var r2 = toNode.GetLinkConnectionRect();
                //calculate length of all shape types
                for (int i = 0; i < size; i++) {
                    var shapeType = shapeTypes[i];
                    // A shape type's sides are resolved with the link data, so the same shape type
                    // can map to different sides for different links.
                    var fromSide = shapeType.GetFromNodeSide(linkData);
                    var toSide = shapeType.GetToNodeSide(linkData);
                    // Each end starts at its side's default connection point and is pushed outward
                    // by the minimum final segment length. The score therefore measures the gap
                    // between the ends of the two final segments, not between the node borders.
                    fromSide.MoveToDefaultConnectionPoint(_p1, r1);
                    fromSide.TranslateOutside(_p1, minFinalSegmentLength);
                    toSide.MoveToDefaultConnectionPoint(_p2, r2);
                    toSide.TranslateOutside(_p2, minFinalSegmentLength);
                    // Squared Euclidean distance; skipping the square root keeps the same order.
                    // Example: _p1 (0,0) and _p2 (3,4) score 25, which still sorts after a
                    // candidate scoring 16.
                    _lengthArray[i] = (_p2.X - _p1.X) * (_p2.X - _p1.X) +
                                        (_p2.Y - _p1.Y) * (_p2.Y - _p1.Y);
                }
                // sort them
                Sort(size);
            }

            /// <summary>
            /// Orders candidates by ascending squared length; equal lengths compare as 0, so tied
            /// candidates have no defined relative order.
            /// </summary>
            protected internal override int Compare(int loc1, int loc2)
            {
                if (_lengthArray[loc1] == _lengthArray[loc2])
                    return 0;
                return (_lengthArray[loc1] < _lengthArray[loc2]) ? -1 : 1;
            }

            /// <summary>
            /// Both arrays must be swapped together; otherwise the lengths would stop matching
            /// their shape types and later comparisons would order the wrong entries.
            /// </summary>
            protected internal override void Swap(int loc1, int loc2)
            {
                var t = _shapeTypes[loc1];
                _shapeTypes[loc1] = _shapeTypes[loc2];
                _shapeTypes[loc2] = t;
                var d = _lengthArray[loc1];
                _lengthArray[loc1] = _lengthArray[loc2];
                _lengthArray[loc2] = d;
            }
        }

        /// <summary>
        /// One-element arrays, one per side pair, each holding the matching direct shape type; they
        /// are static and shared by every producer instance.
        /// </summary>
        private static readonly LinkShapeType[] TOP_TOP_SIDE_ARRAY = { LinkShapeType.IlvDirectTT.instance };
        private static readonly LinkShapeType[] TOP_BOTTOM_SIDE_ARRAY = { LinkShapeType.IlvDirectTB.instance };
        private static readonly LinkShapeType[] TOP_LEFT_SIDE_ARRAY = { LinkShapeType.IlvDirectTL.instance };
        private static readonly LinkShapeType[] TOP_RIGHT_SIDE_ARRAY = { LinkShapeType.IlvDirectTR.instance };
        private static readonly LinkShapeType[] BOTTOM_TOP_SIDE_ARRAY = { LinkShapeType.IlvDirectBT.instance };
        private static readonly LinkShapeType[] BOTTOM_BOTTOM_SIDE_ARRAY = { LinkShapeType.IlvDirectBB.instance };
        private static readonly LinkShapeType[] BOTTOM_LEFT_SIDE_ARRAY = { LinkShapeType.IlvDirectBL.instance };
        private static readonly LinkShapeType[] BOTTOM_RIGHT_SIDE_ARRAY = { LinkShapeType.IlvDirectBR.instance };
        private static readonly LinkShapeType[] LEFT_TOP_SIDE_ARRAY = { LinkShapeType.IlvDirectLT.instance };
        private static readonly LinkShapeType[] LEFT_BOTTOM_SIDE_ARRAY = { LinkShapeType.IlvDirectLB.instance };
        private static readonly LinkShapeType[] LEFT_LEFT_SIDE_ARRAY = { LinkShapeType.IlvDirectLL.instance };
        private static readonly LinkShapeType[] LEFT_RIGHT_SIDE_ARRAY = { LinkShapeType.IlvDirectLR.instance };
        private static readonly LinkShapeType[] RIGHT_TOP_SIDE_ARRAY = { LinkShapeType.IlvDirectRT.instance };
        private static readonly LinkShapeType[] RIGHT_BOTTOM_SIDE_ARRAY = { LinkShapeType.IlvDirectRB.instance };
        private static readonly LinkShapeType[] RIGHT_LEFT_SIDE_ARRAY = { LinkShapeType.IlvDirectRL.instance };
        private static readonly LinkShapeType[] RIGHT_RIGHT_SIDE_ARRAY = { LinkShapeType.IlvDirectRR.instance };
        /// <summary>
        /// Three-bend variants returned only for perpendicular side pairs whose rectangles overlap.
        /// </summary>
        private static readonly LinkShapeType[] TOP_LEFT_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendTL_OVERLAP.instance };
        private static readonly LinkShapeType[] TOP_RIGHT_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendTR_OVERLAP.instance };
        private static readonly LinkShapeType[] BOTTOM_LEFT_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendBL_OVERLAP.instance };
        private static readonly LinkShapeType[] BOTTOM_RIGHT_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendBR_OVERLAP.instance };
        private static readonly LinkShapeType[] LEFT_TOP_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendLT_OVERLAP.instance };
        private static readonly LinkShapeType[] LEFT_BOTTOM_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendLB_OVERLAP.instance };
        private static readonly LinkShapeType[] RIGHT_TOP_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendRT_OVERLAP.instance };
        private static readonly LinkShapeType[] RIGHT_BOTTOM_SIDE_OVERLAP_ARRAY = { LinkShapeType.IlvThreeBendRB_OVERLAP.instance };

        /// <summary>
        /// Fixed four-candidate arrays for diagonal placements; their listed order matters only
        /// until SortShapeTypes reorders a copy or the array itself.
        /// </summary>
        private static readonly LinkShapeType[] BOTTOM_LEFT_TO_TOP_RIGHT_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectTL.instance, LinkShapeType.IlvDirectRB.instance, LinkShapeType.IlvDirectTB.instance, LinkShapeType.IlvDirectRL.instance };

        private static readonly LinkShapeType[] TOP_LEFT_TO_BOTTOM_RIGHT_POSITION_ARRAY =
            { LinkShapeType.IlvDirectRL.instance, LinkShapeType.IlvDirectRT.instance, LinkShapeType.IlvDirectBT.instance, LinkShapeType.IlvDirectBL.instance };

        /// <summary>
        /// Full horizontal set, used when the gap is wide enough; the close variant below keeps
        /// only the TT and BB entries.
        /// </summary>
        private static readonly LinkShapeType[] LEFT_TO_RIGHT_POSITION_ARRAY =
            { LinkShapeType.IlvDirectRL.instance, LinkShapeType.IlvDirectTT.instance, LinkShapeType.IlvDirectBB.instance };

        private static readonly LinkShapeType[] CLOSE_LEFT_TO_RIGHT_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectTT.instance, LinkShapeType.IlvDirectBB.instance };

        private static readonly LinkShapeType[] BOTTOM_RIGHT_TO_TOP_LEFT_POSITION_ARRAY =
            { LinkShapeType.IlvDirectLR.instance, LinkShapeType.IlvDirectTR.instance, LinkShapeType.IlvDirectTB.instance, LinkShapeType.IlvDirectLB.instance };

        private static readonly LinkShapeType[] TOP_RIGHT_TO_BOTTOM_LEFT_POSITION_ARRAY =
            { LinkShapeType.IlvDirectLT.instance, LinkShapeType.IlvDirectBR.instance, LinkShapeType.IlvDirectBT.instance, LinkShapeType.IlvDirectLR.instance };

        private static readonly LinkShapeType[] RIGHT_TO_LEFT_POSITION_ARRAY =
            { LinkShapeType.IlvDirectLR.instance, LinkShapeType.IlvDirectTT.instance, LinkShapeType.IlvDirectBB.instance };
 
        private static readonly LinkShapeType[] CLOSE_RIGHT_TO_LEFT_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectTT.instance, LinkShapeType.IlvDirectBB.instance };

        /// <summary>
        /// Full vertical set, used when the vertical gap exceeds two bypass distances; the close
        /// variant below keeps only the LL and RR entries.
        /// </summary>
        private static readonly LinkShapeType[] BOTTOM_TO_TOP_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectTB.instance, LinkShapeType.IlvDirectLL.instance, LinkShapeType.IlvDirectRR.instance };

        private static readonly LinkShapeType[] CLOSE_BOTTOM_TO_TOP_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectLL.instance, LinkShapeType.IlvDirectRR.instance };

        private static readonly LinkShapeType[] TOP_TO_BOTTOM_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectBT.instance, LinkShapeType.IlvDirectLL.instance, LinkShapeType.IlvDirectRR.instance };

        private static readonly LinkShapeType[] CLOSE_TOP_TO_BOTTOM_POSITION_ARRAY = 
            { LinkShapeType.IlvDirectLL.instance, LinkShapeType.IlvDirectRR.instance };

        /// <summary>
        /// Every one of the 16 direct side combinations, returned for quasi-self intergraph links.
        /// </summary>
        private static readonly LinkShapeType[] ALL_QUASI_SELF_INTERGRAPH_LINK_TYPES = 
            { 
              LinkShapeType.IlvDirectLL.instance,
              LinkShapeType.IlvDirectRR.instance,
              LinkShapeType.IlvDirectTT.instance,
              LinkShapeType.IlvDirectBB.instance,
              LinkShapeType.IlvDirectLT.instance,
              LinkShapeType.IlvDirectLB.instance,
              LinkShapeType.IlvDirectRB.instance,
              LinkShapeType.IlvDirectRT.instance,
              LinkShapeType.IlvDirectTL.instance,
              LinkShapeType.IlvDirectTR.instance,
              LinkShapeType.IlvDirectBR.instance,
              LinkShapeType.IlvDirectBL.instance,
              LinkShapeType.IlvDirectBT.instance,
              LinkShapeType.IlvDirectTB.instance,
              LinkShapeType.IlvDirectRL.instance,
              LinkShapeType.IlvDirectLR.instance
            };
    }
}
