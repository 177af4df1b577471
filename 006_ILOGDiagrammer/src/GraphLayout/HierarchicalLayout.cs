/*
 * Lays out a graph in levels. The class holds global options in fields and per-node or per-link
 * options through LayoutParametersUtil under string keys, where Unspecificed (-1) usually marks an
 * absent value. Layout builds an HGraph from the attached graph model and copies the options into
 * it with TransferLayoutOptions. It then runs a fixed chain of phases: leveling, level building,
 * crossing reduction, node placement, connectors, link straightening, orthogonal or polyline
 * routing and final correction. Each phase is gated by MayContinue, which latches once time runs
 * out or a stop is requested. Setters validate their input and raise OnParameterChanged only when
 * the stored value really changes.
 */
using System;
using System.ComponentModel;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;

namespace ILOG.Diagrammer.GraphLayout {
  /// <summary>
  /// The Hierarchical Layout organizes diagrams according to their hierarchical
  /// structure. 
  /// Detailed information about this algorithm
  /// can be found in the <a href='..\..\manual\guide\GraphLayout_HierarchicalLayout_Overview.html'>Hierarchical Layout Overview</a> section of the manual.
  /// <para>
  /// <img src='..\..\images\layout-HierarchicalLayout-snapshot.gif'></img>
  /// </para>
  /// <para>
  /// Example graph: an instance of HierarchicalLayout is attached to an instance of Applet.
  /// </para>
  /// <example>This example shows how to use HierarchicalLayout on a diagram:
  /// <code><![CDATA[
  /// using System;
  /// using System.Drawing;
  /// using ILOG.Diagrammer;
  /// using ILOG.Diagrammer.GraphLayout;
  /// 
  /// namespace MyAssembly
  /// {
  ///   public class MyForm : System.Windows.Forms.Form
  ///   {
  ///     public MyForm() {}
  /// 
  /// // (...)
  ///     private void AttachLayout(Diagram diagram)
  ///     {
  ///       HierarchicalLayout layout = new HierarchicalLayout();
  ///       diagram.AttachLayout(layout);
  ///     }
  /// 
  /// // (...)
  /// 
  ///     void MyMethod()
  ///     {
  ///       AttachLayout(drawingArea.Diagram);
  ///     }
  /// 
  /// // (...)
  ///   }
  /// }
  /// ]]></code>
  /// </example>
  /// </summary>
  /// <seealso href="../../manual/guide/GraphLayout_HierarchicalLayout_Overview.html">Overview of Hierarchical Layout</seealso>
  
  [ProvideProperty("WestNumberOfPorts", typeof(GraphicObject))]
  [ProvideProperty("Fixed", typeof(GraphicObject))]
  [ProvideProperty("IncrementalNodeBoxForExpand", typeof(GraphicObject))]
  [ProvideProperty("LinkStyle", typeof(ILink))]
  [ProvideProperty("SouthNumberOfPorts", typeof(GraphicObject))]
  [ProvideProperty("SpecNodePositionIndex", typeof(GraphicObject))]
  [ProvideProperty("IncrementalNodeMovementMode", typeof(GraphicObject))]
  [ProvideProperty("EastNumberOfPorts", typeof(GraphicObject))]
  [ProvideProperty("SpecNodeLevelIndex", typeof(GraphicObject))]
  [ProvideProperty("NorthNumberOfPorts", typeof(GraphicObject))]
  [ProvideProperty("DestinationPointMode", typeof(ILink))]
  [ProvideProperty("ToPortIndex", typeof(ILink))]
  [ProvideProperty("OriginPointMode", typeof(ILink))]
  [ProvideProperty("ToPortSide", typeof(ILink))]
  [ProvideProperty("FromPortIndex", typeof(ILink))]
  [ProvideProperty("FromPortSide", typeof(ILink))]
  [ProvideProperty("LinkPriority", typeof(ILink))]
  public class HierarchicalLayout : GraphLayout {

    #region Constraint management

