using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{

	// --------------------------------------------------------------
	/// <summary>
	/// Compute orthogonal bend positions for segments between two levels.
	/// </summary>
	internal sealed class OrthRoutingLevelAlgorithm : HLevelAlgorithm
	{
		// --------------------------------------------------------------
		// Constants

		internal const int HL  = 0;
		/// <summary>
		/// Interval type codes: HL and LH are normal segments whose from end is lower (HL) or
		/// higher (LH) along the level; LL and HH are the bypass intervals built from an upper or a
		/// lower bypass node.
		/// </summary>
		internal const int LH  = 1;
		internal const int LL  = 2;
		internal const int HH  = 3;

		// --------------------------------------------------------------
		// Data members

		private int _numberOfBends;
		
		// The segment intervals are kept in an external table indexed by
		// segment ID, so the HSegment class need not be extended.

		// For each segment calculate:
		// - coordinate interval (lower bound, higher bound, for lower bound < higher bound)
		// - type of interval (up, down, bypass up, bypass down)
		// - the intervals it is in conflict with that must get a higher layer.
		//   those are calculated with scanning.

		private float _maxLayerNumber;
		/// <summary>
		/// Half the minimum link distance, used to widen every interval on both sides so intervals
		/// that only touch still sort in a fixed order along the flow.
		/// </summary>
		private float _halfMinDelta;

		private HSegmentSetMarker _segmentMarker; // The segments currently active
		/// <summary>
		/// Indexed by segment numeric ID, so segment IDs must be current (see Run) before any
		/// interval is created.
		/// </summary>
		private SegmentInterval[] _intervals; // Table of all segment intervals, indexed by number of first segment
		private SegmentInterval[] _startIntervals; // The segment bodies in order increasing by lower bound
		private SegmentInterval[] _endIntervals; // The segment bodies in order increasing by higher bound
		private bool _upperLevelHasForks;
		private bool _lowerLevelHasForks;

		// --------------------------------------------------------------
		internal OrthRoutingLevelAlgorithm(HGraph graph) : base()
		{
			_numberOfBends = 0;
			_maxLayerNumber = 0;
			_segmentMarker = new HSegmentSetMarker(graph, false);
			// Sized once for the whole graph, so one algorithm instance can be reused for every
			// pair of levels while the segment count stays the same.
			_intervals = new SegmentInterval[graph.GetNumberOfSegments()];
			_halfMinDelta = 0.5f*graph.GetMinDistBetweenLinks(graph.GetLevelFlow());
		}


		// --------------------------------------------------------------
		protected internal override void Init(HLevel upperLevel, HLevel lowerLevel)
		{
			base.Init(upperLevel, lowerLevel);
			_maxLayerNumber = 0f;
		}


		// --------------------------------------------------------------
		internal override void Clean()
		{
			base.Clean();
			if (_segmentMarker != null)
			{
				_segmentMarker.Clean();
			}
			_segmentMarker = null;
			_intervals = null;
			_startIntervals = null;
			_endIntervals = null;
		}


		// --------------------------------------------------------------
		public override void Run()
		{
			// Segment IDs index _intervals, so they must be renumbered before the intervals are
			// built.
			GetGraph().UpdateSegmentIDs();

			CheckForkNodes();

			// Order matters: the conflict graph must be complete before layer numbers are
			// assigned, and the layer numbers stored as orthogonal bends are turned into
			// coordinates only afterwards.
			CalcIntervalGraph();
			CalcFinalLayerNumbers();
			// Clears _intervals only for entries this pass created, leaving the table reusable for
			// the next level pair.
			CleanSegmentIntervals();
			ShiftLowerLevelAndSetBendCoord();
			OptimizeBypassDummyNodes();
		}

		// --------------------------------------------------------------
		internal int GetNumberOfBends()
		{
			return _numberOfBends;
		}


		// --------------------------------------------------------------
		private void CheckForkNodes()
		{
			int flowDir = GetLevelFlowDir();
			_upperLevelHasForks = false;
			_lowerLevelHasForks = false;

			// Without fork options neither level can have forks, so both flags stay false and the
			// scan is skipped.
			if (!GetGraph().GetLayout().FromFork && !GetGraph().GetLayout().ToFork)
				return;

			HSegmentIterator it;
			HSegment segment;

			it = GetUpperLevel().GetSegmentsFrom();
			while (it.HasNext())
			{
				segment = it.Next();
				// A fork point that differs from the segment end means that level has forks; one
				// such segment is enough.
				if (segment.GetFromForkPoint(flowDir) != segment.GetFromCoord(flowDir))
				{
					_upperLevelHasForks = true;
					break;
				}
			}

			it = GetLowerLevel().GetSegmentsTo();
			while (it.HasNext())
			{
				segment = it.Next();
				if (segment.GetToForkPoint(flowDir) != segment.GetToCoord(flowDir))
				{
					_lowerLevelHasForks = true;
					return;
				}
			}
		}


		// --------------------------------------------------------------
		/// <summary>Creates new SegmentInterval data structures and
		/// stores them in _startIntervals and _endIntervals.
		/// </summary>
		private void CreateSegmentIntervals()
		{
			int flowDir = GetLevelFlowDir();

			// create segment intervals for segments from upper level segments
			HSegmentIterator it = GetUpperLevel().GetSegmentsFrom();
			int n = 0;
			HSegment segment;

			while (it.HasNext())
			{
				segment = it.Next();

				if (segment.GetFrom().IsBypassNode())
				{
					// bypass up segments
					// only reversed ends have to be routed
					if (segment.IsReversed())
					{
						// This counting must match the filling loop below exactly, or the arrays
						// get holes or overflow.
						n++;
					}
				}
				else
				if (segment.GetTo().IsBypassNode())
				{
					// bypass down segments
					// only reversed ends have to be routed
					if (segment.IsReversed())
					{
						n++;
					}
				}
				else
				if (segment.GetFromCoord(flowDir) != segment.GetToCoord(flowDir))
				{
					// Only consider orthogonal segments.
					if (segment.GetOwnerLink().IsOrthogonal())
					{
						// normal segments
						n++;
					}
				}
			}


			_startIntervals = new SegmentInterval[n];
			_endIntervals = new SegmentInterval[n];
			
			it = GetUpperLevel().GetSegmentsFrom();
			n = 0;
			while (it.HasNext())
			{
				segment = it.Next();
				
				if (segment.GetFrom().IsBypassNode())
				{
					// bypass up segments
					// only reversed ends have to be routed
					if (segment.IsReversed())
					{
						// The bypass constructor takes the node, not the segment, so both segments
						// at the bypass node share one interval.
						SegmentInterval j = new SegmentInterval(this, segment.GetFrom());
						_startIntervals[n] = j;
						_endIntervals[n] = j;
						n++;
					}
				}
				else
					if (segment.GetTo().IsBypassNode())
				{
					// bypass down segments
					// only reversed ends have to be routed
					if (segment.IsReversed())
					{
						SegmentInterval j = new SegmentInterval(this, segment.GetTo());
						_startIntervals[n] = j;
						_endIntervals[n] = j;
						n++;
					}
				}
				else
					if (segment.GetFromCoord(flowDir) != segment.GetToCoord(flowDir) && segment.GetOwnerLink().IsOrthogonal())
				{
					// normal segments
					SegmentInterval j = new SegmentInterval(this, segment);
					_startIntervals[n] = j;
					_endIntervals[n] = j;
					n++;
				}
				else
				{
					// the segment gets no orthogonal bend
					segment.SetOrthogonalBend(0f);
				}
			}
		}


		// --------------------------------------------------------------
		private void CleanSegmentIntervals()
		{
			for (int i = 0; i < _startIntervals.Length; i++)
			{
				// Keyed by the first segment, the same key the constructors used.
				_intervals[_startIntervals[i].firstSegment.GetNumID()] = null;
				_startIntervals[i].Clean();
				_startIntervals[i] = null;
				_endIntervals[i] = null;
			}
		}

		// --------------------------------------------------------------
		private void CalcFinalLayerNumbers()
		{
			// We traverse the segments in the order of the smaller relation, i.e. from smaller to greater.
			Stack stack = new Stack();

			// Push all intervals without smaller ones first
			_maxLayerNumber = 1;
			SegmentInterval i1, i2;
			int j;
			for (j = 0; j < _startIntervals.Length; j++)
			{
				i1 = _startIntervals[j];
				// Every interval starts at layer 1; intervals without conflicts keep it.
				i1.SetLayerNumber(1);
				if (i1.nrSmallerIntervals == 0)
					stack.Push(i1);
			}

			// Here the main processing
			float newLayerNumber;
			IJavaStyleEnumerator i12;
			while (stack.Count != 0)
			{
				i1 = (SegmentInterval) stack.Pop();
				newLayerNumber = i1.GetLayerNumber()+1;
				i12 = TranslateUtil.Collection2JavaStyleEnum(i1.largerIntervals);
				while (i12.HasMoreElements())
				{
					i2 = (SegmentInterval) i12.NextElement();
					i2.SetLayerNumberAtLeastTo(newLayerNumber);
					i2.nrSmallerIntervals--;
					
					if (newLayerNumber > _maxLayerNumber)
						_maxLayerNumber = newLayerNumber;

					if (i2.nrSmallerIntervals == 0)
						stack.Push(i2);
				}
			}

			stack = null;
		}

		// --------------------------------------------------------------
		private void CalcIntervalGraph()
		{			
			// Create the interval segments in arbitrary order
			// and then sort them

			CreateSegmentIntervals();

			// Now sort the intervals according to the lower and higher delta bounds
			// that make the half the minimal distance between segments smaller in
			// order to guarantee that if two intervals abut at node to node they are
			// always sorted depending on their order along the flow
			
			ArrayStableSort sort = new SegmentIntervalLowerBoundSort();
			sort.Sort(_startIntervals);
			sort = new SegmentIntervalHigherBoundSort();
			sort.Sort(_endIntervals);
			sort = null;

			int i1 = 0; // iterator for lower ends
			int i2 = 0; // iterator for higher ends
			int n = _startIntervals.Length;

			SegmentInterval newLower, newHigher;

			while (i1 < n || i2 < n)
			{
				if (i1 < n && i2 < n)
				{
					// both intervals are valid
					if (_startIntervals[i1].GetLowerDeltaBound() <= _endIntervals[i2].GetHigherDeltaBound())
					{
						// new lower end is smaller or equal, process it
						newLower = _startIntervals[i1];
						i1++;
						// Conflicts are resolved before insertion so the new interval is never
						// compared with itself.
						ResolveConflicts(newLower);
						MakeActive(newLower);
					}
					else
					{
						// new higher end is smaller, process it
						newHigher = _endIntervals[i2];
						i2++;
						MakeInactive(newHigher);
					}
				}
				else
				{
					// one of the iterators has reached the end
					if (i1 < n)
					{
						// add new lower end
						newLower = _startIntervals[i1];
						i1++;
						ResolveConflicts(newLower);
						MakeActive(newLower);
					}
					else
					{
						// add new higher end
						newHigher = _endIntervals[i2];
						i2++;
						MakeInactive(newHigher);
					}
				}
			}
		}

		// --------------------------------------------------------------
		private void ResolveConflicts(SegmentInterval inputInterval)
		{
			SegmentInterval next;
			IntervalIterator it = GetActiveIntervals();
			while (it.HasNext())
			{
				next = it.Next();

				if (HaveConflict(next, inputInterval))
				{
					if (IsSmaller(next, inputInterval))
					{
						next.largerIntervals.Add(inputInterval);
						inputInterval.nrSmallerIntervals++;
					}
					else
					{
						inputInterval.largerIntervals.Add(next);
						next.nrSmallerIntervals++;
					}
				}
			}
		}

		// --------------------------------------------------------------
		private bool HaveConflict(SegmentInterval i1, SegmentInterval i2)
		{
			// Interval types HL and LL against HH and HL always conflict, whatever their
			// coordinates.
			if ((i1.intervalType == HL || i1.intervalType == LL) &&
				(i2.intervalType == HH || i2.intervalType == HL))
			{
				// always in conflict
				return true;
			}
			
			if ((i1.intervalType == HH || i1.intervalType == LH) &&
				(i2.intervalType == LH || i2.intervalType == LL))
			{
				// always in conflict
				return true;
			}
			
			// otherwise the intervals are in conflict when they overlap,
			// which includes equal end coordinates

			return Overlaps(i1,i2);
		}
		
		// --------------------------------------------------------------
		private bool IsSmaller(SegmentInterval i1, SegmentInterval i2)
		{
			// Need to do this method to solve several cases where 
			// intervals have the same values. Happens often because our error margin reduces the
			// length of the segments

			if (i1.intervalType != i2.intervalType)
			{
				// HH is always smaller
				if (i1.intervalType == HH)
				{
					return true;
				}
				else
				if (i2.intervalType == HH)
				{
					return false;
				}
			
				// LL is always greater, only HL and LH remain
				if (i1.intervalType == LL)
				{
					return false;
				}
				else
				if (i2.intervalType == LL)
				{
					return true;
				}
			
				// and HL is the first at the level line
				if (i1.intervalType == HL)
				{
					return true;
				}
				// Last option i2 is HL and i1 is LH
				return false;
			}

			// Equal types

			if (i1.intervalType == HH)
			{
				// UB B1.____ B2._____
				// UB B1.______ B2.____
				// UB B1.___ B2.___
				if (i1.higherCoord < i2.higherCoord)
				{
					return true;
				}
				else
				if (i1.higherCoord > i2.higherCoord)
				{
					return false;
				}

				// UB____. B1.____ B2
				// UB_____. B1._____ B2
				// UB______. B1._______ B2
				// equal higher coord
				if (i1.lowerCoord > i2.lowerCoord)
				{
					return true;
				}
				else
				if (i1.lowerCoord < i2.lowerCoord)
				{
					return false;
				}

				// completely equal
				return i1.firstSegment.GetNumID() < i2.firstSegment.GetNumID();
			}
			else
			if (i1.intervalType == LL)
			{
				// DB B1._ B2.___
				// DB B1._____ B2._
				// DB B1._____ B2.__
				// DB B1.___ B2.___
				// DB B1.____ B2.____
				if (i1.lowerCoord < i2.lowerCoord)
				{
					return true;
				}
				else
				if (i1.lowerCoord > i2.lowerCoord)
				{
					return false;
				}
				

				// DB__. B1._____ B2
				// DB___. B1.______ B2
				// DB______. B1._______ B2
				// equal lower coord
				if (i1.higherCoord > i2.higherCoord)
				{
					return true;
				}
				else
				if (i1.higherCoord < i2.higherCoord)
				{
					return false;
				}
				

				// completely equal
				return i1.firstSegment.GetNumID() < i2.firstSegment.GetNumID();
			}
			else
			if (i1.intervalType == LH)
			{
				// need smaller first in case of overlaps
				// Not very intuitive but because in the
				// sweep algorithm a switch goes on the stack
				// and the first to stack is taken first.
				if (i2.higherCoord > i1.higherCoord || (i2.higherCoord == i1.higherCoord && i2.lowerCoord > i1.lowerCoord))
				{
					return true;
				}
			}
			else
			{ // (i1.intervalType == HL)
				// order by purely by low coord
				// need smaller first in case of overlaps
				// Not very intuitive but because in the
				// sweep algorithm a switch goes on the stack
				// and the first to stack is taken first.
				if (i2.lowerCoord < i1.lowerCoord || (i2.lowerCoord == i1.lowerCoord && i2.higherCoord < i1.higherCoord))
				{
					return true;
				}
			}
			
			return false;
		}

		// --------------------------------------------------------------
		private void MakeActive(SegmentInterval i)
		{
			_segmentMarker.Insert(i.firstSegment);
		}


		// --------------------------------------------------------------
		private void MakeInactive(SegmentInterval i)
		{
			_segmentMarker.Discard(i.firstSegment);
		}

		// --------------------------------------------------------------
		private IntervalIterator GetActiveIntervals()
		{
			return new ActiveIntervalIterator(this);
		}


		// --------------------------------------------------------------
		private void ShiftLowerLevelAndSetBendCoord()
		{
			HGraph g = GetGraph();
			HLevel upper = GetUpperLevel();
			HLevel lower = GetLowerLevel();

			int edgeFlowDir = GetEdgeFlowDir();
			// The far side of the upper level in the edge flow direction, where link routing space
			// begins.
			float upperCoord = upper.GetCoord(edgeFlowDir)+upper.GetSize(edgeFlowDir);
			float lowerCoord = lower.GetCoord(edgeFlowDir);

			float dist, newCoord;
			float minDistNodes = g.GetMinDistBetweenNodes(edgeFlowDir);
			float allSegmentsLength = 0;
			float minDistNodeAndLink = g.GetMinDistBetweenNodeAndLink(edgeFlowDir);
			float minDistLinks = g.GetMinDistBetweenLinks(edgeFlowDir);
			int levelJust = g.GetLevelJustification();

			// Find if level distances are fixed
			bool fixedLevelSpacing = g.HasFixedNodesInLevels(edgeFlowDir);

			HSegmentIterator it = upper.GetSegmentsFrom();
			
			// Get the max thickness from upper level
			HSegment segment;
			float sgmtThickness, maxSgmtThickness=0, fromForkSgmtMaxThickness=0;
			while (it.HasNext())
			{
				segment = it.Next();
				
				sgmtThickness = segment.GetOwnerLink().GetThickness();
				if (maxSgmtThickness < sgmtThickness)
					maxSgmtThickness = sgmtThickness;
			
				// special treatment for the first and the last layer: the gap between
				// the levels and the links follows the thickness of those links.
				dist = segment.GetOrthogonalBend();
				// Bends are still layer numbers here: layer 1 and the top layer lie next to the
				// levels, so their link thickness adds to the node-to-link gap.
				if (dist == 1f || dist == _maxLayerNumber)
				{
					if (fromForkSgmtMaxThickness < sgmtThickness)
						fromForkSgmtMaxThickness = sgmtThickness;
				}
			}

			// set spacing from last upper level segment to lower level nodes to the appropriate distance
			minDistNodeAndLink += 0.5f*fromForkSgmtMaxThickness;
			// added to find out the max thickness and have enough space to route the links
			minDistLinks += maxSgmtThickness;

			// comments to understand the level spacing computation
			//
			// _upperLevelHasForks, _lowerLevelHasForks:
			// True for each level where we have forks
			//
			// ^
			// | firstBendDist = max (minDistNodeAndLink, minForkSgmtLength + minDistLinks)
			// v
			// ( --- )
			// ^
			// | minDistLinks     _maxLayerNumber
			// v
			// (->---)  <- in
			// (->---)  <- out
			// (->---)  <- in
			// (->---)  <- out
			// ( ----)
			// ^
			// | secondBendDist = max (minDistNodeAndLink, minForkSgmtLength + minDistLinks)
			// v

			float firstBendDist = minDistNodeAndLink, secondBendDist = minDistNodeAndLink;
			float minForkSgmtLength = g.GetLayout().MinForkSegmentLength;

			if (_upperLevelHasForks)
			{
				firstBendDist = Math.Max(firstBendDist, minForkSgmtLength + minDistLinks);
			}
			if (_lowerLevelHasForks)
			{
				secondBendDist = Math.Max(secondBendDist, minForkSgmtLength + minDistLinks);
			}

			// Compute length of all segments - irrespective of whether it is fixed or not
			if (_maxLayerNumber > 0)
			{
				// Example: 3 layers, minDistLinks 10, both bend gaps 15 gives 2*10+15+15 = 50.
				allSegmentsLength = (_maxLayerNumber-1)*minDistLinks + firstBendDist + secondBendDist;
			}

			// when not enough space available or has fixed level distance - then compute exact position
			
			if (fixedLevelSpacing)
			{
				// fixedLevelSpacing
				newCoord = upperCoord + allSegmentsLength;
				// The fixed gap is wide enough: the spare space is split in half, centering the
				// layers between the levels.
				if (newCoord <= lowerCoord)
				{
					firstBendDist += 0.5f*(lowerCoord - newCoord);
				}
				else
				{
					if (lowerCoord < upperCoord)
					{
						lowerCoord = upperCoord;
						upperCoord = lower.GetCoord(edgeFlowDir);
					}

					// compute number of used level spaces 
					// the border levels have always the space given
					// all other layers in-between need to share
					float usedLevelSpacing = _maxLayerNumber + 1;
					if (_upperLevelHasForks) 
					{
						usedLevelSpacing++;
					}
					if (_lowerLevelHasForks)
					{
						usedLevelSpacing++;
					}

					minDistLinks = (lowerCoord - upperCoord)/usedLevelSpacing;
					if (_upperLevelHasForks)
					{
						firstBendDist = 2*minDistLinks;
					}
					else
					{
						firstBendDist = minDistLinks;
					}
				}
			}
			else
			{
				// variable level spacing
				float lowerLevelLen = lower.GetSize(edgeFlowDir);
				// Never closer than the minimum node distance, even with few or no layers.
				dist = Math.Max(minDistNodes, allSegmentsLength);
				newCoord = upperCoord + dist;

				lower.SetCoordWithLinkUpdate(edgeFlowDir, newCoord, newCoord+lowerLevelLen, levelJust);
			}

			// we store the value of the 'first from fork level'
			upper.SetFromForkCoord(upperCoord+firstBendDist-minDistLinks);

			// we store the value of the 'last to fork level'
			lower.SetToForkCoord(upperCoord+firstBendDist+_maxLayerNumber*minDistLinks);

			// set orthogonal bends at segments
			it = upper.GetSegmentsFrom();
			while (it.HasNext())
			{
				segment = it.Next();

				dist = segment.GetOrthogonalBend();
				if (dist > 0)
				{
					// each segment will be bend twice (start and end area)
					segment.SetOrthogonalBend(upperCoord+firstBendDist+(dist-1)*minDistLinks);
					_numberOfBends += 2;
				}
				else
				{
					// float.MaxValue marks a segment without an orthogonal bend;
					// OptimizeBypassDummyNodes checks for this value.
					segment.SetOrthogonalBend(float.MaxValue);
				}
			}
		}

		// --------------------------------------------------------------
		private void OptimizeBypassDummyNodes()
		{
			HNodeIterator levelIt;
			HNode node;
			HSegment segment;

			int edgeFlowDir = GetEdgeFlowDir();

			// the level is moved (therefore we have also to move the dummy nodes)
			levelIt = GetUpperLevel().GetNodes();
			while (levelIt.HasNext())
			{
				node = levelIt.Next();
				if (node.IsUpperBypassNode())
				{
					segment = node.GetFirstSegmentFrom();
					if (segment.GetOrthogonalBend() != float.MaxValue)
					{
						node.SetCoord(edgeFlowDir, segment.GetOrthogonalBend());
					}
				}
			}

			// the level is moved (therefore we have also to move the dummy nodes)
			levelIt = GetLowerLevel().GetNodes();
			while (levelIt.HasNext())
			{
				node = levelIt.Next();
				if (node.IsLowerBypassNode())
				{
					segment = node.GetFirstSegmentTo();
					if (segment.GetOrthogonalBend() != float.MaxValue)
					{
						node.SetCoord(edgeFlowDir, segment.GetOrthogonalBend());
					}
				}
			}
		}

		// Inner classes ---------------------------------------------------------
		private sealed class SegmentInterval
		{
			internal OrthRoutingLevelAlgorithm __outerThis;
			
			internal int intervalType;
			internal float lowerCoord, higherCoord;
			// first segment is the smallest in the direction of the flow
			internal HSegment firstSegment, secondSegment;
			
			internal int nrSmallerIntervals;
			internal ArrayList largerIntervals;
			
			// --------------------------------------------------------------
			internal SegmentInterval(OrthRoutingLevelAlgorithm input__outerThis, HSegment segment)
			{
				__outerThis = input__outerThis;
				int flowDir = __outerThis.GetLevelFlowDir();

				firstSegment = segment;
				secondSegment = null;

				float from, to, thickness;
				// actual segment geometry
				from = segment.GetFromCoord(flowDir);
				to = segment.GetToCoord(flowDir);
				thickness = segment.GetOwnerLink().GetThickness();

				if (from < to)
				{
					// Widened by half the link thickness on both sides so thick links conflict
					// when their edges touch.
					lowerCoord = from - 0.5f*(thickness);
					higherCoord = to + 0.5f*(thickness);
					intervalType = HL;
				}
				else
				{
					lowerCoord = to - 0.5f*(thickness);
					higherCoord = from + 0.5f*(thickness);
					intervalType = LH;
				}

				// prepare data structure to store it
				__outerThis._intervals[segment.GetNumID()] = this;
				nrSmallerIntervals = 0;
				largerIntervals = new ArrayList(2);
			}

			// --------------------------------------------------------------
			internal SegmentInterval(OrthRoutingLevelAlgorithm input__outerThis, HNode node)
			{
				__outerThis = input__outerThis;
				int flowDir = __outerThis.GetLevelFlowDir();

				if (node.IsUpperBypassNode())
				{
					intervalType = LL;
					firstSegment = node.GetFirstSegmentFrom();
				}
				else
				{
					intervalType = HH;
					firstSegment = node.GetFirstSegmentTo();
				}
				// The bypass interval spans between the node's two segments, and both get the same
				// layer through SetLayerNumber.
				secondSegment = node.GetOpposite(firstSegment);
							
				float from, to;
				if (intervalType == HH)
				{
					from = firstSegment.GetFromCoord(flowDir);
					to = secondSegment.GetFromCoord(flowDir);
				}
				else
				{
					from = firstSegment.GetToCoord(flowDir);
					to = secondSegment.GetToCoord(flowDir);
				}

				if (from < to)
				{
					lowerCoord = from;
					higherCoord = to;
				}
				else
				{
					lowerCoord = to;
					higherCoord = from;
				}

				// prepare data structure to store it
				__outerThis._intervals[firstSegment.GetNumID()] = this;
				nrSmallerIntervals = 0;
				largerIntervals = new ArrayList(2);
			}
		
			// --------------------------------------------------------------
			internal void Clean()
			{
				firstSegment = null;
				secondSegment = null;
				largerIntervals = null;
			}
		
			// --------------------------------------------------------------
			internal float GetLowerDeltaBound()
			{
				return lowerCoord-__outerThis._halfMinDelta;
			}
		
			// --------------------------------------------------------------
			internal float GetHigherDeltaBound()
			{
				return higherCoord+__outerThis._halfMinDelta;
			}
		
			// --------------------------------------------------------------
			internal void SetLayerNumber(float layerNumber)
			{
				firstSegment.SetOrthogonalBend(layerNumber);
				if (secondSegment != null)
					secondSegment.SetOrthogonalBend(layerNumber);
			}

			// --------------------------------------------------------------
			internal void SetLayerNumberAtLeastTo(float layerNumber)
			{
				// Only raises the layer, so the greatest layer from all smaller intervals is kept.
				if (layerNumber > firstSegment.GetOrthogonalBend())
					SetLayerNumber(layerNumber);
			}
		
			// --------------------------------------------------------------
			internal float GetLayerNumber()
			{
				return firstSegment.GetOrthogonalBend();
			}
		}

		// --------------------------------------------------------------
		private static bool Overlaps(SegmentInterval a, SegmentInterval b)
		{
			// Closed intervals: touching ends count as overlapping.
			return a.lowerCoord <= b.higherCoord && a.higherCoord >= b.lowerCoord;
		}

		// --------------------------------------------------------------
		// Comparison for sorting the sweep line intervals

		internal sealed class SegmentIntervalLowerBoundSort : ArrayStableSort
		{
			internal	SegmentIntervalLowerBoundSort() : base()
			{
			}
			protected internal override bool Compare(System.Object o1, System.Object o2)
			{
				return ((SegmentInterval)o1).GetLowerDeltaBound() <= ((SegmentInterval)o2).GetLowerDeltaBound();
			}
		}

		internal sealed class SegmentIntervalHigherBoundSort : ArrayStableSort
		{
			internal	SegmentIntervalHigherBoundSort() : base()
			{
			}
			protected internal override bool Compare(System.Object o1, System.Object o2)
			{
				return ((SegmentInterval)o1).GetHigherDeltaBound() <= ((SegmentInterval)o2).GetHigherDeltaBound();
			}
		}


		// --------------------------------------------------------------
		private class ActiveIntervalIterator : IntervalIterator
		{
			private OrthRoutingLevelAlgorithm __outerThis;

			internal HSegmentIterator i;


			internal ActiveIntervalIterator(OrthRoutingLevelAlgorithm input__outerThis)
			{
				__outerThis = input__outerThis;
				i = __outerThis._segmentMarker.GetElements();
			}

			public bool HasNext()
			{
				return i.HasNext();
			}
			public SegmentInterval Next()
			{
				HSegment s = i.Next();
				// Active segments are always first segments of intervals, so the lookup finds the
				// interval this pass created.
				return __outerThis._intervals[s.GetNumID()];
			}
		}

		// --------------------------------------------------------------
		private interface IntervalIterator
		{
			bool HasNext();
			SegmentInterval Next();
		}
	}
}
