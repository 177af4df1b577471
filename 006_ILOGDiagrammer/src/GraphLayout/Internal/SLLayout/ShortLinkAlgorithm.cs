/*
 * Runs one pass of the short link layout for the ShortLinkLayout that owns it. It copies that
 * layout's settings into fields, wraps each node and link in NodeData or LinkData stored as layout
 * properties, and indexes them in a quadtree. It then sorts the non-fixed links into three lists,
 * runs best-neighbor optimization on them and writes the final shapes back to the graph model.
 * When inter-graph links exist, the work can run on a SubgraphData that temporarily replaces the
 * layout's model. When links may not overlap nodes, an auxiliary LongLinkLayout reroutes the
 * remaining links afterwards. Shape producers, sorters, refiners and the cost computer call back
 * into this object for settings and scratch objects, and every run ends by restoring the original
 * model and dropping the per-run data.
 */
using System;
using System.Collections;

using ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <summary>
	/// Core of the short link layout algorithm.
	/// </summary>
	internal sealed class ShortLinkAlgorithm
	{
		/// <summary>
		/// Builds the helpers once for this layout instance; later runs reuse them, and
		/// CleanInternalData only cleans them in place.
		/// </summary>
		internal ShortLinkAlgorithm(ShortLinkLayout layout)
		{
			_shortLinkLayout = layout;

			// Scratch objects are handed out through the GetTemp accessors and shared by every
			// caller, so a value written into one must be used before another caller writes into
			// the same object.
			_tempPoint1 = new InternalPoint(0, 0);
			_tempPoint2 = new InternalPoint(0, 0);
			// Each scratch array holds six points, and every slot is filled up front so callers
			// can write into an element directly.
			int size = 6;
			_tempPoints1 = new InternalPoint[size];
			_tempPoints2 = new InternalPoint[size];
			for (int i = 0; i < _tempPoints1.Length; i++)
			{
				_tempPoints1[i] = new InternalPoint(0, 0);
			}
			for (int i = 0; i < _tempPoints2.Length; i++)
			{
				_tempPoints2[i] = new InternalPoint(0, 0);
			}

			_tempRect1 = new InternalRect(0, 0, 0, 0);
			_tempRect2 = new InternalRect(0, 0, 0, 0);

			_objectInterface = new QObjectInterface();

			_orthogonalShapeProducer = new OrthogonalLinkShapeProducer(this);
			_directShapeProducer     = new DirectLinkShapeProducer(this);
			_nodeSideLayouter        = new NodeSideLayouter();
			_bundleLayouter          = new MultiLinkBundleLayouter();
			_costComputer            = new CostComputer();

			// Taken once here; Layout captures the model again at the start of each run because
			// CleanInternalData sets this field to null.
			_originalGraphModel = _shortLinkLayout.GetGraphModel();

			// The auxiliary layout is used only in the segregation phase of DoLayout. Its
			// inter-graph settings are copied from the given layout at this point, with Mixed
			// connection point modes and fixed links preserved.
			_longLinkLayout = new AuxiliaryLongLinkLayout(this);
			_longLinkLayout.SetParentLayout(GetShortLinkLayout());
			_longLinkLayout.OriginPointMode = ConnectionPointMode.Mixed;
			_longLinkLayout.DestinationPointMode = ConnectionPointMode.Mixed;
			_longLinkLayout.PreserveFixedLinks = true;
			_longLinkLayout.InterGraphLinksMode = layout.InterGraphLinksMode;
			_longLinkLayout.CombinedInterGraphLinksMode = layout.CombinedInterGraphLinksMode;
		}

		internal ShortLinkLayout GetShortLinkLayout()
		{
			return _shortLinkLayout;
		}

		/// <summary>
		/// During a run this may be the inter-graph SubgraphData rather than _originalGraphModel,
		/// because Layout swaps the layout's model.
		/// </summary>
		internal IGraphModel GetGraphModel()
		{
			return _shortLinkLayout.GetGraphModel();
		}

		internal IGraphModel GetOriginalGraphModel()
		{
			return _originalGraphModel;
		}

		/// <summary>
		/// Non-null only during a run that routes inter-graph links; IsFixedOrNoReshape and the
		/// cost computer consult it.
		/// </summary>
		internal SubgraphData GetInterGraphLinksRoutingModel()
		{
			return _interGraphLinksRoutingModel;
		}

		internal bool IsIncrementalMode()
		{
			return _incrementalMode;
		}

		internal float GetLinkOffset()
		{
			return _linkOffset;
		}

		/// <summary>
		/// Never use this instance of ShortLinkAlgorithm anymore, because this
		/// ShortLinkLayout may be attached to another graph.
		/// </summary>
		internal void Detach()
		{
			// Internal data exists only while a model is attached, so cleaning is skipped when the
			// layout has none.
			if (GetGraphModel() != null)
			{
				CleanInternalData();
			}
			if (_longLinkLayout != null)
			{
				_longLinkLayout.Detach();
			}
		}

		/// <summary>
		/// The scratch accessors below return the shared instances themselves, not copies.
		/// </summary>
		internal InternalPoint GetTempPoint1()
		{
			return _tempPoint1;
		}

		internal InternalPoint GetTempPoint2()
		{
			return _tempPoint2;
		}

		internal InternalPoint[] GetTempPoints1()
		{
			return _tempPoints1;
		}

		internal InternalPoint[] GetTempPoints2()
		{
			return _tempPoints2;
		}

		internal InternalRect GetTempRect1()
		{
			return _tempRect1;
		}

		internal InternalRect GetTempRect2()
		{
			return _tempRect2;
		}

		/// <summary>
		/// Drops per-run state so the link lists, the quadtree and the model references can be
		/// released. Helpers that live across runs are cleaned in place instead. Layout calls this
		/// in its finally block, and Detach calls it as well.
		/// </summary>
		private void CleanInternalData()
		{
			_optimizer = null;

			_orthogonalShapeProducer.Clean();
			_directShapeProducer.Clean();

			if (_linkSorter != null)
			{
				_linkSorter.Clean();
			}

			if (_linkRefiner != null)
			{
				_linkRefiner.Clean();
			}

			if (_nodeSideLayouter != null)
			{
				_nodeSideLayouter.Clean();
			}

			if (_bundleLayouter != null)
			{
				_bundleLayouter.Clean();
			}

			_vectNodesWithIncidentLinks = null;
			_vectNonFixedShapeLinksWithIntersecting = null;
			_vectNonFixedShapeLinksWithoutIntersecting = null;
			_vectNonFixedUniqueShapeLinks = null;

			_quadtree = null;
			_intersectApplyObject = null;

			_originalGraphModel = null;
			_interGraphLinksRoutingModel = null;
		}

		internal void Layout(bool redraw)
		{
			// True only while DoLongLinkLayout runs the auxiliary layout, which has this layout as
			// its parent; a call to Layout made during that phase returns at once instead of
			// starting a second short link pass.
			if (_duringLongLayout)
			{
				return;
			}

			// Saved so the finally block can restore it after the model has been swapped for the
			// inter-graph subgraph.
			_originalGraphModel = GetGraphModel();

			Update(redraw);

			// Handle inter graph links bundles routing.
			if (_shortLinkLayout.InterGraphLinksMode)
			{
				// If the model has any inter-graph link, layout runs on a SubgraphData built from
				// it. Normal links in that subgraph are fixed unless combined mode is on.
				if (TranslateUtil.Collection2JavaStyleEnum(_originalGraphModel.InterGraphLinks).HasMoreElements())
				{
					_interGraphLinksRoutingModel = new SubgraphData();
					// Collect all nodes without links and inter-graph links only.
					_interGraphLinksRoutingModel.CollectData(GetGraphModel());
					// If CombinedInterGraphLinksMode is set to false, normal links are not modified.
					_interGraphLinksRoutingModel.SetNormalLinksFixed(!_shortLinkLayout.CombinedInterGraphLinksMode);
					_shortLinkLayout.SetGraphModel(_interGraphLinksRoutingModel);
				}
				else
				{
					// The early return happens before any internal data is built, so the cleanup
					// in the finally block below is not needed on this path.
					if (!_shortLinkLayout.CombinedInterGraphLinksMode)
					{
						// There are neither inter-graph links to route, nor normal links to layout.
						_shortLinkLayout.GetLayoutReport().Code = GraphLayoutReportCode.LayoutDone;
						return;
					}
					// Else perform layout on all normal links.
				}
			}

			// The finally block puts the original model back and clears state even if layout
			// throws, so the layout is never left attached to the temporary subgraph.
			try
			{
				UpdateBeforeLayout();
				DoLayout(GetGraphModel(), _shortLinkLayout.GetLayoutReport(), redraw);
			}
			finally
			{
				if (_interGraphLinksRoutingModel != null)
				{
					_interGraphLinksRoutingModel.Clean();
				}
				_shortLinkLayout.SetGraphModel(_originalGraphModel);
				CleanInternalData();
			}
		}

		/// <summary>
		/// The order of steps matters. Connection points are computed first, optimization may
		/// change them, and so they are computed again before the shapes are written. With zero or
		/// fewer allowed iterations, optimization is skipped and the restored shapes are written as
		/// they are.
		/// </summary>
		private void DoLayout(IGraphModel graphModel, GraphLayoutReport layoutReport, bool redraw)
		{
			if (MayContinue())
			{
				ComputeConnectionPoints(_sameShapeForMultipleLinks);
			}

			int allowedNumberOfIterations = _shortLinkLayout.AllowedNumberOfIterations;
			long allowedTime;
			if (allowedNumberOfIterations > 0)
			{
				// Animate starting configuration if requested.
				if (_animate)
				{
					TranslateUtil.Noop();
					try
					{
						FinalShapeLink(graphModel, false, true, _redraw);
					}
					finally
					{
						TranslateUtil.Noop();
					}
				}

				allowedTime = _shortLinkLayout.AllowedTime;
				// Links whose regions meet other objects get the full iteration budget, while
				// links without intersections get one iteration. Both calls receive the same
				// allowed time value.
				Optimize(_vectNonFixedShapeLinksWithIntersecting, allowedNumberOfIterations, allowedTime);
				Optimize(_vectNonFixedShapeLinksWithoutIntersecting, 1, allowedTime);

				_shortLinkLayout.OnLayoutStepPerformedIfNeeded();

				// Restore connection points because they could have been changed during optimization.
				ComputeConnectionPoints(_sameShapeForMultipleLinks);

				_shortLinkLayout.OnLayoutStepPerformedIfNeeded();
			}

			// Segregation needs both a positive link-to-node crossing penalty and node overlap
			// forbidden. In that case the intersecting-object lists are kept through
			// FinalShapeLink and freed later by RemoveProperties inside DoLongLinkLayout.
			bool segregateLinks =
				_shortLinkLayout.LinkToNodeCrossingPenalty > 0 &&
				_shortLinkLayout.LinkOverlapNodesForbidden;
			FinalShapeLink(graphModel, !segregateLinks, true, redraw);

			if (segregateLinks && MayContinue())
			{
				// The original model is restored and the inter-graph subgraph is released before
				// the long link pass, so that pass works on the full model. The flag is reset in
				// the finally block even if that pass throws.
				_duringLongLayout = true;
				_shortLinkLayout.SetGraphModel(_originalGraphModel);
				if (_interGraphLinksRoutingModel != null)
				{
					_interGraphLinksRoutingModel.Clean();
					_interGraphLinksRoutingModel = null;
				}
				try
				{
					DoLongLinkLayout(_originalGraphModel, redraw);
				}
				finally
				{
					_duringLongLayout = false;
				}
			}

			// StoppedIncomplete results from StopImmediately, from a time-out seen by MayContinue,
			// or from either optimizer stopping early.
			layoutReport.Code = _stoppedBeforeCompletion ? GraphLayoutReportCode.StoppedIncomplete : GraphLayoutReportCode.LayoutDone;
		}

		/// <summary>
		/// The auxiliary layout is attached again only when its model differs from the one given.
		/// Model checking is switched off while attaching and then set back to its previous value.
		/// The long link layout gets only the time the short link layout has left.
		/// </summary>
		private void DoLongLinkLayout(IGraphModel graphModel, bool redraw)
		{
			if (_longLinkLayout.GetGraphModel() != graphModel)
			{
				bool checking =
					GraphModelData.Get(graphModel).InternalGraphModelChecking;
				GraphModelData.SetInternalGraphModelChecking(
					graphModel, false);
				_longLinkLayout.Attach(graphModel);
				GraphModelData.SetInternalGraphModelChecking(
					graphModel, checking);
			}
			_longLinkLayout.AllowedTime = _shortLinkLayout.GetRemainingAllowedTime();
			_longLinkLayout.PerformLayout(true);
			RemoveProperties();
		}

		internal LongLinkLayout GetAuxiliaryLongLinkLayout()
		{
			return _longLinkLayout;
		}

		/// <summary>
		/// A null or empty list skips optimization. The optimizer is held in a field only while it
		/// runs, so StopImmediately can reach it.
		/// </summary>
		private void Optimize(ArrayList vectLinks, int numberOfIter, long allowedTime)
		{
			if (vectLinks == null || vectLinks.Count == 0)
			{
				return;
			}

			_optimizer = new LinkLayoutBestNeighborOptimization(this, numberOfIter, allowedTime, vectLinks);
			_optimizer.Optimize();
			if (_optimizer.IsStoppedBeforeCompletion())
			{
				_stoppedBeforeCompletion = true;
			}
			_optimizer = null;
		}

		/// <summary>
		/// Reads every setting from the layout into fields, casting enums to ints that are compared
		/// against the constants at the end of the class. Called at the start of Layout, and by
		/// IsFixedOrNoReshape when it is queried while no layout is running.
		/// </summary>
		private void Update(bool redraw)
		{
			_stoppedBeforeCompletion = false;
			_animate = false; // Animate mode disabled
			_incrementalMode = _shortLinkLayout.IncrementalMode;
			_sameShapeForMultipleLinks = _shortLinkLayout.SameShapeForMultipleLinks;
			_redraw = redraw;

			_multipleLinksFound = false;
			_linkOffset = _shortLinkLayout.LinkOffset;
			_minFinalSegment = _shortLinkLayout.MinFinalSegmentLength;
			_bundleMode = (int)_shortLinkLayout.LinkBundlesMode;
			_globalLinkStyle = (int)_shortLinkLayout.LinkStyle;
			_globalOriginPointMode = (int)_shortLinkLayout.OriginPointMode;
			_globalDestinationPointMode = (int)_shortLinkLayout.DestinationPointMode;
			_globalIncrementalUnmodifiedLinkReshapeMode = (int)_shortLinkLayout.IncrementalUnmodifiedLinkReshapeMode;
			_globalIncrementalModifiedLinkReshapeMode = (int)_shortLinkLayout.IncrementalModifiedLinkReshapeMode;
			_globalConnectorStyle = (int)_shortLinkLayout.ConnectorStyle;

			_isPreserveFixedLinks = _shortLinkLayout.PreserveFixedLinks;
		}

		private void UpdateBeforeLayout()
		{
			// Inter-graph routing and out-of-date parameters each force non-incremental mode for
			// this run.
			if (_interGraphLinksRoutingModel != null)
			{
				_animate = false;
				_incrementalMode = false;
			}

			if (!_shortLinkLayout.ParametersUpToDate)
			{
				_incrementalMode = false;
			}

			if (_intersectApplyObject == null)
			{
				_intersectApplyObject = new IntersectApplyObject();
			}

			// Init data for graph layout algorithm.
			InitializeInternalData(_shortLinkLayout.GetGraphModel());
			_linkSorter = MakeIncidentLinksSorter();
			_linkRefiner = MakeIncidentLinksRefiner();
		}

		private void UpdateUtilities()
		{
			// Producers are refreshed first because InitializeInternalData depends on them when it
			// restores link shapes.
			UpdateLinkShapeProducer();
			_costComputer.Update(this);
			_nodeSideLayouter.Update(this);
		}

		/// <summary>
		/// With a Mixed global style, _shapeProducer is null and GetLinkShapeProducer chooses a
		/// producer for each link. Values other than the three handled cases throw.
		/// </summary>
		private void UpdateLinkShapeProducer()
		{
			_orthogonalShapeProducer.Update(this);
			_directShapeProducer.Update(this);

			switch (_globalLinkStyle)
			{
				case OrthogonalLinkStyle:
					_shapeProducer = _orthogonalShapeProducer;
					break;

				case DirectLinkStyle:
					_shapeProducer = _directShapeProducer;
					break;

				case MixedMode:
					_shapeProducer = null;
					break;

				default:
					throw new System.Exception("unsupported global link style: " + _globalLinkStyle);
			}
		}

		internal CostComputer GetCostComputer()
		{
			return _costComputer;
		}

		/// <summary>
		/// Used by the auxiliary long link layout, which treats a link as fixed when this cost is
		/// zero or less.
		/// </summary>
		internal float GetLinkNodeCost(IGraphModel graphModel, LinkData linkData)
		{
			return _costComputer.GetLinkCost(graphModel, _interGraphLinksRoutingModel,
				linkData, true, false);
		}

		/// <summary>
		/// Calls the four-argument cost overload with the inter-graph subgraph, which is null
		/// outside inter-graph routing.
		/// </summary>
		internal float GetLinkCost(IGraphModel graphModel, LinkData linkData, bool global)
		{
			if (_animate)
			{
				TranslateUtil.Noop();
				try
				{
					FinalShapeLink(graphModel, false, true, _redraw);
				}
				finally
				{
					TranslateUtil.Noop();
				}
			}

			return _costComputer.GetLinkCost(graphModel, _interGraphLinksRoutingModel,
				linkData, global);
		}

		/// <summary>
		/// A link is left alone if the inter-graph subgraph marks it fixed, if fixed links are
		/// preserved and the layout reports it fixed, or if its style is NoReshape. The style is
		/// the global one, or the link's own style when the global style is Mixed.
		/// </summary>
		internal bool IsFixedOrNoReshape(object link)
		{
			if (!_shortLinkLayout.IsLayoutRunning())
			{
				// Layout parameters wasn't up to date just before calling ShortLinkLayout.performLayout.
				Update(false);
			}

			if (_interGraphLinksRoutingModel != null &&
				_interGraphLinksRoutingModel.IsFixedLink(link))
			{
				return true;
			}

			if (_isPreserveFixedLinks && _shortLinkLayout.GetFixed(link))
			{
				return true;
			}

			if (_globalLinkStyle == NoReshapeLinkStyle)
			{
				return true;
			}

			if (_globalLinkStyle == MixedMode)
			{
				return _shortLinkLayout.GetLinkStyle(link) == LinkLayoutLinkStyle.NoReshape;
			}

			return false;
		}

		/// <summary>
		/// The global value applies to every node unless it is Mixed; only then is the node's own
		/// setting read. The two reshape mode getters below follow the same rule for links.
		/// </summary>
		internal int GetConnectorStyle(object node)
		{
			if (_globalConnectorStyle != MixedMode)
			{
				return _globalConnectorStyle;
			}
			return (int)_shortLinkLayout.GetConnectorStyle(node);
		}

		internal int GetIncrementalUnmodifiedLinkReshapeMode(object link)
		{
			if (_globalIncrementalUnmodifiedLinkReshapeMode != MixedMode)
			{
				return _globalIncrementalUnmodifiedLinkReshapeMode;
			}
			return (int)_shortLinkLayout.GetIncrementalUnmodifiedLinkReshapeMode(link);
		}

		internal int GetIncrementalModifiedLinkReshapeMode(object link)
		{
			if (_globalIncrementalModifiedLinkReshapeMode != MixedMode)
			{
				return _globalIncrementalModifiedLinkReshapeMode;
			}
			return (int)_shortLinkLayout.GetIncrementalModifiedLinkReshapeMode(link);
		}

		/// <summary>
		/// Forces a per-link producer lookup in GetLinkShapeProducer until UpdateLinkShapeProducer
		/// runs again.
		/// </summary>
		internal void NotifyMixedLinkStyle()
		{
			_shapeProducer = null;
		}

		/// <summary>
		/// A NoReshape link is given the direct producer; any individual style other than the three
		/// handled ones throws.
		/// </summary>
		internal LinkShapeProducer GetLinkShapeProducer(object link)
		{
			if (_shapeProducer != null)
			{
				return _shapeProducer;
			}
			LinkLayoutLinkStyle linkStyle = _shortLinkLayout.GetLinkStyle(link);
			switch (linkStyle)
			{
				case LinkLayoutLinkStyle.Orthogonal:
					return _orthogonalShapeProducer;

				case LinkLayoutLinkStyle.NoReshape:
				case LinkLayoutLinkStyle.Direct:
					return _directShapeProducer;

				default:
					throw new System.Exception("unsupported individual link style: "
						+ (int)_shortLinkLayout.GetLinkStyle(link) + " for link: " + link);
			}
		}

		/// <summary>
		/// Mixed mode shares the direct sorter. NoReshape and any other value throw here, as they
		/// do in MakeIncidentLinksRefiner.
		/// </summary>
		private IncidentLinksSorter MakeIncidentLinksSorter()
		{
			switch (_globalLinkStyle)
			{
				case OrthogonalLinkStyle:
					return new OrthogonalIncidentLinksSorter(this);

				case DirectLinkStyle:
				case MixedMode:
					return new DirectIncidentLinksSorter(this);

				default:
					throw new System.Exception("unsupported link style: " + _globalLinkStyle);
			}
		}

		private IncidentLinksRefiner MakeIncidentLinksRefiner()
		{
			switch (_globalLinkStyle)
			{
				case OrthogonalLinkStyle:
					return new OrthogonalIncidentLinksRefiner(this);

				case DirectLinkStyle:
				case MixedMode:
					return new DirectIncidentLinksRefiner(this);

				default:
					throw new System.Exception("unsupported link style: " + _globalLinkStyle);
			}
		}

		/// <summary>
		/// Builds the per-run data. Nodes are indexed first, then links get LinkData and regions.
		/// With same shape for multiple links, slave links are dropped and a MultiLinkData replaces
		/// a master that has parallel links. Each non-fixed link then goes into exactly one of
		/// three lists and gets an index.
		/// </summary>
		private void InitializeInternalData(IGraphModel graphModel)
		{
			UpdateUtilities();

			int size = graphModel.Links.Count;
			int nodesCount = graphModel.Nodes.Count;

			// The lists from an earlier run are reused when present; otherwise they are created
			// sized for this model's link and node counts.
			if (_vectNodesWithIncidentLinks == null)
			{
				_vectNodesWithIncidentLinks = new ArrayList(nodesCount);
			}
			else
			{
				_vectNodesWithIncidentLinks.Capacity = nodesCount;
				_vectNodesWithIncidentLinks.Clear();
			}

			if (_vectNonFixedShapeLinksWithIntersecting == null)
			{
				_vectNonFixedShapeLinksWithIntersecting = new ArrayList(size);
			}
			else
			{
				_vectNonFixedShapeLinksWithIntersecting.Capacity = size;
				_vectNonFixedShapeLinksWithIntersecting.Clear();
			}

			if (_vectNonFixedShapeLinksWithoutIntersecting == null)
			{
				_vectNonFixedShapeLinksWithoutIntersecting = new ArrayList(size);
			}
			else
			{
				_vectNonFixedShapeLinksWithoutIntersecting.Capacity = size;
				_vectNonFixedShapeLinksWithoutIntersecting.Clear();
			}

			if (_vectNonFixedUniqueShapeLinks == null)
			{
				_vectNonFixedUniqueShapeLinks = new ArrayList(size);
			}
			else
			{
				_vectNonFixedUniqueShapeLinks.Capacity = size;
				_vectNonFixedUniqueShapeLinks.Clear();
			}

			if (_quadtree == null)
			{
				_quadtree = new GenericIndexedSet(20, 20, _objectInterface);
			}
			else
			{
				_quadtree.DeleteAll();
			}


			// Nodes.
			IJavaStyleEnumerator itNodes = TranslateUtil.Collection2JavaStyleEnum(graphModel.Nodes);
			while (itNodes.HasMoreElements())
			{
				object node = itNodes.NextElement();
				// Node data must exist before the link loop, because GetOrCreateLinkData fetches
				// node data with update false and throws if it is missing.
				NodeData nodeData = GetOrCreateNodeData(graphModel, node, true);

				_quadtree.AddObject(nodeData);

				if (nodeData.GetDegree() > 0)
				{
					_vectNodesWithIncidentLinks.Add(nodeData);
				}
			}

			// Links.
			IJavaStyleEnumerator itLinks = TranslateUtil.Collection2JavaStyleEnum(graphModel.Links);
			ArrayList links = new ArrayList(size);
			while (itLinks.HasMoreElements())
			{
				object link = itLinks.NextElement();
				LinkData linkData = GetOrCreateLinkData(graphModel, link);
				links.Add(linkData);
			}
			// Get the updated links count.
			size = links.Count;

			// In this mode only non-slave entries reach the quadtree and the list, and a
			// MultiLinkData stands for the links of its group.
			if (_sameShapeForMultipleLinks)
			{
				ArrayList newLinks = new ArrayList(links.Count);
				for (int i = 0; i < size; i++)
				{
					LinkData linkData = (LinkData)links[i];
					linkData.ComputeLinkRegion(_minFinalSegment, _linkOffset, _bundleMode);
					// A link reporting IsSlave is left out of the new list and the quadtree, so it
					// is neither classified nor indexed.
					if (!linkData.IsSlave())
					{
						MultiLinkData multiLinkData = SearchMultipleLinks(graphModel, linkData);
						NodeOrLinkData nodeOrLinkData = multiLinkData == null ? (NodeOrLinkData) linkData : multiLinkData;
						newLinks.Add(nodeOrLinkData);
						_quadtree.AddObject(nodeOrLinkData);
					}
				}
				links = newLinks;
				newLinks = null;	// to allow implicit garbage collection of the previous list.
			}
			else
			{
				// Without grouping, every link is indexed under its own region.
				for (int i = 0; i < size; i++)
				{
					LinkData linkData = (LinkData)links[i];
					linkData.ComputeLinkRegion(_minFinalSegment, _linkOffset, _bundleMode);
					_quadtree.AddObject(linkData);
				}
			}

			// Ok, all data have been read... It's time to detect overlapping and
			// classify links into the 3 groups.
			int index = 0;
			size = links.Count;
			for (int i = 0; i < size; i++)
			{
				LinkData linkData = (LinkData)links[i];

				// Fixed links go into none of the three lists, so this algorithm never reshapes
				// them.
				if (!linkData.IsFixed())
				{
					if (_incrementalMode)
					{
						if (_sameShapeForMultipleLinks && linkData.IsSlave())
						{
							_multipleLinksFound = true;
						}

						// In incremental mode a link with a fixed shape type goes straight to the
						// unique list with index int.MaxValue, skipping shape restore and the
						// intersection search.
						if (linkData.IsShapeTypeFixed())
						{
							_vectNonFixedUniqueShapeLinks.Add(linkData);
							linkData.SetIndex(int.MaxValue);
							continue;
						}
					}

					linkData.RestoreCurrentShape(this, _minFinalSegment, _linkOffset, false);
					// Only links with more than one shape type are optimized; they are split by
					// whether any accepted quadtree object meets their region.
					if (linkData.GetShapeTypesCount() > 1)
					{
						ArrayList vectIntersectingData = ComputeIntersectingObjects(linkData);

						if (vectIntersectingData != null)
						{
							_vectNonFixedShapeLinksWithIntersecting.Add(linkData);
						}
						else
						{
							_vectNonFixedShapeLinksWithoutIntersecting.Add(linkData);
						}

						// Stored even when null, which replaces any list kept from an earlier run.
						linkData.SetIntersectingObjects(vectIntersectingData);
					}
					else
					{
						_vectNonFixedUniqueShapeLinks.Add(linkData);
					}

					// Only links that reach this point advance the index: if the first link is an
					// incremental fixed-shape one, the next three get 0, 1 and 2.
					linkData.SetIndex(index);
					index++;
				}
			}

			// LayoutStep event notification probe.
			_shortLinkLayout.OnLayoutStepPerformedIfNeeded();
		}

		/// <summary>
		/// Node data is kept as a node property. A stored entry that wraps a different node counts
		/// as missing. With update false a missing entry throws; with update true the box, the
		/// connection rectangle and the connector style are refreshed.
		/// </summary>
		internal NodeData GetOrCreateNodeData(IGraphModel graphModel, object node, bool update)
		{
			NodeData nodeData = GetNodeData(node);

			if (nodeData == null || nodeData.nodeOrLink != node)
			{
				if (!update)
				{
					throw new System.Exception("node data not found and update = false");
				}

				nodeData = new NodeData(node);
				LayoutParametersUtil.SetNodeProperty(_shortLinkLayout, node,
					null, false, NODE_DATA_PROPERTY, nodeData);
			}

			if (update)
			{
				nodeData.Update(GetNodeBox(graphModel, node),
					GetLinkConnectionRectangle(graphModel, node),
					GetConnectorStyle(node), graphModel, _incrementalMode);
			}

			return nodeData;
		}

		private NodeData GetNodeData(object node)
		{
			return (NodeData)LayoutParametersUtil.GetNodeProperty(_shortLinkLayout, node, NODE_DATA_PROPERTY);
		}

		/// <summary>
		/// Uses the node box provider when one is set. A SubgraphData model answers through its own
		/// GetNodeBox.
		/// </summary>
		private InternalRect GetNodeBox(IGraphModel graphModel, object node)
		{
			INodeBoxProvider _boxProvider = _shortLinkLayout.NodeBoxProvider;
			if (_boxProvider == null)
			{
				return GraphModelUtil.BoundingBox(graphModel, node);
			}
			if (graphModel is SubgraphData)
			{
				return TranslateUtil.Rectangle2D2InternalRect(((SubgraphData)graphModel).GetNodeBox(_boxProvider, node));
			}
			return TranslateUtil.GetBox(_boxProvider, graphModel, node);
		}

		/// <summary>
		/// Without a connection box provider the connection rectangle is the node box.
		/// </summary>
		private InternalRect GetLinkConnectionRectangle(IGraphModel graphModel, object node)
		{
			ILinkConnectionBoxProvider _boxProvider = _shortLinkLayout.LinkConnectionBoxProvider;
			if (_boxProvider == null)
			{
				return GetNodeBox(graphModel, node);
			}
			if (graphModel is SubgraphData)
			{
				return TranslateUtil.Rectangle2D2InternalRect(((SubgraphData)graphModel).GetNodeBox(_boxProvider, node));
			}
			return TranslateUtil.GetBox(_boxProvider, graphModel, node);
		}

		/// <summary>
		///  Search if a linkData is master of a group of identical links, if yes creates a
		///  MultiLinkData instance.
		/// </summary>
		private MultiLinkData SearchMultipleLinks(
			IGraphModel graphModel, LinkData linkData)
		{
			// Parallel links are found by scanning both the outgoing and the incoming links of the
			// from node and keeping those whose other end is the to node, so links in either
			// direction join one group. The second scan extends any MultiLinkData made by the
			// first.
			MultiLinkData multiLinkData = null;
			if (CanBeMasterOrSlave(linkData))
			{
				object node = linkData.GetFromNode().nodeOrLink;
				multiLinkData = SearchMultipleLinks(graphModel,
					TranslateUtil.Collection2JavaStyleEnum(graphModel.GetLinksFrom(node)), null, linkData);
				multiLinkData = SearchMultipleLinks(graphModel,
					TranslateUtil.Collection2JavaStyleEnum(graphModel.GetLinksTo(node)), multiLinkData, linkData);
			}
			return multiLinkData;
		}

		/// <summary>
		/// A link with any fixed part cannot be grouped, either as master or as slave.
		/// </summary>
		private bool CanBeMasterOrSlave(LinkData linkData)
		{
			return !linkData.IsFixed() && !linkData.IsFromPointFixed()
				&& !linkData.IsToPointFixed();
		}

		private MultiLinkData SearchMultipleLinks(
			IGraphModel graphModel, IJavaStyleEnumerator links, MultiLinkData multiLinkData,
			LinkData linkData)
		{
			while (links.HasMoreElements())
			{
				object link = links.NextElement();
				if (link != linkData.nodeOrLink)
				{
					object oppositeNode = GraphModelUtil.GetOpposite(graphModel, link, linkData.GetFromNode().nodeOrLink);
					if (oppositeNode == linkData.GetToNode().nodeOrLink)
					{
						LinkData identicalOtherLinkData = GetLinkData(link);
						// The MultiLinkData is created only when the first partner is found, so a
						// link without partners gets null and stays a plain LinkData.
						if (!identicalOtherLinkData.IsSlave()
							&& CanBeMasterOrSlave(identicalOtherLinkData))
						{
							if (multiLinkData == null)
							{
								multiLinkData = new MultiLinkData(this, linkData, _linkOffset);
								multiLinkData.ComputeLinkRegion(_minFinalSegment, _linkOffset,
									_bundleMode);
							}

							multiLinkData.AddSlave(identicalOtherLinkData);
							_multipleLinksFound = true;
						}
					}
				}
			}
			return multiLinkData;
		}

		/// <summary>
		/// Build new data for a link.
		/// </summary>
		private LinkData GetOrCreateLinkData(IGraphModel graphModel, object link)
		{
			// Stored data is updated and reused when it wraps this link; otherwise new data is
			// created and stored.
			LinkData linkData = GetLinkData(link);

			if (linkData == null || linkData.nodeOrLink != link)
			{
				linkData = new LinkData(this, link);

				LayoutParametersUtil.SetLinkProperty(_shortLinkLayout, link,
					null, false, LINK_DATA_PROPERTY, linkData);
			}
			else
			{
				linkData.Update(this, link, null);
			}

			NodeData from = GetOrCreateNodeData(graphModel, graphModel.GetFrom(link), false);
			NodeData to = GetOrCreateNodeData(graphModel, graphModel.GetTo(link), false);

			// The link width is added to both end nodes' totals; for a self-loop both calls reach
			// the same node, which receives the width twice.
			from.SetTotalIncidentLinkWidth(from.GetTotalIncidentLinkWidth() + linkData.GetLinkWidth());
			to.SetTotalIncidentLinkWidth(to.GetTotalIncidentLinkWidth() + linkData.GetLinkWidth());

			return linkData;
		}

		internal LinkData GetLinkData(object link)
		{
			return (LinkData)LayoutParametersUtil.GetLinkProperty(_shortLinkLayout, link, LINK_DATA_PROPERTY);
		}

		/// <summary>
		///  Searchs objects which intersect a link region.
		///  This method only returns coincident regions.
		/// </summary>
		private ArrayList ComputeIntersectingObjects(LinkData linkData)
		{
			// Collects quadtree objects whose boxes meet the link's bounding box and which
			// IsIntersectingObjectValid accepts for this link. It returns null when none qualify,
			// and InitializeInternalData uses that to choose a list.
			InternalRect linkRegion = linkData.boundingBox;

			_intersectApplyObject.Init();

			_quadtree.MapIntersects(linkRegion, _intersectApplyObject, linkData);

			ArrayList intersectingObjects = _intersectApplyObject.GetIntersectingObjects();

			return intersectingObjects;
		}

		/// <summary>
		/// A single instance is reused for every query. Init must run before each MapIntersects, or
		/// objects found for the previous link would remain in the result.
		/// </summary>
		private sealed class IntersectApplyObject : GenericApplyObject
		{
			internal IntersectApplyObject()
			{
			}

			public void Init()
			{
				_intersectingObjects = null;
			}

			public ArrayList GetIntersectingObjects()
			{
				return _intersectingObjects;
			}

			public void Apply(object obj,  object arg)
			{
				NodeOrLinkData data = (NodeOrLinkData)obj;
				LinkData linkData = (LinkData)arg;

				if (data.IsIntersectingObjectValid(linkData))
				{
					if (_intersectingObjects == null)
					{
						// The list is created only on the first match, which is what lets
						// ComputeIntersectingObjects return null when nothing intersects.
						_intersectingObjects = new ArrayList(50);
					}

					_intersectingObjects.Add(data);
				}
			}

			private ArrayList _intersectingObjects;
		}

		// Explicit implementation of Q_object_interface for boundingBox.
		internal sealed class QObjectInterface : IGenericQuadtreeObject
		{
			public InternalRect BoundingBox(object obj)
			{
				return ((NodeOrLinkData)obj).boundingBox;
			}
		}

		/// <summary>
		/// The current sides are read before the shape type changes, so when bundling is needed
		/// both the sides the link left and the sides it moved to are laid out again.
		/// </summary>
		internal void ReshapeLink(IGraphModel graphModel, LinkData linkData,
			LinkShapeType shapeType, bool isLinkBundlingRequired)
		{
			SLNodeSide fromNodeSide = linkData.GetFromNodeSide();
			SLNodeSide toNodeSide = linkData.GetToNodeSide();

			SLNodeSide fromSide = shapeType.GetFromNodeSide(linkData);
			SLNodeSide toSide = shapeType.GetToNodeSide(linkData);

			linkData.SetCurrentShapeType(shapeType);

			linkData.RestoreCurrentShape(this, _minFinalSegment, _linkOffset, false);

			if (isLinkBundlingRequired)
			{
				ComputeLinkConnectionPoints(linkData, fromNodeSide, fromSide, toNodeSide,
					toSide);
			}
		}

		/// <summary>
		/// Writes shapes for the three lists in order; removeProperties also clears each link's
		/// intersecting objects as it goes.
		/// </summary>
		private void FinalShapeLink(IGraphModel graphModel, bool removeProperties,
			bool slaveExpansion, bool redraw)
		{
			FinalShapeLinks(graphModel, _vectNonFixedShapeLinksWithIntersecting,
				removeProperties, slaveExpansion, redraw);
			FinalShapeLinks(graphModel, _vectNonFixedShapeLinksWithoutIntersecting,
				removeProperties, slaveExpansion, redraw);
			FinalShapeLinks(graphModel, _vectNonFixedUniqueShapeLinks,
				removeProperties, slaveExpansion, redraw);
		}

		private void FinalShapeLinks(IGraphModel graphModel, ArrayList vectLinks, bool removeProperties, bool slaveExpansion, bool redraw)
		{
			if (vectLinks == null)
			{
				return;
			}

			{
					LinkData linkData;
					int size = vectLinks.Count;
					for (int i = 0; i < size; i++)
					{
						linkData = (LinkData)vectLinks[i];
						FinalShapeLink(graphModel, linkData, slaveExpansion, redraw);
						if (removeProperties)
						{
							linkData.SetIntersectingObjects(null);
						}
					}
				}
		}

		private void RemoveProperties()
		{
			RemoveProperties(_vectNonFixedShapeLinksWithIntersecting);
			RemoveProperties(_vectNonFixedShapeLinksWithoutIntersecting);
			RemoveProperties(_vectNonFixedUniqueShapeLinks);
		}

		private void RemoveProperties(ArrayList vectLinks)
		{
			if (vectLinks == null)
			{
				return;
			}
			int size = vectLinks.Count;
			for (int i = 0; i < size; i++)
			{
				LinkData linkData = (LinkData)vectLinks[i];
				linkData.SetIntersectingObjects(null);
			}
		}

		/// <summary>
		/// A bundle master is shaped by the bundle layouter instead of on its own, and a master
		/// that is not a MultiLinkData throws. Otherwise pinned ends are wrapped in FixedPoint, and
		/// the intermediate points are passed from 0 with the point count minus the two ends, so a
		/// four-point shape passes 2.
		/// </summary>
		internal void FinalShapeLink(IGraphModel graphModel, LinkData linkData, bool slaveExpansion, bool redraw)
		{
			if (_multipleLinksFound && slaveExpansion && linkData.IsMaster())
            {
                if (linkData is MultiLinkData)
                {
                    _bundleLayouter.Layout(this, graphModel, (MultiLinkData)linkData,
                        _bundleMode, _linkOffset, _minFinalSegment, redraw);
                    return;
                }
                else
                {
                    throw new System.Exception("internal error: isMaster() returns true on " + linkData);
                }
            }

            // Shape link
            LinkShape linkShape = linkData.GetLinkShape();
            InternalPoint fromPoint = linkShape.GetFrom();
            InternalPoint toPoint = linkShape.GetTo();

            // Artificial extremities (because of linkData extended from nodeData).
            if (linkData.IsFromPointFixed() && fromPoint != null)
            {
                fromPoint = new FixedPoint(fromPoint);
            }
            if (linkData.IsToPointFixed() && toPoint != null)
            {
                toPoint = new FixedPoint(toPoint);
            }

            // In Mixed mode the link's own style is passed to the graph model.
            int globalLinkStyle = _globalLinkStyle;
            if (globalLinkStyle == MixedMode)
            {
                globalLinkStyle = (int)_shortLinkLayout.GetLinkStyle(linkData.nodeOrLink);
            }

            GraphModelUtil.ReshapeLink(graphModel, _shortLinkLayout, linkData.nodeOrLink, globalLinkStyle,
            fromPoint, linkShape.GetIntermediatePoints(), 0,
            linkShape.GetNumberOfPoints() - 2, toPoint);
		}

		private void ComputeConnectionPoints(bool withSlaveLinks)
		{
			ComputeConnectionPoints(withSlaveLinks, true);
		}

		/// <summary>
		/// Restores link shapes, then lays out the sides of every node that has links unless
		/// bundles are off, and refines them in repacked mode. A slave is skipped during restore
		/// only when withSlaveLinks is true and multiple links were found.
		/// </summary>
		private void ComputeConnectionPoints(bool withSlaveLinks, bool restoreShape)
		{
			if (restoreShape)
			{
				RestoreCurrentShape(_vectNonFixedShapeLinksWithIntersecting, withSlaveLinks);
				RestoreCurrentShape(_vectNonFixedShapeLinksWithoutIntersecting, withSlaveLinks);
				RestoreCurrentShape(_vectNonFixedUniqueShapeLinks, withSlaveLinks);
			}

			if (_bundleMode != NoBundlesMode)
			{
				// For optimization.
				int size = _vectNodesWithIncidentLinks.Count;
				{
					for (int i = 0; i < size; i++)
					{
						NodeData nodeData = (NodeData)_vectNodesWithIncidentLinks[i];
						nodeData.LayoutNodeSides(this, _nodeSideLayouter, _linkSorter, null, _shortLinkLayout.LinkConnectionBoxProvider,
							_linkOffset, _minFinalSegment, _bundleMode);
					}
				}
				if (_linkRefiner != null && _bundleMode == RepackedBundlesMode)
				{
					for (int i = 0; i < size; i++)
					{
						NodeData nodeData = (NodeData)_vectNodesWithIncidentLinks[i];
						nodeData.RefineNodeSides(this, _nodeSideLayouter, _linkRefiner,
							_linkOffset, _minFinalSegment, _bundleMode);
					}
				}
			}

			_shortLinkLayout.OnLayoutStepPerformedIfNeeded();
		}

		private void RestoreCurrentShape(ArrayList vectLinks, bool withSlaveLinks)
		{
				{
					LinkData linkData;
					int size = vectLinks.Count;
					for (int i = 0; i < size; i++)
					{
						linkData = (LinkData)vectLinks[i];
						if (!withSlaveLinks || !_multipleLinksFound || !linkData.IsSlave())
						{
							linkData.RestoreCurrentShape(this, _minFinalSegment, _linkOffset, false);
						}
					}
				}
		}

		/// <summary>
		/// Computes both link ends and both neighbor link ends.
		/// </summary>
		private void ComputeLinkConnectionPoints(LinkData linkData, SLNodeSide oldFromSide,
			SLNodeSide newFromSide, SLNodeSide oldToSide, SLNodeSide newToSide)
		{
			// Each affected side is laid out once: the old and new sides at both ends, skipping a
			// new side equal to the old one and, for a self-loop, a to-side already handled as a
			// from-side. Refinement in repacked mode then follows the same pattern after all
			// layouts.
			if (_bundleMode == NoBundlesMode)
			{
				return;
			}

			NodeData fromNodeData = linkData.GetFromNode();
			NodeData toNodeData = linkData.GetToNode();
			ILinkConnectionBoxProvider _boxProvider = _shortLinkLayout.LinkConnectionBoxProvider;
			// An old side may be null when the link had no side before; a new side is always used.
			if (oldFromSide != null)
			{
				oldFromSide.Layout(this, _nodeSideLayouter, _linkSorter, null, _boxProvider, fromNodeData,
					_linkOffset, _minFinalSegment, _bundleMode);
			}
			if (newFromSide != oldFromSide)
			{
				newFromSide.Layout(this, _nodeSideLayouter, _linkSorter, null, _boxProvider, fromNodeData,
					_linkOffset, _minFinalSegment, _bundleMode);
			}
			if (oldToSide != null)
			{
				if (toNodeData != fromNodeData ||
					(oldToSide != oldFromSide && oldToSide != newFromSide) // don't duplicate command
				)
				{
					oldToSide.Layout(this, _nodeSideLayouter, _linkSorter, null, _boxProvider, toNodeData,
						_linkOffset, _minFinalSegment, _bundleMode);
				}
			}
			if (newToSide != oldToSide)
			{
				if (toNodeData != fromNodeData ||
					(newToSide != oldFromSide && newToSide != newFromSide) // don't duplicate command
				)
				{
					newToSide.Layout(this, _nodeSideLayouter, _linkSorter, null, _boxProvider, toNodeData,
						_linkOffset, _minFinalSegment, _bundleMode);
				}
			}
			if (_linkRefiner != null && _bundleMode == RepackedBundlesMode)
			{
				if (oldFromSide != null)
				{
					oldFromSide.Refine(this, _nodeSideLayouter, _linkRefiner,
						fromNodeData, _linkOffset, _minFinalSegment, _bundleMode);
				}
				if (newFromSide != oldFromSide)
				{
					newFromSide.Refine(this, _nodeSideLayouter, _linkRefiner,
						// second call does not recompute everything because isRefined() has been set to true
						fromNodeData, _linkOffset, _minFinalSegment, _bundleMode);
				}
				if (oldToSide != null)
				{
					if (toNodeData != fromNodeData ||
						(oldToSide != oldFromSide && oldToSide != newFromSide) // don't duplicate command
					)
					{
						oldToSide.Refine(this, _nodeSideLayouter, _linkRefiner,
							toNodeData, _linkOffset, _minFinalSegment, _bundleMode);
					}
				}
				if (newToSide != oldToSide)
				{
					if (toNodeData != fromNodeData ||
						(newToSide != oldFromSide && newToSide != newFromSide) // don't duplicate command
					)
					{
						newToSide.Refine(this, _nodeSideLayouter, _linkRefiner,
							// second call does not recompute everything because isRefined() has been set to true
							toNodeData, _linkOffset, _minFinalSegment, _bundleMode);
					}
				}
			}
		}

		/// <summary>
		/// Preserved mode fixes the origin only when the model has a pinned origin point, Fixed
		/// mode always fixes it, and Mixed fixes it when the link's own mode is Fixed or a pin
		/// exists. Other values throw; IsToPointFixed applies the same rules to the destination.
		/// </summary>
		internal bool IsFromPointFixed(object link)
		{
			switch (_globalOriginPointMode)
			{
				case PreservedPointMode:
					return GetGraphModel().HasPinnedConnectionPoint(link, true);

				case FixedPointMode:
					return true;

				case MixedMode:
					return _shortLinkLayout.GetOriginPointMode(link) == ConnectionPointMode.Fixed ||
						 GetGraphModel().HasPinnedConnectionPoint(link, true);

				default:
					throw new System.Exception("unsupported mode: " + _globalOriginPointMode);
			}
		}

		internal bool IsToPointFixed(object link)
		{
			switch (_globalDestinationPointMode)
			{
				case PreservedPointMode:
					return GetGraphModel().HasPinnedConnectionPoint(link, false);

				case FixedPointMode:
					return true;

				case MixedMode:
					return _shortLinkLayout.GetDestinationPointMode(link) == ConnectionPointMode.Fixed
					 || GetGraphModel().HasPinnedConnectionPoint(link, false);

				default:
					throw new System.Exception("unsupported mode: " + _globalDestinationPointMode);
			}
		}

		/// <summary>
		/// Sets the flag read by MayContinue and DoLayout and forwards the request to the optimizer
		/// if one is running.
		/// </summary>
		internal void StopImmediately()
		{
			_stoppedBeforeCompletion = true;
			if (_optimizer != null)
			{
				_optimizer.StopImmediately();
			}
		}

		/// <summary>
		/// Once stopped, the run stays stopped. A time-out sets the same flag, so later checks
		/// return false without asking the layout again.
		/// </summary>
		private bool MayContinue()
		{
			if (_stoppedBeforeCompletion)
			{
				return false;
			}
			bool mayContinue = !_shortLinkLayout.IsLayoutTimeElapsedPackage();
			if (!mayContinue)
			{
				_stoppedBeforeCompletion = true;
			}
			return mayContinue;
		}

		/// <summary>
		/// Keys under which LinkData and NodeData are stored as properties on the layout.
		/// </summary>
		private static readonly string LINK_DATA_PROPERTY = "LinkData";
		private static readonly string NODE_DATA_PROPERTY = "NodeData";

		// Integer values of the layout styles and modes.
		private const int NoReshapeLinkStyle = 0;
		/// <summary>
		/// These values are compared with the int casts of layout enums made in Update and in
		/// FinalShapeLink.
		/// </summary>
		private const int OrthogonalLinkStyle = 2;
		private const int DirectLinkStyle = 4;
		private const int MixedMode = 99;
		private const int NoBundlesMode = 0;
		private const int RepackedBundlesMode = 2;
		private const int PreservedPointMode = 0;
		private const int FixedPointMode = 3;

		// =============================================
		// Fields

		// Input parameters.
		private float _linkOffset;
		private float _minFinalSegment;
		private int _bundleMode;
		/// <summary>
		/// Set to false in every Update.
		/// </summary>
		private bool _animate;
		private bool _redraw;
		private bool _incrementalMode;
		private bool _sameShapeForMultipleLinks;

		// Local utilities.
		private int _globalLinkStyle;
		private int _globalOriginPointMode;
		private int _globalDestinationPointMode;
		private int _globalConnectorStyle;
		private int _globalIncrementalUnmodifiedLinkReshapeMode;
		private int _globalIncrementalModifiedLinkReshapeMode;
		private bool _isPreserveFixedLinks;

		/// <summary>
		/// Set during InitializeInternalData when grouping finds partners; FinalShapeLink expands
		/// bundles and RestoreCurrentShape skips slaves only when it is true.
		/// </summary>
		private bool _multipleLinksFound;

		// Internal data.
		private bool _stoppedBeforeCompletion;
		private CostComputer _costComputer;
		private IncidentLinksSorter _linkSorter;
		private IncidentLinksRefiner _linkRefiner;
		private LinkShapeProducer _orthogonalShapeProducer;
		private LinkShapeProducer _directShapeProducer;
		/// <summary>
		/// Null in Mixed mode or after NotifyMixedLinkStyle, which sends lookups to each link's own
		/// style.
		/// </summary>
		private LinkShapeProducer _shapeProducer;
		private NodeSideLayouter _nodeSideLayouter;
		private MultiLinkBundleLayouter _bundleLayouter;
		private BestNeighborOptimization _optimizer;

		private ShortLinkLayout _shortLinkLayout;

		private LongLinkLayout _longLinkLayout;

		// Nodes who have incident links (may be fixed, may be not).
		private ArrayList _vectNodesWithIncidentLinks;

		// Links with possible intersection between link data and the list Q when optimisation.
		private ArrayList _vectNonFixedShapeLinksWithIntersecting;

		// Links with no possible intersection between link data and the list Q.
		private ArrayList _vectNonFixedShapeLinksWithoutIntersecting;

		// Links which have got only one shapeType.
		private ArrayList _vectNonFixedUniqueShapeLinks;

		// Utilities to reduce frequent allocations
		private InternalPoint _tempPoint1;
		private InternalPoint _tempPoint2;
		private InternalPoint[] _tempPoints1;
		private InternalPoint[] _tempPoints2;
		private InternalRect _tempRect1;
		private InternalRect _tempRect2;

		// Quadtree
		private GenericIndexedSet _quadtree;
		private IntersectApplyObject _intersectApplyObject;
		private IGenericQuadtreeObject _objectInterface;

		// This represents the graph model being laid out by the ShortLinkLayout.
		// All operations containing side effects will be performed on this graph model.
		internal IGraphModel _originalGraphModel; 

		// This represents the Diagram being routed by the ShortLinkLayout.
		private SubgraphData _interGraphLinksRoutingModel;

		/// <summary>
		/// Guards Layout against running again while the long link pass is active.
		/// </summary>
		private bool _duringLongLayout;

		/// <summary>
		/// A long link layout driven by this algorithm. Every connection point is fixed, and a link
		/// counts as fixed when the short link algorithm would leave it alone, has no LinkData, or
		/// has a node cost of zero or less. Only links with a positive node cost are rerouted.
		/// </summary>
		private class AuxiliaryLongLinkLayout : LongLinkLayout
		{
			private ShortLinkAlgorithm _algorithm;
			internal AuxiliaryLongLinkLayout(ShortLinkAlgorithm algorithm)
			{
				_algorithm = algorithm;
			}

			public override bool GetFixed(object link)
			{
				IGraphModel graphModel = GetGraphModel();
				if (graphModel is SubgraphData)
				{
					// All guys are fixed here excepted the mirror of the current link.
					link = ((SubgraphData)graphModel).GetOriginal(link);
				}
				// The check uses the original link, so fixed status follows the short link
				// settings rather than the subgraph copy.
				if (_algorithm.IsFixedOrNoReshape(link))
				{
					return true;
				}
				LinkData linkData = _algorithm.GetLinkData(link);
				// Node cost is computed against the original model, whichever model the long
				// layout is attached to.
				return linkData == null || _algorithm.GetLinkNodeCost(_algorithm._originalGraphModel, linkData) <= 0;
			}

			public override ConnectionPointMode GetOriginPointMode(object link)
			{
				// Connection points computed by the short link pass are kept, so the long link
				// pass changes only the inner route.
				return ConnectionPointMode.Fixed;
			}

			public override ConnectionPointMode GetDestinationPointMode(object link)
			{
				return ConnectionPointMode.Fixed;
			}
		}
	}
}
