using System;
using System.ComponentModel;
using System.Collections;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.LLLayout;

namespace ILOG.Diagrammer.GraphLayout{
	
	/// <summary>
	/// 	Layout for orthogonal connections between nodes.
	/// </summary>
	/// 
	/// <remarks>
	///		LongLinkLayout can router a network of connections in more ways than the
	///		other layouts supplied with the product.
	///		But other layouts, notably the <see cref="FlowLayout"/> and the
	///		<see cref="HierarchicalLayout"/>, typically produce a better link drawing
	///		overall.
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout.gif"/></p>
	///		<p align="center"><b>Orthogonal Routing</b></p>
	///		
	///		<p><b>Inter-graph and combined inter-graph links</b></p>
	///		
	///		<p>
	///		If only a few links go from one part of the graph to another (say from A
	///		to C) then make them orthogonal links with origin on A and destination on
	///		C. Don't set any of the X or Y coordinates or points so the layout can
	///		decide where the drawing of the links should start and finish. Leave
	///		<see cref="CombinedInterGraphLinksMode"/> at its default value, so that
	///		inter-graph links make use of the bounding boxes of the nodes at each end.
	///		This will then force the link to come out of an end in a way decided by
	///		the propagation algorithm, and therefore come out of the side of a node
	///		that might be a good distance from the desired end point. Propagation does
	///		its best to keep those links reasonably neat, but would do even better if
	///		there were more of them.
	///		</p>
	///		
	///		<p>
	///		The drawing of the traffic between A and C can be improved by defining a
	///		new layout which will only route the links between A and C with none of
	///		the other links in the way. Therefore this new layout will not be affected
	///		by other links. The end points of these links can be fixed where they
	///		leave A and C, maybe explicitly creating fixed points on those nodes for
	///		the purpose. To do this, it may be useful to use a <c>FeedbackLayout</c>.
	///		Cold start this new layout before the old one, and then once it has routed,
	///		cold start the old layout with <see cref="CombinedInterGraphLinksMode"/>
	///		set to false. If the fixed connection points are set on the links in the
	///		routed model, instead of the original model, set
	///		<see cref="GraphLayout.PreserveFixedLinks"/> to true so that the routing
	///		is preserved.
	///		</p>
	/// 
	///		<p>
	///		If there are a lot of traffic links between A and C, it's easier and
	///		quicker to define a virtual link between A and C to represent all the inter-
	///		graph links, and route that instead. Set
	///		<see cref="CombinedInterGraphLinksMode"/> to true to get the extra link,
	///		and set off a cold start layout. The virtual link should come out of the
	///		ends of A and C with an odd combination sides to nodes. This time we make
	///		an explicit fixed link from the end of A to the end of C on the sides we
	///		want and then set off a cold start layout with
	///		<see cref="CombinedInterGraphLinksMode"/> set back to false.
	///		</p>
	///		
	///		<p><b>Obstacles</b></p>
	///		
	///		<p><b>Incremental Layout</b></p>
	///		
	///		<p>LongLinkLayout supports an incremental layout mode which can be used to
	///		re-layout the links of a given graph without changing the node positions.
	///		Note that re-layouting is different from route-lock. Route-lock just
	///		preserves the actual link routing without re-routing at all. A
	///		re-layouting preserves those link routings that don't interfere with the
	///		nodes. Incremental layout is faster than a full/cold start layout, but
	///		might generate worse link routings.
	///		</p>
	///	
	///		<p>
	///		To enable incremental layout, set the
	///		<see cref="IncrementalMode"/> property to true. An example for the use of
	///		incremental layout is given below. Note that incremental layout is turned
	///		on when the layout is created, and kept turned on. 
	///		</p>
	///		
	///		<pre>
	///		GraphLayout layout = new LongLinkLayout();
	///		layout.IncrementalMode = true;
	///			
	///		layout.Warm(graphModel);
	///		graphModel.SetPosition(node1, 20, 20);
	///		layout.Warm(graphModel);
	///		graphModel.SetPosition(node2, 20, 160);
	///		layout.Warm(model);
	///		</pre>
	///	
	///		<p>
	///		After the first call to Warm, the layout stores information which is used
	///		during the subsequent calls to Warm. The method
	///		<see cref="ILayout.Cleanup"/> can be used to clear this information.
	///		It is helpful to set properties like the gridXOffset and gridYOffset of
	///		the layout, because then the link routing tracks can be pre-computed and
	///		preserved.
	///		</p>
	///		
	///		<p>
	///		When you switch between LongLinkLayouts in a diagram with two panels, all
	///		the new layouts that you create will have incremental layout enabled.
	///		This can cause unexpected results, because when in incremental mode,
	///		if you add a link to one of the diagrams, and then call Warm on that diagram,
	///		the link might not be positioned in the way that you'd expect.
	///		This is because the Layout will try to preserve the routing of any link which
	///		has been moved but does not interfere with other parts of the drawing, so
	///		new links can appear at angles, rather than conforming to a track.
	///		To get around this, you should either disable incremental routing in one of
	///		your diagrams, or call Cleanup before any Warm methods.
	///		See IncrementalMode.
	///		</p>
	///	
	///		<p><b>Parameters</b></p>
	///		
	///		<p>Individual links might have individual layout parameters.</p>
	///		
	///		<p><b>Link Styles</b></p>
	///		
	///		<p>LongLinkLayout supports two different styles of routed links: orthogonal
	///		and direct.
	///		Orthogonal links always have sections that are either exactly horizontal
	///		or exactly vertical. Direct links are straight lines between the points
	///		that mark the beginning and end of the link. Each link can have its own
	///		link style. The property <see cref="LinkStyle"/> is the global link style
	///		default that will be used if a link does not have its own link style.
	///		<see cref="SetLinkStyle"/> can be used to set a link style individually
	///		for a link. </p>
	///		
	///		<p><b>Keeping Links Short</b></p>
	///		
	///		<p>See the FlowLayout</p>
	///		
	///		<p><b>Keeping Links Apart</b></p>
	/// 
	///		<p>
	///		See the section about keeping links apart under the FlowLayout.
	///		</p>
	///	
	///		<p><b>Figures</b></p>
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout-1.gif"/></p>
	///	
	///		<p align="center"><b>Fig. 1</b></p>
	/// 
	///		<p>Figure 1 shows an orthogonal LongLinkLayout which tries to minimize both
	///		total and individual link length.</p>
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout-2.gif"/></p>
	///		
	///		<p align="center"><b>Fig. 2</b></p>
	///		
	///		<p>Figure 2 shows an orthogonal LongLinkLayout which tries to avoids links
	///		overlapping and to avoid long links.</p>
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout-3.gif"/></p>
	///		
	///		<p align="center"><b>Fig. 3</b></p>
	///		
	///		<p>Figure 3 shows LongLinkLayout with a different feature selection than
	///		in Fig. 2 (globalLinkStyle is set to DIRECT, crossing reduction is disabled,
	///		straight route is enabled, nodeObstacleEnabled is disabled, 
	///		linkObstacleEnabled is enabled). As this produces straight lines along the
	///		way that are needed by the calculation, it's a lot faster.</p>
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout-4.gif"/></p>
	///		
	///		<p align="center"><b>Fig. 4</b></p>
	///		
	///		<p>Figure 4 shows a feature selection that produces a nicer result than
	///		Fig 3, but as not as nice as Fig. 2 (globalLinkStyle is set to ORTHOGONAL,
	///		straight route is enabled, nodeObstacleEnabled is disabled, 
	///		linkObstacleEnabled is enabled).</p> 
	///	
	///		<p><b>Speed/Quality Tradeoff</b></p>
	///		
	///		<p>LongLinkLayout allows to control speed/quality by setting certain
	///		properties. Note that there's always a speed/quality trade-off but the
	///		parameters are sometimes not speed and sometimes not quality independent.</p>
	///		
	///		<p><b>Cyclic Links</b></p>
	/// 
	///		<p>LongLinkLayout will route a cyclic link in a very similar way to a link
	///		back to its origin, which is not always very pretty. It can remove cyclic
	///		links from the graph model before applying the layout algorithm. After the
	///		layout algorithm has finished, the cyclic links will be inserted for the
	///		drawing. In this way, the algorithm does not include cyclic links as
	///		obstacles in its main path-finding process.</p>
	/// 
	///		<p align="center"><img src="doc-files/LongLinkLayout-5.gif"/></p>
	///		
	///		<p align="center"><b>Fig. 5</b></p>
	///		
	///		<p>Figure 5 is the same as figure 4 but with LongLinkLayout not treating
	///		cyclic links as obstacles.</p>
	///		
	///		<p align="center"><img src="doc-files/LongLinkLayout-6.gif"/></p>
	///		
	///		<p align="center"><b>Fig. 6</b></p>
	///		
	///		<p>Figure 6 is the same as Fig. 5 with different settings for the grid
	///		offsets.</p>
	///		
	///		<p><b>Papers</b></p>
	///		
	///		<p>Algorithms for Orthogonal Link Routing in Automatic Graph Drawing.</p>
	///		
	///		<p>The following papers were also made while LongLinkLayout was in development,
	///		but not all have direct impact on the LongLinkLayout algorithm and maybe not even
	///		have to do with orthogonal routing at all.</p>
	///		
	///		<p>Fast Adaptive Optimization Heuristics – Crossing Reduction in Graph Drawing</p>
	///		
	///		<p>Algorithms for Orthogonal Link Routing in Automatic Graph Drawing</p>
	///		
	///		<p>Concepts of an Orthogonal-Link Layout in Automatic Graph Drawing</p>
	///		
	///		<p>Improving Orthogonal Link Routing by Multi-Criteria Optimization</p>
	///		
	///		<p>Abstract of a 1998 master's thesis</p>
	/// 
	/// </remarks>
	[ProvideProperty("LinkStyle", typeof(ILink))]
	[ProvideProperty("Fixed", typeof(GraphicObject))]
	[ProvideProperty("DestinationPointMode", typeof(ILink))]
	[ProvideProperty("OriginPointMode", typeof(ILink))]
	public class LongLinkLayout : GraphLayout { 

