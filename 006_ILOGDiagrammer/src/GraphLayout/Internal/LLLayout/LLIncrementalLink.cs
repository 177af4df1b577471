using System;
using ILOG.Diagrammer;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
/**
 * A class that encapsulates information about the link used in the incremental
 * layout. The new location of its two connection points can also
 * be set to guarantee that it will stay connected to the same places
 * in {@link LongLinkLayout.IncrementalConnectionPreserving} mode.
 * Without changing those two points, the reroute will
 * try to find a new location for them.
 */

internal sealed class LLIncrementalLink
{
	//
	// Data members
	//

	/**
	 * The object of the link.
	 */
	private Object _linkObject = null;
	
	// the points of this link
	/**
	 * The old points of the link.
	 */
	private InternalPoint[] _points = null;
	/**
	 * The number of points of the link.
	 */
	private int _numPoints = 0;
	
	/**
	 * The incremental node of the FromNode of this link.
	 */
	private LLIncrementalNode _ifromNode = null;
	/**
	 * The incremental node of the ToNode of this link.
	 */
	private LLIncrementalNode _itoNode = null;
	
	/**
	 * Is the from point of this link fixed.
	 */
	private bool _fromFixed = false;
	/**
	 * Is the to point of this link fixed.
	 */
	private bool _toFixed = false;
	
	/**
	 * The fixed new location of the from point on the link.
	 */
	private InternalPoint _newFromPoint = null;
	/**
	 * The fixed new location of the to point on the link.
	 */
	private InternalPoint _newToPoint = null;
	
	/**
	 * A constructor.
	 *
	 * @param layout the long link layout manager
	 * @param link the link object
	 */
	internal LLIncrementalLink(LongLinkLayout layout, Object link)
	{
		this._linkObject = link;
		Update(layout);
	}
	
	/**
	 * Update the cached information about this link if it changes
	 * after the previous layout.
	 *
	 * @param layout the long link layout manager
	 */
	internal void Update(LongLinkLayout layout)
	{
		IGraphModel model = layout.GetGraphModel();
		LLIncrementalData idata = layout.GetIncrementalData();
		Object link = GetLinkObject();
		
		// First,cache the points of the link
		_points = GraphModelUtil.GetLinkPoints(model, link);
		
		// cache number of points
		_numPoints = _points.Length;
		
		// Second, cache the incremental node of from and to node of the link
		_ifromNode = idata.GetNodeData(model.GetFrom(link));
		_itoNode = idata.GetNodeData(model.GetTo(link));
		_fromFixed = layout.IsFromPointFixed(link);
		_toFixed = layout.IsToPointFixed(link);
		
		// Third, cache the fixed new locations of the two connection points
		// if the connection preserving mode is on.
		if(layout.IncrementalConnectionPreserving)
		{
			_newFromPoint = GetFromPoint();
			_newToPoint = GetToPoint();
		}
		else
		{
			_newFromPoint = null;
			_newToPoint = null;
		}
		
		// Finally, update the list of incident links.
		if(_numPoints >= 2)
		{
			// At least two points are needed to tell the direction of the end segments passed to
			// the nodes.
			if(_ifromNode != null)
			{
				_ifromNode.UpdateLink(this, _points[0], true,
				IsHorizontal(_points[0],_points[1]));
			}
			if(_itoNode != null)
			{
				_itoNode.UpdateLink(this, _points[_numPoints - 1], false,
				IsHorizontal(_points[_numPoints - 1], _points[_numPoints - 2]));
			}
		}
	}
	
	/** This method marks this link as to be rerouted.
	 */
	internal void Clear()
	{
		// A negative count marks the link for rerouting while keeping its magnitude, so GetToPoint
		// still finds the last point. A link with no points cannot be marked.
		if(_numPoints > 0)
		{
			// set <_numPoints> to its negative value to mark this link
			// as needing to be rerouted
			_numPoints = -_numPoints;
		}
	}
	
