/*
 * Assigns termination points to the links at one node, one side at a time. Route stores the node
 * in _node, which the helpers read to tell whether each link starts or ends there. It then gives
 * every link a preferred side and handles bottom, top, left and right in turn. For each side, the
 * links preferring it get an angle-based sort value and are sorted by LinkSort. They are then
 * placed from the middle outward, each taking a candidate near those already placed, while
 * _occupiedMarker records the taken indices.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout {
internal sealed class LLDirectRouteAlgorithm {
	private LongLinkLayout _layout;
	private System.Object _node;
	/// <summary>
	/// Holds the mirrored candidate indices already taken on the current side, in the first
	/// _firstFreeOccupiedMarkerSlot slots; ClearOccupied resets both before each side.
	/// </summary>
	internal int[] _occupiedMarker;
	internal int _firstFreeOccupiedMarkerSlot;

	/// <summary>
	/// Orders links by ascending sort value. On a tie it orders them by where the other end's
	/// actual termination point sits along its side: descending for bottom and right, ascending for
	/// top and left.
	/// </summary>
	internal class LinkSort:QuickSort {
				internal LLDirectRouteAlgorithm __outerThis;
				internal ArrayList _links;

				internal LinkSort(LLDirectRouteAlgorithm input__outerThis, ArrayList links) {
					__outerThis = input__outerThis;
					_links = links;
				}
                // Throwaway due to porting

                internal void Dispose()
                {
                    _links = null;
                }

				internal void Sort() {
					Sort(_links.Count);
				}

				protected internal override int Compare(int loc1, int loc2) {
					LLLink l1 = (LLLink) _links[loc1];
					LLLink l2 = (LLLink) _links[loc2];
					if (l1.GetSortValue() == l2.GetSortValue()) {
						LLTerminationPoint tp1, tp2;
						if (l1.GetFromNode() == __outerThis.GetNode())
							tp1 = l1.GetActEndPoint();
						else
							tp1 = l1.GetActStartPoint();
						if (l2.GetFromNode() == __outerThis.GetNode())
							tp2 = l2.GetActEndPoint();
						else
							tp2 = l2.GetActStartPoint();
						// A missing termination point on either link makes the pair count as
						// equal.
						if (tp1 == null || tp2 == null)
							return 0;
						switch (tp1.GetSide()) {
							case LLTerminationCandidate.FromBottom: 
								return tp2.GetIndex(0) - tp1.GetIndex(0);
							
							case LLTerminationCandidate.FromTop: 
								return tp1.GetIndex(0) - tp2.GetIndex(0);
							
							case LLTerminationCandidate.FromLeft: 
								return tp1.GetIndex(1) - tp2.GetIndex(1);
							
							case LLTerminationCandidate.FromRight: 
								return tp2.GetIndex(1) - tp1.GetIndex(1);
							
							default:
								return 0;
							
						}
					}
					if (l1.GetSortValue() < l2.GetSortValue())
						return - 1;
					return 1;
				}

				protected internal override void Swap(int loc1, int loc2) {
					LLLink l1 = (LLLink) _links[loc1];
					LLLink l2 = (LLLink) _links[loc2];
					_links[loc2] = l1;
					_links[loc1] = l2;
				}
			}

	internal LLDirectRouteAlgorithm(LongLinkLayout layout, LLGrid grid) {
		_layout = layout;
		_node = null;
		_occupiedMarker = null;
		_firstFreeOccupiedMarkerSlot = -1;
	}

    // Throwaway for porting
    internal void Dispose()
    {
        _occupiedMarker = null;
        _layout = null;
        _node = null;
    }

	private LongLinkLayout GetLayout() {
		return _layout;
	}

	private System.Object GetNode() {
		return _node;
	}

	/// <summary>
	/// Uses start points when the current node is the link's source and end points otherwise;
	/// SetTerminationPoint applies the same test, so an index into this array selects the matching
	/// candidate.
	/// </summary>
	private LLTerminationPoint[] GetTerminationPoints(LLLink link) {
		if (link.GetFromNode() == GetNode())
			return link.GetStartPoints();
		else
			return link.GetEndPoints();
	}

	private void SetTerminationPoint(LLLink link, int index) {
		if (link.GetFromNode() == GetNode())
			link.SetActStartCandidate(index);
		else
			link.SetActEndCandidate(index);
	}

	/// <summary>
	/// Always returns true.
	/// </summary>
	internal bool Route(System.Object node, ArrayList links) {
		IJavaStyleEnumerator enumLink;
		LLLink link;
		_node = node;

		// determine the preferred sides
		enumLink = TranslateUtil.Collection2JavaStyleEnum(links);
		while (enumLink.HasMoreElements()) {
			link = (LLLink) enumLink.NextElement();
			link.SetPreferedSide(GetLinkSide(link));
		}

		// calculate the sides one after the other
		// !order is imported: the sides are started to calculate
		// with the side an the other side! 
		CalcLinksAtSide(LLTerminationCandidate.FromBottom, links);
		CalcLinksAtSide(LLTerminationCandidate.FromTop, links);
		CalcLinksAtSide(LLTerminationCandidate.FromLeft, links);
		CalcLinksAtSide(LLTerminationCandidate.FromRight, links);

		return true;
	}

	private void CalcLinksAtSide(int side, ArrayList links) {
		IJavaStyleEnumerator enumLink;
		LLLink link;
		ArrayList ls = new ArrayList(3);
		double correction = 0;
		int fact = 1, factX = - 1, start = 0, increment = 0, addDir = - 1;

		// copy links with given side as prefered side in new array
		enumLink = TranslateUtil.Collection2JavaStyleEnum(links);
		while (enumLink.HasMoreElements()) {
			link = (LLLink) enumLink.NextElement();
			if (link.GetPreferedSide() == side) {
				ls.Add(link);
			}
		}
		if (ls.Count == 0)
			return ;

		// preset start and end index in relation to side
		switch (side) {
			// fact picks which coordinate GetIndex reads, and factX mirrors indices so placement
			// grows the same way on every side. start, addDir and increment set the middle and
			// which neighbour is visited first. Left has no case and keeps the initial values:
			// correction 0, fact 1, factX -1, start 0, addDir -1, increment 0.
			case LLTerminationCandidate.FromRight: 
				correction = - System.Math.PI;
				fact = 1;
				factX = 1;
				start = 1;
				addDir = 0;
				increment = 1;
				break;
			
			case LLTerminationCandidate.FromBottom: 
				correction = - System.Math.PI / 2;
				fact = 0;
				factX = 1;
				start = 1;
				addDir = 0;
				increment = 1;
				break;
			
			
			case LLTerminationCandidate.FromTop: 
				correction = - 3 * System.Math.PI / 2;
				fact = 0;
				factX = - 1;
				start = 0;
				addDir = - 1;
				increment = 0;
				break;
			
		}


		//  Sort the links and place the links
		//		determine the radial sorter values
		enumLink = TranslateUtil.Collection2JavaStyleEnum(ls);
		while (enumLink.HasMoreElements()) {
			link = (LLLink) enumLink.NextElement();
			CalcRadialSortValue(link, correction);
		}

		//		sort the links
		LinkSort sorter = new LinkSort(this, ls);
		sorter.Sort();

        //      Throwaway added during port
        sorter.Dispose();

		//		clear occupied flags
		ClearOccupied(ls.Count);

		//		place the links
		int middle = (ls.Count - start) / 2;
		// The middle is (count - start) / 2, and toggle alternates around it. Right and bottom
		// visit offsets +1, -1, +2, -2, while top and left visit -1, +1, -2, +2. With four links,
		// right starts at 1 then takes 2, 0, 3; top starts at 2 then takes 1, 3, 0, so each link
		// is visited once.
		link = (LLLink) ls[middle];
		// The middle link takes candidate 0, and its mirrored index seeds both startIndex and
		// maxIndex, the lowest and highest indices placed so far.
		SetTerminationPoint(link, 0);
		MarkOccupied(factX * GetTerminationPoints(link)[0].GetIndex(fact));
		int toggle = addDir + increment;
		int startIndex = factX * GetTerminationPoints(link)[0].GetIndex(fact);
		int maxIndex = factX * GetTerminationPoints(link)[0].GetIndex(fact);
		for (int j = 1; j < ls.Count; j++) {
			bool first;
			int dist, myDist, pos = 0, index;
			link = (LLLink) ls[middle + toggle];
			LLTerminationPoint[] tp = GetTerminationPoints(link);
			dist = 0;
			pos = 0;
			first = true;
			// Links after the middle measure distance beyond maxIndex, and links before it measure
			// distance below startIndex, so each new link lands just outside the range already
			// taken.
			if (toggle > 0) {
				for (int i = 0; i < tp.Length; i++) {
					if (tp[i].GetSide() == side) {
						index = factX * tp[i].GetIndex(fact);
						myDist = index - maxIndex;
						// Occupied candidates count only until the first free one is seen, which
						// overwrites the choice; a taken index is chosen only when no candidate on
						// this side is free.
						if (IsOccupied(index)) {
							if (!first)
								continue;
						}
                        else if (first)
                        {
                            dist = myDist; pos = i; first = false;
                        }
						// Prefers the smallest non-negative distance, otherwise the negative
						// distance nearest zero. For example, distances -3, 2, 5 pick 2, and -3,
						// -1 pick -1.
						if (myDist >= 0) {
							if (dist <= 0 || myDist < dist) {
								dist = myDist;
								pos = i;
							}
						}
						else if (dist <= 0 && myDist > dist) {
							dist = myDist;
							pos = i;
						}
					}
				} // for
				toggle = addDir - toggle;
			}
			else {
				for (int i = 0; i < tp.Length; i++) {
					if (tp[i].GetSide() == side) {
						index = factX * tp[i].GetIndex(fact);
						myDist = startIndex - index;
						if (IsOccupied(index)) {
							if (!first)
								continue;
						}
                        else if (first)
                        {
                            dist = myDist; pos = i; first = false;
                        }
						if (myDist >= 0) {
							if (dist <= 0 || myDist < dist) {
								dist = myDist;
								pos = i;
							}
						}
						else if (dist <= 0 && myDist > dist) {
							dist = myDist;
							pos = i;
						}
					}
				}
				toggle = increment - toggle;
			}
			// With no candidate on this side, pos stays 0. Each link marks exactly one slot, so
			// ls.Count marks fill the array ClearOccupied sized.
			index = factX * tp[pos].GetIndex(fact);
			SetTerminationPoint(link, pos);
			MarkOccupied(index);
			if (index > maxIndex)
				maxIndex = index;
			if (index < startIndex)
				startIndex = index;
		} // for
	}

	/// <summary>
	/// preferf collects this node's side preferences from CalcSidePrefInternal, which is given the
	/// horizontal and then vertical extents of both rectangles widened by the minimum segment
	/// lengths. The two arrays swap roles when this node is the target, and preferences are
	/// computed only when this end has a fixed point. Candidates are then sorted by preferf and the
	/// first one's side is returned.
	/// </summary>
	private int GetLinkSide(LLLink link) {
		System.Object node = GetNode();
		InternalRect r1 = link.GetFromRect();
		InternalRect r2 = link.GetToRect();
		LongLinkLayout layout = GetLayout();
		float fromLen = layout.MinStartSegmentLength;
		float toLen = layout.MinEndSegmentLength;
		int[] preferf = new int[4];
		int[] preferg = new int[4];
		preferf[0] = preferf[1] = preferf[2] = preferf[3] = 0;

		LLTerminationPoint[] tp;
		if (link.GetFromNode() == node) {
			tp = link.GetStartPoints();
			if (link.GetFromPoint() != null) {
				LLTerminationCandAlgorithm.CalcSidePrefInternal(r1.X - fromLen, r1.X + r1.Width + fromLen, r2.X - toLen, r2.X + r2.Width + toLen, LLTerminationPoint.RightLeft, LLTerminationPoint.LeftLeft, preferf, preferg);

				LLTerminationCandAlgorithm.CalcSidePrefInternal(r1.Y - fromLen, r1.Y + r1.Height + fromLen, r2.Y - toLen, r2.Y + r2.Height + toLen, LLTerminationPoint.RightTop, LLTerminationPoint.LeftTop, preferf, preferg);
			}
		}
		else {
			tp = link.GetEndPoints();
			if (link.GetToPoint() != null) {
				LLTerminationCandAlgorithm.CalcSidePrefInternal(r1.X - fromLen, r1.X + r1.Width + fromLen, r2.X - toLen, r2.X + r2.Width + toLen, LLTerminationPoint.RightLeft, LLTerminationPoint.LeftLeft, preferg, preferf);

				LLTerminationCandAlgorithm.CalcSidePrefInternal(r1.Y - fromLen, r1.Y + r1.Height + fromLen, r2.Y - toLen, r2.Y + r2.Height + toLen, LLTerminationPoint.RightTop, LLTerminationPoint.LeftTop, preferg, preferf);
			}
		}
		if (tp.Length > 1)
			tp[0].Sort(tp, preferf);
		return tp[0].GetSide();
	}

	/// <summary>
	/// The source is this node's end and the destination is the other end, each a rectangle centre
	/// unless a fixed point is set. The angle between them is shifted by the side's correction and
	/// normalized by CorrectAngle.
	/// </summary>
	private void CalcRadialSortValue(LLLink link, double correction) {
		float sourceX, sourceY, destx, desty;
		InternalRect r;
		if (link.GetFromNode() == GetNode()) {
			r = link.GetFromRect();
			sourceX = r.X + 0.5f * r.Width;
			sourceY = r.Y + 0.5f * r.Height;
			r = link.GetToRect();
			destx = r.X + 0.5f * r.Width;
			desty = r.Y + 0.5f * r.Height;
			if (link.GetFromPoint() != null) {
				sourceX = link.GetFromPoint().X;
				sourceY = link.GetFromPoint().Y;
			}
			if (link.GetToPoint() != null) {
				destx = link.GetToPoint().X;
				desty = link.GetToPoint().Y;
			}
		}
		else {
			r = link.GetToRect();
			sourceX = r.X + 0.5f * r.Width;
			sourceY = r.Y + 0.5f * r.Height;
			r = link.GetFromRect();
			destx = r.X + 0.5f * r.Width;
			desty = r.Y + 0.5f * r.Height;
			if (link.GetToPoint() != null) {
				sourceX = link.GetToPoint().X;
				sourceY = link.GetToPoint().Y;
			}
			if (link.GetFromPoint() != null) {
				destx = link.GetFromPoint().X;
				desty = link.GetFromPoint().Y;
			}
		}
		double res = (double) LayoutUtil.Angle(sourceX, sourceY, destx, desty);
		res = res + correction;
		res = LayoutUtil.CorrectAngle(res);
		link.SetSortValue(res);
	}

	/// <summary>
	/// MarkOccupied does no bounds check, so no more than numberOfMarkers indices may be marked
	/// before the next call.
	/// </summary>
	internal void ClearOccupied(int numberOfMarkers) {
		_occupiedMarker = new int[numberOfMarkers];
		_firstFreeOccupiedMarkerSlot = 0;
	}

	internal void MarkOccupied(int index) {
		_occupiedMarker[_firstFreeOccupiedMarkerSlot++] = index;
	}

	internal bool IsOccupied(int index) {
		for (int i = 0; i < _firstFreeOccupiedMarkerSlot; ++i) {
			if (_occupiedMarker[i] == index)
				return true;
		}
		return false;
	}
}
}
