/*
 * Detects and records a crossing between two links drawn as axis-aligned polylines. Each link is
 * given as three consecutive points (pA1, pA2, pA3 and pB1, pB2, pB3), with index 0 as x and index
 * 1 as y. CheckCrossing sorts an acceptable crossing into a type code from 0 to 15, or -1 when
 * there is none, and stores the crossing coordinates, the extents of the horizontal and vertical
 * segments involved, which segment of each link crosses, and each link's path length from its
 * start to the crossing. The remaining methods read that type code to hand back ranges,
 * coordinates and a corner point around the crossing, so CheckCrossing must have returned true
 * before they mean anything. Instances chain through a next reference into a singly linked list
 * that Dispose tears down from its head.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	/// <summary>
	/// The low bit of the type code picks the horizontal side of the crossing: even means from the
	/// crossing toward _hCrossSegMax, odd means from _hCrossSegMin toward the crossing. The code
	/// modulo 4 picks the vertical side: 0 or 1 means the _vCrossSegMin side, 2 or 3 means the
	/// _vCrossSegMax side. Codes 8 to 15 are the ones IsOppositeFlow reports.
	/// </summary>
	internal sealed class LLCrossPoint
	{
		/// <summary>
		/// Every int field starts at 0, which is also a valid type code, so the getters carry no
		/// meaning until CheckCrossing has run.
		/// </summary>
		internal LLCrossPoint()
		{
			_crossIndex = new int[2];
			_next = null;
		}

		/// <summary>
		/// Releases the rest of the chain first by recursing into the next point, then drops this
		/// point's array. A disposed point throws on GetCrossIndex and on any method that reads the
		/// crossing coordinates.
		/// </summary>
		internal void Dispose()
		{
			if (_next != null)
			{
				_next.Dispose();
			}
			_crossIndex = null;
			_next = null;
		}

		internal LLCrossPoint GetNext()
		{
			return _next;
		}

		internal void SetNext(LLCrossPoint next)
		{
			_next = next;
		}

		/// <summary>
		/// A dir of 0 gives the x of the crossing and 1 gives its y; any other value is outside the
		/// two-element array.
		/// </summary>
		internal int GetCrossIndex(int dir)
		{
			return (_crossIndex[dir]);
		}

		/// <summary>
		/// Path length along link A from its start to the crossing, built by CheckCrossing from
		/// distToA1 plus the axis-aligned lengths walked from A1.
		/// </summary>
		internal int GetDistFromStartA()
		{
			return (_distFromStartA);
		}

		internal int GetDistFromStartB()
		{
			return (_distFromStartB);
		}

		/// <summary>
		/// Index of A's crossing segment: the index passed for A1A2, or one more when the crossing
		/// lies on A2A3.
		/// </summary>
		internal int GetCrossSegIndexA()
		{
			return (_crossSegIndexA);
		}

		internal int GetCrossSegIndexB()
		{
			return (_crossSegIndexB);
		}

		internal int GetCrossType()
		{
			return (_type);
		}

		/// <summary>
		/// C# keeps the sign of a remainder, so -1 % 4 is -1 and the switch-based methods match no
		/// case. CalcBypassPoint then leaves its array untouched, the ContIndex methods return 0
		/// and NeedBypassIfFirst returns false.
		/// </summary>
		internal void MakeUnfeasable()
		{
			_type = -1;
		}

		/// <summary>
		/// Codes 8 to 15 come only from crossings on segments at the same position in both triples
		/// (A1A2 with B1B2, or A2A3 with B2B3). Codes 0 to 7 pair A's first segment with B's
		/// second, or the reverse.
		/// </summary>
		internal bool IsOppositeFlow()
		{
			return (_type >= 8);
		}

		/// <summary>
		/// Writes an x range into limit, which needs two slots, and returns a y value. The range is
		/// the part of the horizontal segment on the type's horizontal side, excluding the
		/// crossing's own x. The y is the end of the vertical segment on the type's vertical side.
		/// Example, type 3 with crossing (5,4) and both extents 0..10: limit becomes [0,4] and the
		/// result is 10.
		/// </summary>
		internal int GetHorizontalTestSegment(int[] limit)
		{
			if (_type % 2 == 0)
			{
				limit[0] = _crossIndex[0] + 1;
				limit[1] = _hCrossSegMax;
			}
			else
			{
				limit[0] = _hCrossSegMin;
				limit[1] = _crossIndex[0] - 1;
			}
	
			if (_type % 4 == 0 || _type % 4 == 1)
			{
				return (_vCrossSegMin);
			}
			else
			{
				return (_vCrossSegMax);
			}
		}

		/// <summary>
		/// Mirrors GetHorizontalTestSegment: a y range on the type's vertical side of the crossing,
		/// paired with the x of the horizontal segment's end on the type's horizontal side. In the
		/// same type 3 example, limit becomes [5,10] and the result is 0.
		/// </summary>
		internal int GetVerticalTestSegment(int[] limit)
		{
			if (_type % 4 == 0 || _type % 4 == 1)
			{
				limit[0] = _vCrossSegMin;
				limit[1] = _crossIndex[1] - 1;
			}
			else
			{
				limit[0] = _crossIndex[1] + 1;
				limit[1] = _vCrossSegMax;
			}
	
			if (_type % 2 == 0)
			{
				return (_hCrossSegMax);
			}
			else
			{
				return (_hCrossSegMin);
			}
		}

		/// <summary>
		/// Uses the same x range as GetHorizontalTestSegment but returns the crossing's own y, so
		/// the range lies on the horizontal segment itself rather than at the vertical segment's
		/// end. The type 3 example gives [0,4] and 4.
		/// </summary>
		internal int GetHorizontalFreeSegment(int[] limit)
		{
			if (_type % 2 == 0)
			{
				limit[0] = _crossIndex[0] + 1;
				limit[1] = _hCrossSegMax;
			}
			else
			{
				limit[0] = _hCrossSegMin;
				limit[1] = _crossIndex[0] - 1;
			}

			return (_crossIndex[1]);
		}

		/// <summary>
		/// Uses the same y range as GetVerticalTestSegment, paired with the crossing's own x; the
		/// type 3 example gives [5,10] and 5.
		/// </summary>
		internal int GetVerticalFreeSegment(int[] limit)
		{
			if (_type % 4 == 0 || _type % 4 == 1)
			{
				limit[0] = _vCrossSegMin;
				limit[1] = _crossIndex[1] - 1;
			}
			else
			{
				limit[0] = _crossIndex[1] + 1;
				limit[1] = _vCrossSegMax;
			}

			return (_crossIndex[0]);
		}

		/// <summary>
		/// Writes the corner built from the two coordinates that the test-segment methods return:
		/// the x from GetVerticalTestSegment and the y from GetHorizontalTestSegment. The type 3
		/// example therefore yields (0,10).
		/// </summary>
		internal void CalcBypassPoint(int[] point)
		{
			switch (_type % 4)
			{
				case 0:
					point[0] = _hCrossSegMax;
					point[1] = _vCrossSegMin;
					break;
				case 1:
					point[0] = _hCrossSegMin;
					point[1] = _vCrossSegMin;
					break;
				case 2:
					point[0] = _hCrossSegMax;
					point[1] = _vCrossSegMax;
					break;
				case 3:
					point[0] = _hCrossSegMin;
					point[1] = _vCrossSegMax;
					break;
			}
		}

		/// <summary>
		/// Returns the end of the horizontal segment opposite the one CalcBypassPoint uses. For
		/// example, type 3 gives _hCrossSegMax here while the bypass point uses _hCrossSegMin.
		/// </summary>
		internal int GetHorizontalCrossContIndex()
		{
			switch (_type % 4)
			{
				case 0:
				case 2:
					return (_hCrossSegMin);
				case 1:
				case 3:
					return (_hCrossSegMax);
			}
			return (0);
		}

		/// <summary>
		/// Likewise returns the vertical end opposite the one in CalcBypassPoint: _vCrossSegMax for
		/// remainders 0 and 1, whose bypass uses _vCrossSegMin.
		/// </summary>
		internal int GetVerticalCrossContIndex()
		{
			switch (_type % 4)
			{
				case 0:
				case 1:
					return (_vCrossSegMax);
				case 2:
				case 3:
					return (_vCrossSegMin);
			}
			return (0);
		}

		/// <summary>
		/// A dir of 0 selects the horizontal end and any other value the vertical end, so unlike
		/// GetCrossIndex no dir is out of range.
		/// </summary>
		internal int GetCrossContIndex(int dir)
		{
			if (dir == 0)
			{
				return (GetHorizontalCrossContIndex());
			}
			else
			{
				return (GetVerticalCrossContIndex());
			}
		}

		/// <summary>
		/// Decides from the sign of the link's segment value at crossSegIndex and from whether
		/// GetSegmentDir reports 0 there. Remainder 1 needs a positive value and remainder 2 a
		/// negative one, whatever the direction. Remainder 0 needs a negative value when the
		/// direction is 0 and a positive one otherwise; remainder 3 is the reverse. A zero segment
		/// value never qualifies.
		/// </summary>
		internal bool NeedBypassIfFirst(LLLink link, int crossSegIndex)
		{
			switch (_type % 4)
			{
				case 0:
					if ((link.GetSegmentDir(crossSegIndex) == 0 && 
						link.GetSegments()[crossSegIndex] < 0) ||
						(link.GetSegmentDir(crossSegIndex) != 0 && 
						link.GetSegments()[crossSegIndex] > 0))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 1:
					if ((link.GetSegmentDir(crossSegIndex) == 0 && 
						link.GetSegments()[crossSegIndex] > 0) ||
						(link.GetSegmentDir(crossSegIndex) != 0 && 
						link.GetSegments()[crossSegIndex] > 0))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 2:
					if ((link.GetSegmentDir(crossSegIndex) == 0 && 
						link.GetSegments()[crossSegIndex] < 0) ||
						(link.GetSegmentDir(crossSegIndex) != 0 && 
						link.GetSegments()[crossSegIndex] < 0))
					{
						return true;
					}
					else
					{
						return false;
					}
				case 3:
					if ((link.GetSegmentDir(crossSegIndex) == 0 && 
						link.GetSegments()[crossSegIndex] > 0) ||
						(link.GetSegmentDir(crossSegIndex) != 0 && 
						link.GetSegments()[crossSegIndex] < 0))
					{
						return true;
					}
					else
					{
						return false;
					}
	
			}
			return false;
		}

		/// <summary>
		/// The outer branches split on which first segment has equal x at both ends: both A1A2 and
		/// B1B2, only A1A2, only B1B2, or neither. Each branch tries two
		/// vertical-against-horizontal pairings, in both y orders. The first strict range test that
		/// holds fixes the crossing coordinates and segment indices, even if its later checks fail,
		/// and no other pairing is then tried. A crossing is kept only if the horizontal segment
		/// strictly spans the vertical one's x and the neighbouring segments point the way the case
		/// requires. Crossings at segment ends never count.
		/// </summary>
		internal bool CheckCrossing(
			int segA1A2Index, int distToA1, int[] pA1, int[] pA2, int[] pA3, 
			int segB1B2Index, int distToB1, int[] pB1, int[] pB2, int[] pB3)
		{
			// Resetting first means a false return always leaves the point marked unfeasible,
			// whatever an earlier call stored.
			_type = -1;
			if (pA1[0] == pA2[0])
			{
				if (pB1[0] == pB2[0])
				{
					// A1A2 and B1B2 are both vertical, so A1A2 is tested against B's horizontal
					// B2B3, with A1A2 here running toward larger y.
					if (pA1[1] < pB3[1] && pB3[1] < pA2[1])
					{	// 交点 crossIndex : (pA1[0], pB3[1]) 
						_crossIndex[0] = pA1[0];
						_crossIndex[1] = pB3[1];
						_crossSegIndexA = segA1A2Index;
						_crossSegIndexB = segB1B2Index + 1;
						if (pB2[0] < pA1[0] && pA1[0] < pB3[0])
						{	// 右横线
							if (pB1[1] <= pB2[1] && pA2[0] <= pA3[0])
							{	// 可以交叉
								// Example: A1 (5,0), A2 (5,10), A3 (8,10), B1 (0,2), B2 (0,4), B3
								// (10,4). The crossing is (5,4), and B2B3 spans x 0..10 rightward.
								// B1.y 2 ≤ B2.y 4 and A2.x 5 ≤ A3.x 8, so the type is 3 with
								// extents 0..10 both ways.
								_type = 3;
								_hCrossSegMin = pB2[0];
								_hCrossSegMax = pB3[0];
								_vCrossSegMin = pA1[1];
								_vCrossSegMax = pA2[1];
								// A reaches the crossing directly on A1A2, while B first walks all
								// of B1B2 and then part of B2B3. In the example, A gets distToA1 +
								// 4 and B gets distToB1 + 2 + 5 = distToB1 + 7.
								_distFromStartA = distToA1 + _crossIndex[1] - _vCrossSegMin;
								_distFromStartB = distToB1 + pB2[1] - pB1[1] + _crossIndex[0] - _hCrossSegMin;
							}
						}
						else if (pB2[0] > pA1[0] && pA1[0] > pB3[0])
						{	// 左横线
							if (pB1[1] <= pB2[1] && pA3[0] <= pA2[0])
							{	// 可以交叉
								_type = 6;
								_hCrossSegMin = pB3[0];
								_hCrossSegMax = pB2[0];
								_vCrossSegMin = pA1[1];
								_vCrossSegMax = pA2[1];
								_distFromStartA = distToA1 + _crossIndex[1] - _vCrossSegMin;
								_distFromStartB = distToB1 + pB2[1] - pB1[1] + _hCrossSegMax - _crossIndex[0];
							}
						}
					}
					else if (pA1[1] > pB3[1] && pB3[1] > pA2[1])
					{	// 交点 crossIndex : (pA1[0], pB3[1]) 
						_crossIndex[0] = pA1[0];
						_crossIndex[1] = pB3[1];
						_crossSegIndexA = segA1A2Index;
						_crossSegIndexB = segB1B2Index + 1;
						if (pB2[0] < pA1[0] && pA1[0] < pB3[0])
						{	// 右横线
							if (pB2[1] <= pB1[1] && pA2[0] <= pA3[0])
							{	// 可以交叉
								_type = 1;
								_hCrossSegMin = pB2[0];
								_hCrossSegMax = pB3[0];
								_vCrossSegMin = pA2[1];
								_vCrossSegMax = pA1[1];
								_distFromStartA = distToA1 + _vCrossSegMax - _crossIndex[1];
								_distFromStartB = distToB1 + pB1[1] - pB2[1] + _crossIndex[0] - _hCrossSegMin;
							}
						}
						else if (pB2[0] > pA1[0] && pA1[0] > pB3[0])
						{	// 左横线
							if (pB2[1] <= pB1[1] && pA3[0] <= pA2[0])
							{	// 可以交叉
								_type = 4;
								_hCrossSegMin = pB3[0];
								_hCrossSegMax = pB2[0];
								_vCrossSegMin = pA2[1];
								_vCrossSegMax = pA1[1];
								_distFromStartA = distToA1 + _vCrossSegMax - _crossIndex[1];
								_distFromStartB = distToB1 + pB1[1] - pB2[1] + _hCrossSegMax - _crossIndex[0];
							}
						}
					}
					else if (pB1[1] < pA3[1] && pA3[1] < pB2[1])
					{	// 交点 crossIndex : (pB1[0], pA3[1]) 
						_crossIndex[0] = pB1[0];
						_crossIndex[1] = pA3[1];
						_crossSegIndexA = segA1A2Index + 1;
						_crossSegIndexB = segB1B2Index;
						if (pA2[0] < pB1[0] && pB1[0] < pA3[0])
						{	// 右横线
							if (pA1[1] <= pA2[1] && pB2[0] <= pB3[0])
							{	// 可以交叉
								_type = 3;
								_hCrossSegMin = pA2[0];
								_hCrossSegMax = pA3[0];
								_vCrossSegMin = pB1[1];
								_vCrossSegMax = pB2[1];
								_distFromStartA = distToA1 + pA2[1] - pA1[1] + _crossIndex[0] - _hCrossSegMin;
								_distFromStartB = distToB1 + _crossIndex[1] - _vCrossSegMin;
							}
						}
						else if (pA2[0] > pB1[0] && pB1[0] > pA3[0])
						{	// 左横线
							if (pA1[1] <= pA2[1] && pB3[0] <= pB2[0])
							{	// 可以交叉
								_type = 6;
								_hCrossSegMin = pA3[0];
								_hCrossSegMax = pA2[0];
								_vCrossSegMin = pB1[1];
								_vCrossSegMax = pB2[1];
								_distFromStartA = distToA1 + pA2[1] - pA1[1] + _hCrossSegMax - _crossIndex[0];
								_distFromStartB = distToB1 + _crossIndex[1] - _vCrossSegMin;
							}
						}
					}
					else if (pB1[1] > pA3[1] && pA3[1] > pB2[1])
					{	// 交点 crossIndex : (pB1[0], pA3[1]) 
						_crossIndex[0] = pB1[0];
						_crossIndex[1] = pA3[1];
						_crossSegIndexA = segA1A2Index + 1;
						_crossSegIndexB = segB1B2Index;
						if (pA2[0] < pB1[0] && pB1[0] < pA3[0])
						{	// 右横线
							if (pA2[1] <= pA1[1] && pB2[0] <= pB3[0])
							{	// 可以交叉
								_type = 1;
								_hCrossSegMin = pA2[0];
								_hCrossSegMax = pA3[0];
								_vCrossSegMin = pB2[1];
								_vCrossSegMax = pB1[1];
								_distFromStartA = distToA1 + pA1[1] - pA2[1] + _crossIndex[0] - _hCrossSegMin;
								_distFromStartB = distToB1 + _vCrossSegMax - _crossIndex[1];
							}
						}
						else if (pA2[0] > pB1[0] && pB1[0] > pA3[0])
						{	// 左横线
							if (pA2[1] <= pA1[1] && pB3[0] <= pB2[0])
							{	// 可以交叉
								_type = 4;
								_hCrossSegMin = pA3[0];
								_hCrossSegMax = pA2[0];
								_vCrossSegMin = pB2[1];
								_vCrossSegMax = pB1[1];
								_distFromStartA = distToA1 + pA1[1] - pA2[1] + _hCrossSegMax - _crossIndex[0];
								_distFromStartB = distToB1 + _vCrossSegMax - _crossIndex[1];
							}
						}
					}
				}
				else if (pA1[1] < pB1[1] && pB1[1] < pA2[1])
				{	// 交点 crossIndex : (pA1[0], pB1[1]) 
					_crossIndex[0] = pA1[0];
					_crossIndex[1] = pB1[1];
					_crossSegIndexA = segA1A2Index;
					_crossSegIndexB = segB1B2Index;
					if (pB1[0] < pA1[0] && pA1[0] < pB2[0])
					{	// 右横线
						if (pB3[1] <= pB2[1] && pA3[0] <= pA2[0])
						{	// 可以交叉
							_type = 10;
							_hCrossSegMin = pB1[0];
							_hCrossSegMax = pB2[0];
							_vCrossSegMin = pA1[1];
							_vCrossSegMax = pA2[1];
							// Both links reach the crossing on their first segment, so each
							// distance adds only the part of that segment up to the crossing.
							_distFromStartA = distToA1 + _crossIndex[1] - _vCrossSegMin;
							_distFromStartB = distToB1 + _crossIndex[0] - _hCrossSegMin;
						}
					}
					else if (pB1[0] > pA1[0] && pA1[0] > pB2[0])
					{	// 左横线
						if (pB3[1] <= pB2[1] && pA2[0] <= pA3[0])
						{	// 可以交叉
							_type = 15;
							_hCrossSegMin = pB2[0];
							_hCrossSegMax = pB1[0];
							_vCrossSegMin = pA1[1];
							_vCrossSegMax = pA2[1];
							_distFromStartA = distToA1 + _crossIndex[1] - _vCrossSegMin;
							_distFromStartB = distToB1 + _hCrossSegMax - _crossIndex[0];
						}
					}
				}
				else if (pA1[1] > pB1[1] && pB1[1] > pA2[1])
				{	// 交点 crossIndex : (pA1[0], pB1[1]) 
					_crossIndex[0] = pA1[0];
					_crossIndex[1] = pB1[1];
					_crossSegIndexA = segA1A2Index;
					_crossSegIndexB = segB1B2Index;
					if (pB1[0] < pA1[0] && pA1[0] < pB2[0])
					{	// 右横线
						if (pB2[1] <= pB3[1] && pA3[0] <= pA2[0])
						{	// 可以交叉
							_type = 12;
							_hCrossSegMin = pB1[0];
							_hCrossSegMax = pB2[0];
							_vCrossSegMin = pA2[1];
							_vCrossSegMax = pA1[1];
							_distFromStartA = distToA1 + _vCrossSegMax - _crossIndex[1];
							_distFromStartB = distToB1 + _crossIndex[0] - _hCrossSegMin;
						}
					}
					else if (pB1[0] > pA1[0] && pA1[0] > pB2[0])
					{	// 左横线
						if (pB2[1] <= pB3[1] && pA2[0] <= pA3[0])
						{	// 可以交叉
							_type = 9;
							_hCrossSegMin = pB2[0];
							_hCrossSegMax = pB1[0];
							_vCrossSegMin = pA2[1];
							_vCrossSegMax = pA1[1];
							_distFromStartA = distToA1 + _vCrossSegMax - _crossIndex[1];
							_distFromStartB = distToB1 + _hCrossSegMax - _crossIndex[0];
						}
					}
				}
				else if (pB2[1] < pA3[1] && pA3[1] < pB3[1])
				{	// 交点 crossIndex : (pB3[0], pA3[1]) 
					_crossIndex[0] = pB3[0];
					_crossIndex[1] = pA3[1];
					_crossSegIndexA = segA1A2Index + 1;
					_crossSegIndexB = segB1B2Index + 1;
					if (pA2[0] < pB3[0] && pB3[0] < pA3[0])
					{	// 右横线
						if (pA2[1] <= pA1[1] && pB2[0] <= pB1[0])
						{	// 可以交叉
							_type = 13;
							_hCrossSegMin = pA2[0];
							_hCrossSegMax = pA3[0];
							_vCrossSegMin = pB2[1];
							_vCrossSegMax = pB3[1];
							_distFromStartA = distToA1 + pA1[1] - pA2[1] + _crossIndex[0] - _hCrossSegMin;
							_distFromStartB = distToB1 + pB1[0] - pB2[0] + _crossIndex[1] - _vCrossSegMin;
						}
					}
					else if (pA2[0] > pB3[0] && pB3[0] > pA3[0])
					{	// 左横线
						if (pA2[1] <= pA1[1] && pB1[0] <= pB2[0])
						{	// 可以交叉
							_type = 8;
							_hCrossSegMin = pA3[0];
							_hCrossSegMax = pA2[0];
							_vCrossSegMin = pB2[1];
							_vCrossSegMax = pB3[1];
							_distFromStartA = distToA1 + pA1[1] - pA2[1] + _hCrossSegMax - _crossIndex[0];
							_distFromStartB = distToB1 + pB2[0] - pB1[0] + _crossIndex[1] - _vCrossSegMin;
						}
					}
				}
				else if (pB2[1] > pA3[1] && pA3[1] > pB3[1])
				{	// 交点 crossIndex : (pB3[0], pA3[1]) 
					_crossIndex[0] = pB3[0];
					_crossIndex[1] = pA3[1];
					_crossSegIndexA = segA1A2Index + 1;
					_crossSegIndexB = segB1B2Index + 1;
					if (pA2[0] < pB3[0] && pB3[0] < pA3[0])
					{	// 右横线
						if (pA1[1] <= pA2[1] && pB2[0] <= pB1[0])
						{	// 可以交叉
							_type = 11;
							_hCrossSegMin = pA2[0];
							_hCrossSegMax = pA3[0];
							_vCrossSegMin = pB3[1];
							_vCrossSegMax = pB2[1];
							_distFromStartA = distToA1 + pA2[1] - pA1[1] + _crossIndex[0] - _hCrossSegMin;
							_distFromStartB = distToB1 + pB1[0] - pB2[0] + _vCrossSegMax - _crossIndex[1];
						}
					}
					else if (pA2[0] > pB3[0] && pB3[0] > pA3[0])
					{	// 左横线
						if (pA1[1] <= pA2[1] && pB1[0] <= pB2[0])
						{	// 可以交叉
							_type = 14;
							_hCrossSegMin = pA3[0];
							_hCrossSegMax = pA2[0];
							_vCrossSegMin = pB3[1];
							_vCrossSegMax = pB2[1];
							_distFromStartA = distToA1 + pA2[1] - pA1[1] + _hCrossSegMax - _crossIndex[0];
							_distFromStartB = distToB1 + pB2[0] - pB1[0] + _vCrossSegMax - _crossIndex[1];
						}
					}
				}
			}
			else if (pB1[0] == pB2[0])
			{
				if (pA2[1] < pB3[1] && pB3[1] < pA3[1])
				{	// 交点 crossIndex : (pA3[0], pB3[1]) 
					_crossIndex[0] = pA3[0];
					_crossIndex[1] = pB3[1];
					_crossSegIndexA = segA1A2Index + 1;
					_crossSegIndexB = segB1B2Index + 1;
					if (pB2[0] < pA3[0] && pA3[0] < pB3[0])
					{	// 右横线
						if (pB2[1] <= pB1[1] && pA2[0] <= pA1[0])
						{	// 可以交叉
							_type = 13;
							_hCrossSegMin = pB2[0];
							_hCrossSegMax = pB3[0];
							_vCrossSegMin = pA2[1];
							_vCrossSegMax = pA3[1];
							// A walks all of the horizontal A1A2 before climbing A2A3, and B walks
							// all of B1B2 before moving along B2B3; each full leg adds its
							// absolute length.
							_distFromStartA = distToA1 + pA1[0] - pA2[0] + _crossIndex[1] - _vCrossSegMin;
							_distFromStartB = distToB1 + pB1[1] - pB2[1] + _crossIndex[0] - _hCrossSegMin;
						}
					}
					else if (pB2[0] > pA3[0] && pA3[0] > pB3[0])
					{	// 左横线
						if (pB2[1] <= pB1[1] && pA1[0] <= pA2[0])
						{	// 可以交叉
							_type = 8;
							_hCrossSegMin = pB3[0];
							_hCrossSegMax = pB2[0];
							_vCrossSegMin = pA2[1];
							_vCrossSegMax = pA3[1];
							_distFromStartA = distToA1 + pA2[0] - pA1[0] + _crossIndex[1] - _vCrossSegMin;
							_distFromStartB = distToB1 + pB1[1] - pB2[1] + _hCrossSegMax - _crossIndex[0];
						}
					}
				}
				else if (pA2[1] > pB3[1] && pB3[1] > pA3[1])
				{	// 交点 crossIndex : (pA3[0], pB3[1]) 
					_crossIndex[0] = pA3[0];
					_crossIndex[1] = pB3[1];
					_crossSegIndexA = segA1A2Index + 1;
					_crossSegIndexB = segB1B2Index + 1;
					if (pB2[0] < pA3[0] && pA3[0] < pB3[0])
					{	// 右横线
						if (pB1[1] <= pB2[1] && pA2[0] <= pA1[0])
						{	// 可以交叉
							_type = 11;
							_hCrossSegMin = pB2[0];
							_hCrossSegMax = pB3[0];
							_vCrossSegMin = pA3[1];
							_vCrossSegMax = pA2[1];
							_distFromStartA = distToA1 + pA1[0] - pA2[0] + _vCrossSegMax - _crossIndex[1];
							_distFromStartB = distToB1 + pB2[1] - pB1[1] + _crossIndex[0] - _hCrossSegMin;
						}
					}
					else if (pB2[0] > pA3[0] && pA3[0] > pB3[0])
					{	// 左横线
						if (pB1[1] <= pB2[1] && pA1[0] <= pA2[0])
						{	// 可以交叉
							_type = 14;
							_hCrossSegMin = pB3[0];
							_hCrossSegMax = pB2[0];
							_vCrossSegMin = pA3[1];
							_vCrossSegMax = pA2[1];
							_distFromStartA = distToA1 + pA2[0] - pA1[0] + _vCrossSegMax - _crossIndex[1];
							_distFromStartB = distToB1 + pB2[1] - pB1[1] + _hCrossSegMax - _crossIndex[0];
						}
					}
				}
				else if (pB1[1] < pA2[1] && pA2[1] < pB2[1])
				{	// 交点 crossIndex : (pB1[0], pA2[1]) 
					_crossIndex[0] = pB1[0];
					_crossIndex[1] = pA1[1];
					_crossSegIndexA = segA1A2Index;
					_crossSegIndexB = segB1B2Index;
					if (pA1[0] < pB1[0] && pB1[0] < pA2[0])
					{	// 右横线
						if (pA3[1] <= pA2[1] && pB3[0] <= pB2[0])
						{	// 可以交叉
							_type = 10;
							_hCrossSegMin = pA1[0];
							_hCrossSegMax = pA2[0];
							_vCrossSegMin = pB1[1];
							_vCrossSegMax = pB2[1];
							_distFromStartA = distToA1 + _crossIndex[0] - _hCrossSegMin;
							_distFromStartB = distToB1 + _crossIndex[1] - _vCrossSegMin;
						}
					}
					else if (pA1[0] > pB1[0] && pB1[0] > pA2[0])
					{	// 左横线
						if (pA3[1] <= pA2[1] && pB2[0] <= pB3[0])
						{	// 可以交叉
							_type = 15;
							_hCrossSegMin = pA2[0];
							_hCrossSegMax = pA1[0];
							_vCrossSegMin = pB1[1];
							_vCrossSegMax = pB2[1];
							_distFromStartA = distToA1 + _hCrossSegMax - _crossIndex[0];
							_distFromStartB = distToB1 + _crossIndex[1] - _vCrossSegMin;
						}
					}
				}
				else if (pB1[1] > pA2[1] && pA2[1] > pB2[1])
				{	// 交点 crossIndex : (pB1[0], pA2[1]) 
					_crossIndex[0] = pB1[0];
					_crossIndex[1] = pA1[1];
					_crossSegIndexA = segA1A2Index;
					_crossSegIndexB = segB1B2Index;
					if (pA1[0] < pB1[0] && pB1[0] < pA2[0])
					{	// 右横线
						if (pA2[1] <= pA3[1] && pB3[0] <= pB2[0])
						{	// 可以交叉
							_type = 12;
							_hCrossSegMin = pA1[0];
							_hCrossSegMax = pA2[0];
							_vCrossSegMin = pB2[1];
							_vCrossSegMax = pB1[1];
							_distFromStartA = distToA1 + _crossIndex[0] - _hCrossSegMin;
							_distFromStartB = distToB1 + _vCrossSegMax - _crossIndex[1];
						}
					}
					else if (pA1[0] > pB1[0] && pB1[0] > pA2[0])
					{	// 左横线
						if (pA2[1] <= pA3[1] && pB2[0] <= pB3[0])
						{	// 可以交叉
							_type = 9;
							_hCrossSegMin = pA2[0];
							_hCrossSegMax = pA1[0];
							_vCrossSegMin = pB2[1];
							_vCrossSegMax = pB1[1];
							_distFromStartA = distToA1 + _hCrossSegMax - _crossIndex[0];
							_distFromStartB = distToB1 + _vCrossSegMax - _crossIndex[1];
						}
					}
				}
			}
			else if (pA2[1] < pB1[1] && pB1[1] < pA3[1])
			{	// 交点 crossIndex : (pA3[0], pB1[1]) 
				_crossIndex[0] = pA3[0];
				_crossIndex[1] = pB1[1];
				_crossSegIndexA = segA1A2Index + 1;
				_crossSegIndexB = segB1B2Index;
				if (pB1[0] < pA3[0] && pA3[0] < pB2[0])
				{	// 右横线
					if (pB2[1] <= pB3[1] && pA1[0] <= pA2[0])
					{	// 可以交叉
						_type = 0;
						_hCrossSegMin = pB1[0];
						_hCrossSegMax = pB2[0];
						_vCrossSegMin = pA2[1];
						_vCrossSegMax = pA3[1];
						// A covers the whole of A1A2, whose direction the check above fixes,
						// before climbing A2A3 to the crossing; B reaches the crossing on B1B2
						// itself.
						_distFromStartA = distToA1 + pA2[0] - pA1[0] + _crossIndex[1] - _vCrossSegMin;
						_distFromStartB = distToB1 + _crossIndex[0] - _hCrossSegMin;
					}
				}
				else if (pB1[0] > pA3[0] && pA3[0] > pB2[0])
				{	// 左横线
					if (pB2[1] <= pB3[1] && pA2[0] <= pA1[0])
					{	// 可以交叉
						_type = 5;
						_hCrossSegMin = pB2[0];
						_hCrossSegMax = pB1[0];
						_vCrossSegMin = pA2[1];
						_vCrossSegMax = pA3[1];
						_distFromStartA = distToA1 + pA1[0] - pA2[0] + _crossIndex[1] - _vCrossSegMin;
						_distFromStartB = distToB1 + _hCrossSegMax - _crossIndex[0];
					}
				}
			}
			else if (pA2[1] > pB1[1] && pB1[1] > pA3[1])
			{	// 交点 crossIndex : (pA3[0], pB1[1]) 
				_crossIndex[0] = pA3[0];
				_crossIndex[1] = pB1[1];
				_crossSegIndexA = segA1A2Index + 1;
				_crossSegIndexB = segB1B2Index;
				if (pB1[0] < pA3[0] && pA3[0] < pB2[0])
				{	// 右横线
					if (pB3[1] <= pB2[1] && pA1[0] <= pA2[0])
					{	// 可以交叉
						_type = 2;
						_hCrossSegMin = pB1[0];
						_hCrossSegMax = pB2[0];
						_vCrossSegMin = pA3[1];
						_vCrossSegMax = pA2[1];
						_distFromStartA = distToA1 + pA2[0] - pA1[0] + _vCrossSegMax - _crossIndex[1];
						_distFromStartB = distToB1 + _crossIndex[0] - _hCrossSegMin;
					}
				}
				else if (pB1[0] > pA3[0] && pA3[0] > pB2[0])
				{	// 左横线
					if (pB3[1] <= pB2[1] && pA2[0] <= pA1[0])
					{	// 可以交叉
						_type = 7;
						_hCrossSegMin = pB2[0];
						_hCrossSegMax = pB1[0];
						_vCrossSegMin = pA3[1];
						_vCrossSegMax = pA2[1];
						_distFromStartA = distToA1 + pA1[0] - pA2[0] + _vCrossSegMax - _crossIndex[1];
						_distFromStartB = distToB1 + _hCrossSegMax - _crossIndex[0];
					}
				}
			}
			else if (pB2[1] < pA1[1] && pA1[1] < pB3[1])
			{	// 交点 crossIndex : (pB3[0], pA1[1]) 
				_crossIndex[0] = pB3[0];
				_crossIndex[1] = pA1[1];
				_crossSegIndexA = segA1A2Index;
				_crossSegIndexB = segB1B2Index + 1;
				if (pA1[0] < pB3[0] && pB3[0] < pA2[0])
				{	// 右横线
					if (pA2[1] <= pA3[1] && pB1[0] <= pB2[0])
					{	// 可以交叉
						_type = 0;
						_hCrossSegMin = pA1[0];
						_hCrossSegMax = pA2[0];
						_vCrossSegMin = pB2[1];
						_vCrossSegMax = pB3[1];
    					_distFromStartA = distToA1 + _crossIndex[0] - _hCrossSegMin;
    					_distFromStartB = distToB1 + pB2[0] - pB1[0] + _crossIndex[1] - _vCrossSegMin;
					}
				}
				else if (pA1[0] > pB3[0] && pB3[0] > pA2[0])
				{	// 左横线
					if (pA2[1] <= pA3[1] && pB2[0] <= pB1[0])
					{	// 可以交叉
						_type = 5;
						_hCrossSegMin = pA2[0];
						_hCrossSegMax = pA1[0];
						_vCrossSegMin = pB2[1];
						_vCrossSegMax = pB3[1];
						_distFromStartA = distToA1 + _hCrossSegMax - _crossIndex[0];
						_distFromStartB = distToB1 + pB1[0] - pB2[0] + _crossIndex[1] - _vCrossSegMin;
					}
				}
			}
			else if (pB2[1] > pA1[1] && pA1[1] > pB3[1])
			{	// 交点 crossIndex : (pB3[0], pA1[1]) 
				_crossIndex[0] = pB3[0];
				_crossIndex[1] = pA1[1];
				_crossSegIndexA = segA1A2Index;
				_crossSegIndexB = segB1B2Index + 1;
				if (pA1[0] < pB3[0] && pB3[0] < pA2[0])
				{	// 右横线
					if (pA3[1] <= pA2[1] && pB1[0] <= pB2[0])
					{	// 可以交叉
						_type = 2;
						_hCrossSegMin = pA1[0];
						_hCrossSegMax = pA2[0];
						_vCrossSegMin = pB3[1];
						_vCrossSegMax = pB2[1];
						_distFromStartA = distToA1 + _crossIndex[0] - _hCrossSegMin;
						_distFromStartB = distToB1 + pB2[0] - pB1[0] + _vCrossSegMax - _crossIndex[1];
					}
				}
				else if (pA1[0] > pB3[0] && pB3[0] > pA2[0])
				{	// 左横线
					if (pA3[1] <= pA2[1] && pB2[0] <= pB1[0])
					{	// 可以交叉
						_type = 7;
						_hCrossSegMin = pA2[0];
						_hCrossSegMax = pA1[0];
						_vCrossSegMin = pB3[1];
						_vCrossSegMax = pB2[1];
						_distFromStartA = distToA1 + _hCrossSegMax - _crossIndex[0];
						_distFromStartB = distToB1 + pB1[0] - pB2[0] + _vCrossSegMax - _crossIndex[1];
					}
				}
			}
			// Any code other than -1 means one of the branches accepted the crossing.
			if (_type != -1)
			{	// 存在交叉点
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false when the other point lies strictly inside this crossing's vertical segment
		/// on the type's vertical side (same x), or inside its horizontal segment on the type's
		/// horizontal side (same y). The far end is excluded, so each range is one shorter than the
		/// free-segment ranges. In the type 3 example, (5,7) and (3,4) fail, while (5,10) and (0,4)
		/// survive.
		/// </summary>
		internal bool LetSurvive(LLCrossPoint point)
		{
			int pX = point.GetCrossIndex(0);
			int pY = point.GetCrossIndex(1);

			if (pX == _crossIndex[0])
			{
				if (_type % 4 == 0 || _type % 4 == 1)
				{
					if (_vCrossSegMin + 1 <= pY && pY <= _crossIndex[1] - 1)
					{
						return false;
					}
				}
				else
				{
					if (_crossIndex[1] + 1 <= pY && pY <= _vCrossSegMax - 1)
					{
						return false;
					}
				}
			}

			if (pY == _crossIndex[1])
			{
				if (_type % 2 == 0)
				{
					if (_crossIndex[0] + 1 <= pX && pX <= _hCrossSegMax - 1)
					{
						return false;
					}
				}
				else
				{
					if (_hCrossSegMin + 1 <= pX && pX <= _crossIndex[0] - 1)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Crossing coordinates, x then y, overwritten by CheckCrossing even when it ends up
		/// rejecting the pair.
		/// </summary>
		private int[] _crossIndex;

		/// <summary>
		/// Smaller x of the horizontal segment taking part in the crossing; _hCrossSegMax holds the
		/// larger.
		/// </summary>
		private int _hCrossSegMin;

		private int _hCrossSegMax;

		/// <summary>
		/// Smaller y of the vertical segment taking part in the crossing; _vCrossSegMax holds the
		/// larger.
		/// </summary>
		private int _vCrossSegMin;

		private int _vCrossSegMax;

		/// <summary>
		/// Index of B's crossing segment: the index passed for B1B2, or one more when the crossing
		/// lies on B2B3.
		/// </summary>
		private int _crossSegIndexA;

		private int _crossSegIndexB;

		private int _distFromStartA;

		private int _distFromStartB;

		/// <summary>
		/// Type code from -1 to 15; -1 marks a rejected or absent crossing.
		/// </summary>
		private int _type;

		/// <summary>
		/// Next point in the chain; Dispose follows it recursively.
		/// </summary>
		private LLCrossPoint _next;

	}
}
