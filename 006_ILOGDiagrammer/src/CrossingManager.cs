/*
 * Finds where visible crossable links in a graphic container cross each other and stores those
 * crossing points on each link, using a left-to-right sweep over segment endpoints. Child change
 * and hierarchy events grow a dirty region and set a pending flag. The next Painting event runs
 * ComputeCrossings, which collects segments from the child tree in container coordinates, sweeps
 * them, maps each link's crossings back to its own geometry and assigns them only when they
 * differ. During a run, the points and segments lists, sweepX and idCount are shared with
 * CrossingPoint and CrossingSegment, and the running flag makes change events be ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer 
{

  internal class CrossingManager
  {
    /// <summary>
    /// Settings that own this manager; CrossingSegment.Intersect reads its orientation to decide
    /// which of two crossing segments owns the crossing.
    /// </summary>
    internal LinkCrossings parameters;
    GraphicContainer container;
    /// <summary>
    /// Union of render bounds, in container coordinates, of children changed since the last
    /// computation; when empty, every link is collected again.
    /// </summary>
    Rectangle2D region;
    /// <summary>
    /// True while crossing points are being computed or cleared, so change events caused by those
    /// writes do not mark the region dirty again.
    /// </summary>
    bool running;
    /// <summary>
    /// Event queue ordered by pointsComparer or CrossingPoint.CompareTo; each point's index field
    /// must match its position, and intersections are inserted during the sweep.
    /// </summary>
    List<CrossingPoint> points;
    /// <summary>
    /// Segments currently cut by the sweep line, ordered by CrossingSegment.CompareTo at sweepX;
    /// each segment's index matches its position, or is -1 once removed.
    /// </summary>
    List<CrossingSegment> segments;
    /// <summary>
    /// One key per collected link; the value stays null until the link owns its first intersection.
    /// </summary>
    Dictionary<ICrossable, List<CrossingPoint>> newCrossings;
    PointsComparer pointsComparer = new PointsComparer();
    /// <summary>
    /// Position of the event being processed; Intersect1 can move it back so that an earlier
    /// inserted intersection is handled next.
    /// </summary>
    int sweepIndex;
    /// <summary>
    /// X of the current event; CrossingSegment.CompareTo computes each segment's y at this x to
    /// order the active list.
    /// </summary>
    internal float sweepX;
    /// <summary>
    /// Counter giving unique ids to segments and points, also advanced by
    /// CrossingSegment.Intersect; ids break ties in both comparers.
    /// </summary>
    internal int idCount;
    int intersectionsCount;
    bool _computeCrossingsNeeded;

    internal CrossingManager(LinkCrossings parameters)
    {
      this.parameters = parameters;
      this.region = Rectangle2D.Empty;
    }

    internal GraphicContainer Container
    {
      get
      {
        return container;
      }
      // Handlers are detached from the old container before being attached to the new one, so
      // events are never handled twice; assigning the same container does nothing.
      set
      {
        if (value != container)
        {
          if (container != null)
          {
  	        container.ChildChanging -= 
                new GraphicChangeEventHandler(CanvasChildChanging); 
  	        container.ChildChanged -= new GraphicChangeEventHandler(
                                                CanvasChildChanged); 
  	        container.ChildrenHierarchyChanged -= new 
                                    ChildrenHierarchyChangeEventHandler(
                                                    CanvasContentsChanged); 
            container.Painting -= new EventHandler(ContainerPainting);                     
            container.Painted -= new EventHandler(ContainerPainted);                     
          }
          container = value;
          if (container != null)
          {
  	        container.ChildChanging += 
                new GraphicChangeEventHandler(CanvasChildChanging); 
  	        container.ChildChanged += new GraphicChangeEventHandler(
                                                CanvasChildChanged); 
  	        container.ChildrenHierarchyChanged += new 
                                    ChildrenHierarchyChangeEventHandler(
                                                    CanvasContentsChanged); 
            container.Painting += new EventHandler(ContainerPainting);
            container.Painted += new EventHandler(ContainerPainted);
          }
        }
      }
    }

    /// <summary>
    /// Records the child's bounds before it changes, so crossings at its old place fall inside the
    /// region and are recomputed; only the Changed handler requests a computation.
    /// </summary>
    void CanvasChildChanging(object sender, GraphicChangeEventArgs args)
    {
      if (running)
        return;
  		Rectangle2D geom = GetBounds(args.Source);
      if (region.IsEmpty)
        region = geom;
      else
  		  region = Rectangle2D.Union(region, geom);
    }

    /// <summary>
    /// Adds the bounds after the change, so the region covers both the old and new position, then
    /// requests a recomputation.
    /// </summary>
    void CanvasChildChanged(object sender, GraphicChangeEventArgs args)
    {
      if (running)
        return;
  		Rectangle2D geom = GetBounds(args.Source);
      if (region.IsEmpty)
        region = geom;
      else
  		  region = Rectangle2D.Union(region, geom);
  		_computeCrossingsNeeded = true;
    }

    /// <summary>
    /// Hierarchy changes request a computation without extending the region.
    /// </summary>
    void CanvasContentsChanged(object sender, 
        ChildrenHierarchyChangeEventArgs args)
    {
      if (running)
        return;
     _computeCrossingsNeeded = true;
  	}

    /// <summary>
    /// Marks crossings as stale and repaints, so ContainerPainting performs the computation.
    /// </summary>
    internal void InvalidateCrossings()
    {
      _computeCrossingsNeeded = true;
      if (container != null)
        container.Invalidate();
    }
  
    /// <summary>
    /// Computes at most once per paint; the region is cleared only afterwards because
    /// ComputeCrossings uses it to filter links and keep old crossings.
    /// </summary>
    void ContainerPainting(object sender, EventArgs e)
    {
      if (_computeCrossingsNeeded)
      {
        ComputeCrossings();
        // reset AFTER compute crossings (to avoid multi compute crossings)
        region = Rectangle2D.Empty;
        _computeCrossingsNeeded = false;
      }
    }

    /// <summary>
    /// Clearing the flag after painting means a request raised during the paint itself does not
    /// trigger a computation on the next paint.
    /// </summary>
    void ContainerPainted(object sender, EventArgs e)
    {
      _computeCrossingsNeeded = false;
    }

    internal void ComputeCrossings()
    {
      // If any ancestor has crossings enabled, this container's links are handled by that
      // ancestor's manager, whose AddSegments recurses into visible child containers.
      for (GraphicContainer gc = container.Parent; gc != null; gc=gc.Parent)
      {
        LinkCrossings lc = gc.LinkCrossingsInternal;
        if (lc != null && lc.Enabled == LinkCrossingsEnableMode.Enabled)
          return;
      }

      try
      {
        // Set inside try so the finally block resets it even when Sweep throws.
        running = true;
        intersectionsCount = 0;
        points = new List<CrossingPoint>();
        segments = new List<CrossingSegment>();
        newCrossings = new Dictionary<ICrossable, List<CrossingPoint>>();

  	    idCount = 0;
  	    LinkCrossings lcs = container.LinkCrossingsInternal;
  	    AddSegments(container, lcs != null && 
                     lcs.Enabled == LinkCrossingsEnableMode.Enabled);
        
        // Nothing collected: buffers are released and all existing crossing points stay as they
        // are.
        if (points == null || points.Count == 0)
        {
          points = null;
          segments = null;
          newCrossings = null;
          return;
        }
        
        Sweep();
        points.Clear();
        points = null;
        segments.Clear();
        segments = null;
        
        foreach (KeyValuePair<ICrossable, List<CrossingPoint>> entry in newCrossings)
        {
          ICrossable crossable = entry.Key;
          CrossingPoint[] oldCrossings = crossable.CrossingPoints;
          List<CrossingPoint> list = entry.Value;
          Transform t = Transform.Identity;
          bool changed = false;
          // Crossings were found in container coordinates after ChildTransform; t2 inverts
          // geometry-to-container times ChildTransform to bring each point back into the link's
          // own geometry space.
          if (list != null && list.Count > 0)
          {
            changed = true;
            t = ((GraphicObject)crossable).GetGeometryToContainerTransform(container);
            Transform t2 = t * container.ChildTransform;
            t2 = t2.Inverse();
            foreach (CrossingPoint cp in list)
            {
              cp.point = t2.TransformPoint(cp.point);
              // After this swap segment1 is always this link's segment and segment2 the other
              // link's, which the comparison below relies on.
              if (crossable == cp.segment2.owner)
              {
                CrossingSegment seg = cp.segment1;
                cp.segment1 = cp.segment2;
                cp.segment2 = seg;
              }
            }
          }
          // With a partial region, old crossings (stored in geometry space, mapped by t) that lie
          // outside the region were not swept again and are kept; those inside are dropped unless
          // found again.
          if (oldCrossings != null && !region.IsEmpty)
          {
            if (!changed)
              t = ((GraphicObject)crossable).GetGeometryToContainerTransform(container);
            foreach (CrossingPoint cp in oldCrossings)
            {
              Point2D pt = t.TransformPoint(cp.point);
              Rectangle2D bounds = region;
              // Inflating by one unit counts points on the region border as inside, so they are
              // replaced rather than kept next to a recomputed copy.
              bounds.Inflate(1, 1);
              if (!bounds.Contains(pt))
              {
                // Contains uses CrossingPoint.Equals, which compares coordinates only, so a kept
                // crossing at the same place as a new one is skipped.
                if (list == null)
                  list = new List<CrossingPoint>();
                else if (list.Contains(cp))
                  continue;

                list.Add(cp);
              }
            }
          }
          CrossingPoint[] newCrossings1 = list != null ? list.ToArray() : null;
          if (newCrossings1 != null && newCrossings1.Length > 1)
            Array.Sort(newCrossings1, pointsComparer);
          // Same count: the crossings are compared pairwise by other link and position, and the
          // property is assigned at the first difference, so unchanged links are not reassigned.
          if (oldCrossings != null && 
              newCrossings1 != null && 
              oldCrossings.Length == newCrossings1.Length)
          {
            for (int i = 0; i < oldCrossings.Length; i++)
            {
              CrossingPoint crossing1 = oldCrossings[i];
              CrossingPoint crossing2 = newCrossings1[i];
              if (crossing1.segment2.owner != crossing2.segment2.owner ||
                  crossing1.point != crossing2.point)
              {
                crossable.CrossingPoints = ToLink((GraphicObject)crossable, newCrossings1);
                break;
              }
            }            
          }
          else if (oldCrossings != null || newCrossings1 != null)
            crossable.CrossingPoints = ToLink((GraphicObject)crossable, newCrossings1);
        }
        newCrossings.Clear();
        newCrossings = null;
      }

      finally
      {
        running = false;
      }
    }
    
    /// <summary>
    /// Render bounds in this manager's container coordinates, taking the parent's transform to that
    /// container, or identity when the object has no parent.
    /// </summary>
    Rectangle2D GetBounds(GraphicObject obj)
    {
  	  Transform t = obj.Parent != null ? 
  	                obj.Parent.GetTransformToContainer(container) : 
  	                Transform.Identity;
      return obj.GetRenderBounds(t);
    }

    /// <summary>
    /// Recurses through nested containers; a container's own mode overrides the inherited flag:
    /// Disabled turns collection off, Enabled on, and LikeParent keeps the caller's value, e.g. a
    /// LikeParent container inside a Disabled one is skipped.
    /// </summary>
    void AddSegments(GraphicContainer container, bool enabled)
    {
      LinkCrossings l = container.LinkCrossingsInternal;
      LinkCrossingsEnableMode m = l != null ? l.Enabled : LinkCrossingsEnableMode.LikeParent;
      enabled = m switch
      {
          LinkCrossingsEnableMode.Disabled => false,
          LinkCrossingsEnableMode.Enabled => true,
          _ => enabled,
      };
      
  	  foreach (GraphicObject go in container.Children)
  	  {
  	    if (points == null)
  	      return;
  	      
  		  ICrossable crossable = go as ICrossable;
  		  if (crossable != null && enabled &&
  		      crossable.CrossingsEnabled && 
  		      go.IsVisible)
  		  {
  		    // With a dirty region, only links whose bounds touch it are collected; the others keep
  		    // their crossings because they never enter newCrossings.
  		    if (!region.IsEmpty)
  		    {
  		      if (!GetBounds(go).IntersectsWith(region))
  		        continue;
          }
  		  
  		    Point2D[] link = crossable.CrossingSegments;
  		    // Link points go into top container coordinates: the object's transform, then this
  		    // container's transform to the top container, with ChildTransform applied only at the
  		    // top level.
  		    Transform tt = container.GetTransformToContainer(this.container);
          if (container == this.container)
            tt *= container.ChildTransform;
  		    tt = go.Transform * tt;
  		    tt.TransformPoints(link);

    		  AddSegments(crossable, link);
    		  // Registered with a null list so the final loop visits each collected link, even one
    		  // with no new crossing, and can clear its old crossings.
    		  newCrossings.Add(crossable, null);
    		}
    		else if (go is GraphicContainer gcontainer && gcontainer.IsVisible)
    		  AddSegments(gcontainer, enabled);
  		}
    }
    
    /// <summary>
    /// Each consecutive pair of points gives one segment with two endpoint events, so n points give
    /// n-1 segments and use three ids each; fewer than two points add nothing.
    /// </summary>
    void AddSegments(ICrossable owner, Point2D[] points)
    {
      for (int i = 0; i < points.Length - 1; i++)
      {
        CrossingSegment segment = new CrossingSegment(
                this, idCount++, owner, i);
        Point2D p1 = points[i];
        Point2D p2 = points[i + 1];
        CrossingPoint cp1 = new CrossingPoint(
                                idCount++, p1, segment);
        this.points.Add(cp1);
        CrossingPoint cp2 = new CrossingPoint(
                                idCount++, p2, segment);
        this.points.Add(cp2);

        // Both endpoints still have the Left type from the constructor, so the comparison falls to
        // coordinates and then id; e.g. (5,0)-(2,3) makes cp2 the left point because 2 < 5.
        if (cp1.CompareTo(cp2) < 0)
        {
          cp1.type = CrossingPointType.Left;
          cp2.type = CrossingPointType.Right;
          segment.left = cp1;
          segment.right = cp2;
        }
        else
        {
          cp1.type = CrossingPointType.Right;
          cp2.type = CrossingPointType.Left;
          segment.left = cp2;
          segment.right = cp1;
        }
        // top and bottom give the segment's vertical extent, which CrossingSegment.CompareTo
        // checks before computing y values.
        if (p1.Y < p2.Y)
        {
          segment.top = p1.Y;
          segment.bottom = p2.Y;
        }
        else
        {
          segment.top = p2.Y;
          segment.bottom = p1.Y;
        }
      }
    }

    /// <summary>
    /// Sorts the events, numbers them, then walks them left to right: a left endpoint inserts its
    /// segment and tests its neighbours, a right endpoint removes it and tests the neighbours that
    /// become adjacent, and an intersection records the crossing and swaps the two segments.
    /// </summary>
    void Sweep()
    {
      points.Sort(pointsComparer);
      for (int i = 0; i < points.Count; i++)
        points[i].index = i;
      for (sweepIndex = 0; sweepIndex < points.Count; sweepIndex++)
      {
        CrossingPoint current = points[sweepIndex];
        // already proceeded by an Intersection?
        if (current.consumed)
          continue;
        sweepX = current.point.X;
        if (current.type == CrossingPointType.Left)
        {
          CrossingSegment seg = current.segment1;
          // add current segment
          AddSegment(seg);  
          // The index is set by BinaryInsert, so the neighbours are the entries just above and
          // below in the active list.
          int index = seg.index;
          CrossingSegment seg1 = index > 0 ? segments[index - 1] : null;
          CrossingSegment seg2 = (index < (segments.Count - 1)) ? 
                                     segments[index + 1] : 
                                     null;
          Intersect(seg1, seg);
          Intersect(seg, seg2);
        }
        else if (current.type == CrossingPointType.Right)
        {
          CrossingSegment seg = current.segment1;
          int index = seg.index;
          // A right endpoint whose segment is not in the active list makes the whole computation
          // fail.
          if (index < 0)
            throw new Exception("Segment E " + seg.ToString() + " not found!");
          CrossingSegment seg1 = index > 0 ? segments[index - 1] : null;
          CrossingSegment seg2 = (index < (segments.Count - 1)) ? 
                              segments[index + 1] : 
                              null;
          // Remove E
          RemoveSegment(seg);
          Intersect(seg1, seg2);
        }
        else // intersection
        {
          intersectionsCount++;
          // The owner is always a key here because every collected link is registered in
          // AddSegments.
          List<CrossingPoint> crossings = 
              newCrossings[current.ownerSegment.owner];
          if (crossings == null)
          {
            crossings = new List<CrossingPoint>();
            newCrossings[current.ownerSegment.owner] = crossings;
          }
          crossings.Add(current);
          
          // inversed restores the order in which Intersect was called, since the intersection
          // constructor stores the higher-id segment first.
          CrossingSegment seg1 = current.inversed ? 
                                 current.segment2 : 
                                 current.segment1;
          CrossingSegment seg2 = current.inversed ? 
                                 current.segment1 : 
                                 current.segment2;
          // swap only when neither segment is vertical
          if (seg1.left.point.X != seg1.right.point.X &&
              seg2.left.point.X != seg2.right.point.X)
          {
            Swap(seg1, seg2);
            // move down seg2
            int index = seg2.index;
            CrossingSegment seg2prev = index > 0 ? segments[index - 1] : null;
            // move up seg1
            index = seg1.index;
            CrossingSegment seg1next = (index < (segments.Count - 1)) ? 
                              segments[index + 1] : 
                              null;
            Intersect(seg2prev, seg2);
            Intersect(seg1, seg1next);
          }
        }
        // Marked so the event is skipped if Intersect1 rewinds sweepIndex before it.
        current.consumed = true;
      }        
    }

    /// <summary>
    /// Exchanges two active segments and their indexes; does nothing if either was already removed.
    /// </summary>
    void Swap(CrossingSegment segE1, CrossingSegment segE2)
    {
      int index1 = segE1.index, index2 = segE2.index;
      if (index1 < 0 || index2 < 0)
        return;
      segments[index1] = segE2;
      segments[index2] = segE1;
      segE2.index = index1;
      segE1.index = index2;
    }

    /// <summary>
    /// Null-safe neighbour test; a vertical seg1 is also tested against the segments after seg2
    /// while their last computed y is below seg1's right y, since a vertical segment can cross
    /// several of them at the same x.
    /// </summary>
    void Intersect(CrossingSegment seg1, CrossingSegment seg2)
    {
      if (seg1 != null && seg2 != null)
      {
        Intersect1(seg1, seg2);

        if (seg1.left.point.X == seg1.right.point.X)
        { // if vertical line also intersect following lines
          // starting just after seg2
          for (int i = seg2.index + 1; i < segments.Count; i++)
          {
            CrossingSegment s = segments[i];
            if (!(s.y < seg1.right.point.Y))
              break;
            Intersect1(seg1, s);
          }
        }
        
      }
    }

    /// <summary>
    /// A new point at or before the current position sets sweepIndex just before it, so the loop's
    /// increment processes it next; e.g. sweepIndex 7 and new index 5 give 4, then 5.
    /// </summary>
    void Intersect1(CrossingSegment seg1, CrossingSegment seg2)
    {
      CrossingPoint cp = seg1.Intersect(seg2);
      if (cp != null)
      {
        if (AddPoint(cp))
        {
          if (cp.index <= sweepIndex)
            sweepIndex = cp.index - 1;
        }
      }
    }

    /// <summary>
    /// Returns false when an equal point is already queued, which for intersections means the same
    /// segment pair, so each pair is recorded once.
    /// </summary>
    bool AddPoint(CrossingPoint p)
    {
      return BinaryInsert(points, p, true);
    }

    void AddSegment(CrossingSegment seg)
    {
      BinaryInsert(segments, seg, false);
    }
    
    /// <summary>
    /// Binary search for the insertion place, then renumbers indexes from there to the end; e.g.
    /// inserting between a and b in [a,b,c] checks b (smaller, end 0), then a (greater, begin
    /// equals end) and inserts at 1. Equal points are rejected; an equal segment is inserted at the
    /// match.
    /// </summary>
    static bool BinaryInsert(IList list, IComparable obj, bool points)
    {
      int count = list.Count;
      int index, cmp;
      if (count == 0)
      {
        index = 0;
        cmp = 0;
      }
      else
      {
        int begin = 0, end = list.Count - 1;
        while (true)
        {
          index = (begin + end) / 2;
          cmp = obj.CompareTo(list[index]);
          if (cmp == 0)
          {
            if (!points)
              break;
            return false;
          }
          if (begin == end)
          {
            if (cmp > 0)
              index = begin + 1;
            break;
          }
          if (cmp < 0)
            end = index > begin ? index - 1: index;
          else
            begin = index + 1;
        }
      }
      if (index < list.Count)
        list.Insert(index, obj);
      else
        list.Add(obj);
      for (int i = index; i < list.Count; i++)
      {
        object o = list[i];
        if (points)
          ((CrossingPoint)o).index = i;
        else
          ((CrossingSegment)o).index = i;
      }
      return true;
    }
    
    void RemovePoint(CrossingPoint p)
    {
      points.RemoveAt(p.index);
      for (int i = p.index; i < points.Count; i++)
        points[i].index--;
    }
    
    /// <summary>
    /// Shifts the following indexes down and sets -1 on the removed segment, which Swap treats as
    /// inactive.
    /// </summary>
    void RemoveSegment(CrossingSegment segE)
    {
      segments.RemoveAt(segE.index);
      for (int i = segE.index; i < segments.Count; i++)
        segments[i].index--;
      segE.index = -1;
    }
    
    /// <summary>
    /// Returns the array as is; the link argument is not used.
    /// </summary>
    static CrossingPoint[] ToLink(GraphicObject link, CrossingPoint[] points)
    {
  	    return points;
    }

    /// <summary>
    /// Clears crossing points through the child tree, recursing only into children that are not
    /// crossable; this container's manager is marked running meanwhile so its handlers ignore these
    /// writes, and the previous value is restored afterwards.
    /// </summary>
    internal static void ClearCrossings(GraphicContainer container)
    {
      LinkCrossings lc = container.LinkCrossingsInternal;
      bool saveRunning = false;
      try
      {
        if (lc != null && lc.manager != null)
        {
          saveRunning = lc.manager.running;
          lc.manager.running = true;
        }

  	    foreach (GraphicObject go in container.Children)
  	    {
  		    if (go is ICrossable crossable && 
  		        crossable.CrossingPoints != null)
  		      crossable.CrossingPoints = null;
          else if (go is GraphicContainer graph)
            CrossingManager.ClearCrossings(graph);
  		  }
  	  }
  	  finally
  	  {
        if (lc != null && lc.manager != null)
          lc.manager.running = saveRunning;
  	  }
    }
  }

}