    /// <summary>
    /// Designer-facing constraint list, created on first read and bound to this layout, so the
    /// getter never returns null. It is kept in its own field, apart from the ConstraintManager
    /// that AddConstraint, RemoveConstraint and Layout use.
    /// </summary>
    [LocalizedCategory("GraphLayout_ConstraintsCategory")]
    [LocalizedDescription("HierarchicalLayout_ConstraintsDescription")]
    [NotifyParentProperty(true)]
    [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    [System.ComponentModel.Editor ("ILOG.Diagrammer.Design.GraphLayoutConstraintEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
                                      typeof(System.Drawing.Design.UITypeEditor))]
    public GraphLayoutConstraintCollection<HierarchicalConstraint> Constraints
    {
        get
        {
            if (this.constraints == null)
            {
                this.constraints = new GraphLayoutConstraintCollection<HierarchicalConstraint>(this);
            }
            return this.constraints;
        }
    }

    /// <summary>
    /// Follows the designer ShouldSerialize naming pattern for Constraints. It returns false both
    /// when the collection was never created and when it exists but is empty, so an untouched
    /// layout writes no constraint code.
    /// </summary>
    private bool ShouldSerializeConstraints() 
    {
        return this.constraints != null && this.constraints.Count > 0;
    }

    /// <summary>
    /// Stays null until the Constraints getter first runs. ShouldSerializeConstraints depends on
    /// that null state to tell "never used" apart from "used".
    /// </summary>
    private GraphLayoutConstraintCollection<HierarchicalConstraint> constraints = null;

    /// <summary>
    /// The accessors are written out so that both can be marked Synchronized. For instance methods
    /// this locks on the layout object itself, so concurrent subscribe and unsubscribe calls cannot
    /// lose a handler.
    /// </summary>
    [LocalizedDescription("HierarchicalLayout_ConstraintsChangedDescription")]
    [LocalizedCategory("PropertyChanged")]
    public event EventHandler ConstraintsChanged
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add
        {
            // Delegate.Combine returns a new delegate. When the field is still null, the result is
            // just the added handler.
            this.onConstraintsChanged = (EventHandler)System.Delegate.Combine(this.onConstraintsChanged, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove
        {
            this.onConstraintsChanged = (EventHandler)System.Delegate.Remove(this.onConstraintsChanged, value);
        }
    }

    /// <summary>
    /// Backing delegate for ConstraintsChanged. It is null while there are no subscribers, which
    /// OnConstraintsChanged checks before invoking it.
    /// </summary>
    private EventHandler onConstraintsChanged = null;

    /// <summary>
    /// Raises ConstraintsChanged with this layout as sender and EventArgs.Empty. With no
    /// subscribers it does nothing. Derived classes can override it to react before or instead of
    /// the handlers.
    /// </summary>
    protected virtual void OnConstraintsChanged() 
    {
      if (this.onConstraintsChanged != null)
      {
        this.onConstraintsChanged(this, EventArgs.Empty);
      }
    }

    #endregion // Constraint management

    #region Constructors

    /// <summary>
    /// Parameter defaults are not set here. Init assigns them, and it is expected to be reached
    /// through the base class.
    /// </summary>
    public HierarchicalLayout()
      : base() {
    }

    /// <summary>
    /// Copy constructor. All state transfer from source is left to the base constructor, and Copy
    /// relies on this constructor to clone a layout.
    /// </summary>
    public HierarchicalLayout(HierarchicalLayout source) : base( source ) {
    }

    #endregion // Constructors

    /// <summary>
    /// Sentinel used as the default for port indexes, port counts, port sides and the specified or
    /// calculated level and position indexes. Setters that take an index turn any negative input
    /// into this value.
    /// </summary>
    public const int Unspecificed = -1;

    #region Init layout object

    /// <summary>
    /// Resets every global option to its _default constant by writing the fields directly. This
    /// bypasses setter validation and fires no OnParameterChanged events. It also replaces the
    /// constraint manager, dropping any earlier constraints, and sets the time budget. base.Init
    /// runs first so these assignments win over anything the base sets.
    /// </summary>
    protected internal override void Init()
    {
      base.Init();

      _globalLinkStyle = _defaultLinkStyle;
      _connectorStyle = _defaultConnectorStyle;
      _fromFork = _defaultFromFork;
      _toFork = _defaultToFork;
      _minForkSegmentLength = _defaultForkSegmentLength;
      // The preferred fork axis length shares the minimum fork segment default, so both start at
      // 10.
      _preferredForkAxisLength = _defaultForkSegmentLength;
      _globalOriginPointMode = _defaultOriginPointMode;
      _globalDestinationPointMode = _defaultDestinationPointMode;
      _flowDirection = _defaultFlowDirection;
      _levelJustification = _defaultLevelJustification;
      _nodeOffsetX = _defaultNodeOffsetX;
      _nodeOffsetY = _defaultNodeOffsetY;
      _linkOffsetX = _defaultLinkOffsetX;
      _linkOffsetY = _defaultLinkOffsetY;
      _nodeLinkOffsetX = _defaultNodeLinkOffsetX;
      _nodeLinkOffsetY = _defaultNodeLinkOffsetY;
      _maxInterLevelApertureAngle = _defaultMaxInterLevelApertureAngle;
      _linkWidthUsed = _defaultLinkWidthUsed;

      _incrementalMode = _defaultIncrementalMode;
      _crossingReductionDuringIncremental = _defaultCrossingReductionDuringIncremental;
      _longLinkCrossingReductionDuringIncremental = _defaultLinkCrossingReductionDuringIncremental;
      _incrAbsLevelPosition = _defaultIncrAbsLevelPosition;
      _incrAbsLevelPositionTendency = _defaultIncrAbsLevelPositionTendency;
      _incrAbsLevelPositionRange = _defaultIncrAbsLevelPositionRange;
      _globalIncrementalNodeMovementMode = _defaultIncrementalNodeMovementMode;

      // Start and end segment minimums share one default of 0. At 0, TransferLayoutOptions never
      // raises the node-to-link distance on their account.
      _minStartSegmentLength = _defaultMinStartEndSegmentLength;
      _minEndSegmentLength = _defaultMinStartEndSegmentLength;
      _polylineLinkOverlapReductionEnabled
                                     = _defaultPolylineLinkOverlapReductionEnabled;
      _neighborLinksAligned = _defaultNeighborLinksAligned;

      _intergraphLinkConnectivity = _defaultIntergraphLinkConnectivity;
      _linkStraighteningEnabled = _defaultLinkStraighteningEnabled;
      _backtrackCrossingReductionEnabled = _defaultBacktrackCrossingReductionEnabled;
      _medianCrossingValueEnabled = _defaultMedianCrossingValueEnabled;
      _numberOfLinkCrossingSweeps = _defaultNumberOfLinkCrossingSweeps;
      _linkCrossingFineTuningEnabled = _defaultLinkCrossingFineTuningEnabled;

      _position = _defaultPosition;
      // Stopping starts out allowed. Layout turns it off only while detaching and reporting.
      _allowStopImmediately = true;

      // A fresh manager means a re-initialised layout keeps no constraints from before.
      // GetConstraintManager therefore never returns null after Init.
      _constraintManager = new ConstraintManager();
      // Written through the property, so the base class can apply its own handling. The value
      // matches the DefaultValue attribute on the AllowedTime override.
      AllowedTime = 100000000;
    }

    #endregion // Init layout object

    #region Copy facilities

    /// <summary>
    /// Builds the copy through the copy constructor, so base-level state moves as that constructor
    /// decides.
    /// </summary>
    public override GraphLayout Copy()
    {
      return new HierarchicalLayout( this );
    }

    /// <summary>
    /// Copies base parameters first, then every global option of this class, but only when source
    /// is also a HierarchicalLayout. Each value goes through its property setter, so the same
    /// validation applies and one change event fires for each value that differs. Position,
    /// constraints, the reduced-effort mode and per-node or per-link settings are not copied here.
    /// </summary>
    public override void CopyParameters(GraphLayout source) 
    {
      base.CopyParameters(source);

      if(source is HierarchicalLayout)
      {
        HierarchicalLayout layout = (HierarchicalLayout)source;
        this.LinkStyle = layout.LinkStyle;
        this.ConnectorStyle = layout.ConnectorStyle;
        this.FromFork = layout.FromFork;
        this.ToFork = layout.ToFork;
        this.MinForkSegmentLength = layout.MinForkSegmentLength;
        this.PreferredForkAxisLength = layout.PreferredForkAxisLength;
        this.OriginPointMode = layout.OriginPointMode;
        this.DestinationPointMode = layout.DestinationPointMode;
        this.FlowDirection = layout.FlowDirection;
        this.LevelJustification = layout.LevelJustification;
        this.HorizontalNodeOffset = layout.HorizontalNodeOffset;
        this.VerticalNodeOffset = layout.VerticalNodeOffset;
        this.HorizontalLinkOffset = layout.HorizontalLinkOffset;
        this.VerticalLinkOffset = layout.VerticalLinkOffset;
        this.HorizontalNodeLinkOffset = layout.HorizontalNodeLinkOffset;
        this.VerticalNodeLinkOffset = layout.VerticalNodeLinkOffset;
        this.MaxInterLevelApertureAngle = layout.MaxInterLevelApertureAngle;
        this.LinkWidthUsed = layout.LinkWidthUsed;
        this.MinStartSegmentLength = layout.MinStartSegmentLength;
        this.MinEndSegmentLength = layout.MinEndSegmentLength;

        this.IncrementalMode = layout.IncrementalMode;
        this.CrossingReductionDuringIncremental = layout.CrossingReductionDuringIncremental;
        this.LongLinkCrossingReductionDuringIncremental = layout.LongLinkCrossingReductionDuringIncremental;
        this.IncrementalAbsoluteLevelPositioning = layout.IncrementalAbsoluteLevelPositioning;
        this.IncrementalAbsoluteLevelPositionTendency
                                                     = layout.IncrementalAbsoluteLevelPositionTendency;
        this.IncrementalAbsoluteLevelPositionRange = layout.IncrementalAbsoluteLevelPositionRange;
        this.IncrementalNodeMovementMode = layout.IncrementalNodeMovementMode;

        this.PolylineLinkOverlapReductionEnabled
                                      = layout.PolylineLinkOverlapReductionEnabled;
        this.NeighborLinksAligned = layout.NeighborLinksAligned;

        this.IntergraphConnectivityMode = layout.IntergraphConnectivityMode;
        this.LinkStraighteningEnabled = layout.LinkStraighteningEnabled;
        this.BacktrackCrossingReductionEnabled
                                              = layout.BacktrackCrossingReductionEnabled;
        this.MedianCrossingValueEnabled = layout.MedianCrossingValueEnabled;
        this.NumberOfLinkCrossingSweeps = layout.NumberOfLinkCrossingSweeps;
        this.LinkCrossingFineTuningEnabled
                                          = layout.LinkCrossingFineTuningEnabled;
      }
    }

    #endregion // Copy facilities

    #region Layout algorithm

    /// <summary>
    /// Runs one full layout pass. Progress is tracked by a controller taken from the new HGraph.
    /// Every phase after the first checks MayContinue, so an expired time budget or a stop request
    /// skips all later optional phases while cleanup still runs. Constraint post-processing sits in
    /// a finally block, so it runs even if a phase throws. Detaching, clearing incremental marks,
    /// the 100% progress step and the report code always happen, and an empty graph skips only the
    /// phases.
    /// </summary>
    protected internal override void Layout()
    {
      bool flag = false;
      // Reset on every run because MayContinue latches this flag. A stop from an earlier run would
      // otherwise block every phase of this one.
      _stoppedBeforeCompletion = false;
      _allowStopImmediately = true;

      IGraphModel graphModel = GetGraphModel();
      GraphLayoutReport report = GetLayoutReport();

      // HGraph is the working copy that all phases read and modify. Results reach the diagram only
      // when Detach runs at the end.
      HGraph graph = new HGraph( this );
      _percCompleteController = graph.GetPercController();
      // Sets the progress estimate to 17 steps before any phase runs. The report right after it
      // gives listeners an initial progress value.
      _percCompleteController.SetStepEstimation(17);
      OnLayoutStepPerformedIfNeeded();

      // Options must be transferred before Attach, so the graph already knows its flow direction,
      // link style and spacing while it loads the model.
      TransferLayoutOptions(graph);
      graph.Attach(graphModel, this);

      // A graph with no nodes skips every phase. Detach, cleanup and a LayoutDone report still
      // follow.
      if ( graph.GetNumberOfNodes() > 0 ) {
        ConstraintManager cmgr = GetConstraintManager();

        // The finally block calls the constraint manager's AfterLayout whether the phases
        // complete, stop early or throw.
        try {
          // Extra links are created only in intergraph connectivity mode. They take part in
          // leveling, level building and crossing reduction, and are removed later, after the
          // east-west expansion step.
          if(IntergraphConnectivityMode)
              graph.CreateConvertedIntergraphLinks();

          HGraphAlgorithm algo = null;
          HLevelAlgorithm levelAlgo = null;
          CalcLevelingAlgorithm calcLeveling = null;

          // Leveling assigns nodes to levels using the constraint manager. If it reports that a
          // bypass level is needed, a dummy first level is reserved before the levels are built.
          if(MayContinue()) {
            calcLeveling = new CalcLevelingAlgorithm(graph, cmgr);
            calcLeveling.Run();
            if(calcLeveling.NeedFirstBypassLevel())
                graph.ReserveDummyFirstLevel();
            OnLayoutStepPerformedIfNeeded();
          }

          // calcLeveling is cleaned only after BuildLevelsAlgorithm has been constructed. It
          // cannot be null here, because MayContinue latches: this block runs only if the leveling
          // block also ran.
          if(MayContinue()) {
            algo = new BuildLevelsAlgorithm(graph);
            calcLeveling.Clean();
            calcLeveling = null;
            algo.Run();
            algo.Clean();
          }


          // Builds relative position networks from the constraints before crossing reduction
          // orders the nodes inside each level.
          if(MayContinue()) {
            algo = new BuildRelPosNetsAlgorithm(graph, cmgr);
            algo.Run();
            algo.Clean();
          }

          if(MayContinue()) {
            algo = new CrossingReductionAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          // A swim-lane-specific crossing pass runs only when the graph has swim lanes.
          if(MayContinue() && graph.HasSwimLanes() ) {
            algo = new CrossRedSwimLaneAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          // Optional fine tuning applies a swap-based crossing reducer level by level through
          // HLevelAlgApplicator.
          if(MayContinue() && LinkCrossingFineTuningEnabled) {
            levelAlgo = new CrossingReductionSwapAlgorithm();
            algo = new HLevelAlgApplicator(graph, levelAlgo, false);
            algo.Run();
            algo.Clean();
          }
          
          // Expansion runs only when some port sides are set. In every other case, including an
          // earlier stop, its progress share is booked in one step so the percentage still
          // advances.
          if(MayContinue() && graph.HasPortSides()) {
            algo = new EastWestExpansionAlgorithm(graph);
            algo.Run();
            algo.Clean();
          } else {
            _percCompleteController.StartStep(graph._percForEastWestExpansion, 1);
          }

          // Runs unconditionally, even after a stop, so the temporary intergraph links never
          // survive into later phases or into Detach.
          graph.RemoveConvertedIntergraphLinks();

          if(MayContinue()) {
            // The progress step is split into levels-minus-one parts. For example, 5 levels give 4
            // sub-steps for the per-level east-west link removal.
            _percCompleteController.StartStep(1.0f,
                             graph.GetNumberOfLevels()-1);
            levelAlgo = new EastWestLinkRemovalAlgorithm();
            algo = new HLevelAlgApplicator(graph, levelAlgo, false);
            algo.Run();
            algo.Clean();
            // Node IDs are renumbered after east-west links are removed, ahead of node placement.
            graph.UpdateNodeIDs();
          }

          // Created outside any MayContinue check because node placement, straightening, the
          // orthogonal branch and the final bounds step all share it. It is cleaned once all of
          // them are done.
          SwimLanePlacementAlgorithm swimLanePlaceAlg = 
                     new SwimLanePlacementAlgorithm(graph);

          if(MayContinue()) {
            algo = new NodePlacementAlgorithm(graph, swimLanePlaceAlg);
            algo.Run();
            algo.Clean();
          }

          if(MayContinue()) {
            algo = new SortAdjacenciesAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          if(MayContinue()) {
            // After the connector algorithm has placed link end points, swim lane calculations are
            // told to take those connection points into account.
            graph.GetConnectorAlgorithm().Run();
            swimLanePlaceAlg.SetUseConnectionPoints(true);
          }

          // Swim lane borders and bounds are recomputed before straightening. Swim lane mode on
          // the levels is toggled before the pass and toggled again after it, and the two toggles
          // must stay paired so the levels end in their previous mode.
          if(LinkStraighteningEnabled && MayContinue()) {
            swimLanePlaceAlg.CalcSwimLaneBorders(false);
            swimLanePlaceAlg.CalcSwimLaneBounds();
            if(graph.HasSwimLanes()) 
              graph.ToggleLevelsSwimLaneMode();
            algo = new StraightenChainAlgorithm(graph, true);
            algo.Run();
            algo.Clean();
            if(graph.HasSwimLanes()) 
              graph.ToggleLevelsSwimLaneMode();
          }

          // Adjacencies are sorted again, now by coordinate, because node placement and
          // straightening have changed positions since the first sort.
          if(MayContinue()) {
            algo = new SortAdjByCoordAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          // The orthogonal branch runs only if some link is orthogonal. Fork and end points are
          // swapped for the reposition and routing steps. With swim lanes, the points are swapped
          // back for a second fork pass on the final lane bounds and then swapped again. The swaps
          // come in pairs, so CreateForks sees the points in their original roles.
          if(graph.HasOrthogonalLinks() && MayContinue()) {
            ForkPointAlgorithm forkAlgo = 
                    new ForkPointAlgorithm(graph);
            forkAlgo.Run();
            forkAlgo.SwapForkAndEndPoints();
            
            swimLanePlaceAlg.CalcSwimLaneBorders(false);
            swimLanePlaceAlg.CalcSwimLaneBounds();
            // Progress for orthogonal repositioning is again split into levels-minus-one
            // sub-steps, one for each level pair visited by the applicator.
            _percCompleteController.StartStep(graph._percForOrthLinkReposition,
                                     graph.GetNumberOfLevels()-1);
            if(graph.HasSwimLanes()) 
              graph.ToggleLevelsSwimLaneMode();
            levelAlgo = new OrthLinkRepositionAlgorithm(graph);
            algo = new HLevelAlgApplicator(graph, levelAlgo, false);
            algo.Run();
            algo.Clean();
            // Unlike most level algorithms here, the repositioning algorithm keeps graph state, so
            // it is cleaned itself as well as its applicator.
            levelAlgo.Clean();
            if(graph.HasSwimLanes()) 
              graph.ToggleLevelsSwimLaneMode();

            // With swim lanes, the final lane bounds are fixed here, before routing. The fork
            // points are then recomputed against those bounds.
            if(graph.HasSwimLanes()) {
              swimLanePlaceAlg.CalcFinalSwimLaneBounds();
              forkAlgo.SwapForkAndEndPoints();
              forkAlgo.Run();
              forkAlgo.SwapForkAndEndPoints();
            }
            algo = new OrthRoutingAlgorithm(graph);
            algo.Run();
            algo.Clean();

            forkAlgo.SwapForkAndEndPoints();
            forkAlgo.CreateForks();
            forkAlgo.Clean();
          } // if graph.HasOrthogonalLinks()
          else if (_percCompleteController!=null) {
            _percCompleteController.StartStep(graph._percForOrthLinkReposition, 1);
            _percCompleteController.StartStep(graph._percForOrthRouting, 1);
            swimLanePlaceAlg.CalcFinalSwimLaneBounds();
          }
          swimLanePlaceAlg.Clean();

          // Polyline overlap reduction works level by level with its own progress step. It is off
          // whenever PolylineLinkOverlapReductionEnabled is false.
          if(MayContinue() && PolylineLinkOverlapReductionEnabled) {
            _percCompleteController.StartStep(graph._percForPolyLinkReposition,
                                     graph.GetNumberOfLevels()-1);
            levelAlgo = new PolyLinkRepositionAlgorithm();
            algo = new HLevelAlgApplicator(graph, levelAlgo, false);
            algo.Run();
            algo.Clean();
            levelAlgo.Clean();
          }
        
          if(MayContinue()) {
            algo = new OptimizeLinksAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          // East-west ports are fixed by the graph's connector algorithm just before east-west
          // links are routed, which uses them.
          if(MayContinue()) {
            graph.GetConnectorAlgorithm().FixEastWestPorts();
          }

          if(MayContinue()) {
            algo = new EastWestLinkRoutingAlgorithm(graph);
            algo.Run();
            algo.Clean();
          }

          if(MayContinue()) graph.FinalPositionCorrection();

        } finally {
          // Runs whether or not the phases completed or threw, so the constraint manager always
          // gets its after-layout pass.
          cmgr.AfterLayout(graph);
        }
      } // if graph.GetNumberOfNodes() > 0

      // While detaching and reporting, StopImmediately returns false unless a stop already
      // happened, so a late stop request cannot cut this part short.
      _allowStopImmediately = false;

      graph.Detach(flag);
      graph.Clean();

      // Incremental marks are cleared after each run, so a mark made with MarkForIncremental
      // affects only the next layout.
      if ( IncrementalMode ) {
        ClearAllMarksForIncremental();
      }

      IncreasePercentageComplete(100);
      OnLayoutStepPerformed(false, false);

      // A run that hit the time limit or a stop request is reported as StoppedAndInvalid, even
      // though its partial result was still detached to the model.
      if(_stoppedBeforeCompletion) {
        report.Code = GraphLayoutReportCode.StoppedAndInvalid;
      } else {
        report.Code = GraphLayoutReportCode.LayoutDone;
      }

      // Stopping is allowed again once the run has finished.
      _allowStopImmediately = true;
    }

    #endregion // Layout algorithm

    #region Layout capabilities

    /// <summary>
    /// The capability methods below all return true, telling the base class and tools which shared
    /// features this layout honours.
    /// </summary>
    public override bool SupportsPreserveFixedNodes()
    {
      return true;
    }

    public override bool SupportsPreserveFixedLinks()
    {
      return true;
    }

    public override bool SupportsAllowedTime()
    {
      return true;
    }

    public override bool SupportsStopImmediately()
    {
      return true;
    }

    /// <summary>
    /// An earlier stop always returns true. While stops are disabled during the final detach, it
    /// returns false without consulting the base class. Otherwise the base class decides.
    /// </summary>
    public override bool StopImmediately() {
      if(IsStoppedImmediately()) return true;
      if(!_allowStopImmediately) return false;
      return base.StopImmediately();
    }

    public override bool SupportsPercentageComplete()
    {
      return true;
    }

    public override bool SupportsLayoutOfConnectedComponents()
    {
      return true;
    }

    public override bool SupportsLinkConnectionBox() 
    {
      return true;
    }

    #endregion // Layout capabilities

    #region Layout parameters - cosmetics of the layout

    /// <summary>
    /// Only Left, Right, Top and Bottom are accepted; any other value throws ArgumentException that
    /// quotes its integer value. TransferLayoutOptions turns the direction into an HGraph
    /// direction, an axis and a sign that also flips level justification.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_FlowDirection_Description")]
    [System.ComponentModel.DefaultValue(_defaultFlowDirection)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public LayoutFlowDirection FlowDirection
    {
      get {
        return _flowDirection;
      }

      set {
        if(value != LayoutFlowDirection.Left &&
           value != LayoutFlowDirection.Right &&
           value != LayoutFlowDirection.Top &&
           value != LayoutFlowDirection.Bottom) 
        {
            throw new ArgumentException("unsupported flow direction option: " + (int)value);
        }

        if(value != _flowDirection) {
          _flowDirection = value;
          OnParameterChanged("FlowDirection");
        }
      }
    }

    /// <summary>
    /// Six values are accepted, including Unspecified. In TransferLayoutOptions, Unspecified sets
    /// no justification on the graph, and Left and Top map to the same graph value, as do Right and
    /// Bottom.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LevelJustification_Description")]
    [System.ComponentModel.DefaultValue(_defaultLevelJustification)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutLevelJustification LevelJustification
    {
      get {
        return _levelJustification;
      }

      set {
        switch (value)
        {
          case HierarchicalLayoutLevelJustification.Unspecified:
          case HierarchicalLayoutLevelJustification.Left:
          case HierarchicalLayoutLevelJustification.Right:
          case HierarchicalLayoutLevelJustification.Top:
          case HierarchicalLayoutLevelJustification.Bottom:
          case HierarchicalLayoutLevelJustification.Center:
            if(value != _levelJustification) 
            {
              _levelJustification = value;
              OnParameterChanged("LevelJustification");
            }
            break;

          default:
            throw new ArgumentException("unsupported level justification option: " + (int)value);
        }
      }
    }

    /// <summary>
    /// Values that pass the check are stored. When the style is Unspecified, TransferLayoutOptions
    /// picks the actual connector style from LinkStyle.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_ConnectorStyle_Description")]
    [System.ComponentModel.DefaultValue(_defaultConnectorStyle)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutConnectorStyle ConnectorStyle
    {
      get {
        return _connectorStyle;
      }

      set {
        if(value == HierarchicalLayoutConnectorStyle.Unspecified ||
           value == HierarchicalLayoutConnectorStyle.Centered ||
           value == HierarchicalLayoutConnectorStyle.Clipped ||
           value == HierarchicalLayoutConnectorStyle.EvenlySpaced) 
        {
          if(value != _connectorStyle) {
            _connectorStyle = value;
            OnParameterChanged("ConnectorStyle");
          }
        } else {
          throw new ArgumentException("unsupported style option: " + (int)value);
        }
      }
    }

    /// <summary>
    /// Plain toggle that raises a change event only when the value flips.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_FromFork_Description")]
    [System.ComponentModel.DefaultValue(_defaultFromFork)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool FromFork
    {
      get {
        return _fromFork;
      }

      set {
        if(_fromFork != value) {
          _fromFork = value;
          OnParameterChanged("FromFork");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_ToFork_Description")]
    [System.ComponentModel.DefaultValue(_defaultToFork)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool ToFork
    {
      get {
        return _toFork;
      }

      set {
        if(_toFork != value) {
          _toFork = value;
          OnParameterChanged("ToFork");
        }
      }
    }

    /// <summary>
    /// Virtual, with no range check, so any float is stored as given. Shares its default of 10 with
    /// PreferredForkAxisLength.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_MinForkSegmentLength_Description")]
    [System.ComponentModel.DefaultValue(_defaultForkSegmentLength)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public virtual float MinForkSegmentLength
    {
      get {
        return _minForkSegmentLength;
      }

      set {
        if(_minForkSegmentLength != value) {
          _minForkSegmentLength = value;
          OnParameterChanged("MinForkSegmentLength");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_PreferredForkAxisLength_Description")]
    [System.ComponentModel.DefaultValue(_defaultForkSegmentLength)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public virtual float PreferredForkAxisLength
    {
      get {
        return _preferredForkAxisLength;
      }

      set {
        if(_preferredForkAxisLength != value) {
          _preferredForkAxisLength = value;
          OnParameterChanged("PreferredForkAxisLength");
        }
      }
    }

    #endregion // Layout parameters - cosmetics of the layout

    #region Layout parameters - link style and sides and points

    /// <summary>
    /// Global link style. The change event is raised under the name GlobalLinkStyle, not LinkStyle,
    /// and listeners filtering by name must use that string.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LinkStyle_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkStyle)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutLinkStyle LinkStyle
    {
      get {
        return _globalLinkStyle;
      }

      set {
        switch (value)
        {
          case HierarchicalLayoutLinkStyle.Polyline:
          case HierarchicalLayoutLinkStyle.Orthogonal:
          case HierarchicalLayoutLinkStyle.Straight:
          case HierarchicalLayoutLinkStyle.Mixed:
          case HierarchicalLayoutLinkStyle.Unspecified:
            if(value != _globalLinkStyle) 
            {
              _globalLinkStyle = value;
              OnParameterChanged("GlobalLinkStyle");
            }
            break;

          default:
            throw new ArgumentException("unsupported style option: " + (int)value);
        }
      }
    }

    /// <summary>
    /// Per-link style, checked against the same five values as the global property and stored as an
    /// int. Both this setter and GetLinkStyle pass 3 as the helper's default, so the two must stay
    /// in step.
    /// </summary>
    public void SetLinkStyle(object link, HierarchicalLayoutLinkStyle style)
    {
      switch (style)
      {
        case HierarchicalLayoutLinkStyle.Polyline:
        case HierarchicalLayoutLinkStyle.Orthogonal:
        case HierarchicalLayoutLinkStyle.Straight:
        case HierarchicalLayoutLinkStyle.Mixed:
        case HierarchicalLayoutLinkStyle.Unspecified:
          LayoutParametersUtil.SetLinkParameter(this, link, LINK_STYLE_PROPERTY,
                                                (int)style, 3);
          break;

        default:
          throw new ArgumentException("unsupported style option: " + (int)style);
      }
    }

    /// <summary>
    /// Casts the stored int back to the enum, using the same default of 3 as SetLinkStyle when the
    /// link has no value.
    /// </summary>
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_LinkStyle_Link_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkStyle)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutLinkStyle GetLinkStyle(object link)
    {
      return (HierarchicalLayoutLinkStyle)LayoutParametersUtil.GetLinkParameter(this, link, LINK_STYLE_PROPERTY, 3);
    }

    /// <summary>
    /// Offsets must be zero or more. For example, 0 is accepted and -1 throws ArgumentException.
    /// The same rule holds for every node, link and node-link offset below.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_HorizontalNodeOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultNodeOffsetX)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float HorizontalNodeOffset
    {
      get {
        return _nodeOffsetX;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative horizontal node offset: " + value);
        }

        if(value != _nodeOffsetX)  {
          _nodeOffsetX = value;
          OnParameterChanged("HorizontalNodeOffset");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_VerticalNodeOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultNodeOffsetY)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float VerticalNodeOffset
    {
      get {
        return _nodeOffsetY;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative vertical node offset: " + value);
        }

        if(value != _nodeOffsetY)  {
          _nodeOffsetY = value;
          OnParameterChanged("VerticalNodeOffset");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_HorizontalLinkOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkOffsetX)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float HorizontalLinkOffset
    {
      get {
        return _linkOffsetX;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative horizontal link offset: " + value);
        }

        if(value != _linkOffsetX)  {
          _linkOffsetX = value;
          OnParameterChanged("HorizontalLinkOffset");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_VerticalLinkOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkOffsetY)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float VerticalLinkOffset
    {
      get {
        return _linkOffsetY;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative vertical link offset: " + value);
        }

        if(value != _linkOffsetY)  {
          _linkOffsetY = value;
          OnParameterChanged("VerticalLinkOffset");
        }
      }
    }

    /// <summary>
    /// Besides this value, TransferLayoutOptions may raise the horizontal node-link distance on the
    /// graph to fit the start and end segment minimums when the flow is horizontal.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_HorizontalNodeLinkOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultNodeLinkOffsetX)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float HorizontalNodeLinkOffset
    {
      get {
        return _nodeLinkOffsetX;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative horizontal node link offset: " + value);
        }

        if(value != _nodeLinkOffsetX) {
          _nodeLinkOffsetX = value;
          OnParameterChanged("HorizontalNodeLinkOffset");
        }
      }
    }

    /// <summary>
    /// For a vertical flow, the graph's vertical node-link distance can likewise be raised above
    /// this value by the segment minimums.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_VerticalNodeLinkOffset_Description")]
    [System.ComponentModel.DefaultValue(_defaultNodeLinkOffsetY)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float VerticalNodeLinkOffset
    {
      get {
        return _nodeLinkOffsetY;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("negative vertical node link offset: " + value);
        }

        if(value != _nodeLinkOffsetY) {
          _nodeLinkOffsetY = value;
          OnParameterChanged("VerticalNodeLinkOffset");
        }
      }
    }

    /// <summary>
    /// Accepts 10 to 90 inclusive. For example, 9.5 and 90.1 throw, and the default of 90 sits
    /// exactly at the upper bound.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_MaxInterLevelApertureAngle_Description")]
    [System.ComponentModel.DefaultValue(_defaultMaxInterLevelApertureAngle)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]

    public float MaxInterLevelApertureAngle
    {
      get {
        return _maxInterLevelApertureAngle;
      }

      set {
        if(value < (float)10 || value > (float)90) {
          throw new ArgumentException("aperture angle must be between 10 and 90");
        }

        if(value != _maxInterLevelApertureAngle) {
          _maxInterLevelApertureAngle = value;
          OnParameterChanged("MaxInterLevelApertureAngle");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LinkWidthUsed_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkWidthUsed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool LinkWidthUsed
    {
      get {
        return _linkWidthUsed;
      }

      set {
        if(value != _linkWidthUsed) {
          _linkWidthUsed = value;
          OnParameterChanged("LinkWidthUsed");
        }
      }
    }

    /// <summary>
    /// Must be zero or more. When passed to the graph it is multiplied by 1.01 and may raise the
    /// node-link distance along the flow axis. For example, 30 with a 20 offset gives a distance of
    /// 30.3.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_MinStartSegmentLength_Description")]
    [System.ComponentModel.DefaultValue(_defaultMinStartEndSegmentLength)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float MinStartSegmentLength
    {
      get {
        return _minStartSegmentLength;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("Negative minimal start segment length: " + value);
        }

        if(value != _minStartSegmentLength) {
          _minStartSegmentLength = value;
          OnParameterChanged("MinStartSegmentLength");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_MinEndSegmentLength_Description")]
    [System.ComponentModel.DefaultValue(_defaultMinStartEndSegmentLength)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float MinEndSegmentLength
    {
      get {
        return _minEndSegmentLength;
      }

      set {
        if(value < 0) {
          throw new ArgumentException("Negative minimal end segment length: " + value);
        }

        if(value != _minEndSegmentLength) {
          _minEndSegmentLength = value;
          OnParameterChanged("MinEndSegmentLength");
        }
      }
    }

    /// <summary>
    /// Point2D.Invalid serves as the public "no position" value and as the DefaultValue-compatible
    /// state of Position.
    /// </summary>
    public static readonly Point2D UnspecifiedPosition = Point2D.Invalid;

    /// <summary>
    /// The internal point starts as null, which Position's getter turns back into a Point2D through
    /// TranslateUtil.
    /// </summary>
    internal static readonly InternalPoint _defaultPosition = null;

    /// <summary>
    /// The setter converts the value and always stores it. A change event fires only when exactly
    /// one of the old and new points is null, or both are set but not Equal, so two nulls raise
    /// nothing.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_Position_Description")]
    [System.ComponentModel.TypeConverter(typeof(ILOG.Diagrammer.Design.Point2DConverterWithUnspecified))]
    [System.ComponentModel.DefaultValue(typeof(ILOG.Diagrammer.Point2D), "-Infinity,Infinity")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public Point2D Position {
      get {
        return TranslateUtil.InternalPoint2Point2D(_position);
      }

      set {
        InternalPoint newPoint = TranslateUtil.Point2D2InternalPoint(value);
        InternalPoint oldPoint = _position;

        _position = newPoint;
        if(newPoint != null && oldPoint != null &&
           ! newPoint.Equals(oldPoint))
        {
          OnParameterChanged("Position");
        } else if(newPoint == null && oldPoint != null) {
          OnParameterChanged("Position");
        } else if(newPoint != null && oldPoint == null) {
          OnParameterChanged("Position");
        }
      }
    }
    
    /// <summary>
    /// Returns the raw stored point, possibly null, for internal code that works in internal
    /// coordinates.
    /// </summary>
    internal InternalPoint GetInternalPosition() {
      return _position;
    }

    #endregion // Layout parameters - link style and sides and points

    #region Layout parameters - link priorities

    private static readonly string LINK_PRIORITY_PROPERTY = "LinkPriority";
    
    /// <summary>
    /// Caps the priority at 10000 but sets no lower bound. For example, 25000 is stored as 10000
    /// and -5 is stored unchanged. Links without a value read as 1.0.
    /// </summary>
    public void SetLinkPriority(object link, float priority) 
    {
        if(priority > 10000) priority = 10000;
        LayoutParametersUtil.SetLinkParameter(this, link, LINK_PRIORITY_PROPERTY, priority, 1.0f);
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_LinkPriority_Link_Description")]
    [System.ComponentModel.DefaultValue((float)1.0)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float GetLinkPriority(object link) 
    {
      return LayoutParametersUtil.GetLinkParameter(this, link, LINK_PRIORITY_PROPERTY, 1.0f);
    }

    #endregion // Layout parameters - link priorities

    #region Layout parameters - fixed ports

    private static readonly string LINK_FROM_PORT_INDEX_PROPERTY = "FromPortIndex";

    private static readonly string LINK_TO_PORT_INDEX_PROPERTY = "ToPortIndex";

    private static readonly string LINK_FROM_PORT_SIDE_PROPERTY = "FromPortSide";

    private static readonly string LINK_TO_PORT_SIDE_PROPERTY = "ToPortSide";

    /// <summary>
    /// Any negative index is stored as Unspecificed. For example, -5 becomes -1, which is also the
    /// default that GetFromPortIndex returns for a link with no value.
    /// </summary>
    public void SetFromPortIndex(object link, int portIndex)
    {
      if(portIndex < 0) portIndex = Unspecificed;
      LayoutParametersUtil.SetLinkParameter(this, link, LINK_FROM_PORT_INDEX_PROPERTY, portIndex,
                                            Unspecificed);
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_FromPortIndex_Link_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetFromPortIndex(object link)
    {
      return LayoutParametersUtil.GetLinkParameter(this, link, LINK_FROM_PORT_INDEX_PROPERTY,
                                                   Unspecificed);
    }

    /// <summary>
    /// Same rule as the origin index: negative input becomes Unspecificed before storing.
    /// </summary>
    public void SetToPortIndex(object link, int portIndex)
    {
      if(portIndex < 0) portIndex = Unspecificed;
      LayoutParametersUtil.SetLinkParameter(this, link, LINK_TO_PORT_INDEX_PROPERTY, portIndex,
                                            Unspecificed);
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_ToPortIndex_Link_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetToPortIndex(object link)
    {
      return LayoutParametersUtil.GetLinkParameter(this, link, LINK_TO_PORT_INDEX_PROPERTY,
                                                   Unspecificed);
    }
    /// <summary>
    /// The side is stored as an int with Unspecificed as the helper default, and GetFromPortSide
    /// casts the stored int back to HierarchicalLayoutSide.
    /// </summary>
    public void SetFromPortSide(object link, HierarchicalLayoutSide side)
    {
      if(side == HierarchicalLayoutSide.Unspecified) 
          side = HierarchicalLayoutSide.Unspecified;
      LayoutParametersUtil.SetLinkParameter(this, link, LINK_FROM_PORT_SIDE_PROPERTY, (int)side,
                                            Unspecificed);
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_FromPortSide_Link_Description")]
    [System.ComponentModel.DefaultValue(HierarchicalLayoutSide.Unspecified)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutSide GetFromPortSide(object link)
    {
      return (HierarchicalLayoutSide)
             LayoutParametersUtil.GetLinkParameter(this, link, LINK_FROM_PORT_SIDE_PROPERTY,
                                                   Unspecificed);
    }

    public void SetToPortSide(object link, HierarchicalLayoutSide side)
    {
      if(side == HierarchicalLayoutSide.Unspecified) 
          side = HierarchicalLayoutSide.Unspecified;
      LayoutParametersUtil.SetLinkParameter(this, link, LINK_TO_PORT_SIDE_PROPERTY, (int)side,
                                            Unspecificed);
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_ToPortSide_Link_Description")]
    [System.ComponentModel.DefaultValue(HierarchicalLayoutSide.Unspecified)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutSide GetToPortSide(object link)
    {
      return (HierarchicalLayoutSide)
             LayoutParametersUtil.GetLinkParameter(this, link, LINK_TO_PORT_SIDE_PROPERTY,
                                                   Unspecificed);
    }
    
    /// <summary>
    /// Port counts for the four sides live in one int array per node, indexed North 0, East 1,
    /// South 2, West 3, with -1 meaning unspecified. The old count is read first so the final
    /// comparison sees the value from before the change. When every entry is negative the array is
    /// replaced by null, so the node keeps no entry. For example, East 3 on a bare node stores
    /// [-1,3,-1,-1], and setting East -1 afterwards clears it.
    /// </summary>
    public void SetNumberOfPorts ( object node, HierarchicalLayoutSide side,
                                 int numberOfPorts)
    {
      if(side != HierarchicalLayoutSide.Unspecified &&
         side != HierarchicalLayoutSide.East &&
         side != HierarchicalLayoutSide.West &&
         side != HierarchicalLayoutSide.North &&
         side != HierarchicalLayoutSide.South) 
      {
          throw new ArgumentException("unsupported side option: " + (int)side);
      }

      int oldNumber = GetNumberOfPorts(node, side);


      int[] nr = GetNumberOfPorts(node);
        
      // A node with no stored array gets a new one with all four sides unspecified before the
      // chosen side is written.
      if(nr == null) {
        nr = new int[4];
        nr[0] = nr[1] = nr[2] = nr[3] = Unspecificed;
      }

      string propName = "";
      // Unspecified matches no case, so the array stays unchanged and propName stays empty. The
      // count comparison then finds no change and no event fires.
      switch(side) {
      case HierarchicalLayoutSide.East:
        nr[1] = numberOfPorts; propName = "East";
        break;
      case HierarchicalLayoutSide.West:
        nr[3] = numberOfPorts; propName = "West";
        break;
      case HierarchicalLayoutSide.North:
        nr[0] = numberOfPorts; propName = "North";
        break;
      case HierarchicalLayoutSide.South:
        nr[2] = numberOfPorts; propName = "South";
        break;
      }

      if(nr[0] < 0 && nr[1] < 0 && nr[2] < 0 && nr[3] < 0) nr = null;

      LayoutParametersUtil.SetNodeParameter(this, node, NODE_PORT_NUMBER_PROPERTY, nr);

      // The event name is built from the side, giving for example EastNumberOfPorts, which matches
      // the ProvideProperty names on the class.
      if(oldNumber != GetNumberOfPorts(node, side))
          OnParameterChanged(node, propName + "NumberOfPorts");
    }

    /// <summary>
    /// Uses the same side-to-index mapping as the setter. Unspecified, or a node without an array,
    /// returns Unspecificed.
    /// </summary>
    public int GetNumberOfPorts ( object node, HierarchicalLayoutSide side )
    {
      if(side != HierarchicalLayoutSide.Unspecified &&
         side != HierarchicalLayoutSide.East &&
         side != HierarchicalLayoutSide.West &&
         side != HierarchicalLayoutSide.North &&
         side != HierarchicalLayoutSide.South) 
      {
          throw new ArgumentException("unsupported side option: " + (int)side);
      }

      int[] nr = GetNumberOfPorts(node);

      if(nr != null) {
        switch(side) {
        case HierarchicalLayoutSide.East:
          return nr[1];
        case HierarchicalLayoutSide.West:
          return nr[3];
        case HierarchicalLayoutSide.North:
          return nr[0];
        case HierarchicalLayoutSide.South:
          return nr[2];
        }
      }

      return Unspecificed;
    }

    /// <summary>
    /// The side-specific set and get pairs below are what the ProvideProperty attributes expose per
    /// node. Each one just forwards to the general method with a fixed side.
    /// </summary>
    public void SetEastNumberOfPorts(object node, int numberOfPorts)
    {
      SetNumberOfPorts(node, HierarchicalLayoutSide.East, numberOfPorts);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_EastNumberOfPorts_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetEastNumberOfPorts(object node)
    {
      return GetNumberOfPorts(node, HierarchicalLayoutSide.East);
    }

    public void SetWestNumberOfPorts(object node, int numberOfPorts)
    {
      SetNumberOfPorts(node, HierarchicalLayoutSide.West, numberOfPorts);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_WestNumberOfPorts_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetWestNumberOfPorts(object node)
    {
      return GetNumberOfPorts(node, HierarchicalLayoutSide.West);
    }

    public void SetNorthNumberOfPorts(object node, int numberOfPorts)
    {
      SetNumberOfPorts(node, HierarchicalLayoutSide.North, numberOfPorts);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_NorthNumberOfPorts_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetNorthNumberOfPorts(object node)
    {
      return GetNumberOfPorts(node, HierarchicalLayoutSide.North);
    }

    public void SetSouthNumberOfPorts(object node, int numberOfPorts)
    {
      SetNumberOfPorts(node, HierarchicalLayoutSide.South, numberOfPorts);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_SouthNumberOfPorts_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetSouthNumberOfPorts(object node)
    {
      return GetNumberOfPorts(node, HierarchicalLayoutSide.South);
    }

    private static readonly string NODE_PORT_NUMBER_PROPERTY = "_NodePortNumber";
      
    /// <summary>
    /// Returns the raw four-entry array, or null when no side has a count.
    /// </summary>
    internal int[] GetNumberOfPorts(object node)
    {
      return (int[])LayoutParametersUtil.GetNodeParameter(this, node, NODE_PORT_NUMBER_PROPERTY);
    }

    #endregion // Layout parameters - fixed ports

    #region Layout parameters - fixed nodes levels

    /// <summary>
    /// The spec key holds the level a user asks for, and the calc key below holds the level the
    /// algorithm assigned. The two are kept apart so a computed value never overwrites a request.
    /// </summary>
    private static readonly string SPEC_LEVEL_INDEX_PROPERTY = "SpecNodeLevelIndex";

    private static readonly string CALC_LEVEL_INDEX_PROPERTY = "CalcNodeLevelIndex";

    /// <summary>
    /// Negative levels are stored as Unspecificed, so -2 becomes -1.
    /// </summary>
    public void SetSpecNodeLevelIndex(object node, int index)
    {
      if(index < 0) index = Unspecificed;
      LayoutParametersUtil.SetNodeParameter(this, node, SPEC_LEVEL_INDEX_PROPERTY, index,
                                            Unspecificed);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_SpecNodeLevelIndex_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetSpecNodeLevelIndex(object node)
    {
      return LayoutParametersUtil.GetNodeParameter(this, node, SPEC_LEVEL_INDEX_PROPERTY,
                                                   Unspecificed);
    }

    /// <summary>
    /// The stored value is read as an object: null means none was calculated and gives
    /// Unspecificed, otherwise the boxed int is unboxed.
    /// </summary>
    public int GetCalcNodeLevelIndex(object node)
    {
      Object index = LayoutParametersUtil.GetNodeParameter(this, node, CALC_LEVEL_INDEX_PROPERTY);
      if(index != null) return (int)index;
      return Unspecificed;
    }

    /// <summary>
    /// Internal, so only layout code records calculated levels. The value is stored without a
    /// default, unlike the spec setter.
    /// </summary>
    internal void SetCalcNodeLevelIndex(object node, int index)
    {
      LayoutParametersUtil.SetNodeParameter(this, node, CALC_LEVEL_INDEX_PROPERTY, index);
    }

    #endregion // Layout parameters - fixed nodes levels

    #region Layout parameters - fixed nodes positions

    /// <summary>
    /// Same split as for levels: a user-requested position index and a separate calculated one.
    /// </summary>
    private static readonly string SPEC_POSITION_INDEX_PROPERTY = "SpecNodePositionIndex";

    private static readonly string CALC_POSITION_INDEX_PROPERTY = "CalcNodePositionIndex";

    /// <summary>
    /// Negative positions are stored as Unspecificed.
    /// </summary>
    public void SetSpecNodePositionIndex(object node, int index)
    {
      if(index < 0) index = Unspecificed;
      LayoutParametersUtil.SetNodeParameter(this, node, SPEC_POSITION_INDEX_PROPERTY, index,
                                            Unspecificed);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_SpecNodePositionIndex_Node_Description")]
    [System.ComponentModel.DefaultValue(Unspecificed)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public int GetSpecNodePositionIndex(object node)
    {
      return LayoutParametersUtil.GetNodeParameter(this, node, SPEC_POSITION_INDEX_PROPERTY,
                                                   Unspecificed);
    }

    /// <summary>
    /// A null stored value means no position was calculated and gives Unspecificed.
    /// </summary>
    public int GetCalcNodePositionIndex(object node)
    {
      Object index = LayoutParametersUtil.GetNodeParameter(this, node, 
                                                           CALC_POSITION_INDEX_PROPERTY);
      if(index != null) return (int)index;
      return Unspecificed;
    }

    internal void SetCalcNodePositionIndex(object node, int index)
    {
      LayoutParametersUtil.SetNodeParameter(this, node, CALC_POSITION_INDEX_PROPERTY, index);
    }

    #endregion // Layout parameters - fixed nodes positions

    #region Layout parameters - points connection mode

    /// <summary>
    /// Only Free, Fixed and Mixed are accepted globally; Unspecified and other values throw. The
    /// change event uses the name GlobalOriginPointMode. IsFromPointFixed reads the per-link mode
    /// only when this global mode is Mixed.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_OriginPointMode_Description")]
    [System.ComponentModel.DefaultValue(_defaultOriginPointMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public ConnectionPointMode OriginPointMode
    {
      get {
        return _globalOriginPointMode;
      }

      set {
        switch (value)
        {
          case ConnectionPointMode.Free:
          case ConnectionPointMode.Fixed:
          case ConnectionPointMode.Mixed:
            if(value != _globalOriginPointMode) {
              _globalOriginPointMode = value;
              OnParameterChanged("GlobalOriginPointMode");
            }
            break;

          default:
            throw new ArgumentException("Unsupported mode: " + (int)value);
        }
      }
    }

    /// <summary>
    /// Same three accepted modes as the origin. The event is named GlobalDestinationPointMode, and
    /// IsToPointFixed consults per-link modes only under Mixed.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_DestinationPointMode_Description")]
    [System.ComponentModel.DefaultValue(_defaultDestinationPointMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public ConnectionPointMode DestinationPointMode
    {
      get {
        return _globalDestinationPointMode;
      }

      set {
        switch (value)
        {
          case ConnectionPointMode.Free:
          case ConnectionPointMode.Fixed:
          case ConnectionPointMode.Mixed:
            if(value != _globalDestinationPointMode) {
              _globalDestinationPointMode = value;
              OnParameterChanged("GlobalDestinationPointMode");
            }
            break;

          default:
            throw new ArgumentException("Unsupported mode: " + (int)value);
        }
      }
    }

    /// <summary>
    /// Accepts the same three modes, stored as an int with Unspecified as the default. A link never
    /// set therefore reads as Unspecified and counts as not fixed by mode under Mixed.
    /// </summary>
    public void SetOriginPointMode(object link, ConnectionPointMode mode)
    {
      switch (mode)
      {
        case ConnectionPointMode.Free:
        case ConnectionPointMode.Fixed:
        case ConnectionPointMode.Mixed:
          LayoutParametersUtil.SetLinkParameter(this, link, ORIGIN_POINT_MODE_PROPERTY, (int)mode, 
                                                (int)ConnectionPointMode.Unspecified);
          break;

        default:
          throw new ArgumentException("Unsupported mode: " + (int)mode);
      }
    }

    /// <summary>
    /// Virtual, so a subclass can compute the per-link mode itself and IsFromPointFixed will use
    /// the override.
    /// </summary>
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_OriginPointMode_Link_Description")]
    [System.ComponentModel.DefaultValue(_defaultOriginPointMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public virtual ConnectionPointMode GetOriginPointMode(object link)
    {
      return (ConnectionPointMode)LayoutParametersUtil.GetLinkParameter(
                            this, link, ORIGIN_POINT_MODE_PROPERTY, (int)ConnectionPointMode.Unspecified);
    }

    /// <summary>
    /// Per-link destination mode, with the same accepted values and Unspecified default as the
    /// origin setter.
    /// </summary>
    public void SetDestinationPointMode(object link, ConnectionPointMode mode)
    {
      switch (mode)
      {
        case ConnectionPointMode.Free:
        case ConnectionPointMode.Fixed:
        case ConnectionPointMode.Mixed:
          LayoutParametersUtil.SetLinkParameter(this, link, DESTINATION_POINT_MODE_PROPERTY, (int)mode, 
                                                (int)ConnectionPointMode.Unspecified);
          break;

        default:
          throw new ArgumentException("Unsupported mode: " + (int)mode);
      }
    }

    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_DestinationPointMode_Link_Description")]
    [System.ComponentModel.DefaultValue(_defaultDestinationPointMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public virtual ConnectionPointMode GetDestinationPointMode(object link)
    {
      return (ConnectionPointMode)LayoutParametersUtil.GetLinkParameter(
                            this, link, DESTINATION_POINT_MODE_PROPERTY,
                            (int)ConnectionPointMode.Unspecified);
    }

    #endregion // Layout parameters - points connection mode

    #region Layout parameters - incremental mode

    /// <summary>
    /// When on, Layout clears all incremental marks once the run ends, and the flag is passed to
    /// the graph through TransferLayoutOptions.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalMode_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrementalMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool IncrementalMode
    {
      get {
        return _incrementalMode;
      }

      set {
        if(value != _incrementalMode) {
          _incrementalMode = value;
          OnParameterChanged("IncrementalMode");
        }
      }
    }

    /// <summary>
    /// Any non-null object would do as the mark, because IsMarkedForIncremental only tests for
    /// null.
    /// </summary>
    private static readonly object MARK_FLAG = true;
    private static readonly string INCREMENTAL_MARK_PROPERTY = "MarkedForIncremental";

    /// <summary>
    /// Marks one node or link for the next incremental run. Layout removes the mark afterwards when
    /// IncrementalMode is on.
    /// </summary>
    public void MarkForIncremental(object nodeOrLink)
    {
      LayoutParametersUtil.SetNodeOrLinkProperty(this, nodeOrLink, "The input node or link", true, true,
                                    INCREMENTAL_MARK_PROPERTY, MARK_FLAG);
    }

    /// <summary>
    /// Visits every node and link of the attached model and sets its mark to null. With no model
    /// attached it does nothing.
    /// </summary>
    internal void ClearAllMarksForIncremental()
    {
      IGraphModel graphModel = GetGraphModel();

      if(graphModel != null) {
        IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(
                                       GraphModelUtil.GetNodesAndLinks(graphModel));
        while(enu.HasMoreElements()) {
          Object nodeOrLink = enu.NextElement();
          LayoutParametersUtil.SetNodeOrLinkProperty(this, nodeOrLink, null, false, false,
                                   INCREMENTAL_MARK_PROPERTY, null);
        }
      }
    }

    internal bool IsMarkedForIncremental(object nodeOrLink)
    {
      return LayoutParametersUtil.GetNodeOrLinkProperty(
                                              this, nodeOrLink, INCREMENTAL_MARK_PROPERTY) != null;
    }

    /// <summary>
    /// Passed to the graph by TransferLayoutOptions together with the other incremental flags.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_CrossingReductionDuringIncremental_Description")]
    [System.ComponentModel.DefaultValue(_defaultCrossingReductionDuringIncremental)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool CrossingReductionDuringIncremental 
    {
      get {
        return _crossingReductionDuringIncremental;
      }

      set {
        if(value != _crossingReductionDuringIncremental) {
          _crossingReductionDuringIncremental = value;
          OnParameterChanged("CrossingReductionDuringIncremental");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LongLinkCrossingReductionDuringIncremental_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkCrossingReductionDuringIncremental)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool LongLinkCrossingReductionDuringIncremental 
    {
      get {
        return _longLinkCrossingReductionDuringIncremental;
      }

      set {
        if(value != _longLinkCrossingReductionDuringIncremental) {
          _longLinkCrossingReductionDuringIncremental = value;
          OnParameterChanged("LongLinkCrossingReductionDuringIncremental");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalAbsoluteLevelPositioning_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrAbsLevelPosition)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool IncrementalAbsoluteLevelPositioning 
    {
      get {
        return _incrAbsLevelPosition;
      }

      set {
        if(value != _incrAbsLevelPosition) {
          _incrAbsLevelPosition = value;
          OnParameterChanged("IncrementalAbsoluteLevelPositioning");
        }
      }
    }

    /// <summary>
    /// Accepts percentages from 0 to 100 inclusive. For example, 100.5 or -1 throws, while the
    /// default of 70 passes.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalAbsoluteLevelPositionTendency_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrAbsLevelPositionTendency)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float IncrementalAbsoluteLevelPositionTendency 
    {
      get {
        return _incrAbsLevelPositionTendency;
      }

      set {
        if(value < 0 || value > 100)
            throw new ArgumentException("illegal percentage value: " + value);

        if(value != _incrAbsLevelPositionTendency) {
          _incrAbsLevelPositionTendency = value;
          OnParameterChanged("IncrementalAbsoluteLevelPositionTendency");
        }
      }
    }

    /// <summary>
    /// Must be zero or more, with no upper bound. The default is 20.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalAbsoluteLevelPositionRange_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrAbsLevelPositionRange)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public float IncrementalAbsoluteLevelPositionRange 
    {
      get {
        return _incrAbsLevelPositionRange;
      }

      set {
        if(value < 0)
            throw new ArgumentException("illegal negative range: " + value);

        if(value != _incrAbsLevelPositionRange) {
          _incrAbsLevelPositionRange = value;
          OnParameterChanged("IncrementalAbsoluteLevelPositionRange");
        }
      }
    }

    private static readonly string NODE_BOX_INCR_EXPAND_PORPERTY = "IncrementalNodeBoxForExpand";

    /// <summary>
    /// Rectangle2D.Invalid serves as the public "no box" value.
    /// </summary>
    public static readonly Rectangle2D UnspecifiedRectangle = Rectangle2D.Invalid;

    /// <summary>
    /// The rectangle is converted to an InternalRect before storing. Reading it back through
    /// GetIncrementalNodeBoxForExpand converts it again.
    /// </summary>
    public void SetIncrementalNodeBoxForExpand(object expandedNode, Rectangle2D rect)
    {
      InternalRect irect = TranslateUtil.Rectangle2D2InternalRect(rect);
      LayoutParametersUtil.SetNodeParameter(this, expandedNode, 
                               NODE_BOX_INCR_EXPAND_PORPERTY, irect);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalNodeBoxForExpand_Node_Description")]
    [System.ComponentModel.DefaultValue(typeof(ILOG.Diagrammer.Rectangle2D), "0,0,-1,-1")]
    [System.ComponentModel.TypeConverter(typeof(ILOG.Diagrammer.Design.Rectangle2DConverterWithUnspecified))]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public Rectangle2D GetIncrementalNodeBoxForExpand(object expandedNode)
    {
      return TranslateUtil.InternalRect2Rectangle2D(GetInternalIncrementalNodeBoxForExpand(expandedNode));
    }

    /// <summary>
    /// Returns the raw stored rectangle, or null when none was set for the node.
    /// </summary>
    internal InternalRect GetInternalIncrementalNodeBoxForExpand(object expandedNode)
    {
      return (InternalRect)LayoutParametersUtil.GetNodeParameter(this, expandedNode, 
                               NODE_BOX_INCR_EXPAND_PORPERTY);
    }

    /// <summary>
    /// Sets the box of every node, but not links, to null. With no model attached it does nothing.
    /// </summary>
    internal void ClearAllIncrementalNodeBoxesForExpand()
    {
      IGraphModel graphModel = GetGraphModel();

      if(graphModel != null) {
        IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
        while(enu.HasMoreElements()) {
          Object node = enu.NextElement();
          LayoutParametersUtil.SetNodeParameter(this, node, NODE_BOX_INCR_EXPAND_PORPERTY, null);
        }
      }
    }

    private static readonly string INCREMENTAL_MOVEMENT_MODE_PROPERTY = "IncrementalNodeMovementMode";

    /// <summary>
    /// Values outside the set listed in the check throw ArgumentException. The change event uses
    /// the name GlobalIncrementalNodeMovementMode.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Layout_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalNodeMovementMode_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrementalNodeMovementMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutMovementMode IncrementalNodeMovementMode
    {
      get {
        return _globalIncrementalNodeMovementMode;
      }

      set {
        if(value != HierarchicalLayoutMovementMode.Unspecified &&
           value != HierarchicalLayoutMovementMode.FixedInX &&
           value != HierarchicalLayoutMovementMode.FixedInY &&
           value != HierarchicalLayoutMovementMode.Fixed &&
           value != HierarchicalLayoutMovementMode.Mixed)
        {
            throw new ArgumentException("unsupported mode: " + (int)value);
        }

        if(value != _globalIncrementalNodeMovementMode) {
          _globalIncrementalNodeMovementMode = value;
          OnParameterChanged("GlobalIncrementalNodeMovementMode");
        }
      }
    }

    /// <summary>
    /// Per-node mode, validated against the same set as the global property and stored as an int.
    /// Unspecified is the default the getter returns for nodes with no value.
    /// </summary>
    public void SetIncrementalNodeMovementMode(object node, HierarchicalLayoutMovementMode mode)
    {
      if(mode != HierarchicalLayoutMovementMode.Unspecified &&
         mode != HierarchicalLayoutMovementMode.FixedInX &&
         mode != HierarchicalLayoutMovementMode.FixedInY &&
         mode != HierarchicalLayoutMovementMode.Fixed &&
         mode != HierarchicalLayoutMovementMode.Mixed)
      {
        throw new ArgumentException("unsupported mode: " + (int)mode);
      }
      LayoutParametersUtil.SetNodeParameter(this, node, INCREMENTAL_MOVEMENT_MODE_PROPERTY, (int)mode,
                                            (int)HierarchicalLayoutMovementMode.Unspecified);
    }

    [GraphLayoutNodeProperty]
    [GraphLayoutCategory("GraphLayoutCategory")]
    [GraphLayoutDescription("HierarchicalLayout_IncrementalNodeMovementMode_Node_Description")]
    [System.ComponentModel.DefaultValue(_defaultIncrementalNodeMovementMode)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public HierarchicalLayoutMovementMode GetIncrementalNodeMovementMode(object node)
    {
      return (HierarchicalLayoutMovementMode)LayoutParametersUtil.GetNodeParameter(this, node, 
                                        INCREMENTAL_MOVEMENT_MODE_PROPERTY, 
                                        (int)HierarchicalLayoutMovementMode.Unspecified);
    }

    #endregion // Layout parameters - incremental mode

    #region Layout parameters - sequences, constrainted nodes

    internal ConstraintManager GetConstraintManager() 
    {
      return _constraintManager;
    }
    
    /// <summary>
    /// A null argument installs a fresh manager, so the manager field is never left null through
    /// this path.
    /// </summary>
    internal void SetConstraintManager(ConstraintManager mgr) 
    {
      if(mgr != null)
          _constraintManager = mgr;
      else 
          _constraintManager = new ConstraintManager();
    }
    
    /// <summary>
    /// Always raises a Constraints change, even if the manager ignored the constraint.
    /// </summary>
    public void AddConstraint(HierarchicalConstraint constraint) 
    {
      GetConstraintManager().AddConstraint(constraint);
      
      OnParameterChanged("Constraints");
    }
  
    /// <summary>
    /// Dropping all constraints means replacing the manager with a new empty one. Any state the old
    /// manager kept goes with it.
    /// </summary>
    public void RemoveAllConstraints() 
    {
      SetConstraintManager(null);

      OnParameterChanged("Constraints");
    }

    public void RemoveConstraint(HierarchicalConstraint constraint)
    {
      GetConstraintManager().RemoveConstraint(constraint);
      
      OnParameterChanged("Constraints");
    }
    
    /// <summary>
    /// Asks the manager to remove its next constraint, passing null, and raises a Constraints
    /// change whatever the outcome.
    /// </summary>
    public void RemoveConstraint()
    {
      GetConstraintManager().RemoveNextConstraint(null);
      
      OnParameterChanged("Constraints");
    }
    
    /// <summary>
    /// Converts the manager's enumeration into an ICollection for callers outside the layout
    /// package.
    /// </summary>
    public System.Collections.ICollection GetConstraints() 
    {
      return TranslateUtil.JavaStyleEnum2Collection(
          GetConstraintManager().GetConstraints());
    }

    /// <summary>
    /// Does nothing when there are no constraints. With no model or an empty model, all constraints
    /// are removed, which raises its own event. Otherwise constraints and groups are checked
    /// against the model, and an event fires only if the constraint count changed. For example, 5
    /// before and 3 after raises one event, while 5 and 5 raises none, even if groups changed.
    /// </summary>
    public void ValidateConstraints() {
      int nr = GetConstraintManager().GetNumberOfConstraints();

      if(nr == 0) return; // nothing should be removed :-)

      IGraphModel graphModel = GetGraphModel();
      if(graphModel == null || graphModel.Nodes.Count == 0) {
        this.RemoveAllConstraints(); return;
      }
        
      GetConstraintManager().ValidateConstraints(graphModel);
      GetConstraintManager().ValidateGroups(graphModel);

      if(nr != GetConstraintManager().GetNumberOfConstraints())
          OnParameterChanged("Constraints");
    }

    public virtual System.Collections.ICollection GetNodeGroups() {
      return TranslateUtil.JavaStyleEnum2Collection(
                             GetConstraintManager().GetGroups());
    }

    /// <summary>
    /// Attaches a constraint or group to one of three per-node lists chosen by i. Any i other than
    /// 0 or 1 selects the third list. The list is created with capacity 2 and stored on first use,
    /// then each call appends, so duplicates are kept.
    /// </summary>
    internal void AddConstraintOrGroupToSubjectNode(object node, int i, Object constraintOrGroup)
    {
      string nodeProperty;

      switch(i)
      {
      case 0:
        nodeProperty = NODE_CONSTRAINT0_PROPERTY;
        break;
      case 1:
        nodeProperty = NODE_CONSTRAINT1_PROPERTY;
        break;
      default:
        nodeProperty = NODE_CONSTRAINT2_PROPERTY;
        break;
      }
        
      System.Collections.ArrayList lst = (System.Collections.ArrayList)
                                              LayoutParametersUtil.GetNodeProperty(this, node, 
                                                                         nodeProperty);
      if(lst == null) {
        lst = new System.Collections.ArrayList(2);
        LayoutParametersUtil.SetNodeProperty(this, node, null, false, nodeProperty, lst);
      }

      lst.Add(constraintOrGroup);
    }

    /// <summary>
    /// Uses the same index-to-list mapping as the add method. It returns the list, or null when
    /// nothing was added, and clears the property, so each list is handed out only once.
    /// </summary>
    internal System.Collections.ArrayList GetAndRemoveConstraintOrGroupVector(object node, 
                                                                     int i)
    {
      string nodeProperty;

      switch(i)
      {
      case 0:
        nodeProperty = NODE_CONSTRAINT0_PROPERTY;
        break;
      case 1:
        nodeProperty = NODE_CONSTRAINT1_PROPERTY;
        break;
      default:
        nodeProperty = NODE_CONSTRAINT2_PROPERTY;
        break;
      }

      System.Collections.ArrayList lst = (System.Collections.ArrayList)
                                              LayoutParametersUtil.GetNodeProperty(this, node, 
                                                                               nodeProperty);
      LayoutParametersUtil.SetNodeProperty(this, node, null, false, nodeProperty, null);
      return lst;
    }


    #endregion // Layout parameters - sequences, constrainted nodes

    #region Layout parameters - expert parameters

    /// <summary>
    /// Gates the polyline overlap reduction phase in Layout.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_PolylineLinkOverlapReductionEnabled_Description")]
    [System.ComponentModel.DefaultValue(_defaultPolylineLinkOverlapReductionEnabled)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool PolylineLinkOverlapReductionEnabled
    {
      get {
        return _polylineLinkOverlapReductionEnabled;
      }

      set {
        if(value != _polylineLinkOverlapReductionEnabled) {
          _polylineLinkOverlapReductionEnabled = value;
          OnParameterChanged("PolylineLinkOverlapReductionEnabled");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_NeighborLinksAligned_Description")]
    [System.ComponentModel.DefaultValue(_defaultNeighborLinksAligned)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool NeighborLinksAligned
    {
      get {
        return _neighborLinksAligned;
      }

      set {
        if(value != _neighborLinksAligned) {
          _neighborLinksAligned = value;
          OnParameterChanged("NeighborLinksAligned");
        }
      }
    }

    /// <summary>
    /// When on, Layout creates extra links before leveling and removes them after the east-west
    /// expansion step.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_IntergraphConnectivityMode_Description")]
    [System.ComponentModel.DefaultValue(_defaultIntergraphLinkConnectivity)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool IntergraphConnectivityMode {
        get {
            return _intergraphLinkConnectivity;
        }

        set {
            if(value != _intergraphLinkConnectivity) {
                _intergraphLinkConnectivity = value;
                OnParameterChanged("IntergraphConnectivityMode");
            }
        }
    }

    /// <summary>
    /// Gates the straightening phase in Layout and is one of the five settings that SetQuickAndUgly
    /// overrides.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LinkStraighteningEnabled_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkStraighteningEnabled)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool LinkStraighteningEnabled
    {
      get {
        return _linkStraighteningEnabled;
      }

      set {
        if(value != _linkStraighteningEnabled) {
          _linkStraighteningEnabled = value;
          OnParameterChanged("LinkStraighteningEnabled");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_BacktrackCrossingReductionEnabled_Description")]
    [System.ComponentModel.DefaultValue(_defaultBacktrackCrossingReductionEnabled)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool BacktrackCrossingReductionEnabled
    {
      get {
        return _backtrackCrossingReductionEnabled;
      }

      set {
        if(value != _backtrackCrossingReductionEnabled) {
          _backtrackCrossingReductionEnabled = value;
          OnParameterChanged("BacktrackCrossingReductionEnabled");
        }
      }
    }

    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_MedianCrossingValueEnabled_Description")]
    [System.ComponentModel.DefaultValue(_defaultMedianCrossingValueEnabled)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool MedianCrossingValueEnabled
    {
      get {
        return _medianCrossingValueEnabled;
      }

      set {
        if(value != _medianCrossingValueEnabled) {
          _medianCrossingValueEnabled = value;
          OnParameterChanged("MedianCrossingValueEnabled");
        }
      }
    }

    /// <summary>
    /// Values below 1 are raised to 1 before the change check. For example, 0 and -3 both become 1,
    /// so at least one sweep is always configured.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_NumberOfLinkCrossingSweeps_Description")]
    [System.ComponentModel.DefaultValue(_defaultNumberOfLinkCrossingSweeps)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]    
    public int NumberOfLinkCrossingSweeps
    {
      get {
        return _numberOfLinkCrossingSweeps;
      }

      set {
        if(value < 1) value = 1;

        if(value != _numberOfLinkCrossingSweeps) {
          _numberOfLinkCrossingSweeps = value;
          OnParameterChanged("NumberOfLinkCrossingSweeps");
        }
      }
    }

    /// <summary>
    /// Gates the per-level swap fine-tuning phase in Layout.
    /// </summary>
    [GraphLayoutCategory("HierarchicalLayout_Expert_Category")]
    [GraphLayoutDescription("HierarchicalLayout_LinkCrossingFineTuningEnabled_Description")]
    [System.ComponentModel.DefaultValue(_defaultLinkCrossingFineTuningEnabled)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public bool LinkCrossingFineTuningEnabled
    {
      get {
        return _linkCrossingFineTuningEnabled;
      }

      set {
        if(value != _linkCrossingFineTuningEnabled) {
          _linkCrossingFineTuningEnabled = value;
          OnParameterChanged("LinkCrossingFineTuningEnabled");
        }
      }
    }

    /// <summary>
    /// Turning the mode on saves five expert settings and sets them to their cheapest values.
    /// Turning it off writes the saved values back. Calls that repeat the current state do nothing,
    /// so a second true cannot overwrite the saved values. Changes made to these five settings
    /// while the mode is on are lost when it is turned off, and every assignment goes through a
    /// setter that may raise change events.
    /// </summary>
    public void SetQuickAndUgly(bool flag)
    {
      if(flag != _quickAndUgly) {
        if(flag) {
          _qnuLinkStraighteningEnabled = this.LinkStraighteningEnabled;
          _qnuBacktrackCrossingReductionEnabled = this.BacktrackCrossingReductionEnabled;
          _qnuMedianCrossingValueEnabled = this.MedianCrossingValueEnabled;
          _qnuNumberOfLinkCrossingSweeps = this.NumberOfLinkCrossingSweeps;
          _qnuLinkCrossingFineTuningEnabled = this.LinkCrossingFineTuningEnabled;

          this.LinkStraighteningEnabled = false;
          this.BacktrackCrossingReductionEnabled = false;
          this.MedianCrossingValueEnabled = false;
          this.NumberOfLinkCrossingSweeps = 1;
          this.LinkCrossingFineTuningEnabled = false;
        } else {
          this.LinkStraighteningEnabled = _qnuLinkStraighteningEnabled;
          this.BacktrackCrossingReductionEnabled = _qnuBacktrackCrossingReductionEnabled;
          this.MedianCrossingValueEnabled = _qnuMedianCrossingValueEnabled;
          this.NumberOfLinkCrossingSweeps = _qnuNumberOfLinkCrossingSweeps;
          this.LinkCrossingFineTuningEnabled = _qnuLinkCrossingFineTuningEnabled;
        }

        this._quickAndUgly = flag;
      }
    }

    #endregion // Layout parameters - expert parameters

    #region Inherited layout parameters

    /// <summary>
    /// This override and the ones that follow only add designer attributes such as DefaultValue and
    /// Browsable. Getting and setting pass straight to the base class.
    /// </summary>
    [System.ComponentModel.DefaultValue(100000000L)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public override long AllowedTime
    {
      get {
        return base.AllowedTime;
      }

      set {
        base.AllowedTime = value;
      }
    }

    [System.ComponentModel.DefaultValue(false)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public override bool LayoutOfConnectedComponentsEnabled
    {
      get {
        return base.LayoutOfConnectedComponentsEnabled;
      }

      set {
        base.LayoutOfConnectedComponentsEnabled = value;
      }
    }

    [System.ComponentModel.TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutGenericProviderConverter))]
    [System.ComponentModel.DefaultValue((string)null)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public override ILinkConnectionBoxProvider LinkConnectionBoxProvider
    {
      get {
        return base.LinkConnectionBoxProvider;
      }

      set {
        base.LinkConnectionBoxProvider = value;
      }
    }

    [System.ComponentModel.DefaultValue(false)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public override bool PreserveFixedNodes
    {
      get {
        return base.PreserveFixedNodes;
      }

      set {
        base.PreserveFixedNodes = value;
      }
    }

    [System.ComponentModel.DefaultValue(false)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.Localizable(false)]
    public override bool PreserveFixedLinks
    {
      get {
        return base.PreserveFixedLinks;
      }

      set {
        base.PreserveFixedLinks = value;
      }
    }

    #endregion // Inherited layout parameters

    #region Layout on demand hooks

    /// <summary>
    /// Constraints are cleared before the base detach, so a detached layout keeps no constraints
    /// that point at nodes of the old model.
    /// </summary>
    public override void Detach()
    {
      RemoveAllConstraints();
      base.Detach();
    }

    public override void CleanNode(IGraphModel graphModel, object node)
    {
        base.CleanNode(graphModel, node);
    }

    public override void CleanLink(IGraphModel graphModel, object link)
    {
        base.CleanLink(graphModel, link);
    }

    #endregion // Layout on demand hooks

    #region Utility methods

    /// <summary>
    /// Copies the layout options onto the graph. flag is -1 for Left and Top flows, so left or top
    /// justification is mirrored for those flows. dir is the axis of the flow and is where the
    /// start and end segment minimums can raise the node-link distance, each multiplied by 1.01.
    /// For example, a Right flow with a 20 offset and a 50 start minimum sets 50.5, and an end
    /// minimum of 0 then leaves it there.
    /// </summary>
    private void TransferLayoutOptions(HGraph graph)
    {
      int flag = 1;
      int dir = HGraph.HORIZONTAL;

      switch (this.FlowDirection)
      {
        case LayoutFlowDirection.Left:
          // left
          graph.SetFlowDirection(HGraph.AD_DIR_WEST);
          flag = -1;
          dir = HGraph.HORIZONTAL;
          break;

        case LayoutFlowDirection.Right:
          // right
          graph.SetFlowDirection(HGraph.AD_DIR_EAST);
          dir = HGraph.HORIZONTAL;
          break;

        case LayoutFlowDirection.Top:
          // top
          graph.SetFlowDirection(HGraph.AD_DIR_NORTH);
          flag = -1; 
          dir = HGraph.VERTICAL;
          break;

        case LayoutFlowDirection.Bottom:
          // bottom
          graph.SetFlowDirection(HGraph.AD_DIR_SOUTH);
          dir = HGraph.VERTICAL;
          break;
      }

      // Left and Top map to the same signed value, as do Right and Bottom. For example, a Top flow
      // has flag -1, so Left justification passes the negated left constant. Unspecified sets
      // nothing, so the graph keeps whatever justification it already had.
      switch (this.LevelJustification)
      {
        case HierarchicalLayoutLevelJustification.Center:
          // center
          graph.SetLevelJustification(HGraph.AD_JUSTIFY_CENTER);
          break;

        case HierarchicalLayoutLevelJustification.Left:
          // left
          graph.SetLevelJustification(HGraph.AD_JUSTIFY_LEFT * flag);
          break;

        case HierarchicalLayoutLevelJustification.Right:
          // right
          graph.SetLevelJustification(HGraph.AD_JUSTIFY_LEFT * (-flag));
          break;

        case HierarchicalLayoutLevelJustification.Top:
          // top
          graph.SetLevelJustification(HGraph.AD_JUSTIFY_LEFT * flag);
          break;

        case HierarchicalLayoutLevelJustification.Bottom:
          // bottom
          graph.SetLevelJustification(HGraph.AD_JUSTIFY_LEFT * (-flag));
          break;
      }

      switch(this.LinkStyle) {

      case HierarchicalLayoutLinkStyle.Polyline:
        graph.SetGlobalLinkStyle(HGraphAlgorithm.OCT_POLYLINE);
        break;

      case HierarchicalLayoutLinkStyle.Orthogonal:
        graph.SetGlobalLinkStyle(HGraphAlgorithm.OCT_ORTHOGONAL);
        break;

      case HierarchicalLayoutLinkStyle.Mixed:
        graph.SetGlobalLinkStyle(HGraphAlgorithm.OCT_MIXED);
        break;
        
      case HierarchicalLayoutLinkStyle.Straight:
        graph.SetGlobalLinkStyle(HGraphAlgorithm.OCT_STRAIGHT);
        break;

      default: // LinkStyle.Unspecified
        graph.SetGlobalLinkStyle(HGraphAlgorithm.OCT_UNSPEC);
        break;
      }

      switch(this.ConnectorStyle) {
      case HierarchicalLayoutConnectorStyle.Centered:
        graph.SetConnectorStyle(HGraphAlgorithm.OCT_CENTER_CONNECTOR);
        break;

      case HierarchicalLayoutConnectorStyle.Clipped:
        graph.SetConnectorStyle(HGraphAlgorithm.OCT_CLIP_CONNECTOR);
        break;
        
      case HierarchicalLayoutConnectorStyle.EvenlySpaced:
        graph.SetConnectorStyle(HGraphAlgorithm.OCT_CONNECTOR_EVEN_SPACING);
        break;

      // For any style other than the three explicit ones, the connector comes from the link style:
      // even spacing for Orthogonal, centered for Straight, and clipped for Mixed, Polyline and
      // Unspecified.
      default: // ConnectorStyle.Unspecified
        if(LinkStyle == HierarchicalLayoutLinkStyle.Orthogonal) {
            graph.SetConnectorStyle(HGraphAlgorithm.OCT_CONNECTOR_EVEN_SPACING);
        } else if(LinkStyle == HierarchicalLayoutLinkStyle.Mixed) {
            graph.SetConnectorStyle(HGraphAlgorithm.OCT_CLIP_CONNECTOR);
        } else if(LinkStyle == HierarchicalLayoutLinkStyle.Straight) {
            graph.SetConnectorStyle(HGraphAlgorithm.OCT_CENTER_CONNECTOR);
        } else {
            graph.SetConnectorStyle(HGraphAlgorithm.OCT_CLIP_CONNECTOR);
        }
        break;
      }

      graph.SetIncrementalMode(IncrementalMode);
      graph.SetCrossingReductionDuringIncremental(CrossingReductionDuringIncremental);
      graph.SetLongLinkCrossingReductionDuringIncremental(LongLinkCrossingReductionDuringIncremental);
      graph.SetIncrementalAbsoluteLevelPositioning(IncrementalAbsoluteLevelPositioning);

      graph.SetMinDistBetweenNodes(HGraph.HORIZONTAL, HorizontalNodeOffset);
      graph.SetMinDistBetweenLinks(HGraph.HORIZONTAL, HorizontalLinkOffset);
      graph.SetMinDistBetweenNodeAndLink(HGraph.HORIZONTAL, HorizontalNodeLinkOffset);
  
      graph.SetMinDistBetweenNodes(HGraph.VERTICAL, VerticalNodeOffset);
      graph.SetMinDistBetweenLinks(HGraph.VERTICAL, VerticalLinkOffset);
      graph.SetMinDistBetweenNodeAndLink(HGraph.VERTICAL, VerticalNodeLinkOffset);

      // Distances are only ever raised, never lowered. The node-link distance on the flow axis
      // ends up as the larger of the offset and 1.01 times each segment minimum.
      float fminValueAzn = (float)1.01 * MinStartSegmentLength;
      if(graph.GetMinDistBetweenNodeAndLink(dir) < fminValueAzn)
         graph.SetMinDistBetweenNodeAndLink(dir, fminValueAzn);

      fminValueAzn = (float)1.01 * MinEndSegmentLength;
      if(graph.GetMinDistBetweenNodeAndLink(dir) < fminValueAzn)
         graph.SetMinDistBetweenNodeAndLink(dir, fminValueAzn);
    }

    /// <summary>
    /// Decides whether a link's origin point stays put. Under Free, only a connection point pinned
    /// in the model counts. Under Fixed, every link counts. Under Mixed, a link counts if its own
    /// mode is Fixed or its point is pinned. Any other global value throws.
    /// </summary>
    internal virtual bool IsFromPointFixed(object link) {
      switch(OriginPointMode) {
        case ConnectionPointMode.Free:
          return GetGraphModel().HasPinnedConnectionPoint(link, true);

        case ConnectionPointMode.Fixed:
          return true;

        case ConnectionPointMode.Mixed:
          return GetOriginPointMode(link) == ConnectionPointMode.Fixed ||
          GetGraphModel().HasPinnedConnectionPoint(link, true);

        default:
          throw new Exception("unsupported mode: " + (int)OriginPointMode);
      }
    }

    /// <summary>
    /// Mirror of IsFromPointFixed for the destination end, reading the global and per-link
    /// destination modes and passing false to the pinned-point check.
    /// </summary>
    internal virtual bool IsToPointFixed(object link) {
      switch(DestinationPointMode) {
        case ConnectionPointMode.Free:
          return GetGraphModel().HasPinnedConnectionPoint(link, false);

        case ConnectionPointMode.Fixed:
          return true;

        case ConnectionPointMode.Mixed:
          return GetDestinationPointMode(link) == ConnectionPointMode.Fixed ||
              GetGraphModel().HasPinnedConnectionPoint(link, false);

        default:
          throw new Exception("unsupported mode: " + (int)DestinationPointMode);
      }
    }

    /// <summary>
    /// The progress controller is notified before the base class raises the step event, so
    /// listeners see the updated percentage. Before the first Layout the controller is null and
    /// only the base call runs.
    /// </summary>
    public override void OnLayoutStepPerformed(bool layoutStarted, bool layoutFinished)
    {
        if(_percCompleteController!=null) {
            _percCompleteController.NotifyPercentageComplete(this);
        }

        base.OnLayoutStepPerformed(layoutStarted, layoutFinished);
    }

    /// <summary>
    /// Checks time and the stop request only while not yet stopped. Once set, the flag stays true,
    /// and every later call returns false until Layout resets it.
    /// </summary>
    internal bool MayContinue() {
        if (!_stoppedBeforeCompletion) {
            _stoppedBeforeCompletion = IsLayoutTimeElapsed() || IsStoppedImmediately();
        }

        return !_stoppedBeforeCompletion;
    }
    #endregion // Utility methods

    #region Fields of the HierarchicalLayout

    // link properties names
    private static readonly string LINK_STYLE_PROPERTY = "LinkStyle";
    
    // node and link properties names
    private static readonly string ORIGIN_POINT_MODE_PROPERTY = "OriginPointMode";
    
    private static readonly string DESTINATION_POINT_MODE_PROPERTY = "DestinationPointMode";

    /// <summary>
    /// One key per list index used by AddConstraintOrGroupToSubjectNode and
    /// GetAndRemoveConstraintOrGroupVector. Index 0 uses the first, 1 the second, and anything else
    /// the third.
    /// </summary>
    private static readonly string NODE_CONSTRAINT0_PROPERTY = "_NodeConstraint0_";

    private static readonly string NODE_CONSTRAINT1_PROPERTY = "_NodeConstraint1_";

    private static readonly string NODE_CONSTRAINT2_PROPERTY = "_NodeConstraint2_";

    // global parameters
    private HierarchicalLayoutLinkStyle _globalLinkStyle;
    private HierarchicalLayoutConnectorStyle _connectorStyle;
    private bool _fromFork;
    private bool _toFork;
    private float _minForkSegmentLength;
    private float _preferredForkAxisLength;
    private ConnectionPointMode _globalOriginPointMode;
    private ConnectionPointMode _globalDestinationPointMode;
    private LayoutFlowDirection _flowDirection;
    private HierarchicalLayoutLevelJustification _levelJustification;
    private float _nodeOffsetX;
    private float _nodeOffsetY;
    private float _linkOffsetX;
    private float _linkOffsetY;
    private float _nodeLinkOffsetX;
    private float _nodeLinkOffsetY;
    private float _maxInterLevelApertureAngle;
    private bool _linkWidthUsed;

    // incremental parameters
    private bool _incrementalMode;
    private bool _crossingReductionDuringIncremental;
    private bool _longLinkCrossingReductionDuringIncremental;
    private bool _incrAbsLevelPosition;
    private float _incrAbsLevelPositionTendency;
    private float _incrAbsLevelPositionRange;
    private HierarchicalLayoutMovementMode _globalIncrementalNodeMovementMode;

    // orthogonal layout specific parameters
    private float _minStartSegmentLength;
    private float _minEndSegmentLength;

    // misc advanced parameters
    private bool _polylineLinkOverlapReductionEnabled;
    private bool _neighborLinksAligned;
    private bool _intergraphLinkConnectivity; 
    private bool _linkStraighteningEnabled;
    private bool _backtrackCrossingReductionEnabled;
    private bool _medianCrossingValueEnabled;
    private int _numberOfLinkCrossingSweeps;
    private bool _linkCrossingFineTuningEnabled;
    private InternalPoint _position;

    /// <summary>
    /// Consulted by StopImmediately. Layout sets it to false only while detaching and reporting.
    /// </summary>
    private bool _allowStopImmediately;
    /// <summary>
    /// Latched by MayContinue and reset at the start of each Layout. It chooses between the
    /// StoppedAndInvalid and LayoutDone report codes.
    /// </summary>
    private bool _stoppedBeforeCompletion;
    /// <summary>
    /// Set from the HGraph at the start of each Layout and stays null before the first run, which
    /// OnLayoutStepPerformed checks.
    /// </summary>
    private PercCompleteController _percCompleteController;

    ConstraintManager _constraintManager = null;

    /// <summary>
    /// Tracks whether SetQuickAndUgly is on. The _qnu fields below hold the five settings saved
    /// when it was turned on, which are restored when it is turned off.
    /// </summary>
    private bool _quickAndUgly = false;
    bool _qnuLinkStraighteningEnabled;
    bool _qnuBacktrackCrossingReductionEnabled;
    bool _qnuMedianCrossingValueEnabled;
    bool _qnuLinkCrossingFineTuningEnabled;
    int _qnuNumberOfLinkCrossingSweeps;
    #endregion // Fields of the HierarchicalLayout

    #region Default values of HierarchicalLayout

    internal const HierarchicalLayoutLinkStyle _defaultLinkStyle = HierarchicalLayoutLinkStyle.Polyline;

    /// <summary>
    /// Used by Init. TransferLayoutOptions sends it through its default branch, which chooses the
    /// connector from the link style.
    /// </summary>
    internal const HierarchicalLayoutConnectorStyle _defaultConnectorStyle =
        HierarchicalLayoutConnectorStyle.Automatic;

    internal const bool _defaultFromFork = false;

    internal const bool _defaultToFork = false;

    /// <summary>
    /// Shared by MinForkSegmentLength and PreferredForkAxisLength.
    /// </summary>
    internal const float _defaultForkSegmentLength = (float)10.0;

    internal const ConnectionPointMode _defaultOriginPointMode = ConnectionPointMode.Free;

    internal const ConnectionPointMode _defaultDestinationPointMode = ConnectionPointMode.Free;

    internal const LayoutFlowDirection _defaultFlowDirection = LayoutFlowDirection.Right;

    internal const HierarchicalLayoutLevelJustification _defaultLevelJustification =
        HierarchicalLayoutLevelJustification.Center;

    internal const float _defaultNodeOffsetX = (float)40.0;

    internal const float _defaultNodeOffsetY = (float)40.0;

    internal const float _defaultLinkOffsetX = (float)15.0;

    internal const float _defaultLinkOffsetY = (float)15.0;

    internal const float _defaultNodeLinkOffsetX = (float)20.0;

    internal const float _defaultNodeLinkOffsetY = (float)20.0;

    /// <summary>
    /// Equal to the upper limit accepted by MaxInterLevelApertureAngle.
    /// </summary>
    internal const float _defaultMaxInterLevelApertureAngle = (float)90.0;

    internal const bool _defaultLinkWidthUsed = false;

    internal const bool _defaultIncrementalMode = false;

    internal const bool _defaultCrossingReductionDuringIncremental = false;

    internal const bool _defaultLinkCrossingReductionDuringIncremental = false;

    internal const bool _defaultIncrAbsLevelPosition = true;

    /// <summary>
    /// Lies inside the 0 to 100 range that the tendency setter enforces.
    /// </summary>
    internal const float _defaultIncrAbsLevelPositionTendency = 70.0F;

    internal const float _defaultIncrAbsLevelPositionRange = 20.0F;

    internal const HierarchicalLayoutMovementMode _defaultIncrementalNodeMovementMode =
        HierarchicalLayoutMovementMode.Free;

    /// <summary>
    /// Shared by both segment minimums. At 0 it never raises any node-link distance in
    /// TransferLayoutOptions.
    /// </summary>
    internal const float _defaultMinStartEndSegmentLength = (float)0.0;

    internal const bool _defaultPolylineLinkOverlapReductionEnabled = true;

    internal const bool _defaultNeighborLinksAligned = true;

    internal const bool _defaultIntergraphLinkConnectivity = false;

    internal const bool _defaultLinkStraighteningEnabled = true;

    internal const bool _defaultBacktrackCrossingReductionEnabled = true;

    internal const bool _defaultMedianCrossingValueEnabled = true;

    /// <summary>
    /// Five sweeps by default. SetQuickAndUgly lowers this to 1 and later restores the saved count.
    /// </summary>
    internal const int _defaultNumberOfLinkCrossingSweeps = 5;

    internal const bool _defaultLinkCrossingFineTuningEnabled = true;


    #endregion // Default values of HierarchicalLayout
  }
}
