/*
 * Arranges the nodes of a graph in a grid, or in rows or columns, by handing the placement to a
 * cached internal Graph object chosen by LayoutMode: GraphOnMatrixImpl for the two TileToGrid
 * modes and GraphOnRowsOrColumnsImp for TileToRows and TileToColumns. Layout() reuses that cached
 * graph only when incremental mode is on, the same graph model is attached, the critical
 * parameters of the current mode family are still marked up to date and the layout region is
 * unchanged; otherwise it disposes the graph and builds a new one. Before every run the current
 * settings are pushed into the internal graph through TransferLayoutOptions. During the run the
 * internal graph calls back LayoutStepPerformed and MayContinue, which latch a stop flag once the
 * allowed time has elapsed or an immediate stop was requested. Per-node alignment and index values
 * are stored through LayoutParametersUtil and read back by the internal graphs while they place
 * nodes.
 */
using System;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid;
using IComparer = System.Collections.IComparer;
namespace ILOG.Diagrammer.GraphLayout {

    /// <summary> Class <code>GridLayout</code> lays out a connected or disconnected graph
    /// by ordering its nodes in rows or columns.  The row and column lengths are
    /// constant.
    /// </summary>
    /// <seealso cref="GraphLayout">
    /// </seealso>

    [System.ComponentModel.ProvideProperty("HorizontalAlignment", typeof(GraphicObject))]
    [System.ComponentModel.ProvideProperty("VerticalAlignment", typeof(GraphicObject))]
    [System.ComponentModel.ProvideProperty("Fixed", typeof(GraphicObject))]
    [System.ComponentModel.ProvideProperty("Index", typeof(GraphicObject))]
    public class GridLayout : GraphLayout {
        /// <summary> Comparator which does not change the order of nodes.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer AutomaticOrdering = Graph.AUTOMATIC_ORDERING;
		
        /// <summary> Comparator used to cancel the effect of the sorting.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer NoOrdering = Graph.NO_ORDERING;
		
        /// <summary> Comparator which sorts the graph nodes in descending order of their height.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer DescendingHeight = Graph.DESCENDING_HEIGHT;
		
        /// <summary> Comparator which sorts the graph nodes in ascending order of their height.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer AscendingHeight = Graph.ASCENDING_HEIGHT;
		
        /// <summary> Comparator which sorts the graph nodes in ascending order of their width.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer AscendingWidth = Graph.ASCENDING_WIDTH;
		
        /// <summary> Comparator which sorts the graph nodes in descending order of their width.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer DescendingWidth = Graph.DESCENDING_WIDTH;
		
        /// <summary> Comparator which sorts the graph nodes in ascending order of their area.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer AscendingArea = Graph.ASCENDING_AREA;
		
        /// <summary> Comparator which sorts the graph nodes in descending order of their area.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer DescendingArea = Graph.DESCENDING_AREA;
		
        /// <summary> Comparator which sorts the graph nodes in ascending index ordering.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer AscendingIndex = Graph.ASCENDING_INDEX;
		
        /// <summary> Comparator which sorts the graph nodes in descending index ordering.
        /// </summary>
        /// <seealso cref="NodeComparator">
        /// </seealso>
        /// <seealso cref="IComparer">
        /// </seealso>
        public static readonly IComparer DescendingIndex = Graph.DESCENDING_INDEX;
		
        /// <summary> Convenience constant to specify the absence of any Index constraint.
        /// </summary>
        public const int NoIndex = - 1;
		
        /// <summary>
        /// The comparator set by Init and by ResetNodeComparator; ShouldSerializeNodeComparator
        /// compares against the same AutomaticOrdering instance by reference.
        /// </summary>
        internal static readonly IComparer _defaultComparator = AutomaticOrdering;
        /// <summary>
        /// The enum defaults are stored as int because the matching instance fields hold ints and
        /// are cast back to the enums in the property getters.
        /// </summary>
        internal const int _defaultHorizontalAlignment = (int) GridLayoutHorizontalAlignment.Center;
        internal const int _defaultVerticalAlignment = (int) GridLayoutVerticalAlignment.Center;
        /// <summary>
        /// With this default a new layout starts in a matrix mode, so its first Layout builds a
        /// GraphOnMatrixImpl.
        /// </summary>
        internal const int _defaultLayoutMode = (int) GridLayoutMode.TileToGridFixedWidth;
        internal const bool _defaultIncrementalMode = false;
        internal const float _defaultHorizontalGridOffset = 40.0f;
        internal const float _defaultVerticalGridOffset = 40.0f;
        internal const float _defaultTopMargin = 5.0f;
        internal const float _defaultBottomMargin = 5.0f;
        internal const float _defaultLeftMargin = 5.0f;
        internal const float _defaultRightMargin = 5.0f;
        /// <summary>
        /// Int32.MaxValue leaves the row and column length unbounded in practice; the setter
        /// refuses anything below 1.
        /// </summary>
        internal const int _defaultMaxNumberOfNodesPerRowOrColumn = System.Int32.MaxValue;
        /// <summary>
        /// The default node box provider is null; the value is passed to the internal graph through
        /// SetNodeBoxInterface on every run.
        /// </summary>
        internal static readonly INodeBoxProvider _defaultNodeBoxInterface = null;
        /// <summary>
        /// These keys match the names in the ProvideProperty attributes on the class, and
        /// LayoutParametersUtil stores and reads the per-node values under them.
        /// </summary>
        private static readonly System.String HORIZONTAL_ALIGNMENT_PROPERTY = "HorizontalAlignment";
        private static readonly System.String VERTICAL_ALIGNMENT_PROPERTY = "VerticalAlignment";
        private static readonly System.String INDEX_PROPERTY = "Index";


