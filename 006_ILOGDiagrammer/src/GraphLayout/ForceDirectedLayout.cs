using System;

using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout.Internal;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Layout based on forces modelled as springs.
    /// </summary>
    /// <related type="ILOG.Diagrammer.GraphLayout.GraphLayout" />
    [System.ComponentModel.ProvideProperty("PreferredLength", typeof(ILink))]
    [System.ComponentModel.ProvideProperty("Fixed", typeof(GraphicObject))]
    public class ForceDirectedLayout : GraphLayout {

        // the default upper bound for the number of iterations
        internal const int _defaultNumberOfIterations = 1000;
        // the default ConvergenceThreshold 
        internal const float _defaultConvergenceThreshold = 1.0f;
        // the default MaxAllowedMovePerIteration
        internal const float _defaultMaxAllowedMovePerIteration = 5.0f;
        // the default PreferredLinksLength
        internal const float _defaultPreferredLinksLength = 60.0f;
        // the default PreferredIndividualLinksLength; -1: not specified
        internal const float _defaultPreferredIndividualLinksLength = -1.0f;
        // the default NodeDistanceThreshold
        internal const float _defaultNodeDistanceThreshold = 30.0f;
        // the default flag ForceFitToLayoutRegion
        internal const bool _defaultIsForceFitToLayoutRegion = false;
        // the default flag for respecting the node size
        internal const bool _defaultRespectNodeSizes = true;
        // the default weight for the additional node repulsion
        internal const float _defaultAdditionalNodeRepulsionWeight = 0.2f;
        // the default weight for link attraction
        internal const float _defaultLinkLengthWeight = 1.0f;
        // the default style
        internal const int _defaultLinkStyle = (int)ForceDirectedLayoutLinkStyle.Straight;
        // the range of iterations after which animation is redrawn
        private const int ANIMATION_REDRAW_RATE = 8;
        // the smaller range for small epsilon iterations
        private const int ITER_SMALL_EPSILON = 20;
        // the bigger range for big epsilon iterations
        private const int ITER_BIG_EPSILON = 60;
        // allowed number of iterations in the case of specified
        // additional node repulsion when fine-tuning the layout
        private const int ALLOWED_NUMBER_OF_ITERATIONS_FOR_FINETUNING = 20;

        private static readonly string NO_CONVERGENCE_MESSAGE = "Cannot reach convergence";

        // the upper bound for the number of iterations
        private int _numberOfIterations;
        // the ConvergenceThreshold determines when the forces are minimized
        // so that the process can be aborted
        private float _convergenceThreshold;
        // the maximum allowed move distance for each node per iteration
        private float _maxAllowedMovePerIteration;
        // the length which the links should have
        private float _preferredLinksLength;
        // if non-positive, no additional node distance is considered
        // else as soon as the nodes are closer to each other than
        // this distance, the nodes are surplus accelerated away from
        // each other
        private float _nodeDistanceThreshold;
        // flag indicating whether the place where the nodes are placed is modified
        // such that the layout fits the bounding rectangle
        private bool _isForceFitToLayoutRegion;
        // flag indicating whether the node size should be respected
        private bool _respectNodeSizes;
        // weight of the link length attraction
        private float _linkLengthWeight;
        // weight of the additional node repulsion
        private float _additionalNodeRepulsionWeight;
        // style of link computation
        private int _linkStyle;
        // graph model on which the layout is performed
        private IGraphModel _graphModel;
        // the report to be modified
        private ForceDirectedLayoutReport _layoutReport;
        // the datastructure supporting graph layout
        private Internal.GraphLayoutData _layoutData;
        // the cached topological data
        private TopologicalData _topologicalData;
        // the temporary position data
        private PositionData _positionData;

        // the node forces
        private float[] _vectNodesDx;
        private float[] _vectNodesDy;

        // ids of the start and end node
        private int[] _vectFromId;
        private int[] _vectToId;

        // the wished length for each link
        private float[] _vectWishedLength;

        // half of the diagonal of the nodes
        private float[] _vectHalfNodeDiag;

        // the limited movement value
        private float _limitedValue;

		// flag indicating whether convergence has been reached
		private bool _hasConverged;

        // flag indicating whether nodes have been placed in the last iteration
        private bool _nodesAlreadyPlaced;

        // record of the distance by which the nodes are moved
        private float _maxMovement;

        /// <summary>
        /// Initialize a ForceDirectedLayout object.</summary>
        public ForceDirectedLayout() {
        }

        /// <summary>
        /// Initialize the the graph layout.</summary>
        protected internal override void Init()
        {
            // Every parameter is reset to its default here, not in the constructor.
            base.Init();

            _numberOfIterations = _defaultNumberOfIterations;
            _convergenceThreshold = _defaultConvergenceThreshold;
            _maxAllowedMovePerIteration = _defaultMaxAllowedMovePerIteration;
            _preferredLinksLength = _defaultPreferredLinksLength;
            _nodeDistanceThreshold = _defaultNodeDistanceThreshold;
            _isForceFitToLayoutRegion = _defaultIsForceFitToLayoutRegion;
            _respectNodeSizes = _defaultRespectNodeSizes;
            _linkLengthWeight = _defaultLinkLengthWeight;
            _additionalNodeRepulsionWeight = _defaultAdditionalNodeRepulsionWeight;
            _linkStyle = _defaultLinkStyle;
        }
        /// <summary>
        /// Copy a ForceDirectedLayout object.</summary>
        /// <param name="source">
        /// the source which is copied</param>
        public ForceDirectedLayout(ForceDirectedLayout source) : base(source) {
        }

        /// <summary>
        /// Copys this GraphLayout.</summary>
        public override GraphLayout Copy()
        {
            return new ForceDirectedLayout(this);
        }

        /// <summary>
        /// Copies the parameters from the specified GraphLayout.</summary>
        public override void CopyParameters(GraphLayout source)
        {
            base.CopyParameters(source);
            // Parameters of this class are copied only from another ForceDirectedLayout. Any other
            // source copies only the base parameters.
            if (source is ForceDirectedLayout) {
                ForceDirectedLayout src = (ForceDirectedLayout)source;
                AllowedNumberOfIterations = src.AllowedNumberOfIterations;
                ConvergenceThreshold = src.ConvergenceThreshold;
                MaxAllowedMovePerIteration = src.MaxAllowedMovePerIteration;
                PreferredLinksLength = src.PreferredLinksLength;
                NodeDistanceThreshold = src.NodeDistanceThreshold;
                ForceFitToLayoutRegion = src.ForceFitToLayoutRegion;
                RespectNodeSizes = src.RespectNodeSizes;
                LinkLengthWeight = src.LinkLengthWeight;
                AdditionalNodeRepulsionWeight = src.AdditionalNodeRepulsionWeight;
                LinkStyle = src.LinkStyle;
            }
        }

        /// <summary>
        /// Detachss a GraphLayout from its graph model and cleans everything up.</summary>
        public override void Detach()
        {
            base.Detach();
            _vectNodesDx = null;
            _vectNodesDy = null;
            _vectFromId = null;
            _vectToId = null;
            _vectWishedLength = null;
            _vectHalfNodeDiag = null;
            _layoutData = null;
            _topologicalData = null;
            _positionData = null;
        }

        /// <summary>
        /// Creates a new ForceDirectedLayoutReport.</summary>
        public override GraphLayoutReport CreateLayoutReport()
        {
            return new ForceDirectedLayoutReport();
        }

        /// <summary>
        /// Indicates whether the layout of connected components by default is enabled.</summary>
        protected internal override bool IsLayoutOfConnectedComponentsEnabledByDefault()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether the option to preserve fixed nodes is supported, i.e.,
        /// is recognised by the graph layout implementation.
        /// Default: <c>true</c>.</summary>
        public override bool SupportsPreserveFixedNodes()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether the option to specify a layout region is supported, i.e.,
        /// is recognised by the graph layout implementation.
        /// Default: <c>true</c>.</summary>
        public override bool SupportsLayoutRegion()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether setting the option to let the layout algorithm only use a specified time,
        /// in addition to specifying the number of iterations, is recognized,
        /// Default: <c>true</c>.</summary>
        public override bool SupportsAllowedTime()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether the option to stop the layout run immediatly is recognised,
        /// Default: <c>true</c>.</summary>
        public override bool SupportsStopImmediately()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether the option to specifiy a layout of connected components
        /// is supported, i.e., is recognised by the graph layout implementation.
        /// Default: <c>true</c>.</summary>
        public override bool SupportsLayoutOfConnectedComponents()
        {
            return true;
        }
        /// <summary>
        /// Indicates whether setting a link connection box provider is supported, i.e.,
        /// is recognised by the graph layout implementation.
        /// Default: <c>true</c>.</summary>
        public override bool SupportsLinkConnectionBox()
        {
            return true;
        }

        /// <summary>
        /// Perfoms the layout.
        /// Actual implementation.</summary>
        protected internal override void Layout()
        {
            bool redraw = false;
            _graphModel = GetGraphModel();
            _layoutReport = (ForceDirectedLayoutReport)GetLayoutReport();
            _layoutData = new Internal.GraphLayoutData(this);
            _layoutData.BeforeLayout(true, false, false, false);
            _topologicalData = _layoutData.GetTopologicalData();
            _positionData = _layoutData.GetPositionData();

            // handle special cases
            if (_topologicalData == null || _positionData == null) {
                throw new GraphLayoutException("Internal error");
            }
            if (_topologicalData.IsNoMoveableNode()) {
                _layoutReport.Code = GraphLayoutReportCode.LayoutDone;
                return;
            }
            // A graph without links has no springs, so the run ends as done and no node is moved.
            if (_topologicalData.GetNumberOfLinks() < 1) {
                _layoutReport.Code = GraphLayoutReportCode.LayoutDone;
                return;
            }
            if (_topologicalData == null || _positionData == null) {
                throw new GraphLayoutException("could not initialize internal data");
            }

            InitializeDataStructures();

            // Clears the per-run data even when the layout throws. The force and id arrays are
            // kept for reuse.
            try {
                DoLayout(redraw);
            }
            finally {
                _layoutData = null;
                _topologicalData = null;
                _positionData = null;
            }
        }

        private void DoLayout(bool redraw) {
            Internal.InternalRect rect = null;
            bool fitToBBox = ForceFitToLayoutRegion;
            if (fitToBBox) {
                rect =
                    _topologicalData.GetModifiedLayoutRegion(
                    Internal.TranslateUtil.Rectangle2D2InternalRect(GetCalcLayoutRegion()));
            }

            // Straight links lose their bends before the nodes move. The Ortho style keeps them.
            if (LinkStyle == ForceDirectedLayoutLinkStyle.Straight) {
                Internal.GraphModelUtil.DeleteIntermediatePointsOnLinks(_graphModel, this);
            }

            // Must run before ComputeWishedLength, which indexes the node arrays by these ids.
            ComputeFromToIds();

            bool respectNodeSizes = RespectNodeSizes;
            float maximalWishedLength = ComputeWishedLength(respectNodeSizes);

            // Caps every single force term at 80 times the longest wished length, and at least
            // 1000, so a near-zero distance in the 1/d terms cannot produce a huge or infinite
            // value. For example, a maximum wished length of 100 gives a limit of 8000.
            this._limitedValue = maximalWishedLength * 80.0f;
            if (_limitedValue < 1000.0f) {
                _limitedValue = 1000.0f;
            }

            // if there are no fixed nodes, move the entire graph such that the bounding box
            // center stays constant
            Internal.InternalPoint centerPoint = null;
            // Without fixed nodes, the final placement keeps this point as the layout's centre. It
            // is the middle of the region when fitting, otherwise the current barycenter of the
            // nodes. When a node is fixed it stays null and the graph is not recentred.
            if (_positionData.GetNumberOfFixedNodes() == 0) {
                centerPoint = fitToBBox ?
                    new Internal.InternalPoint(
                        rect.X + rect.Width * 0.5f,
                        rect.Y + rect.Height * 0.5f)
                    : _positionData.GetNodesBarycenter();
            }

            // A fixed seed makes the random tie-breaking pushes repeat, so the same input always
            // gives the same layout.
            Random random = new Random(0);

            // layout nodes until convergence is reached
            float addiReplWeight = 0.0f;
            int allowedNumberOfIterations = AllowedNumberOfIterations;
            InitBeforeIterations();
            int numberOfIterations =
                DoIterations(
                    allowedNumberOfIterations, rect, centerPoint, fitToBBox, addiReplWeight, respectNodeSizes, random, redraw);

            addiReplWeight = AdditionalNodeRepulsionWeight;
            // The fine-tuning pass is limited to ALLOWED_NUMBER_OF_ITERATIONS_FOR_FINETUNING
            // iterations. It resets neither _hasConverged nor the reported iteration count, so the
            // report reflects the first pass only.
            if (addiReplWeight > 0.0f) {
                DoIterations(
                    ALLOWED_NUMBER_OF_ITERATIONS_FOR_FINETUNING, rect, centerPoint, fitToBBox, addiReplWeight, respectNodeSizes, random, redraw);
            }

            // Positions are written back to the model only if the last iteration did not already
            // place them through animation.
            if (!_nodesAlreadyPlaced
                && !_positionData.PlaceNodesAtPosition(redraw, centerPoint)) {
                throw new GraphLayoutException(NO_CONVERGENCE_MESSAGE);
            }

            // store report data
            _layoutReport.Code = (_hasConverged ? GraphLayoutReportCode.Converged : GraphLayoutReportCode.NotConverged);
            _layoutReport.SetNumberOfIterations(numberOfIterations);
            _layoutReport.SetMaxMovePerIteration(_maxMovement);
        }

        private void InitBeforeIterations()
        {
            _maxMovement = 0.0f;
            _nodesAlreadyPlaced = false;
            _hasConverged = false;
        }

        private int DoIterations(
            int allowedNumberOfIterations,
            Internal.InternalRect rect,
            Internal.InternalPoint centerPoint,
            bool fitToLayoutRegion,
            float additionalNodeRepulsionWeight,
            bool respectNodeSizes,
            Random random,
            bool redraw) {
            // store properties in variables for better perfomance
            float minNodeDist = NodeDistanceThreshold;
            // Animation is always off here, so the redraw branch below is never entered.
            bool animation = false;
            float convergenceThreshold = ConvergenceThreshold;
            float convergenceThreshold2 = 2.0f*convergenceThreshold;
            float maxAllowedMove = MaxAllowedMovePerIteration;
            float linkLengthWeight = LinkLengthWeight;

            int nEqual = 0;
            int nEqualBig = 0;
            int i = 0;
            // Stops at the iteration limit, when the allowed time has run out, or on a stop
            // request. An allowed count of 0 performs no iterations.
            while (MayContinue(i, allowedNumberOfIterations)) {
                // reset movement counter
                _positionData.ResetMaxMovementCounter();

                // perform 1 iteration
                PerformOneIteration(rect,
                    minNodeDist, fitToLayoutRegion, maxAllowedMove, linkLengthWeight,
                    additionalNodeRepulsionWeight, convergenceThreshold, respectNodeSizes, random);

                _nodesAlreadyPlaced = false;

                // get the maximal movement of a node
                _maxMovement = _positionData.GetMaxMovement();
                if (animation
                    && _maxMovement > convergenceThreshold
                    && (i % ANIMATION_REDRAW_RATE) == 0) {
                    if (!_positionData.PlaceNodesAtPositionInAnimation(redraw, centerPoint)) {
                        throw new GraphLayoutException(NO_CONVERGENCE_MESSAGE);
                    }
                    _nodesAlreadyPlaced = true;
                }

                // The report is updated every iteration, so listeners see the progress and the
                // result is current even if the loop is cut short.
                _layoutReport.SetNumberOfIterations(i + 1);
                _layoutReport.SetMaxMovePerIteration(_maxMovement);
                OnLayoutStepPerformedIfNeeded();

                ++i;

                // check whether convergence has been reached
                if (_maxMovement <= convergenceThreshold) {
                    if (nEqual > ITER_SMALL_EPSILON) {
                        _hasConverged = true;
                        break;
                    }
                    ++nEqual;
                }
                else nEqual = 0;
                if (_maxMovement <= convergenceThreshold2) {
                    if (nEqualBig > ITER_BIG_EPSILON) {
                        _hasConverged = true;
                        break;
                    }
                    ++nEqualBig;
                }
                else nEqualBig = 0;
            }
            return i;
        }

        /// <summary>
        /// Performs one iteration.</summary>
        private void PerformOneIteration(Internal.InternalRect rect,
            float minNodeDist, bool fitToLayoutRegion, float maxAllowedMove, float linkLengthWeight,
            float additionalNodeRepulsionWeight, float convergenceThreshold, bool respectNodeSizes, Random random)
        {
            ComputeLinkForces(linkLengthWeight, convergenceThreshold, random);
            ComputeNodeForces(minNodeDist, additionalNodeRepulsionWeight,
                              convergenceThreshold, respectNodeSizes, random);
            ApplyNodeDeplacement(rect, fitToLayoutRegion, maxAllowedMove);
        }

        private void InitializeDataStructures()
        {
            if (_positionData == null) {
                throw new GraphLayoutException ("internal error 1");
            }
            if (!_positionData.IdentifyFixedAndMoveableNodes(false, true)) {
                throw new GraphLayoutException ("internal error 2");
            }

            int nVertex = _topologicalData.GetNumberOfNodes();
            int nEdges = _topologicalData.GetNumberOfLinks();
            // Arrays are reused when the node and link counts match. Node forces must be zeroed
            // because ApplyNodeDeplacement carries half of them over to the next iteration.
            if (_vectNodesDx == null || nVertex != _vectNodesDx.Length) {
                _vectNodesDx = new float[nVertex];
                _vectNodesDy = new float[nVertex];
            }
            else {
                for (int i = 0; i < nVertex; i++) {
                    _vectNodesDx[i] = 0.0f;
                    _vectNodesDy[i] = 0.0f;
                }
            }
            if (_vectFromId == null || nEdges != _vectFromId.Length) {
                _vectFromId = new int[nEdges];
                _vectToId = new int[nEdges];
            }
            if (_vectWishedLength == null || nEdges != _vectWishedLength.Length) {
                _vectWishedLength = new float[nEdges];
            }
            if (RespectNodeSizes) {
                if (this._vectHalfNodeDiag == null || nVertex != _vectHalfNodeDiag.Length) {
                    this._vectHalfNodeDiag = new float[nVertex];
                }
            }
        }

        private void ComputeLinkForces(float linkLengthWeight, float convergenceThreshold, Random random)
        {
            if (linkLengthWeight == 0.0f){
                return;
            }
            // The weight is divided by 3 before it is used. A weight of 0 turns link forces off
            // completely.
            linkLengthWeight /= 3.0f;
            int nEdges = _topologicalData.GetNumberOfLinks();
            float distX = 0.0f;
            float distY = 0.0f;
            double dist = 0.0;
            for (int k = 0; k < nEdges; k++) {
                int from = _vectFromId[k];
                int to = _vectToId[k];
                // Self-loops are skipped. Their wished length stays unset and they add no force.
                if (to != from) {
                    distX = _positionData.GetDistX(to, from);
                    distY = _positionData.GetDistY(to, from);

                    float absDistX = distX;
                    float absDistY = distY;

                    if (absDistX < 0.0f) {
                        absDistX = -absDistX;
                    }
                    if (absDistY < 0.0f) {
                        absDistY = -absDistY;
                    }
                    float ConvergenceThreshold2 = convergenceThreshold*2.0f;

                    // if nodes are too close or on the same position
                    // create temporary position
                    if (absDistX < 0.00000000000000000001f && absDistY < 0.00000000000000000001f) {
                        distX = GetRandomValue(ConvergenceThreshold2, random);
                        distY = GetRandomValue(ConvergenceThreshold2, random);
                    }

                    // Compute the link length and the force applied by the link
                    //
                    dist = Math.Sqrt(distX*distX+distY*distY);
                    // Guards the division below in case the random offsets still square to zero in
                    // float arithmetic.
                    dist = dist == 0.0 ? 0.0001 : dist;

                    // This is the spring term. It is positive when the link is shorter than
                    // wished, which pushes "to" away from "from", and negative when it is longer,
                    // which pulls them together. For example, with weight 1/3, a wished length of
                    // 60 and a distance of 30, tempVal is 1/3, so "to" moves by 1/3 of the offset.
                    float tempVal = (float) (linkLengthWeight * (_vectWishedLength[k] - dist) / dist);
                    float tlX_multiplied = LimitedValue((tempVal*distX), _limitedValue);
                    float tlY_multiplied = LimitedValue((tempVal*distY), _limitedValue);
                    _vectNodesDx[to] += tlX_multiplied;
                    _vectNodesDy[to] += tlY_multiplied;
                    _vectNodesDx[from] -= tlX_multiplied;
                    _vectNodesDy[from] -= tlY_multiplied;
                }
            }
        }

        private float ComputeWishedLength(bool respectNodeSizes)
        {
            // Relies on _vectHalfNodeDiag having been allocated by InitializeDataStructures while
            // RespectNodeSizes was true.
            if (respectNodeSizes) {
                int nVertices = _topologicalData.GetNumberOfNodes();
                ComputeNodeHalfDiagonals (_vectHalfNodeDiag, nVertices);
            }
	        int nEdges = _topologicalData.GetNumberOfLinks();
	        float maximalWishedLength = 0.0f;
	        float preferredLinksLength = PreferredLinksLength;
	        for (int k = 0; k < nEdges; k++) {
	            object link = _topologicalData.GetLink(k);

	            int from = _vectFromId[k];
	            int to = _vectToId[k];
	            if (from != to) {
                    float len = GetPreferredLength(link);
                    // A negative per-link length means the link has none of its own, and the
                    // global PreferredLinksLength is used.
                    _vectWishedLength[k] = len >= 0.0f ? len : preferredLinksLength;
      	            // With size respect, the wished length is measured between node borders rather
      	            // than centres, so both half-diagonals are added. For example, 60 + 25 + 15
      	            // gives 100.
      	            if (respectNodeSizes) {
                        _vectWishedLength[k] += _vectHalfNodeDiag[from] + _vectHalfNodeDiag[to];
                    }

                    // store the maximal value of the wished length
                	float vectWl_k = _vectWishedLength[k];
                    if (vectWl_k > maximalWishedLength) {
                        maximalWishedLength = vectWl_k;
                    }
                }
            }
            OnLayoutStepPerformedIfNeeded();
            return maximalWishedLength;
        }

        private void ComputeFromToIds()
        {
            object link;
            int nEdges = _topologicalData.GetNumberOfLinks();
            for (int k = 0; k < nEdges; k++) {
                link = _topologicalData.GetLink(k);
                _vectFromId[k] = _layoutData.GetIntIdentifier(_graphModel.GetFrom(link));
                _vectToId[k] = _layoutData.GetIntIdentifier(_graphModel.GetTo(link));
            }
            OnLayoutStepPerformedIfNeeded();
        }

        // it is assumed that vectHalfNodeDiag is already allocated
        private void ComputeNodeHalfDiagonals(float[] vectHalfNodeDiag, int nNodes)
        {
            for (int i = 0; i < nNodes; ++i) {
                object node = _topologicalData.GetNode(i);
                vectHalfNodeDiag[i] = 0.5f * Internal.LayoutUtil.GetDiagonal (node, _graphModel);
            }
        }

        private void ComputeNodeForces(float minNodeDist,
                                       float additionalNodeRepulsionWeight, float convergenceThreshold,
                                       bool respectNodeSizes, Random random) 
        {
            float distX = 0.0f;
            float distY = 0.0f;
            float tdx = 0.0f;
            float tdy = 0.0f;
            float tlX_multiplied = 0.0f;
            float tlY_multiplied = 0.0f;
            float tlX;
            double dist;
            double distSq;

            // Same /3 scaling as the link weight, which keeps the two forces comparable.
            float alphaRed = additionalNodeRepulsionWeight / 3.0f;
            float minne = minNodeDist;

	        float ConvergenceThreshold2 = 2.0f*convergenceThreshold;

	        int nVertex = _topologicalData.GetNumberOfNodes();
	       
            // loop over all nodes for accumulating forces on each node
            for (int i = 0; i < nVertex; i++) {
                tdx = 0.0f;
                tdy = 0.0f;
                // Each pair is visited twice, as (i, j) and as (j, i). The additional repulsion is
                // therefore applied twice per pair, while the 1/d term is accumulated only into
                // node i.
                for (int j = 0; j < nVertex; j++) {
                    if (i != j) {
                        // compute the (sq.) distance between nodes i and j
                        distX = _positionData.GetDistX(i, j);
                        distY = _positionData.GetDistY(i, j);
                        distSq = distX * distX + distY * distY;

                        // additional repulsion for too close nodes
                        if (alphaRed > 0.0f) {
                            dist = Math.Sqrt (distSq);
                            dist = dist == 0.0 ? 0.0001 : dist;
                            if (respectNodeSizes) {
                                minne = minNodeDist + _vectHalfNodeDiag[i] + _vectHalfNodeDiag[j];
                            }
                            if (dist < minne) {
                                tlX = (float) (alphaRed * ((minne - dist) / dist));
                                tlX_multiplied = this.LimitedValue (tlX*distX, _limitedValue);
                                tlY_multiplied = this.LimitedValue (tlX*distY, _limitedValue);

                                _vectNodesDx[i] += tlX_multiplied;
                                _vectNodesDy[i] += tlY_multiplied;
                                _vectNodesDx[j] -= tlX_multiplied;
                                _vectNodesDy[j] -= tlY_multiplied;
                            }
                        }
                        // distance too small -> create random position
                        if (distSq <= 0.00000000000000000001f) {
                            // Coincident nodes exert no usable 1/d force, so a small random push
                            // replaces it; GetRandomValue never returns 0, which keeps the pair
                            // from staying stacked on the same point.
                            tdx += this.GetRandomValue(ConvergenceThreshold2, random);
                            tdy += this.GetRandomValue(ConvergenceThreshold2, random);
                            tdx += distX/3.0f;
                            tdy += distY/3.0f;
                        } else {
                            // Repulsion falls off as 1/d: dividing the offset (dx, dy) by d
                            // squared gives a vector of length 1/d. For example, dx = 3 and dy = 4
                            // give d = 5 and the vector (0.12, 0.16), whose length is 0.2.
                            tdx += this.LimitedValue (distX/distSq, _limitedValue);
                            tdy += this.LimitedValue (distY/distSq, _limitedValue);
                        }
                    }
                } // for each other vertex

                // slow down the force by half by making N-body force small relative to the
                // link force
                double val = tdx*tdx + tdy*tdy;

                if (val <= 0.00000000000000000001f) {
                    _vectNodesDx[i] += this.GetRandomValue(ConvergenceThreshold2, random);
                    _vectNodesDy[i] += this.GetRandomValue(ConvergenceThreshold2, random);
                } else {
                    // The summed repulsion is normalised, so each node gets a push of length 2
                    // whatever the number of other nodes. For example, tdx = 0.3 and tdy = 0.4
                    // give val = 0.25, and the push is (1.2, 1.6).
                    val = Math.Sqrt (val) / 2.0;
                    if (val > 0.00000000000000000001f) {
                        _vectNodesDx[i] += this.LimitedValue (tdx/val, _limitedValue);
                        _vectNodesDy[i] += this.LimitedValue (tdy/val, _limitedValue);
                    }
                }
            } // for every vertex
            OnLayoutStepPerformedIfNeeded();
        }

        // limit the value to be between -limitValue and limitValue
        private float LimitedValue(double val, float limitValue)
        {
            // The argument is double, so large forces are clamped before they are narrowed to
            // float.
            if (val > limitValue) {
                return limitValue;
            }
            else {
                if (-val > limitValue) {
                    return -limitValue;
                }
            }
            return (float) val;
        }

        // limited deplacement of the nodes
        private void ApplyNodeDeplacement(Internal.InternalRect rect,
                                          bool fitToLayoutRegion, float maxAllowedMove)
         {
            float tlx, tly, x, y;
            int nVertex = _topologicalData.GetNumberOfNodes();
            bool preserveFixedNodes = PreserveFixedNodes;
            for (int i = 0; i < nVertex; i++) {
                // Fixed nodes are moved only when PreserveFixedNodes is off. Their forces are
                // still halved below.
                if (!preserveFixedNodes || !_positionData.HasBeenIdentifiedAsFixed(i)) {
                    // Each axis is clamped separately, so a diagonal step can be up to √2 ×
                    // MaxAllowedMovePerIteration long.
                    tlx = this.LimitedValue (_vectNodesDx[i], maxAllowedMove);
                    tly = this.LimitedValue (_vectNodesDy[i], maxAllowedMove);
                    x = _positionData.GetXofNode(i) + tlx;
                    y = _positionData.GetYofNode(i) + tly;

                    if (fitToLayoutRegion) {
                        // compute movement such that node stays in layout region
                        if (x < rect.X) {
                            x = rect.X;
                        }
                        else if (x > rect.X + rect.Width) {
                            x = rect.X + rect.Width;
                        }

                        if (y < rect.Y) {
                            y = rect.Y;
                        }
                        else if (y > rect.Y + rect.Height) {
                            y = rect.Y + rect.Height;
                        }
                        // When fitting, the move recorded for convergence is the clamped one, so a
                        // node pushed against the region's border counts as still.
                        _positionData.RecordMove(x - _positionData.GetXofNode(i), y - _positionData.GetYofNode(i));
                    } else {
                        _positionData.RecordMove(tlx, tly);
                    }
                    _positionData.SetNodePosition(i, x, y);
                }
                // Forces are halved, not cleared, after each move. Half of each force carries over
                // into the next iteration as momentum, so a node still moves when the new forces
                // cancel out. Fixed nodes that are preserved also decay here even though they
                // never move.
                _vectNodesDx[i] /= 2.0f;
                _vectNodesDy[i] /= 2.0f;
            }
            OnLayoutStepPerformedIfNeeded();
        }

        // get a random value between -range/2 and +range/2
        // (but never the value 0)
        private float GetRandomValue(float range, Random random) {
            // may not be white noise!
            float res = (float) random.NextDouble () * range - range * 0.5f;
            if (Math.Abs(res) >= 0.00000000000000000001f) {
                return res;
            } else {
                return GetRandomValue(range, random);
            }
        }
        
        /// <summary>
        /// Indicates whether the iterations may be continued, i.e., perform another step.
        /// <param name="currentNumberOfIterations">the number of iterations issued so far</param>
        /// <param name="allowedNumberOfIterations">the allowed number of iterations</param>
        /// </summary>
        private bool MayContinue(int currentNumberOfIterations, int allowedNumberOfIterations) {
            return currentNumberOfIterations < allowedNumberOfIterations
                && !IsLayoutTimeElapsed() && !IsStoppedImmediately();
        }

        /// <summary>
        /// Returns the value of the ConvergenceThreshold property.</summary>
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_ConvergenceThreshold_Description")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(_defaultConvergenceThreshold)]
        public float ConvergenceThreshold {
            get { return _convergenceThreshold;}
            set {
                // restrict precision to allow convergence
                value = Math.Max(value, 0.00000000000000000001f);
                if (value != _convergenceThreshold) {
                    _convergenceThreshold = value;
                    OnParameterChanged("ConvergenceThreshold");
                }
            }
        }

        /// <summary>
        /// Returns the value of the MaxAllowedMovePerIteration property.</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_MaxAllowedMovePerIteration_Description")]
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [System.ComponentModel.DefaultValue(_defaultMaxAllowedMovePerIteration)]
        public float MaxAllowedMovePerIteration {
            get { return _maxAllowedMovePerIteration; }
            set {
                // restrict precision to allow convergence
                if (value < 0.00000000000000000001f) {
                    value = (float)0.00000000000000000001;
                }
                if (value != _maxAllowedMovePerIteration) {
                    _maxAllowedMovePerIteration = value;
                    OnParameterChanged("MaxAllowedMovePerIteration");
                }
            }
        }

        /// <summary>
        /// Returns the value of the ForceFitToLayoutRegion property.</summary>
        [GraphLayoutCategory("ForceDirectedLayout_Layout_Category")]
        [System.ComponentModel.DefaultValue(_defaultIsForceFitToLayoutRegion)]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_ForceFitToLayoutRegion_Description")]
        [System.ComponentModel.Browsable(true)]
        public virtual bool ForceFitToLayoutRegion {
            get{ return _isForceFitToLayoutRegion; }
            set {
                if (value != _isForceFitToLayoutRegion) {
                    _isForceFitToLayoutRegion = value;
                    OnParameterChanged("ForceFitToLayoutRegion");
                }
            }
        }

        /// <summary>
        /// Returns the value of the PreferredLinksLength property.</summary>
        [GraphLayoutCategory("ForceDirectedLayout_Layout_Category")]
        [System.ComponentModel.DefaultValue(_defaultPreferredLinksLength)]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_PreferredLinksLength_Description")]
        [System.ComponentModel.Browsable(true)]
        public virtual float PreferredLinksLength {
            get { return _preferredLinksLength; }
            set {
                // Negative values are clamped to 0. Negative numbers only mean "unset" for
                // per-link lengths.
                if (value < 0.0f) {
                    value = 0.0f;
                }
                if (value != _preferredLinksLength) {
                    _preferredLinksLength = value;
                    OnParameterChanged("PreferredLinksLength");
                }
            }
        }

        /// <summary>
        /// Sets the value of the PreferredLength properties.
        /// <param name="link">The link</param>
        /// <param name="length">the value</param>
        /// </summary>
        public virtual void SetPreferredLength(object link, float length) {
            // Any negative length is stored as -1, the "not specified" marker that
            // ComputeWishedLength replaces with the global length.
            if (length < 0) {
                length = _defaultPreferredIndividualLinksLength;
            }
            LayoutParametersUtil.SetLinkParameter (this,
                link, LINK_LENGTH_PROPERTY,
                length,
                (float) -1.0);
        }

        /// <summary>
        /// Gets the value of the PreferredLength properties.
        /// <param name="link">The link</param>
        /// </summary>
        [GraphLayoutDescription("ForceDirectedLayout_PreferredLength_Link_Description")]
        [System.ComponentModel.DefaultValue(_defaultPreferredIndividualLinksLength)]
        [GraphLayoutCategory("GraphLayoutCategory")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public virtual float GetPreferredLength(object link) {
            return LayoutParametersUtil.GetLinkParameter (
                        this,
                        link,
                        LINK_LENGTH_PROPERTY,
                        _defaultPreferredIndividualLinksLength);
        }

        /// <summary>
        /// Returns the value of the NodeDistanceThreshold property.</summary>
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [GraphLayoutDescription("ForceDirectedLayout_NodeDistanceThreshold_Description")]
        [System.ComponentModel.DefaultValue(_defaultNodeDistanceThreshold)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public virtual float NodeDistanceThreshold {
            get { return _nodeDistanceThreshold; }
            set
            {
                // Any value is accepted. A non-positive threshold still adds the node
                // half-diagonals when size respect is on.
                if (value != _nodeDistanceThreshold) {
                    _nodeDistanceThreshold = value;
                    OnParameterChanged("NodeDistanceThreshold");
                }
            }
        }

        /// <summary>
        /// Returns the value of the RespectNodeSizes property.</summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(_defaultRespectNodeSizes)]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_RespectNodeSizes_Description")]
        [GraphLayoutCategory("ForceDirectedLayout_Layout_Category")]
        public virtual bool RespectNodeSizes {
            get { return _respectNodeSizes; }
            set
            {
                if (value != _respectNodeSizes){
                    _respectNodeSizes = value;
                    OnParameterChanged("RespectNodeSizes");
                }
            }
        }

        /// <summary>
        /// Returns the value of the LinkLengthWeight property.</summary>
        [System.ComponentModel.DefaultValue(_defaultLinkLengthWeight)]
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_LinkLengthWeight_Description")]
        [System.ComponentModel.Browsable(true)]
        public virtual float LinkLengthWeight {
            get { return _linkLengthWeight; }
            set
            {
                if (value != _linkLengthWeight){
                    _linkLengthWeight = value;
                    OnParameterChanged("LinkLengthWeight");
                }
            }
        }

        /// <summary>
        /// Returns the value of the AdditionalNodeRepulsionWeight property.</summary>
        [GraphLayoutDescription("ForceDirectedLayout_AdditionalNodeRepulsionWeight_Description")]
        [System.ComponentModel.Browsable(true)]
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [System.ComponentModel.DefaultValue(_defaultAdditionalNodeRepulsionWeight)]
        [System.ComponentModel.Localizable(false)]
        public virtual float AdditionalNodeRepulsionWeight {
            get { return _additionalNodeRepulsionWeight; }
            set {
                if (value != _additionalNodeRepulsionWeight) {
                    _additionalNodeRepulsionWeight = value;
                    OnParameterChanged("AdditionalNodeRepulsionWeight");
                }
            }
        }
        
        /// <summary>
        /// Returns the value of the AllowedNumberOfIterations property.</summary>
        [System.ComponentModel.DefaultValue(_defaultNumberOfIterations)]
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutDescription("ForceDirectedLayout_AllowedNumberOfIterations_Description")]
        [GraphLayoutCategory("ForceDirectedLayout_Expert_Category")]
        [System.ComponentModel.Browsable(true)]
        public virtual int AllowedNumberOfIterations {
            get { return _numberOfIterations; }
            set {
                // Zero is allowed and skips iteration entirely, though the nodes are still placed
                // at the end.
                if (value < 0) {
                    throw new ArgumentException("number of iterations cannot be negative!");
                }
                if (_numberOfIterations != value) {
                    _numberOfIterations = value;
                    OnParameterChanged("AllowedNumberOfIterations");
                }
            }
        }
        
        /// <summary>
        /// Returns the value of the LinkStyle property.</summary>
        [System.ComponentModel.Localizable(false)]
        [GraphLayoutCategory("ForceDirectedLayout_Layout_Category")]
        [System.ComponentModel.DefaultValue(ForceDirectedLayoutLinkStyle.Straight)]
        [GraphLayoutDescription("ForceDirectedLayout_LinkStyle_Description")]
        [System.ComponentModel.Browsable(true)]
        public virtual ForceDirectedLayoutLinkStyle LinkStyle {
            get { return (ForceDirectedLayoutLinkStyle)_linkStyle; }
            set {
                // Only these two styles are accepted. Any other enum value throws before the state
                // changes.
                if (value != ForceDirectedLayoutLinkStyle.Straight
                      && value != ForceDirectedLayoutLinkStyle.Ortho) {
                    throw new ArgumentException ("unsupported style option: "
                                                  + (int) value);
                }
                if ((int) value != _linkStyle) {
                    _linkStyle = (int) value;
                    OnParameterChanged ("LinkStyle");
                }
            }
        }

        /// <summary>
        /// Parameter PreserveFixedNodes.
        /// Default: <c>false</c>.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
        public override bool PreserveFixedNodes {
            get { 
              return base.PreserveFixedNodes;
            }
            set {
              base.PreserveFixedNodes = value;
            }
        }

        /// <summary>
        /// Parameter AllowedTime.
        /// Default: <c>32000L</c>.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(32000L)]
        [System.ComponentModel.Localizable(false)]
        public override long AllowedTime {
            get { 
              return base.AllowedTime;
            }
            set {
              base.AllowedTime = value;
            }
        }

        /// <summary>
        /// Parameter LayoutOfConnectedComponentsEnabled.
        /// Default: <c>true</c>.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public override bool LayoutOfConnectedComponentsEnabled {
            get {
                return base.LayoutOfConnectedComponentsEnabled;
            }
            set {
                base.LayoutOfConnectedComponentsEnabled = value;
            }
        }

        /// <summary>
        /// Parameter LinkConnectionBoxProvider.
        /// Default: <c>null</c>.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutGenericProviderConverter))]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DefaultValue((string)null)]
        public override ILinkConnectionBoxProvider LinkConnectionBoxProvider {
            get {
                return base.LinkConnectionBoxProvider;
            }
            set {
                base.LinkConnectionBoxProvider = value;
            }
        }
        /// <summary>
        /// Parameter LayoutRegion.
        /// Default: <c>new Rectangle2D(0.0f, 0.0f, -1.0f, -1.0f)</c>.
        /// </summary>
        [System.ComponentModel.TypeConverter(
           typeof(ILOG.Diagrammer.Design.Rectangle2DConverterWithUnspecified))]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DefaultValue(typeof(Rectangle2D), "0,0,-1,-1")]
        public override Rectangle2D LayoutRegion {
            get { 
              return base.LayoutRegion;
            }
            set {
              base.LayoutRegion = value;
            }
        }
        /// <summary>
        /// Parameter LayoutRegionMode.
        /// Default: <c>GraphLayoutRegionMode.ViewBounds</c>.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Localizable(false)]
        [System.ComponentModel.DefaultValue(GraphLayoutRegionMode.ViewBounds)]
        public override GraphLayoutRegionMode LayoutRegionMode {
            get { 
              return base.LayoutRegionMode;
            }
            set {
              base.LayoutRegionMode = value;
            }
        }

        private static string LINK_LENGTH_PROPERTY = "PreferredLength";
    }
}