		private static readonly string LINK_STYLE_PROPERTY = "LinkStyle";
		private static readonly string ORIGIN_POINT_MODE_PROPERTY = "OriginPointMode";
		private static readonly string DESTINATION_POINT_MODE_PROPERTY = "DestinationPointMode";

		/// <summary>
		/// Stored as an int holding a LinkLayoutLinkStyle value; LinkStyle casts it back.
		/// </summary>
		internal const int _defaultLinkStyle                  = 2;

		internal const int _defaultOriginPointMode            = 0;
		internal const int _defaultDestinationPointMode       = 0;

		internal const float _defaultGridXBase                = 0.0f;
		internal const float _defaultGridYBase                = 0.0f;
		internal const float _defaultGridXOffset              = 5.0f;
		internal const float _defaultGridYOffset              = 5.0f;
		internal const float _defaultMinXOffset               = 3f;
		internal const float _defaultMinYOffset               = 3f;
		internal const float _defaultMinNodeCornerOffset      = 3f;
		internal const float _defaultMinStartEndSegmentLength = 10f;

		internal const int  _defaultMaxBacktrack              = 30000;
		internal const int  _defaultNumberCrossingReductionIterations = 2;
		/// <summary>
		/// Milliseconds per link: 2 * 1000 is 2000, two seconds.
		/// </summary>
		internal const long _defaultAllowedTimePerLink        = 2 * 1000;

		internal readonly static INodeBoxProvider _defaultNodeBoxInterface = null;
		internal readonly static INodeSideFilter _defaultNodeSideFilter = null;
		internal readonly static ILongLinkTerminationPointFilter _defaultTerminationPointFilter = null;

		internal const bool _defaultExhaustiveSearching       = false;
		internal const bool _defaultCrossingReduction         = true;
		internal const bool _defaultStraightRoute             = true;
		internal const bool _defaultInterGraphLinksMode       = true;
		internal const bool _defaultCombinedInterGraphLinksMode  = true;

		///<summary>
		///Constructor of LongLinkLayout.
		///</summary>
		public LongLinkLayout() : base() { 
		}    

		///<summary>
		///Constructs a copy of an existing LongLinkLayout
		///</summary>
		public LongLinkLayout(LongLinkLayout source) : base(source) { 
		}

		/// <summary>
		/// 	INTERNAL. Initializes the layout's parameters to their default values.
		/// </summary>
		protected internal override void Init(){
			base.Init();

			_globalLinkStyle = _defaultLinkStyle;
			_originPointMode = _defaultOriginPointMode;
			_destinationPointMode = _defaultDestinationPointMode;
			_gridXBase = _defaultGridXBase;
			_gridYBase = _defaultGridYBase;
			_gridXOffset = _defaultGridXOffset;
			_gridYOffset = _defaultGridYOffset;
			_minXOffset = _defaultMinXOffset;
			_minYOffset = _defaultMinYOffset;
			_minNodeCornerOffset = _defaultMinNodeCornerOffset;
			_minStartSegmentLength = _defaultMinStartEndSegmentLength;
			_minEndSegmentLength = _defaultMinStartEndSegmentLength;
			_numberCrossingReductionIterations = _defaultNumberCrossingReductionIterations;
			_allowedTimePerLink = _defaultAllowedTimePerLink;
			_exhaustiveSearching = _defaultExhaustiveSearching;
			_crossingReduction = _defaultCrossingReduction;
			_straightRoute = _defaultStraightRoute;
			_maxBackTrack = _defaultMaxBacktrack;
			_nodeObstacleEnabled = true;
			_linkObstacleEnabled = true;
			_interGraphLinksMode = _defaultInterGraphLinksMode;
			_combinedInterGraphLinksMode = _defaultCombinedInterGraphLinksMode;
			// Obstacle and fallback lists are created here, so user obstacles are reset whenever
			// Init runs.
			_rectObstacles = new ArrayList(3);
			_lineObstacles = new ArrayList(3);
			_lineFromObstacles = new ArrayList(3);
			_lineToObstacles = new ArrayList(3);
			_fallbackLinks = new ArrayList(3);
			_fallbackRouteEnabled = true;
			_nodeBoxInterfaceForObstacle = _defaultNodeBoxInterface;
			_nodeSideFilter = _defaultNodeSideFilter;
			_terminationPointFilter = _defaultTerminationPointFilter;

			_incrementalConnectionPreserving = false;

			// Stops are allowed by default; only the write-back step at the end of a run turns
			// this off.
			_allowStopImmediately = true;
		}

		///<summary>
		///Clone method. Hides Clone() in Object.
		///</summary>
		public override GraphLayout Copy() {
			return new LongLinkLayout(this);
		}

		///<summary>
		///Copy the layout parameter from source to this layout.
		///</summary>
		public override void CopyParameters(GraphLayout source) {
			// Only base parameters are copied from a source that is not a LongLinkLayout.
			base.CopyParameters(source);
			if (source is LongLinkLayout) {
				LongLinkLayout copySource = (LongLinkLayout)source;
				LinkStyle = copySource.LinkStyle;
				OriginPointMode = copySource.OriginPointMode;
				DestinationPointMode = copySource.DestinationPointMode;
				HorizontalGridBase = copySource.HorizontalGridBase;
				VerticalGridBase = copySource.VerticalGridBase;
				HorizontalGridOffset = copySource.HorizontalGridOffset;
				VerticalGridOffset = copySource.VerticalGridOffset;
				HorizontalMinOffset = copySource.HorizontalMinOffset;
				VerticalMinOffset = copySource.VerticalMinOffset;
				MinNodeCornerOffset = copySource.MinNodeCornerOffset;
				MinStartSegmentLength = copySource.MinStartSegmentLength;
				MinEndSegmentLength = copySource.MinEndSegmentLength;
				NumberCrossingReductionIterations = copySource.NumberCrossingReductionIterations;
				AllowedTimePerLink = copySource.AllowedTimePerLink;
				ExhaustiveSearching = copySource.ExhaustiveSearching;
				CrossingReductionEnabled = copySource.CrossingReductionEnabled;
				StraightRouteEnabled = copySource.StraightRouteEnabled;
				MaxBacktrack = copySource.MaxBacktrack;
				NodeObstacleEnabled = copySource.NodeObstacleEnabled;
				LinkObstacleEnabled = copySource.LinkObstacleEnabled;
				InterGraphLinksMode = copySource.InterGraphLinksMode;
				CombinedInterGraphLinksMode = copySource.CombinedInterGraphLinksMode;
				FallbackRouteEnabled = copySource.FallbackRouteEnabled;
				// Copying IncrementalMode creates fresh incremental data here rather than sharing
				// the source's stored routing.
				IncrementalMode = copySource.IncrementalMode;
				IncrementalConnectionPreserving = copySource.IncrementalConnectionPreserving;
				NodeBoxProvider = copySource.NodeBoxProvider;
				NodeSideFilter = copySource.NodeSideFilter;
				TerminationPointFilter = copySource.TerminationPointFilter;
			}
		}

		///<summary>
		///Detach the layout from the graph model. 
		///Note that it must be called after detaching the layout
		///from the diagram.  
		///</summary>
		public override void Detach() {
			// Per-run state is released only while a model is attached; the base Detach always
			// runs afterwards.
			if (GetGraphModel() != null) {
				_interGraphLinksRoutingModel = null;
				_linksToBeRouted = null;
				_fallbackLinks.Clear();
				ClearIncrementalData();
			}
			base.Detach();
		}

		///<summary>
		///Obsolete.
		///</summary>
		public override void CleanNode(IGraphModel graphModel, object node) {
			base.CleanNode(graphModel, node);
			if (_incrementalData != null) {
				_incrementalData.CleanNode(node);
			}
		}

		///<summary>
		///Obsolete.
		///</summary>
		public override void CleanLink(IGraphModel graphModel, object link) {
			base.CleanLink(graphModel, link);
			if (_incrementalData != null) {
				_incrementalData.CleanLink(link);
			}
		}

		///<summary>
		///LongLinkLayout does the real layout work: it routes links.
		///</summary>
		protected internal override void Layout() {
			bool redraw = false;

			// With a global style of NoLink no link is routed and the report code is left
			// untouched.
			if (LinkStyle == LinkLayoutLinkStyle.NoLink) {
				return;
			}

			IGraphModel oldModel = GetGraphModel();
			// In inter-graph mode the layout routes on a SubgraphData built from the caller's
			// model; every later GetGraphModel call, including node boxes and filters, then sees
			// that substitute until the finally block restores the original.
			if (InterGraphLinksMode) {
				if (TranslateUtil.Collection2JavaStyleEnum(oldModel.InterGraphLinks).HasMoreElements()) {
					_interGraphLinksRoutingModel = new SubgraphData();
					_interGraphLinksRoutingModel.CollectData(GetGraphModel());
					// When combined mode is off the ordinary links are held fixed, so only the
					// inter-graph links are rerouted.
					_interGraphLinksRoutingModel.SetNormalLinksFixed(!CombinedInterGraphLinksMode);
					SetGraphModel(_interGraphLinksRoutingModel);
				} else {
					// With no inter-graph links and combined mode off there is nothing to route,
					// so the run ends as done; with combined mode on it falls through and routes
					// the plain model.
					if (!CombinedInterGraphLinksMode) {
						GetLayoutReport().Code = GraphLayoutReportCode.LayoutDone;
						return;
					}
				}
			}
			// The finally block must restore the original model and drop the substitute even when
			// routing throws; otherwise the layout would stay bound to the temporary SubgraphData.
			try {
				LayoutInternal(redraw);
			} finally {
				if (_interGraphLinksRoutingModel != null) {
					_interGraphLinksRoutingModel.Clean();
				}
				SetGraphModel(oldModel);
				_interGraphLinksRoutingModel = null;
			}
		}