	/**
	 * Returns whether the orientation of two points is horizontal or not.
	 *
	 * @param p1 the first point
	 * @param p2 the second point
	 * @return true if orientation is horizontal; false otherwise
	 */
	private bool IsHorizontal(InternalPoint p1, InternalPoint p2)
	{
		float dx = p1.X - p2.X;
		float dy = p1.Y - p2.Y;
		if(dx < 0f) dx = -dx;
		if(dy < 0f) dy = -dy;
		// A diagonal at exactly 45 degrees counts as horizontal. Example: dx 3 and dy 3 give true.
		return (dx >= dy);
	}
	
	//
	// Utility methods for incremental layout
	//
	
	/** A utility method used closely by the {@link
	 * LongLinkLayout#IsIncremental IsIncremental} method. It tests
	 * whether the link needs to be rerouted or not.
	 *
	 * @param model the graph model for the layout
	 * @param grid the grid used in this layout
	 * @return whether this link needs to be rerouted
	 */
	internal bool NeedsReroute(IGraphModel model, LLGrid grid)
	{
		// See whether any node or the shape of the link changes.
		// If the node or its number of points has been changed, reroute.
		LLIncrementalNode fromNode = GetFromNode();
		LLIncrementalNode toNode = GetToNode();
		Object link = GetLinkObject();
		// A missing end node record, or ends that changed since the cache was filled, force a
		// reroute.
		if(fromNode == null) return true;
		if(toNode == null) return true;
		if(fromNode.GetNodeObject() != model.GetFrom(link)) return true;
		if(toNode.GetNodeObject() != model.GetTo(link)) return true;
		// test whether the end nodes need a reroute
		if(fromNode.NeedsReroute()) return true;
		if(toNode.NeedsReroute()) return true;
		
		// Check whether any point of the link changes its location
		InternalPoint[] newPos = GraphModelUtil.GetLinkPoints(model, link);
		int numPoints = newPos.Length;
		// After Clear the stored count is negative and never equals a point count, so a cleared
		// link always needs a reroute.
		if(numPoints != _numPoints) return true;
		int i = 0;
		for( ; i < numPoints; i++)
		{
			if(!newPos[i].Equals(_points[i]))
				return true;
		}
		
		// For the new incremental link, check whether the link can still be
		// routed around the existing links.
		if(numPoints < 2)
			return true;
		// Each segment must be axis-parallel and lie on the grid, and its span must be free of
		// obstacles. Otherwise the link is rerouted.
		InternalPoint p1;
		InternalPoint p2;
		int[] index = new int[2];
		for(i = 0; i < numPoints - 1; i++)
		{
			p1 = newPos[i];
			p2 = newPos[i + 1];
			int pos;
			int dir;
			// Same column
			float deltaX = p1.X-p2.X;
			float deltaY = p1.Y-p2.Y;
			if(deltaX == 0f)
			{
				// Column index of the segment
				pos = grid.GetClosestGridIndex(0, p1.X);
				// A segment must lie within 0.5 of a grid line. An end segment next to a fixed
				// port is exempt, since a fixed port may sit off the grid.
				deltaX = grid.GetGridCoord(0,pos)-p1.X;
				// Check whether the points are on the grid.
				// For fixed ports on the preceding or foll. edges / paths,
				// already the first/last segment is not on top of the grid.
				// This check is dependent on whether the ports are fixed or not
				if(i>0 && i < numPoints - 2 || // segments not preceding or foll. a fixed port
				   i==0 && !IsFromPointFixed() || // first segment and not a fixed "from" port
				   i==numPoints - 2 && !IsToPointFixed() // last segment and not a fixed "to" port
				)
				{
					// fail the check if the points are not on the same column
					if(deltaX > 0.5f || deltaX < -0.5f)
						return true;
				}
				index[0] = grid.GetClosestGridIndex(1, p1.Y);
				index[1] = grid.GetClosestGridIndex(1, p2.Y);

				// dir points from the first end toward the second. The loops below step each end
				// index out of the cells covered by the end node's old box, so the node itself is
				// not counted as an obstacle on its own link.
				dir = (index[0] <= index[1]) ? 1 : -1; // test direction

				if(i == 0) // first segment, test for overlap
				{					
					InternalRect fromRect = fromNode.GetOldRect();
					while(grid.IsWithinRectObstacle(pos,index[0],fromRect))
						index[0] += dir;
				}
				
				if(i == numPoints - 2) // last segment, test for overlap
				{
					InternalRect toRect = toNode.GetOldRect();
					while(grid.IsWithinRectObstacle(pos,index[1],toRect))
						index[1] += -dir;
				}
				
				if(!grid.IsWithoutObstacles(1, pos, index))
					return true;
			}
			else if(deltaY == 0f) // Same row
			{
				// Row index of the segment
				pos = grid.GetClosestGridIndex(1, p1.Y);
				deltaY = grid.GetGridCoord(1,pos)-p1.Y;
				// Check whether the points are on the grid;
				// (see above for more detail)
				if(i>0 && i < numPoints - 2 || // segments not preceding or foll. a fixed port
				   i==0 && !IsFromPointFixed() || // first segment and not a fixed "from" port
				   i==numPoints - 2 && !IsToPointFixed() // last segment and not a fixed "to" port
				)
				{
					// fail the check if the points are not on the same row
					if(deltaY > 0.5f || deltaY < -0.5f)
						return true;
				}
				index[0] = grid.GetClosestGridIndex(0, p1.X);
				index[1] = grid.GetClosestGridIndex(0, p2.X);
				
				// Same stepping as the column case, along the row.
				dir = index[0] <= index[1]
				? 1 : -1; // test direction
				
				if(i == 0) // first segment, test for overlap
				{
					InternalRect fromRect = fromNode.GetOldRect();
					while(grid.IsWithinRectObstacle(index[0],pos,fromRect))
						index[0] += dir;
				}
				
				if(i == numPoints - 2) // last segment, test for overlap
				{
					InternalRect toRect = toNode.GetOldRect();
					while(grid.IsWithinRectObstacle(index[1],pos,toRect))
						index[1] += -dir;
				}
				
				if(!grid.IsWithoutObstacles(0, pos, index))
					return true;
			}
			else
			{
				// A segment that is neither vertical nor horizontal cannot stay on the grid, so
				// the link is rerouted.
				return true;
			}
		}
		// Every check passed, so the old route is kept.
		return false;
	}
	
