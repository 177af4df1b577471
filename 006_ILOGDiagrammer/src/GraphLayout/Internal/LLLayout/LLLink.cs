namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout {

    using Graph = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLGraph;
    using Grid = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLGrid;
    using GridLine = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLGridLine;
    using GridSegment = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLGridSegment;
    using Link = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLLink;
    using TerminationPoint = ILOG.Diagrammer.GraphLayout.Internal.LLLayout.LLTerminationPoint;
    using System;
    
    //Represents a link which is to be routed on a grid.
    internal sealed class LLLink {
  
      //The LayoutGraph being layed out.
      private LLGraph _graph;
      //The link object in the model to which this link data refers.
      private System.Object _linkObject;
      //The node object in the model which is at the beginning of the link.
      private System.Object _fromNode;
      //The node object in the model which is at the end of the link.
      private System.Object _toNode;
      //The bounding rect of the from node.
      private InternalRect _fromRect;
      //The bounding rect of the to node.
      private InternalRect _toRect;
      //The actual fixed point for the start location of the link or null, if there is no such point.
      private InternalPoint _fromPoint;
      //The actual fixed point for the end location of the link or null, if there is no such point.
      private InternalPoint _toPoint;
      //The array of start points, which might serve as a start point for the link.
      private TerminationPoint[] _startPoints;
      //The array of end points, which might serve as an end point for this link.
      private TerminationPoint[] _endPoints;
      //Index of the current start point in the array of start point candidates.
      private int _actStartPointIndex;
      //Index of the current end points in the array of end point candidates.
      private int _actEndPointIndex;
      //True, if the link is currently modeled as a direct line and
      //no orthogonal route is considered.
      private bool _direct;
      //True, if this link is frozen and therefore will never be rerouted.
      private bool _frozen;
      //Base coordinates of the grid that was used to route this link, in the grid of the layout it is 0,0.
      //They will be used to calculate the correct grid index if we reshape the link after the grid was shifted.
      private float[] _gridBaseCoord;
      //Tells the start direction of the first segment of this link. 0, if horizontal, and 1, if vertical.
      private int _startDir;
      //Prefered side of this link if it is connected with a port: one of
      //LLTerminationPoint.EAST, LLTerminationPoint.WEST, LLTerminationPoint.SOUTH, or LLTerminationPoint.NORTH
      private int _preferedSide;
      //The value used to sort the links into the correct routing order.
      private double _sortValue;
  
      //The following fields are null, if this link is not routet yet.
      //The route of this link, we store all values into an array. The first entry is the horizontal distance for the
      //first segment to the position of the start point. All other entries are just the horizontal and
      //vertical distances of all following actual segments. The sign of this value tells the segment direction.
      //If the direction of the segment changes with respect to the direction of the previous segment
      //the sign changes. All segments are orthogonal and their direction alternates between horizontal and vertical.
      //The horizontal direction is the first direction.
      private int[] _segments;
      //For every segment there is a flag telling, whether there was an obstacle in the previous bend. These flags
      //are stored at the same index in this array as the associtated value in the _segments array.
      private bool[] _prevObstacle;
      //For every segment there is a flag telling, whether there was an obstacle at the following bend of the
      //segment. These flags are stored at the same index in this array, where the end bend stands in the
      //_segments array.
      private bool[] _nextObstacle;
      //Bounding box of the whole route, if it was a straight line.
      private int[] _bbox;
  
      //Constructor.
      internal LLLink(LLGraph graph, System.Object link) {
        _graph = graph;
        _linkObject = link;
  
        //fill the rest
        IGraphModel model = graph.GetModel();
        LongLinkLayout layout = graph.GetLayout();
  
        _fromNode = model.GetFrom(link);
        _toNode = model.GetTo(link);
        _fromRect = layout.GetNodeBoxForConnection(_fromNode);
        _toRect = layout.GetNodeBoxForConnection(_toNode);
  
        bool fromFixed = layout.IsFromPointFixed(link);
        bool toFixed = layout.IsToPointFixed(link);
        // When neither end is fixed both fields stay at their default null, so the from and to
        // points can be chosen by the layout.
        if (fromFixed || toFixed) {
          //We need the points.
          InternalPoint[] points = GraphModelUtil.GetLinkPoints(model, link);
          if (fromFixed) {
            // Only the first model point is kept as the fixed start; the link is assumed to carry
            // at least one point when either end is fixed.
            _fromPoint = points[0];
          } else {
            _fromPoint = null;
          }
          if (toFixed) {
            // The last model point becomes the fixed end; with a single point, both ends take the
            // same point.
            _toPoint = points[points.Length - 1];
          } else {
            _toPoint = null;
          }
        }
  
        _startPoints = null;
        _endPoints = null;
  
        int linkstyle = (int) layout.LinkStyle;
        // Style 4 on the layout forces every link direct; style 99 defers to the per-link style,
        // so only links marked Direct become direct lines.
        _direct = linkstyle == 4
            || (linkstyle == 99
                && (layout.GetLinkStyle(link) == LinkLayoutLinkStyle.Direct));
        //Self loop always routed orthogonal.
        if (IsSelfLoop()) {
          // A self loop has the same from and to rectangle, so a direct line would collapse onto
          // one node; it is forced orthogonal whatever the style says.
          _direct = false;
        }
        //Was not yet routed.
        _segments = null;
        _prevObstacle = null;
        _nextObstacle = null;
        // The base stays 0,0 until candidates are set, so GetGridCorrection returns 0 for a link
        // whose termination points were never assigned.
        _gridBaseCoord = new float[2];
        _gridBaseCoord[0] = 0;
        _gridBaseCoord[1] = 0;
        _bbox = null;
        _frozen = false;
        _preferedSide = 0;
        _sortValue = 0.0;
      }
  
      //Destructor.
      internal void Dispose() {
        _fromPoint = null;
        _toPoint = null;
        _startPoints = null;
        _endPoints = null;
        _segments = null;
        _prevObstacle = null;
        _nextObstacle = null;
        _bbox = null;
  
        _graph = null;
        _linkObject = null;
        _fromNode = null;
        _toNode = null;
        _gridBaseCoord = null;
      }
  
      //Returns the LayoutGraph the link belongs to.
      private Graph GetGraph() {
        return _graph;
      }
  
      //The link object this LLLink is built for.
      internal System.Object GetLinkObject() {
        return _linkObject;
      }
  
      //Start point of the edge.
      internal System.Object GetFromNode() {
        return _fromNode;
      }
  
      //End point of the edge.
      internal System.Object GetToNode() {
        return _toNode;
      }
  
      //Bounding rectangle of the from node.
      internal InternalRect GetFromRect() {
        return _fromRect;
      }
  
      //Bounding rectangle of the to node.
      internal InternalRect GetToRect() {
        return _toRect;
      }
  
      //Tells, whether this link could also be routed straight by best effort, i.e. if both endpoincts are independently
      //changeable.
      internal bool IsCandidateForStraightRoute() {
        // True when the two rectangles overlap in their x extent or in their y extent, because
        // then a single straight horizontal or vertical line can join them. Example: from x 0..10
        // and to x 8..30 share x 8..10.
        return ((_fromRect.X <= _toRect.X + _toRect.Width) && (_toRect.X <= _fromRect.X + _fromRect.Width))
               || ((_fromRect.Y <= _toRect.Y + _toRect.Height) && (_toRect.Y <= _fromRect.Y + _fromRect.Height));
      }
  
      //Returns true, if the link starts at the same node it ends at.
      internal bool IsSelfLoop() {
        return _fromNode == _toNode;
      }
  
      //Returns the start point of the link or null, if the first point can be changed by the algorithm.
      internal InternalPoint GetFromPoint() {
        return _fromPoint;
      }
  
      //Sets the start point of the link or null, if the first point can be changed by the algorithm.
      internal void SetFromPoint(InternalPoint p) {
        _fromPoint = p;
      }
  
      //Returns the end point of the link or null, if the last point can be changed by the algorithm.
      internal InternalPoint GetToPoint() {
        return _toPoint;
      }
  
      //Sets the end point of the link or null, if the last point can be changed by the algorithm.
      internal void SetToPoint(InternalPoint p) {
        _toPoint = p;
      }
  
      //Return true, if the start point of this link cannot be changed by the layout.
      internal bool IsFromPointFixed() {
        return !(_fromPoint == null);
      }
  
      //Return true, if the end point of this link cannot be changed by the layout.
      internal bool IsToPointFixed() {
        return !(_toPoint == null);
      }
  
      //Returns the list of possible start candidates for this link. The termination points of
      //the list are stored in the order of a clockwise tour around the from rectangle.
      internal TerminationPoint[] GetStartPoints() {
        return _startPoints;
      }
  
      //Returns the current start point of this link.
      internal TerminationPoint GetActStartPoint() {
        // Valid only after SetStartPoints and a start index inside that array; otherwise the
        // lookup throws.
        return _startPoints[_actStartPointIndex];
      }
  
      //Sets the current possible start points for this link.
      internal void SetStartPoints(TerminationPoint[] points, int numberOfPoints) {
        //Shrink the store to the number of elements we got.
        _startPoints = new TerminationPoint[numberOfPoints];
        int i;
        for (i = 0; i < numberOfPoints; i++) {
          _startPoints[i] = points[i];
        }
        Grid grid = GetGraph().GetGrid();
        // The grid minimum is remembered here so a later GetGridCorrection can shift stored grid
        // indices when the grid origin has moved since routing.
        _gridBaseCoord[0] = grid.GetMinCoord(0);
        _gridBaseCoord[1] = grid.GetMinCoord(1);
      }
  
      //Returns the list of possible end candidates for this link. The termination points of
      //the list are stored in the order of a clockwise tour around the to rectangle.
      internal TerminationPoint[] GetEndPoints() {
        return _endPoints;
      }
  
      //Returns the current end point of this link.
      internal TerminationPoint GetActEndPoint() {
        return _endPoints[_actEndPointIndex];
      }
  
      //Sets the current possible end points for this link.
      internal void SetEndPoints(TerminationPoint[] points, int numberOfPoints) {
        //Shrink the store to the number of elements we got.
        _endPoints = new TerminationPoint[numberOfPoints];
        int i;
        for (i = 0; i < numberOfPoints; i++) {
          _endPoints[i] = points[i];
        }
        // The start and end candidates share one base; whichever of the two setters runs last
        // decides it.
        Grid grid = GetGraph().GetGrid();
        _gridBaseCoord[0] = grid.GetMinCoord(0);
        _gridBaseCoord[1] = grid.GetMinCoord(1);
      }
  
      //Sets the act start and end candidate of this link.
      internal void SetActStartAndEndCandidates(int startPointIndex,
                                                int endPointIndex) {
        _actStartPointIndex = startPointIndex;
        _actEndPointIndex = endPointIndex;
      }
  
      //Sets the act start candidate of this link.
      internal void SetActStartCandidate(int startPointIndex) {
        _actStartPointIndex = startPointIndex;
      }
  
      //Sets the act end candidate of this link.
      internal void SetActEndCandidate(int endPointIndex) {
        _actEndPointIndex = endPointIndex;
      }
  
      //Cleans all start points and sets the current start point.
      //Also, cleans all the end points and sets the act one.
      private void CleanUnusedStartAndEndPoints() {
        // After this both candidate arrays hold exactly one entry and both indices are 0, so
        // GetActStartPoint and GetActEndPoint still return the chosen points.
        TerminationPoint[] newStart = new TerminationPoint[1];
        newStart[0] = GetActStartPoint();
        _actStartPointIndex = 0;
        _startPoints = newStart;
        newStart = new TerminationPoint[1];
        newStart[0] = GetActEndPoint();
        _actEndPointIndex = 0;
        _endPoints = newStart;
      }
  
      //Tells, whether this link is currently modeled as a direct line (true) or
      //if it should be an orthogonal route (false).
      internal bool IsDirect() {
        return _direct;
      }
  
      //Returns the direction, in which the segment i extends.
      //If it returns 0 this means, that it extends in the horizontal direction.
      //If it returns 1 it extends vertical.
      internal int GetSegmentDir(int i) {
        // Directions alternate from the start direction. Example: with _startDir 1, segment 0 is
        // vertical, segment 1 horizontal and segment 2 vertical.
        return (_startDir + i) % 2;
      }
  
      //Sets the direction of the first segment.
      internal void SetSegmentStartDir(int dir) {
        _startDir = dir;
      }
  
      //Returns the direction of the first segment.
      internal int GetSegmentStartDir() {
        return _startDir;
      }
  
      //Returns the direction of the last segment.
      internal int GetSegmentEndDir() {
        // Requires a stored route; _segments is null before routing and this throws.
        return (_startDir + _segments.Length - 1) % 2;
      }
  
      //Gets the correction, that has to be applied to a loaded grid position,
      //if the grid position origins have changed compared to saving.
      internal int GetGridCorrection(int dir) {
        Grid grid = GetGraph().GetGrid();
        // The offset is the distance between the origin at routing time and the current grid
        // origin, in coordinates.
        float offset = _gridBaseCoord[dir] - grid.GetMinCoord(dir);
        float gridDist = grid.GetGridDist(dir);
        // The offset is rounded toward a whole number of grid steps, rounding up from 0.6 of a
        // step. Example: grid distance 10, offset 16 gives (16+4)/10 = 2, while offset 15 gives 1.
        // Truncation toward zero makes negative offsets round differently.
        return (int) (((offset + 0.4 * gridDist) / gridDist));
      }
  
      //i points to bend number i on the route. The first call must provide 0 and each
      //call on i+1. Returns true, if there is another bend, in such a case the coordinates
      //are delivered in the given point array. Returns false, if the next bend would be
      //out of range.
      internal bool GetNextBend(int[] point, int i) {
        if (i == 0) {
          //Compute the start point.
          CalcRealStartPointOnGrid(point);
          // The start is built from the stored termination indices, so it is shifted by the grid
          // correction to match the current grid.
          point[0] = point[0] + GetGridCorrection(0);
          point[1] = point[1] + GetGridCorrection(1);
          return true;
        } else if (i <= _segments.Length) {
          // Each later bend moves only along the segment's own axis by its signed length, so the
          // other coordinate carries over from the previous bend. The caller must therefore pass
          // back the same point array on each call.
          point[GetSegmentDir(i - 1)] = point[GetSegmentDir(i - 1)] + _segments[i - 1];
          return true;
        }
        return false;
      }
  
      //i points to bend number i on the route. The first call must provide _segments.length and each
      //call on i-1. Returns true, if there is another bend, in such a case the coordinates
      //are delivered in the given point array. Returns false, if the next bend would be
      //out of range.
      internal bool GetPrevBend(int[] point, int i) {
        if (i == _segments.Length) {
          //Compute the end point.
          CalcRealEndPointOnGrid(point);
          point[0] = point[0] + GetGridCorrection(0);
          point[1] = point[1] + GetGridCorrection(1);
          return true;
        } else if (i >= 0) {
          // This walks backwards by subtracting segment i. It relies on the same array being fed
          // back from the previous call, beginning at the end point.
          point[GetSegmentDir(i)] = point[GetSegmentDir(i)] - _segments[i];
          return true;
        }
        return false;
      }
  
      //Returns the computed segments of this link. This means, that it returns null,
      //if it was not yet routed or an array representing the segments as described in
      //the _segments variable.
      internal int[] GetSegments() {
        return _segments;
      }
  
      //Returns the prev obstacle flags of this link. This array must be the same length as
      //the _segments array. Each element corresponds to the element in the _segment array
      //at the same index. It represents, whether there was an obstacle in the bend right before
      //the corresponding segment. This means, each element of _segments can be seen as a
      //beginning of a segment. The prevObstacleFlags determine, whether there was an obstacle
      //in the bend right before a segment starts. The nextObstacleFlags then determine, whether
      //there is an obstacle in the next bend, i.e. where the segment ends.
      internal bool[] GetPrevObstacleFlags() {
        return _prevObstacle;
      }
  
      //Returns the next obstacle flags of this link. Each element corresponds to the element
      //in the _segment array at the same index. It represents, whether there was an obstacle
      //in the bend right at the end of the corresponding segment.
      internal bool[] GetNextObstacleFlags() {
        return _nextObstacle;
      }
  
      //Sets the computed segments of this link. The segments parameter must hold all segments
      //in a row returning true for the getNextSegment method.
      internal void SetSegments(int[] segments, bool[] prevObstacleFlags, bool[] nextObstacleFlags) {
        _segments = segments;
        _prevObstacle = prevObstacleFlags;
        _nextObstacle = nextObstacleFlags;
      }
  
      //Tells, whether there was an intersection obstacle in the previous bend
      //of bend i. If there is no bend returns true.
      internal bool StartsAtObstacle(int i) {
        // An index outside the route counts as an obstacle, so the route ends behave as if they
        // were blocked.
        if (i < 0 || i >= _prevObstacle.Length) {
          return true;
        }
        return _prevObstacle[i];
      }
  
      //Tells, whether there was an intersection obstacle in the bend on which
      //bend i ends. If there is no bend returns true.
      internal bool EndsAtObstacle(int i) {
        if (i < 0 || i >= _nextObstacle.Length) {
          return true;
        }
  
        return _nextObstacle[i];
      }
  
      //Returns whether this link needs to be rerouted.
      internal bool NeedsRoute() {
        return _segments == null;
      }
  
      //Returns whether this link is frozen.
      internal bool IsFrozen() {
        return _frozen;
      }
  
      //Sets the frozen attribute of this link. A frozen link is not rerouted if the layout is reused.
      internal void SetFrozen(bool frozen) {
        _frozen = frozen;
      }
  
      //Returns the sort value of this link.
      internal double GetSortValue() {
        return _sortValue;
      }
  
      //Sets the sort value of this link.
      internal void SetSortValue(double val) {
        _sortValue = val;
      }
  
      //Returns the prefered side of this link if it is connected with a port: one of
      //LLTerminationPoint.EAST, LLTerminationPoint.WEST, LLTerminationPoint.SOUTH, or LLTerminationPoint.NORTH
      internal int GetPreferedSide() {
        return _preferedSide;
      }
  
      //Sets the prefered side of this link.
      internal void SetPreferedSide(int side) {
        _preferedSide = side;
      }
  
      //Clears the bounding box information of this link.
      internal void MarkLinkChanged() {
        _bbox = null;
      }
  
      //Returns the bounding box of this link's route.
      internal int[] GetBounds() {
        if (_bbox == null) {
          UpdateBoundingBox();
        }
        return _bbox;
      }
  
      //Returns whether the route you get getting the segments by calling getNext on
      //this and its previous bend intersects with the smallest rectangle, which coveres the
      //route of the next link.
      internal bool MayIntersect(Link link) {
        if (_bbox == null) {
          UpdateBoundingBox();
        }
        if (link._bbox == null) {
          link.UpdateBoundingBox();
        }
        // This is the usual interval-overlap test on x and then on y; boxes that only touch still
        // count as intersecting.
        return (_bbox[0] <= link._bbox[1])
               && (link._bbox[0] <= _bbox[1])
               && (_bbox[2] <= link._bbox[3])
               && !(link._bbox[2] > _bbox[3]);
      }
      internal bool MayIntersect(int[] inputBox) {
        if (_bbox == null) {
          UpdateBoundingBox();
        }
        return (_bbox[0] <= inputBox[1])
               && (inputBox[0] <= _bbox[1])
               && (_bbox[2] <= inputBox[3])
               && !(inputBox[2] > _bbox[3]);
      }
  
      //Updates the bounding box information of this link.
      //[] minX, maxX, minY, maxY
      internal void UpdateBoundingBox() {
        _bbox = new int[4];
        _bbox[0] = int.MaxValue;
        // The max values start at -1, not int.MinValue, so any bend with a negative grid index
        // would leave the maxima unchanged.
        _bbox[1] = -1;
        _bbox[2] = int.MaxValue;
        _bbox[3] = -1;
        int[] point = new int[2];
        int i = 0;
        // The loop visits the start point plus one bend for each segment, so the box covers every
        // corner of the orthogonal route.
        while (GetNextBend(point, i++)) {
          if (point[0] < _bbox[0]) {
            _bbox[0] = point[0];
          }
          if (point[0] > _bbox[1]) {
            _bbox[1] = point[0];
          }
          if (point[1] < _bbox[2]) {
            _bbox[2] = point[1];
          }
          if (point[1] > _bbox[3]) {
            _bbox[3] = point[1];
          }
        }
      }
  
      //Cleans up the current route.
      internal void CleanRoute() {
        _segments = null;
        _prevObstacle = null;
        _nextObstacle = null;
        MarkLinkChanged();
      }
  
      //Stores the route of this link. This method assumes, that the route is orthogonal. It is
      //computed by comparing the data of the points array and the actual segment grid line start
      //indices and end indices. When points is set to null, then the method assumes, that the route is a
      //straight line between the fixed start and end points of the link.
      internal void StoreRoute(System.Collections.ArrayList points) {
        //Store segments locally.
        int i = 1;
        if (points != null) {
          // One segment for the leg from the start point, plus one for each route point. A null
          // list gives a single segment, a straight line from start to end.
          i = points.Count + 1;
        }
        _segments = new int[i];
        _prevObstacle = new bool[i];
        _nextObstacle = new bool[i];
        //Dist from list end.
        int idx = i - 1;
        //0 if the first segment is horizontal, 1 if it is vertical.
        int dir = -1;
        InternalPoint pt;
        int[] start = new int[2];
        int[] end = new int[2];
        //Our grid.
        Grid grid = GetGraph().GetGrid();
        GridSegment segment;
        bool horizontalFirst = true;
        // The first pass only needs a reference point to find the direction of the last segment.
        // It is called before dir is known, so it uses the previous _startDir through
        // GetSegmentEndDir.
        CalcRealEndPointOnGrid(end);
        if (points != null) {
          for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(points);
              iter.HasMoreElements();) {
            pt = (InternalPoint) iter.NextElement();
            start[0] = (int) pt.X;
            start[1] = (int) pt.Y;
            if ((start[0] != end[0]) || (start[1] != end[1])) {
              //We found two differing points on the route, they determine the direction of
              //the first segment.
              if (start[0] == end[0]) {
                //Segment extends in y direction.
                dir = 1;
                break;
              } else {
                //Segment extends in x direction.
                dir = 0;
                break;
              }
            } else {
              //Both points are equal so don't use them at all.
              end[0] = start[0];
              end[1] = start[1];
              horizontalFirst = !horizontalFirst;
            }
          }
        }
        CalcRealStartPointOnGrid(start);
        // No point differed from the reference, so the direction is taken from the start point
        // instead; equal x means a vertical leg.
        if (dir == -1) {
          //All routes were on the same straight line.
          if (start[0] == end[0]) {
            dir = 1;
          } else {
            dir = 0;
          }
        }
        if (horizontalFirst == false) {
          dir = 1 - dir;
        }
        // Recomputed on purpose: end was overwritten while scanning the points in the first pass.
        CalcRealEndPointOnGrid(end);
        if (points != null) {
          for (IJavaStyleEnumerator iter = TranslateUtil.Collection2JavaStyleEnum(points);
              iter.HasMoreElements();) {
            pt = (InternalPoint) iter.NextElement();
            start[0] = (int) pt.X;
            start[1] = (int) pt.Y;
            // This is a signed length along dir, from this point to the following one, which is
            // already stored as end.
            _segments[idx] = end[dir] - start[dir];
            _nextObstacle[idx] = true;
            // Grid lines outside the grid have no segment to search, so the bend keeps its
            // obstacle flag.
            if (0 <= start[1 - dir] && start[1 - dir] < grid.GetNumberOfGridLines(1 - dir)) {
              segment = grid.GetGridLine(1 - dir, start[1 - dir]).SearchSegment(end[dir]);
            } else {
              segment = null;
            }
            if (segment != null) {
              if (start[dir] < end[dir]) {
                // The free grid segment extends past the bend in the direction of travel, so
                // nothing blocks there and the flag is cleared. Zero-length legs match neither
                // branch and stay flagged.
                if (segment.GetEndIndex() > end[dir]) {
                  _nextObstacle[idx] = false;
                }
              } else if (start[dir] > end[dir] && segment.GetStartIndex() < end[dir]) {
                _nextObstacle[idx] = false;
              }
            }
            _prevObstacle[idx] = true;
            if (0 <= start[1 - dir] && start[1 - dir] < grid.GetNumberOfGridLines(1 - dir)) {
              segment = grid.GetGridLine(1 - dir, start[1 - dir]).SearchSegment(start[dir]);
            } else {
              segment = null;
            }
            if (segment != null) {
              if (start[dir] < end[dir]) {
                if (segment.GetStartIndex() < start[dir]) {
                  _prevObstacle[idx] = false;
                }
              } else if (start[dir] > end[dir] && segment.GetEndIndex() > start[dir]) {
                _prevObstacle[idx] = false;
              }
            } 
            // Each point switches to the other axis, which keeps the segments alternating for
            // GetSegmentDir.
            dir = 1 - dir;
            end[0] = start[0];
            end[1] = start[1];
            idx--;
          }
        }
        CalcRealStartPointOnGrid(start);
        // After the loop, dir is the direction of the first leg, and it becomes _startDir. The
        // segment array and the start direction therefore stay consistent.
        _segments[0] = end[dir] - start[dir];
        _startDir = dir;
        _nextObstacle[0] = true;
        if (0 <= start[1 - dir] && start[1 - dir] < grid.GetNumberOfGridLines(1 - dir)) {
          segment = grid.GetGridLine(1 - dir, start[1 - dir]).SearchSegment(end[dir]);
        } else {
          segment = null;
        }
        if (segment != null) {
          if (start[dir] < end[dir]) {
            if (segment.GetEndIndex() > end[dir]) {
              _nextObstacle[0] = false;
            }
          } else if (start[dir] > end[dir] && segment.GetStartIndex() < end[dir]) {
            _nextObstacle[0] = false;
          }
        }
        _prevObstacle[0] = true;
        if (0 <= start[1 - dir] && start[1 - dir] < grid.GetNumberOfGridLines(1 - dir)) {
          segment = grid.GetGridLine(1 - dir, start[1 - dir]).SearchSegment(start[dir]);
        } else {
          segment = null;
        }
        if (segment != null) {
          if (start[dir] < end[dir]) {
            if (segment.GetStartIndex() < start[dir]) {
              _prevObstacle[0] = false;
            }
          } else if (start[dir] > end[dir] && segment.GetEndIndex() > start[dir]) {
            _prevObstacle[0] = false;
          }
        } 
        // This must run last: the start and end point calculations above still read the chosen
        // candidates through the current indices.
        CleanUnusedStartAndEndPoints();
        MarkLinkChanged();
      }
  
      //Computes the target point in grid indices based on the endpoint and the start point candidate.
      internal void CalcRealStartPointOnGrid(int[] p) {
        Grid gridObj = GetGraph().GetGrid();
        TerminationPoint start = GetActStartPoint();
        GridSegment startSegment = start.GetSegment();
        //Compute the target point, which is the fixed topological start point
        //or the center of the from node.
        InternalPoint endPoint = GetFromPoint();
        float target;
        int dir;
        // The axis comes from the candidate's grid line when it has one; otherwise it falls back
        // to the stored start direction.
        bool horizon = GetSegmentStartDir() == 0;
        if (startSegment != null && startSegment.GetGridLine() != null) {
          horizon = startSegment.IsHorizontal();
        }
        if (horizon) {
          if (endPoint == null) {
            target = _fromRect.X + (0.5f * _fromRect.Width);
          } else {
            target = endPoint.X;
          }
          // The coordinate across the segment is the candidate's own index; only the coordinate
          // along it is moved toward the node center or the fixed point.
          p[1] = start.GetIndex(1);
          dir = 0;
        } else {
          if (endPoint == null) {
            target = _fromRect.Y + (0.5f * _fromRect.Height);
          } else {
            target = endPoint.Y;
          }
          p[0] = start.GetIndex(0);
          dir = 1;
        }
        float fromOrigin = _gridBaseCoord[dir] - gridObj.GetMinCoord(dir);
        float fromCoord = gridObj.GetGridCoord(dir, start.GetIndex(dir)) + fromOrigin;
        // The target is moved into the grid frame used at routing time. The rounding side depends
        // on whether the candidate lies beyond the target, so the index does not overshoot it.
        p[dir] = gridObj.GetGridIndex(dir, target - fromOrigin, fromCoord >= target);
      }
  
      //Computes the target point of this layout in grid distances based on the endpoint and the end point
      internal void CalcRealEndPointOnGrid(int[] p) {
        Grid gridObj = GetGraph().GetGrid();
        TerminationPoint end = GetActEndPoint();
        GridSegment endSegment = end.GetSegment();
        //Compute the target point, which is the fixed topological end point
        //or the center of the to node.
        InternalPoint endPoint = GetToPoint();
        float target; 
        int dir;
        bool horizon = GetSegmentEndDir() == 0;
        if (endSegment != null && endSegment.GetGridLine() != null) {
          horizon = endSegment.IsHorizontal();
        }
        if (horizon) {
          if (endPoint == null) {
            target = _toRect.X + (0.5f * _toRect.Width);
          } else {
            target = endPoint.X;
          }
          p[1] = end.GetIndex(1);
          dir = 0;
        } else {
          if (endPoint == null) {
            target = _toRect.Y + (0.5f * _toRect.Height);
          } else {
            target = endPoint.Y;
          }
          p[0] = end.GetIndex(0);
          dir = 1;
        }
        float toOrigin = _gridBaseCoord[dir] - gridObj.GetMinCoord(dir);
        float toCoord = gridObj.GetGridCoord(dir, end.GetIndex(dir)) + toOrigin;
        // This mirrors CalcRealStartPointOnGrid using the to node, the fixed end point and the
        // last segment's direction.
        p[dir] = gridObj.GetGridIndex(dir, target - toOrigin, toCoord >= target);
      }
      //Updates the grid information of link.
      internal void UpdateGrid() {
        // Unrouted, frozen or direct links have no orthogonal grid segments to record, so they
        // place no obstacles.
        if (NeedsRoute() || IsFrozen() || IsDirect()) {
          return;
        }
        UpdateGridImpl();
      }
      //Checks if the bounding box of this link intersects the passed in one.
      //If yes, updates the grid information of link.
      internal void UpdateGridIfIntersects(int[] bounds) {
        if (NeedsRoute() || IsFrozen() || IsDirect()) {
          return;
        }
        if (!MayIntersect(bounds)) {
          return;
        }
        UpdateGridImpl();
      }
      private void UpdateGridImpl() {
        Grid grid = GetGraph().GetGrid();
        int[] point = new int[2];
        InternalPoint p1 = new InternalPoint(0, 0);
        InternalPoint p2 = new InternalPoint(0, 0);
        int i = 0;
        // Call 0 gives the start point; every bend after it closes one segment, and that segment
        // is marked as an obstacle.
        GetNextBend(point, i++);
        p1.X = grid.GetGridCoord(0, point[0]);
        p1.Y = grid.GetGridCoord(1, point[1]);
        while (GetNextBend(point, i++)) {
          p2.X = grid.GetGridCoord(0, point[0]);
          p2.Y = grid.GetGridCoord(1, point[1]);
          grid.SetObstacle(p1, p2);
          p1.X = p2.X;
          p1.Y = p2.Y;
        }
      }
      //Starts the reshapeLink method of the associated model either with a directly computed
      //point position list to connect to the given start and point 0 of the link route or with the
      //computed link route of this link.
      internal void ReshapeLink(bool updateGrid, bool redraw) {
  
        if (IsFrozen()) {
          //Don't reshape frozen links.
          return;
        }
        if (NeedsRoute()) {
          return; // Don't route links, which didn't fit.
        }
        LLGraph graph = GetGraph();
        LongLinkLayout layout = graph.GetLayout();
        IGraphModel model = layout.GetGraphModel();
        System.Object link = GetLinkObject();
        InternalPoint start = GetFromPoint(), end = GetToPoint();
        
        Grid grid = graph.GetGrid();
        int x1 = 0, y1 = 0;
        int x2 = 0, y2 = 0;
        
        InternalPoint[] temp;
        bool makeZ = false;
        bool horizon, prevHorizon;
        float x, y;
        TerminationPoint s, t;
        int sSide, tSide;
        int size;
        if (IsDirect()) {
          s = GetActStartPoint();
          t = GetActEndPoint();
          sSide = s.GetSide();
          tSide = t.GetSide();
          // Sides 0 and 1 are taken to mean the link leaves horizontally. A direct link gets one
          // extra bend for each end whose side does not line up with the shared axis.
          horizon = ((sSide == 0) || (sSide == 1));
          prevHorizon = ((tSide == 0) || (tSide == 1));
          x1 = s.GetIndex(0);
          y1 = s.GetIndex(1);
          x2 = t.GetIndex(0);
          y2 = t.GetIndex(1);
          x1 += GetGridCorrection(0);
          y1 += GetGridCorrection(1);
          x2 += GetGridCorrection(0);
          y2 += GetGridCorrection(1);
          size = 0;
          if (x1 == x2) {
            if (horizon) {
              size++;
            }
            if (prevHorizon) {
              size++;
            }
          } else if (y1 == y2) {
            if (!horizon) {
              size++;
            }
            if (!prevHorizon) {
              size++;
            }
          } else {
            // Endpoints that differ in both axes get two bends, one at each termination point.
            size = 2;
          }

          // A zero-bend route between fixed points that are not aligned would be diagonal, so two
          // bends are added to form a Z shape.
          if (size == 0 && start != null && end != null && start.X != end.X && start.Y != end.Y) {
            makeZ = true;
            size = 2;
          }
          temp = new InternalPoint[size];
          if (makeZ || size == 2) {
  
            x = grid.GetGridCoord(0, x1);
            y = grid.GetGridCoord(1, y1);
            temp[0] = new InternalPoint(x, y);
            x = grid.GetGridCoord(0, x2);
            y = grid.GetGridCoord(1, y2);
            temp[1] = new InternalPoint(x, y);
          } else if (x1 == x2) {
            if (horizon) {
              x = grid.GetGridCoord(0, x1);
              y = grid.GetGridCoord(1, y1);
            } else {
              x = grid.GetGridCoord(0, x2);
              y = grid.GetGridCoord(1, y2);
            }
            if (size == 1) {
              temp[0] = new InternalPoint(x, y);
            }
          } else if (y1 == y2) {
            if (!horizon) {
              x = grid.GetGridCoord(0, x1);
              y = grid.GetGridCoord(1, y1);
            } else {
              x = grid.GetGridCoord(0, x2);
              y = grid.GetGridCoord(1, y2);
            }
            if (size == 1) {
              temp[0] = new InternalPoint(x, y);
            }
          }
        } else {
          // Bends are the interior corners: there is one fewer than there are segments.
          size = _segments.Length - 1;
          if (size == 0 && start != null && end != null && start.X != end.X && start.Y != end.Y) {
            makeZ = true;
            size =2 ;
          }
          temp = new InternalPoint[size];
          horizon = GetSegmentStartDir() == 0;
          prevHorizon = GetSegmentEndDir() == 0;
          if (makeZ) {
            if (horizon) {
              // The Z bends sit halfway between the fixed points, so the link runs horizontal,
              // vertical and horizontal again, or the reverse for a vertical start.
              float xx = (start.X + end.X) / 2;
              temp[0] = new InternalPoint(xx, start.Y);
              temp[1] = new InternalPoint(xx, end.Y);
            } else {
              float yy = (start.Y + end.Y) / 2;
              temp[0] = new InternalPoint(start.X, yy);
              temp[1] = new InternalPoint(end.X, yy);
            }
          }
          int[] q = new int[2];
          GetNextBend(q, 0);
          x1 = q[0];
          y1 = q[1];

          if (!makeZ) {
            // The loop starts at bend 1 because bend 0 is the start point, which is drawn at the
            // node border and not as a bend.
            for (int i = 0; (i < size) && GetNextBend(q, i + 1); i++) {
              //New grid index of the next bend.
              float xx = grid.GetGridCoord(0, q[0]);
              float yy = grid.GetGridCoord(1, q[1]);
              temp[i] = new InternalPoint(xx, yy);
            }
          }
          // This runs on through the remaining calls so that q ends at the route's last point,
          // which becomes x2,y2. It depends on the loop above having advanced q.
          GetNextBend(q, size + 1);
          x2 = q[0];
          y2 = q[1];
        }
        if (start == null) {
          //We have to create a startpoint because it was null.
          start = new InternalPoint(0, 0);
          if (size > 0) {
            x = temp[0].X;
            y = temp[0].Y;
          } else {
            x = grid.GetGridCoord(0, x2);
            y = grid.GetGridCoord(1, y2);
          }
          // A free start is snapped to the near side of the from rectangle, at the height or x
          // position of the first bend, so the first leg stays orthogonal.
          if (horizon) {
            start.Y = y;
            // A bend to the right of the rectangle's left edge takes the right edge; otherwise the
            // left edge is used.
            if (x > _fromRect.X) {
              start.X = _fromRect.X + _fromRect.Width;
            } else {
              start.X = _fromRect.X;
            }
          } else {
            start.X = x;
            if (y > _fromRect.Y) {
              start.Y = _fromRect.Y + _fromRect.Height;
            } else {
              start.Y = _fromRect.Y;
            }
          }
        }
        if (end == null) {
          //We have to create an end point because it was null.
          end = new InternalPoint(0, 0);
          if (size > 0) {
            x = temp[size - 1].X;
            y = temp[size - 1].Y;
          } else {
            x = grid.GetGridCoord(0, x1);
            y = grid.GetGridCoord(1, y1);
          }
          // The end point is handled the same way against the to rectangle, using the last bend,
          // or the start index when there are no bends.
          if (prevHorizon) {
            end.Y = y;
            if (x > _toRect.X) {
              end.X = _toRect.X + _toRect.Width;
            } else {
              end.X = _toRect.X;
            }
          } else {
            end.X = x;
            if (y > _toRect.Y) {
              end.Y = _toRect.Y + _toRect.Height;
            } else {
              end.Y = _toRect.Y;
            }
          }
        }
        if (size > 0) {
          //These values might have been changed by the user dragging the link, so
          //force them to be orthogonal again.
          if (horizon) {
            temp[0].Y = start.Y;
          } else {
            temp[0].X = start.X;
          }
          if (prevHorizon) {
            temp[size - 1].Y = end.Y;
          } else {
            temp[size - 1].X = end.X;
          }
        }
        bool startFixed = layout.IsFromPointFixed(link);
        bool endFixed = layout.IsToPointFixed(link);
        // Direct links are written back with style 4 and routed ones with style 2, the same
        // numbering the layout's LinkStyle uses.
        int linkStyle = IsDirect() ? 4 : 2;
        //Set the values of this link.
        GraphModelUtil.ReshapeLink(model, layout, link, linkStyle,
                                   startFixed ? (start == null ? null : new FixedPoint(start)) : start, temp, 0, size,
                                   endFixed ? (end == null ? null : new FixedPoint(end)) : end);
        if (updateGrid) {
          if (size > 0) {
            // Obstacles are set in real coordinates along the drawn route, including the legs from
            // the node borders, so later links avoid it.
            grid.SetObstacle(start, temp[0]);
            grid.SetObstacle(temp[size - 1], end);
            for (int i = 1; i < size; i++) {
              grid.SetObstacle(temp[i - 1], temp[i]);
            }
          } else {
            grid.SetObstacle(start, end);
          }
        }
      }
  
      //Starts the reshapeLink method of the associated model either with a directly computed
      //point position list to connect to the given start and point 0 of the link route or with the
      //computed link route of this link.
      internal void DrawLinkForAnimation() {
        if (IsFrozen() || NeedsRoute()) {
          return;
        }
        LLGraph graph = GetGraph();
        GraphLayout layout = graph.GetLayout();
        IGraphModel model = layout.GetGraphModel();
        TranslateUtil.Noop();
        try {
          ReshapeLink(false, true);
        } finally {
          TranslateUtil.Noop();
          try {
              // The pause lets each reshaped link stay visible during animation. Any exception
              // from the sleep is swallowed so the drawing loop is not interrupted.
              System.Threading.Thread.Sleep(100);
          } catch (Exception) {
          }
        }
        return;
      }
  
      //Tells, whether the gridIndex is within the range from the from node
      //in the given direction. minCornerOffset tells in grid distances how far away
      //the from node borders should be considered away from the corners.
      //dir tells the direction to be considered, 0 for horizontal and 1 for vertical.
      internal bool IsWithinFromNodeRange(int dir, int gridIndex, float minCornerOffset) {
        return IsWithinRectRange(_fromRect, dir, gridIndex, minCornerOffset);
      }
  
      //Tells, whether the gridIndex is within the range from the to node
      //in the given direction. minCornerOffset tells in grid distances how far away
      //the to node borders should be considered away from the corners.
      //dir tells the direction to be considered, 0 for horizontal and 1 for vertical.
      internal bool IsWithinToNodeRange(int dir, int gridIndex, float minCornerOffset) {
        return IsWithinRectRange(_toRect, dir, gridIndex, minCornerOffset);
      }
  
      //Tells, whether the gridIndex is within the range of the given rectangle
      //in the given direction. minCornerOffset tells in grid distances how far away
      //the rectangle borders should be considered away from the corners.
      //dir tells the direction to be considered, 0 for horizontal and 1 for vertical.
      internal bool IsWithinRectRange(InternalRect rect, int dir, int gridIndex, float minCornerOffset) {
        Grid grid = GetGraph().GetGrid();
        float minCoord, maxCoord;
        if (dir == 0) {
          // Negative widths or heights are normalized so that min is always the lower coordinate
          // before the offset is applied.
          if (rect.Width >= 0) {
            minCoord = rect.X + minCornerOffset;
            maxCoord = rect.X + rect.Width - minCornerOffset;
          } else {
            minCoord = rect.X + rect.Width + minCornerOffset;
            maxCoord = rect.X - minCornerOffset;
          }
        } else {
          if (rect.Height >= 0) {
            minCoord = rect.Y + minCornerOffset;
            maxCoord = rect.Y + rect.Height - minCornerOffset;
          } else {
            minCoord = rect.Y + rect.Height + minCornerOffset;
            maxCoord = rect.Y - minCornerOffset;
          }
        }
        // The minimum is rounded toward the inside and the maximum the other way, so only grid
        // lines inside the inset range count.
        int minCoordIdx = grid.GetGridIndex(dir, minCoord, true);
        int maxCoordIdx = grid.GetGridIndex(dir, maxCoord, false);
        if (gridIndex < minCoordIdx) {
          return false;
        } else if (gridIndex > maxCoordIdx) {
          return false;
        } else {
          return true;
        }
      }
    }
}
