using System;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer 
{
  /// <summary>Represents the segment between 2 crossing points.</summary>
  /// <remarks>When two segments intersect, only one of them owns the
  /// generated crossing; which one is chosen depends on the
  /// <see cref="LinkCrossings.Orientation"/> of the link crossings and on the
  /// vertical extent of both segments.
  /// </remarks>
  public class CrossingSegment
    : IComparable
  {
    CrossingManager manager;
    internal int id;
    internal ICrossable owner;
    internal int polylineIndex;
    internal CrossingPoint left;
    internal CrossingPoint right;
    internal float y;
    internal int index;
    internal float top;
    internal float bottom;

    // shared data updated when sweeping
    internal float x = float.MinValue;

    internal CrossingSegment(CrossingManager manager, 
                  int id, 
                  ICrossable owner, 
                  int polylineIndex)
    {
      this.manager = manager;
      this.id = id;
      this.owner = owner;
      this.polylineIndex = polylineIndex;
    }

    /// <summary>The crossable which belongs the segment.</summary>
    /// <remarks>This crossable must also be a <see cref="GraphicObject"/>.
    /// </remarks>
    public ICrossable Owner 
    {
      get { return owner; }
    }

    /// <summary>The polyline index of this segment in the polyline of the crossable.</summary>
    public int PolylineIndex
    {
      get { return polylineIndex; }
    }

    /// <summary>The left of the segment.</summary>
    /// <remarks>The left is the end point with the smaller x coordinate, or the
    /// smaller y coordinate when both x coordinates are equal.
    /// </remarks>
    public CrossingPoint Left
    {
      get { return left; }
    }

    /// <summary>The right of the segment.</summary>
    /// <remarks>The right is the end point with the greater x coordinate, or the
    /// greater y coordinate when both x coordinates are equal.
    /// </remarks>
    public CrossingPoint Right
    {
      get { return right; }
    }
 
    internal CrossingPoint Intersect(CrossingSegment other)
    {
      Point2D p = left.point;
      Point2D q = right.point;
      Point2D p1 = other.left.point;
      Point2D q1 = other.right.point;
      // Segments that share an endpoint, such as consecutive segments of one polyline, never
      // produce a crossing.
      if (p == p1 || p == q1 || q == p1 || q == q1)
      	return null;
      Point2D r = GeometryUtil.GetLineIntersection(p, q, p1, q1);
      // if segments are connected or parallel or identical, we don't intersect
      if (!r.IsInvalid)
      {
        // The intersection of the infinite lines counts only if it falls within both segments'
        // bounding boxes, edges included.
        if (p.X < q.X)
        {
          if (r.X < p.X)
            return null;
          if (r.X > q.X)
            return null;
        }
        else
        {
          if (r.X < q.X)
            return null;
          if (r.X > p.X)
            return null;
        }
        if (p.Y < q.Y)
        {
          if (r.Y < p.Y)
            return null;
          if (r.Y > q.Y)
            return null;
        }
        else
        {
          if (r.Y < q.Y)
            return null;
          if (r.Y > p.Y)
            return null;
        }

        if (p1.X < q1.X)
        {
          if (r.X < p1.X)
            return null;
          if (r.X > q1.X)
            return null;
        }
        else
        {
          if (r.X < q1.X)
            return null;
          if (r.X > p1.X)
            return null;
        }
        if (p1.Y < q1.Y)
        {
          if (r.Y < p1.Y)
            return null;
          if (r.Y > q1.Y)
            return null;
        }
        else
        {
          if (r.Y < q1.Y)
            return null;
          if (r.Y > p1.Y)
            return null;
        }

        CrossingSegment ownerSegment;
        LinkCrossingsOrientation orientation = manager.parameters.orientation;
        if (orientation == LinkCrossingsOrientation.Any)
          ownerSegment = this;
        else
        {
          float dy1 = Math.Abs(right.point.Y - left.point.Y);
          float dy2 = Math.Abs(other.right.point.Y - other.left.point.Y);
          // With Horizontal, the segment with the smaller vertical extent owns the crossing; with
          // Vertical, the larger one does. Ties go to this segment under Horizontal and to the
          // other one under Vertical.
          if ((orientation == LinkCrossingsOrientation.Horizontal && dy1 <= dy2) ||
              (orientation == LinkCrossingsOrientation.Vertical && dy1 > dy2))
            ownerSegment = this;
          else
            ownerSegment = other;
        }
        // The segment with the larger id is always segment1, and inversed records whether this
        // segment was the lower id.
        if (id > other.id)
          return new CrossingPoint(manager.idCount++, r, this, other, false, ownerSegment);
        else
          return new CrossingPoint(manager.idCount++, r, other, this, true, ownerSegment);
      }
      return null;
    }

    public int CompareTo(object obj)
    {
      if (this == obj)
        return 0;
  	  
  	  CrossingSegment other = (CrossingSegment)obj;

   	// they can't intersect vertically
   	if (this.bottom < other.top)
   		return -1;
   	if (this.top > other.bottom)
   		return 1;

      float sy = manager.sweepX;

      // if the x coordinate is the same, no need to proceed
      if (sy != this.x)
      {
	      float deltaX = this.right.point.X - this.left.point.X;
	      if (deltaX == 0)
	        this.y = this.left.point.Y;
	      else
	      {
		      float deltaY = this.right.point.Y - this.left.point.Y;
		      this.y = this.left.point.Y + 
		               (float)((sy - this.left.point.X) *
		                       deltaY / deltaX);
		    }
        this.x = sy;
      }
      
      if (sy != other.x)
      {
		    float deltaX1 = other.right.point.X - other.left.point.X;
		    if (deltaX1 == 0)
		      other.y = other.left.point.Y;
		    else
		    {
		      float deltaY1 = other.right.point.Y - other.left.point.Y;
		      other.y = other.left.point.Y + 
		                (float)((sy - other.left.point.X) *
		                        deltaY1 / deltaX1);
		    }
        other.x = sy;
		  }

      if (this.y < other.y)
        return -1;
      if (this.y > other.y)
        return 1;

      // At equal y, vertical segments sort after non-vertical ones, so the following-segment scan
      // in Intersect starts from them.
      if (left.point.X == right.point.X && other.left.point.X != other.right.point.X)
        return 1;
      if (left.point.X != right.point.X && other.left.point.X == other.right.point.X)
        return -1;
      
      return id - other.id;
    }
    
    public override string ToString()
    {
      return left.ToString() + "->" + right.ToString() + "[" + GetHashCode() + "]";
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

  }
}