        // Basic settings //
        private int _globalHorizontalAlignment;
        private int _globalVerticalAlignment;
        /// <summary>
        /// Holds a GridLayoutMode cast to int; only the four values accepted by the LayoutMode
        /// setter are ever written here.
        /// </summary>
        private int _layoutMode;
        private bool _incrementalMode;
        private float _horizontalGridOffset;
        private float _verticalGridOffset;
        private float _topMargin;
        private float _bottomMargin;
        private float _leftMargin;
        private float _rightMargin;
        private IComparer _comparator;
        private int _maxNumberOfNodesPerRowOrColumn;

        // Expert settings //
        private INodeBoxProvider _nodeBoxInterface;

        // Miscellaneous //
        private bool _preliminaryStopped; // state when stop immediately (InvalidLayout)

        // Internal data //
        private bool _criticalParamMatrixUpToDate;  // true if no grid-critical parameter change has occurred
        /// <summary>
        /// The matrix flag covers the TileToGrid modes and this flag covers the rows and columns
        /// modes; Layout sets only the flag of the mode it just ran, and
        /// IsCriticalParametersUpToDate checks only the flag of the current mode.
        /// </summary>
        private bool _criticalParamRowColumnUpToDate; // true if no grid-critical parameter change has occurred
        /// <summary>
        /// The region of the last completed run, compared with the next run's region to decide
        /// whether the cached graph can be kept; Layout zeroes it while a run is in progress.
        /// </summary>
        private InternalRect _previousLayoutRegion;
        /// <summary>
        /// The internal graph attached to the current graph model; it is null before the first
        /// Layout and after CleanInternalData, and a null value forces Layout to build a new one.
        /// </summary>
        private Graph _graph;

        /// <summary> Builds a new GridLayout object.
        /// </summary>
        public GridLayout() : base() {}
		
        /// <summary> Copy constructor. </summary>
        /// <param name="source"> the GridLayout to copy
        /// </param>
        public GridLayout(GridLayout source) : base(source) {}
		
        /// <summary>
        /// Sets every setting to its default by writing the fields directly, so no setter
        /// validation runs and no change notification is raised.
        /// </summary>
        protected internal override void  Init() {
            base.Init();
            _comparator = _defaultComparator;
            _globalHorizontalAlignment = _defaultHorizontalAlignment;
            _globalVerticalAlignment = _defaultVerticalAlignment;
            _layoutMode = _defaultLayoutMode;
            _incrementalMode = _defaultIncrementalMode;
            _horizontalGridOffset = _defaultHorizontalGridOffset;
            _verticalGridOffset = _defaultVerticalGridOffset;
            _topMargin = _defaultTopMargin;
            _bottomMargin = _defaultBottomMargin;
            _leftMargin = _defaultLeftMargin;
            _rightMargin = _defaultRightMargin;
            _maxNumberOfNodesPerRowOrColumn = _defaultMaxNumberOfNodesPerRowOrColumn;
            _nodeBoxInterface = _defaultNodeBoxInterface;
            // An empty previous region; the first Layout builds a new graph anyway because _graph
            // is still null.
            _previousLayoutRegion = new InternalRect(0.0f, 0.0f, 0.0f, 0.0f);
        }
		
        /// <summary> Creates a copy of the current GridLayout.
        /// </summary>
        /// <returns>	the new copy</returns>
        public override GraphLayout Copy() {
            // The copy is built by the copy constructor, which hands the source to the base
            // constructor.
            return new GridLayout(this);
        }
		
        /// <summary>
        /// Copies the grid settings through the public properties, so every value goes through
        /// setter validation, and a change to a critical parameter also drops the cached graph of
        /// this instance; a source that is not a GridLayout contributes only the base parameters.
        /// </summary>
        public override void  CopyParameters(GraphLayout source) {
            base.CopyParameters(source);
            if (source is GridLayout) {
                GridLayout srcGridLayout = (GridLayout) source;
                NodeComparator = srcGridLayout.NodeComparator;
                HorizontalAlignment = srcGridLayout.HorizontalAlignment;
                VerticalAlignment = srcGridLayout.VerticalAlignment;
                LayoutMode = srcGridLayout.LayoutMode;
                IncrementalMode = srcGridLayout.IncrementalMode;
                HorizontalGridOffset = srcGridLayout.HorizontalGridOffset;
                VerticalGridOffset = srcGridLayout.VerticalGridOffset;
                TopMargin = srcGridLayout.TopMargin;
                BottomMargin = srcGridLayout.BottomMargin;
                LeftMargin = srcGridLayout.LeftMargin;
                RightMargin = srcGridLayout.RightMargin;
                MaxNumberOfNodesPerRowOrColumn = srcGridLayout.MaxNumberOfNodesPerRowOrColumn;
                NodeBoxProvider = srcGridLayout.NodeBoxProvider;
            }
        }
		
