/*
 * Spreads the end points of links that share the same coordinate on a node, so they fan out along
 * a fork axis instead of overlapping. A single forward sweep treats each pair of adjacent levels.
 * It groups segments leaving the upper level and entering the lower level by equal end coordinate,
 * and sorts each group by the coordinate of the far ends. It then fits the group's fork points
 * between neighbouring groups and iteratively snaps points onto the opposite end so segments
 * become straight. The later calls SwapForkAndEndPoints and CreateForks turn the fork points of
 * orthogonal links into pairs of dummy nodes.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using System.Collections;
	
	internal sealed class ForkPointAlgorithm:HLevelSweepAlgorithm
	{
		internal ForkPointAlgorithm(HGraph graph)
		{
			Init(graph);
			_levelFlowDirection = graph.GetLevelFlow();
			_useFromFork = graph.GetLayout().FromFork;
			_useToFork = graph.GetLayout().ToFork;
			_prefForkAxisLength = graph.GetLayout().PreferredForkAxisLength;
			
			_linkDist = graph.GetMinDistBetweenLinks(_levelFlowDirection);
		}
		
		internal override void  Clean()
		{
			base.Clean();
		}
		
		public override void  Run()
		{
			if (!_useFromFork && !_useToFork)
			{
				return ;
			}
			
			SweepForward();
		}
		
		protected internal override void  TreatForwardLevel(HLevel prevLevel, HLevel level)
		{
			CalcInitialForkPoints(prevLevel, level);
			bool corrected = true;
			// CorrectForkPoints runs in the loop increment, so it runs at most 20 times and stops
			// as soon as a round changes nothing.
			for (int loop = 0; corrected && loop < 10 * 2; loop++, corrected = CorrectForkPoints())
			{
			}
		}
		
		protected internal override void  TreatBackwardLevel(HLevel prevLevel, HLevel level)
		{
		}
		
		/// <summary>
		/// Outgoing segments of the upper level and incoming segments of the lower level are
		/// grouped into two separate lists that persist in the fields.
		/// </summary>
		private void  CalcInitialForkPoints(HLevel fromLevel, HLevel toLevel)
		{
			CalcInitialForkPoints(fromLevel, _fromForks, true);
			CalcInitialForkPoints(toLevel, _toForks, false);
		}
		
		private void  CalcInitialForkPoints(HLevel level, ArrayList datas, bool fromSide)
		{
			CollectForkData(level, datas, fromSide);
			SortForkData(datas, fromSide);
			
			IEnumerator enumData = datas.GetEnumerator();
			ForkData data;
			float corr, halfLength, length, delta;
			while (enumData.MoveNext())
			{
				data = (ForkData) enumData.Current;
				
				delta = 0;
				// Pulls the limit toward the fork by a safety gap of at most _linkDist, halving
				// the gap until 1.5 gaps fit. Example: limit 10, fork 20, _linkDist 10 gives 25 >=
				// 20, then gap 5 gives 17.5 < 20, so the limit becomes 15.
				if (data.leftLimit < data.forkCoordinate)
				{
					delta = _linkDist;
					for (; data.leftLimit + 1.5f * delta >= data.forkCoordinate; delta = .5f * delta)
					{
					}
				}
				data.leftLimit = data.leftLimit + delta;
				
				delta = 0;
				if (data.rightLimit > data.forkCoordinate)
				{
					delta = _linkDist;
					for (; data.rightLimit - 1.5f * delta <= data.forkCoordinate; delta = .5f * delta)
					{
					}
				}
				data.rightLimit = data.rightLimit - delta;
				
				// The desired extent is (segments-1) preferred lengths centred on the fork.
				// Example: 3 segments with preferred length 10 give 20 wide, [10,30] around fork
				// 20, which is then clipped to the limits.
				length = (data.segments.Count - 1) * _prefForkAxisLength;
				data.leftUsed = data.forkCoordinate - .5f * length;
				data.rightUsed = data.forkCoordinate + .5f * length;
				if (data.leftUsed < data.leftLimit)
				{
					data.leftUsed = data.leftLimit;
				}
				if (data.rightUsed > data.rightLimit)
				{
					data.rightUsed = data.rightLimit;
				}
			}
			
			ForkData last = null;
            enumData = datas.GetEnumerator();
			while (enumData.MoveNext())
			{
				data = (ForkData) enumData.Current;
				
				if (last != null)
				{
					// The gap kept between adjacent groups is a fifth of their fork distance,
					// capped at _linkDist. When the extents overlap, the remaining room is split
					// in proportion to their extents. Example: forks 0 and 20 with extents 10 and
					// 10 give a gap of 4, so the right end is 8 and the left end is 12.
					delta = (data.forkCoordinate - last.forkCoordinate) / 5;
					if (delta > _linkDist)
					{
						delta = _linkDist;
					}
					if (last.rightUsed + delta >= data.leftUsed)
					{
						float rightDist = last.rightUsed - last.forkCoordinate;
						float leftDist = data.forkCoordinate - data.leftUsed;
						if (rightDist + leftDist > 0)
						{
							length = data.forkCoordinate - last.forkCoordinate - delta;
							last.rightUsed = last.forkCoordinate + length * rightDist / (rightDist + leftDist);
							data.leftUsed = data.forkCoordinate - length * leftDist / (rightDist + leftDist);
						}
					}
				}
				
				last = data;
			}
			
			enumData = datas.GetEnumerator();
			while (enumData.MoveNext())
			{
				data = (ForkData) enumData.Current;
				
				// Spacing is based on count, not count-1, and is then clipped to the used range.
				// Example: 3 segments, fork 20, preferred length 10, used [15,30] gives halfLength
				// 5 and length 15, placing the points at 15, 22.5 and 30.
				length = _prefForkAxisLength * data.segments.Count;
				halfLength = .5f * length;
				if (data.forkCoordinate - halfLength < data.leftUsed)
				{
					halfLength = data.forkCoordinate - data.leftUsed;
				}
				if (data.forkCoordinate - halfLength + length > data.rightUsed)
				{
					length = data.rightUsed - data.forkCoordinate + halfLength;
				}
				
				// A group is created only on its second segment at a coordinate, so the divisor is
				// at least 1.
				int partNumber = data.segments.Count - 1;
				int partIndex = 0;
				data.delta = length / partNumber;
				
				IEnumerator enumSegment = data.segments.GetEnumerator();
				while (enumSegment.MoveNext())
				{
					HSegment segment = (HSegment) enumSegment.Current;
					corr = data.forkCoordinate - halfLength + partIndex * data.delta;
					SetForkPoint(segment, fromSide, corr);
					partIndex++;
				}
			}
		}
		
		/// <summary>
		/// Resets every segment's fork point to its plain end coordinate first, so segments not in
		/// any group keep a straight end. Consecutive segments with equal coordinates form a group
		/// bounded by the previous distinct coordinate on the left and the next one on the right.
		/// For example, coordinates 10, 20, 20, 20, 35 give one group at 20 with limits 10 and 35.
		/// </summary>
		private void  CollectForkData(HLevel level, ArrayList datas, bool fromSide)
		{
			HSegmentIterator segEnum;
			if (fromSide)
			{
				segEnum = level.GetSegmentsFrom();
			}
			else
			{
				segEnum = level.GetSegmentsTo();
			}
			
			HSegment lastSingle = null;
			float lastCoord = System.Single.MinValue;
			float prevSingle = System.Single.MinValue;
			ForkData data = null;
			datas.Clear();
			
			while (segEnum.HasNext())
			{
				HSegment segment = segEnum.Next();
				
				float forkCoord;
				if (fromSide)
				{
					forkCoord = segment.GetFromCoord(_levelFlowDirection);
					segment.SetFromForkPoint(forkCoord);
				}
				else
				{
					forkCoord = segment.GetToCoord(_levelFlowDirection);
					segment.SetToForkPoint(forkCoord);
				}
				// The segment that opened a run, lastSingle, joins the group without its own
				// ForkAllowed check.
				if (forkCoord == lastCoord && ForkAllowed(segment, fromSide))
				{
					if (data == null)
					{
						data = new ForkData();
						data.forkCoordinate = lastCoord;
						data.leftLimit = prevSingle;
						data.rightLimit = System.Single.MaxValue;
						data.segments = new ArrayList();
						if (lastSingle != null)
						{
							data.segments.Add(lastSingle);
						}
						lastSingle = null;
						datas.Add(data);
					}
					data.segments.Add(segment);
				}
				else
				{
					prevSingle = lastCoord;
					lastCoord = forkCoord;
					lastSingle = segment;
					if (data != null)
					{
						data.rightLimit = forkCoord;
					}
					data = null;
				}
			}
		}
		
		/// <summary>
		/// Dummy-node ends never fork. For reversed segments the roles swap, so the from side
		/// follows the to-fork option and the to side follows the from-fork option.
		/// </summary>
		private bool ForkAllowed(HSegment segment, bool fromSide)
		{
			if (fromSide)
			{
				if (segment.GetFrom().IsDummyNode())
				{
					return false;
				}
				if (segment.IsReversed())
				{
					return _useToFork;
				}
				else
				{
					return _useFromFork;
				}
			}
			else
			{
				if (segment.GetTo().IsDummyNode())
				{
					return false;
				}
				if (segment.IsReversed())
				{
					return _useFromFork;
				}
				else
				{
					return _useToFork;
				}
			}
		}
		
		private void  SortForkData(ArrayList datas, bool fromSide)
		{
			IEnumerator enumDatas = datas.GetEnumerator();
			while (enumDatas.MoveNext())
			{
				SortForkData((ForkData) enumDatas.Current, fromSide);
			}
		}
		
		/// <summary>
		/// Orders a group by the coordinate of each segment's opposite end, so the fanned-out
		/// points follow the order of the far ends.
		/// </summary>
		private void  SortForkData(ForkData data, bool fromSide)
		{
			object[] segments = data.segments.ToArray();
			for (int i = 0; i < segments.Length; i++)
			{
				HSegment segment = (HSegment) segments[i];
				if (fromSide)
				{
					segment.SetSortValue(segment.GetToCoord(_levelFlowDirection));
				}
				else
				{
					segment.SetSortValue(segment.GetFromCoord(_levelFlowDirection));
				}
			}
			
			_sortAlg.Sort(segments);
			data.segments.Clear();
			for (int i = 0; i < segments.Length; i++)
			{
				data.segments.Add(segments[i]);
			}
		}
		
		private bool CorrectForkPoints()
		{
			bool corrected = CorrectForkPoints(_fromForks, true);
			corrected |= CorrectForkPoints(_toForks, false);
			return corrected;
		}
		
		/// <summary>
		/// The left-to-right pass moves a point left onto its segment's opposite fork point, but
		/// only if that stays at least delta right of the previous point. The last point may not go
		/// left of the fork coordinate. The right-to-left pass mirrors this. Returns whether any
		/// point moved.
		/// </summary>
		private bool CorrectForkPoints(ArrayList datas, bool fromSide)
		{
			bool corrected = false;
			IEnumerator enumDatas = datas.GetEnumerator();
			while (enumDatas.MoveNext())
			{
				ForkData data = (ForkData) enumDatas.Current;
				HSegment segment;
				
				float curVal, newVal, neighbourVal;
				
				float prevCorr = data.leftLimit;
				for (int i = 0; i < data.segments.Count; i++)
				{
					if (i == data.segments.Count - 1)
					{
						prevCorr = System.Math.Max(prevCorr, data.forkCoordinate);
					}
					segment = (HSegment) data.segments[i];
					
					curVal = newVal = GetForkPoint(segment, fromSide);
					neighbourVal = GetForkPoint(segment, !fromSide);
					if (curVal >= neighbourVal && neighbourVal >= prevCorr)
					{
						SetForkPoint(segment, fromSide, neighbourVal);
						
						newVal = GetForkPoint(segment, fromSide);
						if (curVal != newVal)
						{
							corrected = true;
						}
					}
					prevCorr = newVal + data.delta;
				}
				
				prevCorr = data.rightLimit;
				for (int i = data.segments.Count - 1; i >= 0; i--)
				{
					if (i == 0)
					{
						prevCorr = System.Math.Min(prevCorr, data.forkCoordinate);
					}
					segment = (HSegment) data.segments[i];
					
					curVal = newVal = GetForkPoint(segment, fromSide);
					neighbourVal = GetForkPoint(segment, !fromSide);
					if (curVal <= neighbourVal && neighbourVal <= prevCorr)
					{
						SetForkPoint(segment, fromSide, neighbourVal);
						
						newVal = GetForkPoint(segment, fromSide);
						if (curVal != newVal)
						{
							corrected = true;
						}
					}
					prevCorr = newVal - data.delta;
				}
			}
			return corrected;
		}
		
		private float GetForkPoint(HSegment segment, bool fromSide)
		{
			if (fromSide)
			{
				return segment.GetFromForkPoint(_levelFlowDirection);
			}
			else
			{
				return segment.GetToForkPoint(_levelFlowDirection);
			}
		}
		
		private void  SetForkPoint(HSegment segment, bool fromSide, float val)
		{
			if (fromSide)
			{
				segment.SetFromForkPoint(val);
			}
			else
			{
				segment.SetToForkPoint(val);
			}
		}
		
		internal void  SwapForkAndEndPoints()
		{
			if (!_useFromFork && !_useToFork)
			{
				return ;
			}
			
			HLinkIterator linkEnum = GetGraph().GetLinks();
			while (linkEnum.HasNext())
			{
				linkEnum.Next().SwapForkAndEndPoints(_levelFlowDirection);
			}
		}
		
		internal void  CreateForks()
		{
			if (!_useFromFork && !_useToFork)
			{
				return ;
			}
			
			HLevelIterator levIter = GetGraph().GetLevels();
			while (levIter.HasNext())
			{
				CreateForks(levIter.Next());
			}
		}
		
		/// <summary>
		/// For an orthogonal link whose end point differs from its fork point, two dummy nodes are
		/// inserted at the level's fork coordinate. One is placed at the end coordinate and the
		/// other at the fork point, with the order flipped for reversed segments.
		/// </summary>
		private void  CreateForks(HLevel level)
		{
			float forkCoord = level.GetFromForkCoord();
			
			float coord1, coord2;
			HSegment segment;
			HLink link;
			HNode node;
			int CP_flowDirection = _levelFlowDirection;
			// Directions are 0 and 1, so this picks the axis that is not the flow axis.
			int CP_fixedDirection = 1 - CP_flowDirection;
			
			HSegmentIterator segEnum = level.GetSegmentsFrom();
			bool isReversed;
			while (segEnum.HasNext())
			{
				segment = segEnum.Next();
				link = segment.GetOwnerLink();
				if (link.IsOrthogonal())
				{
					isReversed = segment.IsReversed();
					
					coord1 = segment.GetFromCoord(CP_flowDirection);
					coord2 = segment.GetFromForkPoint(CP_flowDirection);
					if (coord1 != coord2)
					{
						node = link.AddDummyNode(segment);
						node.SetCoord(CP_flowDirection, isReversed?coord1:coord2);
						node.SetCoord(CP_fixedDirection, forkCoord);
						node = link.AddDummyNode(segment);
						node.SetCoord(CP_flowDirection, isReversed?coord2:coord1);
						node.SetCoord(CP_fixedDirection, forkCoord);
					}
				}
			}
			
			forkCoord = level.GetToForkCoord();
			
			segEnum = level.GetSegmentsTo();
			while (segEnum.HasNext())
			{
				segment = segEnum.Next();
				link = segment.GetOwnerLink();
				if (link.IsOrthogonal())
				{
					isReversed = segment.IsReversed();
					
					coord1 = segment.GetToCoord(CP_flowDirection);
					coord2 = segment.GetToForkPoint(CP_flowDirection);
					if (coord1 != coord2)
					{
						node = link.AddDummyNode(segment);
						node.SetCoord(CP_flowDirection, isReversed?coord2:coord1);
						node.SetCoord(CP_fixedDirection, forkCoord);
						node = link.AddDummyNode(segment);
						node.SetCoord(CP_flowDirection, isReversed?coord1:coord2);
						node.SetCoord(CP_fixedDirection, forkCoord);
					}
				}
			}
		}
		
		/// <summary>
		/// A group of segments sharing one end coordinate: limits are the bounds set by
		/// neighbouring groups, used is the extent actually claimed, and delta is the spacing
		/// between fork points.
		/// </summary>
		internal sealed class ForkData
		{
			internal ArrayList segments;
			internal float forkCoordinate;
			internal float leftLimit;
			internal float rightLimit;
			internal float leftUsed;
			internal float rightUsed;
			internal float delta;
		}
		
		private int _levelFlowDirection;
		private bool _useFromFork;
		private bool _useToFork;
		private float _prefForkAxisLength;
		
		/// <summary>
		/// Minimum distance between links along the flow direction, used as the largest gap kept
		/// around groups.
		/// </summary>
		private float _linkDist;
		
		private ArrayList _fromForks = new ArrayList();
		private ArrayList _toForks = new ArrayList();
		
		private ArrayStableSort _sortAlg = new HSegmentSort();
	}
}
