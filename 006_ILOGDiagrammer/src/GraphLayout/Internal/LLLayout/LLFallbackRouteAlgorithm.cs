/*
 * Builds a simple orthogonal route for a long link from grid indices alone, for when the normal
 * routing cannot route it. Route first makes sure the link has at least one start and one end
 * termination point, creating one on the rectangle side that the side preferences favour. It then
 * takes the first candidates, or a second one for a self-loop whose ends coincide. The pair of
 * sides selects RouteSameSide, RouteOppositeSide or RouteAdjacentSide, which append bend points to
 * the shared _points list through AddPoint, end side first. The list is cleared at the start of
 * every Route and handed to the link's StoreRoute at the end, so one instance routes links one at
 * a time.
 */
using System;
using System.Collections;
using InternalPoint = ILOG.Diagrammer.GraphLayout.Internal.InternalPoint;
namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	/// <summary>
	/// This class is responsible for routing long links when they cannot be routed using the normal
	/// algorithm.
	/// </summary>
	internal sealed class LLFallbackRouteAlgorithm
	{

		private  LongLinkLayout _layout;

		private  LLGrid _grid;

		/// <summary>
		/// Bend-point buffer shared by the routing helpers; it holds grid indices converted to
		/// floats and is reused for every link.
		/// </summary>
		private  ArrayList _points;

		internal LLFallbackRouteAlgorithm(LongLinkLayout layout, LLGrid grid)
		{
			_layout = layout;
			_grid = grid;
			_points = new System.Collections.ArrayList(3);
		}

		/// <summary>
		/// Drops all references; Route calls _points.Clear() directly, so routing again after
		/// Dispose fails with a NullReferenceException.
		/// </summary>
		internal void Dispose() 
		{
			_points = null;
			_layout = null;
			_grid = null;

		}

		private LongLinkLayout GetLayout() 
		{
			return _layout;
		}

		private ArrayList GetPoints() 
		{
			return _points;
		}

		private LLGrid GetGrid() 
		{
			return _grid;
		}

		/// <summary>
		/// Always returns true; the stored route has no bends when a helper returns without adding
		/// points, for example for aligned facing points.
		/// </summary>
		internal bool Route(LLLink link) 
		{
			LongLinkLayout layout = GetLayout();
			link.CleanRoute();
			_points.Clear();
			
			//termination points.
			LLTerminationPoint[] startPoints = link.GetStartPoints();
			LLTerminationPoint[] endPoints = link.GetEndPoints();
			
			int size1 = startPoints.Length;
			int size2 = endPoints.Length;
			
			InternalRect rect1 = link.GetFromRect();
			InternalRect rect2 = link.GetToRect();
			
			
			// Per-side preference scores for the from and to rectangles, indexed 0 to 3; they are
			// only filled when a side lacks termination points and otherwise stay zero and unused.
			int[] side_prefr = new int[4];
			int[] side_prefto = new int[4];
			
			float minStartSegment = layout.MinStartSegmentLength;
			float minEndSegment = layout.MinEndSegmentLength;
			LLGrid grid = GetGrid();

			if (size1 <= 0 || size2 <= 0)
			{
				//compute the relative position of both rects - both horizontally and vertically.
				side_prefr[0] = side_prefr[1] = side_prefr[2] = side_prefr[3] = 0;
				side_prefto[0] = side_prefto[1] = side_prefto[2] = side_prefto[3] = 0;
				
				// The x comparison fills preference slots 1 and 3, the y comparison slots 0 and 2;
				// each rectangle is first widened on both sides by its minimum start or end
				// segment length.
				LLTerminationCandAlgorithm.CalcSidePrefInternal(rect1.X - minStartSegment, (rect1.X + rect1.Width + minStartSegment), 
					rect2.X - minEndSegment, (rect2.X + rect2.Width + minEndSegment), 1, 3, side_prefr, side_prefto);
				
				LLTerminationCandAlgorithm.CalcSidePrefInternal(rect1.Y - minStartSegment, (rect1.Y + rect1.Height + minStartSegment), 
					rect2.Y - minEndSegment, (rect2.Y + rect2.Height + minEndSegment), 0, 2, 
					side_prefr, side_prefto);
			}
			if (size1 <= 0) 
			{
				// no starting termination point --> we add termination candidate
				startPoints = new LLTerminationPoint[1];
				// The first highest score wins because the test is strictly greater; with all
				// scores zero index 0 is kept. Example: scores {0,3,3,1} give index 1.
				int maxVal1 = -1;
				int index1 = 0;
				for (int i = 0; i < 4; i++) 
				{
					if (side_prefr[i] > maxVal1) 
					{
						maxVal1 = side_prefr[i];
						index1 = i;
					}
				}
				// Each case places the point at the middle of one rectangle edge, pushed out by
				// minStartSegment: index 0 at Y minus the length with side code 2, index 1 at X
				// minus the length with code 0, index 2 at X+Width plus the length with code 1,
				// any other at Y+Height plus the length with code 3.
				switch (index1)
				{
					case 0: 
						startPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect1.X + 0.5f * rect1.Width, true), 
							grid.GetGridIndex(1, rect1.Y - minStartSegment, false), 0, 0, 0, 0, 0, 2, null);
						break;
					case 1:
						startPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect1.X - minStartSegment, false), 
							grid.GetGridIndex(1, rect1.Y + 0.5f * rect1.Height, true), 0, 0, 0, 0, 0, 0, null);
						break;
					case 2:
						startPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect1.X + rect1.Width + minStartSegment, true), 
							grid.GetGridIndex(1, rect1.Y + 0.5f * rect1.Height, true), 0, 0, 0, 0, 0, 1, null);
						break;
					default:
						startPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect1.X + 0.5f * rect1.Width, true),
							grid.GetGridIndex(1, rect1.Y + rect1.Height + minStartSegment, true), 0, 0, 0, 0, 0, 3, null);
						break;
				}

				// add this point to the termination points of the startpoint.
				link.SetStartPoints(startPoints, 1);
				// Candidates are read back from the link after setting them, so size1 reflects
				// what the link now holds.
				startPoints = link.GetStartPoints();
				size1 = startPoints.Length;
			}
			if (size2 <= 0) 
			{
				// no termination point --> we add termination candidate
				endPoints = new LLTerminationPoint[1];
				int maxVal2 = -1;
				int index2 = 0;
				// Same selection as for the start, using the to rectangle's scores and
				// minEndSegment.
				for (int i = 0; i < 4; i++) 
				{
					if (side_prefto[i] > maxVal2) 
					{
						maxVal2 = side_prefto[i];
						index2 = i;
					}
				}
				switch (index2)
				{
					case 0: 
						endPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect2.X + 0.5f * rect2.Width, true), 
							grid.GetGridIndex(1, rect2.Y - minEndSegment, false), 0, 0, 0, 0, 0, 2, null);
						break;
					case 1:
						endPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect2.X - minEndSegment, false), 
							grid.GetGridIndex(1, rect2.Y + 0.5f * rect2.Height, true), 0, 0, 0, 0, 0, 0, null);
						break;
					case 2:
						endPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect2.X + rect2.Width + minEndSegment, true),
							grid.GetGridIndex(1, rect2.Y + 0.5f * rect2.Height, true), 0, 0, 0, 0, 0, 1, null);
						break;
					default:
						endPoints[0] = new LLTerminationPoint(grid.GetGridIndex(0, rect2.X + 0.5f * rect2.Width, true),
							grid.GetGridIndex(1, rect2.Y + rect2.Height + minEndSegment, true), 0, 0, 0, 0, 0, 3, null);
						break;
				}
				// add this point to the termination points of the endpoint.
				link.SetEndPoints(endPoints, 1);
				endPoints = link.GetEndPoints();
				size2 = endPoints.Length;
			}
			
			// The first candidate at each end is used unless the self-loop case below switches
			// one.
			LLTerminationPoint startPoint = link.GetStartPoints()[0];
			LLTerminationPoint endPoint = link.GetEndPoints()[0];

			link.SetActStartAndEndCandidates(0,0);
			// A self-loop whose start and end candidates share both grid indices takes a second
			// end candidate if present, else a second start candidate; with only one of each, both
			// stay at index 0.
			if (link.IsSelfLoop() && startPoint.GetIndex(0) == endPoint.GetIndex(0) && startPoint.GetIndex(1) == endPoint.GetIndex(1)) 
			{
				if (size2 >= 2) 
				{
					endPoint = link.GetEndPoints()[1];
					link.SetActStartAndEndCandidates(0, 1);
				} 
				else if (size1 >= 2) 
				{
					startPoint = link.GetStartPoints()[1];
					link.SetActStartAndEndCandidates(1, 0);
				}
			}

			// Side codes 2 and 3 pair with dir 1 (the y index) and codes 0 and 1 with dir 0 (the x
			// index); within each pair the odd code is the larger side. Equal codes use
			// RouteSameSide, the two codes of one pair use RouteOppositeSide, and codes from
			// different pairs use RouteAdjacentSide, with endLargerSide true for end codes 1 and
			// 3.
			switch (startPoint.GetSide())
			{
				case 2: 
				{
					switch (endPoint.GetSide())
					{
						case 2:
							RouteSameSide(link, startPoint, endPoint, 1, false);
							break;
						case 3:
							RouteOppositeSide(link, startPoint, endPoint, 1, false);
							break;
						case 0:
							RouteAdjacentSide(link, startPoint, endPoint, 1, false, false);
							break;
						case 1:
							RouteAdjacentSide(link, startPoint, endPoint, 1, false, true);
							break;
					}
				}
					break;
				case 3:
				{
					switch (endPoint.GetSide())
					{
						case 2:
							RouteOppositeSide(link, startPoint, endPoint, 1, true);
							break;
						case 3:
							RouteSameSide(link, startPoint, endPoint, 1, true);
							break;
						case 0:
							RouteAdjacentSide(link, startPoint, endPoint, 1, true, false);
							break;
						case 1:
							RouteAdjacentSide(link, startPoint, endPoint, 1, true, true);
							break;
					}
				}
					break;
				case 0:
				{
					switch (endPoint.GetSide())
					{
						case 2:
							RouteAdjacentSide(link, startPoint, endPoint, 0, false, false);
							break;
						case 3:
							RouteAdjacentSide(link, startPoint, endPoint, 0, false, true);
							break;
						case 0:
							RouteSameSide(link, startPoint, endPoint, 0, false);
							break;
						case 1:
							RouteOppositeSide(link, startPoint, endPoint, 0, false);
							break;
					}
				}
					break;
				case 1:
				{
					switch (endPoint.GetSide())
					{
						case 2:
							RouteAdjacentSide(link, startPoint, endPoint, 0, true, false);
							break;
						case 3:
							RouteAdjacentSide(link, startPoint, endPoint, 0, true, true);
							break;
						case 0:
							RouteOppositeSide(link, startPoint, endPoint, 0, true);
							break;
						case 1:
							RouteSameSide(link, startPoint, endPoint, 0, true);
							break;
					}
				}
					break;
			}

			// The points were appended from the end point back toward the start point.
			link.StoreRoute(GetPoints());
			return true;
		}
		
		/// <summary>
		/// Both points leave the same side and move along dir. middle is the outermost rectangle
		/// edge index on that side: the larger of both max edges for the larger side, otherwise the
		/// smaller of both min edges.
		/// </summary>
		private void RouteSameSide(LLLink link, LLTerminationPoint startPoint, LLTerminationPoint endPoint, int dir, bool largerSide) 
		{
			int dir_1 = 1 - dir;
			int perpCoord1 = startPoint.GetIndex(dir_1);
			int startInd = startPoint.GetIndex(dir);
			int perpCoord2 = endPoint.GetIndex(dir_1);
			int endInd = endPoint.GetIndex(dir);
			
			LLGrid grid = GetGrid();
			InternalRect rect1 = link.GetFromRect();
			InternalRect rect2 = link.GetToRect();

			int rectMinPerpCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect1, dir_1), false);
			int rectMaxPerpCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect1, dir_1), true);
			int rect2MinPerpCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect2, dir_1), false);
			int rect2MaxPerpCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect2, dir_1), true);

			// compute middle point
			int middle;
			if (largerSide) 
			{
				middle = System.Math.Max(
					grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect1, dir), true),
					grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect2, dir), true));
			} 
			else 
			{
				middle = System.Math.Min(
					grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect1, dir), false),
					grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect2, dir), false));
			}
			// If the link is a self-loop, the indices are equal, both points already lie at or
			// beyond middle, or each point's perpendicular coordinate lies outside the other
			// rectangle's span, two bends at the outermost index suffice. Example: larger side,
			// startInd 10, endInd 14 give bends (perpCoord2,14) then (perpCoord1,14), read as x,y
			// when dir is 1.
			int _middle;
			// special cases
			if (link.IsSelfLoop()
				|| startInd == endInd
				|| (largerSide && startInd >= middle
				&& endInd >= middle) || (!largerSide && startInd <= middle
				&& endInd <= middle) || ((perpCoord1 <= rect2MinPerpCoord
				|| perpCoord1 >= rect2MaxPerpCoord)
				&& (perpCoord2 <= rectMinPerpCoord || perpCoord2 >= rectMaxPerpCoord)))
			{
				if (largerSide) 
				{
					_middle = System.Math.Max(startInd, endInd);
				} 
				else 
				{
					_middle = System.Math.Min(startInd, endInd);
				}
				AddPoint(dir_1, perpCoord2, _middle);
				AddPoint(dir_1, perpCoord1, _middle);
			} 
			else 
			{
				// Otherwise the route detours around a perpendicular edge p: around the from
				// rectangle when the start point is further out, picking its edge on the side of
				// the end point's coordinate, else around the to rectangle on the side of the
				// start point's coordinate.
				int p;
				if ((largerSide && startInd > endInd) || (!largerSide && startInd < endInd)) 
				{
					if (perpCoord2 > (rectMinPerpCoord + rectMaxPerpCoord) / 2) 
					{
						p = rectMaxPerpCoord;
					} 
					else 
					{
						p = rectMinPerpCoord;
					}
				} 
				else if (perpCoord1 > (rect2MinPerpCoord + rect2MaxPerpCoord) / 2) 
				{
					p = rect2MaxPerpCoord;
				} 
				else 
				{
					p = rect2MinPerpCoord;
				}
				// Four bends: from the end out along endInd to p, along p to startInd, then back
				// to the start coordinate.
				AddPoint(dir_1, perpCoord2, endInd);
				AddPoint(dir_1, p, endInd);
				AddPoint(dir_1, p, startInd);
				AddPoint(dir_1, perpCoord1, startInd);
			}
		}
		
		/// <summary>
		/// The end point lies on the side opposite to the start's side along dir; startLargerSide
		/// tells which way the start leaves.
		/// </summary>
		private void RouteOppositeSide(LLLink link, LLTerminationPoint startPoint, LLTerminationPoint endPoint, 
			int dir, bool startLargerSide) 
		{
			int dir_1 = 1 - dir;
			int perpCoord1 = startPoint.GetIndex(dir_1);
			int startInd = startPoint.GetIndex(dir);
			int perpCoord2 = endPoint.GetIndex(dir_1);
			int endInd = endPoint.GetIndex(dir);
			
			LLGrid grid = GetGrid();
			InternalRect rect1 = link.GetFromRect();
			InternalRect rect2 = link.GetToRect();
			
			int dirRectMinCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect1, dir), false);
			int dirRectMaxCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect1, dir), true);
			int dirRect2MinCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect2, dir), false);
			int dirRect2MaxCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect2, dir), true);

			// Aligned points whose rectangles lie at most one grid step apart ahead of the start
			// need no bends, giving a straight segment.
			if (perpCoord1 == perpCoord2) 
			{
				if ((startLargerSide && dirRectMaxCoord <= dirRect2MinCoord + 1)
					|| (!startLargerSide
					&& dirRectMinCoord >= dirRect2MaxCoord - 1)) 
				{
					return;
				}
			}
			// When the start index has not passed the end index in the start's outward direction
			// the points face each other: straight if aligned, otherwise a Z with two bends at the
			// integer midpoint, e.g. startInd 4 and endInd 9 give 6.
			if ((startLargerSide && startInd <= endInd)
				|| (!startLargerSide && startInd >= endInd)) 
			{
				if (perpCoord1 == perpCoord2) 
				{
					return;
				}
				int middle = (startInd + endInd) / 2;
				AddPoint(dir_1, perpCoord2, middle);
				AddPoint(dir_1, perpCoord1, middle);
				return;
			}

			int perpRectMinCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect1, dir_1), false);
			int perpRectMaxCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect1, dir_1), true);
			int perpRect2MinCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect2, dir_1), false);
			int perpRect2MaxCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect2, dir_1), true);
			// middle2 is halfway between the smaller of the two max perpendicular edges and the
			// larger of the two min edges. When it is not below that smaller max, the spans are
			// disjoint or touching and the route passes between them: spans 0..4 and 10..14 give
			// middle2 7.
			int middle2 = (System.Math.Min(perpRectMaxCoord, perpRect2MaxCoord) + System.Math.Max(perpRectMinCoord,
				perpRect2MinCoord)) / 2;

			if (middle2 >= System.Math.Min(perpRectMaxCoord, perpRect2MaxCoord)) 
			{
				AddPoint(dir_1, perpCoord2, endInd);
				AddPoint(dir_1, middle2, endInd);
				AddPoint(dir_1, middle2, startInd);
				AddPoint(dir_1, perpCoord1, startInd);
				return;
			}
			int lastStart = startInd;
			int lastEnd = endInd;
			int p;
			// Overlapping spans make the route go around the outside at tmp, the outermost max, or
			// tmp2, the outermost min, whichever is nearer the mean of both perpendicular
			// coordinates; both sides are doubled to stay in integers. Example: tmp 20, tmp2 0,
			// coordinates 12 and 14 give 14 < 26, so p is tmp.
			int tmp = System.Math.Max(perpRectMaxCoord, perpRect2MaxCoord);
			int tmp2 = System.Math.Min(perpRectMinCoord, perpRect2MinCoord);
			if (2 * tmp - (perpCoord1 + perpCoord2) < (perpCoord1 + perpCoord2) - 2
				* tmp2) 
			{
				p = tmp;
				// When the to rectangle reaches the chosen outer edge, the start leg is extended
				// past that rectangle along dir before crossing to p; otherwise the end leg is
				// extended past the from rectangle.
				if (perpRectMaxCoord < perpRect2MaxCoord) 
				{
					if (startLargerSide && dirRect2MaxCoord > lastStart) 
					{
						lastStart = dirRect2MaxCoord;
					} 
					else if (!startLargerSide && dirRect2MinCoord < lastStart) 
					{
						lastStart = dirRect2MinCoord;
					}
				} 
				else 
				{
					if (!startLargerSide && dirRectMaxCoord > lastEnd) 
					{
						lastEnd = dirRectMaxCoord;
					} 
					else if (startLargerSide && dirRectMinCoord < lastEnd) 
					{
						lastEnd = dirRectMinCoord;
					}
				}
			} 
			else 
			{
				p = tmp2;
				// Mirror of the branch above for the min side, using the outermost min edge.
				if (perpRectMinCoord > perpRect2MinCoord) 
				{
					if (startLargerSide && dirRect2MaxCoord > lastStart) 
					{
						lastStart = dirRect2MaxCoord;
					} 
					else if (!startLargerSide && dirRect2MinCoord < lastStart) 
					{
						lastStart = dirRect2MinCoord;
					}
				} 
				else 
				{
					if (!startLargerSide && dirRectMaxCoord > lastEnd) 
					{
						lastEnd = dirRectMaxCoord;
					} 
					else if (startLargerSide && dirRectMinCoord < lastEnd)
					{
						lastEnd = dirRectMinCoord;
					}
				}
			}
			// Four bends: end leg to lastEnd, across to p, along p to lastStart, then over to the
			// start's perpendicular coordinate.
			AddPoint(dir_1, perpCoord2, lastEnd);
			AddPoint(dir_1, p, lastEnd);
			AddPoint(dir_1, p, lastStart);
			AddPoint(dir_1, perpCoord1, lastStart);
		}
		
		/// <summary>
		/// Routes between perpendicular sides: dir is the start's outward axis and the end leaves
		/// along the other axis.
		/// </summary>
		private void RouteAdjacentSide(LLLink link, LLTerminationPoint startPoint, LLTerminationPoint endPoint, int dir, 
			bool startLargerSide, bool endLargerSide) 
		{
			int dir_1 = 1 - dir;
			int perpCoord1 = startPoint.GetIndex(dir_1);
			int startInd = startPoint.GetIndex(dir);
			int perpCoord2 = endPoint.GetIndex(dir_1);
			int endInd = endPoint.GetIndex(dir);
			
			// If the end lies ahead of the start in the start's outward direction and the start
			// lies ahead of the end in the end's outward direction, one bend at (perpCoord1,
			// endInd) makes an L.
			if (((startLargerSide && endInd >= startInd) || (!startLargerSide && endInd <= startInd))
				&& ((endLargerSide && perpCoord1 >= perpCoord2) || (!endLargerSide && perpCoord1 <= perpCoord2))) 
			{
				AddPoint(dir_1, perpCoord1, endInd);
				return;
			}

			// Otherwise three bends are used; dirInd2 is the perpendicular position of the leg
			// near the end and dirInd the position along dir of the leg near the start, both
			// defaulting to the points' own indices.
			int dirInd2 = perpCoord2;
			int dirInd = startInd;
			LLGrid grid = GetGrid();
			InternalRect rect1 = link.GetFromRect();
			int perpRectMinCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect1, dir_1), false);
			int perpRectMaxCoord = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect1, dir_1), true);
			int lastIndex;
			// If the end's perpendicular coordinate lies strictly inside the from rectangle's span
			// and endInd has not cleared that rectangle in the start direction, the end-side leg
			// moves to the from rectangle's edge on the end's outward side.
			if (perpCoord2 > perpRectMinCoord && perpCoord2 < perpRectMaxCoord) 
			{
				if (startLargerSide) 
				{
					lastIndex = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect1, dir), true);
					if (endInd <= lastIndex) 
					{
						if (endLargerSide) 
						{
							dirInd2 = perpRectMaxCoord;
						} 
						else 
						{
							dirInd2 = perpRectMinCoord;
						}
					}
				} 
				else 
				{
					lastIndex = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect1, dir), false);
					if (endInd >= lastIndex) 
					{
						if (endLargerSide) 
						{
							dirInd2 = perpRectMaxCoord;
						} 
						else 
						{
							dirInd2 = perpRectMinCoord;
						}
					}
				}
			}
			InternalRect rect2 = link.GetToRect();
			int dirRectMinCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMinCoord(rect2, dir), false);
			int dirRectMaxCoord = grid.GetGridIndexAtMinDist(dir, LLGrid.GetMaxCoord(rect2, dir), true);
			// Symmetrically, a start index strictly inside the to rectangle's span along dir, with
			// perpCoord1 not clear of it on the end's side, moves the start-side leg to the to
			// rectangle's edge in the start's outward direction.
			if (startInd > dirRectMinCoord && startInd < dirRectMaxCoord) 
			{
				if (endLargerSide) 
				{
					lastIndex = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMaxCoord(rect2, dir_1), true);
					if (perpCoord1 <= lastIndex) 
					{
						if (startLargerSide) 
						{
							dirInd = dirRectMaxCoord;
						} 
						else 
						{
							dirInd = dirRectMinCoord;
						}
					}
				} 
				else 
				{
					lastIndex = grid.GetGridIndexAtMinDist(dir_1, LLGrid.GetMinCoord(rect2, dir_1), false);
					if (perpCoord1 >= lastIndex) 
					{
						if (startLargerSide) 
						{
							dirInd = dirRectMaxCoord;
						} 
						else 
						{
							dirInd = dirRectMinCoord;
						}
					}
				}
			}
			AddPoint(dir_1, dirInd2, endInd);
			AddPoint(dir_1, dirInd2, dirInd);
			AddPoint(dir_1, perpCoord1, dirInd);
		}
		

		/// <summary>
		/// dir is the axis that receives indexInDir; callers pass dir_1, so the perpendicular index
		/// goes there. AddPoint(0, 5, 9) adds (5, 9) and AddPoint(1, 5, 9) adds (9, 5).
		/// </summary>
		private void AddPoint(int dir, int indexInDir, int otherIndex)
		{
			if (dir == 0) 
			{
				_points.Add(new InternalPoint((float)indexInDir, (float)otherIndex));
			} 
			else 
			{
				_points.Add(new InternalPoint((float)otherIndex, (float)indexInDir));
			}
		}
	}
}
