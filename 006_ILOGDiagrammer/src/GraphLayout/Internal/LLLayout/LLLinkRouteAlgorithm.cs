using System;
using System.Collections;
using System.Collections.Generic;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	/// <summary>
	/// Routes a long link orthogonally on the grid around the obstacles the grid holds: a
	/// shortest-path search over grid points from the link's start candidates to its end
	/// candidates, where each bend costs extra. A link that finds no route keeps no route and is
	/// left to <see cref="LLFallbackRouteAlgorithm"/>. Route points are bends in grid indices,
	/// stored from the end toward the start as <see cref="LLLink.StoreRoute"/> reads them.
	/// </summary>
	internal sealed class LLLinkRouteAlgorithm
	{
		/// <summary>Cost of a bend, in grid steps.</summary>
		private const int BendCost = 4;

		private LongLinkLayout _layout;
		private LLGrid _grid;
		private int[] _cost;
		private int[] _previous;

		internal LLLinkRouteAlgorithm(LongLinkLayout layout, LLGrid grid)
		{
			_layout = layout;
			_grid = grid;
		}

		internal void Dispose()
		{
			_layout = null;
			_grid = null;
			_cost = null;
			_previous = null;
		}

		/// <summary>The axis a side's first segment runs along: left/right (0, 1) along x, top/bottom (2, 3) along y.</summary>
		private static int SideAxis(int side)
		{
			return side <= 1 ? 0 : 1;
		}

		private bool IsFree(int axis, int i0, int i1)
		{
			// A move along x runs on the line of dimension 1 at y, and the other way round.
			return axis == 0
				? _grid.IsWithoutObstacles(1, i1, new int[] { i0, i0 })
				: _grid.IsWithoutObstacles(0, i0, new int[] { i1, i1 });
		}

		/// <summary>Routes the link with no bend when a start and an end candidate face each other on one free grid line.</summary>
		internal bool RouteStraight(LLLink link)
		{
			link.CleanRoute();
			LLTerminationPoint[] starts = link.GetStartPoints();
			LLTerminationPoint[] ends = link.GetEndPoints();
			if (starts == null || ends == null)
				return false;
			for (int s = 0; s < starts.Length; s++)
			{
				LLTerminationPoint sp = starts[s];
				if (sp == null)
					continue;
				int axis = SideAxis(sp.GetSide());
				for (int e = 0; e < ends.Length; e++)
				{
					LLTerminationPoint ep = ends[e];
					if (ep == null || SideAxis(ep.GetSide()) != axis || ep.GetIndex(1 - axis) != sp.GetIndex(1 - axis))
						continue;
					int from = sp.GetIndex(axis), to = ep.GetIndex(axis);
					if (!IsLineFree(axis, sp.GetIndex(1 - axis), from, to))
						continue;
					link.SetActStartAndEndCandidates(s, e);
					link.StoreRoute(new ArrayList());
					return true;
				}
			}
			return false;
		}

		private bool IsLineFree(int axis, int other, int from, int to)
		{
			int[] limits = new int[] { Math.Min(from, to), Math.Max(from, to) };
			return axis == 0 ? _grid.IsWithoutObstacles(1, other, limits) : _grid.IsWithoutObstacles(0, other, limits);
		}

		/// <summary>Searches the cheapest orthogonal route; returns false and leaves the link unrouted when none exists.</summary>
		internal bool Route(LLLink link)
		{
			link.CleanRoute();
			LLTerminationPoint[] starts = link.GetStartPoints();
			LLTerminationPoint[] ends = link.GetEndPoints();
			if (starts == null || ends == null || starts.Length == 0 || ends.Length == 0)
				return false;

			int n0 = _grid.GetNumberOfGridLines(0);
			int n1 = _grid.GetNumberOfGridLines(1);
			int states = n0 * n1 * 2;
			if (_cost == null || _cost.Length < states)
			{
				_cost = new int[states];
				_previous = new int[states];
			}
			for (int i = 0; i < states; i++)
			{
				_cost[i] = int.MaxValue;
				_previous[i] = -1;
			}

			// end state -> end candidate index; an end is reached moving toward its node.
			Dictionary<int, int> goals = new Dictionary<int, int>();
			for (int e = 0; e < ends.Length; e++)
			{
				LLTerminationPoint ep = ends[e];
				if (ep == null)
					continue;
				int state = ((ep.GetIndex(1) * n0) + ep.GetIndex(0)) * 2 + SideAxis(ep.GetSide());
				if (!goals.ContainsKey(state))
					goals[state] = e;
			}
			Dictionary<int, int> startOf = new Dictionary<int, int>();
			List<long> heap = new List<long>();
			for (int s = 0; s < starts.Length; s++)
			{
				LLTerminationPoint sp = starts[s];
				if (sp == null)
					continue;
				int state = ((sp.GetIndex(1) * n0) + sp.GetIndex(0)) * 2 + SideAxis(sp.GetSide());
				int c = Math.Max(0, sp.GetPenalty());
				if (c < _cost[state])
				{
					_cost[state] = c;
					startOf[state] = s;
					Push(heap, c, state);
				}
			}

			int reached = -1;
			while (heap.Count > 0)
			{
				long top = Pop(heap);
				int cost = (int)(top >> 32);
				int state = (int)(top & 0xffffffffL);
				if (cost > _cost[state])
					continue;
				if (goals.ContainsKey(state) && !(startOf.ContainsKey(state) && _previous[state] < 0 && link.IsSelfLoop()))
				{
					reached = state;
					break;
				}
				int axis = state & 1;
				int cell = state >> 1;
				int i0 = cell % n0, i1 = cell / n0;
				bool atStart = startOf.ContainsKey(state) && _previous[state] < 0;
				for (int newAxis = 0; newAxis < 2; newAxis++)
				{
					// The first segment leaves the node straight, along its side's axis.
					if (atStart && newAxis != axis)
						continue;
					for (int step = -1; step <= 1; step += 2)
					{
						int j0 = newAxis == 0 ? i0 + step : i0;
						int j1 = newAxis == 1 ? i1 + step : i1;
						if (j0 < 0 || j1 < 0 || j0 >= n0 || j1 >= n1)
							continue;
						if (!IsFree(newAxis, j0, j1))
							continue;
						int next = ((j1 * n0) + j0) * 2 + newAxis;
						int c = cost + 1 + (newAxis != axis ? BendCost : 0);
						if (c < _cost[next])
						{
							_cost[next] = c;
							_previous[next] = state;
							Push(heap, c, next);
						}
					}
				}
			}
			if (reached < 0)
				return false;

			// Walk back from the end; every change of axis is a bend.
			ArrayList points = new ArrayList();
			int current = reached;
			int first = reached;
			while (_previous[current] >= 0)
			{
				int prev = _previous[current];
				if ((prev & 1) != (current & 1))
				{
					int cell = prev >> 1;
					points.Add(new InternalPoint((float)(cell % n0), (float)(cell / n0)));
				}
				current = prev;
			}
			link.SetActStartAndEndCandidates(startOf[current], goals[first]);
			link.StoreRoute(points);
			return true;
		}

		private static void Push(List<long> heap, int cost, int state)
		{
			heap.Add(((long)cost << 32) | (uint)state);
			int i = heap.Count - 1;
			while (i > 0)
			{
				int parent = (i - 1) / 2;
				if (heap[parent] <= heap[i])
					break;
				long t = heap[parent]; heap[parent] = heap[i]; heap[i] = t;
				i = parent;
			}
		}

		private static long Pop(List<long> heap)
		{
			long top = heap[0];
			int last = heap.Count - 1;
			heap[0] = heap[last];
			heap.RemoveAt(last);
			int i = 0;
			while (true)
			{
				int l = 2 * i + 1, r = l + 1, m = i;
				if (l < heap.Count && heap[l] < heap[m]) m = l;
				if (r < heap.Count && heap[r] < heap[m]) m = r;
				if (m == i)
					break;
				long t = heap[m]; heap[m] = heap[i]; heap[i] = t;
				i = m;
			}
			return top;
		}
	}
}