        /// <summary> Layout the graph using this instance.
        /// </summary>
        protected internal override void  Layout() {
            // The reset argument is always false here; any rebuilding is done by replacing _graph,
            // not through this flag.
            bool reset = false;
            IGraphModel gm = GetGraphModel();
            GraphLayoutReport report = GetLayoutReport();
            // The calculated region is converted once and used three times: to test for reuse, to
            // size the internal graph, and to record the region of this run.
            InternalRect layoutRegion = TranslateUtil.Rectangle2D2InternalRect(GetCalcLayoutRegion());
            // Clears the stop latch left by an earlier run; CallLayoutStepPerformedInternal sets
            // it again if this run is interrupted.
            _preliminaryStopped = false;
            // A new graph is built when none is cached, when the graph model has changed, when
            // IncrementalMode is off, or when a critical parameter or the region changed; for
            // example, toggling IncrementalMode from true to false makes the next run rebuild even
            // if nothing else changed.
            if (_graph == null || _graph.GetGraphModel() != gm || !IncrementalMode || !IsCriticalParametersUpToDate(layoutRegion)) {
                // The old graph is detached and disposed before its replacement is attached, so
                // only one internal graph is ever attached to the model.
                CleanInternalData();
                _graph = CreateGraph();
                _graph.Attach(gm);
            }
            // The region is zeroed for the length of the run, so a run that throws leaves no
            // matching region behind and the next incremental run cannot reuse a graph in an
            // unknown state.
            _previousLayoutRegion.Reshape(0.0f, 0.0f, 0.0f, 0.0f);
            OnLayoutStepPerformedIfNeeded();
            // Options are pushed on every run, including when the graph is reused, because
            // alignment, incremental mode and the node box provider can change without
            // invalidating the cached graph.
            TransferLayoutOptions(_graph, layoutRegion);
            _graph.Layout(reset);
            OnLayoutStepPerformed(false, false);
            // The region is recorded only after the internal layout returns; it is recorded even
            // when the run was stopped.
            _previousLayoutRegion.Reshape(layoutRegion.X, layoutRegion.Y, layoutRegion.Width, layoutRegion.Height);
            // A stopped run returns before the critical-parameter flags are set, so they keep the
            // value they had before this run and the report says the result is invalid.
            if (_preliminaryStopped) {
                report.Code = GraphLayoutReportCode.StoppedAndInvalid;
                return ;
            }
            report.Code = GraphLayoutReportCode.LayoutDone;
            // Only the flag family of the mode that just ran is marked up to date; the flag of the
            // other family keeps its value, so switching mode without any other change still hits
            // the rebuild path through that other flag.
            switch (LayoutMode) {
                
                case GridLayoutMode.TileToGridFixedWidth: 
                
                case GridLayoutMode.TileToGridFixedHeight: 
                    // A null parameter name together with true makes
                    // SetCriticalParametersMatrixUpToDate set ParametersUpToDate to true instead
                    // of raising a change notification.
                    SetCriticalParametersMatrixUpToDate(null, true);
                    break;
                
                case GridLayoutMode.TileToRows: 
                
                case GridLayoutMode.TileToColumns: 
                    SetCriticalParametersRowColumnUpToDate(true);
                    break;
                
                default: 
                    // Guards against a LayoutMode value outside the four supported modes; the base
                    // setter already rejects such values.
                    throw new System.Exception("unsuported layout mode: " + (int) LayoutMode);
                
            }
        }

        /// <summary>
        /// Picks the internal graph class for the current mode; the rows and columns class takes
        /// this instance twice, once as its outer instance and once as the layout it reads settings
        /// from.
        /// </summary>
        private Graph CreateGraph() {
            switch (LayoutMode) {
                case GridLayoutMode.TileToGridFixedWidth:
                case GridLayoutMode.TileToGridFixedHeight: return new GraphOnMatrixImpl(this);
                case GridLayoutMode.TileToRows:
                case GridLayoutMode.TileToColumns: return new GraphOnRowsOrColumnsImp(this, this);
                default: throw new System.Exception("unsuported layout mode: " + (int) LayoutMode);
            }
        }
        /// <summary>
        /// The internal graph is released before the base detach, so it no longer holds the graph
        /// model once the layout is detached.
        /// </summary>
        public override void Detach() {
            CleanInternalData();
            base.Detach();
        }
		
        /// <summary>
        /// Does nothing when no graph is cached; afterwards the next Layout always goes down the
        /// rebuild path.
        /// </summary>
        private void  CleanInternalData() {
            if (_graph != null) {
                _graph.Detach();
                _graph.Dispose();
                _graph = null;
            }
        }

        /// <summary>
        /// These Supports overrides tell the base class which generic features this layout honors;
        /// allowed time and immediate stop are checked in CallLayoutStepPerformedInternal after
        /// each internal step.
        /// </summary>
        public override bool SupportsLayoutRegion() {
            return true;
        }
        public override bool SupportsPreserveFixedNodes() {
            return true;
        }
        public override bool SupportsAllowedTime() {
            return true;
        }
        public override bool SupportsStopImmediately() {
            return true;
        }

