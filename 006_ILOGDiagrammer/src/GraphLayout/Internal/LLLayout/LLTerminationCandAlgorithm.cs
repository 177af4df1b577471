/*
 * Chooses candidate termination points on the routing grid for both ends of a long link and hands
 * them to the link. Run handles the source end first, then the target end. An end without a fixed
 * point gets candidates on all four sides of its node rectangle through GenerateTerminationPoints
 * and SearchTerminationPoints. An end with a fixed point gets at most one point from
 * SearchSingleTerminationPoint. Results pass through the shared fields _resPoints and
 * _numberResPoints, which each search overwrites, so Run stores them on the link before it starts
 * the next end; CalcSidePreferences ranks sides by how the two rectangles lie relative to each
 * other.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
  internal sealed class LLTerminationCandAlgorithm
  {
    internal LLTerminationCandAlgorithm(LongLinkLayout layout,
                                        LLGrid grid)
    {
      _layout = layout;
      _grid = grid;
      _resPoints = null;
    }

    /// <summary>
    /// Drops the references to layout, grid and the last result array; Run cannot be called
    /// afterwards, because GetLayout would then return null.
    /// </summary>
    internal void Dispose()
    {
      _layout = null;
      _grid = null;
      _resPoints = null;
    }

    private LongLinkLayout GetLayout()
    {
      return _layout;
    }

    private LLGrid GetGrid()
    {
      return _grid;
    }

    /// <summary>
    /// Both ends are handled in a fixed order: the source end with MinStartSegmentLength, then the
    /// target end with MinEndSegmentLength, each result stored on the link right after it is
    /// computed.
    /// </summary>
    internal void Run(LLLink link)
    {
      LongLinkLayout layout = GetLayout();

      // Preference arrays are indexed 0 = low y side, 1 = low x side, 2 = high y side, 3 = high x
      // side, as CalcSidePreferences fills them. They stay all zero when both ends have fixed
      // points or the link is a self loop, so every side then has the same rank.
      int[] startPref = new int[4];
      int[] endPref = new int[4];
      int i;
      for (i = 0; i < 4; i++)
        startPref[i] = endPref[i] = 0;

      InternalRect startRect = link.GetFromRect();
      InternalRect endRect = link.GetToRect();

      InternalPoint fromPoint = link.GetFromPoint();
      InternalPoint toPoint = link.GetToPoint();
      // Preferences are only computed when at least one end will be generated on all sides; self
      // loops keep zero preferences.
      if (fromPoint == null || toPoint == null)
      {
        if (!link.IsSelfLoop())
          CalcSidePreferences(startRect, endRect, startPref, endPref);
      }

      // termination for source node
      float minLen = layout.MinStartSegmentLength;
      // _fallbackPoint is only read by GenerateTerminationPoints, which also resets it itself.
      _fallbackPoint = null;
      if (fromPoint == null)
        GenerateTerminationPoints(startRect, startPref, link, link.GetFromNode(), minLen, true);
      else
        SearchSingleTerminationPoint(fromPoint.X, fromPoint.Y, startRect, minLen);
      // This must happen before the target search, because the next search replaces _resPoints and
      // _numberResPoints.
      link.SetStartPoints(_resPoints, _numberResPoints);

      // termination for target node
      minLen = layout.MinEndSegmentLength;
      if (toPoint == null)
        GenerateTerminationPoints(endRect, endPref, link, link.GetToNode(), minLen, false);
      else
        SearchSingleTerminationPoint(toPoint.X, toPoint.Y, endRect, minLen);
      link.SetEndPoints(_resPoints, _numberResPoints);
    }

    /// <summary>
    /// Collects candidates from all four sides of terminationRect into a fresh _resPoints array, at
    /// most one per grid line crossing each side. The sides are searched in the order low y, high
    /// y, low x, high x.
    /// </summary>
    private void GenerateTerminationPoints(InternalRect terminationRect,
                                           int[] sidePref,
                                           LLLink link,
                                           System.Object node,
                                           float minLen,
                                           bool origin)
    {
      _fallbackPoint = null;
      float offset = GetLayout().MinNodeCornerOffset;
      LLGrid grid = GetGrid();
      // Grid lines of dimension 0 crossing the rectangle, with MinNodeCornerOffset passed to the
      // grid, serve the two y sides; e.g. min index 4 and max 7 give 4 lines, and a max below the
      // min gives 0.
      int tmpMinGridIndex = grid.GetMinGridIndexAtSide(terminationRect, 0, offset); // left
      int tmpMaxGridIndex = grid.GetMaxGridIndexAtSide(terminationRect, 0, offset); // right
      int numberOfLeftGridLines = System.Math.Max(tmpMaxGridIndex - tmpMinGridIndex + 1, 0);

      int tmpMinGridIndexHorz = grid.GetMinGridIndexAtSide(terminationRect, 1, offset); // bottom
      int tmpMaxGridIndexHorz = grid.GetMaxGridIndexAtSide(terminationRect, 1, offset); // top
      int numberOfTopGridLines = System.Math.Max(tmpMaxGridIndexHorz - tmpMinGridIndexHorz + 1, 0);

      // Each SearchTerminationPoints call adds at most one point per grid line it is given, so
      // twice each line count bounds the total and the array cannot overflow.
      _resPoints = new LLTerminationPoint[2 * numberOfLeftGridLines +
                                          2 * numberOfTopGridLines];
      _numberResPoints = 0;

      // Side code 2 searches from the low y edge toward decreasing y, so minLen is negated, and it
      // takes sidePref[0]. The next calls map sides 3, 0 and 1 to sidePref[2], sidePref[1] and
      // sidePref[3] in the same way.
      SearchTerminationPoints(terminationRect.Y,
                              -minLen,
                              2,
                              tmpMinGridIndex,
                              numberOfLeftGridLines,
                              sidePref[0],
                              link,
                              node,
                              origin);
      SearchTerminationPoints(terminationRect.Y + terminationRect.Height,
                              minLen,
                              3,
                              tmpMinGridIndex,
                              numberOfLeftGridLines,
                              sidePref[2],
                              link,
                              node,
                              origin);
      SearchTerminationPoints(terminationRect.X,
                              -minLen,
                              0,
                              tmpMinGridIndexHorz,
                              numberOfTopGridLines,
                              sidePref[1],
                              link,
                              node,
                              origin);
      SearchTerminationPoints(terminationRect.X + terminationRect.Width,
                              minLen,
                              1,
                              tmpMinGridIndexHorz,
                              numberOfTopGridLines,
                              sidePref[3],
                              link,
                              node,
                              origin);
      // Ordering is delegated to LLTerminationPoint.Sort; a single point needs none.
      if (_numberResPoints > 1)
        _resPoints[0].Sort(_resPoints);
      // The fallback is a point rejected with a MAXVAL penalty and is used only when no other
      // candidate exists. A free slot is always there for it, because it was created in place of a
      // stored point.
      if (_numberResPoints == 0 && _fallbackPoint != null)
        _resPoints[_numberResPoints++] = _fallbackPoint;
    }

    /// <summary>
    /// Walks the given grid lines crossing one side, starting at the middle line and moving
    /// outward. For each line it finds where a first segment of at least minLen could end. Accepted
    /// points are appended to _resPoints with a penalty; the first rejected one may become
    /// _fallbackPoint.
    /// </summary>
    private void SearchTerminationPoints(float terminationCoord,
                                         float minLen,
                                         int side,
                                         int minGridIndex,
                                         int numberOfGridLines,
                                         int sidePreference,
                                         LLLink link,
                                         System.Object node,
                                         bool origin)
    {
      if (numberOfGridLines <= 0)
        return;
      int startPos;
      bool posDir;
      // startPos is the grid dimension the link leaves along (0 for the x sides, 1 for the y
      // sides). posDir tells whether the link leaves toward increasing coordinates.
      switch (side)
      {
        case 3: // TOP:
          startPos = 1;
          posDir = true;
          break;
        case 1: //RIGHT:
          startPos = 0;
          posDir = true;
          break;
        case 0: // LEFT:
          startPos = 0;
          posDir = false;
          break;
        default: // BOTTOM:
          startPos = 1;
          posDir = false;
          break;
      }
      LLGrid grid = GetGrid();
      // Both indices lie on dimension startPos: one at the rectangle side, one at the side moved
      // by the signed minLen.
      int terminationStartGridIndex = grid.GetGridIndexAtMinDist(startPos,
                                                                 terminationCoord,
                                                                 posDir);
      int minTerminationEndGridIndex = grid.GetGridIndex(startPos,
                                                         terminationCoord + minLen,
                                                         posDir);
      int numberMainLines = grid.GetNumberOfGridLines(startPos);
      int numberOtherLines = grid.GetNumberOfGridLines(1 - startPos);
      // The end index is clamped so it never lies behind the start index in the leaving direction,
      // which keeps curPenaltyBase a count of outward steps.
      if (posDir)
      {
        if (minTerminationEndGridIndex < terminationStartGridIndex)
          minTerminationEndGridIndex = terminationStartGridIndex;
      }
      else
      {
        if (minTerminationEndGridIndex > terminationStartGridIndex)
          minTerminationEndGridIndex = terminationStartGridIndex;
      }
      // An end index outside the grid leaves no room on this side, so this side yields no
      // candidates.
      if (minTerminationEndGridIndex < 0)
        return;
      if (minTerminationEndGridIndex >= numberMainLines)
        return;
      int curDiff = 0;
      // Each preference level gets its own block of _resPoints.Length values, which is more than
      // the lines on one side, and the value grows by one per examined line. E.g. preference 2
      // with an array of 10 gives 20, 21, 22 for the first three lines, so the blocks never
      // overlap.
      int curSidePreference = sidePreference * _resPoints.Length;
      int curPenalty = 0;
      // This is the penalty used when the crossing line has no segment at the start index: the
      // number of grid steps the minimum segment spans.
      int curPenaltyBase = minTerminationEndGridIndex - terminationStartGridIndex;
      if (curPenaltyBase < 0)
        curPenaltyBase = -curPenaltyBase;
      // Lines are visited as center, center+1, center-1, center+2 and so on; e.g. 4 lines from
      // index 10 give center 11 and the order 11, 12, 10, 13.
      int centerGridIndex = minGridIndex + (numberOfGridLines - 1) / 2;
      int curGridIndex;
      LLGridSegment startSegment;
      for (int i = 0; i < numberOfGridLines; i++)
      {
        curGridIndex = centerGridIndex + curDiff;
        // Indices outside the grid are skipped but still use up an iteration, and they do not
        // advance curSidePreference.
        if (curGridIndex < 0 || curGridIndex >= numberOtherLines)
        {
          if (curDiff <= 0)
            curDiff = -curDiff + 1;
          else
            curDiff = -curDiff;
          continue;
        }
        curPenalty = 0;

        // The segment containing the start index on the crossing line shows how far the link could
        // run from the side toward its end index.
        startSegment = grid.GetGridLine(1 - startPos, curGridIndex).SearchSegment(terminationStartGridIndex);
        if (startSegment == null)
          curPenalty = curPenaltyBase;
        else if (startSegment.GetStartIndex() > minTerminationEndGridIndex
                 || startSegment.GetEndIndex() < minTerminationEndGridIndex)
        {
          // A segment that stops short of the end index lowers the base penalty by the steps it
          // does cover, never below 1; e.g. base 3, posDir, start 5 and a segment ending at 6 give
          // 3 - 1 = 2.
          curPenalty = curPenaltyBase;
          if (posDir)
            curPenalty -= (startSegment.GetEndIndex() - terminationStartGridIndex);
          else
            curPenalty -= (terminationStartGridIndex - startSegment.GetStartIndex());
          if (curPenalty <= 0)
            curPenalty = 1;
        }

        // The segment on the crossing line closest to the end index in the leaving direction
        // becomes the termination segment; with none, this line gives no candidate.
        LLGridSegment terminationSegment = grid.GetGridLine(1 - startPos, curGridIndex).
                                                SearchClosestSegment(minTerminationEndGridIndex,
                                                                     posDir);
        if (terminationSegment != null)
        {
          int startGridIndex;
          int segStartGridIndex = -1, segEndGridIndex = -1;
          // If the segment lies beyond the end index, the point moves to the segment's near end
          // and the extra steps are added to the penalty; a segment ending before the end index is
          // handled the same way, mirrored.
          if (terminationSegment.GetStartIndex() > minTerminationEndGridIndex)
          {
            startGridIndex = terminationSegment.GetStartIndex();
            curPenalty += (startGridIndex - minTerminationEndGridIndex);
          }
          else if (terminationSegment.GetEndIndex() < minTerminationEndGridIndex)
          {
            startGridIndex = terminationSegment.GetEndIndex();
            curPenalty += (minTerminationEndGridIndex - startGridIndex);
          }
          else
          {
            // Only when the segment covers the end index is the stretch between side and end point
            // recorded, as indices strictly before the end index. E.g. posDir with start 5 and end
            // 8 gives 5 to 7, and start 5 with end 5 collapses to 4 to 4.
            startGridIndex = minTerminationEndGridIndex;
            if (posDir)
            {
              segStartGridIndex = terminationStartGridIndex;
              segEndGridIndex = minTerminationEndGridIndex - 1;
              if (segEndGridIndex < segStartGridIndex)
                segStartGridIndex = segEndGridIndex;
            }
            else
            {
              segStartGridIndex = minTerminationEndGridIndex + 1;
              segEndGridIndex = terminationStartGridIndex;
              if (segEndGridIndex < segStartGridIndex)
                segEndGridIndex = segStartGridIndex;
            }
          }
          // The layout may adjust the penalty using the point's real coordinates. The two indices
          // are mapped to x and y by startPos, since startGridIndex runs along dimension startPos
          // and curGridIndex along the other.
          curPenalty = GetLayout().GetTerminationPointPenalty(link.GetLinkObject(),
                                                              node,
                                                              origin,
                                                              grid.GetGridCoord(0, startPos == 0 ? startGridIndex : curGridIndex),
                                                              grid.GetGridCoord(1, startPos == 1 ? startGridIndex : curGridIndex),
                                                              side,
                                                              curPenalty);
          // A MAXVAL penalty rejects the point. Only the first rejected point is kept, with
          // penalty 0, as a last resort for GenerateTerminationPoints.
          if (curPenalty == MAXVAL)
          {
            if (_fallbackPoint == null)
              _fallbackPoint = new LLTerminationPoint(startGridIndex,
                                                      curGridIndex,
                                                      segStartGridIndex,
                                                      segEndGridIndex,
                                                      startPos,
                                                      0,
                                                      curSidePreference,
                                                      side,
                                                      terminationSegment);
          }
          else
            _resPoints[_numberResPoints++] = new LLTerminationPoint(startGridIndex,
                                                                    curGridIndex,
                                                                    segStartGridIndex,
                                                                    segEndGridIndex,
                                                                    startPos,
                                                                    curPenalty,
                                                                    curSidePreference,
                                                                    side,
                                                                    terminationSegment);
        }
        if (curDiff <= 0)
          curDiff = -curDiff + 1;
        else
          curDiff = -curDiff;
        // Advances within this side's preference block, but only for lines that were actually
        // examined.
        curSidePreference++;
      } // for (int i = 0; i < numberOfGridLines; i++)
    }

    /// <summary>
    /// For a fixed connection point, tries the four directions away from it: i = 0 decreasing x, 1
    /// increasing x, 2 decreasing y, 3 increasing y, the same codes as the sides in
    /// SearchTerminationPoints. It keeps the direction with the smallest side penalty, breaks ties
    /// by path penalty, and yields one point or none.
    /// </summary>
    private void SearchSingleTerminationPoint(float x,
                                              float y,
                                              InternalRect terminationRect,
                                              float minSegDist)
    {
      LLGrid grid = GetGrid();
      int gridIndex0;
      int gridIndex1;
      float minX = terminationRect.X;
      float maxX = terminationRect.X + terminationRect.Width;
      float minY = terminationRect.Y;
      float maxY = terminationRect.Y + terminationRect.Height;
      int terminationPointGridIndex0 = 0;
      int terminationPointGridIndex1 = 0;
      int segStartIndex = -1;
      int segEndIndex = -1;
      int sidePreference = 0;
      int i;
      // FMAXVAL marks both "no candidate yet" and a direction whose point lies beyond the faced
      // side.
      float curSidePenalty = FMAXVAL, minSidePenalty = FMAXVAL, curPathPenalty, minPathPenalty = FMAXVAL;
      LLGridSegment minSidePenaltySegment = null, curSegment;
      bool isVert = false;
      i = 0;
      // The search starts minSegDist away from the point, so the first segment keeps its minimum
      // length. The cross index is the grid line closest to y and is reused for i = 1.
      gridIndex0 = grid.GetGridIndex(0, x - minSegDist, false);
      gridIndex1 = grid.GetClosestGridIndex(1, y);
      // Side penalty is the distance from the point to the rectangle side faced in this direction;
      // e.g. minX 10 and x 12 with y inside give 2. If y lies outside the rectangle's y span, the
      // penalty becomes 100000 minus that distance, and a point right of maxX gets FMAXVAL.
      if (x <= maxX)
      {
        curSidePenalty = minX - x;
        if (curSidePenalty < 0)
          curSidePenalty = -curSidePenalty;
        if (y < minY || maxY < y)
          curSidePenalty = 100000.0f - curSidePenalty;
      }
      else
        curSidePenalty = FMAXVAL;
      curSegment = grid.SearchClosestSegmentAlive(gridIndex0,
                                                  gridIndex1,
                                                  0,
                                                  false);
      if (curSegment != null)
      {
        int segmentStart = -1;
        int segmentEnd = -1;
        int terminationGridIndex;
        // A segment running across the search direction is met at its own grid line. A segment
        // running along it clamps gridIndex0 into its range, and only when gridIndex0 lies inside
        // that range is the stretch back toward x recorded.
        if (!curSegment.IsHorizontal())
          terminationGridIndex = curSegment.GetGridLine().GetIndex();
        else if (curSegment.GetStartIndex() > gridIndex0)
          terminationGridIndex = curSegment.GetStartIndex();
        else if (curSegment.GetEndIndex() < gridIndex0)
          terminationGridIndex = curSegment.GetEndIndex();
        else
        {
          terminationGridIndex = gridIndex0;
          segmentStart = gridIndex0 + 1;
          segmentEnd = grid.GetGridIndex(0, x, false);
          if (segmentEnd < segmentStart)
            segmentEnd = segmentStart;
        }
        // Path penalty is the distance from the ideal end coordinate, x - minSegDist, to the
        // chosen grid coordinate.
        curPathPenalty = grid.GetGridCoord(0, terminationGridIndex) - (x - minSegDist);
        if (curPathPenalty < 0)
          curPathPenalty = -curPathPenalty;
        // Strict comparison keeps the earlier direction on a full tie. Because the minimums start
        // at FMAXVAL, a direction with an FMAXVAL side penalty is still taken when it is the first
        // one with a segment.
        if (curSidePenalty < minSidePenalty
            || (curSidePenalty == minSidePenalty
                && curPathPenalty < minPathPenalty))
        {
          sidePreference = i;
          minSidePenalty = curSidePenalty;
          minPathPenalty = curPathPenalty;
          terminationPointGridIndex0 = terminationGridIndex;
          terminationPointGridIndex1 = gridIndex1;
          minSidePenaltySegment = curSegment;
          segStartIndex = segmentStart;
          segEndIndex = segmentEnd;
          isVert = !curSegment.IsHorizontal();
        }
      }
      i = 1;
      gridIndex0 = grid.GetGridIndex(0, x + minSegDist, true);
      if (x >= minX)
      {
        curSidePenalty = maxX - x;
        if (curSidePenalty < 0)
          curSidePenalty = -curSidePenalty;
        if (y < minY || maxY < y)
          curSidePenalty = 100000.0f - curSidePenalty;
      }
      else
        curSidePenalty = FMAXVAL;
      curSegment = grid.SearchClosestSegmentAlive(gridIndex0,
                                                  gridIndex1,
                                                  0,
                                                  true);
      if (curSegment != null)
      {
        int segmentStart = -1;
        int segmentEnd = -1;
        int terminationGridIndex;
        if (!curSegment.IsHorizontal())
          terminationGridIndex = curSegment.GetGridLine().GetIndex();
        else if (curSegment.GetStartIndex() > gridIndex0)
          terminationGridIndex = curSegment.GetStartIndex();
        else if (curSegment.GetEndIndex() < gridIndex0)
          terminationGridIndex = curSegment.GetEndIndex();
        else
        {
          terminationGridIndex = gridIndex0;
          // Mirror of i = 0: the stretch runs from the index at x up to one before gridIndex0,
          // collapsed to one index when empty.
          segmentStart = grid.GetGridIndex(0, x, true);
          segmentEnd = gridIndex0 - 1;
          if (segmentEnd < segmentStart)
            segmentStart = segmentEnd;
        }
        curPathPenalty = grid.GetGridCoord(0, terminationGridIndex) - (x + minSegDist);
        if (curPathPenalty < 0)
          curPathPenalty = -curPathPenalty;
        if (curSidePenalty < minSidePenalty
            || (curSidePenalty == minSidePenalty
                && curPathPenalty < minPathPenalty))
        {
          sidePreference = i;
          minSidePenalty = curSidePenalty;
          minPathPenalty = curPathPenalty;
          terminationPointGridIndex0 = terminationGridIndex;
          terminationPointGridIndex1 = gridIndex1;
          minSidePenaltySegment = curSegment;
          segStartIndex = segmentStart;
          segEndIndex = segmentEnd;
          isVert = !curSegment.IsHorizontal();
        }
      }
      i = 2;
      // For the y directions the cross index is the grid line closest to x, reused for i = 3, and
      // the roles of horizontal and vertical segments swap.
      gridIndex0 = grid.GetClosestGridIndex(0, x);
      gridIndex1 = grid.GetGridIndex(1, y - minSegDist, false);
      if (y <= maxY)
      {
        curSidePenalty = minY - y;
        if (curSidePenalty < 0)
          curSidePenalty = -curSidePenalty;
        if (x < minX || maxX < x)
          curSidePenalty = 100000.0f - curSidePenalty;
      }
      else
        curSidePenalty = FMAXVAL;
      curSegment = grid.SearchClosestSegmentAlive(gridIndex1,
                                                  gridIndex0,
                                                  1,
                                                  false);
      if (curSegment != null)
      {
        int segmentStart = -1;
        int segmentEnd = -1;
        int terminationGridIndex;
        if (curSegment.IsHorizontal())
          terminationGridIndex = curSegment.GetGridLine().GetIndex();
        else if (curSegment.GetStartIndex() > gridIndex1)
          terminationGridIndex = curSegment.GetStartIndex();
        else if (curSegment.GetEndIndex() < gridIndex1)
          terminationGridIndex = curSegment.GetEndIndex();
        else
        {
          terminationGridIndex = gridIndex1;
          segmentStart = gridIndex1 + 1;
          segmentEnd = grid.GetGridIndex(1, y, false);
          if (segmentEnd < segmentStart)
            segmentEnd = segmentStart;
        }
        curPathPenalty = grid.GetGridCoord(1, terminationGridIndex) - (y - minSegDist);
        if (curPathPenalty < 0)
          curPathPenalty = -curPathPenalty;
        if (curSidePenalty < minSidePenalty
            || (curSidePenalty == minSidePenalty
                && curPathPenalty < minPathPenalty))
        {
          sidePreference = i;
          minSidePenalty = curSidePenalty;
          minPathPenalty = curPathPenalty;
          // The found index now lies on dimension 1, so it goes into the second index.
          terminationPointGridIndex0 = gridIndex0;
          terminationPointGridIndex1 = terminationGridIndex;
          minSidePenaltySegment = curSegment;
          segStartIndex = segmentStart;
          segEndIndex = segmentEnd;
          isVert = curSegment.IsHorizontal();
        }
      }
      i = 3;
      gridIndex1 = grid.GetGridIndex(1, y + minSegDist, true);
      if (y >= minY)
      {
        curSidePenalty = maxY - y;
        if (curSidePenalty < 0)
          curSidePenalty = -curSidePenalty;
        if (x < minX || maxX < x)
          curSidePenalty = 100000.0f - curSidePenalty;
      }
      else
        curSidePenalty = FMAXVAL;
      curSegment = grid.SearchClosestSegmentAlive(gridIndex1,
                                                  gridIndex0,
                                                  1,
                                                  true);
      if (curSegment != null)
      {
        int segmentStart = -1;
        int segmentEnd = -1;
        int terminationGridIndex;
        if (curSegment.IsHorizontal())
          terminationGridIndex = curSegment.GetGridLine().GetIndex();
        else if (curSegment.GetStartIndex() > gridIndex1)
          terminationGridIndex = curSegment.GetStartIndex();
        else if (curSegment.GetEndIndex() < gridIndex1)
          terminationGridIndex = curSegment.GetEndIndex();
        else
        {
          terminationGridIndex = gridIndex1;
          segmentStart = grid.GetGridIndex(1, y, true);
          segmentEnd = gridIndex1 - 1;
          if (segmentEnd < segmentStart)
            segmentStart = segmentEnd;
        }
        curPathPenalty = grid.GetGridCoord(1, terminationGridIndex) - (y + minSegDist);
        if (curPathPenalty < 0)
          curPathPenalty = -curPathPenalty;
        if (curSidePenalty < minSidePenalty
            || (curSidePenalty == minSidePenalty
                && curPathPenalty < minPathPenalty))
        {
          sidePreference = i;
          minSidePenalty = curSidePenalty;
          minPathPenalty = curPathPenalty;
          terminationPointGridIndex0 = gridIndex0;
          terminationPointGridIndex1 = terminationGridIndex;
          minSidePenaltySegment = curSegment;
          segStartIndex = segmentStart;
          segEndIndex = segmentEnd;
          isVert = curSegment.IsHorizontal();
        }
      }

      // isVert holds when the chosen segment runs across the search direction. A one-index segment
      // is then added on the line of the other dimension through the termination point and used
      // instead.
      if (minSidePenaltySegment != null)
      {
        if (isVert)
        {
          if (minSidePenaltySegment.IsHorizontal())
          {
            LLGridLine gridLine = grid.GetGridLine(0, terminationPointGridIndex0);
            gridLine.AddSegment(terminationPointGridIndex1, terminationPointGridIndex1);
            minSidePenaltySegment = gridLine.SearchSegment(terminationPointGridIndex1);
          }
          else
          {
            LLGridLine gridLine = grid.GetGridLine(1, terminationPointGridIndex1);
            gridLine.AddSegment(terminationPointGridIndex0, terminationPointGridIndex0);
            minSidePenaltySegment = gridLine.SearchSegment(terminationPointGridIndex0);
          }
        }
        // The chosen direction index goes where GenerateTerminationPoints passes the side code;
        // penalty and preference are 0, since there is only one point.
        _resPoints = new LLTerminationPoint[1];
        _resPoints[0] = new LLTerminationPoint(terminationPointGridIndex0,
                                               terminationPointGridIndex1,
                                               segStartIndex,
                                               segEndIndex,
                                               0,
                                               0,
                                               0,
                                               sidePreference,
                                               minSidePenaltySegment);
        _numberResPoints = 1;
      }
      else
        _numberResPoints = 0;
    }

    /// <summary>
    /// Fills both rectangles' side values from their x extents (indices 1 and 3) and their y
    /// extents (indices 0 and 2), each widened by the minimum start or end segment length.
    /// </summary>
    private void CalcSidePreferences(InternalRect startRect,
                                     InternalRect endRect,
                                     int[] startPref,
                                     int[] endPref)
    {
      LongLinkLayout layout = GetLayout();
      float minStartLength = layout.MinStartSegmentLength;
      float minEndLength = layout.MinEndSegmentLength;
      CalcSidePrefInternal(startRect.X - minStartLength,
                           startRect.X + startRect.Width + minStartLength,
                           endRect.X - minEndLength,
                           endRect.X + endRect.Width + minEndLength,
                           1, // LEFT
                           3, // RIGHT,
                           startPref,
                           endPref);
      CalcSidePrefInternal(startRect.Y - minStartLength,
                           startRect.Y + startRect.Height + minStartLength,
                           endRect.Y - minEndLength,
                           endRect.Y + endRect.Height + minEndLength,
                           0, // BOTTOM
                           2, // TOP
                           startPref,
                           endPref);
    }

    /// <summary>
    /// Compares the two intervals on one axis and writes a value from 1 to 4 to each end's lower
    /// and upper side. Sides facing each other across a gap get 1 and sides facing away get 4,
    /// while nested or overlapping intervals get 2 and 3. E.g. start [0,10] and end [20,30]: 5
    /// &lt;= 25 and 10 &lt; 20, so start gets lower 4, upper 1 and end gets lower 1, upper 4.
    /// </summary>
    internal static void CalcSidePrefInternal(float startMin,
                                              float startMax,
                                              float endMin,
                                              float endMax,
                                              int lowerIndex,
                                              int upperIndex,
                                              int[] startPref,
                                              int[] endPref)
    {
      float startCenter = 0.5f * (startMin + startMax);
      float endCenter = 0.5f * (endMin + endMax);
      if (startCenter <= endCenter)
      {
        // With the start center not above the end center, startMin >= endMin means start lies
        // inside end's range, so both ends get the same values.
        if (startMin >= endMin)
        {
          startPref[lowerIndex] = 3;
          startPref[upperIndex] = 2;
          endPref[lowerIndex] = 3;
          endPref[upperIndex] = 2;
        }
        else if (startMax >= endMax)
        {
          startPref[lowerIndex] = 2;
          startPref[upperIndex] = 3;
          endPref[lowerIndex] = 2;
          endPref[upperIndex] = 3;
        }
        else if (startMax >= endMin)
        {
          startPref[lowerIndex] = 3;
          startPref[upperIndex] = 2;
          endPref[lowerIndex] = 2;
          endPref[upperIndex] = 3;
        }
        else
        {
          startPref[lowerIndex] = 4;
          startPref[upperIndex] = 1;
          endPref[lowerIndex] = 1;
          endPref[upperIndex] = 4;
        }
      }
      else
      {
        // Mirror of the cases above, with end lying lower.
        if (endMin >= startMin)
        {
          startPref[lowerIndex] = 3;
          startPref[upperIndex] = 2;
          endPref[lowerIndex] = 3;
          endPref[upperIndex] = 2;
        }
        else if (endMax >= startMax)
        {
          startPref[lowerIndex] = 2;
          startPref[upperIndex] = 3;
          endPref[lowerIndex] = 2;
          endPref[upperIndex] = 3;
        }
        else if (endMax >= startMin)
        {
          startPref[lowerIndex] = 2;
          startPref[upperIndex] = 3;
          endPref[lowerIndex] = 3;
          endPref[upperIndex] = 2;
        }
        else
        {
          startPref[lowerIndex] = 1;
          startPref[upperIndex] = 4;
          endPref[lowerIndex] = 4;
          endPref[upperIndex] = 1;
        }
      }
    }

    /// <summary>
    /// Set at construction and cleared by Dispose.
    /// </summary>
    private LongLinkLayout _layout;
    private LLGrid _grid;

    /// <summary>
    /// Output of the last search. Only the first _numberResPoints slots are filled, and Run hands
    /// both to the link.
    /// </summary>
    private LLTerminationPoint[] _resPoints;
    private int _numberResPoints;

    /// <summary>
    /// First point rejected with MAXVAL during GenerateTerminationPoints, used only if nothing else
    /// is found.
    /// </summary>
    private LLTerminationPoint _fallbackPoint;

    // symbolic constants

    private static int MAXVAL = Int32.MaxValue;
    /// <summary>
    /// Float maximum, used as the initial minimum and as the side penalty for excluded directions.
    /// </summary>
    private static float FMAXVAL = 3.4028235E+38f;
  }
}