		private void LayoutInternal(bool redraw) {
			_stoppedBeforeCompletion = false;
			_allowStopImmediately = true;
			IGraphModel model = GetGraphModel();
			LongLinkLayoutReport report = (LongLinkLayoutReport)GetLayoutReport();
			report.SetNumberOfFallbackLinks(0);

			// prepare the steps for the incremental diagram update
			_numberOfSteps = 1;
			// Progress is counted in whole work units: one for setup, then per link to route 13
			// units, 2 more with straight routing, and 2 per adjacent link pair per
			// crossing-reduction pass. Example: 10 links with both options on and 2 passes gives 1
			// + 130 + 20 + 2*9*2 = 187 steps.
			_stepCount = 0;
			// A null list means every link in the model is routed; a non-null list restricts
			// routing, and the step estimate, to those links only.
			if (_linksToBeRouted == null) {
				_numberOfSteps += 13 * model.Links.Count;
				if (StraightRouteEnabled) {
					_numberOfSteps += 2 * model.Links.Count;
				}
				if (CrossingReductionEnabled) {
					// With zero links this term is negative, so the total can fall below the real
					// work; the guard in OnLayoutStepPerformed only skips a total of zero or less.
					_numberOfSteps += 2 * (model.Links.Count - 1) * NumberCrossingReductionIterations;
				}
			} else {
				_numberOfSteps += 13 * _linksToBeRouted.Count;
				if (StraightRouteEnabled) {
					_numberOfSteps += 2 * _linksToBeRouted.Count;
				}
				if (CrossingReductionEnabled) {
					_numberOfSteps += 2 * (_linksToBeRouted.Count - 1) * NumberCrossingReductionIterations;
				}
			}
			// Incremental bookkeeping is skipped while routing on the temporary inter-graph model,
			// so its data always refers to the caller's own model.
			if (IncrementalMode && _interGraphLinksRoutingModel == null) {
				_numberOfSteps += model.Links.Count; //for ReplaceFixedPoints
				_numberOfSteps += 2 * model.Nodes.Count; //for CollectData
			}

			// init report
			_stoppedBeforeCompletion = false;
			// Fallback links from an earlier run are dropped so GetCalcFallbackLinks reports only
			// this run; the report counter was reset to zero above for the same reason.
			_fallbackLinks.Clear();

			LLGraph graph = new LLGraph(this, redraw);
			OnLayoutStepPerformedIfNeeded();
			graph.Attach(model, this);
			// Each phase runs only if no time limit or stop request has fired; once MayContinue
			// returns false it stays false for the rest of this run, so later phases are skipped
			// but detach and disposal below still happen.
			if (MayContinue() == true) {
				if (_linksToBeRouted == null) {
					graph.AttachAllLinks();
				} else {
					graph.AttachLinks(_linksToBeRouted);
				}
			}
			if (MayContinue() == true) {
				graph.CreateCompleteGrid();
			}
			if (MayContinue() == true) {
				graph.PrepareIncrementalLinks();
			}
			if (MayContinue() == true) {
				graph.RouteAttachedLinks();
			}

			// Incremental data is refreshed even when the run was stopped early, so a stopped run
			// still changes what the next Warm treats as already routed.
			if (IncrementalMode && _interGraphLinksRoutingModel == null) {
				GetIncrementalData().Update(this);
			}

			// Stopping is refused while the graph writes back and detaches, so a stop request
			// cannot interrupt the model in a half-updated state; it is allowed again only after
			// the report code is set.
			_allowStopImmediately = false;
			graph.Detach();

			graph.Dispose();
			IncreasePercentageComplete(100);
			OnLayoutStepPerformed(false, false);

			// A run cut short by time or a stop request is reported as StoppedAndInvalid rather
			// than LayoutDone, even though routes from finished phases may already be written.
			if (_stoppedBeforeCompletion) {
				report.Code = GraphLayoutReportCode.StoppedAndInvalid;
			} else {
				report.Code = GraphLayoutReportCode.LayoutDone;
			}
			_allowStopImmediately = true;
		}

		///<summary>
		///LongLinkLayout can produce reports of class <see cref="LongLinkLayoutReport"/>.
		///</summary>
		public override GraphLayoutReport CreateLayoutReport() {
			return new LongLinkLayoutReport();
		}

		/// <summary>
		/// Flag whether preserving fixed links is supported.
		/// Returns true.</summary>
		/// <seealso cref="GraphLayout.PreserveFixedLinks"/>
		public override bool SupportsPreserveFixedLinks() {
			return true;
		}

		/// <summary>
		/// Flag whether allowed time is supported
		/// Returns true.</summary>
		/// <seealso cref="GraphLayout.AllowedTime"/>
		public override bool SupportsAllowedTime() {
			return true;
		}

		/// <summary>
		/// Flags whether the layout can be interrupted while it is running.
		/// Returns true.</summary>
		public override bool SupportsStopImmediately() {
			return true;
		}

		/// <summary>
		/// Interrupts the layout as soon as possible.
		/// </summary>
		public override bool StopImmediately() {
			// A stop already in progress is acknowledged even while stops are being refused.
			if (IsStoppedImmediately()) return true;
			// While the graph is writing back results, stop requests are refused so the model is
			// not left half updated.
			if (_allowStopImmediately == false) return false;
			return base.StopImmediately();
		}

		/// <summary>
		///	Flags whether this layout supports progress bars and the corresponding events.
		/// Returns true.
		/// </summary>
		public override bool SupportsPercentageComplete() {
			return true;
		}

		/// <summary>
		///	Flags whether this layout supports LinkConnectionBoxProvider.
		///Returns true.
		/// </summary>
		/// <seealso cref="GraphLayout.LinkConnectionBoxProvider"/>
		public override bool SupportsLinkConnectionBox() {
			return true;
		}

		#region HorizontalGridOffset property