	// access methods
	
	/**
	 * Get the object of this link.
	 */
	internal Object GetLinkObject()
	{
		return _linkObject;
	}
	
	/**
	 * Get the LLIncrementalNode of the from node of this link.
	 */
	internal LLIncrementalNode GetFromNode()
	{
		return _ifromNode;
	}

	/**
	 * Get the LLIncrementalNode of the to node of this link.
	 */
	internal LLIncrementalNode GetToNode()
	{
		return _itoNode;
	}
	
	/**
	 * Get the from point of the link.
	 */
	internal InternalPoint GetFromPoint()
	{
		return _points[0];
	}
	
	/**
	 * Get the to point of the link.
	 */
	internal InternalPoint GetToPoint()
	{
		// use the absolute value of _numPoints for this calculation
		// since the sign of _numPoints may be changed by clear() method
		int lastIndex = _numPoints > 0 ? _numPoints : -_numPoints;
		return _points[lastIndex - 1];
	}

	/**
	 * Get whether the from point of the link is fixed or not.
	 */
	internal bool IsFromPointFixed()
	{
		return _fromFixed;
	}
	
	/**
	 * Get whether the to point of the link is fixed or not.
	 */
	internal bool IsToPointFixed()
	{
		return _toFixed;
	}

	/**
	 * Set the new location of the from point.
	 */
	internal void SetNewFromPoint(InternalPoint p)
	{
		_newFromPoint = p;
	}

	/**
	 * Set the new location of the to point.
	 */
	internal void SetNewToPoint(InternalPoint p)
	{
		_newToPoint = p;
	}

	/**
	 * Get the new location of the from point.
	 */
	internal InternalPoint GetNewFromPoint()
	{
		return _newFromPoint;
	}
	
	/**
	 * Get the new location of the to point.
	 */
	internal InternalPoint GetNewToPoint()
	{
		return _newToPoint;
	}
}
}
