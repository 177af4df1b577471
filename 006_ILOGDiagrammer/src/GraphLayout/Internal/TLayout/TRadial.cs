/*
 * Turns a tree that has already been laid out along a straight line into a radial, or elliptical,
 * layout. Run first asks the graph for a linear layout and treats its full extent along the
 * sibling direction as one complete turn. It then links the nodes of each depth into a ring, works
 * out the smallest circumference each circle may have and the radius it would get, and, if a
 * circle would have to jump outward too far, raises the desired distances and has the graph
 * recompute once. It can optionally split crowded levels into alternating inner and outer rings.
 * Finally a recursive pass turns each node's linear coordinate into an angle and radius around its
 * parent, maps the angle onto an ellipse when a translation table was set, applies level
 * justification and shifts everything to the given borders.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
    ///////////////////////////////////////////////////////////////////////////
    // The radial layout algorithm.
    // In the radial layout, the graph is laid out using radial coordinates.
    // If the client has specified angular layout parameters, 
    // the layout performed here determines the "angle" component of each
    // node's location, and uses the "angle" and the set of "radius" values
    // passed by TRadial to determine each location's Cartesian coordinate.

    internal sealed class TRadial : TGraphAlgorithm
    {
        /// <summary>
        /// Set by Run; every pass starts its traversal from here.
        /// </summary>
        private TNode _root;
        private static double _pi = 3.141592653589793;
        private static double _twopi = 2.0 * _pi;
        /// <summary>
        /// Angle translation table from GetEllipsoidTransTable; while it is null,
        /// TranslateToEllipse returns angles unchanged.
        /// </summary>
        private double[] _angleTransTable;

        /// <summary>
        /// Used as a coordinate index on nodes and, modulo 2, as an index into the two-entry
        /// distance arrays.
        /// </summary>
        private int _dir0;               // Direction towards siblings
        private int _dir1;               // Direction towards children
        /// <summary>
        /// -1 and 1 select the two justified cases in SetNodeCoordinate; any other value centers
        /// nodes on their radial point.
        /// </summary>
        private int _levelJustification; // Justification of levels
        /// <summary>
        /// Horizontal stretch: x is multiplied by it, and when it is below 1 each radius step is
        /// divided by it so circles still move far enough apart vertically.
        /// </summary>
        private double _aspectRatio;     // Aspect ratio

        /// <summary>
        /// Both arrays hold one entry per direction and are read through direction % 2.
        /// </summary>
        private float[] _minDistBetweenNodes;    // Minimum distance between nodes
        private float[] _minDistBetweenBranches; // Minimum distance between branches
        /// <summary>
        /// Used as an angle in radians by MaxChildrenAngleDelta; 0 leaves _maxChildrenSpan
        /// unallocated, and values below 0.01 add no radius.
        /// </summary>
        private float _maxChildrenAngle;       // Maximum angular deviation for children
        private bool _firstCircleEvenlySpaced; // Force fist circle nodes to be evenly spaced
        private bool _allLevelsAlternating; // Force all levels alternating

        // Transient instance variables used during layout
        private bool _allowAlternating = true;
        /// <summary>
        /// Number of depth levels; Run sets it to the graph's maximum depth plus one so the root
        /// level 0 and the deepest level both get an array slot.
        /// </summary>
        private int _maxDepth;           // Maximum network depth
        /// <summary>
        /// Linear length that maps to one full turn of 2π; BuildLayerTable may enlarge it to
        /// respect the gap across the ring's seam.
        /// </summary>
        private float _width;            // Width of the first, non-radial layout
        /// <summary>
        /// Set by BuildLayerTable when a circle's required radius grows by more than 1.3 times its
        /// normal step.
        /// </summary>
        private bool _needsRetry;        // Was the desired minimum distance used
        /// <summary>
        /// Together these hold, per depth, a ring of nodes linked through GetPrevNode, walked
        /// backward from the last node.
        /// </summary>
        private TNode[] _firstNode;      // First nodes per depth level
        private TNode[] _lastNode;       // Last nodes per depth level
        private float[] _layerSize;      // Maximum node size per depth level  
        private float[] _minNodeDist;    // Minimum node distance per depth level  
        /// <summary>
        /// Reset to the sibling distance by each BuildLayerTable and scaled up for levels that were
        /// too tight; on retry it is handed to the graph.
        /// </summary>
        private float[] _desiredMinDist; // Desired minimum node distance per level  
        /// <summary>
        /// Per depth, the circumference below which the tightest pair of neighbors would violate
        /// its minimum gap; level 0 is 0.
        /// </summary>
        private float[] _smallestWidth;  // Smallest width per depth level     

        // Specialized transient instance variables used during "alternating" layout.
        private float[] _altInnerSmallestWidth; // Smallest width per depth level     
        /// <summary>
        /// Outer ring values are for nodes flagged +1 by MarkAlternating; the inner counterpart is
        /// for nodes flagged -1.
        /// </summary>
        private float[] _altOuterSmallestWidth; // Smallest width per depth level     
        /// <summary>
        /// Level 0 is always false; a level is true only if it has enough nodes and both
        /// alternating widths are smaller than its plain smallest width, or when all levels are
        /// forced.
        /// </summary>
        private bool[] _considerAlternating;    // Consider alternating per depth level     

        // Transient instance variables used to implement the MaximumChildrenAngle feature
        private float[] _maxChildrenSpan; // Maximum child span   

        /// <summary>
        /// Copies all layout settings from the graph so later passes read local fields; the
        /// per-depth arrays stay null until Run builds them.
        /// </summary>
        internal TRadial(TGraph graph, float maxChildrenAngle) : base(graph)
        {
            _maxChildrenAngle = maxChildrenAngle;
            _angleTransTable = null;
            _root = null;
            _dir0 = graph.GetDirTowardsSiblings();
            _dir1 = graph.GetDirTowardsLeaves();
            _levelJustification = graph.GetLevelJustification();
            _aspectRatio = graph.GetAspectRatio();
            _firstCircleEvenlySpaced = graph.GetLayout().FirstCircleEvenlySpacing;
            _allLevelsAlternating = graph.GetLayout().AllLevelsAlternating;
            _minDistBetweenNodes = new float[2];
            _minDistBetweenNodes[0] = graph.GetMinDistBetweenNodes(0);
            _minDistBetweenNodes[1] = graph.GetMinDistBetweenNodes(1);
            _minDistBetweenBranches = new float[2];
            _minDistBetweenBranches[0] = graph.GetMinDistBetweenBranches(0);
            _minDistBetweenBranches[1] = graph.GetMinDistBetweenBranches(1);
            _allowAlternating = graph.AllowAlternating();
            _maxDepth = graph.GetMaxDepth();
            _width = 0f;
            _needsRetry = false;
            _firstNode = null;
            _lastNode = null;
            _layerSize = null;
            _minNodeDist = null;
            _desiredMinDist = null;
            _smallestWidth = null;
            _altInnerSmallestWidth = null;
            _altOuterSmallestWidth = null;
            _considerAlternating = null;
            _maxChildrenSpan = null;
        }

        /// <summary>
        /// Drops every reference held by the algorithm; Run must not be called afterward, because
        /// the distance getters would index null arrays.
        /// </summary>
        internal override void DisposeIt()
        {
            base.DisposeIt();
            _root = null;
            _angleTransTable = null;
            _minDistBetweenNodes = null;
            _minDistBetweenBranches = null;
            _firstNode = null;
            _lastNode = null;
            _layerSize = null;
            _minNodeDist = null;
            _desiredMinDist = null;
            _smallestWidth = null;
            _altInnerSmallestWidth = null;
            _altOuterSmallestWidth = null;
            _considerAlternating = null;
            _maxChildrenSpan = null;
        }

        private TNode GetRoot()
        {
            return _root;
        }

        private int GetDir0()
        {
            return this._dir0;
        }

        private int GetDir1()
        {
            return this._dir1;
        }

        private int GetLevelJustification()
        {
            return this._levelJustification;
        }

        /// <summary>
        /// Taking the direction modulo 2 maps any direction value onto the two stored entries.
        /// </summary>
        private float GetMinDistBetweenNodes(int direction)
        {
            return _minDistBetweenNodes[direction % 2];
        }

        private float GetMinDistBetweenBranches(int direction)
        {
            return _minDistBetweenBranches[direction % 2];
        }

        private double GetAspectRatio()
        {
            return _aspectRatio;
        }

        private bool AllowAlternating()
        {
            return _allowAlternating;
        }

        private bool ForceAlternating()
        {
            return _allLevelsAlternating;
        }

        private float GetMaxChildrenAngle()
        {
            return _maxChildrenAngle;
        }

        private bool IsFirstCircleEvenlySpaced()
        {
            return _firstCircleEvenlySpaced;
        }

        /// <summary>
        /// Computes the full radial layout of the tree under root and returns the largest
        /// coordinate along the sibling direction after shifting to the borders.
        /// </summary>
        internal float Run(TNode root, float border0, float border1)
        {
            TGraph g = GetGraph();
            _root = root;
            // Recomputed here because the constructor stored the depth without the extra level for
            // the root.
            _maxDepth = g.GetMaxDepth() + 1;
            _needsRetry = false;
            _desiredMinDist = null;
            // The ring-building pass relies on the coordinates and _width produced by the linear
            // layout.
            CalcNonRadialLayout(); // Determines preliminary coordinates
            BuildLayerTable();     // Determines minimum distances
            if (_needsRetry)
            {
                // Enlarge circles and increase minimum distances
                IncrPercPointEstimation(GetPercController().GetPoints() + g.GetNumberOfNodes());
                // The graph receives the per-level distances that BuildLayerTable scaled up for
                // levels that were too tight.
                GetGraph().SetDesiredMinDistTable(_desiredMinDist);
                int dir1 = this.GetDir1();
                TNode node, first;
                // Each level is moved past the previous one by its own size plus this gap; with a
                // minimum distance of 5 the gap is 20, so levels of size 30 and 40 end at 50 and
                // 110.
                float dist = 10f + 2f * GetMinDistBetweenNodes(dir1);
                float coord = 0f;
                for (int depth = 0; depth < _maxDepth; ++depth)
                {
                    // Walks the ring of this depth backward; a level with a single node has no
                    // previous node and stops on null.
                    node = first = _lastNode[depth];
                    coord += _layerSize[depth] + dist;
                    while (node != null)
                    {
                        node.SetMaxCoord(dir1, coord);
                        node = node.GetPrevNode();
                        if (node == first)
                            break;
                    }
                }
                // Sibling links and coordinates are rebuilt by the graph before the linear layout
                // and layer table are redone with the new distances.
                GetRoot().InitPrevSiblings();
                GetGraph().CalcCoords(GetRoot());
                _maxDepth = GetGraph().GetMaxDepth() + 1;
                CalcNonRadialLayout(); // Determines preliminary coordinates
                BuildLayerTable();     // Determines minimum distances
            }
            // Alternating needs the closed rings and smallest widths that BuildLayerTable has just
            // built.
            if (AllowAlternating())
            {
                MarkAlternating();
                CalcAlternatingSmallestWidths();
            }
            // Only the last BuildLayerTable result is used; a second retry is never attempted.
            return CalcFinalCoordRadial(root, border0, border1);
        }

        // Calculates a layout as a preliminary step to the radial layout.
        // To minimize the space taken by this layout, a uniform-layout strategy 
        // with a negative level distance between siblings is used.
        // The node paths values' are modified by TUniform.
        // Back to this method, the node paths are normalized on the left border
        // (see CalcFinalCoordNormal) and moved to parent's center.
        private void CalcNonRadialLayout()
        {
            int dir0 = GetDir0();
            // Starting with an inverted range lets the graph widen the bounds to the actual extent
            // of the laid-out nodes.
            float[] bounds = new float[2];
            bounds[0] = float.MaxValue;
            bounds[1] = float.MinValue;
            TNode root = GetRoot();
            GetGraph().CalcFinalCoordNormal(root, 0f, 0f, bounds);
            if (IsFirstCircleEvenlySpaced())
            {
                // Respaces the root's children evenly before the extent is measured.
                GetGraph().ShiftCoordToEqualSpacingAtRoot(root, bounds);
            }
            // Only the sibling direction is shifted so that the smallest coordinate becomes 0,
            // which makes a coordinate of 0 map to the start of the turn.
            float shift0 = ((dir0 == 0) ? -bounds[0] : 0f);
            float shift1 = ((dir0 == 1) ? -bounds[0] : 0f);
            GetGraph().ShiftBy(GetRoot(), shift0, shift1);
            // Bounds of -40 and 260 give a width of 300, so 300 units of linear length become one
            // full turn.
            _width = bounds[1] - bounds[0];
            if (!IsFirstCircleEvenlySpaced())
            {
                // The extra branch gap keeps the last and first nodes of a ring apart where the
                // circle closes; with even spacing the spacing already handles that seam.
                _width += GetMinDistBetweenBranches(dir0);
            }
        }

        // Find two largest nodes of each depth layer and mark them as alternating
        // The ytsortval is set to 1.0/-1.0 for alternating/nonalternating nodes
        private void MarkAlternating()
        {
            TNode node, prev, start, firstOfLargestTwo;
            double altFlag;
            float dist, newDist;
            int dir0 = this.GetDir0();
            for (int depth = 0; depth < _maxDepth; ++depth)
            {
                // Rings are walked from their last node, so despite its name this variable holds
                // _lastNode of the level.
                TNode first = _lastNode[depth];
                firstOfLargestTwo = first;
                start = first;
                node = first;
                prev = (node != null) ? node.GetPrevNode() : null;
                dist = 0f;
                // Finds the largest positive gap between neighbors; the seam pair usually has a
                // negative gap and is not chosen, and a one-node level skips the search.
                while (node != null && prev != null)
                {
                    newDist = node.GetMinCoord(dir0) - prev.GetMaxCoord(dir0);
                    if (newDist > dist)
                    {
                        firstOfLargestTwo = prev;
                        dist = newDist;
                    }
                    node = prev;
                    prev = node.GetPrevNode();
                    if (node == start)
                        break;
                }
                // Flags alternate +1, -1 backward from the node left of the widest gap. With an
                // odd count the walk ends at that node's right neighbor, also +1, so the two
                // same-ring neighbors meet across the widest gap.
                node = start = firstOfLargestTwo;
                altFlag = 1.0;
                while (node != null)
                {
                    node.SetSortValue(altFlag);
                    altFlag = -altFlag;
                    node = node.GetPrevNode();
                    if (node == start)
                        break;
                }
                AddPercPoints(1);
                LayoutStepPerformed();
            }
        }

        // Calculates the radius of each circle.  The smallest radius of each circle
        // is calculated as the radius of the layout proportional to the width to
        // which the nodes at that circle expanded; also, if the angle range for a
        // given circle cannot contain all nodes, the radius is increased to reflect
        // that.
        // The circle (aka. depth) width is the sum of the sizes of all the nodes
        // at that depth (and any nodes between).

        private void BuildLayerTable()
        {
            int i;
            float newDist;
            // Builds the per-depth rings, sizes and widths, then simulates the circle radii level
            // by level to decide whether the layout needs a retry.
            int dir0 = GetDir0();
            int dir1 = GetDir1();
            float dist0 = GetMinDistBetweenNodes(dir0);
            float dist1 = GetMinDistBetweenNodes(dir1);
            _firstNode = new TNode[_maxDepth];
            _lastNode = new TNode[_maxDepth];
            _layerSize = new float[_maxDepth];
            _minNodeDist = new float[_maxDepth];
            // The span table exists only while a maximum children angle is set, which is how later
            // code tests whether the feature is on.
            if (GetMaxChildrenAngle() != 0.0)
                _maxChildrenSpan = new float[_maxDepth];
            // Calculate minimum distance between nodes at each depth level
            for (i = 0; i < _maxDepth; ++i)
                _minNodeDist[i] = float.MaxValue;
            // The recursion fills the ring ends, sizes and minimum gaps that the loop below
            // completes.
            BuildLayerTableRecursive(GetRoot(), 0);
            for (i = 0; i < _maxDepth; ++i)
            {
                // A level with two or more nodes is closed into a ring, so its first node's
                // predecessor is its last node.
                if (_firstNode[i] != null && _firstNode[i] != _lastNode[i])
                {
                    _firstNode[i].SetPrevNode(_lastNode[i]);
                    // Gap across the seam: with a width of 100, the first node starting at 2 and
                    // the last ending at 98, the gap is 100 + 2 - 98 = 4.
                    newDist = _width + _firstNode[i].GetMinCoord(dir0) -
                              _lastNode[i].GetMaxCoord(dir0);
                    if (newDist < _minNodeDist[i])
                    {
                        // If the seam gap is below the desired distance, _width grows by the
                        // shortfall; a gap of 4 with a desired 10 makes a width of 100 become 106.
                        if (_desiredMinDist != null && newDist < _desiredMinDist[i])
                        {
                            _width += (_desiredMinDist[i] - newDist);
                            _minNodeDist[i] = _desiredMinDist[i];
                        }
                        else
                            _minNodeDist[i] = newDist;
                    }
                }
            }
            // Both helpers walk the rings closed above, so they must run after the loop.
            CalcSmallestWidths();
            CalcMaxChildrenSpan();
            // Build a layer table of minimum distances using the current minimum distance
            // and the smallest width. Set _needsRetry when any circle needs to expand
            if (_desiredMinDist == null)
            {
                _desiredMinDist = new float[_maxDepth];
            }
            // Every level starts again from the sibling distance; only levels found too tight
            // below are scaled.
            for (i = 0; i < _maxDepth; ++i)
            {
                _desiredMinDist[i] = dist0;
            }
            float radius, cDelta;
            float lowerRadius;
            radius = 0f;
            // Level 0 is the root at radius 0; each later level is placed on its own ring.
            for (i = 1; i < _maxDepth; ++i)
            {
                float smallestCircumference;
                float justnessBonus;
                float maxChildrenDeltaRadius;
                // Half the sizes of both levels plus the level gap: sizes 20 and 30 with a gap of
                // 10 give a step of 35.
                float minDist0 = 0.5f * (_layerSize[i - 1] + _layerSize[i]) + dist1;
                smallestCircumference = _smallestWidth[i];
                maxChildrenDeltaRadius = 0f;
                if (_maxChildrenSpan != null)
                {
                    // A wider child group at this level may need a larger step to stay within the
                    // maximum children angle.
                    maxChildrenDeltaRadius = MaxChildrenAngleDelta(radius, _maxChildrenSpan[i]);
                    if (minDist0 < maxChildrenDeltaRadius)
                        minDist0 = maxChildrenDeltaRadius;
                }
                // A flattened layout, with ratio below 1, divides the step so rings still separate
                // enough along the stretched axis.
                if (GetAspectRatio() < 1.0)
                {
                    justnessBonus = minDist0 / (float)GetAspectRatio();
                }
                else
                {
                    justnessBonus = minDist0;
                }
                radius += justnessBonus;

                // If this ring is shorter than its smallest width, the radius that gives exactly
                // that width is computed.
                cDelta = (float)Circumference(radius, GetAspectRatio());
                if (cDelta < smallestCircumference)
                {
                    lowerRadius = (float)RadiusFromCircumference(smallestCircumference,
                                                                 GetAspectRatio());
                    // Small jumps are accepted: with a step of 35, a needed radius 30 beyond the
                    // current one is under 1.3 × 35 = 45.5, so the radius just moves out.
                    if (lowerRadius - radius > 1.3f * minDist0)
                    {
                        // A larger jump instead scales this level's desired distance by width over
                        // the current circumference, such as 600 / 314 ≈ 1.91, and asks for a
                        // retry.
                        _desiredMinDist[i] *= ((float)_width / cDelta);
                        _needsRetry = true;
                    }
                    else
                        radius = lowerRadius;
                }
            }
        }

        // Given a set of nodes in a linked list per depth level,
        // build a table of first and last nodes per depth, the
        // size of the largest node per depth, and the minimum distance
        // between nodes per depth.

        private void BuildLayerTableRecursive(TNode node, int depth)
        {
            int i;
            // Report layout step to client
            AddPercPoints(1);
            LayoutStepPerformed();
            // The level size is measured along the direction towards children, which is also the
            // radial step direction.
            float depthSize = node.GetSize(GetDir1());
            // Reinitialize layer table entry for this depth
            if (depthSize > _layerSize[depth])
            {
                _layerSize[depth] = depthSize;
            }
            // Preorder traversal means the first node reached at a depth is the leftmost one
            // there.
            if (_firstNode[depth] == null)
            {
                _firstNode[depth] = node;
            }
            // Gaps are measured between consecutive nodes in visit order, which here is left to
            // right.
            if (_lastNode[depth] != null)
            {
                i = this.GetDir0();
                float dist = node.GetMinCoord(i) - _lastNode[depth].GetMaxCoord(i);
                if (dist < _minNodeDist[depth])
                {
                    _minNodeDist[depth] = dist;
                }
            }
            node.Reinitialize();
            // Each node points back to the node visited before it at the same depth;
            // BuildLayerTable later closes this chain into a ring.
            node.SetPrevNode(_lastNode[depth]);
            _lastNode[depth] = node;
            TNodeIterator ni = node.GetVirtualChildren();
            while (ni.HasNext())
            {
                BuildLayerTableRecursive(ni.Next(), depth + 1);
            }
        }

        /// <summary>
        /// For each level, finds the largest factor by which the tightest pair of neighbors must
        /// keep its gap, and turns it into a minimum circumference.
        /// </summary>
        private void CalcSmallestWidths()
        {
            int i;
            float coordDist, size0, size1;
            float smallest, factorDist;
            TNode node, prev, last;
            _smallestWidth = new float[_maxDepth];
            _smallestWidth[0] = 0f;
            int dir0 = this.GetDir0();
            float dist0 = GetMinDistBetweenNodes(dir0);
            float dist1 = GetMinDistBetweenBranches(dir0);
            for (i = 1; i < _maxDepth; ++i)
            {
                // The floor keeps the width above zero for levels whose ring has only one node.
                smallest = 0.0001f;
                node = last = _lastNode[i];
                prev = (node != null) ? node.GetPrevNode() : null;
                // Needs at least two distinct nodes; a single node has no neighbor to crowd it.
                if (prev != null && prev != node)
                {
                    do
                    {
                        size0 = 0.5f * node.GetSize(dir0);
                        size1 = 0.5f * prev.GetSize(dir0);
                        coordDist = node.GetMinCoord(dir0) - prev.GetMaxCoord(dir0);
                        // Only the seam pair has a negative gap; adding _width gives the distance
                        // around the closed circle.
                        if (coordDist < 0f)
                        {
                            coordDist += _width;
                        }
                        // For a smooth delta of smallest widths the minimum distance between
                        // branches is considered progressively as nodes are moved closer.
                        if (node.GetImmediateParent() == prev.GetImmediateParent())
                        {
                            // Siblings need the node distance and other neighbors the branch
                            // distance. With half sizes of 10 and 10, a gap of 30 and a distance
                            // of 10, the factor is (10 + 20) / (30 + 20) = 0.6, so the ring could
                            // shrink to 60% of _width.
                            factorDist = (dist0 + size0 + size1) / (coordDist + size0 + size1);
                        }
                        else
                        {
                            factorDist = (dist1 + size0 + size1) / (coordDist + size0 + size1);
                        }
                        if (factorDist > smallest)
                        {
                            smallest = factorDist;
                        }
                        // A factor of 1 means the ring cannot shrink at all, so the rest of the
                        // ring is not checked.
                        if (smallest >= 1f)
                        {
                            break; // Can't be any smaller
                        }
                        node = prev;
                        prev = node.GetPrevNode();
                    } while (node != last);
                }
                // Capped at 1 so a ring never needs more than the full linear width.
                if (smallest > 1.0f)
                    smallest = 1f;
                _smallestWidth[i] = _width * smallest;
                AddPercPoints(1);
                LayoutStepPerformed();
            }
        }

        /// <summary>
        /// Like CalcSmallestWidths, but measures each ring as two interleaved rings given by the
        /// MarkAlternating flags, and decides per level whether alternating is worth trying.
        /// </summary>
        private void CalcAlternatingSmallestWidths()
        {
            float minDist, coordDist, size0, size1;
            float smallest0, smallest1, factorDist;
            TNode node, prev, prevprev, last;

            _altInnerSmallestWidth = new float[_maxDepth];
            _altOuterSmallestWidth = new float[_maxDepth];
            _considerAlternating = new bool[_maxDepth];
            _altInnerSmallestWidth[0] = 0f;
            _altOuterSmallestWidth[0] = 0f;
            int dir0 = this.GetDir0();
            minDist = GetMinDistBetweenNodes(dir0);
            for (int i = 1; i < _maxDepth; ++i)
            {
                smallest0 = smallest1 = 0.0001f;
                node = last = _lastNode[i];
                prev = (node != null) ? node.GetPrevNode() : null;
                prevprev = (prev != null) ? prev.GetPrevNode() : null;
                _considerAlternating[i] = false;

                // Sort through all nodes of current depth
                if (prevprev != null && prevprev != node)
                {
                    // Counts the nodes visited; the walk needs at least three nodes in the ring to
                    // start.
                    int foundFewNodes = 0;
                    do
                    {
                        // When node and prev carry opposite flags, prev will sit on the other
                        // ring, so node's real neighbor on its own ring is prevprev.
                        if (node.GetSortValue() * prev.GetSortValue() < 0.0)
                        {
                            // node and prev are alternating
                            size0 = 0.5f * node.GetSize(dir0);
                            // Gaps are measured in the original linear layout, so the skipped
                            // node's own width is included in this gap.
                            size1 = 0.5f * prevprev.GetSize(dir0);
                            // The coordinate distance cannot be negative.
                            coordDist = node.GetMinCoord(dir0) - prevprev.GetMaxCoord(dir0);
                            if (coordDist < 0f)
                            {
                                coordDist += _width;
                            }
                        }
                        else
                        {
                            // node and prev are not alternating.
                            size0 = 0.5f * node.GetSize(dir0);
                            size1 = 0.5f * prev.GetSize(dir0);
                            // The coordinate distance cannot be negative.
                            coordDist = node.GetMinCoord(dir0) - prev.GetMaxCoord(dir0);
                            if (coordDist < 0f)
                            {
                                coordDist += _width;
                            }
                        }
                        foundFewNodes++;
                        // Same factor as in CalcSmallestWidths, with the node distance used for
                        // every pair.
                        factorDist = (minDist + size0 + size1) / (coordDist + size0 + size1);
                        // Nodes flagged +1 feed the outer ring value and nodes flagged -1 the
                        // inner one; factors above 1 are ignored instead of capped.
                        if (node.GetSortValue() > 0.0)
                        {
                            if (factorDist <= 1f)
                            {
                                if (factorDist > smallest1)
                                {
                                    smallest1 = factorDist;
                                }
                            }
                        }
                        else
                        {
                            if (factorDist <= 1f)
                            {
                                if (factorDist > smallest0)
                                {
                                    smallest0 = factorDist;
                                }
                            }
                        }
                        node = prev;
                        prev = prevprev;
                        prevprev = prev.GetPrevNode();
                    } while (node != last);
                    // Alternating is considered only for levels with at least five nodes.
                    if (foundFewNodes > 4)
                        _considerAlternating[i] = true;
                }
                _altInnerSmallestWidth[i] = _width * smallest0;
                _altOuterSmallestWidth[i] = _width * smallest1;

                // Alternating is dropped when either ring would need as much circumference as the
                // unsplit ring, since it would then give no gain.
                if (_altInnerSmallestWidth[i] >= _smallestWidth[i] ||
                    _altOuterSmallestWidth[i] >= _smallestWidth[i])
                {
                    _considerAlternating[i] = false;
                }

                // Report layout step to client
                AddPercPoints(1);
                LayoutStepPerformed();
            }

            // Forcing overrides both the node count and the width comparison for every level
            // except the root.
            if (ForceAlternating())
            {
                for (int depth = 1; depth < _maxDepth; ++depth)
                    _considerAlternating[depth] = true;
            }
            // The root level is a single node and never alternates.
            _considerAlternating[0] = false;
        }

        /// <summary>
        /// For each level from 2 on, finds the largest distance between the centers of the
        /// outermost children of one parent; MaxChildrenAngleDelta turns it into a radius step.
        /// </summary>
        private void CalcMaxChildrenSpan()
        {
            float maxChildrenAngle = GetMaxChildrenAngle();
            if (maxChildrenAngle != 0.0)
            {
                int dir0 = this.GetDir0();
                // Levels 0 and 1 get no span and keep 0.
                for (int i = 2; i < _maxDepth; ++i)
                {
                    TNode node, prev, lastChild, firstChild;
                    TNode parent;
                    node = prev = _lastNode[i];
                    parent = (node != null) ? node.GetImmediateParent() : null;
                    lastChild = firstChild = node;
                    node = (node != null) ? node.GetPrevNode() : null;
                    // Walks the ring backward once and stops on returning to the start node;
                    // consecutive nodes with the same parent form a group.
                    while (node != prev && node != null)
                    {
                        if (node.GetImmediateParent() == parent)
                        {
                            firstChild = node;
                        }
                        else
                        {
                            if (lastChild != firstChild)
                            {
                                // The last child was met first in the backward walk, so it has the
                                // larger center: children at 10, 40 and 70 give a span of 60.
                                float span = lastChild.GetCenter(dir0)
                                           - firstChild.GetCenter(dir0);
                                if (span > _maxChildrenSpan[i])
                                {
                                    _maxChildrenSpan[i] = span;
                                }
                            }
                            parent = node.GetImmediateParent();
                            lastChild = firstChild = node;
                        }
                        node = node.GetPrevNode();
                    }
                    // The group still open when the walk ends is measured too; groups with one
                    // child never count.
                    if (lastChild != firstChild)
                    {
                        float span = lastChild.GetCenter(dir0)
                                   - firstChild.GetCenter(dir0);
                        if (span > _maxChildrenSpan[i])
                        {
                            _maxChildrenSpan[i] = span;
                        }
                    }
                }
            }
        }

        // Based on the general non-radial layout, this method
        // converts the graph to a radial layout by transforming
        // the non-radial layout coordinates and distances to
        // polar coordinates.
        // Back to node bound path array to set is final position.
        private float CalcFinalCoordRadial(TNode root, float border0, float border1)
        {
            // Places the root at the origin, lays out the rest around it, then shifts the whole
            // tree so it starts at the given borders.
            int dir0 = this.GetDir0();
            int dir1 = this.GetDir1();
            // The root's linear coordinate is kept because children angles are measured from their
            // parent's old linear position.
            float c0 = root.GetCenter(dir0);
            float[] bounds = new float[2];
            root.SetCenter(dir0, 0);
            root.SetCenter(dir1, 0);
            bounds[0] = root.GetMinCoord(dir0);
            bounds[1] = root.GetMaxCoord(dir0);
            // Bounds start as the root's own extent and widen to cover every placed node along the
            // sibling direction.
            CalcChildrenCoordRadial(0, root, c0, 0.0, 0.0, bounds);
            float delta0, delta1;
            // border0 always applies to the sibling direction and border1 to the other one; bounds
            // of -120 to 150 with border0 = 10 shift by 130 and return 280.
            if (dir0 == 0)
            {
                delta0 = border0 - bounds[0];
                delta1 = border1;
                bounds[0] += delta0;
                bounds[1] += delta0;
            }
            else
            {
                delta0 = border1;
                delta1 = border0 - bounds[0];
                bounds[0] += delta1;
                bounds[1] += delta1;
            }
            GetGraph().ShiftBy(root, delta0, delta1);
            LayoutStepPerformed();
            return bounds[1];
        }

        /// <summary>
        /// Places all children of parent at depth + 1 and recurses, carrying each node's old linear
        /// coordinate, its angle and the ring radius for the next level.
        /// </summary>
        private void CalcChildrenCoordRadial(int depth, TNode parent, float parentOldCoord0,
                                             double angleOfParent, double radiusOfParent,
                                             float[] bounds)
        {
            TNode node;
            int dir0 = this.GetDir0();
            int dir1 = this.GetDir1();
            float coord, x, y;
            float coordDelta = 0f;
            double radius = 0.0;
            float radiusDeltaChildren = 0f, radiusBonus;
            float useSmallestWidth = 0f;
            double angleScaleFactor = 1.0;
            double angle, scaledAngle;
            float CircumferenceAtRadius = _width;
            float minDist = GetMinDistBetweenNodes(dir1);
            bool alternating = false;
            double aspectRatio = GetAspectRatio();
            float circumference = _width;

            // Report layout step to client
            AddPercPoints(1);
            LayoutStepPerformed();

            // Radius and angle scaling are worked out only when the parent has a real child, and
            // then depth + 1 indexes the per-level tables.
            node = parent.GetFirstRealChild();
            if (node != null)
            {
                useSmallestWidth = _smallestWidth[depth + 1];
                // Same radial step as in BuildLayerTable, from the sizes of the parent's and
                // children's levels plus the level gap.
                radiusDeltaChildren = 0.5f * (_layerSize[depth] +
                                     _layerSize[depth + 1]) + minDist;
                if (_maxChildrenSpan != null)
                {
                    float childrenAngleDeltaRadius;
                    // The span is for the children's level, but the maximum angle is checked at
                    // the parent's radius, as in BuildLayerTable.
                    childrenAngleDeltaRadius = MaxChildrenAngleDelta((float)radiusOfParent, _maxChildrenSpan[depth + 1]);
                    if (radiusDeltaChildren < childrenAngleDeltaRadius)
                    {
                        radiusDeltaChildren = childrenAngleDeltaRadius;
                    }
                }
                if (GetAspectRatio() < 1.0)
                {
                    radiusBonus = radiusDeltaChildren / (float)GetAspectRatio();
                }
                else
                {
                    radiusBonus = radiusDeltaChildren;
                }
                // Rings are computed per parent from the parent's actual radius rather than from
                // one global table.
                radius = radiusOfParent + radiusBonus;

                circumference = (float)Circumference(radius, GetAspectRatio());
                // On a ring longer than _width the angles shrink so arc lengths match linear
                // distances: a ring of 600 for a width of 300 halves every angle.
                if (circumference > CircumferenceAtRadius)
                {
                    angleScaleFactor = CircumferenceAtRadius / circumference;
                    // On the first circle with even spacing the children keep the full turn.
                    if (IsFirstCircleEvenlySpaced() && depth == 0)
                        angleScaleFactor = 1.0;
                }
                else if (circumference < useSmallestWidth) // Expand radius
                {
                    // Radius at which this ring has exactly its smallest width; it is used unless
                    // alternating gives a smaller one.
                    double newRadius = RadiusFromCircumference(useSmallestWidth,
                                                               GetAspectRatio());
                    if (AllowAlternating() && _considerAlternating[depth + 1])
                    {
                        float rdc;
                        double expandAlternatedRadius;
                        // Expand radius so that alternating of children will be tried
                        rdc = _layerSize[depth + 1] + minDist;
                        if (GetAspectRatio() < 1)
                        {
                            rdc /= (float)GetAspectRatio();
                        }
                        radiusDeltaChildren = rdc;
                        // The inner ring starts at the normal radius and only moves outward when
                        // its own nodes need more space.
                        expandAlternatedRadius = radius;
                        useSmallestWidth = _altInnerSmallestWidth[depth + 1];
                        if (circumference < useSmallestWidth)
                        {
                            double alternatedRadius;
                            alternatedRadius =
                                RadiusFromCircumference(useSmallestWidth,
                                                        GetAspectRatio());
                            if (alternatedRadius > expandAlternatedRadius)
                            {
                                expandAlternatedRadius = alternatedRadius;
                            }
                        }
                        useSmallestWidth = _altOuterSmallestWidth[depth + 1];
                        if (circumference < useSmallestWidth)
                        {
                            double alternatedRadius;
                            alternatedRadius =
                                RadiusFromCircumference(useSmallestWidth,
                                                        GetAspectRatio());
                            // The outer ring's need is converted into an inner radius by
                            // subtracting the ring gap, so both needs compare on the same scale.
                            if (alternatedRadius - rdc > expandAlternatedRadius)
                            {
                                expandAlternatedRadius = alternatedRadius - rdc;
                            }
                        }
                        // Alternating is chosen only when its outer ring is still smaller than the
                        // plain expanded ring, or when it is forced.
                        if (expandAlternatedRadius + rdc < newRadius ||
                            ForceAlternating()) // alternate it
                        {
                            radius = expandAlternatedRadius + rdc;
                            alternating = true;
                        }
                        else // Not enough alternation, still must spread it out more
                            radius = newRadius;
                    }
                    else
                    { // Alternation of nodes is not used for this level.
                        radius = newRadius;
                    }
                }
                // Only for the root's children: the offset makes the first real child's angle 0,
                // so for a round layout it sits straight along the y axis.
                if (parent.GetImmediateParent() == null)
                {
                    coordDelta = parentOldCoord0 - node.GetCenter(dir0);
                }
            }
            TNodeIterator ni = parent.GetVirtualChildren();
            while (ni.HasNext())
            {
                node = ni.Next();
                // The linear coordinate is read before SetNodeCoordinate overwrites the center,
                // and is handed to the recursion as the parent's old coordinate.
                coord = node.GetCenter(dir0);
                // Angle grows with the linear distance from the parent: a child 75 units right of
                // it with a width of 300 and factor 1 gets the parent's angle plus π/2.
                angle = angleOfParent + _twopi * angleScaleFactor *
                                (coord - parentOldCoord0 + coordDelta) / _width;
                scaledAngle = TranslateToEllipse(angle);
                if (alternating)
                {
                    // Nodes flagged -1 go to the inner ring, one ring gap closer; grandchildren
                    // are still measured from the outer radius passed below.
                    if (node.GetSortValue() < 0.0) // alternate to inner circle
                    {
                        x = (float)(aspectRatio * (radius - radiusDeltaChildren) *
                                    System.Math.Sin(scaledAngle));
                        y = (float)((radius - radiusDeltaChildren) *
                                    System.Math.Cos(scaledAngle));
                    }
                    else
                    {
                        x = (float)(aspectRatio * radius * System.Math.Sin(scaledAngle));
                        y = (float)(radius * System.Math.Cos(scaledAngle));
                    }
                }
                else
                {
                    x = (float)(aspectRatio * radius * System.Math.Sin(scaledAngle));
                    y = (float)(radius * System.Math.Cos(scaledAngle));
                }
                // x always maps to the sibling direction and y to the child direction, whatever
                // the level justification.
                SetNodeCoordinate(node, x, y);
                if (node.GetMinCoord(dir0) < bounds[0])
                {
                    bounds[0] = node.GetMinCoord(dir0);
                }
                if (node.GetMaxCoord(dir0) > bounds[1])
                {
                    bounds[1] = node.GetMaxCoord(dir0);
                }
                // Children angles build on this node's angle, so a subtree stays together in one
                // sector.
                CalcChildrenCoordRadial(depth + 1, node, coord, angle, radius, bounds);
            }
        }

        /// <summary>
        /// Moves the node center from the computed radial point according to level justification,
        /// using the node's original size.
        /// </summary>
        internal void SetNodeCoordinate(TNode node, float x, float y)
        {
            int dir0 = this.GetDir0();
            int dir1 = this.GetDir1();
            switch (GetLevelJustification())
            {
                case -1: // Upper left justified
                    // Away from the axis the center moves outward by half the size, so the node's
                    // near edge touches the point: width 40 at x = 100 gives a center of 120.
                    if (x > 0.5f * node.GetOriginalSize(dir0))
                    {
                        node.SetCenter(dir0, x + 0.5f * node.GetOriginalSize(dir0));
                    }
                    else if (x < -0.5f * node.GetOriginalSize(dir0))
                    {
                        node.SetCenter(dir0, x - 0.5f * node.GetOriginalSize(dir0));
                    }
                    else
                    {
                        node.SetCenter(dir0, x);
                    }
                    if (y > 0.5f * node.GetOriginalSize(dir1))
                    {
                        node.SetCenter(dir1, y + 0.5f * node.GetOriginalSize(dir1));
                    }
                    else if (y < -0.5f * node.GetOriginalSize(dir1))
                    {
                        node.SetCenter(dir1, y - 0.5f * node.GetOriginalSize(dir1));
                    }
                    else
                    {
                        node.SetCenter(dir1, y);
                    }
                    break;

                case 1: // Lower right justified
                    // Mirror case: the center moves inward, so the node's far edge touches the
                    // point; nodes within half their size of the axis stay centered.
                    if (x > 0.5f * node.GetOriginalSize(dir0))
                    {
                        node.SetCenter(dir0, x - 0.5f * node.GetOriginalSize(dir0));
                    }
                    else if (x < -0.5f * node.GetOriginalSize(dir0))
                    {
                        node.SetCenter(dir0, x + 0.5f * node.GetOriginalSize(dir0));
                    }
                    else
                    {
                        node.SetCenter(dir0, x);
                    }
                    if (y > 0.5f * node.GetOriginalSize(dir1))
                    {
                        node.SetCenter(dir1, y - 0.5f * node.GetOriginalSize(dir1));
                    }
                    else if (y < -0.5f * node.GetOriginalSize(dir1))
                    {
                        node.SetCenter(dir1, y + 0.5f * node.GetOriginalSize(dir1));
                    }
                    else
                    {
                        node.SetCenter(dir1, y);
                    }
                    break;

                // Any other justification value places the center exactly on the radial point.
                default:
                    node.SetCenter(dir0, x);
                    node.SetCenter(dir1, y);
                    break;
            }
        }

        /// <summary>
        /// Returns the radial step needed so that a child group of the given span fits within the
        /// maximum children angle when seen from a ring of the given radius.
        /// </summary>
        internal float MaxChildrenAngleDelta(float radius, float childrenSpan)
        {
            float maxChildrenAngle = GetMaxChildrenAngle();
            if (maxChildrenAngle < 0.01f) return 0f;
            if (childrenSpan < 0.01f) return 0f;
            float chordRadius = 0f;
            // Radius at which an arc as long as the span covers exactly the maximum angle.
            float deltaRadius = childrenSpan / maxChildrenAngle;
            if (maxChildrenAngle < 3.14)
            {
                // Distance at which a straight segment as long as the span covers the maximum
                // angle; for angles of about π or more it stays 0.
                chordRadius = childrenSpan /
                 (float)(2.0 * System.Math.Tan(maxChildrenAngle / 2f));
            }
            // Far enough out, beyond twice the span, only the chord-based value is used.
            if (radius > 2 * childrenSpan)
            {
                return chordRadius;
            }
            // Closer in, the result blends linearly from the arc value at radius 0 to the chord
            // value at twice the span. Span 100 at angle π/2 gives 63.66 and 50, so radius 100
            // yields 56.83.
            return (radius / (2 * childrenSpan) * (chordRadius - deltaRadius)
                    + deltaRadius);
        }

        // Returns the circumference for the given radius r and aspect ratio sx.
        private static double Circumference(double r, double sx)
        {
            // For a ratio of 1 this is a circle; otherwise an ellipse with half-axes r·sx and r is
            // approximated with h = ((sx - 1) / (sx + 1))², giving about 9.688 for sx = 2 and r =
            // 1.
            if (sx == 1.0) return _twopi * r;
            double temp = (sx - 1.0) / (sx + 1.0);
            double temp2 = temp * temp;
            double temp3 = 64 - 16 * temp2;
            return _pi * r * (1 + sx) * (64 - 3 * temp2 * temp2) / temp3;
        }

        // Returns the radius for the given circumference c and aspect ratio sx.
        private static double RadiusFromCircumference(double c, double sx)
        {
            // Exact inverse of Circumference, because the perimeter is linear in r: 9.688 with sx
            // = 2 gives back about 1.
            if (sx == 1.0) return c / _twopi;
            double temp = (sx - 1.0) / (sx + 1.0);
            double temp2 = temp * temp;
            double temp3 = 64 - 3 * temp2 * temp2;
            return c * (64 - 16 * temp2) / temp3 / (1 + sx) / _pi;
        }

        /// <summary>
        /// Builds a table that spreads equal circle angles evenly by arc length along a unit
        /// ellipse stretched by sx in x.
        /// </summary>
        internal static double[] GetEllipsoidTransTable(double sx)
        {
            // Only calculate a translation table if aspect ratio is not 1
            if (sx == 1.0) return null;
            // Entry i holds the ellipse parameter where the arc length reaches i/500 of the
            // perimeter; entry 500 closes the turn.
            double[] table = new double[501];
            double maxCircumference = Circumference(1.0, sx);
            double segment = maxCircumference / 500.0;
            double delta = 0.0;
            double circ = 0.0;
            double x, y, x2, y2;
            double angle = delta;
            double circ1 = circ;
            for (int i = 0; i < 500; ++i)
            {
                angle = delta;
                circ1 = circ;
                x = sx * System.Math.Sin(angle);
                y = System.Math.Cos(angle);
                // Steps the parameter by 0.0001 and adds chord lengths until the target length is
                // reached, continuing from the previous entry so the whole table costs one sweep
                // of the ellipse.
                while (circ1 < i * segment)
                {
                    angle += 0.0001;
                    x2 = sx * System.Math.Sin(angle);
                    y2 = System.Math.Cos(angle);
                    circ1 += System.Math.Sqrt((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y));
                    x = x2;
                    y = y2;
                }
                table[i] = angle;
                delta = angle;
                circ = circ1;
            }
            // The final entry is set directly to 2π so interpolation near the end of the turn
            // reaches a full turn.
            table[500] = _twopi;
            return table;
        }

        /// <summary>
        /// Angles are stretched by GetAspectRatio during placement, so a table built for that same
        /// ratio keeps the translation consistent; null turns translation off.
        /// </summary>
        internal void SetEllipsoidTransTable(double[] table)
        {
            this._angleTransTable = table;
        }

        // Translates the given angle in an circle to the
        // corresponding angle in an ellipse, using the given
        // translation table. The translation table is an
        // array of 501 elements. The table index is an angle
        // in the circle, and the value contained at that index
        // is the corresponding angle in the ellipse.
        private double TranslateToEllipse(double angle)
        {
            // Only one turn is added or removed; the clamps below catch angles that are still out
            // of range.
            if (_angleTransTable == null) return angle;
            if (angle < 0.0)
            {
                angle += _twopi;
            }
            if (angle > _twopi)
            {
                angle -= _twopi;
            }
            // Maps the angle to a fractional table index and interpolates: π/2 gives index 125.0
            // and returns entry 125 directly.
            double idx = 500.0 * angle / _twopi;
            int iidx = (int)idx;
            // An index at or past 500 yields 2π and one below 0 yields 0, so iidx + 1 never passes
            // the table's last entry.
            if (iidx >= 500)
                return _twopi;
            if (iidx < 0)
                return 0.0;
            return (_angleTransTable[iidx] + (_angleTransTable[iidx + 1] -
                   _angleTransTable[iidx]) * (idx - iidx));
        }
    }
}