		/// <summary>
		/// Gets or sets the horizontal offset for the grid.
		///
		/// <p>LongLinkLayout routes link sections that are exactly horizontal or
		/// exactly vertical. The link sections that are exactly vertical lie on
		/// lines parallel to the y-axis. The first of these lines is set at
		/// <see cref="HorizontalGridBase"/>. The others are also equally spaced
		/// parallel to the y-axis, separated by
		/// <c>horizontalGridOffset</c>. The link sections that are exactly
		/// horizontal occur only in well defined areas. One way to make use of
		/// them is to make the <c>horizontalGridOffset</c> larger than the
		/// <see cref="VerticalGridOffset"/>. Then you can for example define a
		/// rectangular obstacle on the layout that covers the nodes and a vertical
		/// strip along the y-axis, so that the links can work their way around with
		/// vertical sections, routing in the resulting horizontal gaps, and then a
		/// bit of vertical routing around the gaps, if for example three links want
		/// to use the same gap.</p>
		///
		/// <p>The <c>gridOffset</c> must be greater than zero. The default is
		/// 5.0.</p>
		/// </summary>
		/// <seealso cref="HorizontalGridBase"/>
		/// <seealso cref="VerticalGridOffset"/>
		/// <seealso cref="AddRectObstacle"/>
		/// <seealso cref="AddLineObstacle"/>
		[DefaultValue(_defaultGridXOffset)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_HorizontalGridOffset_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		public float HorizontalGridOffset {
			get { return _gridXOffset; }
			set {
				// Zero is rejected as well as negatives, since a zero spacing gives no distinct
				// grid lines.
				if(value <= 0f){
					throw new ArgumentException("negative or zero grid offset: " + value);
				}
				if ( value != _gridXOffset ) {
					_gridXOffset = value;
					OnParameterChanged("HorizontalGridOffset");
				}
			}
		}
		#endregion

		#region VerticalGridOffset property

		/// <summary>
		/// Gets or sets the vertical offset for the grid.
		///
		/// <p>Used and described in detail in
		/// <see cref="HorizontalGridOffset"/>.</p>
		///
		/// <p>The <c>gridOffset</c> must be greater than zero. The default is
		/// 5.0.</p>
		/// </summary>
		/// <seealso cref="HorizontalGridOffset"/>
		[DefaultValue(_defaultGridYOffset)]
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_VerticalGridOffset_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		public float VerticalGridOffset {
			get { return _gridYOffset; }
			set {
				// Zero is rejected as well as negatives, since a zero spacing gives no distinct
				// grid lines.
				if(value <= 0f){
					throw new ArgumentException("negative or zero grid offset: " + value);
				}
				if (value != _gridYOffset) {
					_gridYOffset = value;
					OnParameterChanged("VerticalGridOffset");
				}
			}
		}
		#endregion

		#region HorizontalGridBase property

		/// <summary>
		/// Gets or sets the horizontal base of the grid.
		///
		/// <p> The link sections that are exactly vertical lie on lines parallel
		/// to the y-axis. LongLinkLayout tries to minimize the number of link
		/// sections that are vertical and outside the grid. The first line parallel
		/// to the y-axis on which links will be routed has an x-coordinate of
		/// <c>horizontalGridBase</c>. The other lines are equally spaced on either
		/// side of that one.</p>
		///
		/// <p>Used and described in detail in
		/// <see cref="HorizontalGridOffset"/>.</p>
		///
		/// <p>The <c>gridBase</c> must be greater than or equal to zero. The default
		/// is 0.0.</p>
		/// </summary>
		/// <seealso cref="HorizontalGridOffset"/>
		/// <seealso cref="VerticalGridBase"/>
		[Browsable(true)]
		[GraphLayoutDescription("LongLinkLayout_HorizontalGridBase_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultGridXBase)]
		[Localizable(false)]
		public float HorizontalGridBase {
			get { return _gridXBase; }
			set {
				if(value < 0) {
					throw new ArgumentException("negative grid coordinate: " + value);
				}
				if (value != _gridXBase) {
					_gridXBase = value;
					OnParameterChanged("HorizontalGridBase");
				}
			}
		}
		#endregion

		#region VerticalGridBase property

		/// <summary>
		/// Gets or sets the vertical  base of the grid.
		///
		/// <p>Used and described in detail in
		/// <see cref="HorizontalGridOffset"/>.</p>
		///
		/// <p>The <c>gridBase</c> must be greater than or equal to zero. The default
		/// is 0.0.</p>
		/// </summary>
		/// <seealso cref="HorizontalGridBase"/>
		[GraphLayoutDescription("LongLinkLayout_VerticalGridBase_Description")]
		[Browsable(true)]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultGridYBase)]
		[Localizable(false)]
		public float VerticalGridBase {
			get { return _gridYBase; }
			set {
				if(value < 0f){
					throw new ArgumentException("negative grid coordinate: " + value);
				}
				if (value != _gridYBase) {
					_gridYBase = value;
					OnParameterChanged("VerticalGridBase");
				}
			}
		}
		#endregion

		#region HorizontalMinOffset property

		/// <summary>
		/// Gets or sets the horizontal minimum offset value in the gaps between
		/// nodes and obstacles.
		///
		/// <p>Used and described in detail in
		/// <see cref="HorizontalGridOffset"/>.</p>
		///
		/// <p>Nodes have rectangular bounding boxes, and links will be routed with
		/// vertical sections in the gap between nodes. Links are routed in the centre
		/// of the gaps where possible, but if a link needs to accommodate another
		/// link, it might be forced to move outwards, until it reaches the node line
		/// plus the minimum offset length.</p>
		///
		/// <p>The horizontal minimum offset must be greater than or equal to zero.
		/// The default is 3.0.</p>
		/// </summary>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_HorizontalMinOffset_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultMinXOffset)]
		public float HorizontalMinOffset {
			get { return _minXOffset; }
			set {
				if(value < 0f){
					throw new ArgumentException("negative minimal offset: " + value);
				}
				if (value != _minXOffset) {
					_minXOffset = value;
					OnParameterChanged("HorizontalMinOffset");
				}
			}
		}
		#endregion

		#region VerticalMinOffset property

		/// <summary>
		/// Gets or sets the vertical minimum offset value in the gaps between
		/// nodes and obstacles.
		///
		/// <p>Used and described in detail in
		/// <see cref="HorizontalGridOffset"/>.</p>
		///
		/// <p>The vertical minimum offset must be greater than or equal to zero.
		/// The default is 3.0.</p>
		/// </summary>
		[GraphLayoutDescription("LongLinkLayout_VerticalMinOffset_Description")]
		[Localizable(false)]
		[Browsable(true)]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultMinYOffset)]
		public float VerticalMinOffset {
			get { return _minYOffset; }
			set {
				if(value < 0f){
					throw new ArgumentException("negative minimal offset: " + value);
				}
				if (value != _minYOffset) {
					_minYOffset = value;
					OnParameterChanged("VerticalMinOffset");
				}
			}
		}
		#endregion

		#region MinNodeCornerOffset property

		/// <summary>
		/// Gets or sets the minimum offset in the x-direction of the last
		/// link section away from the link's attachment point on a node.
		///
		/// <p>Links are attached to the nodes on the appropriate side. Unless
		/// <c>minNodeCornerOffset = 0.0</c>, links will always approach a node with
		/// vertical sections, even when the link attaches at the top or bottom side.
		/// (No horizontal link sections are adjacent to node lines.) The
		/// <c>minNodeCornerOffset</c> sets the minimum length of the last (and first)
		/// link sections.</p>
		/// </summary>
		/// <seealso cref="MinStartSegmentLength"/>
		/// <seealso cref="MinEndSegmentLength"/>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_MinNodeCornerOffset_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultMinNodeCornerOffset)]
		public float MinNodeCornerOffset {
			get { return _minNodeCornerOffset; }
			set {
				if(value < 0f){
					throw new ArgumentException("Negative minimal node corner offset: " + value);
				}
				if (value != _minNodeCornerOffset) {
					_minNodeCornerOffset = value;
					OnParameterChanged("MinNodeCornerOffset");
				}
			}
		}
		#endregion

		#region MinStartSegmentLength property

		/// <summary>
		/// Gets or sets the minimum start segment length of links.
		///
		/// <p>It must be greater than or equal to zero and the default is 10.</p>
		/// </summary>
		/// <seealso cref="MinEndSegmentLength"/>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_MinStartSegmentLength_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultMinStartEndSegmentLength)]
		public float MinStartSegmentLength {
			get { return _minStartSegmentLength; }
			set {
				if(value < 0f){
					throw new ArgumentException("Negative minimal start segment length: " + value);
				}
				if (value != _minStartSegmentLength) {
					_minStartSegmentLength = value;
					// A different start segment length changes every route's first segment, so
					// stored incremental routes are discarded.
					ClearIncrementalData();
					OnParameterChanged("MinStartSegmentLength");
				}
			}
		}
		#endregion

		#region MinEndSegmentLength property

