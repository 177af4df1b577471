using System;
using System.ComponentModel;
using System.Drawing.Design;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.TLayout;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.GraphLayout
{
	/// <summary>
	/// TreeLayout performs a hierarchical tree-like layout.
	/// A tree represents a special case of hierarchical layout with only one tree link 
	/// pointing to each node of the tree (only one link can point to the root node). 
	/// This layout is computed on a tree structure with all non-tree links being hidden.
	/// </summary>
	[
	System.ComponentModel.ProvideProperty("Fixed", typeof(ILOG.Diagrammer.GraphicObject)),
	System.ComponentModel.ProvideProperty("RootPreference", typeof(ILOG.Diagrammer.GraphicObject)),
	System.ComponentModel.ProvideProperty("LinkStyle", typeof(ILOG.Diagrammer.ILink)),
	System.ComponentModel.ProvideProperty("Alignment", typeof(ILOG.Diagrammer.GraphicObject))
	]
	public class TreeLayout : GraphLayout
	{
		// default values for tree layout

		internal const TreeLayoutLinkStyle		_defaultLinkStyle = TreeLayoutLinkStyle.Straight;
		internal const TreeLayoutConnectorStyle	_defaultConnectorStyle = TreeLayoutConnectorStyle.Automatic;
		internal const TreeLayoutAlignment		_defaultAlignment = TreeLayoutAlignment.Center;
		internal const TreeLayoutMode			_defaultLayoutMode = TreeLayoutMode.Free;
		internal const LayoutFlowDirection		_defaultFlowDirection = LayoutFlowDirection.Right;
		internal const TreeLayoutLevelAlignment	_defaultLevelAlignment = TreeLayoutLevelAlignment.Center;
		internal const float					_defaultSiblingOffset = 40;
		internal const float					_defaultParentChildOffset = 40;
		internal const float					_defaultBranchOffset = 40;
		internal const float					_defaultTipOverBranchOffset = 40;
		internal const float					_defaultAspectRatio = 1;
		internal const float					_defaultOverlapPercentage = 30;
		internal const float					_defaultOrthForkPercentage = 45;
		internal const int						_defaultMaxChildrenAngle = 0;
		internal const bool						_defaultFirstCircleEvenlySpacing = false;
		internal const bool						_defaultRespectNodeSizes = true;
		internal const bool						_defaultIncrementalMode = true;
		internal const bool						_defaultAllLevelsAlternating = false;
		internal const bool						_defaultNonTreeLinksStraight = false;

		private GraphLayoutConstraintCollection<TreeConstraint> constraints;

		/// <summary>
		/// Returns a <see cref="GraphLayoutConstraintCollection" />
		/// allowing constraints to be defined pertaining to this layout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ILOG.Diagrammer.Design.LocalizedDescription("TreeLayout_ConstraintsDescription")]
		[ILOG.Diagrammer.Design.LocalizedCategory("GraphLayout_ConstraintsCategory")]
		[NotifyParentProperty(true)]
		[Editor("ILOG.Diagrammer.Design.GraphLayoutConstraintEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		public GraphLayoutConstraintCollection<TreeConstraint> Constraints
		{
			get
			{
				// The collection is created lazily, so ShouldSerializeConstraints can tell "never
				// used" from "empty". It serialises only when the collection exists and holds at
				// least one item.
				if (constraints == null)
				{
					constraints = new GraphLayoutConstraintCollection<TreeConstraint>(this);
				}
				return constraints;
			}
		}

		private bool ShouldSerializeConstraints()
		{
			return constraints != null && constraints.Count > 0;
		}


		/// <summary>
		/// This event is fired after a constraint belonging to the layout has been
		/// added, deleted, or changed.
		/// <seealso cref="Constraints"/>
		/// </summary>
		[ILOG.Diagrammer.Design.LocalizedDescription("TreeLayout_ConstraintsChangedDescription")]
		[ILOG.Diagrammer.Design.LocalizedCategory("PropertyChanged")]
		public event EventHandler ConstraintsChanged;

		/// <summary>Raises the <see cref="ConstraintsChanged"/> event.</summary>
		protected virtual void OnConstraintsChanged()
		{
			if (ConstraintsChanged != null)
			{
				ConstraintsChanged(this, EventArgs.Empty);
			}
		}

		internal String						NODE_PROPERTY;
		internal String						LINK_PROPERTY;

		private TreeLayoutLinkStyle			_globalLinkStyle;
		private TreeLayoutConnectorStyle	_connectorStyle;
		private TreeLayoutAlignment			_globalAlignment;
		private TreeLayoutMode				_layoutMode;
		private LayoutFlowDirection			_flowDirection;
		private TreeLayoutLevelAlignment	_levelAlignment;
		private float						_siblingOffset;
		private float						_parentChildOffset;
		private float						_branchOffset;
		private float						_tipOverBranchOffset;
		private float						_aspectRatio;
		private float						_overlapPercentage;
		private float						_orthForkPercentage;
		private int							_maxChildrenAngle;
		private bool						_firstCircleEvenlySpacing;
		private bool						_respectNodeSizes;
		private bool						_incrementalMode;
		private bool						_allLevelsAlternating;
		private bool						_nonTreeLinksStraight;
		private InternalPoint				_position;
		private bool						_isRootPosition;
		private bool						_isInvisibleRootUsed;

		private bool						_allowStopImmediately;
		private bool						_stoppedBeforeCompletion;
		private PercCompleteController		_percCompleteControler;

		internal System.Collections.ArrayList _specRoots;
		internal System.Collections.ArrayList _calcRoots;
		internal System.Collections.ArrayList _calcForwardTreeLinks;
		internal System.Collections.ArrayList _calcBackwardTreeLinks;
		internal System.Collections.ArrayList _calcNonTreeLinks;

		private double[]					_angleTransTable;
		private double						_angleTransTableAspectRatio = 1.0;


		/// <summary>
		/// Creates a new TreeLayout object.
		/// </summary>
		public TreeLayout()
		 : base()
		{
		}

		/// <summary>
		/// Creates a new TreeLayout object that is a copy of the specified one.
		/// </summary>
		/// <param name="source">The layout to be copied.</param>
		public TreeLayout(TreeLayout source)
			: base(source)
		{
		}

		/// <summary>Implements super.</summary>
		protected internal override void Init()
		{
			// base.Init must run first. The property names below use GetInstanceId, which base
			// state may provide, and both constructors route through this method.
			base.Init();

			InitPropertiesNames();

			_globalLinkStyle = _defaultLinkStyle;
			_connectorStyle = _defaultConnectorStyle;
			_globalAlignment = _defaultAlignment;
			_layoutMode = _defaultLayoutMode;
			_flowDirection = _defaultFlowDirection;
			_levelAlignment = _defaultLevelAlignment;
			_siblingOffset = _defaultSiblingOffset;
			_parentChildOffset = _defaultParentChildOffset;
			_branchOffset = _defaultBranchOffset;
			_tipOverBranchOffset = _defaultTipOverBranchOffset;
			_aspectRatio = _defaultAspectRatio;
			_overlapPercentage = _defaultOverlapPercentage;
			_orthForkPercentage = _defaultOrthForkPercentage;
			_maxChildrenAngle = _defaultMaxChildrenAngle;
			_firstCircleEvenlySpacing = _defaultFirstCircleEvenlySpacing;
			_respectNodeSizes = _defaultRespectNodeSizes;
			_incrementalMode = _defaultIncrementalMode;
			_allLevelsAlternating = _defaultAllLevelsAlternating;
			_nonTreeLinksStraight = _defaultNonTreeLinksStraight;

			// RootPosition defaults to true and Position to null. A position is honoured only
			// after SetPosition or the Position setter assigns one.
			_isRootPosition = true;
			_position = null;
			_isInvisibleRootUsed = false;
			_allowStopImmediately = true;

			// Calculated and specified roots are kept in two places: these lists, and flags on
			// each node's TNodeParameters. Every add or remove must update both, or IsSpecRoot and
			// GetSpecRoots will disagree.
			_specRoots = new System.Collections.ArrayList(3);
			_calcRoots = new System.Collections.ArrayList(3);

			// Link categorization is off by default. A null forward list is the only state behind
			// CategorizingLinks, and the Add methods ignore links while it is null.
			_calcForwardTreeLinks = null;
			_calcBackwardTreeLinks = null;
			_calcNonTreeLinks = null;
		}

		private void InitPropertiesNames()
		{
			// The instance id is appended so that two TreeLayout instances attached to the same
			// model store node and link parameters under different property names and do not
			// overwrite each other.
			NODE_PROPERTY = "__ilvTreeLayoutNode" + GetInstanceId();
			LINK_PROPERTY = "__ilvTreeLayoutLink" + GetInstanceId();
		}

		/// <summary>Copy function. Implements super.</summary>
		public override GraphLayout Copy()
		{
			return new TreeLayout(this);
		}

		/// <summary>Implements super.</summary>
		public override void CopyParameters(GraphLayout source)
		{
			base.CopyParameters(source);

			// Only TreeLayout sources copy the tree options. Other layout types copy just the base
			// parameters. Per-node and per-link settings such as roots, alignment and neighbours
			// are not copied here.
			if (source is TreeLayout)
			{
				TreeLayout other = (TreeLayout) source;

				// Assignments go through the property setters, so each changed value is validated
				// and raises OnParameterChanged, unlike the raw field assignments in Init.
				LinkStyle = other.LinkStyle;
				ConnectorStyle = other.ConnectorStyle;
				Alignment = other.Alignment;
				LayoutMode = other.LayoutMode;
				FlowDirection = other.FlowDirection;
				LevelAlignment = other.LevelAlignment;
				SiblingOffset = other.SiblingOffset;
				ParentChildOffset = other.ParentChildOffset;
				BranchOffset = other.BranchOffset;
				TipOverBranchOffset = other.TipOverBranchOffset;
				AspectRatio = other.AspectRatio;
				OverlapPercentage = other.OverlapPercentage;
				OrthForkPercentage = other.OrthForkPercentage;
				MaxChildrenAngle = other.MaxChildrenAngle;
				FirstCircleEvenlySpacing = other.FirstCircleEvenlySpacing;
				RespectNodeSizes = other.RespectNodeSizes;
				IncrementalMode = other.IncrementalMode;
				AllLevelsAlternating = other.AllLevelsAlternating;
				NonTreeLinksStraight = other.NonTreeLinksStraight;
				InvisibleRootUsed = other.InvisibleRootUsed;
				// Copying CategorizingLinks only creates or drops empty lists. The source's
				// calculated categories are not transferred.
				CategorizingLinks = other.CategorizingLinks;
			}
		}

		/// <summary>Implements super.</summary>
		protected internal override void Layout()
		{
		// deleteConstraints is never set to true in this method, so Detach below always keeps
		// constraints attached to the graph model.
		bool					deleteConstraints = false;
		GraphLayoutReport		report;
		TGraph					graph;
		IGraphModel				graphModel;

			// Both flags are reset at the start of every run. A stop or timeout from a previous
			// run must not mark this run as stopped, and a stop request must be accepted from the
			// first step.
			_stoppedBeforeCompletion = false;
			_allowStopImmediately = true;

			graphModel = GetGraphModel();
			report = GetLayoutReport();

			// Calculated roots and link categories from the previous run are cleared before the
			// new graph is built. They describe one run's result only, and stale entries would be
			// returned by the getters.
			CleanCalcRoots();
			CleanCalcForwardTreeLinks();
			CleanCalcBackwardTreeLinks();
			CleanCalcNonTreeLinks();

			graph = new TGraph(this);

			// This step notification comes before the percent controller is fetched, so
			// OnLayoutStepPerformed still sees the previous run's controller here, or null on the
			// first run. In that case it skips the percentage notification.
			OnLayoutStepPerformedIfNeeded();

			TransferLayoutOptions(graph);

			// Percent complete
			_percCompleteControler = graph.GetPercController();
			// The step estimate has to be set before Attach and the spanning tree run, because
			// those steps already report progress through this controller.
			_percCompleteControler.SetStepEstimation(graph.CalcInitPercParameter());

			graph.Attach(graphModel);

			// build a spanning tree
			if (MayContinue())
			{
			TSpanTree tr = new TSpanTree(graph);
				tr.Run();
				tr.DisposeIt();
			}

			// check there is more than one node
			if (graph.GetNumberOfNodes() > 1)
			{
			int layoutMode = (int) LayoutMode;

				// execute a layout depending on mode
				if (layoutMode == (int) TreeLayoutMode.TipOver || layoutMode == (int) TreeLayoutMode.TipLeavesOver
					|| layoutMode == (int) TreeLayoutMode.TipRootsOver || 
					layoutMode == (int) TreeLayoutMode.TipRootsAndLeavesOver)
				{
				TAutoTipOver	tip = new TAutoTipOver(graph);
					tip.Run(layoutMode);
					tip.DisposeIt();
				}
				else
				{
					if (MayContinue())
					{
						// These phases depend on each other's results and must run in this order:
						// preliminary coordinates toward leaves, general coordinates, final
						// coordinates toward leaves, then the radial transform.
						graph.CalcPrelimCoordInDirTowardsLeaves();
					}

					if (MayContinue())
					{
						graph.CalcCoords();
					}

					if (MayContinue())
					{
						graph.CalcFinalCoordInDirTowardsLeaves();
					}

					if (MayContinue())
					{
						graph.CalcFinalCoordRadial();
					}
				}
			}

			// This runs even after a stop or timeout, so that nodes already moved get a final
			// correction before the graph is detached.
			graph.FinalPositionCorrection();

			// Stop requests are refused while the graph detaches and the final notifications fire.
			// Stopping in that window could leave parameters half-transferred; StopImmediately
			// returns false while this flag is false.
			_allowStopImmediately = false;
			graph.Detach(deleteConstraints);
			graph.Dispose();

			IncreasePercentageComplete(100);
			OnLayoutStepPerformed(false, false);

			// A stopped run is reported as StoppedAndInvalid even though positions were partly
			// written. Callers must not treat the result as a finished layout.
			if (_stoppedBeforeCompletion)
			{
				report.Code = GraphLayoutReportCode.StoppedAndInvalid;
			}
			else
			{
				report.Code = GraphLayoutReportCode.LayoutDone;
			}

			// Stopping is re-enabled only after the report code is set, so a stop request cannot
			// land between finishing and reporting.
			_allowStopImmediately = true;
		}

		/// <summary>
		/// The ellipsoid angle table is rebuilt only in radial mode and only when the graph aspect
		/// ratio differs from the cached one. The cache starts at 1.0, so with the default ratio of
		/// 1 no table is ever built or handed to the graph.
		/// </summary>
		private void UpdateAngleTransTable(TGraph graph)
		{
		double r = graph.GetAspectRatio();

			// Exact floating-point comparison is used on purpose, because this is a cache key
			// check, not a tolerance test.
			if (graph.IsRadialLayout() && r != _angleTransTableAspectRatio)
			{
				_angleTransTable = TRadial.GetEllipsoidTransTable(r);
				_angleTransTableAspectRatio = r;
			}

			if (graph.IsRadialLayout() && _angleTransTable != null)
			{
				graph.SetAngleTranslationTable(_angleTransTable);
			}
		}


		/// <summary>Implements super</summary>
		public override void Detach()
		{
			// Specified roots are cleared only on Detach. They survive between layout runs, unlike
			// calculated roots and link categories, which Layout clears at the start of each run.
			CleanSpecRoots();
			CleanCalcRoots();
			CleanCalcForwardTreeLinks();
			CleanCalcBackwardTreeLinks();
			CleanCalcNonTreeLinks();

			base.Detach();
		}

		/// <summary>Implements super.</summary>
		public override void CleanNode(IGraphModel graphModel, object node)
		{
			base.CleanNode(graphModel, node);

			// Root flags are cleared before the parameters are disposed, so that the root lists
			// never keep a node whose parameter object is gone.
			RemoveSpecRoot(node);
			RemoveCalcRoot(node);

			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			if (nodeParam != null)
			{
				nodeParam.Dispose(this, node);
			}
		}

		/// <summary>Implements super.</summary>
		public override void CleanLink(IGraphModel graphModel, object link)
		{
			base.CleanLink(graphModel, link);

			// The link leaves its category lists before its parameters are disposed. The lists are
			// driven by the flags held in those parameters.
			RemoveCalcLinkFromCategory(link);

			TLinkParameters linkParam = TLinkParameters.Get(this, link);
			if (linkParam != null)
			{
				linkParam.Dispose(this, link);
			}
		}

		/// <summary>Supports PreserveFixedNodes.</summary>
		public override bool SupportsPreserveFixedNodes()
		{
			return true;
		}

		/// <summary>Supports PreserveFixedLinks.</summary>
		public override bool SupportsPreserveFixedLinks()
		{
			return true;
		}

		/// <summary>Supports AllowedTime.</summary>
		public override bool SupportsAllowedTime()
		{
			return true;
		}

		/// <summary>Supports StopImmediately.</summary>
		public override bool SupportsStopImmediately()
		{
			return true;
		}

		/// <summary>
		/// Overriden inherited method.
		/// Immediately stop the execution of a layout algorithm (notify DONE and INVALID)
		/// Returns false if it is not possible to stop now, otherwise returns true.
		/// </summary>
		public override bool StopImmediately()
		{
			// A layout that is already stopped reports success again, so repeated stop requests
			// never return false.
			if (IsStoppedImmediately())
			{
				return true;
			}

			if (!_allowStopImmediately)
			{
				return false;
			}

			return base.StopImmediately();
		}

		/// <summary>Supports PercentageComplete.</summary>
		public override bool SupportsPercentageComplete()
		{
			return true;
		}

		/// <summary>Supports LayoutOfConnectedComponents.</summary>
		public override bool SupportsLayoutOfConnectedComponents()
		{
			return true;
		}

		/// <summary>Overriden inherited method.</summary>
		public override bool SupportsLinkConnectionBox()
		{
			return true;
		}

		/// <summary>
		/// Returns/sets the link style. The styling options are TreeLayoutLinkStyle.Orthogonal,
		/// TreeLayoutLinkStyle.Straight and TreeLayoutLinkStyle.Mixed.
		/// With the mixed option, fork links appear in orthogonal style, while other layout
		/// links appear as straight links. The default is TreeLayoutLinkStyle.Straight.
		/// This option can be overriden by the SetLinkStyle method.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(TreeLayoutLinkStyle.Straight)]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_LinkStyle_Description")]
		public TreeLayoutLinkStyle LinkStyle
		{
			get
			{
				return _globalLinkStyle;
			}
			set
			{
				// Default is accepted here as a global style, although it is not the declared
				// default value. The per-link SetLinkStyle below rejects Mixed, which is allowed
				// here.
				if (value != TreeLayoutLinkStyle.Orthogonal
					&& value != TreeLayoutLinkStyle.Straight && value != TreeLayoutLinkStyle.Mixed
					&& value != TreeLayoutLinkStyle.Default)
				{
					throw new System.ArgumentException("unsupported link style option: " + (int) value);
				}

				if (value != _globalLinkStyle)
				{
					_globalLinkStyle = value;
					// The change notification uses the name GlobalLinkStyle, not the property name
					// LinkStyle. Listeners keyed on the name must use this string.
					OnParameterChanged("GlobalLinkStyle");
				}
			}
		}

		/// <summary>
		/// Returns/sets the connector style. The styling options are TreeLayoutConnectorStyle.Automatic which
		/// leads to auto-detection between clipping or overlapping, TreeLayoutConnectorStyle.Clipped which forces
		/// clipping of link ends at node borders, TreeLayoutConnectorStyle.Centered which centers the link ends on
		/// node geometric centers, and TreeLayoutConnectorStyle.EvenlySpaced which distributes the link ends evenly
		/// along the border of their graph nodes.
		/// The default is TreeLayoutConnectorStyle.Automatic.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(TreeLayoutConnectorStyle.Automatic)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutDescription("TreeLayout_ConnectorStyle_Description")]
		public TreeLayoutConnectorStyle ConnectorStyle
		{
			get
			{
				return _connectorStyle;
			}
			set
			{
				if (value != TreeLayoutConnectorStyle.Automatic
					&& value != TreeLayoutConnectorStyle.Centered
					&& value != TreeLayoutConnectorStyle.Clipped
					&& value != TreeLayoutConnectorStyle.EvenlySpaced)
				{
					throw new ArgumentException("unsupported style option: " + (int) value);
				}

				if (value != _connectorStyle)
				{
					_connectorStyle = value;
					OnParameterChanged("ConnectorStyle");
				}
			}
		}

		/// <summary>
		/// Returns/sets the flow direction. The styling options are LayoutFlowDirection.Left,
		/// LayoutFlowDirection.Right, LayoutFlowDirection.Top and LayoutFlowDirection.Bottom.
		/// The default is LayoutFlowDirection.Right.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_FlowDirection_Description")]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.DefaultValue(LayoutFlowDirection.Right)]
		[System.ComponentModel.Browsable(true)]
		public LayoutFlowDirection FlowDirection
		{
			get
			{
				return _flowDirection;
			}
			set
			{
				if (value != LayoutFlowDirection.Top && value != LayoutFlowDirection.Left
					&& value != LayoutFlowDirection.Right && value != LayoutFlowDirection.Bottom)
				{
					throw new System.ArgumentException("unsupported flow direction option: " + ((int) value));
				}

				if (value != _flowDirection)
				{
					_flowDirection = value;
					OnParameterChanged("FlowDirection");
				}
			}
		}

		/// <summary>
		/// Returns/sets the layout mode. The styling options are TreeLayoutMode.TipOver and 
		/// TreeLayoutMode.TipLeavesOver and TreeLayoutMode.TipRootsOver
		/// and TreeLayoutMode.TipRootsAndLeavesOver
		/// which use automatic tip over, TreeLayoutMode.Level for level arrangement,
		/// TreeLayoutMode.Radial for radial arrangement,
		/// TreeLayoutMode.AlternatingRadial for alternating radial arrangement,
		/// TreeLayoutMode.Free for free layout.
		/// The default is TreeLayoutMode.Free.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(TreeLayoutMode.Free)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_LayoutMode_Description")]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		public TreeLayoutMode LayoutMode
		{
			get
			{
				return _layoutMode;
			}
			set
			{
				if (value != TreeLayoutMode.TipOver && value != TreeLayoutMode.TipLeavesOver
					&& value != TreeLayoutMode.TipRootsOver && value != TreeLayoutMode.TipRootsAndLeavesOver
					&& value != TreeLayoutMode.Free && value != TreeLayoutMode.Level
					&& value != TreeLayoutMode.Radial && value != TreeLayoutMode.AlternatingRadial)
				{
					throw new System.ArgumentException("unsupported layout mode: " + ((int) value));
				}

				if (value != _layoutMode)
				{
					_layoutMode = value;
					OnParameterChanged("LayoutMode");
				}
			}
		}

		/// <summary>
		/// Returns/sets the incremental mode. Incremental layout computes layout predecessors of specified
		/// nodes independently, and then places the rest of the nodes. The option is true by default.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_IncrementalMode_Description")]
		public bool IncrementalMode
		{
			get
			{
				return _incrementalMode;
			}
			set
			{
				if (value != _incrementalMode)
				{
					_incrementalMode = value;
					OnParameterChanged("IncrementalMode");
				}
			}
		}

		/// <summary>
		/// Returns/sets the all level alternating option. This option allows one to position the children
		/// of the same node on the same circle in a radial layout and on both sides for level layout.
		/// The default is false, meaning that all children of a node are on the same side.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.DefaultValue(false)]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutDescription("TreeLayout_AllLevelsAlternating_Description")]
		public bool AllLevelsAlternating
		{
			get
			{
				return _allLevelsAlternating;
			}
			set
			{
				if (value != _allLevelsAlternating)
				{
					_allLevelsAlternating = value;
					OnParameterChanged("AllLevelsAlternating");
				}
			}
		}

		/// <summary>
		/// Returns/sets whether the layout takes into account the node sizes.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_RespectNodeSizes_Description")]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		public virtual bool RespectNodeSizes
		{
			get
			{
				return _respectNodeSizes;
			}
			set
			{
				if (value != _respectNodeSizes)
				{
					_respectNodeSizes = value;
					OnParameterChanged("RespectNodeSizes");
				}
			}
		}

		/// <summary>
		///  Returns/sets the level alignment. The styling options are TreeLayoutLevelAlignment.Center
		///  , TreeLayoutLevelAlignment.North and TreeLayoutLevelAlignment.South.
		///  The default is TreeLayoutLevelAlignment.Center.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.DefaultValue(TreeLayoutLevelAlignment.Center)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_LevelAlignment_Description")]
		public TreeLayoutLevelAlignment LevelAlignment
		{
			get
			{
				return _levelAlignment;
			}
			set
			{
				if (value != TreeLayoutLevelAlignment.Center && value != TreeLayoutLevelAlignment.North
						 && value != TreeLayoutLevelAlignment.South)
				{
					throw new System.ArgumentException("unsupported level alignment option: " + ((int) value));
				}

				if (value != _levelAlignment)
				{
					_levelAlignment = value;
					OnParameterChanged("LevelAlignment");
				}
			}
		}

		/// <summary>
		/// Returns/sets the default alignment option. This option allows one to control where the children nodes are aligned
		/// relatively to their parent node geometric center. The styling options are TreeLayoutAlignment.Center 
		/// (children nodes are aligned on their parent node), TreeLayoutAlignment.BorderCenter
		/// (children nodes are aligned on their parent node border center, TreeLayoutAlignment.TipOver (children nodes are 
		/// positioned as if there were a flow direction angle of 45 degrees for the node with children nodes tipped  over it,
		/// TreeLayoutAlignment.TipOverBothSides (for nodes with children on both sides, children nodes are positioned as if 
		/// there were a flow direction angle of 45 degrees for the node with children nodes tipped over it), and
		/// TreeLayoutAlignment.Mixed (nodes with exactly one child align the child as a TreeLayoutAlignment.Center option
		/// while nodes with more than one children align as a TreeLayoutAlignment.BorderCenter option. The default is
		/// TreeLayoutAlignment.Center.
		/// <p>Notes:</p>
		/// <ul type="disc">
		///		<li>
		///			This option is overriden by the TreeLayoutAlignment option (set in the nodes/trees
		///			sub-objects). Moreover, only one alignment option can be set for a given node.
		///		</li>
		///		<li>
		///			Parent children offset option will be used instead of branch offset option when a parent is aligned
		///			under its first/last child.
		///		</li>
		/// </ul>
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.DefaultValue(TreeLayoutAlignment.Center)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_Alignment_Description")]
		public TreeLayoutAlignment Alignment
		{
			get
			{
				return _globalAlignment;
			}
			set
			{
				if (value != TreeLayoutAlignment.Center && value != TreeLayoutAlignment.BorderCenter
					&& value != TreeLayoutAlignment.East
					&& value != TreeLayoutAlignment.West && value != TreeLayoutAlignment.TipOver
					&& value != TreeLayoutAlignment.TipOverBothSides && value != TreeLayoutAlignment.Mixed)
				{
					throw new System.ArgumentException("unsupported alignment option: " + (int) (value));
				}

				if (value != _globalAlignment)
				{
					_globalAlignment = value;
					// The notification name GlobalAlignment differs from the property name
					// Alignment.
					OnParameterChanged("GlobalAlignment");
				}
			}
		}

		/// <summary>
		/// Returns/sets the distance between siblings. The default is 40.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.DefaultValue(40f)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_SiblingOffset_Description")]
		public float SiblingOffset
		{
			get
			{
				return _siblingOffset;
			}
			set
			{
				// Negative offsets throw here, but OverlapPercentage and MaxChildrenAngle clamp
				// out-of-range values instead of throwing.
				if (value < 0)
				{
					throw new System.ArgumentException("negative sibling offset: " + value);
				}

				if (value != _siblingOffset)
				{
					_siblingOffset = value;
					OnParameterChanged("SiblingOffset");
				}
			}
		}

		/// <summary>
		/// Returns/sets the parent child offset. The default is 40.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutDescription("TreeLayout_ParentChildOffset_Description")]
		[System.ComponentModel.DefaultValue(40f)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		public float ParentChildOffset
		{
			get
			{
				return _parentChildOffset;
			}
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentException("negative parent child offset: " + value);
				}

				if (value != _parentChildOffset)
				{
					_parentChildOffset = value;
					OnParameterChanged("ParentChildOffset");
				}
			}
		}

		/// <summary>
		/// Returns/sets the branch offset. The default is 40.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(40f)]
		[GraphLayoutDescription("TreeLayout_BranchOffset_Description")]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		public float BranchOffset
		{
			get
			{
				return _branchOffset;
			}
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentException("negative branch offset: " + value);
				}

				if (value != _branchOffset)
				{
					_branchOffset = value;
					OnParameterChanged("BranchOffset");
				}
			}
		}

		/// <summary>
		/// Returns/sets the tip-over branch offset. The default is 40.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[GraphLayoutDescription("TreeLayout_TipOverBranchOffset_Description")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(40f)]
		[System.ComponentModel.Localizable(false)]
		public float TipOverBranchOffset
		{
			get
			{
				return _tipOverBranchOffset;
			}
			set
			{
				if (value < 0)
				{
					throw new System.ArgumentException("negative tip-over branch offset: " + value);
				}

				if (value != _tipOverBranchOffset)
				{
					_tipOverBranchOffset = value;
					OnParameterChanged("TipOverBranchOffset");
				}
			}
		}

		/// <summary>
		/// The layout tries to achieve an aspect ratio that is the width of its aspect in nodes
		/// multiplies with its number of levels (including the root level).
		/// The number of levels is found by looking at the flow direction - top-bottom or bottom-top:
		/// <ul type="disc">
		///		<li>
		///			if it's left-right or top-bottom the number of levels is relative to the height.
		///		</li>
		///		<li>
		///			otherwise it's relative to the width.
		///		</li>
		/// </ul>
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(1f)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_AspectRatio_Description")]
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Browsable(true)]
		public float AspectRatio
		{
			get
			{
				return _aspectRatio;
			}
			set
			{
				// Zero is rejected as well as negatives, because TransferLayoutOptions divides 1.0
				// by this value for left and right flow.
				if (value <= 0)
				{
					throw new System.ArgumentException("negative or zero aspect ratio: " + value);
				}

				if (value != _aspectRatio)
				{
					_aspectRatio = value;
					OnParameterChanged("AspectRatio");
				}
			}
		}

		/// <summary>
		/// Sets the aspect ratio according to the given rectangular area.
		/// The aspect ratio is defined by the width divided by the height.
		/// </summary>
		/// <remarks>
		/// If the given rectangle has a zero width or height, the aspect
		/// ratio is set to 1.
		/// </remarks>
		public void SetAspectRatio(Rectangle2D rect)
		{
		float aspectRatio = 1;

			if (rect.Height != 0.0 && rect.Width != 0.0)
			{
				aspectRatio = (float) (rect.Width / rect.Height);
			}

			// With a zero width or height the ratio stays 1. A negative width or height gives a
			// negative quotient, which is flipped here so that the AspectRatio setter, which
			// rejects values of zero or less, does not throw. Example: width -200, height 100
			// gives -2, stored as 2.
			this.AspectRatio = (aspectRatio > 0) ? (aspectRatio) : (-aspectRatio);
		}

		/// <summary>
		/// Sets the aspect ratio according to the given diagram view.
		/// The aspect ratio is defined by the width of the view divided
		/// by its height.
		/// </summary>
		/// <remarks>
		/// If the view specified has a zero width or height, the aspect
		/// ratio is set to 1.
		/// </remarks>
		public void SetAspectRatio(ILOG.Diagrammer.IDiagramView view)
		{
		float aspectRatio = 1;
		Size2D size = view.ViewSize;

			if (size.Height != 0.0 && size.Width != 0.0)
			{
				aspectRatio = (float)(size.Width / size.Height);
			}

			// The same sign flip as for rectangles, so a view size with one negative component
			// still yields a positive ratio.
			this.AspectRatio = (aspectRatio > 0) ? (aspectRatio) : (-aspectRatio);
		}

		/// <summary>
		/// Returns/sets the overlap percentage. The default is 30.
		/// <p>
		///Relevant when there are negative siblings offsets. Negative siblings offsets are automatically
		///relaxed when applying precise node sizing in cases where precise node sizing was too restrictive.
		///</p>
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.DefaultValue(30f)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_OverlapPercentage_Description")]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		public float OverlapPercentage
		{
			get
			{
				return _overlapPercentage;
			}
			set
			{
				// Values are clamped to 0–100 rather than rejected. A setter that clamps to the
				// current value raises no change event. Example: 150 stored as 100.
				if (value < 0)
				{
					value = 0;
				}

				if (value > 100)
				{
					value = 100;
				}

				if (value != _overlapPercentage)
				{
					_overlapPercentage = value;
					OnParameterChanged("OverlapPercentage");
				}
			}
		}

		/// <summary>
		///  Returns/sets the angle that the children of a node will be restricted to not exceed.
		///  The purpose of limiting the angle occupied by the children
		///  of a node is that it makes the display more readable (less overlap between the links joining
		///  a node to its children).  The default is 0.  
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_MaxChildrenAngle_Description")]
		public int MaxChildrenAngle
		{
			get
			{
				return _maxChildrenAngle;
			}
			set
			{
				// The angle is clamped to 0–360 degrees, and 0 is the default. Example: -10
				// becomes 0, and 720 becomes 360.
				if (value < 0)
				{
					value = 0;
				}
				if (value > 360)
				{
					value = 360;
				}

				if (value != _maxChildrenAngle)
				{
					_maxChildrenAngle = value;
					OnParameterChanged("MaxChildrenAngle");
				}
			}
		}

		/// <summary>
		/// Returns/sets where to space evenly the first circle.
		/// Relevant when there is more then one root.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutDescription("TreeLayout_FirstCircleEvenlySpacing_Description")]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Localizable(false)]
		public bool FirstCircleEvenlySpacing
		{
			get
			{
				return _firstCircleEvenlySpacing;
			}
			set
			{
				if (value != _firstCircleEvenlySpacing)
				{
					_firstCircleEvenlySpacing = value;
					OnParameterChanged("FirstCircleEvenlySpacing");
				}
			}
		}

		/// <summary>
		/// Returns/sets the orth fork percentage. Orth Fork expresses the distance from the
		/// fork that the link retains its perpendicular approach to parent or child nodes.
		/// The default is 45.
		/// If set to 45 percent, the links leaving a parent node perpendicular to the border
		/// of the parent, will remain perpendicular to the border of the children nodes for
		/// 45 percent of the children nodes to parent nodes distance, then they will veer towards the
		/// parent node. The distance depends upon the length of the path to the
		/// children nodes, in other words the links are orthogonal at the top and bottom and then straight
		/// at the fork, the variable controls the split between orth and straight.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutDescription("TreeLayout_OrthForkPercentage_Description")]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.DefaultValue(45f)]
		[System.ComponentModel.Localizable(false)]
		public float OrthForkPercentage
		{
			get
			{
				return _orthForkPercentage;
			}
			set
			{
				// Clamped to 0–100 like OverlapPercentage. TransferLayoutOptions divides it by
				// 100, so 45 becomes a factor of 0.45.
				if (value < 0)
				{
					value = 0;
				}

				if (value > 100)
				{
					value = 100;
				}

				if (value != _orthForkPercentage)
				{
					_orthForkPercentage = value;
					OnParameterChanged("OrthForkPercentage");
				}
			}
		}

		/// <summary>
		/// Allows setting the link style for a specific link. This function
		/// overrides the current global link style option for the
		/// specific link it is applied to.
		/// </summary>
		public void SetLinkStyle(object link, TreeLayoutLinkStyle style)
		{
			LayoutParametersUtil.CheckInputLink(this, link, "input link");
			// Mixed is not allowed per link. It only makes sense as a global rule that tells fork
			// links and other links apart.
			if (style != TreeLayoutLinkStyle.Orthogonal
				&& style != TreeLayoutLinkStyle.Straight && style != TreeLayoutLinkStyle.Default)
			{
				throw new System.ArgumentException("unsupported link style option: " + (int) style);
			}

			// The style is stored as its integer value in the per-link parameters and cast back in
			// GetLinkStyle, so the enum's numeric values must stay stable.
			TLinkParameters.SetLinkStyle(this, link, (int) style);
		}

		/// <summary>
		/// Gets the link style.
		/// </summary>
		[GraphLayoutDescription("TreeLayout_LinkStyle_Link_Description")]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[System.ComponentModel.DefaultValue(TreeLayoutLinkStyle.Straight)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Localizable(false)]
		public TreeLayoutLinkStyle GetLinkStyle(object link)
		{
			return (TreeLayoutLinkStyle) TLinkParameters.GetLinkStyle(this, link);
		}

		/// <summary>
		/// Sets east-west neighboring. Associates an east node to its
		/// west node, restricting a layout of a level to have an eastern node
		/// before its western node when layout considers east-west direction (left-right).
		/// This option can be specified only for two nodes of a tree.
		/// Specifying a null east node and a non-null west node clears eastern
		/// neighboring for this west node.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// If a non-null <c>eastNode</c> or <c>westNode</c> is not one of the original nodes of this layout.
		/// </exception>
		public void SetEastWestNeighboring(object eastNode, object westNode)
		{
			if (eastNode != null)
			{
				LayoutParametersUtil.CheckInputNode(this, eastNode, "input east node");
			}
			if (westNode != null)
			{
				LayoutParametersUtil.CheckInputNode(this, westNode, "input west node");
			}
			// Linking a node to itself is ignored, and so is the case where both nodes are null.
			// No change event is raised.
			if (eastNode == westNode)
			{
				return;
			}

		bool isChanged = false;

			if (westNode != null)
			{
			// The link is kept symmetric. If the west node had a different east neighbour before,
			// that old neighbour's west link is cleared so it no longer points back to this west
			// node.
			object oldEastNeighbor = GetEastNeighbor(westNode);
				SetEastNeighbor(westNode, eastNode);
				if (eastNode != oldEastNeighbor && oldEastNeighbor != null)
				{
					SetWestNeighbor(oldEastNeighbor, null);
				}

				// The change is detected by comparing the stored neighbour before and after the
				// update. Setting the same pair again raises no event.
				if (oldEastNeighbor != GetEastNeighbor(westNode))
				{
					isChanged = true;
				}
			}

			if (eastNode != null)
			{
			// This is the mirror of the block above for the east side. Together they keep the
			// invariant that A east of B holds exactly when B is west of A.
			object oldWestNeighbor = GetWestNeighbor(eastNode);
				SetWestNeighbor(eastNode, westNode);
				if (westNode != oldWestNeighbor && oldWestNeighbor != null)
				{
					SetEastNeighbor(oldWestNeighbor, null);
				}

				if (oldWestNeighbor != GetWestNeighbor(eastNode))
				{
					isChanged = true;
				}
			}

			if (isChanged)
			{
				// The event name spells EastWestNeighoring this way, and listeners must match it
				// exactly.
				OnParameterChanged("EastWestNeighoring");
			}
		}

		private void SetEastNeighbor(Object node, Object eastNeighbor)
		{
		TNodeParameters nParam = TNodeParameters.GetOrAllocate(this, node);

			nParam.SetEastNeighbor(eastNeighbor);
			// The parameter object is freed once it stores nothing else. Clearing the last
			// neighbour therefore leaves the node with no parameters at all, and GetEastNeighbor
			// returns null.
			if (!nParam.IsNeeded())
			{
				nParam.Dispose(this, node);
			}
		}

		private void SetWestNeighbor(Object node, Object westNeighbor)
		{
		TNodeParameters nParam = TNodeParameters.GetOrAllocate(this, node);

			nParam.SetWestNeighbor(westNeighbor);
			if (!nParam.IsNeeded())
			{
				nParam.Dispose(this, node);
			}
		}

		/// <summary>
		/// Sets west-east neighboring. Associates a west node to its
		/// east node, restricting a layout of a level to have an eastern node
		/// before its western node when layout considers east-west direction (left-right).
		/// This option can be specified only for two nodes of a tree.
		/// </summary>
		public void SetWestEastNeighboring(Object westNode, Object eastNode)
		{
			// This only swaps the argument order, so the null and self rules of
			// SetEastWestNeighboring apply unchanged.
			SetEastWestNeighboring(eastNode, westNode);
		}

		/// <summary>
		/// Returns the east neighbor for the node or null if no eastern neighbor
		/// is specified for this node.
		/// </summary>
		public Object GetEastNeighbor(Object node)
		{
		TNodeParameters	nParam = TNodeParameters.Get(this, node);

			return (nParam != null) ? (nParam.GetEastNeighbor()) : (null);
		}

		/// <summary>
		/// Returns the west neighbor for the node or null if no western neighbor
		/// is specified for this node.
		/// </summary>
		public Object GetWestNeighbor(Object node)
		{
		TNodeParameters	nParam = TNodeParameters.Get(this, node);

			return (nParam != null) ? (nParam.GetWestNeighbor()) : (null);
		}

		/// <summary>
		/// Sets root node of a tree. This option forces specified node to be the root
		/// of its tree by giving it the highest root preference (10000).
		/// Setting a lower root preference afterwards removes the node from the
		/// user-specified roots.
		/// </summary>
		public void SetRoot(object node)
		{
			// A null node is silently ignored, unlike SetRootPreference, which validates its
			// input.
			if (node == null)
			{
				return;
			}

			// The preference is set first. This validates the node, and it allocates the
			// parameters that the Get call below assumes are not null.
			SetRootPreference(node, 10000);

			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			// The guard prevents adding the same node twice to _specRoots when SetRoot is called
			// again.
			if (!nodeParam.IsSpecRoot())
			{
				nodeParam.SetSpecRoot(true);
				_specRoots.Add(node);
				OnParameterChanged("Root");
			}
		}

		/// <summary>Returns a collection of user-specified root nodes.</summary>
		public System.Collections.ICollection GetSpecRoots()
		{
			// A copy is returned through an enumerator round trip, so callers can iterate while
			// CleanSpecRoots or RemoveSpecRoot changes the internal list.
			return TranslateUtil.JavaStyleEnum2Collection(TranslateUtil.Collection2JavaStyleEnum(_specRoots));
		}

		/// <summary>Checks whether the node specified is a user-specified root.</summary>
		public bool IsSpecRoot(object node)
		{
			if (node == null)
			{
				return false;
			}

			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			if (nodeParam == null)
			{
				return false;
			}
			else
			{
				return nodeParam.IsSpecRoot();
			}
		}

		private void RemoveSpecRoot(object node)
		{
			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			if (nodeParam != null && nodeParam.IsSpecRoot())
			{
				nodeParam.SetSpecRoot(false);
				_specRoots.Remove(node);
			}
		}

		private void CleanSpecRoots()
		{
		// Iteration runs over a copy from GetSpecRoots, because the list is cleared afterwards.
		// Parameters are not disposed here, because the root preference is still stored in them.
		IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(GetSpecRoots());

			while (it.HasMoreElements())
			{
			object node = it.NextElement();
			TNodeParameters nodeParam = TNodeParameters.Get(this, node);

				if (nodeParam != null && nodeParam.IsSpecRoot())
				{
					nodeParam.SetSpecRoot(false);
				}
			}

			_specRoots.Clear();
		}

		internal void AddCalcRoot(object node)
		{
		// GetOrAllocate is used because a calculated root may have no parameters yet. The flag
		// check keeps duplicates out of _calcRoots.
		TNodeParameters nodeParam = TNodeParameters.GetOrAllocate(this, node);
			if (!nodeParam.IsCalcRoot())
			{
				nodeParam.SetCalcRoot(true);
				_calcRoots.Add(node);
			}
		}

		/// <summary>Returns a collection of calculated roots.</summary>
		public System.Collections.ICollection GetCalcRoots()
		{
			return TranslateUtil.JavaStyleEnum2Collection(TranslateUtil.Collection2JavaStyleEnum(_calcRoots));
		}

		/// <summary>Checks whether the node specified is a calculated root.</summary>
		public bool IsCalcRoot(object node)
		{
			if (node == null)
			{
				return false;
			}

			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			if (nodeParam == null)
			{
				return false;
			}
			else
			{
				return nodeParam.IsCalcRoot();
			}
		}

		private void RemoveCalcRoot(object node)
		{
			TNodeParameters nodeParam = TNodeParameters.Get(this, node);
			if (nodeParam != null && nodeParam.IsCalcRoot())
			{
				nodeParam.SetCalcRoot(false);
				_calcRoots.Remove(node);
			}
		}

		private void CleanCalcRoots()
		{
		// Calculated-root flags are cleared, and parameter objects that hold nothing else are
		// disposed, so nodes that were roots in an earlier run leave no leftover state.
		IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(GetCalcRoots());

			while (it.HasMoreElements())
			{
			object node = it.NextElement();
			TNodeParameters nodeParam = TNodeParameters.Get(this, node);

				if (nodeParam != null && nodeParam.IsCalcRoot())
				{
					nodeParam.SetCalcRoot(false);
					if (!nodeParam.IsNeeded())
					{
						nodeParam.Dispose(this, node);
					}
				}
			}

			_calcRoots.Clear();
		}

		/// <summary>
		///  Sets a node's root preference value, which is a value up to 10000 for the
		///  most preferred root. A value below 10000 removes the node from the user-specified roots.
		/// </summary>
		public void SetRootPreference(object node, int preference)
		{
			LayoutParametersUtil.CheckInputNode(this, node, "root node");
			// Preferences above 10000 are capped. Anything below 10000 demotes a specified root,
			// so only the maximum value keeps a node in the specified-root list. Example: 12000 is
			// stored as 10000 and stays a root, while 9999 removes the node.
			if (preference > 10000)
			{
				preference = 10000;
			}
			if (preference < 10000)
			{
				RemoveSpecRoot(node);
			}
			TNodeParameters.SetRootPreference(this, node, preference);
		}

		/// <summary>
		///  Returns a node's root preference value, which is a value up to 10000 for the
		///  most preferred root.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[GraphLayoutNodeProperty]
		[System.ComponentModel.DefaultValue(-1)]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_RootPreference_Node_Description")]
		public int GetRootPreference(object node)
		{
			return TNodeParameters.GetRootPreference(this, node);
		}

		/// <summary>
		/// Set a background point (layout solution point) and whether this is a point associated with a root or an invisible root.
		/// This is a fixed point that the layout works towards when implementing such constraints as TypedConstraints.
		/// </summary>
		public void SetPosition(Point2D point, bool isRootPosition)
		{
		InternalPoint oldPoint = _position;
		bool oldIsRootPosition = _isRootPosition;

			_position = new InternalPoint(point.X, point.Y);
			_isRootPosition = isRootPosition;

			// An event is raised when the point changes, when no point was set before, or when
			// only the root flag changes. Setting the same point and flag again is silent.
			if (oldPoint != null && !point.Equals(oldPoint))
			{
				OnParameterChanged("Position");
			}
			else
			{
				if (oldPoint == null)
				{
					OnParameterChanged("Position");
				}
				else
				{
					if (isRootPosition != oldIsRootPosition)
					{
						OnParameterChanged("Position");
					}
				}
			}
		}

		/// <summary>
		/// Returns/sets a background point (layout solution point). This can be null or such that x=y=NaN.
		/// This is a fixed point that the layout works towards when implementing such constraints as TypedConstraints.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_Position_Description")]
		[System.ComponentModel.DefaultValue(typeof(Point2D), "-Infinity,Infinity")]
		[System.ComponentModel.Browsable(true)]
		public Point2D Position
		{
			get
			{
				// A fresh copy is returned so that callers cannot change the stored position. When
				// no position is set, null is passed on to the conversion helper.
				return TranslateUtil.InternalPoint2Point2D
					(_position != null ? new InternalPoint(_position.X, _position.Y) : null);
			}

			set
			{
			InternalPoint oldPoint = _position;

				_position = new InternalPoint(value.X, value.Y);
				// Unlike SetPosition, this setter leaves _isRootPosition unchanged, and so it
				// never raises an event for a flag change.
				if (oldPoint != null && !value.Equals(oldPoint))
				{
					OnParameterChanged("Position");
				}
				else
				{
					if (oldPoint == null)
					{
						OnParameterChanged("Position");
					}
				}
			}
		}
		
		/// <summary>
		/// Returns/sets the use of <c>Position</c>. If the root of a tree
		/// has such a position, overriding the default ordering of child commitments. The option
		/// is true by default, meaning that the position of the root is decisive for the automatic ordering
		/// of child nodes. When a position for a tree root is specified, and this option is set to true, the layout
		/// positions all nodes relatively to the specified position.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Layout_Category")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[GraphLayoutDescription("TreeLayout_RootPosition_Description")]
		public bool RootPosition
		{
			get
			{
				return _isRootPosition;
			}
			set
			{
				if (value != _isRootPosition)
				{
					_isRootPosition = value;
					OnParameterChanged("RootPosition");
				}
			}
		}

		/// <summary>
		/// Returns/sets the use of invisible root. Specifies whether the user-created invisible root
		/// will be used (regardless of user-provided roots). The default is false.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		[GraphLayoutDescription("TreeLayout_InvisibleRootUsed_Description")]
		public bool InvisibleRootUsed
		{
			get
			{
				return _isInvisibleRootUsed;
			}
			set
			{
				if (value != _isInvisibleRootUsed)
				{
					_isInvisibleRootUsed = value;
					OnParameterChanged("InvisibleRootUsed");
				}
			}
		}

		/// <summary>
		/// Returns/sets the categorizing feature. When some category of links is desired, set this
		/// option to true. This option is false by default.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_CategorizingLinks_Description")]
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(true)]
		public bool CategorizingLinks
		{
			get
			{
				// Categorizing is on exactly when the forward list exists. The three lists are
				// always created and nulled together.
				return (_calcForwardTreeLinks != null);
			}
			set
			{
				if (value)
				{
					if (_calcForwardTreeLinks == null)
					{
						_calcForwardTreeLinks = new System.Collections.ArrayList(3);
						_calcBackwardTreeLinks = new System.Collections.ArrayList(3);
						_calcNonTreeLinks = new System.Collections.ArrayList(3);

						OnParameterChanged("CategorizingLinks");
					}
				}
				else
				{
					if (_calcForwardTreeLinks != null)
					{
						// Flags on the stored links are cleared before the lists are dropped, so
						// that no link parameters keep category flags with no list to match them.
						CleanCalcForwardTreeLinks();
						CleanCalcBackwardTreeLinks();
						CleanCalcNonTreeLinks();

						_calcForwardTreeLinks = null;
						_calcBackwardTreeLinks = null;
						_calcNonTreeLinks = null;

						OnParameterChanged("CategorizingLinks");
					}
				}
			}
		}

		internal void AddCalcForwardTreeLink(object link)
		{
			if (_calcForwardTreeLinks != null)
			{
			// Nothing is recorded while categorizing is off, so layout code may call this without
			// checking the option first.
			TLinkParameters linkParam = TLinkParameters.GetOrAllocate(this, link);

				linkParam.SetCalcForwardTreeLink(true);
				_calcForwardTreeLinks.Add(link);
			}
		}

		/// <summary>Returns a collection of forward calculation tree links.</summary>
		public System.Collections.ICollection GetCalcForwardTreeLinks()
		{
			// _calcForwardTreeLinks will be null if option is off
			if (_calcForwardTreeLinks == null)
			{
				return TranslateUtil.JavaStyleEnum2Collection(LayoutUtil.GetVoidEnumeration());
			}
			else
			{
				return TranslateUtil.JavaStyleEnum2Collection(TranslateUtil.Collection2JavaStyleEnum(_calcForwardTreeLinks));
			}
		}

		private void CleanCalcForwardTreeLinks()
		{
			if (_calcForwardTreeLinks != null)
			{
			IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(_calcForwardTreeLinks);

				while (it.HasMoreElements())
				{
				object link = it.NextElement();
				TLinkParameters linkParam = TLinkParameters.Get(this, link);

					if (linkParam != null && linkParam.IsCalcForwardTreeLink())
					{
						linkParam.SetCalcForwardTreeLink(false);
						if (!linkParam.IsNeeded())
						{
							linkParam.Dispose(this, link);
						}
					}
				}

				_calcForwardTreeLinks.Clear();
			}

			return;
		}

		internal void AddCalcBackwardTreeLink(object link)
		{
			if (_calcBackwardTreeLinks != null)
			{
			TLinkParameters linkParam = TLinkParameters.GetOrAllocate(this, link);

				linkParam.SetCalcBackwardTreeLink(true);
				_calcBackwardTreeLinks.Add(link);
			}
		}

		/// <summary>Returns a collection of backward calculation tree links.</summary>
		public System.Collections.ICollection GetCalcBackwardTreeLinks()
		{
			// _calcBackwardTreeLinks will be null if option is off
			if (_calcBackwardTreeLinks == null)
			{
				return TranslateUtil.JavaStyleEnum2Collection(LayoutUtil.GetVoidEnumeration());
			}
			else
			{	
				return TranslateUtil.JavaStyleEnum2Collection(TranslateUtil.Collection2JavaStyleEnum(_calcBackwardTreeLinks));
			}
		}

		private void CleanCalcBackwardTreeLinks()
		{
			if (_calcBackwardTreeLinks != null)
			{
			IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(_calcBackwardTreeLinks);

				while (it.HasMoreElements())
				{
				object link = it.NextElement();
				TLinkParameters linkParam = TLinkParameters.Get(this, link);

					if (linkParam != null && linkParam.IsCalcBackwardTreeLink())
					{
						linkParam.SetCalcBackwardTreeLink(false);
						if (!linkParam.IsNeeded())
						{
							linkParam.Dispose(this, link);
						}
					}
				}

				_calcBackwardTreeLinks.Clear();
			}

			return;
		}

		internal void AddCalcNonTreeLink(object link)
		{
			if (_calcNonTreeLinks != null)
			{
			TLinkParameters linkParam = TLinkParameters.GetOrAllocate(this, link);

				linkParam.SetCalcNonTreeLink(true);
				_calcNonTreeLinks.Add(link);
			}
		}

		/// <summary>Returns a collection of non tree calculation links.</summary>
		public System.Collections.ICollection GetCalcNonTreeLinks()
		{
			// _calcNonTreeLinks will be null if option is off
			if (_calcNonTreeLinks == null)
			{
				return TranslateUtil.JavaStyleEnum2Collection(LayoutUtil.GetVoidEnumeration());
			}
			else
			{	
				return TranslateUtil.JavaStyleEnum2Collection(TranslateUtil.Collection2JavaStyleEnum(_calcNonTreeLinks));
			}
		}

		private void CleanCalcNonTreeLinks()
		{
			if (_calcNonTreeLinks != null)
			{
			IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(_calcNonTreeLinks);

				while (it.HasMoreElements())
				{
				object link = it.NextElement();
				TLinkParameters linkParam = TLinkParameters.Get(this, link);

					if (linkParam != null && linkParam.IsCalcNonTreeLink())
					{
						linkParam.SetCalcNonTreeLink(false);
						if (!linkParam.IsNeeded())
						{
							linkParam.Dispose(this, link);
						}
					}
				}

				_calcNonTreeLinks.Clear();
			}

			return;
		}

		private void RemoveCalcLinkFromCategory(object link)
		{
		TLinkParameters linkParam;

			// The non-tree list stands in for the whole categorizing state, because all three
			// lists are null or non-null together.
			if (_calcNonTreeLinks != null)
			{
				linkParam = TLinkParameters.Get(this, link);

				if (linkParam != null)
				{
					if (linkParam.IsCalcForwardTreeLink())
					{
						linkParam.SetCalcForwardTreeLink(false);
						_calcForwardTreeLinks.Remove(link);
					}
					
					if (linkParam.IsCalcBackwardTreeLink())
					{
						linkParam.SetCalcBackwardTreeLink(false);
						_calcBackwardTreeLinks.Remove(link);
					}
					
					if (linkParam.IsCalcNonTreeLink())
					{
						linkParam.SetCalcNonTreeLink(false);
						_calcNonTreeLinks.Remove(link);
					}
				}
			}

			return;
		}

		/// <summary>
		/// Returns/sets straight non tree link. It's an algorithm option that
		/// makes it possible to use a straight link style for all tree links.
		/// The default is false. If true,  
		/// all non-tree links will be drawn as straight lines. Otherwise, 
		/// they will be drawn according to the value returned by LinkStyle.
		/// Non-tree link movement and the behavior when they are its affected attribute result also depends on this option:
		/// if true, non-tree links are not in orthogonal style and can not affect their nodes.
		/// <p>
		/// Browsable indicates whether the object must be shown in a design property browser.
		/// Localizable indicates whether the string assigned to this property should be localized.
		/// DefaultValue represents the property value that will cause the property value to not be serialized.
		/// Category indicates the category in a design property browser under which the property should be displayed.
		/// Description indicates the description of the property, normally displayed at the bottom of the property
		/// browser.
		/// </p>
		/// </summary>
		[GraphLayoutCategory("TreeLayout_Expert_Category")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		[GraphLayoutDescription("TreeLayout_NonTreeLinksStraight_Description")]
		public bool NonTreeLinksStraight
		{
			get
			{
				return _nonTreeLinksStraight;
			}
			set
			{
				if (value != _nonTreeLinksStraight)
				{
					_nonTreeLinksStraight = value;
					OnParameterChanged("NonTreeLinksStraight");
				}
			}
		}

		/// <summary>
		/// Allows setting the alignment option for a specific node. This function
		/// overrides the global alignment option for the specific node it is applied to.
		/// The options are TreeLayoutAlignment.Center
		/// (children nodes are aligned on their parent node), TreeLayoutAlignment.BorderCenter
		/// (children nodes are aligned on their parent node border center,
		/// TreeLayoutAlignment.TipOver (children nodes are positioned
		/// as if there were a flow direction angle of 45 degrees for the node with children nodes tipped
		/// over it), TreeLayoutAlignment.TipOverBothSides (for nodes with
		/// children on both sides, children nodes are positioned as if there were a flow direction angle
		/// of 45 degrees for the node with children nodes tipped over it).
		/// </summary>
		public void SetAlignment(object node, TreeLayoutAlignment alignment)
		{
			LayoutParametersUtil.CheckInputNode(this, node, "input node");

			if (alignment != TreeLayoutAlignment.Center && alignment != TreeLayoutAlignment.BorderCenter
				&& alignment != TreeLayoutAlignment.East
				&& alignment != TreeLayoutAlignment.West && alignment != TreeLayoutAlignment.TipOver
				&& alignment != TreeLayoutAlignment.TipOverBothSides)
			{
				throw new System.ArgumentException("unsupported alignment option: " + (int) alignment);
			}

			TNodeParameters.SetAlignment(this, node, (int) alignment);
		}

		/// <summary>
		/// Gets the alignment option for a specific node.
		/// </summary>
		[GraphLayoutCategory("GraphLayoutCategory")]
		[System.ComponentModel.DefaultValue(TreeLayoutAlignment.Center)]
		[GraphLayoutNodeProperty]
		[System.ComponentModel.Localizable(false)]
		[GraphLayoutDescription("TreeLayout_Alignment_Node_Description")]
		[System.ComponentModel.Browsable(true)]
		public TreeLayoutAlignment GetAlignment(object node)
		{
			return (TreeLayoutAlignment) TNodeParameters.GetAlignment(this, node);
		}

		/// <summary>Implements super.</summary>
		public override void OnLayoutStepPerformed(bool layoutStarted, bool layoutFinished)
		{
			// The controller is null until the first Layout call, and in that case only the base
			// notification fires.
			if (_percCompleteControler != null)
			{
				_percCompleteControler.NotifyPercentageComplete(this);
			}

			base.OnLayoutStepPerformed(layoutStarted, layoutFinished);
		}

		internal bool MayContinue()
		{
			if (!_stoppedBeforeCompletion)
			{
				// A stop, once detected, stays in effect for the rest of the run. The time check
				// is skipped after that, so every later MayContinue call returns false cheaply.
				_stoppedBeforeCompletion = this.IsLayoutTimeElapsed() || this.IsStoppedImmediately();
			}

			return !_stoppedBeforeCompletion;
		}

		private void TransferLayoutOptions(TGraph graph)
		{
		int layoutMode = (int) LayoutMode;

			// Radial modes are also level layouts, so the level flag has to be set after the
			// radial flag it reads from the graph.
			graph.SetRadialLayout(layoutMode == (int) TreeLayoutMode.Radial
				|| layoutMode == (int) TreeLayoutMode.AlternatingRadial);
			graph.SetLevelLayout(layoutMode == (int) TreeLayoutMode.Level || graph.IsRadialLayout());
			graph.SetAllowAlternating(layoutMode == (int) TreeLayoutMode.AlternatingRadial);

			int direction;

			// The graph's internal direction codes are Right 0, Bottom 1, Left 2 and Top 3. This
			// mapping must stay consistent with the axis indexes used below.
			switch (FlowDirection)
			{
				case LayoutFlowDirection.Left:
					direction = 2;
					graph.SetFlowDirection(direction);
					break;

				case LayoutFlowDirection.Right:
					direction = 0;
					graph.SetFlowDirection(direction);
					break;

				case LayoutFlowDirection.Top:
					direction = 3;
					graph.SetFlowDirection(direction);
					break;

				case LayoutFlowDirection.Bottom:
					direction = 1;
					graph.SetFlowDirection(direction);
					break;
			}

			// level justification: graph.SetLevelJustification(int) 
		switch (LevelAlignment)
		{
			// Level justification codes are Center 0, North -1 and South 1.
			case TreeLayoutLevelAlignment.Center:
				graph.SetLevelJustification(0);
				break;
			case TreeLayoutLevelAlignment.North:
				graph.SetLevelJustification(-1);
				break;
			case TreeLayoutLevelAlignment.South:
				graph.SetLevelJustification(1);
				break;
			}

			switch (FlowDirection)
			{
				// For horizontal flow, siblings are spread along axis 1 and levels along axis 0.
				// Vertical flow swaps the two axes. Left and Right fall through to the same
				// settings.
				case LayoutFlowDirection.Left:

				case LayoutFlowDirection.Right:
					// set node separation and branch distance between siblings
					graph.SetMinDistBetweenNodes(1, SiblingOffset);
					graph.SetMinDistBetweenBranches(1, BranchOffset);

					// set node separation and branch distance between levels
					graph.SetMinDistBetweenNodes(0, ParentChildOffset);
					graph.SetMinDistBetweenBranches(0, TipOverBranchOffset);
					break;

				case LayoutFlowDirection.Top:

				case LayoutFlowDirection.Bottom:
					// set node separation and branch distance between siblings
					graph.SetMinDistBetweenNodes(0, SiblingOffset);
					graph.SetMinDistBetweenBranches(0, BranchOffset);

					// set node separation and branch distance between levels
					graph.SetMinDistBetweenNodes(1, ParentChildOffset);
					graph.SetMinDistBetweenBranches(1, TipOverBranchOffset);
					break;
			}

			// set link connection type
			int connectorStyle = (int)ConnectorStyle;
			// Automatic is resolved here from the clipping setting, so the graph only ever
			// receives Clipped, Centered or EvenlySpaced.
			if (connectorStyle == (int) TreeLayoutConnectorStyle.Automatic)
			{
				if (IsClippingEnabled())
				{
					connectorStyle = (int) TreeLayoutConnectorStyle.Clipped;
				}
				else
				{
					connectorStyle = (int) TreeLayoutConnectorStyle.Centered;
				}
			}

			graph.SetConnectorStyle(connectorStyle);

			// set parameter
			graph.SetOverlapFactor(OverlapPercentage / 100f);
			graph.SetOrthForkFactor(OrthForkPercentage / 100f);

			// the aspect in the graph layout is different from our convention. Transform it.
			if (FlowDirection == LayoutFlowDirection.Right || FlowDirection == LayoutFlowDirection.Left)
			{
				graph.SetAspectRatio(1.0 / AspectRatio);
			}
			else
			{
				graph.SetAspectRatio(AspectRatio);
			}

			// The angle table is updated last because it reads the aspect ratio and radial flag
			// set just above.
			UpdateAngleTransTable(graph);
		}

		/// <summary>
		/// This is virtual so that subclasses can change how the Automatic connector style is
		/// resolved.
		/// </summary>
		internal virtual bool IsClippingEnabled()
		{
			return LinkClipping;
		}

		// shadowing PreserveFixedNodes types in order to have the proper
		// default value and browsable new types (inheritance of [AttributeUsage]
		// attributes does not work for property definitions.

		#region PreserveFixedNodes property
		///<summary>Implements super.</summary>
		[
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Localizable(false),
		System.ComponentModel.Browsable(true)
		]
		public override bool PreserveFixedNodes
		{
			get
			{
				return base.PreserveFixedNodes;
			}
			set
			{
				base.PreserveFixedNodes = value;
			}
		}
		#endregion


		// shadowing PreserveFixedLinks types in order to have the proper
		// default value and browsable new types (inheritance of [AttributeUsage]
		// attributes does not work for property definitions.

		#region PreserveFixedLinks property
		///<summary>Implements super.</summary>
		[
		System.ComponentModel.Localizable(false),
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Browsable(true)
		]
		public override bool PreserveFixedLinks
		{
			get
			{
				return base.PreserveFixedLinks;
			}
			set
			{
				base.PreserveFixedLinks = value;
			}
		}
		#endregion

		// shadowing AllowedTime types in order to have the proper
		// default value and browsable new types (inheritance of [AttributeUsage]
		// attributes does not work for property definitions.

		#region AllowedTime property
		///<summary>Implements super.</summary>
		[
		System.ComponentModel.Localizable(false),
		System.ComponentModel.DefaultValue(32000L),
		System.ComponentModel.Browsable(true)
		]
		public override long AllowedTime
		{
			get
			{
				return base.AllowedTime;
			}
			set
			{
				base.AllowedTime = value;
			}
		}
		#endregion


		// shadowing LayoutOfConnectedComponentsEnabled types in order to have the proper
		// default value and browsable new types (inheritance of [AttributeUsage]
		// attributes does not work for property definitions.

		#region LayoutOfConnectedComponentsEnabled property
		///<summary>Implements super.</summary>
		[
		System.ComponentModel.Localizable(false),
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Browsable(true)
		]
		public override bool LayoutOfConnectedComponentsEnabled
		{
			get
			{
				return base.LayoutOfConnectedComponentsEnabled;
			}
			set
			{
				base.LayoutOfConnectedComponentsEnabled = value;
			}
		}
		#endregion

		// shadowing LinkConnectionBoxProvider types in order to have the proper
		// default value and browsable new types (inheritance of [AttributeUsage]
		// attributes does not work for property definitions.

		#region LinkConnectionBoxProvider property
		///<summary>Implements super.</summary>
		[
		System.ComponentModel.Localizable(false),
		System.ComponentModel.DefaultValue(null),
		System.ComponentModel.Browsable(true),
		System.ComponentModel.TypeConverterAttribute(typeof(GraphLayoutGenericProviderConverter))
		]
		public override ILinkConnectionBoxProvider LinkConnectionBoxProvider
		{
			get
			{
				return base.LinkConnectionBoxProvider;
			}
			set
			{
				base.LinkConnectionBoxProvider = value;
			}
		}
		#endregion
	}
}