        /// <summary>
        /// Overridden only to attach designer attributes; reading and writing go straight to the
        /// base class.
        /// </summary>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(false)]
        public override bool PreserveFixedNodes {
            get { return base.PreserveFixedNodes; }
            set { base.PreserveFixedNodes = value; }
        }
        /// <summary>
        /// The DefaultValue of 32000 is what the designer treats as the unchanged allowed time; the
        /// value itself is kept by the base class.
        /// </summary>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(32000L)]
        public override long AllowedTime {
            get { return base.AllowedTime; }
            set { base.AllowedTime = value; }
        }
        /// <summary>
        /// The default "0,0,-1,-1" is shown through a converter that supports an unspecified
        /// region; the stored region is kept by the base class.
        /// </summary>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.TypeConverterAttribute(typeof(Rectangle2DConverterWithUnspecified)),
         System.ComponentModel.DefaultValue(typeof(Rectangle2D), "0,0,-1,-1")]
        public override Rectangle2D LayoutRegion {
            get { return base.LayoutRegion; }
            set { base.LayoutRegion = value; }
        }
        /// <summary>
        /// Exposes the base region mode with ViewBounds as its designer default.
        /// </summary>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(GraphLayoutRegionMode.ViewBounds)]
        public override GraphLayoutRegionMode LayoutRegionMode {
            get { return base.LayoutRegionMode; }
            set { base.LayoutRegionMode = value; }
        }
        /// <summary> Layout mode. </summary>
        /// <seealso cref="GridLayoutMode">
        /// </seealso>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_LayoutMode_Description</description>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Localizable(false),
         System.ComponentModel.DefaultValue(GridLayoutMode.TileToGridFixedWidth),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_LayoutMode_Description")]
        public virtual GridLayoutMode LayoutMode {
            get { return (GridLayoutMode) _layoutMode; }
            set {
                // Only the four grid and row or column modes are accepted; any other cast integer
                // throws before any state changes.
                if (value != GridLayoutMode.TileToColumns && value != GridLayoutMode.TileToRows && value != GridLayoutMode.TileToGridFixedWidth && value != GridLayoutMode.TileToGridFixedHeight) {
                    throw new System.ArgumentException("unsupported layout mode: " + (int) value);
                }
                // Setting the current mode again does nothing; a real change drops the cached
                // graph and marks both flag families out of date.
                if ((int) value != _layoutMode) {
                    _layoutMode = (int) value;
                    SetCriticalParametersUpToDate("LayoutMode", false);
                }
            }
        }
        /// <summary> Incremental mode. </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_IncrementalMode_Description</description>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Localizable(false),
         System.ComponentModel.DefaultValue(false),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_IncrementalMode_Description")]
        public virtual bool IncrementalMode {
            get { return _incrementalMode; }
            set {
                // Incremental mode is not a critical parameter: it raises only a change
                // notification and keeps the cached graph, but Layout reads it in its rebuild
                // test, so turning it off forces a rebuild.
                if (value != _incrementalMode) {
                    _incrementalMode = value;
                    OnParameterChanged("IncrementalMode");
                }
            }
        }
        /// <summary> Default horizontal alignment policy for the nodes which have no individual record.
        /// </summary>
        /// <seealso cref="GridLayoutHorizontalAlignment">
        /// </seealso>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_HorizontalAlignment_Description</description>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Localizable(false),
         System.ComponentModel.DefaultValue(GridLayoutHorizontalAlignment.Center),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_HorizontalAlignment_Description")]
        public virtual GridLayoutHorizontalAlignment HorizontalAlignment {
            get { return (GridLayoutHorizontalAlignment) _globalHorizontalAlignment; }
            set {
                // The global policy accepts Mixed, which the per-node setter below refuses.
                if (value != GridLayoutHorizontalAlignment.Center && value != GridLayoutHorizontalAlignment.Left && value != GridLayoutHorizontalAlignment.Right && value != GridLayoutHorizontalAlignment.Mixed) {
                    throw new System.ArgumentException("unsupported global horizontal alignment option: " + (int) value);
                }
                if ((int) value != _globalHorizontalAlignment) {
                    _globalHorizontalAlignment = (int) value;
                    // The notification uses the name "GlobalHorizontalAlignment", not the property
                    // name.
                    OnParameterChanged("GlobalHorizontalAlignment");
                }
            }
        }
        /// <summary> Sets the horizontal alignment option for the specified node.
        /// </summary>
        /// <param name="node">
        /// </param>
        /// <param name="alignment">(Center | Left | Right)
        /// </param>
        /// <seealso cref="GridLayoutHorizontalAlignment">
        /// </seealso>
        public virtual void  SetHorizontalAlignment(System.Object node, GridLayoutHorizontalAlignment alignment) {
            // Per node only Center, Right or Left are accepted; Mixed exists only as a global
            // policy.
            if (alignment != GridLayoutHorizontalAlignment.Center && alignment != GridLayoutHorizontalAlignment.Right && alignment != GridLayoutHorizontalAlignment.Left) {
                throw new System.ArgumentException("unsupported horizontal alignment option: " + (int) alignment);
            }
            // Stored under the "HorizontalAlignment" key, with Center given as the default value.
            LayoutParametersUtil.SetNodeParameter(this, node, HORIZONTAL_ALIGNMENT_PROPERTY, (int) alignment, _defaultHorizontalAlignment);
        }
        /// <summary> Returns the horizontal alignment option for the specified node.
        /// </summary>
        /// <param name="node">
        /// </param>
        /// <seealso cref="GridLayoutHorizontalAlignment">
        /// </seealso>
        /// <category>GraphLayoutCategory</category>
        /// <description>GridLayout_HorizontalAlignment_Node_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(GridLayoutHorizontalAlignment.Center),
         GraphLayoutNodeProperty,
         GraphLayoutCategory("GraphLayoutCategory"), 
         GraphLayoutDescription("GridLayout_HorizontalAlignment_Node_Description")]
        public virtual GridLayoutHorizontalAlignment GetHorizontalAlignment(System.Object node) {
            // Reads the per-node value with Center as the fallback; the internal graphs call this
            // through GetHorizontalIndividualAlignment.
            return (GridLayoutHorizontalAlignment) LayoutParametersUtil.GetNodeParameter(this, node, HORIZONTAL_ALIGNMENT_PROPERTY, _defaultHorizontalAlignment);
        }
        /// <summary> Default vertical alignment policy for the nodes which have no individual record.
        /// </summary>
        /// <seealso cref="GridLayoutVerticalAlignment">
        /// </seealso>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_VerticalAlignment_Description</description>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Localizable(false),
         System.ComponentModel.DefaultValue(GridLayoutVerticalAlignment.Center),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_VerticalAlignment_Description")]
        public virtual GridLayoutVerticalAlignment VerticalAlignment {
            get { return (GridLayoutVerticalAlignment) _globalVerticalAlignment; }
            set {
                // The switch both validates the value and applies it; each of the four accepted
                // values falls through to the same update.
                switch (value) {
                    
                    case GridLayoutVerticalAlignment.Center: 
                    
                    case GridLayoutVerticalAlignment.Top: 
                    
                    case GridLayoutVerticalAlignment.Bottom: 
                    
                    case GridLayoutVerticalAlignment.Mixed: 
                        if ((int) value != _globalVerticalAlignment) {
                            _globalVerticalAlignment = (int) value;
                            // As with the horizontal policy, the notification name carries the
                            // "Global" prefix.
                            OnParameterChanged("GlobalVerticalAlignment");
                        }
                        break;
                    
                    default: 
                        throw new System.ArgumentException("unsupported global vertical alignment option: " + (int) value);
                    
                }
            }
        }
        /// <summary> Sets the vertical alignment option for the specified node.
        /// </summary>
        /// <seealso cref="GridLayoutVerticalAlignment">
        /// </seealso>
        public virtual void  SetVerticalAlignment(System.Object node, GridLayoutVerticalAlignment alignment) {
            // Mixed is not a case here, so a per-node Mixed alignment ends in the default branch
            // and throws.
            switch (alignment) {
                
                case GridLayoutVerticalAlignment.Center: 
                
                case GridLayoutVerticalAlignment.Bottom: 
                
                case GridLayoutVerticalAlignment.Top: 
                    LayoutParametersUtil.SetNodeParameter(this, node, VERTICAL_ALIGNMENT_PROPERTY, (int) alignment, _defaultVerticalAlignment);
                    break;
                
                default: 
                    throw new System.ArgumentException("unsupported vertical alignment option: " + (int) alignment);
                
            }
        }
        /// <summary> Returns the vertical alignment option for the specified node.
        /// </summary>
        /// <seealso cref="GridLayoutVerticalAlignment">
        /// </seealso>
        /// <category>GraphLayoutCategory</category>
        /// <description>GridLayout_VerticalAlignment_Node_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(GridLayoutVerticalAlignment.Center),
         GraphLayoutNodeProperty,
         GraphLayoutCategory("GraphLayoutCategory"), 
         GraphLayoutDescription("GridLayout_VerticalAlignment_Node_Description")]
        public virtual GridLayoutVerticalAlignment GetVerticalAlignment(System.Object node) {
            // Reads the per-node value with Center as the fallback, for the internal graphs.
            return (GridLayoutVerticalAlignment) LayoutParametersUtil.GetNodeParameter(this, node, VERTICAL_ALIGNMENT_PROPERTY, _defaultVerticalAlignment);
        }
        /// <summary> Sorting policy for the nodes.
        /// </summary>
        /// <seealso cref="#AutomaticOrdering">
        /// </seealso>
        /// <seealso cref="#DescendingArea">
        /// </seealso>
        /// <seealso cref="#AscendingArea">
        /// </seealso>
        /// <seealso cref="#DescendingHeight">
        /// </seealso>
        /// <seealso cref="#AscendingHeight">
        /// </seealso>
        /// <seealso cref="#DescendingWidth">
        /// </seealso>
        /// <seealso cref="#AscendingWidth">
        /// </seealso>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_NodeComparator_Description</description>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Localizable(false),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_NodeComparator_Description")]
        public System.Collections.IComparer NodeComparator {
            get { return _comparator; }
            set {
                // The comparison is by reference, so assigning another instance that sorts the
                // same way still counts as a change and drops the cached graph.
                if (value != _comparator) {
                    _comparator = value;
                    SetCriticalParametersUpToDate("NodeComparator", false);
                }
            }
        }
        /// <summary>
        /// The component model finds ShouldSerialize and Reset methods by their names; the
        /// comparator is serialized only when it is not the AutomaticOrdering instance.
        /// </summary>
        private bool ShouldSerializeNodeComparator() {
            return NodeComparator != AutomaticOrdering;
        }
        private void ResetNodeComparator() {
            NodeComparator = AutomaticOrdering;
        }
        /// <summary> Sets the index property of a graph object.
        /// Negative index values are only valid if NoIndex.
        /// </summary>
        /// <param name="node"> a graph object
        /// </param>
        /// <param name="index">
        /// </param>
        public virtual void  SetIndex(System.Object node, int index) {
            // The only negative value allowed is NoIndex: SetIndex(node, -1) is accepted,
            // SetIndex(node, -2) throws, and 0 or above is stored as given.
            if (index < 0 && index != NoIndex) {
                throw new System.ArgumentException("invalid index: " + index);
            }
            // Stored under the "Index" key with NoIndex as the default; this setter raises no
            // critical-parameter change itself.
            LayoutParametersUtil.SetNodeParameter(this, node, INDEX_PROPERTY, index, NoIndex);
        }
        /// <summary> Returns the index of a graph object.
        /// </summary>
        /// <seealso cref="#NoIndex">
        /// </seealso>
        /// <category>GraphLayoutCategory</category>
        /// <description>GridLayout_Index_Node_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(NoIndex),
         GraphLayoutNodeProperty,
         GraphLayoutCategory("GraphLayoutCategory"), 
         GraphLayoutDescription("GridLayout_Index_Node_Description")]
        public virtual int GetIndex(System.Object node) {
            // The internal graphs call this through GetNodeIndex; a node with no index returns
            // NoIndex.
            return LayoutParametersUtil.GetNodeParameter(this, node, INDEX_PROPERTY, NoIndex);
        }
        /// <summary> Horizontal offset between two adjacent columns of nodes.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_HorizontalGridOffset_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultHorizontalGridOffset),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_HorizontalGridOffset_Description")]
        public virtual float HorizontalGridOffset {
            get { return _horizontalGridOffset; }
            set {
                // Offsets below 0.01 throw, so 0 or a negative offset is refused, while 0.01
                // itself is accepted.
                if (value < 0.01f) {
                    throw new System.ArgumentException("too small horizontal grid offset: " + value);
                }
                if (value != _horizontalGridOffset) {
                    _horizontalGridOffset = value;
                    // The grid offsets mark only the matrix family out of date and keep the cached
                    // graph; the rows and columns graph never receives these offsets.
                    SetCriticalParametersMatrixUpToDate("HorizontalGridOffset", false);
                }
            }
        }
        /// <summary> Vertical offset between two adjacent rows of nodes.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_VerticalGridOffset_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultVerticalGridOffset),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_VerticalGridOffset_Description")]
        public virtual float VerticalGridOffset {
            get { return _verticalGridOffset; }
            set {
                if (value < 0.01f) {
                    throw new System.ArgumentException("too small vertical grid offset: " + value);
                }
                if (value != _verticalGridOffset) {
                    _verticalGridOffset = value;
                    // Like the horizontal offset, this invalidates only the matrix family and
                    // raises a notification with the property name.
                    SetCriticalParametersMatrixUpToDate("VerticalGridOffset", false);
                }
            }
        }
        /// <summary> Top margin.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_TopMargin_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultTopMargin),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_TopMargin_Description")]
        public virtual float TopMargin {
            get { return _topMargin; }
            set {
                // The margins have no range check here; a change drops the cached graph and marks
                // both families out of date, because both internal graphs use the margins.
                if (value != _topMargin) {
                    _topMargin = value;
                    SetCriticalParametersUpToDate("TopMargin", false);
                }
            }
        }
        /// <summary> Bottom margin.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_BottomMargin_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultBottomMargin),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_BottomMargin_Description")]
        public virtual float BottomMargin {
            get { return _bottomMargin; }
            set {
                // The bottom margin also feeds the vertical gap of the rows and columns graph, as
                // the sum of top and bottom.
                if (value != _bottomMargin) {
                    _bottomMargin = value;
                    SetCriticalParametersUpToDate("BottomMargin", false);
                }
            }
        }
        /// <summary> Left marge.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_LeftMargin_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultLeftMargin),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_LeftMargin_Description")]
        public virtual float LeftMargin {
            get { return _leftMargin; }
            set {
                // The left margin also feeds the horizontal gap of the rows and columns graph, as
                // the sum of left and right.
                if (value != _leftMargin) {
                    _leftMargin = value;
                    SetCriticalParametersUpToDate("LeftMargin", false);
                }
            }
        }
        /// <summary> Right margin.
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_RightMargin_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultRightMargin),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_RightMargin_Description")]
        public virtual float RightMargin {
            get { return _rightMargin; }
            set {
                // The right margin is the other half of that horizontal gap sum.
                if (value != _rightMargin) {
                    _rightMargin = value;
                    SetCriticalParametersUpToDate("RightMargin", false);
                }
            }
        }
        /// <summary> Maximum number of nodes allowed per row or column.
        /// <b>WARNING: only applies in TileToRows and TileToColumns mode.</b>
        /// </summary>
        /// <category>GridLayout_Layout_Category</category>
        /// <description>GridLayout_MaxNumberOfNodesPerRowOrColumn_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue(_defaultMaxNumberOfNodesPerRowOrColumn),
         GraphLayoutCategory("GridLayout_Layout_Category"), 
         GraphLayoutDescription("GridLayout_MaxNumberOfNodesPerRowOrColumn_Description")]
        public virtual int MaxNumberOfNodesPerRowOrColumn {
            get { return _maxNumberOfNodesPerRowOrColumn; }
            set {
                // Zero and negative counts throw; the default Int32.MaxValue places no practical
                // limit.
                if (value < 1) {
                    throw new System.ArgumentException("maximum number of nodes must be at least 1");
                }
                if (value != _maxNumberOfNodesPerRowOrColumn) {
                    _maxNumberOfNodesPerRowOrColumn = value;
                    // Treated as critical for both families, although only the rows and columns
                    // graph receives this value.
                    SetCriticalParametersUpToDate("MaxNumberOfNodesPerRowOrColumn", false);
                }
            }
        }
        /// <summary> Interface for retrieving the extent of a node during a layout.
        /// </summary>
        /// <category>GridLayout_Expert_Category</category>
        /// <description>GridLayout_NodeBoxProvider_Description</description>
        [System.ComponentModel.Localizable(false),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue((string) null),
         GraphLayoutCategory("GridLayout_Expert_Category"), 
         GraphLayoutDescription("GridLayout_NodeBoxProvider_Description")]
        public virtual INodeBoxProvider NodeBoxProvider {
            get { return _nodeBoxInterface; }
            set {
                // The provider is compared by reference and is not critical; it keeps the cached
                // graph and is handed to the internal graph on every run.
                if (_nodeBoxInterface != value) {
                    _nodeBoxInterface = value;
                    OnParameterChanged("NodeBoxInterface");
                }
            }
        }
        /// <summary>
        /// Marking out of date drops the cached graph first and then clears both flags; the matrix
        /// setter raises the named change notification, and the row and column setter then sets
        /// ParametersUpToDate to false.
        /// </summary>
        private void  SetCriticalParametersUpToDate(System.String parameterName, bool uptodate) {
            if (!uptodate) {
                CleanInternalData();
            }
            SetCriticalParametersMatrixUpToDate(parameterName, uptodate);
            SetCriticalParametersRowColumnUpToDate(uptodate);
        }
        /// <summary>
        /// Uses only the flag of the current mode's family together with region equality; any other
        /// mode returns false, which forces a rebuild.
        /// </summary>
        private bool IsCriticalParametersUpToDate(InternalRect layoutRegion) {
            switch (LayoutMode) {
                
                case GridLayoutMode.TileToGridFixedWidth: 
                
                case GridLayoutMode.TileToGridFixedHeight: 
                    return IsCriticalParametersMatrixUpToDate() && IsSameLayoutRegion(layoutRegion);
                
                case GridLayoutMode.TileToRows: 
                
                case GridLayoutMode.TileToColumns: 
                    return IsCriticalParametersRowColumnUpToDate() && IsSameLayoutRegion(layoutRegion);
                
                default: 
                    return false;
                
            }
        }
        /// <summary>
        /// Equality with the recorded region; while a run is in progress that region is zeroed, so
        /// a failed run does not match a later, non-zero region.
        /// </summary>
        private bool IsSameLayoutRegion(InternalRect layoutRegion) {
            return _previousLayoutRegion != null && layoutRegion.Equals(_previousLayoutRegion);
        }
        /// <summary>
        /// When marking out of date with a name, the change goes through OnParameterChanged;
        /// otherwise, as Layout does with a null name and true, ParametersUpToDate is set directly.
        /// </summary>
        private void  SetCriticalParametersMatrixUpToDate(System.String parameterName, bool option) {
            _criticalParamMatrixUpToDate = option;
            if (!option && parameterName != null) {
                OnParameterChanged(parameterName);
            }
            else {
                ParametersUpToDate = option;
            }
        }
        private bool IsCriticalParametersMatrixUpToDate() {
            return _criticalParamMatrixUpToDate;
        }
        /// <summary>
        /// Unlike the matrix version, this always writes ParametersUpToDate and raises no named
        /// notification.
        /// </summary>
        private void  SetCriticalParametersRowColumnUpToDate(bool option) {
            _criticalParamRowColumnUpToDate = option;
            ParametersUpToDate = option;
        }
        private bool IsCriticalParametersRowColumnUpToDate() {
            return _criticalParamRowColumnUpToDate;
        }
        private void TransferLayoutOptions(Graph graph, InternalRect layoutRegion) {
            // The options are copied into the internal graph, which applies them to the given
            // region.
            graph.TransferLayoutOptions(layoutRegion);
        }
        
        /// <summary>
        /// The internal graphs call this after each step; once the latch is set, later calls return
        /// without notifying listeners, and it stays set until the next Layout clears it.
        /// </summary>
        internal void  CallLayoutStepPerformedInternal() {
            if (_preliminaryStopped) {
                return ;
            }
            OnLayoutStepPerformedIfNeeded();
            // The latch is set when the allowed time has run out or an immediate stop was
            // requested; MayContinue then reports false to the internal graph.
            _preliminaryStopped = (IsLayoutTimeElapsed() || IsStoppedImmediately());
        }
        internal bool MayContinue() {
            // Read by both internal graphs through their MayContinue overrides.
            return (!_preliminaryStopped);
        }
		
        /// <summary>
        /// Rows and columns variant: the same GridLayout is held twice, as __outerThis for the node
        /// index and as _gridLayout for all other settings.
        /// </summary>
        class GraphOnRowsOrColumnsImp : GraphOnRowsOrColumns {
            private void  InitBlock(GridLayout enclosingInstance) {
                __outerThis = enclosingInstance;
            }
            internal GridLayout __outerThis;
			
            internal GridLayout _gridLayout;

            public GraphOnRowsOrColumnsImp(GridLayout input__outerThis, GridLayout layout) : base(layout) {
                InitBlock(input__outerThis);
                this._gridLayout = layout;
            }
            /// <returns> the index of a particular node.
            /// </returns>
            protected internal override int GetNodeIndex(System.Object node) {
                // The index comes from the outer instance, which Layout passes as the same object
                // as _gridLayout.
                return __outerThis.GetIndex(node);
            }
            /// <summary> Matrix horizontal alignement is maintained aligned.</summary>
            protected internal override int GetHorizontalIndividualAlignment(System.Object node) {
                // The cast turns the per-node enum value into the int the base graph works with.
                return (int) _gridLayout.GetHorizontalAlignment(node);
            }
            /// <summary> Matrix vertical alignement is maintained aligned.</summary>
            protected internal override int GetVerticalIndividualAlignment(System.Object node) {
                return (int) _gridLayout.GetVerticalAlignment(node);
            }
            /// <summary> Always ask arrangement to preserve order of nodes when supported by algorithm.</summary>
            public virtual bool IsPreserveNodesOrder() {
                // Nodes keep their order unless the comparator is the NoOrdering instance,
                // compared by reference.
                return _gridLayout.NodeComparator != GridLayout.NoOrdering;
            }
            protected internal override bool MayContinue() {
                // Lets the internal algorithm stop early once the outer layout has latched a stop.
                return _gridLayout.MayContinue();
            }
            protected internal override void  LayoutStepPerformed() {
                // Forwards each internal step so the outer layout can notify listeners and check
                // the time limit.
                _gridLayout.CallLayoutStepPerformedInternal();
            }
            public override void  TransferLayoutOptions(InternalRect layoutRegion) {
                base.TransferLayoutOptions(layoutRegion);
                SetIncrementalMode(_gridLayout.IncrementalMode);
                SetGlobalHorizontalAlignment((int) _gridLayout.HorizontalAlignment);
                SetGlobalVerticalAlignment((int) _gridLayout.VerticalAlignment);
                SetNodeBoxInterface(_gridLayout.NodeBoxProvider);
                // This graph has no separate margins, so the gaps are sums; with the default
                // margins the horizontal gap is 5 + 5 = 10 and the vertical gap is also 10.
                SetHGap((float) _gridLayout.LeftMargin + (float) _gridLayout.RightMargin);
                SetVGap((float) _gridLayout.TopMargin + (float) _gridLayout.BottomMargin);
                SetLayoutMode((int) _gridLayout.LayoutMode);
                SetNodeComparator(_gridLayout.NodeComparator);
                // TileToRows fills rows bounded by the region width with normal coordinates;
                // TileToColumns flips the coordinates and is bounded by the region height, so one
                // algorithm serves both directions.
                switch (_gridLayout.LayoutMode) {
                    
                    case GridLayoutMode.TileToRows: 
                        SetInvertedCoords(false);
                        SetMaxDimension(layoutRegion.Width);
                        break;
                    
                    case GridLayoutMode.TileToColumns: 
                        SetInvertedCoords(true);
                        SetMaxDimension(layoutRegion.Height);
                        break;
                    
                    default: 
                        throw new System.Exception("unsupported layout mode: " + (int) _gridLayout.LayoutMode);
                    
                }
                // Only this variant receives the per-row or per-column limit.
                SetMaxNumberOfNodesPerRowOrColumn(_gridLayout.MaxNumberOfNodesPerRowOrColumn);
            }
        }
        // Class GraphOnRowsOrColumnsImp
        
        class GraphOnMatrixImpl : GraphOnMatrix {
            /// <summary>
            /// Matrix variant: it receives the grid offsets and the four margins one by one, but
            /// not the per-row or per-column limit.
            /// </summary>
            internal GridLayout _gridLayout;

            public GraphOnMatrixImpl(GridLayout layout) : base(layout) {
                this._gridLayout = layout;
            }
            /// <returns> the index of a particular node.
            /// </returns>
            protected internal override int GetNodeIndex(System.Object node) {
                // Returns the index stored through SetIndex, or NoIndex when none was set.
                return _gridLayout.GetIndex(node);
            }
            /// <summary> Matrix horizontal alignement is maintained aligned.</summary>
            protected internal override int GetHorizontalIndividualAlignment(System.Object node) {
                return (int) _gridLayout.GetHorizontalAlignment(node);
            }
            /// <summary> Matrix vertical alignement is maintained aligned.</summary>
            protected internal override int GetVerticalIndividualAlignment(System.Object node) {
                return (int) _gridLayout.GetVerticalAlignment(node);
            }
            protected internal override bool MayContinue() {
                // Shares the same stop latch as the rows and columns variant.
                return _gridLayout.MayContinue();
            }
            protected internal override void  LayoutStepPerformed() {
                _gridLayout.CallLayoutStepPerformedInternal();
            }
            public override void  TransferLayoutOptions(InternalRect layoutRegion) {
                // The base options are applied first and the grid settings after them, on every
                // run, so a reused graph always sees the current values.
                base.TransferLayoutOptions(layoutRegion);
                SetIncrementalMode(_gridLayout.IncrementalMode);
                SetGlobalHorizontalAlignment((int) _gridLayout.HorizontalAlignment);
                SetGlobalVerticalAlignment((int) _gridLayout.VerticalAlignment);
                SetNodeBoxInterface(_gridLayout.NodeBoxProvider);
                SetHorizontalGridOffset(_gridLayout.HorizontalGridOffset);
                SetVerticalGridOffset(_gridLayout.VerticalGridOffset);
                SetTopMargin(_gridLayout.TopMargin);
                SetBottomMargin(_gridLayout.BottomMargin);
                SetRightMargin(_gridLayout.RightMargin);
                SetLeftMargin(_gridLayout.LeftMargin);
                SetLayoutMode((int) _gridLayout.LayoutMode);
                SetNodeComparator(_gridLayout.NodeComparator);
                // TileToGridFixedWidth bounds the grid by the region width; TileToGridFixedHeight
                // flips the coordinates and bounds it by the region height.
                switch (_gridLayout.LayoutMode) {
                    
                    case GridLayoutMode.TileToGridFixedWidth: 
                        SetInvertedCoords(false);
                        SetMaxDimension(layoutRegion.Width);
                        break;
                    
                    case GridLayoutMode.TileToGridFixedHeight: 
                        SetInvertedCoords(true);
                        SetMaxDimension(layoutRegion.Height);
                        break;
                    
                    default: 
                        throw new System.Exception("unsupported layout mode: " + (int) _gridLayout.LayoutMode);
                }
            }
        }
        // Class GraphOnMatrixImpl
    }
}
