/*
 * One event of the crossing sweep: either an endpoint of a segment (left or right) or an
 * intersection of two segments, which is also the form a crossing takes once stored on a link.
 * CompareTo orders events for binary insertion and treats two intersections of the same segment
 * pair as equal, so that pair is queued once; PointsComparer gives the same order without that
 * rule and is used for sorting.
 */
using System;
using System.Collections.Generic;

namespace ILOG.Diagrammer 
{
  /// <summary>Represents a crossing point</summary>
  public class CrossingPoint
    : IComparable
  {
    internal int id;
    internal CrossingPointType type;
    internal Point2D point;
    internal CrossingSegment segment1;
    internal CrossingSegment segment2;
    /// <summary>
    /// Position in the manager's points list, kept up to date by BinaryInsert.
    /// </summary>
    internal int index;
    /// <summary>
    /// Set once the sweep has handled this event, so a rewind does not process it again.
    /// </summary>
    internal bool consumed;
    /// <summary>
    /// True when the intersection was found from the lower-id segment, so segment1 and segment2 are
    /// stored in the reverse of the call order.
    /// </summary>
    internal bool inversed;
    /// <summary>
    /// Segment whose link records this crossing, chosen by the orientation setting.
    /// </summary>
    internal CrossingSegment ownerSegment;
    
    // Left constructor
    internal CrossingPoint(int id, Point2D point, CrossingSegment segment)
    {
      this.id = id;
      this.type = CrossingPointType.Left;
      this.point = point;
      this.segment1 = segment;
    }

    // Intersection constructor
    internal CrossingPoint(int id, Point2D point, CrossingSegment segment1, 
                           CrossingSegment segment2,
                           bool inversed,
                           CrossingSegment owner)
    {
      this.id = id;
      this.type = CrossingPointType.Intersection;
      this.point = point;
      this.segment1 = segment1;
      this.segment2 = segment2;
      this.inversed = inversed;
      this.ownerSegment = owner;
    }

    /// <summary>Gets the coordinates of the point</summary>
    public Point2D Point
    {
      get { return point; }
    }
    
    /// <summary>Gets the 1st connected segment</summary>
    public CrossingSegment Segment1
    {
      get { return segment1; }
    }

    /// <summary>Gets the 2nd connected segment</summary>
    public CrossingSegment Segment2
    {
      get { return segment2; }
    }

    /// <summary>Overrides ToString()</summary>
    /// <returns>A string describing the crossing point</returns>
    public override string ToString()
    {
      return "(" + type + ":" + point.X + "," + point.Y + ")[" + GetHashCode() + "]";
    }

    /// <summary>
    /// Distinct intersections of the same pair compare equal regardless of position; otherwise the
    /// order is x, then y, then type, then the segments for intersections, or the unique id.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (this == obj)
      	return 0;
      CrossingPoint other = (CrossingPoint)obj;
      if (type == CrossingPointType.Intersection &&
          other.type == CrossingPointType.Intersection)
      {
        if ((segment1 == other.segment1 && 
            segment2 == other.segment2) ||
            (segment1 == other.segment2 && 
            segment2 == other.segment1))
          return 0;
      }
      if (point.X < other.point.X)
        return -1;
      if (point.X > other.point.X)
        return 1;
      if (point.Y < other.point.Y)
        return -1;
      if (point.Y > other.point.Y)
        return 1;

      if (this.type < other.type)
        return -1;
      if (this.type > other.type)
        return 1;

      if (type == CrossingPointType.Intersection)
      {
        if (point == other.point && ownerSegment == other.ownerSegment)
          return 0;
        if (segment1 == other.segment1)
          return segment2.CompareTo(other.segment2);
        return segment1.CompareTo(other.segment1);
      }
      return id - other.id;
    }
    
    /// <summary>
    /// Compares coordinates only; List.Contains in ComputeCrossings relies on this to skip a kept
    /// crossing at the same place.
    /// </summary>
    public override bool Equals(object obj)
    {
      return point == ((CrossingPoint)obj).point;
    }
    
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }

  /// <summary>
  /// Unlike CompareTo it never equates two distinct intersections, so sorting always gets a total
  /// order ending on the unique id.
  /// </summary>
  internal class PointsComparer : IComparer<CrossingPoint>
  {
    // primarily comparing values by the X, and secondarily by the Y, 
    //  and finally by the type (and consequently to the ID which is unique)
    public int Compare(CrossingPoint x, CrossingPoint y)
    {
      if (x == y)
      	return 0;
      if (x.point.X < y.point.X)
        return -1;
      if (x.point.X > y.point.X)
        return 1;
      if (x.point.Y < y.point.Y)
        return -1;
      if (x.point.Y > y.point.Y)
        return 1;
      if (x.type < y.type)
        return -1;
      if (x.type > y.type)
        return 1;
      return x.id - y.id;
    }  
  } // PointsComparer

}
