/*
 * Tracks one node's connection box across an incremental long-link re-layout and moves the end
 * points of the node's links when that box has changed. Update records the box before the change.
 * UpdateLink then files each link end under the nearest side of that old box, together with its
 * position along the side. Prepare fetches the new box and, if connection preserving is on and the
 * box moved or was resized, sorts each side's ends, spreads them over the new side (on the grid
 * when they fit, evenly otherwise) and writes new from/to points back to the links. The expected
 * order is Update (also run by the constructor), UpdateLink for every end, then Prepare; a second
 * Prepare does nothing until Update runs again.
 */
using System;
using System.Collections;
using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout.Internal.LLLayout;



namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
	
	/// <summary> Description of an incremental LongLinkLayout node.
	/// Maintains the node's box and the list of incident links grouped
	/// by the node side to which they are attached.
	/// Node boxes are determined according to the corresponding settings
	/// in the LongLinkLayout instance.
	/// </summary>
	/// <seealso cref="ILOG.Diagrammer.GraphLayout.LongLinkLayout.IncrementalConnectionPreserving">
	/// </seealso>
	sealed class LLIncrementalNode
	{
		private System.Object _nodeObject;
		/// <summary>
		/// Box captured by Update, used to classify link ends and to scale their offsets.
		/// </summary>
		private InternalRect _oldRect;
		/// <summary>
		/// Stays null until Prepare fetches the current box, so null here means "not yet prepared".
		/// </summary>
		private InternalRect _newRect;
		/// <summary>
		/// One list per side, each holding the LinkPointData entries that UpdateLink adds; the
		/// capacity of 2 is only the starting size.
		/// </summary>
		private System.Collections.ArrayList _topLinks;
		private System.Collections.ArrayList _bottomLinks;
		private System.Collections.ArrayList _leftLinks;
		private System.Collections.ArrayList _rightLinks;

		/// <summary> 
		/// Constructs an LLIncrementalNode for the specified node
		/// object in the given LongLinkLayout configuration.
		/// </summary>
		internal LLIncrementalNode(LongLinkLayout layout, System.Object node)
		{
			_nodeObject = node;
			_topLinks = new System.Collections.ArrayList(2);
			_bottomLinks = new System.Collections.ArrayList(2);
			_leftLinks = new System.Collections.ArrayList(2);
			_rightLinks = new System.Collections.ArrayList(2);
			Update(layout);
		}
		
		/// <summary> 
		/// Determines this node's current node box.
		/// The node is marked for an incremental link recomputation.
		/// </summary>
		internal void  Update(LongLinkLayout layout)
		{
			_oldRect = layout.GetNodeBoxForConnection(_nodeObject);
			// Clearing the new box re-arms Prepare, which only does work while _newRect is null.
			_newRect = null;
		}
		
		/// <summary>
		/// Files one link end under a side of the old box: isHorizontal chooses left/right versus
		/// top/bottom, and p is compared with the box centre, so a point exactly on the centre line
		/// goes right or bottom. The stored coordinate is the position along that side (Y for
		/// left/right, X for top/bottom) and later serves as the sort key. Requires Update to have
		/// set _oldRect.
		/// </summary>
		internal void  UpdateLink(LLIncrementalLink link, InternalPoint p, bool fromSide, bool isHorizontal)
		{
			if (isHorizontal)
			{
				if (p.X >= _oldRect.X + 0.5f * _oldRect.Width)
					_rightLinks.Add(new LLIncrementalNode.LinkPointData(link, p.Y, fromSide));
				else
					_leftLinks.Add(new LLIncrementalNode.LinkPointData(link, p.Y, fromSide));
			}
			else
			{
				if (p.Y >= _oldRect.Y + 0.5f * _oldRect.Height)
					_bottomLinks.Add(new LLIncrementalNode.LinkPointData(link, p.X, fromSide));
				else
					_topLinks.Add(new LLIncrementalNode.LinkPointData(link, p.X, fromSide));
			}
		}

		/// <summary>
		/// Sorts the list in place by ascending coordinate; lists with zero or one entry are left
		/// alone.
		/// </summary>
		private void  SortLinks(System.Collections.ArrayList v)
		{
			if (v.Count > 1)
			{
				LLIncrementalNode.LinkPointDataSortAlg sortAlg = new LLIncrementalNode.LinkPointDataSortAlg(v);
				sortAlg.Sort(v.Count);
				sortAlg.Dispose();
			}
		}
		
		/// <summary>
		/// Overwrites each entry's coordinate with its target position on the side. The targets
		/// step by gridDist and are centred in the grid range when all entries fit; otherwise they
		/// are spread evenly from minCoord to maxCoord.
		/// </summary>
		private void  ReassignLinkCoords(System.Collections.ArrayList v, float minCoord, float maxCoord, float minGridCoord, float maxGridCoord, float gridDist)
		{
			int num = v.Count;
			if (num == 0)
				return;
			
			float coord, coordInc;
			int minIdx;
			
			// The entries fit on the grid if the span needed at spacing gridDist, (num - 1) *
			// gridDist, is no larger than the grid range.
			if ((num - 1) * gridDist <= (maxGridCoord - minGridCoord))
			{
				// Example: a range of 40 with gridDist 10 gives 4 steps; with 3 entries, (4 - 2) /
				// 2 = 1, so the coordinates are minGridCoord + 10, + 20 and + 30, which centres
				// them in the range.
				minIdx = (int) System.Math.Floor((float) (maxGridCoord - minGridCoord) / gridDist + 0.5f);
				minIdx = (minIdx - (num - 1)) / 2;
				coord = minGridCoord + minIdx * gridDist;
				coordInc = gridDist;
			}
			else
			{
				coord = minCoord;
				// Example: 5 entries between 0 and 40 get a step of 10, giving 0, 10, 20, 30 and
				// 40.
				coordInc = (maxCoord - minCoord) / (num - 1);
			}
			// Coordinates are assigned in list order, so after SortLinks the ends keep their
			// earlier order along the side.
			IJavaStyleEnumerator gdEnum = TranslateUtil.Collection2JavaStyleEnum(v);
			while (gdEnum.HasMoreElements())
			{
				LLIncrementalNode.LinkPointData lpdata = (LLIncrementalNode.LinkPointData) gdEnum.NextElement();
				lpdata._coord = coord;
				coord += coordInc;
			}
		}
		
		/// <summary>
		/// Moves one link end onto the new box. The offset across the side is kept proportional:
		/// the offset from the old centre, as a fraction of the old size, is applied to the new
		/// centre and size. The position along the side is taken from the reassigned coordinate.
		/// </summary>
		private void  SetNewTerminationPoint(LLIncrementalNode.LinkPointData lpdata, bool topBottom)
		{
			LLIncrementalLink link = lpdata._link;
			float cornerX, cornerY, xFactor;
			if (lpdata._fromSide)
			{
				cornerX = link.GetFromPoint().X;
				cornerY = link.GetFromPoint().Y;
			}
			else
			{
				cornerX = link.GetToPoint().X;
				cornerY = link.GetToPoint().Y;
			}
			if (topBottom)
			{
				// Example: an old box with Y 0 and height 20 and an end at Y 20 gives f = 0.5; for
				// a new box with Y 100 and height 40 the end goes to 100 + 20 + 20 = 140, the new
				// bottom edge.
				float f = (cornerY - _oldRect.Y - 0.5f * _oldRect.Height) / _oldRect.Height;
				cornerY = _newRect.Y + 0.5f * _newRect.Height + f * _newRect.Height;
				cornerX = lpdata._coord;
			}
			else
			{
				xFactor = (cornerX - _oldRect.X - 0.5f * _oldRect.Width) / _oldRect.Width;
				cornerX = _newRect.X + 0.5f * _newRect.Width + xFactor * _newRect.Width;
				cornerY = lpdata._coord;
			}
			if (lpdata._fromSide)
				link.SetNewFromPoint(new InternalPoint(cornerX, cornerY));
			else
				link.SetNewToPoint(new InternalPoint(cornerX, cornerY));
		}

		private void  SetNewTerminationPoints(System.Collections.ArrayList v, bool topBottom)
		{
			IJavaStyleEnumerator gdEnum = TranslateUtil.Collection2JavaStyleEnum(v);
			while (gdEnum.HasMoreElements())
			{
				LLIncrementalNode.LinkPointData lpdata = (LLIncrementalNode.LinkPointData) gdEnum.NextElement();
				SetNewTerminationPoint(lpdata, topBottom);
			}
		}
	

		/// <summary> 
		/// Prepares link termination point re-arrangement
		/// This method sorts the lists of link termination point data
		/// objects and assigns non-overlapping target coordinates to
		/// each data object.
		/// </summary>
		internal void  Prepare(LongLinkLayout layout, LLGrid grid)
		{
			// Runs once per Update; later calls return at once because _newRect is then set.
			if (_newRect == null)
			{
				
				_newRect = layout.GetNodeBoxForConnection(_nodeObject);
				
				// If connection preserving is off or the box is unchanged, only the new box is
				// recorded and the links are left alone.
				if ((layout.IncrementalConnectionPreserving) && (NeedsReroute()))
				{
					// Sorting must come before ReassignLinkCoords, which hands out the targets in
					// list order.
					SortLinks(_rightLinks);
					SortLinks(_leftLinks);
					SortLinks(_topLinks);
					SortLinks(_bottomLinks);
					// Left and right sides use the new box's Y range inset by MinNodeCornerOffset
					// at both ends, with grid index 1; top and bottom below use the X range with
					// grid index 0.
					float dist = layout.MinNodeCornerOffset;
					float minCoord = _newRect.Y + dist;
					float maxCoord = _newRect.Y + _newRect.Height - dist;
					int minIdx = grid.GetMinGridIndexAtSide(_newRect, 1, dist);
					int maxIdx = grid.GetMaxGridIndexAtSide(_newRect, 1, dist);
					float minGridCoord = grid.GetGridCoord(1, minIdx);
					float maxGridCoord = grid.GetGridCoord(1, maxIdx);
					float gridDist = grid.GetGridDist(1);
					ReassignLinkCoords(_rightLinks, minCoord, maxCoord, minGridCoord, maxGridCoord, gridDist);
					ReassignLinkCoords(_leftLinks, minCoord, maxCoord, minGridCoord, maxGridCoord, gridDist);
					minCoord = _newRect.X + dist;
					maxCoord = _newRect.X + _newRect.Width - dist;
					minIdx = grid.GetMinGridIndexAtSide(_newRect, 0, dist);
					maxIdx = grid.GetMaxGridIndexAtSide(_newRect, 0, dist);
					minGridCoord = grid.GetGridCoord(0, minIdx);
					maxGridCoord = grid.GetGridCoord(0, maxIdx);
					gridDist = grid.GetGridDist(0);
					ReassignLinkCoords(_topLinks, minCoord, maxCoord, minGridCoord, maxGridCoord, gridDist);
					ReassignLinkCoords(_bottomLinks, minCoord, maxCoord, minGridCoord, maxGridCoord, gridDist);
					// Runs last because it reads the coordinates that were just reassigned.
					SetNewTerminationPoints(_rightLinks, false);
					SetNewTerminationPoints(_leftLinks, false);
					SetNewTerminationPoints(_topLinks, true);
					SetNewTerminationPoints(_bottomLinks, true);
				}
			}
		}
		
		/// <summary> 
		/// Determines whether the links incident to this node have
		/// to be re-computed.
		/// 
		/// Asserts that <code>update()</code> was called for this
		/// node in the previous configuration phase.
		/// </summary>
		internal bool NeedsReroute()
		{
			// Requires Prepare to have set _newRect. A missing old box counts as changed;
			// otherwise any exact difference in X, Y, Width or Height asks for a reroute.
			if (_oldRect == null)
				return true;
			float delta;
			delta = _newRect.X - _oldRect.X;
			if (delta != 0)
				return true;
			delta = _newRect.Y - _oldRect.Y;
			if (delta != 0)
				return true;
			delta = _newRect.Width - _oldRect.Width;
			if (delta != 0)
				return true;
			delta = _newRect.Height - _oldRect.Height;
			if (delta != 0)
				return true;
			return false;
		}

		internal System.Object GetNodeObject()
		{
			return _nodeObject;
		}
		
		internal InternalRect GetOldRect()
		{
			return _oldRect;
		}
		
		
		/// <summary>
		/// One link end on a side: the link, its coordinate along the side (first the original
		/// position, then the target assigned by ReassignLinkCoords), and whether it is the link's
		/// from end.
		/// </summary>
		internal sealed class LinkPointData
		{
			internal LLIncrementalLink _link;
			internal float _coord;
			internal bool _fromSide;
			
			internal LinkPointData(LLIncrementalLink link, float coord, bool fromSide)
			{
				_link = link;
				_coord = coord;
				_fromSide = fromSide;
			}
		}

		/// <summary>
		/// Sorting adapter over one side list: Compare orders entries by ascending coordinate, and
		/// Swap exchanges two entries in place in the same list.
		/// </summary>
		internal class LinkPointDataSortAlg:QuickSort
		{
			internal System.Collections.ArrayList _v;

			internal LinkPointDataSortAlg(System.Collections.ArrayList v):base()
			{
				_v = v;
			}

			internal void  Dispose()
			{
			}

			protected internal override int Compare(int loc1, int loc2)
			{
				LLIncrementalNode.LinkPointData data1, data2;
				data1 = (LLIncrementalNode.LinkPointData) _v[loc1];
				data2 = (LLIncrementalNode.LinkPointData) _v[loc2];
				if (data1._coord == data2._coord)
					return 0;
				if (data1._coord < data2._coord)
					return  - 1;
				return 1;
			}
			
			protected internal override void  Swap(int loc1, int loc2)
			{
				System.Object tmp1, tmp2;
				tmp1 = _v[loc1];
				tmp2 = _v[loc2];
				_v[loc2] = tmp1;
				_v[loc1] = tmp2;
			}
		}
	}
}
