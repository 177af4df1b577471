/*
 * Routes the links of a graph model on a grid for the long link layout. Attach stores the model
 * and the border size, AttachAllLinks or AttachLinks wraps each routable link in an LLLink, and
 * CreateCompleteGrid sizes the grid with CalcDrawingArea and marks obstacles with InitGrid; each
 * step reads what the one before stored. PrepareIncrementalLinks may freeze links that keep their
 * earlier shape and rebuilds the grid. RouteAttachedLinks then routes in passes: direct links,
 * straight links, normal links with crossing reduction, fallback routing and reshaping. Detach
 * releases the links and Dispose the grid.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	sealed class LLGraph
	{
		/// <summary>
		/// IsRoutable compares these with the integer value of the layout's link style; when the
		/// layout style equals 99, the per-link style decides instead.
		/// </summary>
		private const int RoutingDirect = 0;
		private const int RoutingUndefined = 99;

        /// <summary>
        /// Handed to every ReshapeLink call, both for direct links and in the final reshaping pass.
        /// </summary>
        internal bool _redraw = true;
		private LongLinkLayout _graphLayout;
		private IGraphModel _graphModel;
		private LLGrid _grid;
		private LLLink[] _links;
		/// <summary>
		/// Count of filled slots in _links and index of the next one; Detach sets it to -1, which
		/// GetNumberOfLinks reports as 0.
		/// </summary>
		private int _firstFreeLinkSlot;
		/// <summary>
		/// The four bounds are rebuilt by CalcDrawingArea and read by InitGrid to place and size
		/// the grid.
		/// </summary>
		private float _minX;
		private float _maxX;
		private float _minY;
		private float _maxY;
		/// <summary>
		/// Grid steps needed for the minimal start and end segments, never below 2; BeforeRoute
		/// keeps a grid border one step wider than this.
		/// </summary>
		internal int _minimalBorder;
		/// <summary>
		/// AfterRoute draws a link for animation only while this is true; RouteAttachedLinks resets
		/// it to false.
		/// </summary>
		internal bool _animation;
		/// <summary>
		/// Set by RouteAttachedLinks when the layout has an inter-graph routing model; it makes
		/// BeforeRoute rebuild the whole grid for each link and AfterRoute skip the grid update.
		/// </summary>
		internal bool _interGraphLinkRouting;
		internal LLGraph(LongLinkLayout graphLayout, bool redraw)
		{
			_graphLayout = graphLayout;
			_graphModel = null;
			_grid = null;
			
			// Adding the layout's instance id gives each layout its own property key for the
			// per-node lists of direct links.
			DIRECT_LINKS_AT_NODE_PROPERTY = "__ilvLongLinkLayoutLinkStyle" + graphLayout.GetInstanceId();
            _redraw = redraw;
		}
		
		/// <summary>
		/// Drops the model and disposes the grid; the link wrappers are released separately by
		/// Detach.
		/// </summary>
		internal void  Dispose()
		{
			_graphModel = null;
			if (_grid != null)
				_grid.Dispose();
			_grid = null;
		}
		
		
		
		/// <summary>
		/// Drops any old grid, stores the model, and derives _minimalBorder as the largest number
		/// of grid steps any minimal segment length needs in either direction.
		/// </summary>
		internal void  Attach(IGraphModel graphModel, GraphLayout layoutAlgorithm)
		{
			_grid = null;
			_graphModel = graphModel;
			LayoutStepPerformed();
			LongLinkLayout ll = GetLayout();
			int v;
			float hov = ll.HorizontalGridOffset;
			float vov = ll.VerticalGridOffset;
			_minimalBorder = 2;
			// Example: MinStartSegmentLength 10 and horizontal offset 4 give ceil(2.5) = 3, which
			// beats the default 2; with vertical offset 8 it gives ceil(1.25) = 2 and changes
			// nothing.
			v = (int) System.Math.Ceiling((double) (ll.MinStartSegmentLength / hov));
			if (v > _minimalBorder)
				_minimalBorder = v;
			v = (int) System.Math.Ceiling((double) (ll.MinStartSegmentLength / vov));
			if (v > _minimalBorder)
				_minimalBorder = v;
			v = (int) System.Math.Ceiling((double) (ll.MinEndSegmentLength / hov));
			if (v > _minimalBorder)
				_minimalBorder = v;
			v = (int) System.Math.Ceiling((double) (ll.MinEndSegmentLength / vov));
			if (v > _minimalBorder)
				_minimalBorder = v;
		}
		
		
		/// <summary>
		/// Disposes each stored link and clears its slot; -1 afterwards makes GetNumberOfLinks
		/// return 0.
		/// </summary>
		internal void  Detach()
		{
			if (_firstFreeLinkSlot > 0)
			{
				for (int i = 0; i < _firstFreeLinkSlot; i++)
				{
					_links[i].Dispose();
					_links[i] = null;
				}
			}
			_links = null;
			_firstFreeLinkSlot = - 1;
		}

		

		
		
		
		/// <summary>
		/// With no routable link no grid is made and _grid stays as it was; otherwise a fresh grid
		/// is filled with no link excluded, so every node obstacle is a full rectangle.
		/// </summary>
		internal void  CreateCompleteGrid()
		{
			if (_links == null || _links.Length == 0)
				return ;
			SetGrid(new LLGrid());
			InitGrid(null);
		}
		
		
		
		
		/// <summary>
		/// With a null link every node box is a filled obstacle; with a link, as in inter-graph
		/// routing, nodes the link starts or ends inside are marked only along their four edges.
		/// </summary>
		internal void  InitGrid(object linkObject)
		{
			IGraphModel graph = GetModel();
			LongLinkLayout layout = GetLayout();
			
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graph.Nodes);
			object node;
			
			// rectangle around any node
			
			InternalRect rect;
			
			// misc
			
			int x, y;
			
			int rx;
			int ry;
			int i;
			
			// Must come first, since the grid origin and size below are taken from the bounds it
			// computes.
			CalcDrawingArea();
			
			// calculate the grid data
			
			float hov = layout.HorizontalGridOffset;
			float vov = layout.VerticalGridOffset;
			float hb = layout.HorizontalGridBase;
			float vb = layout.VerticalGridBase;
			float hmo = layout.HorizontalMinOffset;
			float vmo = layout.VerticalMinOffset;
			float sposx, sposy;
			int width, height;
			
			x = (int) System.Math.Floor((double) ((_minX - hb) / hov));
			if (hb + x * hov >= _minX)
				x--;
			x--;
			sposx = hb + x * hov;
			
			rx = (int) System.Math.Ceiling((double) ((_maxX - hb) / hov));
			if (hb + rx * hov <= _maxX)
				rx++;
			rx++;
			width = rx - x + 1;
			
			y = (int) System.Math.Floor((double) ((_minY - vb) / vov));
			if (vb + y * vov >= _minY)
				y--;
			y--;
			sposy = vb + y * vov;
			
			ry = (int) System.Math.Ceiling((double) ((_maxY - vb) / vov));
			if (vb + ry * vov <= _maxY)
				ry++;
			ry++;
			height = ry - y + 1;
			
			// Clamped so the grid always has at least one line in each direction.
			if (width < 1)
				width = 1;
			if (height < 1)
				height = 1;
			
			// initialize it
			LLGrid grid = GetGrid();
			grid.Init(sposx, sposy, hov, vov, hmo, vmo, width, height);
			
			// Reorganizing is held back while obstacles are marked in bulk; the last two lines of
			// this method reorganize everything once and switch it back on.
			grid.SetImmediateReorganizationNeeded(false);
			
			SubgraphData subgraph = layout.GetInterGraphLinksRoutingModel();
			
			// maintain nodes
			
			InternalPoint fp = new InternalPoint(0, 0);
			InternalPoint tp = new InternalPoint(0, 0);
			if (layout.NodeObstacleEnabled)
			{
				enu = TranslateUtil.Collection2JavaStyleEnum(graph.Nodes);
				while (enu.HasMoreElements())
				{
					node = enu.NextElement();
					rect = layout.GetNodeBoxForObstacle(node);
					// This branch is taken only in inter-graph routing, so subgraph is set
					// whenever a link is passed.
					if (linkObject == null)
						grid.SetObstacle(rect);
					else if (subgraph.FromEndsInside(linkObject, node) || subgraph.ToEndsInside(linkObject, node))
					{
						// Four segments trace the outline: top edge, right edge, bottom edge, then
						// left edge.
						fp.X = rect.X;
						fp.Y = rect.Y;
						tp.X = rect.X + rect.Width;
						tp.Y = rect.Y;
						grid.SetObstacle(fp, tp);
						fp.X = tp.X;
						fp.Y = rect.Y + rect.Height;
						grid.SetObstacle(fp, tp);
						tp.X = rect.X;
						tp.Y = fp.Y;
						grid.SetObstacle(fp, tp);
						fp.X = rect.X;
						fp.Y = rect.Y;
						grid.SetObstacle(fp, tp);
					}
					else
						grid.SetObstacle(rect);
					LayoutStepPerformed();
				}
			}
			
			// maintain rects
			enu = TranslateUtil.Collection2JavaStyleEnum(layout.GetRectObstacles());
			while (enu.HasMoreElements())
			{
				rect = (InternalRect) enu.NextElement();
				grid.SetObstacle(rect);
				LayoutStepPerformed();
			}
			
			// maintain obstacles
			
			if (layout.LinkObstacleEnabled)
			{
				// Links that are not routed here, being fixed or of direct style, block the grid
				// along their current points.
				enu = TranslateUtil.Collection2JavaStyleEnum(graph.Links);
				while (enu.HasMoreElements())
				{
					node = enu.NextElement();
					if (!IsRoutable(node))
						UpdateGridWithLink(node);
					LayoutStepPerformed();
				}
			}
			
			// maintain lines
			enu = TranslateUtil.Collection2JavaStyleEnum(layout.GetLineObstacles());
			while (enu.HasMoreElements())
			{
				// Line obstacles come as rectangles whose width and height are used as offsets
				// from the start point to the end point.
				rect = (InternalRect) enu.NextElement();
				fp.X = rect.X;
				fp.Y = rect.Y;
				tp.X = rect.X + rect.Width;
				tp.Y = rect.Y + rect.Height;
				grid.SetObstacle(fp, tp);
				LayoutStepPerformed();
			}
			
			// maintain from/to lines
			
			IJavaStyleEnumerator fromEnu = TranslateUtil.Collection2JavaStyleEnum(layout.GetFromLineObstacles());
			IJavaStyleEnumerator toEnu = TranslateUtil.Collection2JavaStyleEnum(layout.GetToLineObstacles());
			// From and to points are paired by position; any surplus in the longer list is
			// ignored.
			while ((fromEnu.HasMoreElements() && toEnu.HasMoreElements()))
			{
				fp = (InternalPoint) fromEnu.NextElement();
				tp = (InternalPoint) toEnu.NextElement();
				grid.SetObstacle(fp, tp);
				LayoutStepPerformed();
			}
			
			// maintain frozen links
			int linkCount = GetNumberOfLinks();
			// Frozen links, and direct links already routed, are marked from their points in the
			// model; other routed links mark their own grid segments.
			for (i = 0; i < linkCount; i++)
			{
				LLLink llLink = GetLink(i);
				if (llLink.IsFrozen())
					UpdateGridWithLink(llLink.GetLinkObject());
				else if (!llLink.NeedsRoute())
				{
					if (llLink.IsDirect())
						UpdateGridWithLink(llLink.GetLinkObject());
					else
						llLink.UpdateGrid();
				}
				LayoutStepPerformed();
			}
	
			// set grid directions
			grid.ReorganizeAllBeforeSearch();
			grid.SetImmediateReorganizationNeeded(true);
		}
		
		
		/// <summary>
		/// A single point becomes a point obstacle, two or more points become the segments between
		/// neighbours, and a null or empty point list marks nothing.
		/// </summary>
		void  UpdateGridWithLink(object linkObj)
		{
			IGraphModel graph = GetModel();
			InternalPoint[] points = GraphModelUtil.GetLinkPoints(graph, linkObj);
			LLGrid grid = GetGrid();
			if ((points != null) && (points.Length > 0))
			{
				if (points.Length == 1)
				{
					grid.SetObstacle(points[0]);
				}
				else
				{
					for (int i = 1; i < points.Length; i++)
					{
						grid.SetObstacle(points[i - 1], points[i]);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Takes the union of every box, obstacle and link point that the grid must cover, then
		/// widens it on each side.
		/// </summary>
		void  CalcDrawingArea()
		{
			IGraphModel graph = GetModel();
			LongLinkLayout layout = GetLayout();
			
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graph.Nodes);
			object node;
			InternalRect rect;
			
			// Starting from the extreme values lets the first update set both bounds.
			_minX = System.Single.MaxValue;
			_minY = System.Single.MaxValue;
			
			_maxX = System.Single.MinValue;
			_maxY = System.Single.MinValue;
			
			while (enu.HasMoreElements())
			{
				node = enu.NextElement();
				rect = layout.GetNodeBoxForObstacle(node);
				UpdateDrawingArea(rect);
				
				rect = layout.GetNodeBoxForConnection(node);
				UpdateDrawingArea(rect);
				LayoutStepPerformed();
			}
			
			// rect obstacles
			enu = TranslateUtil.Collection2JavaStyleEnum(layout.GetRectObstacles());
			while (enu.HasMoreElements())
			{
				rect = (InternalRect) enu.NextElement();
				UpdateDrawingArea(rect);
				LayoutStepPerformed();
			}
			
			// line obstacles
			enu = TranslateUtil.Collection2JavaStyleEnum(layout.GetLineObstacles());
			while (enu.HasMoreElements())
			{
				rect = (InternalRect) enu.NextElement();
				UpdateDrawingArea(rect);
				LayoutStepPerformed();
			}
			
			// from/to line obstacles
			IJavaStyleEnumerator fromEnu = TranslateUtil.Collection2JavaStyleEnum(layout.GetFromLineObstacles());
			IJavaStyleEnumerator toEnu = TranslateUtil.Collection2JavaStyleEnum(layout.GetToLineObstacles());
			while ((fromEnu.HasMoreElements() && toEnu.HasMoreElements()))
			{
				UpdateDrawingArea((InternalPoint) fromEnu.NextElement());
				UpdateDrawingArea((InternalPoint) toEnu.NextElement());
				LayoutStepPerformed();
			}
			
			// links
			enu = TranslateUtil.Collection2JavaStyleEnum(graph.Links);
			while (enu.HasMoreElements())
			{
				node = enu.NextElement();
				if (!IsRoutable(node))
				{
					UpdateDrawingAreaWithLinkObject(node);
				}
				else
				{
					// For a link that will be routed only its fixed end points count; its current
					// inner points are ignored.
					bool fixedFrom = layout.IsFromPointFixed(node);
					bool fixedTo = layout.IsToPointFixed(node);
					if (fixedFrom || fixedTo)
					{
						InternalPoint[] diagPoints = GraphModelUtil.GetLinkPoints(graph, node);
						int diagPointCount = diagPoints.Length;
						if ((diagPoints != null) && (diagPointCount >= 2))
						{
							if (fixedFrom)
								UpdateDrawingArea(diagPoints[0]);
							if (fixedTo)
								UpdateDrawingArea(diagPoints[diagPointCount - 1]);
						}
					}
				}
				LayoutStepPerformed();
			}
			
			// and frozen llLinks
			int linkCount = GetNumberOfLinks();
			for (int i = 0; i < linkCount; i++)
			{
				LLLink llLink = GetLink(i);
				if (llLink.IsFrozen())
					UpdateDrawingAreaWithLinkObject(llLink.GetLinkObject());
				else if (!llLink.NeedsRoute())
				{
					if (llLink.IsDirect())
						UpdateDrawingAreaWithLinkObject(llLink.GetLinkObject());
					else
						UpdateDrawingAreaWithLink(llLink);
				}
				LayoutStepPerformed();
			}
			
			// Example: start length 5 and end length 8 widen the area by 8 on every side.
			float borderWidth = (float) System.Math.Max(layout.MinStartSegmentLength, layout.MinEndSegmentLength);
			_minX -= borderWidth;
			_maxX += borderWidth;
			_minY -= borderWidth;
			_maxY += borderWidth;
		}
		
		void  UpdateDrawingAreaWithLinkObject(object linkObj)
		{
			IGraphModel graph = GetModel();
			InternalPoint[] points = GraphModelUtil.GetLinkPoints(graph, linkObj);
			int pCount = points.Length;
			for (int i = 0; i < pCount; i++)
				UpdateDrawingArea(points[i]);
		}
		
		/// <summary>
		/// Converts each bend from grid indices to coordinates through the grid; without a grid
		/// nothing is added.
		/// </summary>
		void  UpdateDrawingAreaWithLink(LLLink link)
		{
			LLGrid grid = GetGrid();
			if (grid != null)
			{
				int[] coords = new int[2];
				InternalPoint point = new InternalPoint(0, 0);
				
				// seg id
				int segId = 0;
				// segId is post-incremented, so bends 0, 1, 2 and so on are read until GetNextBend
				// returns false.
				while (link.GetNextBend(coords, segId++))
				{
					point.X = grid.GetGridCoord(0, coords[0]);
					point.Y = grid.GetGridCoord(1, coords[1]);
					
					UpdateDrawingArea(point);
				}
			}
		}
		
		/// <summary>
		/// Each corner coordinate is tested against both the minimum and the maximum, so the result
		/// holds even for negative width or height.
		/// </summary>
		void  UpdateDrawingArea(InternalRect rect)
		{
			float act = rect.X;
			if (act < _minX)
			{
				_minX = act;
			}
			if (act > _maxX)
			{
				_maxX = act;
			}
			act = rect.Y;
			if (act < _minY)
			{
				_minY = act;
			}
			if (act > _maxY)
			{
				_maxY = act;
			}
			act = rect.X + rect.Width;
			if (act < _minX)
			{
				_minX = act;
			}
			if (act > _maxX)
			{
				_maxX = act;
			}
			act = rect.Y + rect.Height;
			if (act < _minY)
			{
				_minY = act;
			}
			if (act > _maxY)
			{
				_maxY = act;
			}
		}
		
		void  UpdateDrawingArea(InternalPoint point)
		{
			float act = point.X;
			if (act < _minX)
			{
				_minX = act;
			}
			if (act > _maxX)
			{
				_maxX = act;
			}
			act = point.Y;
			if (act < _minY)
			{
				_minY = act;
			}
			if (act > _maxY)
			{
				_maxY = act;
			}
		}
		
		
		
		
		/// <summary>
		/// Two passes over the model's links: the first counts routable links so the array is sized
		/// exactly, the second wraps them in LLLink objects.
		/// </summary>
		internal void  AttachAllLinks()
		{
			int linkCount = 0;
			
			IGraphModel graph = GetModel();
			LongLinkLayout layout = GetLayout();
			
			object link;
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graph.Links);
			while (enu.HasMoreElements())
			{
				link = enu.NextElement();
				if (IsRoutable(link))
					linkCount++;
			}
			
			_links = new LLLink[linkCount];
			_firstFreeLinkSlot = 0;
			enu = TranslateUtil.Collection2JavaStyleEnum(graph.Links);
			while (enu.HasMoreElements())
			{
				link = enu.NextElement();
				// A step is counted for every link, but a step is reported only for routable ones.
				layout.AddStepCount(1);
				if (IsRoutable(link))
				{
					_links[_firstFreeLinkSlot++] = new LLLink(this, link);
					LayoutStepPerformed();
				}
			}
		}
		
		
		
		/// <summary>
		/// Same two-pass filling as AttachAllLinks, limited to the links in the given list.
		/// </summary>
		internal void  AttachLinks(System.Collections.ArrayList v)
		{
			LongLinkLayout layout = GetLayout();
			
			int linkCount = 0;
			
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(v);
			object link;
			while (enu.HasMoreElements())
			{
				link = enu.NextElement();
				if (IsRoutable(link))
					linkCount++;
			}
			
			_links = new LLLink[linkCount];
			_firstFreeLinkSlot = 0;
			enu = TranslateUtil.Collection2JavaStyleEnum(v);
			while (enu.HasMoreElements())
			{
				link = enu.NextElement();
				layout.AddStepCount(1);
				if (IsRoutable(link))
				{
					_links[_firstFreeLinkSlot++] = new LLLink(this, link);
					LayoutStepPerformed();
				}
			}
		}
		

		/// <summary>
		/// Leaves everything unchanged when no link is stored, inter-graph routing is active or the
		/// layout has no incremental data. A link still needing a route that has an incremental
		/// record either gets missing end points from the record, when it must be rerouted or is
		/// direct, or is frozen.
		/// </summary>
		internal void  PrepareIncrementalLinks()
		{
			// get out if there are no routable links
			
			if (_links == null || _links.Length == 0)
				return ;
			
			// get layout & incr data
			
			LongLinkLayout layout = GetLayout();
			
			// the fallback routing algorithm doesn't work with this feautre
			
			if (layout.GetInterGraphLinksRoutingModel() != null)
				return ;
			
			LLIncrementalData data = layout.GetIncrementalData();
			LLGrid grid = GetGrid();
			
			// if there is no data provided, just return
			
			if (data == null)
				return ;
			
			// prepare the data
			
			data.Prepare(layout, grid);
			
			// now, find the links in this structure
			
			IGraphModel graph = GetModel();
			LLIncrementalLink incrLink;
			int linkCount = GetNumberOfLinks();
			for (int i = 0; i < linkCount; i++)
			{
				LLLink llLink = GetLink(i);
				if (llLink.NeedsRoute())
				{
					// try to find the link
					
					incrLink = data.GetLinkData(llLink.GetLinkObject());
					
					// if the link is to be reused, set the fixed point
					// accordingly (only if not set before)
					
					if (incrLink != null)
					{
						// End points already set on the link are kept; only null ones are taken
						// from the record.
						if (incrLink.NeedsReroute(graph, grid) || llLink.IsDirect())
						{
							if (llLink.GetFromPoint() == null)
								llLink.SetFromPoint(incrLink.GetNewFromPoint());
							if (llLink.GetToPoint() == null)
								llLink.SetToPoint(incrLink.GetNewToPoint());
						}
						else
							llLink.SetFrozen(true);
					}
				}
			}
			
			// finally, the grid must be recalculated, to include all frozen
			// llLinks as neccessary obstacles
			
			CreateCompleteGrid();
		}
		
		
		/// <summary>
		/// Returns early when no routable link is stored. Each pass below skips frozen links and
		/// links that no longer need a route, so a link routed in one pass is not routed again.
		/// </summary>
		internal void  RouteAttachedLinks()
		{
			// get out if there are no routable links
			
			if (_links == null || _links.Length == 0)
				return ;
			
			int i;
			
			LLGrid grid = GetGrid();
			LongLinkLayout layout = GetLayout();
			// create route algorithm
			
			LLLinkRouteAlgorithm routeAlg = new LLLinkRouteAlgorithm(layout, grid);
			
			// create candidates algorithm
			
			LLTerminationCandAlgorithm termCandAlg = new LLTerminationCandAlgorithm(layout, grid);
			
			// create crossing reduction algorithm
			
			LLCrossRedAlgorithm crossRedAlg = null;
			
			LLLink llLink;
			
			// calculate the number of links
			
			int linkCount = GetNumberOfLinks();
			
			bool useCrossingReduction = layout.CrossingReductionEnabled;
			
			_animation = false;
			_interGraphLinkRouting = false;
			
			// The inter-graph routing model turns off crossing reduction as well.
			if (layout.GetInterGraphLinksRoutingModel() != null)
			{
				_animation = false;
				useCrossingReduction = false;
				_interGraphLinkRouting = true;
			}
			
			if (useCrossingReduction)
			{
				crossRedAlg = new LLCrossRedAlgorithm(layout, grid);
			}
			
			bool bendCountReduced = false;
			
			RouteDirectLinks(termCandAlg);
			
			// For all llLinks, if neccessary, reroute them, find the
			// terminations candidates, route them, maintain the crossing reduction algorithm
			// if used, call a layout step
			
			if (layout.StraightRouteEnabled)
			{
				// Straight routes are tried with immediate reorganization off; it is turned back
				// on before the normal pass.
				grid.SetImmediateReorganizationNeeded(false);
				for (i = 0; i < linkCount; i++)
				{
					// Stopping is checked only on every twentieth link (indices 0, 20, 40 and so
					// on), so up to 19 more links may be routed after a stop request.
					if ((i % 20) == 0)
					{
						if (!layout.MayContinue())
						{
							break;
						}
					}
					llLink = GetLink(i);
					layout.AddStepCount(2);
					if (llLink.NeedsRoute() && llLink.IsCandidateForStraightRoute() && !llLink.IsFrozen())
					{
						BeforeRoute(llLink);
						
						// calculate termination candidates
						
						termCandAlg.Run(llLink);
						
						// route the straight link
						routeAlg.RouteStraight(llLink);
						
						AfterRoute(llLink);
					}
					
					LayoutStepPerformed();
				}
			}
			
			grid.SetImmediateReorganizationNeeded(true);
			
			for (i = 0; i < linkCount; i++)
			{
				if ((i % 20) == 0)
				{
					if (!layout.MayContinue())
					{
						break;
					}
				}
				llLink = GetLink(i);
				layout.AddStepCount(10);
				if (llLink.NeedsRoute() && !llLink.IsFrozen())
				{
					BeforeRoute(llLink);
					
					// calculate termination candidates
					
					termCandAlg.Run(llLink);
					
					// route the link
					
					routeAlg.Route(llLink);
					
					AfterRoute(llLink);
					
					if (useCrossingReduction)
					{
						// Records whether crossing reduction changed any link in this pass; only
						// then do the extra iterations below run.
						bendCountReduced |= ReduceCrossings(llLink, i, crossRedAlg);
					}
					
					LayoutStepPerformed();
				}
			}
			
			// and let the others crossing reducation algorithm do again a few steps
			
			if (useCrossingReduction)
			{
				if (bendCountReduced)
				{
					ReduceCrossings(layout.NumberCrossingReductionIterations, crossRedAlg);
					LayoutStepPerformed();
				}
			}
			
			if (crossRedAlg != null)
			{
				crossRedAlg.Dispose();
				crossRedAlg = null;
			}
			
			// Set the new grid direcions
			
			grid.SetImmediateReorganizationNeeded(false);
			
			// for all remaining links use the fallback routing algorithm:
			// look in the corresponding algorithm object if this feature should
			// be performed
			
			bool useFallbackRouteAlgorithm = layout.FallbackRouteEnabled;
			LLFallbackRouteAlgorithm fallbackRouteAlg = new LLFallbackRouteAlgorithm(layout, grid);
			
			for (i = 0; i < linkCount; i++)
			{
				if ((i % 20) == 0)
				{
					if (!layout.MayContinue())
					{
						break;
					}
				}
				llLink = GetLink(i);
				layout.AddStepCount(1);
				if (llLink.NeedsRoute() && !llLink.IsFrozen())
				{
					// Each link still unrouted after the normal pass is reported to the layout,
					// even when fallback routing is turned off.
					layout.AddCalcFallbackLink(llLink.GetLinkObject());
					
					if (useFallbackRouteAlgorithm)
					{
						BeforeRoute(llLink);
						
						// calculate termination candidates
						
						termCandAlg.Run(llLink);
						
						// route the link
						
						fallbackRouteAlg.Route(llLink);
						
						AfterRoute(llLink);
						
						LayoutStepPerformed();
					}
				}
			}
			
			// Set the new grid direcions
			
			grid.SetImmediateReorganizationNeeded(true);
			
			// clean up
			
			termCandAlg.Dispose();
			routeAlg.Dispose();
			
			fallbackRouteAlg.Dispose();

			// reshape the new links
		        if (layout.MayContinue())
			{
                // Reshaping runs only if the layout may continue, with _allowStopImmediately
                // cleared first, and covers every stored link, also those placed in earlier
                // passes.
                layout._allowStopImmediately = false;
				for (i = 0; i < linkCount; i++)
				{
					GetLink(i).ReshapeLink(true,_redraw);
					LayoutStepPerformed();
				}
			}
		}
	      
		/// <summary>
		/// For inter-graph routing the whole grid is rebuilt around this link; otherwise the grid
		/// border is widened as needed and only dirty parts are reorganized.
		/// </summary>
		void BeforeRoute(LLLink link)
		{
			if (_interGraphLinkRouting)
			{
				InitGrid(link.GetLinkObject());
				return ;
			}
			
			LLGrid grid = GetGrid();
			grid.EnsureBorder(_minimalBorder + 1);
			grid.ReorganizeDirtyBeforeSearch();
		}
		
		/// <summary>
		/// Records the new route in the grid so later links treat it as an obstacle, except in
		/// inter-graph routing, where BeforeRoute rebuilds the grid anyway.
		/// </summary>
		void  AfterRoute(LLLink link)
		{
			if (!_interGraphLinkRouting)
			{
				link.UpdateGrid();
				if (_animation)
				{
					link.DrawLinkForAnimation();
				}
			}
		}
		
		/// <summary>
		/// Repeats passes until a pass changes nothing, the iteration limit is hit or the layout
		/// stops. Example: with 3 iterations, a pass that changes something followed by one that
		/// does not ends after 2. Index 0 is never the main link here, only a partner.
		/// </summary>
		void  ReduceCrossings(int numberOfIterations, LLCrossRedAlgorithm crossRedAlg)
		{
			LongLinkLayout layout = GetLayout();
			
			int numberOfLinks = GetNumberOfLinks();
			int j;
			
			int i = 0;
			bool ok = true;
			
			while (ok && i < numberOfIterations && layout.MayContinue())
			{
				i++;
				ok = false;
				for (j = 1; j < numberOfLinks; j++)
				{
					layout.AddStepCount(2);
					ok |= ReduceCrossings(GetLink(j), j, crossRedAlg);
					
					LayoutStepPerformed();
				}
			}
		}
		
		/// <summary>
		/// Direct, frozen and unrouted links are skipped and return false. The link is run against
		/// every other routed, non-frozen, non-direct link, and the area of all changes is then
		/// refreshed in the grid.
		/// </summary>
		bool  ReduceCrossings(LLLink link, int linkIndex, LLCrossRedAlgorithm crossRedAlg)
		{
			if (link.IsDirect())
				return false;
			
			if (link.IsFrozen())
				return false;
			if (link.NeedsRoute())
				return false;
			
			LongLinkLayout layout = GetLayout();
			
			bool result = false;
			bool resultSegment = false;
			
			LLLink thatLink;
			
			int j;
			
			int linkCount = GetNumberOfLinks();
			
			int[] actBounds = new int[4];
			// Indices 0 and 2 hold lower limits and 1 and 3 upper limits, hence the less-than and
			// greater-than tests below.
			int[] bounds = link.GetBounds();
			for (j = 0; j < 4; j++)
			{
				actBounds[j] = bounds[j];
			}
			for (j = 0; j < linkCount; j++)
			{
				if (j != linkIndex)
				{
					if ((j % 20) == 0)
					{
						if (!layout.MayContinue())
						{
							break;
						}
					}
					
					thatLink = GetLink(j);
					resultSegment = false;
					if (!thatLink.IsFrozen() && !thatLink.NeedsRoute() && !thatLink.IsDirect())
					{
						bounds = thatLink.GetBounds();
						resultSegment = crossRedAlg.Run(link, thatLink);
						result |= resultSegment;
						
						// Tests the running result, so once any partner changed, the bounds of
						// each later partner are merged as well.
						if (result)
						{
							if (bounds[0] < actBounds[0])
							{
								actBounds[0] = bounds[0];
							}
							if (bounds[1] > actBounds[1])
							{
								actBounds[1] = bounds[1];
							}
							if (bounds[2] < actBounds[2])
							{
								actBounds[2] = bounds[2];
							}
							if (bounds[3] > actBounds[3])
							{
								actBounds[3] = bounds[3];
							}
							// The partner's bounds are read before and after Run, and the link's
							// after it, so the union covers both old and new shapes.
							bounds = link.GetBounds();
							if (bounds[0] < actBounds[0])
							{
								actBounds[0] = bounds[0];
							}
							if (bounds[1] > actBounds[1])
							{
								actBounds[1] = bounds[1];
							}
							if (bounds[2] < actBounds[2])
							{
								actBounds[2] = bounds[2];
							}
							if (bounds[3] > actBounds[3])
							{
								actBounds[3] = bounds[3];
							}
							bounds = thatLink.GetBounds();
							if (bounds[0] < actBounds[0])
							{
								actBounds[0] = bounds[0];
							}
							if (bounds[1] > actBounds[1])
							{
								actBounds[1] = bounds[1];
							}
							if (bounds[2] < actBounds[2])
							{
								actBounds[2] = bounds[2];
							}
							if (bounds[3] > actBounds[3])
							{
								actBounds[3] = bounds[3];
							}
							LayoutStepPerformed();
						}
					}
				}
			}
			if (result)
			{
				// Every stored link that intersects the merged area updates its cells in the grid.
				for (j = 0; j < linkCount; j++)
				{
					GetLink(j).UpdateGridIfIntersects(actBounds);
				}
			}
			
			return result;
		}
		
		internal void  LayoutStepPerformed()
		{
			LongLinkLayout l = GetLayout();
			if (l != null)
				l.OnLayoutStepPerformedIfNeeded();
		}


		/// <summary>
		/// Direct links with both start and end candidates are registered at both end nodes and
		/// routed node by node; links without candidates are frozen and reported as fallback links.
		/// Afterwards every direct link is frozen, so the later passes skip it.
		/// </summary>
		private void  RouteDirectLinks(LLTerminationCandAlgorithm termCandAlg)
		{
			LongLinkLayout layout = GetLayout();
			LLGrid grid = GetGrid();
			
			int linkCount = GetNumberOfLinks();
			int i;
			LLLink llLink;
			
			bool somethingTodo = false;
			
			// create candidates and register the link at both nodes
			
			for (i = 0; i < linkCount; i++)
			{
				llLink = GetLink(i);
				layout.AddStepCount(1);
				if (llLink.IsDirect())
				{
					if (_interGraphLinkRouting)
						BeforeRoute(llLink);
					
					termCandAlg.Run(llLink);
					InternalPoint[] startCands = llLink.GetStartPoints();
					InternalPoint[] endCands = llLink.GetEndPoints();

					if ((startCands != null) && (endCands != null) && (startCands.Length > 0) && (endCands.Length > 0))
					{
						llLink.SetFrozen(false);
						
						AddDirectLinkToNode(llLink.GetFromNode(), llLink);
						AddDirectLinkToNode(llLink.GetToNode(), llLink);
						
						somethingTodo = true;
					}
					else
					{
						llLink.SetFrozen(true);
						layout.AddCalcFallbackLink(llLink);
					}
				}
			}
			
			if (!somethingTodo)
				return ;
			
			LLDirectRouteAlgorithm algo = new LLDirectRouteAlgorithm(layout, grid);
			
			IGraphModel graph = GetModel();
			
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graph.Nodes);
			while (enu.HasMoreElements())
			{
				object node = enu.NextElement();
				System.Collections.ArrayList v = GetDirectLinksAtNode(node);
				if (v != null)
				{
					algo.Route(node, v);
				}
			}
			
			algo.Dispose();
			
			// now clean up properties
			
			CleanupDirectLinkProperties();
			
			// and apply the results
			
			for (i = 0; i < linkCount; i++)
			{
				llLink = GetLink(i);
				
				if (llLink.IsDirect() && !llLink.IsFrozen())
				{
					if (llLink.GetActStartPoint() != null && llLink.GetActEndPoint() != null)
					{
						// An empty segment list makes the link run straight between its chosen
						// start and end points.
						llLink.SetSegments(new int[0], null, null);
						llLink.ReshapeLink(true,_redraw);
					}
					else
					{
						layout.AddCalcFallbackLink(llLink);
					}
					llLink.SetFrozen(true);
				}
				LayoutStepPerformed();
			}
		}
		

		
		/// <summary>
		/// Property name under which each node keeps its list of direct links; set in the
		/// constructor.
		/// </summary>
		private string DIRECT_LINKS_AT_NODE_PROPERTY;
		
		
		
		/// <summary>
		/// Returns null when no direct link has been registered at the node.
		/// </summary>
		private System.Collections.ArrayList GetDirectLinksAtNode(object node)
		{
			object value = GetModel().GetProperty(node, DIRECT_LINKS_AT_NODE_PROPERTY);
			return (System.Collections.ArrayList) value;
		}
		
		private void  AddDirectLinkToNode(object node, LLLink link)
		{
			System.Collections.ArrayList v = GetDirectLinksAtNode(node);
			if (v == null)
			{
				v = new System.Collections.ArrayList(3);
				GetModel().SetProperty(node, DIRECT_LINKS_AT_NODE_PROPERTY, v);
			}
			
			v.Add(link);
		}
		
		/// <summary>
		/// Sets the property to null on every node so the lists do not stay on the model after
		/// routing.
		/// </summary>
		private void  CleanupDirectLinkProperties()
		{
			IGraphModel graph = GetModel();
			IJavaStyleEnumerator enu = TranslateUtil.Collection2JavaStyleEnum(graph.Nodes);
			while (enu.HasMoreElements())
			{
				graph.SetProperty(enu.NextElement(), DIRECT_LINKS_AT_NODE_PROPERTY, null);
			}
		}


		internal IGraphModel GetModel()
		{
			return _graphModel;
		}
		
		internal LongLinkLayout GetLayout()
		{
			return _graphLayout;
		}
		
		internal LLGrid GetGrid()
		{
			return _grid;
		}
		internal void SetGrid(LLGrid grid)
		{
			_grid = grid;
		}
		
		internal LLLink GetLink(int i)
		{
			return _links[i];
		}
		
		/// <summary>
		/// Clamps the -1 left by Detach to 0.
		/// </summary>
		internal int GetNumberOfLinks()
		{
			return _firstFreeLinkSlot > 0?_firstFreeLinkSlot:0;
		}

		/// <summary>
		/// A link is not routed when it is fixed in the inter-graph model, fixed while fixed links
		/// are preserved, or of direct style. Example: a global style of 99 with a per-link style
		/// of 0 returns false.
		/// </summary>
		private bool IsRoutable(object link)
		{
			LongLinkLayout layout = GetLayout();
			SubgraphData subgraph = layout.GetInterGraphLinksRoutingModel();
			if (subgraph != null && subgraph.IsFixedLink(link))
				return false;
			if (layout.PreserveFixedLinks)
			{
				if (layout.GetFixed(link))
					return false;
			}
			
			int style = (int) layout.LinkStyle;
			
			if (style == RoutingDirect)
				return false;

            if ((style == RoutingUndefined) && (((int)layout.GetLinkStyle(link)) == RoutingDirect))
                return false;
			
			return true;
		}
	}
}