		/// <summary>
		/// Gets or sets the minimum end segment length of links.
		///
		/// <p>It must be greater than or equal to zero and the default is 10.</p>
		/// </summary>
		/// <seealso cref="MinStartSegmentLength"/>
		[GraphLayoutDescription("LongLinkLayout_MinEndSegmentLength_Description")]
		[Localizable(false)]
		[Browsable(true)]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(_defaultMinStartEndSegmentLength)]
		public float MinEndSegmentLength {
			get { return _minEndSegmentLength; }
			set {
				if(value < 0f){
					throw new ArgumentException("Negative minimal end segment length: " + value);
				}
				if (value != _minEndSegmentLength) {
					_minEndSegmentLength = value;
					// A different end segment length changes every route's last segment, so stored
					// incremental routes are discarded.
					ClearIncrementalData();
					OnParameterChanged("MinEndSegmentLength");
				}
			}
		}
		#endregion

		#region AllowedTimePerLink property
		/// <summary>
		/// Gets or sets the maximal time in milliseconds allowed
		/// for each link to be routed from origin to destination.
		/// <p>The value of this parameter must be greater than zero.
		/// The default value is 2000 (2 seconds).</p>
		/// </summary>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_AllowedTimePerLink_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[DefaultValue(_defaultAllowedTimePerLink)]
		public long AllowedTimePerLink {
			get { return _allowedTimePerLink; }
			set {
				// Zero is rejected because a link would have no time at all to route.
				if(value <= 0) {
					throw new ArgumentException("Allowed time cannot be negativ or zero!");
				}
				if (value != _allowedTimePerLink) {
					_allowedTimePerLink = value;
					OnParameterChanged("AllowedTimePerLink");
				}
			}
		}

		#endregion

		#region MaxBackTrack property.

		/// <summary>
		/// Gets or sets the processor time parameter of
		/// <c>LongLinkLayout</c>.
		///
		/// <p><c>LongLinkLayout</c> uses a backtracking algorithm to produce link
		/// routings. Backtracking can at any step move backward through previous
		/// steps, and it stops either when a complete routing has been produced or if
		/// the number of steps backward becomes greater than
		/// <c>maxBackTrack</c> steps. The default is 30,000, and it needs to
		/// be adjusted jointly with the <see cref="AllowedTimePerLink"/>
		/// parameter, which can also stop the algorithm. Setting the
		/// <c>maxBackTrack</c> to a smaller value will ultimatley stop the
		/// algorithm earlier, and set the <c>allowedTimePerLink</c>
		/// to a smaller value will also stop the algorithm earlier.</p>
		/// </summary>
		/// <seealso cref="AllowedTimePerLink"/>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_MaxBacktrack_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[DefaultValue(_defaultMaxBacktrack)]
		public int MaxBacktrack {
			get { return _maxBackTrack; }
			set {
				if(value < 0) {
					throw new ArgumentException("Negative maximal number of backtrack steps: " + value);
				}
				if (value != _maxBackTrack) {
					_maxBackTrack = value;
					OnParameterChanged("MaxBacktrack");
				}
			}
		}
		#endregion

		#region GlobalLinkStyle property

		/// <summary>
		/// Gets or sets the GlobalLinkStyle that will be used for all links the layout
		/// routes, unless a link has its own link style specified with
		/// <see cref="SetLinkStyle"/>.
		///
		/// <p><c>LinkStyle</c> is set to be
		/// <see cref="LinkLayoutLinkStyle.Orthogonal"/> by
		/// default.</p>
		/// </summary>
		/// <seealso cref="SetLinkStyle"/>
		///
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		[GraphLayoutDescription("LongLinkLayout_LinkStyle_Description")]
		[DefaultValue(LinkLayoutLinkStyle.Orthogonal)]
		[Localizable(false)]
		public LinkLayoutLinkStyle LinkStyle {
			get { return (LinkLayoutLinkStyle)_globalLinkStyle; }
			set {
				if (value != LinkLayoutLinkStyle.Direct
					&& value != LinkLayoutLinkStyle.Orthogonal
					&& value != LinkLayoutLinkStyle.Mixed
					&& value != LinkLayoutLinkStyle.NoLink)
				{
					throw new ArgumentException("unsupported link style: " + (int)value);
				}

				// The style is stored as an int so it shares one representation with the per-link
				// parameter values.
				if ((int)value != _globalLinkStyle) {
					_globalLinkStyle = (int)value;
					ClearIncrementalData();
					OnParameterChanged("GlobalLinkStyle");
				}
			}
		}

		///<summary>
		///Sets the layout mode of the specified link.
		///The mode must be either <see cref="LinkLayoutLinkStyle.Direct"/>,
		///<see cref="LinkLayoutLinkStyle.Orthogonal"/> or
		///<see cref="LinkLayoutLinkStyle.NoLink"/>.
		///</summary>
		///
		public void SetLinkStyle(object link, LinkLayoutLinkStyle style) {

			// Per-link styles exclude Mixed, which is accepted only as the global style.
			switch(style) {
				case LinkLayoutLinkStyle.Direct :
				case LinkLayoutLinkStyle.Orthogonal :
				case LinkLayoutLinkStyle.NoLink :
					break;
				default:
					throw new ArgumentException("unsupported link style: " + (int)style);
			}

			// Only a link whose stored style actually changed is marked for incremental rerouting.
			bool shouldMark = LayoutParametersUtil.SetLinkParameter(
				this, link, LINK_STYLE_PROPERTY, (int)style, _defaultLinkStyle);
			if (shouldMark) {
				MarkForIncremental(link);
			}
		}

		///<summary>
		///Gets the style of the specified link.
		///</summary>
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue(LinkLayoutLinkStyle.Orthogonal)]
		[GraphLayoutDescription("LongLinkLayout_LinkStyle_Link_Description")]
		[GraphLayoutCategory("GraphLayoutCategory")]
		public virtual LinkLayoutLinkStyle GetLinkStyle(object link) {
			return (LinkLayoutLinkStyle)LayoutParametersUtil.GetLinkParameter(
				this, link, LINK_STYLE_PROPERTY, _defaultLinkStyle);
		}
		#endregion

		#region exhaustiveSearching property

		/// <summary>
		/// Gets or sets the flag whether exhaustive searching is used or not.
		///
		/// <p><c>exhaustiveSearching</c> is a boolean controlling the search
		/// algorithm used by LongLinkLayout. If
		/// <c>exhaustiveSearching==true</c> all possibiblities are tried for
		/// a drawing of a link. The results are generally better, but creating them
		/// takes more time. If <c>exhaustiveSearching==false</c>, which is the
		/// default, then porunctuated search is made for a good link routing. This
		/// means that in several stages some possibilities are either ignored, or
		/// given preference. If the
		/// <see cref="AllowedTimePerLink"/> is exceeded, all possibilities are
		/// tried, but in this way link routing computation is always finished after
		/// a known time on most platforms.</p>
		/// </summary>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_ExhaustiveSearching_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[DefaultValue(_defaultExhaustiveSearching)]
		public bool ExhaustiveSearching {
			get { return _exhaustiveSearching; }
			set {
				if (value != _exhaustiveSearching) {
					_exhaustiveSearching = value;
					OnParameterChanged("ExhaustiveSearching");
				}
			}
		}
		#endregion

		#region StraightRouteEnabled() property

		/// <summary>
		/// Flag whether orthogonal link sections along a straight line from origin
		/// attachment point to destination attachment point should be tried first.
		/// Default true.
		/// </summary>
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[DefaultValue(_defaultStraightRoute)]
		[GraphLayoutDescription("LongLinkLayout_StraightRouteEnabled_Description")]
		public bool StraightRouteEnabled {
			get { return _straightRoute; }
			set {
				if (value != _straightRoute) {
					_straightRoute = value;
					OnParameterChanged("StraightRouteEnabled");
				}
			}
		}
		#endregion

		#region CrossingReductionEnabled() property

		/// <summary>
		/// Flag wether crossing links should be untangled during
		/// the crossing reduction phase for orthogonal link sections.
		/// Default true.
		/// </summary>
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue(_defaultCrossingReduction)]
		[GraphLayoutDescription("LongLinkLayout_CrossingReductionEnabled_Description")]
		public bool CrossingReductionEnabled {
			get { return _crossingReduction; }
			set {
				if (value != _crossingReduction) {
					_crossingReduction = value;
					OnParameterChanged("CrossingReductionEnabled");
				}
			}
		}

		#endregion

		#region numberCrossingReductionIterations property

		/// <summary>
		/// Gets or sets the number of crossing reduction iterations
		/// performed by LongLinkLayout.
		///
		/// <p>The number of crossing reduction iterations must be zero or
		/// greater. The default is 2.</p>
		///
		/// <p>When an intermediate link arrangement has been produced, the link
		/// layout have the possibility to perform a so called
		/// <i>crossing reduction</i> on this link arrangement, if it contains any
		/// crossings. A crossing reduction is basically a translation of the
		/// <i>maximum independent edge set</i> problem into an <i>MT0</i>-routing
		/// problem and it's is performed the following way. The crossings in the
		/// intermediate link arrangement are collected and stored in a so called
		/// <i>crossing graph</i>, a graph containing all the crossings as its nodes
		/// and with a link between two nodes there, if the sections that are in
		/// the crossings meet as inner points. ILOG Diagrammer Layout tries then to
		/// detect a maximum independent edge set using certain heuristics. This is
		/// normally possible, if there are not too many crossings in the
		/// arrangement. If such an edge set was found, the corresponding sections
		/// get MT0-routing orders in the link arrangement. Also bends that do not
		/// have *-sections anymore are removed and so no crossings have to be
		/// drawn at all for the sections of high priority. The procedure can be
		/// performed more than once. Between the different iterations, techniques
		/// similar to compaction are used to get a more dense link arrangement.</p>
		///
		/// <p>If the link arrangement does not contain any crossings, it does not
		/// process crossing reduction. If there are crossings in a
		/// partial link arrangement and the processing of a crossing reduction
		/// iteration has debouched to a result, this is only taken as the link
		/// arrangement to proceed with, if it has less crossings that the prior one
		/// and a better priority than any other result obtained before.</p>
		///
		/// <p>Increasing the number of crossing reduction phases may yield better
		/// and more dense results. On the other hand, increasing
		/// the number of crossing reduction iterations obviously needs more
		/// time, and especially the shapes of the links are more irregular.
		/// After final processing for links and track assignment a sequel of a
		/// crossing reduction iteration may cause large bends that attract more
		/// attention.</p>
		/// </summary>
		[GraphLayoutDescription("LongLinkLayout_NumberCrossingReductionIterations_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue(_defaultNumberCrossingReductionIterations)]
		public int NumberCrossingReductionIterations {
			get { return _numberCrossingReductionIterations; }
			set {
				if(value < 0) {
					throw new ArgumentException("Negative number of crossing iterations: " + value);
				}
				if (value != _numberCrossingReductionIterations) {
					_numberCrossingReductionIterations = value;
					OnParameterChanged("NumberCrossingReductionIterations");
				}
			}
		}
		#endregion

		#region OriginPointMode property

		/// <summary>
		/// Gets or sets the global <c>originPointMode</c>.
		///
		/// <p>When a link is laid out LongLinkLayout might move the link's
		/// origin connection point (if allowed by the origin node constraints).
		/// Whether the connection point may be moved or not depends on its
		/// <i>mode</i>. When a link is created the origin connection point
		/// has a mode, too. So, in this sense the LongLinkLayout
		/// may not change the origin connection point of a link arbitrarily.
		/// However, there is a <i>global</i> and a <i>local</i> mode. The local
		/// mode refers to the mode of the link's origin connection point and the
		/// global mode to the mode of all the link origin connection points
		/// that do not have a valid mode (any longer). The
		/// <c>originConnectionPointMode</c> of a link
		/// can be anyone of the described modes.</p>
		///
		/// <p>This method is very similar to <c>originPointMode</c>.
		/// In fact, they do the same always, except if the
		/// is <see cref="ConnectionPointMode.Mixed"/>. This mode refers to the
		/// distinction of local and global. So, unless no mixed modes are passed
		/// to an <c>Layout</c>,it will never be necessary to use
		/// <c>setOriginPointMode</c> at that end.</p>
		///
		/// <p>To prevent LongLinkLayout from changing a link connection point,
		/// the mode must be set to either <see cref="ConnectionPointMode.Fixed"/>
		/// or <see cref="ConnectionPointMode.Mixed"/>.</p>
		///
		/// <p>The default value is <see cref="ConnectionPointMode.Free"/>.</p>
		/// </summary>
		/// <seealso cref="ConnectionPointMode"/>
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		[Localizable(false)]
		[DefaultValue(ConnectionPointMode.Free)]
		[GraphLayoutDescription("LongLinkLayout_OriginPointMode_Description")]
		public ConnectionPointMode OriginPointMode {
			get { return (ConnectionPointMode)_originPointMode;}
			set {
				switch(value) {
					case ConnectionPointMode.Free:
					case ConnectionPointMode.Fixed:
					case ConnectionPointMode.Mixed:
						// The change event uses the name GlobalOriginPointMode, not the property
						// name.
						if( _originPointMode != (int)value) {
							_originPointMode = (int)value;
							OnParameterChanged("GlobalOriginPointMode");
						}
						return;
				}
				throw new ArgumentException("Unsupported mode: " + (int)value);
			}
		}
		#endregion

		#region DestinationPointMode property

		/// <summary>
		/// Gets or sets the global <c>destinationPointMode</c>.
		/// <p>This is described in more detail in
		/// <see cref="OriginPointMode"/>, which applies similarly for the
		/// destination point of links.</p>
		/// <p>The default value is
		/// <see cref="ConnectionPointMode.Free"/>.</p>
		/// </summary>
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue(ConnectionPointMode.Free)]
		[GraphLayoutDescription("LongLinkLayout_DestinationPointMode_Description")]
		public ConnectionPointMode DestinationPointMode{
			get { return (ConnectionPointMode)_destinationPointMode;}
			set {
				switch(value) {
					case ConnectionPointMode.Free:
					case ConnectionPointMode.Fixed:
					case ConnectionPointMode.Mixed:
						// The change event uses the name GlobalDestinationPointMode, not the
						// property name.
						if( _destinationPointMode != (int)value) {
							_destinationPointMode = (int)value;
							OnParameterChanged("GlobalDestinationPointMode");
						}
						return;
				}

				throw new ArgumentException("Unsupported mode: " + (int)value);
			}
		}

		///<summary>
		///Sets the point mode of the specified link's origin point.
		///The mode must be either <see cref="ConnectionPointMode.Free"/>
		///or <see cref="ConnectionPointMode.Fixed"/>.
		///</summary>
		///
		public void SetOriginPointMode(object link, ConnectionPointMode mode){

			// Per-link modes exclude Mixed; Mixed is only a global mode that tells the layout to
			// consult these per-link values.
			switch(mode) {
				case ConnectionPointMode.Free :
				case ConnectionPointMode.Fixed :
					LayoutParametersUtil.SetLinkParameter(this, link, ORIGIN_POINT_MODE_PROPERTY,
						(int)mode, _defaultOriginPointMode);
					break;
				default :
					throw new ArgumentException("Unsupported mode: " + (int)mode);
			}
		}

		///<summary>
		///Gets the point mode of the specified link's origin point.
		///</summary>
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_OriginPointMode_Link_Description")]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[DefaultValue(ConnectionPointMode.Free)]
		[Browsable(true)]
		public virtual ConnectionPointMode GetOriginPointMode(object link) {
			return (ConnectionPointMode)LayoutParametersUtil.GetLinkParameter(
				this, link, ORIGIN_POINT_MODE_PROPERTY, _defaultOriginPointMode);
		}

		///<summary>
		///Sets the point mode of the specified link's destination point.
		///The mode must be either <see cref="ConnectionPointMode.Free"/> or
		///<see cref="ConnectionPointMode.Fixed"/>.
		///</summary>
		///
		public void SetDestinationPointMode(object link, ConnectionPointMode mode) {
			// As with origins, Mixed is accepted only as the global mode.
			switch(mode) {
				case ConnectionPointMode.Free :
				case ConnectionPointMode.Fixed :
					LayoutParametersUtil.SetLinkParameter(this, link,
						DESTINATION_POINT_MODE_PROPERTY, (int)mode, _defaultDestinationPointMode);
					break;
				default :
					throw new ArgumentException("Unsupported mode: " + (int)mode);
			}
		}

		///<summary>
		/// Gets the point mode of the specified link's destination point.
		///</summary>
		[DefaultValue(ConnectionPointMode.Free)]
		[GraphLayoutCategory("GraphLayoutCategory")]
		[Browsable(true)]
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_DestinationPointMode_Link_Description")]
		public virtual ConnectionPointMode GetDestinationPointMode(object link) {
			return (ConnectionPointMode)LayoutParametersUtil.GetLinkParameter(
				this, link, DESTINATION_POINT_MODE_PROPERTY, _defaultDestinationPointMode);
		}

		internal bool IsFromPointFixed(object link) {
			// The global mode decides first: Fixed pins every origin, Free respects only
			// connection points pinned in the model, and Mixed also honours the per-link mode.
			switch (OriginPointMode) {
				case ConnectionPointMode.Free :
					return GetGraphModel().HasPinnedConnectionPoint(link, true);
				case ConnectionPointMode.Fixed :
					return true;
				case ConnectionPointMode.Mixed :
					return	GetOriginPointMode(link) == ConnectionPointMode.Fixed
					 	|| GetGraphModel().HasPinnedConnectionPoint(link, true);
			}
			// Reached only if the stored global mode holds a value outside the three accepted by
			// the property setter.
			throw new Exception("unsupported mode: " + (int)OriginPointMode);
		}

		internal bool IsToPointFixed(object link) {
			switch (DestinationPointMode) {
				case ConnectionPointMode.Free :
					return GetGraphModel().HasPinnedConnectionPoint(link, false);
				case ConnectionPointMode.Fixed :
					return true;
				case ConnectionPointMode.Mixed :
					return	GetDestinationPointMode(link) == ConnectionPointMode.Fixed
					 	|| GetGraphModel().HasPinnedConnectionPoint(link, false);
			}
			// Reached only if the stored global mode holds a value outside the three accepted by
			// the property setter.
			throw new Exception("unsupported mode: " + (int)DestinationPointMode);
		}
		#endregion

		#region IncrementalMode property

		/// <summary>
		/// Gets or sets the flag value whether incremental routing is enable or not.
		///
		/// <p>The default value is false.</p>
		/// </summary>
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_IncrementalMode_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[DefaultValue(false)]
		[Browsable(true)]
		public bool IncrementalMode {
			// Incremental mode is represented only by the presence of incremental data, so there
			// is no separate flag to keep in step.
			get { return (_incrementalData != null); }
			set {
				if (value) {
					if (_incrementalData == null) {
						_incrementalData = new LLIncrementalData();
						OnParameterChanged("IncrementalMode");
						// Enabling incremental mode records the current parameters at once, so the
						// first Warm already has a baseline to compare against.
						_incrementalData.Update(this);
					}
				} else {
					if (_incrementalData != null) {
						_incrementalData = null;
						OnParameterChanged("IncrementalMode");
					}
				}
			}
		}

		internal LLIncrementalData GetIncrementalData(){
			return _incrementalData;
		}

		/// <summary>
		/// Parameters that change routing geometry call this to discard what incremental mode has
		/// learned; it replaces the data with a fresh empty object so that incremental mode stays
		/// on, and does nothing when the mode is off.
		/// </summary>
		private void ClearIncrementalData() {
			if (this._incrementalData != null) {
				_incrementalData = new LLIncrementalData();
			}
		}
		#endregion

		#region IncrementalConnectionPreserving property

		/// <summary>
		/// Gets or sets the flag indicating whether to cling to given link sections
		/// as much as possible in incremental mode.
		///
		/// <p>This method can only have an effect if the
		/// <c>incrementalMode</c> is on.</p>
		///
		/// <p>The default value is false.</p>
		/// </summary>
		/// <seealso cref="IncrementalMode"/>
		[Localizable(false)]
		[Browsable(true)]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[DefaultValue(false)]
		[GraphLayoutDescription("LongLinkLayout_IncrementalConnectionPreserving_Description")]
		public bool IncrementalConnectionPreserving {
			get { return _incrementalConnectionPreserving; }
			set {
				if (value != this._incrementalConnectionPreserving) {
					_incrementalConnectionPreserving = value;
					OnParameterChanged("IncrementalConnectionPreserving");
				}
				// Incremental data is refreshed on every set, even when the value is unchanged.
				if (this._incrementalData != null) {
					_incrementalData.Update(this);
				}
			}
		}
		#endregion

		/// <summary>
		/// Marks a link for incremental relayout.
		/// </summary>
		public void MarkForIncremental(object link) {
			// Marking does nothing when incremental mode is off; otherwise the link's stored
			// routing is forgotten and parameters are flagged stale, so the next run reroutes it.
			if (GetIncrementalData() != null) {
				this.GetIncrementalData().Clear(link);
				ParametersUpToDate = false;
			}
		}

		#region InterGraphLinksMode property

		/// <summary>
		/// Gets or sets the flag whether all links in a diagram should be
		/// treated normally or the LongLinkLayout should just route the links
		/// between the subgraphs (and their combined links).
		/// <p>The default is true.</p>
		/// </summary>
		/// <seealso cref="CombinedInterGraphLinksMode"/>
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue(_defaultInterGraphLinksMode)]
		[GraphLayoutDescription("LongLinkLayout_InterGraphLinksMode_Description")]
		public bool InterGraphLinksMode {
			get { return _interGraphLinksMode; }
			set {
				if (value != _interGraphLinksMode) {
					_interGraphLinksMode = value;
					OnParameterChanged("InterGraphLinksMode");
				}
			}
		}
		#endregion

		#region CombinedInterGraphLinksMode property

		/// <summary>
		/// Gets or sets the flag whether LongLinkLayout should create combined inter
		/// graph links and treat:
		///
		///		<ul>
		///		<li>
		///			the inter graph links as if they were nodes in a subgraph for the
		///			purposes of layout and
		///		</li>
		///		<li>
		///			the real nodes in the subgraphs as if they were obstacles.
		///		</li>
		///		</ul>
		///
		/// <p>When you want to rewire inter-graph links coming out of a network, it
		/// may be helpful to summarise all the inter-graph links into one link normal
		/// link between the subgraphs and then use propagation as a fast method to
		/// find a good enough overall solution. If the first propagation response is
		/// not good enough, do not use the inter graph links and the other graphs and
		/// their links ever again, but produce a new subordered drawing and then
		/// finetune with a second subordered drawing of the original model. The reason
		/// to use a subordered drawing for the second propagation try is that a filled
		/// track gets a better score than an empty one.</p>
		///
		/// <p>When <c>true</c> LongLinkLayout will treat the inter graph links as if
		/// they were nodes and the real nodes in the subgraphs as if they were
		/// obstacles. The default is <c>true</c>.</p>
		/// </summary>
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_CombinedInterGraphLinksMode_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		[DefaultValue(_defaultCombinedInterGraphLinksMode)]
		public bool CombinedInterGraphLinksMode {
			get { return _combinedInterGraphLinksMode; }
			set {
				if (value != _combinedInterGraphLinksMode) {
					_combinedInterGraphLinksMode = value;
					OnParameterChanged("CombinedInterGraphLinksMode");
				}
			}
		}
		#endregion

		#region NodeObstacleEnabled property

		/// <summary>
		/// Gets or sets the flag whether nodes are treated as obstacles or not.
		///
		/// <p>A link cannot cross a node, so when a link is routed and
		/// an obstacle is in its way, it will be forced to make a detour around the
		/// obstacle.
		/// This flag decides whether to use nodes as obstacles or not. </p>
		///
		/// <p>When laying out a subgraph this method is used to tell the layout to
		/// treat each of the nodes not in the subgraph as an obstacle for theorthogonal
		/// links inside the subgraph.</p>
		///
		/// <p>The default is <c>true.</c></p>
		///
		/// </summary>
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_NodeObstacleEnabled_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool NodeObstacleEnabled {
			get { return _nodeObstacleEnabled; }
			set {
				if (value != _nodeObstacleEnabled) {
					_nodeObstacleEnabled = value;
					OnParameterChanged("NodeObstacleEnabled");
				}
			}
		}
		#endregion

		#region LinkObstacleEnabled property

		/// <summary>
		/// Gets or sets the flag whether links are treated as obstacles or not.
		///
		/// <p>Two links cannot cross, so when a link is routed and
		/// an obstacle is in its way, it will be forced to make a detour around
		/// the obstacle.
		/// This flag decides whether to use links as obstacles or not.</p>
		///
		/// <p>When laying out a subgraph this method is used to tell the layout to
		/// treat each of the links not in the subgraph as an obstacle for the orthogonal
		/// links inside the subgraph.</p>
		///
		/// <p>The default is <c>true.</c></p>
		/// </summary>
		[Localizable(false)]
		[GraphLayoutDescription("LongLinkLayout_LinkObstacleEnabled_Description")]
		[GraphLayoutCategory("LongLinkLayout_Layout_Category")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool LinkObstacleEnabled {
			get { return _linkObstacleEnabled; }
			set {
				if (value != _linkObstacleEnabled) {
					_linkObstacleEnabled = value;
					OnParameterChanged("LinkObstacleEnabled");
				}
			}
		}
		#endregion

		#region Obstacle handling methods

		/// <summary>
		/// Adds a rectangular obstacle to the obstacles that are used when routing
		/// links.
		///
		/// <p>An obstacle is a free-form area that a link cannot cross. (Node bounding
		/// boxes are also obstacles.)</p>
		///
		/// <p>Rectangles with zero width or zero height count as lines, and will not work
		/// for rectangular obstacles.</p>
		/// </summary>
		public void AddRectObstacle(Rectangle2D obstacleBoundingBox) {
			_rectObstacles.Add(obstacleBoundingBox);
			OnParameterChanged("Obstacles");
		}

		/// <summary>
		/// Removes all the rectangular obstacles to the obstacles that are used when routing
		/// links.
		/// </summary>
		public void RemoveAllRectObstacles() {
			_rectObstacles.Clear();
			OnParameterChanged("Obstacles");
		}

		/// <summary>INTERNAL.</summary>
		internal ArrayList GetRectObstacles() {
			return _rectObstacles;
		}

		/// <summary>
		/// Adds a horizontal or vertical line obstacle.
		/// <p>An obstacle is a free form area that a link cannot cross. (Node bounding
		/// boxes are also obstacles.)</p>
		///
		/// <p>A link might be allowed if its start or end segment lines up neatly with
		/// a line obstacle.</p>
		///
		/// <p>Horizontal line obstacles are rectangles with zero height and vertical
		/// line obstacles are rectangles with zero width.</p>
		///
		/// <p>Links can't fold back on themselves or something similar, even if they share
		/// an end with a line.</p>
		/// </summary>
		public void AddLineObstacle(Rectangle2D obstacleBoundingBox) {
			// A line obstacle must be degenerate in at least one dimension; a rectangle with area
			// is rejected here and belongs in AddRectObstacle.
			if(obstacleBoundingBox.Width != 0 && obstacleBoundingBox.Height != 0) {
				throw new ArgumentException("line obstacle must have zero width or zero height");
			}
			_lineObstacles.Add(obstacleBoundingBox);
			OnParameterChanged("Obstacles");
		}

		/// <summary>
		/// Adds a horizontal or vertical line obstacle.
		/// <p>An obstacle is a freeform area that an orthogonal link cannot cross.
		/// Node bounding boxes are also obstacles.)</p>
		///
		/// <p>A node could be allowed if its start or end segment lines up neatly with
		/// a line obstacle.</p>
		///
		/// <p>Horizontal line obstacles are rectangles with zero height and vertical
		/// line obstacles are rectangles with zero width.</p>
		///
		/// <p>Links can't fold back on themselves or something similar, even if they share
		/// an end with a line.</p>
		/// </summary>
		public void AddLineObstacle(Point2D p1, Point2D p2 ){
			// Point-pair obstacles are kept in two parallel lists; the entry at the same index in
			// each list forms one line, so both must always be added and cleared together.
			_lineFromObstacles.Add(p1);
			_lineToObstacles.Add(p2);
			OnParameterChanged("Obstacles");
		}

		/// <summary>
		/// Removes all line obstacles.
		/// </summary>
		public void RemoveAllLineObstacles() {
			_lineObstacles.Clear();
			_lineFromObstacles.Clear();
			_lineToObstacles.Clear();
			OnParameterChanged("Obstacles");
		}

		/// <summary>INTERNAL.</summary>
		internal ArrayList GetLineObstacles() {
			return _lineObstacles;
		}

		/// <summary>INTERNAL.</summary>
		internal ArrayList GetFromLineObstacles() {
			 return _lineFromObstacles;
		}

		/// <summary>INTERNAL.</summary>
		internal ArrayList GetToLineObstacles() {
			 return _lineToObstacles;
		}

		/// <summary>INTERNAL.</summary>
		internal void AddCalcFallbackLink(object link) {
			((LongLinkLayoutReport)GetLayoutReport()).IncrNumberOfFallbackLinks();
			_fallbackLinks.Add(link);
		}

		/// <summary>
		/// Returns an enumeration of all links that could not be routed. 
		/// </summary>
		public System.Collections.ICollection GetCalcFallbackLinks() {
			// Returns a new collection built from the internal list, so callers cannot alter the
			// layout's own record of fallback links.
			return TranslateUtil.JavaStyleEnum2Collection(
				TranslateUtil.Collection2JavaStyleEnum(_fallbackLinks));
		}
		#endregion

		#region FallbackRouteEnabled property

		/// <summary>
		/// Gets or sets the flag whether to generate a fallback link routing
		/// if the completion of the link routing algorithm has terminated without
		/// results. If the fallback routing is enabled and the link routing
		/// computation for a link cannot be completed in the allotted time, a
		/// simple fall-back routing will be generated. The fallback routing route
		/// for a link starts at its origin, follows a vertical line towards the
		/// destination, and then connects back onto the destination node.
		/// <p>The fallback routing is enabled by default.</p>
		/// </summary>
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[GraphLayoutDescription("LongLinkLayout_FallbackRouteEnabled_Description")]
		[DefaultValue(true)]
		[Browsable(true)]
		[Localizable(false)]
		public bool FallbackRouteEnabled {
			get { return _fallbackRouteEnabled; }
			set {
				if (value != _fallbackRouteEnabled) {
					_fallbackRouteEnabled = value;
					OnParameterChanged("FallbackRouteEnabled");
				}
			}
		}
		#endregion

		#region NodeBoxProvider property

		/// <summary>
		/// Gets or sets the <see cref="INodeBoxProvider"/> that supplies
		/// bounding boxes for node obstacles.
		/// <p>The default is <c>null</c>.</p>
		/// </summary>
		[Localizable(false)]
		[Browsable(true)]
		[DefaultValue((string)null)]
		[GraphLayoutDescription("LongLinkLayout_NodeBoxProvider_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		public virtual INodeBoxProvider NodeBoxProvider {
			get { return _nodeBoxInterfaceForObstacle; }
			set {
				if (value != _nodeBoxInterfaceForObstacle) {
					_nodeBoxInterfaceForObstacle = value;
					OnParameterChanged("NodeBoxInterface");
					ClearIncrementalData();
				}
			}
		}
		#endregion

		internal InternalRect GetNodeBoxForConnection(object node) {
			IGraphModel model = GetGraphModel();
			// For connection points the link connection box provider comes first, then the
			// obstacle node box provider, then the plain bounding box; obstacles never use the
			// connection box provider.
			if (LinkConnectionBoxProvider != null) {
				if(model is SubgraphData) {
					return TranslateUtil.Rectangle2D2InternalRect(
						((SubgraphData)model).GetNodeBox(LinkConnectionBoxProvider, node));
				}
				return TranslateUtil.GetBox(LinkConnectionBoxProvider, model, node);
			}
			if (_nodeBoxInterfaceForObstacle != null) {
				if (model is SubgraphData) {
					return TranslateUtil.Rectangle2D2InternalRect(
						((SubgraphData)model).GetNodeBox(
							_nodeBoxInterfaceForObstacle,
							node));
				} 
				return TranslateUtil.GetBox(_nodeBoxInterfaceForObstacle, model, node);
			}
			return GetNodeBox(node);
		}

		internal InternalRect GetNodeBoxForObstacle(object node) {
			IGraphModel model = GetGraphModel();
			if (_nodeBoxInterfaceForObstacle != null) {
				if (model is SubgraphData) {
					return TranslateUtil.Rectangle2D2InternalRect(
						((SubgraphData)model).GetNodeBox(
							_nodeBoxInterfaceForObstacle,
							node));
				}
				return TranslateUtil.GetBox(_nodeBoxInterfaceForObstacle, model, node);
			}
			return GetNodeBox(node);
		}

		private InternalRect GetNodeBox(object node) {
			IGraphModel model = GetGraphModel();
			return	GraphModelUtil.BoundingBox(model, node);
		}

		#region NodeConnector properties

		/// <summary>
		/// Gets or sets the side to node filter, that specifies on what side
		/// p. 47 what links should go to.
		/// <p>The default is <c>null</c>.</p>
		/// </summary>
		[Browsable(true)]
		[Localizable(false)]
		[DefaultValue((string)null)]
		[GraphLayoutDescription("LongLinkLayout_NodeSideFilter_Description")]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		public INodeSideFilter NodeSideFilter {
			get { return _nodeSideFilter; }
			set {
				if (value != _nodeSideFilter) {
					_nodeSideFilter = value;
					OnParameterChanged("NodeSideFilter");
					ClearIncrementalData();
				}
			}
		}
		#endregion

		#region LongLinkTerminationPointFilter property

		/// <summary>
		/// Gets or sets the filter that filters termination points on
		/// node sides. The filter is applied to every termination point
		/// of every link, if defined.
		///
		/// <p>The default value is <c>null</c></p>
		/// </summary>
		[DefaultValue((string)null)]
		[GraphLayoutCategory("LongLinkLayout_Expert_Category")]
		[GraphLayoutDescription("LongLinkLayout_TerminationPointFilter_Description")]
		[Browsable(true)]
		[Localizable(false)]
		public ILongLinkTerminationPointFilter TerminationPointFilter {
			get { return _terminationPointFilter; }
			set {
				if (value != _terminationPointFilter) {
					_terminationPointFilter = value;
					OnParameterChanged("TerminationPointFilter");
					ClearIncrementalData();
				}
			}
		}
		#endregion

		internal SubgraphData GetInterGraphLinksRoutingModel(){
			return _interGraphLinksRoutingModel;
		}

		internal int GetTerminationPointPenalty(
			object link,
			object node,
			bool origin,
			float startX,
			float startY,
			int side,
			int proposedPenalty)
		{
			// A termination point filter takes precedence; when set, the node side filter is never
			// consulted.
			ILongLinkTerminationPointFilter terminationPointFilter = TerminationPointFilter;
			if (terminationPointFilter != null) {
				InternalPoint point = new InternalPoint(startX, startY);
				IGraphModel model = GetGraphModel();
				// On the substitute inter-graph model, filters receive the original node, link and
				// model so user code sees its own objects; if either original is missing, the
				// substitute objects are passed instead.
				if (model is SubgraphData) {
					object originalNode = ((SubgraphData)model).GetOriginal(node);
					object originalLink = ((SubgraphData)model).GetOriginal(link);
					if (originalNode != null && originalLink != null) {
						model = ((SubgraphData)model).GetOriginalGraphModel(node);
						node = originalNode;
						link = originalLink;
					}
				}
				return TranslateUtil.GetPenalty(terminationPointFilter, model, link, origin, node, point, (NodeSide) side, proposedPenalty);
			}

			INodeSideFilter nodeSideFilter = NodeSideFilter;
			if (nodeSideFilter != null) {
				IGraphModel model = GetGraphModel();
				if (model is SubgraphData) {
					object originalNode = ((SubgraphData)model).GetOriginal(node);
					object originalLink = ((SubgraphData)model).GetOriginal(link);
					if (originalNode != null && originalLink != null) {
						model = ((SubgraphData)model).GetOriginalGraphModel(node);
						node = originalNode;
						link = originalLink;
					}
				}
				if (nodeSideFilter.Accept(model, link, origin, node, (NodeSide) side)) {
					return proposedPenalty;
				} else {
					// int.MaxValue marks a side the filter rejects; the penalty is meant to make
					// that side the worst possible choice rather than forbid it outright.
					return int.MaxValue; // punish if not matching
				}
			}
			return proposedPenalty;
		}

		internal void AddStepCount(int x) {
			_stepCount += x;
		}

		/// <summary>
		/// This method computes the percentage complete and is called every time
		/// the layout completes a certain amount of work.
		///
		/// <p>The method computes the layout's percentage complete and stores it
		/// in the <see cref="ILayout.PercentageComplete"/> and calls
		/// its superclass's method to modify the layout executor's progress bar
		/// accordingly.</p>
		///
		/// </summary>
		/// <param name="layoutStarted"> specifies whether the method is being
		/// called because the layout started executing</param>
		/// <param name="layoutFinished">specifies whether the method is being
		/// called because the layout finished executing</param>
		public override void OnLayoutStepPerformed(bool layoutStarted, bool layoutFinished) {
			if (_numberOfSteps > 0) {
				// Integer division: this is zero until the step count reaches the total, so
				// progress moves in whole multiples of the total. Example: 93 of 187 steps adds 0.
				IncreasePercentageComplete(_stepCount/_numberOfSteps);
			}
			base.OnLayoutStepPerformed(layoutStarted, layoutFinished);
		}

		internal bool MayContinue() {
			if (!_stoppedBeforeCompletion) {
				// Once a stop is seen it latches; time and stop state are not checked again in
				// this run.
				_stoppedBeforeCompletion = IsLayoutTimeElapsed() || IsStoppedImmediately();
			}
			return !_stoppedBeforeCompletion;
		}

		#region InternalState and IncrementalData

		///<summary>
		///Flag whether to preserve all connections that have been
		///fixed by addTraceLink via ViewLayouter or setTraceLinkFixed through
		///ViewLayouter.
		///</summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[Localizable(false)]
		public override bool PreserveFixedLinks {
			get { return base.PreserveFixedLinks; }
			set { base.PreserveFixedLinks = value; }
		}

		///<summary>
		///Getter/Setter method for the field allowedTime.
		///</summary>
		[DefaultValue(32000L)]
		[Localizable(false)]
		[Browsable(true)]
		public override long AllowedTime {
			get { return base.AllowedTime; }
			set { base.AllowedTime = value; }
		}

		/// <summary>
		/// Specifies the <see cref="ILinkConnectionBoxProvider"/> to be used by
		/// this layout.
		/// </summary>
		[DefaultValue((string)null)]
		[Localizable(false)]
		[Browsable(true)]
		[System.ComponentModel.TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutGenericProviderConverter))]
		public override ILinkConnectionBoxProvider LinkConnectionBoxProvider {
			get { return base.LinkConnectionBoxProvider; }
			set {
				ILinkConnectionBoxProvider boxProvider = value;
				// Incremental data is reset before the provider changes, because connection boxes
				// decide where stored routes meet their nodes.
				if (boxProvider != this.LinkConnectionBoxProvider) {
					ClearIncrementalData();
					base.LinkConnectionBoxProvider = boxProvider;
				}
			}
		}
		#endregion

		#region fields

		//basic layout parameters
		private int			_globalLinkStyle;
		private float		_gridXBase;
		private float		_gridYBase;
		private float		_gridXOffset;
		private float		_gridYOffset;
		private float		_minXOffset;
		private float		_minYOffset;
		private float		_minNodeCornerOffset;
		private float		_minStartSegmentLength;
		private float		_minEndSegmentLength;
		private int			_numberCrossingReductionIterations;
		private long		_allowedTimePerLink;
		private bool		_exhaustiveSearching;
		private bool		_crossingReduction;
		private bool		_straightRoute;
		private int			_maxBackTrack;
		private int			_originPointMode;
		private int			_destinationPointMode;
		private	bool		_nodeObstacleEnabled;
		private	bool		_linkObstacleEnabled;
		private bool		_interGraphLinksMode;
		private bool		_combinedInterGraphLinksMode;

		//model data created transiently while laying out
		private SubgraphData _interGraphLinksRoutingModel;
		private ArrayList	_rectObstacles;
		private ArrayList	_lineObstacles;
		private ArrayList	_lineFromObstacles;
		private ArrayList	_lineToObstacles;
		private ArrayList	_linksToBeRouted;
		private ArrayList	_fallbackLinks;
		private	bool		_fallbackRouteEnabled;
		private LLIncrementalData _incrementalData;
		private bool		_incrementalConnectionPreserving;
		private	INodeBoxProvider _nodeBoxInterfaceForObstacle;
		private INodeSideFilter _nodeSideFilter;
		private ILongLinkTerminationPointFilter _terminationPointFilter;

		//layout flow control
		internal	bool	_allowStopImmediately;
		private		bool	_stoppedBeforeCompletion;
		private		int		_numberOfSteps;
		private		int		_stepCount;
		#endregion fields
	}
}
