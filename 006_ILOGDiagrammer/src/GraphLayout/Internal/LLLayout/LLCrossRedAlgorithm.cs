/*
 * Removes crossings between two routed links on the grid by rewriting their segment lists and
 * termination points. Run first tries a dedicated path for a single-segment link that shares a
 * node with a bent link: IsStraightTerminationCrossing caches that geometry in fields, and
 * ReduceStraightTerminationCrossing scores three repairs and applies the best one. Otherwise
 * CalcCrossings rebuilds a linked list of crossing points. FindPairOfReducableCrossings or
 * FindSingleReducableCrossing stores its choice in _crossing1/_crossing2, and the matching Reduce
 * method consumes it, so a find must precede each reduce. The fill helpers share their output
 * arrays through fields, and each rewrite removes grid obstacles before replacing segments and
 * sets test-segment obstacles afterwards.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
  //##########################################################################
  // A class, that implements a crossing reduction algorithm for pairs of links.
  //##########################################################################
  internal sealed class LLCrossRedAlgorithm
  {
    private LongLinkLayout _layout;
    private LLGrid _grid;
    /// <summary>
    /// Head of a singly linked list of crossing points from the last CalcCrossings call. New points
    /// are pushed at the head, so the list runs in reverse order of discovery.
    /// </summary>
    private LLCrossPoint _listOfCrossPoints;
    /// <summary>
    /// The pair chosen by FindPairOfReducableCrossings, or in _crossing1 alone the crossing chosen
    /// by FindSingleReducableCrossing; the Reduce methods read these right after the matching find.
    /// </summary>
    private LLCrossPoint _crossing1, _crossing2;
    internal int[] _bypassPoint1, _bypassPoint2;
    /// <summary>
    /// Output arrays of the segment list being built, stored here so TransferSegments and the
    /// Handle methods can write into them. A zero in _segArray at the write position means no
    /// length is pending there yet.
    /// </summary>
    internal int[] _segArray;
    internal bool[] _prevObstacleFlags, _nextObstacleFlags;
    /// <summary>
    /// Obstacle flags of the link being filled, as they were before the rewrite.
    /// </summary>
    internal bool[] _oldPrevObstacleFlags, _oldNextObstacleFlags;
    /// <summary>
    /// Obstacle flags of the other link, whose segments are spliced into the link being filled.
    /// </summary>
    internal bool[] _otherPrevObstacleFlags, _otherNextObstacleFlags;
    /// <summary>
    /// Set by IsStraightTerminationCrossing: the link with exactly one segment and the link with
    /// more than one.
    /// </summary>
    private LLLink _straightLink, _bendLink;
    /// <summary>
    /// Which end of each link meets the shared node; true means its from-node end.
    /// </summary>
    private bool _exchangeAtStraightLinkStart;
    private bool _exchangeAtBendLinkStart;
    private int[] sp1 = new int[2], sp2 = new int[2];
    /// <summary>
    /// Bends 0, 1 and 2 of the bend link counted from its end at the shared node (read backwards
    /// with GetPrevBend when that node is at the link's end).
    /// </summary>
    private int[] bp0 = new int[2], bp1 = new int[2], bp2 = new int[2];
    /// <summary>
    /// True when bp2 lies at a higher index than bp1 across the straight link's direction; selects
    /// the side on which the straight or bend terminal may be moved.
    /// </summary>
    private bool _moveStraightToLower;
    private int[] slimits = new int[2];
    /// <summary>
    /// Extent along the straight link's direction of the bend link's first segment, from its
    /// terminal at the shared node to bp1.
    /// </summary>
    private int[] blimits = new int[2];
    /// <summary>
    /// Grid corrections per direction. Termination point indices are stored without them, so they
    /// are added when reading and subtracted when writing back.
    /// </summary>
    private int[] sgridCorr = new int[2];
    private int[] bgridCorr = new int[2];

    internal LLCrossRedAlgorithm(LongLinkLayout layout, LLGrid grid)
    {
      _layout = layout;
      _grid = grid;
      _listOfCrossPoints = null;
      _bypassPoint1 = new int[2];
      _bypassPoint2 = new int[2];
    }

    /// <summary>
    /// The reduce methods dereference the grid and bypass arrays, so the instance must not be used
    /// after this.
    /// </summary>
    internal void Dispose()
    {
      _grid = null;
      _bypassPoint1 = null;
      _bypassPoint2 = null;
    }

    private LongLinkLayout GetLayout()
    {
      return _layout;
    }
    private LLGrid GetGrid()
    {
      return _grid;
    }

    //========================================================================
    //========================================================================
    // Crossing reduction routines
    //========================================================================
    //========================================================================

    internal bool Run(LLLink link1, LLLink link2)
    {
      // Pairs that MayIntersect rules out are left unchanged. The return value tells whether
      // either link was rewritten.
      if (!link1.MayIntersect(link2))
      {
        return false;
      }

      // special optimized reduction for special termination point cases
      if (IsStraightTerminationCrossing(link1, link2) && ReduceStraightTerminationCrossing())
      {
        // If the straight-termination case applies but none of its options is valid, control falls
        // through to the general search; IsStraightTerminationCrossing only sets fields and does
        // not change the links.
        MarkAndPostProcess(link1, link2);
        return true;
      }

      // The outer loop repeats only after a termination exchange, since that can make new pairs
      // reducible. numIter counts pair reductions and exchange attempts together, so both loops
      // stop after roughly a hundred steps.
      int numIter = 0;
      bool madeLocalOptimization = false;
      bool retry = true;
      int numCrossings = CalcCrossings(link1, link2);
      while (retry)
      {
        retry = false;
        // A pair reduction needs at least two crossings. Each one rewrites both links, so the
        // crossing list is rebuilt before the next search.
        while (numCrossings > 1 && FindPairOfReducableCrossings())
        {
          ReduceCrossingPair(link1, link2);
          madeLocalOptimization = true;
          numCrossings = CalcCrossings(link1, link2);
          numIter++;
          if (numIter > 100)
          {
            break;
          }
        }
        // Leftover crossings are removed one at a time by swapping link ends at a shared node.
        // Each branch covers one node combination (from/from, to/to, from/to, to/from). Both links
        // must accept the other's termination point at an unchanged penalty. The chosen crossing
        // must have same flow when both ends are starts or both are ends, and opposite flow
        // otherwise.
        if (numCrossings > 0)
        {
          if (link1.GetFromNode() == link2.GetFromNode() &&
            CanTerminate(link1, link2.GetActStartPoint(), true) &&
            CanTerminate(link2, link1.GetActStartPoint(), true) &&
            FindSingleReducableCrossing(true))
          {
            ReduceCrossingByTerminationExchange(link1, link2, true, true);
            madeLocalOptimization = true;
            retry = true;
            numCrossings = CalcCrossings(link1, link2);
          }
          else if (link1.GetToNode() == link2.GetToNode() &&
            CanTerminate(link1, link2.GetActEndPoint(), false) &&
            CanTerminate(link2, link1.GetActEndPoint(), false) &&
            FindSingleReducableCrossing(true))
          {
            ReduceCrossingByTerminationExchange(link1, link2, false, false);
            madeLocalOptimization = true;
            retry = true;
            numCrossings = CalcCrossings(link1, link2);
          }
          else if (link1.GetFromNode() == link2.GetToNode() &&
            CanTerminate(link1, link2.GetActEndPoint(), true) &&
            CanTerminate(link2, link1.GetActStartPoint(), false) &&
            FindSingleReducableCrossing(false))
          {
            ReduceCrossingByTerminationExchange(link1, link2, true, false);
            madeLocalOptimization = true;
            retry = true;
            numCrossings = CalcCrossings(link1, link2);
          }
          else if (link1.GetToNode() == link2.GetFromNode() &&
            CanTerminate(link1, link2.GetActStartPoint(), false) &&
            CanTerminate(link2, link1.GetActEndPoint(), true) &&
            FindSingleReducableCrossing(false))
          {
            ReduceCrossingByTerminationExchange(link1, link2, false, true);
            madeLocalOptimization = true;
            retry = true;
            numCrossings = CalcCrossings(link1, link2);
          }
          // A step is counted even when no branch applied; in that case retry stays false and the
          // outer loop ends.
          numIter++;
          if (numIter > 100)
          {
            break;
          }
        }
      }

      if (madeLocalOptimization)
      {
        MarkAndPostProcess(link1, link2);
      }
      return madeLocalOptimization;
    }

    internal void MarkAndPostProcess(LLLink link1, LLLink link2)
    {
      // mark links as changed
      link1.MarkLinkChanged();
      link2.MarkLinkChanged();
    }

    //------------------------------------------------------------------------
    // Crossing pair - searching and reducing
    //------------------------------------------------------------------------

    private bool FindPairOfReducableCrossings()
    {
      // Scans every unordered pair of crossings whose type is not -1 and stores the first
      // reducible pair.
      for (LLCrossPoint cp1 = _listOfCrossPoints; cp1 != null; cp1 = cp1.GetNext())
      {
        if (cp1.GetCrossType() != -1)
        {
          for (LLCrossPoint cp2 = cp1.GetNext(); cp2 != null; cp2 = cp2.GetNext())
          {
            if (cp2.GetCrossType() != -1)
            {
              bool less, otherLess;
              // Two crossings at the same grid position are never paired, and each must LetSurvive
              // the other.
              bool isReducable =
                cp1.GetCrossIndex(0) != cp2.GetCrossIndex(0)
                || cp1.GetCrossIndex(1) != cp2.GetCrossIndex(1);
              isReducable = isReducable && cp1.LetSurvive(cp2);
              isReducable = isReducable && cp2.LetSurvive(cp1);
              if (isReducable)
              {
                less = cp1.GetDistFromStartA() < cp2.GetDistFromStartA();
                otherLess = cp1.GetDistFromStartB() < cp2.GetDistFromStartB();
                // Both crossings must share their flow kind. With opposite flow the links must
                // meet them in opposite orders; with same flow, in the same order. Example: same
                // flow, distances 4 then 9 along A and 2 then 7 along B make less and otherLess
                // both true, so the pair is taken.
                if (cp1.IsOppositeFlow() == cp2.IsOppositeFlow())
                {
                  if (cp1.IsOppositeFlow() && less != otherLess)
                  {
                    _crossing1 = cp1;
                    _crossing2 = cp2;
                    return true;
                  }
                  else if (!cp1.IsOppositeFlow() && less == otherLess)
                  {
                    _crossing1 = cp1;
                    _crossing2 = cp2;
                    return true;
                  }
                }
              }
            }
          }
        }
      }
      return false;
    }

    private void ReduceCrossingPair(LLLink link1, LLLink link2)
    {
      // Swaps the pieces of both links that lie between _crossing1 and _crossing2. The bypass
      // flags decide, per crossing, which link is routed through the bypass point; link2 always
      // gets the inverse choice.
      int[] segs1 = link1.GetSegments();
      int[] segs2 = link2.GetSegments();
      _crossing1.CalcBypassPoint(_bypassPoint1);
      _crossing2.CalcBypassPoint(_bypassPoint2);
      int index1 = _crossing1.GetCrossSegIndexA();
      int index2 = _crossing2.GetCrossSegIndexA();
      int otherIndex1 = _crossing1.GetCrossSegIndexB();
      int otherIndex2 = _crossing2.GetCrossSegIndexB();
      bool bypassC1 = _crossing1.NeedBypassIfFirst(link1, index1);
      bool bypassC2 = !_crossing2.NeedBypassIfFirst(link1, index2);
      // The flags are computed as if _crossing1 came first along link1; when it lies farther
      // along, both are inverted.
      if (_crossing1.GetDistFromStartA() > _crossing2.GetDistFromStartA())
      {
        bypassC1 = !bypassC1;
        bypassC2 = !bypassC2;
      }
      // fill seg1 - copy segs1[0]..segs1[index1 - 1]
      int numSegs1, linkEndSegs1;
      // numSegs1 counts link1's segments from one crossing segment to the other, inclusive;
      // linkEndSegs1 counts those outside that span. Example: 5 segments crossed on segments 1 and
      // 3 give numSegs1 = 3 and linkEndSegs1 = 1 + 5 - 3 - 1 = 2 (segments 0 and 4).
      if (index1 <= index2)
      {
        numSegs1 = (index2 - index1) + 1;
        linkEndSegs1 = (index1 + segs1.Length) - index2 - 1;// dec because index1 - Overlap
      }
      else
      {
        numSegs1 = (index1 - index2) + 1;
        linkEndSegs1 = (index2 + segs1.Length) - index1 - 1;// dec because index1 - Overlap
      }
      // fill seg2 - copy segs2[0]..segs2[otherIndex1 - 1]
      int numSegs2, linkEndSegs2;
      if (otherIndex1 <= otherIndex2)
      {
        numSegs2 = (otherIndex2 - otherIndex1) + 1;
        linkEndSegs2 = (otherIndex1 + segs2.Length) - otherIndex2 - 1;// dec because index1-overlap
      }
      else
      {
        numSegs2 = (otherIndex1 - otherIndex2) + 1;
        linkEndSegs2 = (otherIndex2 + segs2.Length) - otherIndex1 - 1;// dec because index1-overlap
      }
      // The new link1 keeps its outer segments and takes link2's inner span. Each crossing then
      // adds one segment if not bypassed or removes one if bypassed. With the example above and
      // numSegs2 = 2, no bypass gives 2 + 2 + 1 + 1 = 6.
      int numNewSegs1 = linkEndSegs1 + numSegs2;
      if (bypassC1)
      {
        numNewSegs1--;
      }
      else
      {
        numNewSegs1++;
      }
      if (bypassC2)
      {
        numNewSegs1--;
      }
      else
      {
        numNewSegs1++;
      }
      // When both crossings are bypassed and link2's span has two segments, two extra slots are
      // reserved; the fill step takes them in its dest == otherIndexC2 branch, and
      // link1.UpdateGrid runs at the end for this case.
      if (bypassC1 && bypassC2 && numSegs2 == 2)
      {
        numNewSegs1 += 2;
      }

      int[] newSegs1 = new int[numNewSegs1];
      bool[] newPrevObs1 = new bool[numNewSegs1], newNextObs1 = new bool[numNewSegs1];

      // fill seg2
      int numNewSegs2 = linkEndSegs2 + numSegs1;
      if (bypassC1)
      {
        numNewSegs2++;
      }
      else
      {
        numNewSegs2--;
      }
      if (bypassC2)
      {
        numNewSegs2++;
      }
      else
      {
        numNewSegs2--;
      }
      if (!bypassC1 && !bypassC2 && numSegs1 == 2)
      {
        numNewSegs2 += 2;
      }
      int[] newSegs2 = new int[numNewSegs2];
      bool[] newPrevObs2 = new bool[numNewSegs2], newNextObs2 = new bool[numNewSegs2];

      // remove obstacles for old segments of links
      int dir;
      int[] tmpLimits = new int[2];
      LLGrid grid = GetGrid();
      // Both links lose their obstacle entries on the free segments of both crossings, horizontal
      // (0) and vertical (1), before their segment lists are replaced.
      dir = _crossing1.GetHorizontalFreeSegment(tmpLimits);
      int lIndex;
      lIndex = _crossing1.GetCrossSegIndexA();
      grid.RemoveObstacle(0, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing1.GetCrossSegIndexB();
      grid.RemoveObstacle(0, dir, tmpLimits, link2, lIndex);
      dir = _crossing1.GetVerticalFreeSegment(tmpLimits);
      lIndex = _crossing1.GetCrossSegIndexA();
      grid.RemoveObstacle(1, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing1.GetCrossSegIndexB();
      grid.RemoveObstacle(1, dir, tmpLimits, link2, lIndex);
      dir = _crossing2.GetHorizontalFreeSegment(tmpLimits);
      lIndex = _crossing2.GetCrossSegIndexA();
      grid.RemoveObstacle(0, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing2.GetCrossSegIndexB();
      grid.RemoveObstacle(0, dir, tmpLimits, link2, lIndex);
      dir = _crossing2.GetVerticalFreeSegment(tmpLimits);
      lIndex = _crossing2.GetCrossSegIndexA();
      grid.RemoveObstacle(1, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing2.GetCrossSegIndexB();
      grid.RemoveObstacle(1, dir, tmpLimits, link2, lIndex);

      // Both fills read the old segment lists of both links, so SetSegments must not run until
      // both have finished.
      FillSegmentsForCrossingPair(newSegs1, newPrevObs1, newNextObs1, link1, link2,
        true, bypassC1, bypassC2);
      FillSegmentsForCrossingPair(newSegs2, newPrevObs2, newNextObs2, link2, link1,
        false, !bypassC1, !bypassC2);

      link1.SetSegments(newSegs1, newPrevObs1, newNextObs1);
      link2.SetSegments(newSegs2, newPrevObs2, newNextObs2);

      // update grid (remove new test segments for cross points -
      // Obstacles for free segments are removed by new links
      dir = _crossing1.GetHorizontalTestSegment(tmpLimits);
      // The crossings' test segments are set as grid-line obstacles, true for the horizontal one
      // and false for the vertical one.
      grid.SetGridLineObstacle(true, dir, tmpLimits);
      dir = _crossing1.GetVerticalTestSegment(tmpLimits);
      grid.SetGridLineObstacle(false, dir, tmpLimits);
      dir = _crossing2.GetHorizontalTestSegment(tmpLimits);
      grid.SetGridLineObstacle(true, dir, tmpLimits);
      dir = _crossing2.GetVerticalTestSegment(tmpLimits);
      grid.SetGridLineObstacle(false, dir, tmpLimits);

      // Run rebuilds the whole crossing list right after this, so the crossing objects are not
      // reused.
      _crossing1.MakeUnfeasable();
      _crossing2.MakeUnfeasable();
      // Only the two cases that reserved extra slots refresh a link's grid entries here.
      if (bypassC1 && bypassC2 && numSegs2 == 2)
      {
        link1.UpdateGrid();
      }
      if (!bypassC1 && !bypassC2 && numSegs1 == 2)
      {
        link2.UpdateGrid();
      }
    }

    //------------------------------------------------------------------------
    private void FillSegmentsForCrossingPair(int[] segArray,
      bool[] prevObstacleFlags, bool[] nextObstacleFlags,
      LLLink fillLink,
      LLLink otherLink,
      bool fillLinkA,
      bool bypassC1,
      bool bypassC2)
    {
      // These arrays stay the write targets of TransferSegments and the Handle methods until the
      // next fill call replaces them.
      _segArray = segArray;
      _prevObstacleFlags = prevObstacleFlags;
      _nextObstacleFlags = nextObstacleFlags;

      int fillIndexAtFirstCP, fillIndexAtSecondCP;
      int fillDistAtFirstCP, fillDistAtSecondCP;
      if (fillLinkA)
      {
        fillIndexAtFirstCP = _crossing1.GetCrossSegIndexA();
        fillIndexAtSecondCP = _crossing2.GetCrossSegIndexA();
        fillDistAtFirstCP = _crossing1.GetDistFromStartA();
        fillDistAtSecondCP = _crossing2.GetDistFromStartA();
      }
      else
      {
        fillIndexAtFirstCP = _crossing1.GetCrossSegIndexB();
        fillIndexAtSecondCP = _crossing2.GetCrossSegIndexB();
        fillDistAtFirstCP = _crossing1.GetDistFromStartB();
        fillDistAtSecondCP = _crossing2.GetDistFromStartB();
      }
      // calc swapping of crossings
      int firstTestIndex, secondTestIndex;
      bool exchange;
      // The crossing on the lower segment index of the fill link is handled first; on the same
      // segment, the one nearer the start goes first. exchange records that _crossing2 comes
      // first, and every per-crossing value is then swapped.
      if (fillIndexAtFirstCP < fillIndexAtSecondCP)
      {
        firstTestIndex = fillIndexAtFirstCP;
        secondTestIndex = fillIndexAtSecondCP;
        exchange = false;
      }
      else
      {
        secondTestIndex = fillIndexAtFirstCP;
        firstTestIndex = fillIndexAtSecondCP;
        if (fillIndexAtFirstCP == fillIndexAtSecondCP)
        {
          if (fillDistAtFirstCP <= fillDistAtSecondCP)
          {
            exchange = false;
          }
          else
          {
            exchange = true;
          }
        }
        else
        {
          exchange = true;
        }
      }
      bool tmpBypassC1, tmpBypassC2;
      int[] tmpBypassPoint1, tmpBypassPoint2;
      LLCrossPoint tmpCrossing1, tmpCrossing2;
      int otherIndexC1, otherIndexC2;
      if (exchange)
      {
        tmpBypassC1 = bypassC2;
        tmpBypassC2 = bypassC1;
        tmpBypassPoint1 = _bypassPoint2;
        tmpBypassPoint2 = _bypassPoint1;
        tmpCrossing1 = _crossing2;
        tmpCrossing2 = _crossing1;
        if (fillLinkA)
        {
          otherIndexC1 = _crossing2.GetCrossSegIndexB();
          otherIndexC2 = _crossing1.GetCrossSegIndexB();
        }
        else
        {
          otherIndexC1 = _crossing2.GetCrossSegIndexA();
          otherIndexC2 = _crossing1.GetCrossSegIndexA();
        }
      }
      else
      {
        tmpBypassC1 = bypassC1;
        tmpBypassC2 = bypassC2;
        tmpBypassPoint1 = _bypassPoint1;
        tmpBypassPoint2 = _bypassPoint2;
        tmpCrossing1 = _crossing1;
        tmpCrossing2 = _crossing2;
        if (fillLinkA)
        {
          otherIndexC1 = _crossing1.GetCrossSegIndexB();
          otherIndexC2 = _crossing2.GetCrossSegIndexB();
        }
        else
        {
          otherIndexC1 = _crossing1.GetCrossSegIndexA();
          otherIndexC2 = _crossing2.GetCrossSegIndexA();
        }
      }
      int[] segs1 = fillLink.GetSegments();
      int[] segs2 = otherLink.GetSegments();
      _oldPrevObstacleFlags = fillLink.GetPrevObstacleFlags();
      _oldNextObstacleFlags = fillLink.GetNextObstacleFlags();
      _otherPrevObstacleFlags = otherLink.GetPrevObstacleFlags();
      _otherNextObstacleFlags = otherLink.GetNextObstacleFlags();

      // //////////////// Handle start segments //////////////////
      segArray[0] = 0;
      // Copies the fill link's segments before its first crossing segment (end index excluded); i
      // becomes the next write position.
      int i = TransferSegments(segs1, _oldPrevObstacleFlags, _oldNextObstacleFlags,
        0, 0, firstTestIndex);

      // //////////////// Handle first crossing //////////////////
      i = HandleFirstCrossing(fillLink.GetSegmentDir(firstTestIndex),
        tmpCrossing1, tmpCrossing2,
        otherIndexC1, otherIndexC2, tmpBypassC1, tmpBypassPoint1,
        i);

      // //////////////// Handle link segments to second CrossPoint - not at
      // bypass segment
      int dest;

      // dest is the first segment of the other link copied after the first crossing: the neighbour
      // of otherIndexC1 toward otherIndexC2, or the same segment when both crossings lie on it.
      // The copy stops before otherIndexC2 and runs backwards when dest is larger.
      if (otherIndexC1 == otherIndexC2)
      {
        dest = otherIndexC1;
      }
      else if (otherIndexC1 < otherIndexC2)
      {
        dest = otherIndexC1 + 1;
      }
      else
      {
        dest = otherIndexC1 - 1;
      }
      i = TransferSegments(segs2, _otherPrevObstacleFlags, _otherNextObstacleFlags,
        i, dest, otherIndexC2);
      // If both crossings are bypassed and nothing lies between them on the other link, the two
      // reserved slots are claimed with their inner obstacle flags cleared.
      if (tmpBypassC1 && tmpBypassC2 && dest == otherIndexC2)
      {
        _nextObstacleFlags[i] = false;
        _prevObstacleFlags[i + 1] = false;
        i += 2;
      }

      // //////////////// Handle second crossing //////////////////
      i = HandleSecondCrossing(fillLink.GetSegmentDir(secondTestIndex),
        tmpCrossing2, secondTestIndex, otherIndexC1, otherIndexC2,
        tmpBypassC2, tmpBypassPoint2, i);

      i = TransferSegments(segs1, _oldPrevObstacleFlags, _oldNextObstacleFlags, i,
        secondTestIndex + 1, segs1.Length);

      // The first segment's previous side and the last segment's next side are set as obstacles
      // unconditionally.
      prevObstacleFlags[0] = true;
      nextObstacleFlags[nextObstacleFlags.Length - 1] = true;
    }

    //--------------------------------------------------------------------
    private int TransferSegments(int[] srcSegArray, bool[] srcPrevObstacleFlags,
      bool[] srcNextObstacleFlags, int i, int start, int end)
    {
      // Copies segments start..end (end excluded) into the shared output at i and returns the next
      // write position. Going backwards (start > end) negates each length and swaps previous and
      // next flags, because the segment is walked the other way. Example: start 4, end 1 copies 4,
      // 3, 2; start equal to end copies nothing.
      int j;
      if (start < end)
      {
        // A non-zero slot holds a pending length from a crossing or bypass step. The first copied
        // segment is added to it, and only its next flag is taken, so the pending previous flag
        // stays.
        if (_segArray[i] == 0)
        {
          _prevObstacleFlags[i] = srcPrevObstacleFlags[start];
          _nextObstacleFlags[i] = srcNextObstacleFlags[start];
          _segArray[i++] = srcSegArray[start];
        }
        else
        {
          _nextObstacleFlags[i] = srcNextObstacleFlags[start];
          _segArray[i++] += srcSegArray[start];
        }
        j = start + 1;
        for (; j < end; j++)
        {
          _prevObstacleFlags[i] = srcPrevObstacleFlags[j];
          _nextObstacleFlags[i] = srcNextObstacleFlags[j];
          _segArray[i++] = srcSegArray[j];
        }
        // Zeroes the following slot so the next step writes instead of adding. The bound check
        // avoids writing past the last slot.
        if (i < _segArray.Length)
        {
          _segArray[i] = 0;
        }
      }
      else if (start > end)
      {
        if (_segArray[i] == 0)
        {
          _prevObstacleFlags[i] = srcNextObstacleFlags[start];
          _nextObstacleFlags[i] = srcPrevObstacleFlags[start];
          _segArray[i++] = -srcSegArray[start];
        }
        else
        {
          _nextObstacleFlags[i] = srcPrevObstacleFlags[start];
          _segArray[i++] += -srcSegArray[start];
        }
        j = start - 1;
        for (; j > end; j--)
        {
          _prevObstacleFlags[i] = srcNextObstacleFlags[j];
          _nextObstacleFlags[i] = srcPrevObstacleFlags[j];
          _segArray[i++] = -srcSegArray[j];
        }
        if (i < _segArray.Length)
        {
          _segArray[i] = 0;
        }
      }
      return i;
    }

    //--------------------------------------------------------------------
    //   @@
    //   @@
    //   @@
    //   @@@@@@@@@ firstCP
    //         @@
    // @@@@@@@@@ secondCP
    //   @@
    //   @@
    //   @@

    private int HandleFirstCrossing(int dir,
      LLCrossPoint firstCP, LLCrossPoint secondCP, int otherIndexAtFirstCP,
      int otherIndexAtSecondCP, bool bypass, int[] bypassPoint, int i)
    {
      // to first crossPoint
      if (bypass)
      {
        // With a bypass, the pending segment is bent to the bypass point, and a new pending
        // segment back to the crossing is opened.
        i = HandleBypassCrossing(dir, firstCP, bypassPoint, i);
      }
      else
      {
        // Without a bypass, the fill link runs along dir from the crossing's continuation index to
        // the crossing, then turns across into odir.
        int odir = 1 - dir;
        // cross seg
        _prevObstacleFlags[i] = _oldPrevObstacleFlags[i];
        _nextObstacleFlags[i] = false;
        _segArray[i++] = firstCP.GetCrossIndex(dir) - firstCP.GetCrossContIndex(dir);
        // handle first crossPoint segment bend if necessary
        if (otherIndexAtFirstCP == otherIndexAtSecondCP)
        {
          // When both crossings lie on the same segment of the other link, the turn spans straight
          // from the first crossing to the second.
          _prevObstacleFlags[i] = false;
          _nextObstacleFlags[i] = false;
          _segArray[i++] = secondCP.GetCrossIndex(odir) - firstCP.GetCrossIndex(odir);
        }
        else
        {
          // Otherwise the turn runs to the continuation index. Its next flag is the other link's
          // next flag when that link is walked forward, or its previous flag when walked backward.
          _prevObstacleFlags[i] = false;
          _nextObstacleFlags[i] = (otherIndexAtFirstCP < otherIndexAtSecondCP)
            ? _otherNextObstacleFlags[otherIndexAtFirstCP]
            : _otherPrevObstacleFlags[otherIndexAtFirstCP];
          _segArray[i++] = firstCP.GetCrossContIndex(odir) - firstCP.GetCrossIndex(odir);
        }
        if (i < _segArray.Length)
        {
          _segArray[i] = 0;
        }
      }

      return i;
    }

    //--------------------------------------------------------------------
    // to second crossPoint
    private int HandleSecondCrossing(int dir, LLCrossPoint secondCP,
      int fillIndexAtSecondCP, int otherIndexAtFirstCP, int otherIndexAtSecondCP,
      bool bypass, int[] bypassPoint, int i)
    {
      // The bypass for the second crossing is applied across the fill link's direction (1 - dir).
      if (bypass)
      {
        i = HandleBypassCrossing(1 - dir, secondCP, bypassPoint, i);
      }
      else
      {
        // handle second crossPoint segment bend if necessary
        int odir = 1 - dir;
        // If the crossings lie on different segments of the other link, the pending piece is
        // extended from the continuation index to the crossing. When no piece is pending, its
        // previous flag is taken from the other link at the second crossing, flipped for backward
        // travel.
        if (otherIndexAtFirstCP != otherIndexAtSecondCP)
        {
          if (_segArray[i] == 0)
          {
            if (otherIndexAtFirstCP < otherIndexAtSecondCP)
            {
              _prevObstacleFlags[i] = _otherPrevObstacleFlags[otherIndexAtSecondCP];
            }
            else
            {
              _prevObstacleFlags[i] = _otherNextObstacleFlags[otherIndexAtSecondCP];
            }
          }
          _nextObstacleFlags[i] = false;
          _segArray[i++] += secondCP.GetCrossIndex(odir) - secondCP.GetCrossContIndex(odir);
        }
        // The fill link then resumes along dir to the continuation index and keeps the old next
        // flag of its second crossing segment.
        _prevObstacleFlags[i] = false;
        _nextObstacleFlags[i] = _oldNextObstacleFlags[fillIndexAtSecondCP];
        _segArray[i++] = secondCP.GetCrossContIndex(dir) - secondCP.GetCrossIndex(dir);
        if (i < _segArray.Length)
        {
          _segArray[i] = 0;
        }
      }
      return i;
    }

    //--------------------------------------------------------------------
    private int HandleBypassCrossing(int dir,
      LLCrossPoint crossPoint, int[] bypassPoint, int i)
    {
      // Works on the segment just before i: it is extended across (odir) to the bypass point and
      // flagged at its end. Slot i is then overwritten with the segment from the bypass point back
      // to the crossing along dir. i is returned without advancing, so the next step adds to this
      // pending segment.
      int odir = 1 - dir;
      i--;
      _nextObstacleFlags[i] = true;
      _segArray[i] += bypassPoint[odir] - crossPoint.GetCrossIndex(odir);
      // The end flag is cleared when the grid segment under the bypass point continues past it in
      // the direction of travel: below it for a negative length, above it for a positive one. A
      // missing grid line or segment keeps the flag.
      LLGridLine gl = GetGrid().GetGridLine(dir, bypassPoint[dir]);
      LLGridSegment seg;
      if (gl != null)
      {
        seg = gl.SearchSegment(bypassPoint[odir]);
        if (seg != null)
        {
          if (_segArray[i] < 0 && seg.GetStartIndex() < bypassPoint[odir])
          {
            _nextObstacleFlags[i] = false;
          }
          else if (_segArray[i] > 0 && seg.GetEndIndex() > bypassPoint[odir])
          {
            _nextObstacleFlags[i] = false;
          }
        }
      }
      // The same test decides the new segment's previous flag, with the sign cases reversed
      // because this flag faces the segment's start.
      i++;
      _prevObstacleFlags[i] = true;
      _segArray[i] = crossPoint.GetCrossIndex(dir) - bypassPoint[dir];
      gl = GetGrid().GetGridLine(odir, bypassPoint[odir]);
      if (gl != null)
      {
        seg = gl.SearchSegment(bypassPoint[dir]);
        if (seg != null)
        {
          if (_segArray[i] > 0 && seg.GetStartIndex() < bypassPoint[dir])
          {
            _prevObstacleFlags[i] = false;
          }
          else if (_segArray[i] < 0 && seg.GetEndIndex() > bypassPoint[dir])
          {
            _prevObstacleFlags[i] = false;
          }
        }
      }
      return i;
    }

    private bool CanTerminate(LLLink link, LLTerminationPoint p, bool fromSide)
    {
      return CanTerminate(link, p, fromSide, p.GetIndex(0), p.GetIndex(1), 0);
    }
    private bool CanTerminate(LLLink link, LLTerminationPoint p, bool fromSide,
      int coord0, int coord1, int dir)
    {
      // An end with a fixed from or to point cannot be moved. Otherwise the indices are turned
      // into coordinates, swapped when dir is 1 so callers can pass them in their own axis order.
      // The layout's penalty there must equal the current penalty at that end; any change, lower
      // or higher, refuses the move.
      LLGrid grid = GetGrid();
      int oldPenalty = fromSide ? link.GetActStartPoint().GetPenalty() : link.GetActEndPoint().GetPenalty();
      if (fromSide)
      {
        if (link.GetFromPoint() != null)
        {
          return false;
        }
      }
      else
      {
        if (link.GetToPoint() != null)
        {
          return false;
        }
      }
      float coord0f, coord1f;
      if (dir == 0)
      {
        coord0f = grid.GetGridCoord(0, coord0);
        coord1f = grid.GetGridCoord(1, coord1);
      }
      else
      {
        coord0f = grid.GetGridCoord(0, coord1);
        coord1f = grid.GetGridCoord(1, coord0);
      }
      int newPenalty = GetLayout().GetTerminationPointPenalty(link.GetLinkObject(),
        fromSide ? link.GetFromNode() : link.GetToNode(),
        fromSide, coord0f, coord1f, p.GetSide(), p.GetPenalty());
      return newPenalty == oldPenalty;
    }

    //--------------------------------------------------------------------
    private bool FindSingleReducableCrossing(bool sameDir)
    {
      // Takes the first crossing in list order that is not of type -1 and has same flow when
      // sameDir is true, or opposite flow otherwise.
      for (LLCrossPoint cp1 = _listOfCrossPoints; cp1 != null; cp1 = cp1.GetNext())
      {
        if (cp1.GetCrossType() != -1
          && cp1.IsOppositeFlow() == !sameDir)
        {
          _crossing1 = cp1;
          return true;
        }
      }
      return false;
    }

    private void ReduceCrossingByTerminationExchange(LLLink link1, LLLink link2,
      bool exchangeAtLink1Start, bool exchangeAtLink2Start)
    {
      if (_crossing1.GetCrossType() == -1)
      {
        return;
      }
      // True when the exchange is at both starts or at both ends; then the spliced piece keeps its
      // direction, otherwise it is copied reversed.
      bool bothLinkSameDir = exchangeAtLink1Start == exchangeAtLink2Start;

      int[] segs1 = link1.GetSegments();
      int[] segs2 = link2.GetSegments();
      _crossing1.CalcBypassPoint(_bypassPoint1);
      int index1 = _crossing1.GetCrossSegIndexA();
      int otherIndex1 = _crossing1.GetCrossSegIndexB();
      bool bypassC1 = _crossing1.NeedBypassIfFirst(link1, index1);
      if (exchangeAtLink1Start)
      {
        bypassC1 = !bypassC1;
      }
      // fill seg1
      int numNewSegs1;
      int linkEndSegs1;
      // numNewSegs1 counts what the new link1 keeps and receives; linkEndSegs1 collects the rest
      // of both links, which becomes the new link2. Example: both starts exchanged, link1 with 5
      // segments crossed on segment 2, link2 with 4 crossed on 1: link1 gets 2 + 1 = 3, link2 gets
      // 2 + 2 = 4. The crossing then adds two to whichever link is not bypassed.
      if (exchangeAtLink1Start)
      {
        linkEndSegs1 = index1;
        numNewSegs1 = segs1.Length - index1 - 1;
      }
      else
      {
        numNewSegs1 = index1;
        linkEndSegs1 = segs1.Length - index1 - 1;
      }
      if (exchangeAtLink2Start)
      {
        numNewSegs1 += otherIndex1;
        linkEndSegs1 += segs2.Length - otherIndex1 - 1;
      }
      else
      {
        linkEndSegs1 += otherIndex1;
        numNewSegs1 += segs2.Length - otherIndex1 - 1;
      }
      if (!bypassC1)
      {
        numNewSegs1 += 2;
      }

      int[] newSegs1 = new int[numNewSegs1];
      bool[] newPrevObs1 = new bool[numNewSegs1], newNextObs1 = new bool[numNewSegs1];

      // fill seg2
      int numNewSegs2 = linkEndSegs1;
      if (bypassC1)
      {
        numNewSegs2 += 2;
      }

      int[] newSegs2 = new int[numNewSegs2];
      bool[] newPrevObs2 = new bool[numNewSegs2], newNextObs2 = new bool[numNewSegs2];

      // remove obstacles for old segments of links
      int dir;
      int[] tmpLimits = new int[2];
      LLGrid grid = GetGrid();
      dir = _crossing1.GetHorizontalFreeSegment(tmpLimits);
      int lIndex;
      lIndex = _crossing1.GetCrossSegIndexA();
      grid.RemoveObstacle(0, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing1.GetCrossSegIndexB();
      grid.RemoveObstacle(0, dir, tmpLimits, link2, lIndex);
      dir = _crossing1.GetVerticalFreeSegment(tmpLimits);
      lIndex = _crossing1.GetCrossSegIndexA();
      grid.RemoveObstacle(1, dir, tmpLimits, link1, lIndex);
      lIndex = _crossing1.GetCrossSegIndexB();
      grid.RemoveObstacle(1, dir, tmpLimits, link2, lIndex);

      // Both fills read the old segment lists, so points and segments are swapped only after both
      // have run.
      FillSegmentsForTerminationExchange(newSegs1, newPrevObs1, newNextObs1,
        link1, link2, index1, otherIndex1, bypassC1,
        exchangeAtLink1Start, bothLinkSameDir);
      FillSegmentsForTerminationExchange(newSegs2, newPrevObs2, newNextObs2,
        link2, link1, otherIndex1, index1, !bypassC1,
        exchangeAtLink2Start, bothLinkSameDir);

      // Exchange the termination points
      LLTerminationPoint p1, p2;
      LLTerminationPoint pTmp = new LLTerminationPoint();
      // The termination points are swapped through a temporary copy. CopyData receives the
      // difference of the links' grid corrections, negated for link1 and positive for link2, since
      // termination indices are stored without correction.
      int transList0 = link1.GetGridCorrection(0) - link2.GetGridCorrection(0);
      int transList1 = link1.GetGridCorrection(1) - link2.GetGridCorrection(1);
      int startDir1 = link1.GetSegmentStartDir();
      int startDir2 = link2.GetSegmentStartDir();
      // A link whose start was exchanged now begins with the other link's piece, so it takes that
      // link's start direction, or its end direction when the piece is reversed.
      if (exchangeAtLink1Start)
      {
        p1 = link1.GetActStartPoint();
        if (bothLinkSameDir)
        {
          startDir1 = link2.GetSegmentStartDir();
        }
        else
        {
          startDir1 = link2.GetSegmentEndDir();
        }
      }
      else
      {
        p1 = link1.GetActEndPoint();
      }
      if (exchangeAtLink2Start)
      {
        p2 = link2.GetActStartPoint();
        if (bothLinkSameDir)
        {
          startDir2 = link1.GetSegmentStartDir();
        }
        else
        {
          startDir2 = link1.GetSegmentEndDir();
        }
      }
      else
      {
        p2 = link2.GetActEndPoint();
      }
      pTmp.CopyData(p1, 0, 0);
      p1.CopyData(p2, -transList0, -transList1);
      p2.CopyData(pTmp, transList0, transList1);
      pTmp.Dispose();

      link1.SetSegments(newSegs1, newPrevObs1, newNextObs1);
      link2.SetSegments(newSegs2, newPrevObs2, newNextObs2);
      link1.SetSegmentStartDir(startDir1);
      link2.SetSegmentStartDir(startDir2);

      // update grid (remove new test segments for cross points -
      // Obstacles for free segments are removed by new links.
      dir = _crossing1.GetHorizontalTestSegment(tmpLimits);
      grid.SetGridLineObstacle(true, dir, tmpLimits);
      dir = _crossing1.GetVerticalTestSegment(tmpLimits);
      grid.SetGridLineObstacle(false, dir, tmpLimits);

      _crossing1.MakeUnfeasable();
    }

    //--------------------------------------------------------------------
    private void FillSegmentsForTerminationExchange(
      int[] segArray,
      bool[] prevObstacleFlags, bool[] nextObstacleFlags,
      LLLink fillLink,
      LLLink otherLink,
      int fillSegIndexAtCrossing,
      int otherSegIndexAtCrossing,
      bool bypassC,
      bool exchangeAtStart,
      bool bothLinkSameDir)
    {
      // Builds one link's new list for a termination exchange in three steps, head, crossing and
      // tail, through the shared output fields.
      _segArray = segArray;
      _prevObstacleFlags = prevObstacleFlags;
      _nextObstacleFlags = nextObstacleFlags;

      int i;
      int[] segs1 = fillLink.GetSegments();
      int[] segs2 = otherLink.GetSegments();
      _oldPrevObstacleFlags = fillLink.GetPrevObstacleFlags();
      _oldNextObstacleFlags = fillLink.GetNextObstacleFlags();
      _otherPrevObstacleFlags = otherLink.GetPrevObstacleFlags();
      _otherNextObstacleFlags = otherLink.GetNextObstacleFlags();

      // /////////////////// Handle start segments ////////////////////
      segArray[0] = 0;
      // When this link's start is exchanged, its head comes from the other link: forward from
      // segment 0, or, for opposite directions, backward from the last segment down to just after
      // the crossing.
      if (exchangeAtStart)
      {
        if (bothLinkSameDir)
        {
          i = TransferSegments(segs2, _otherPrevObstacleFlags, _otherNextObstacleFlags,
            0, 0, otherSegIndexAtCrossing);
        }
        else
        {
          i = TransferSegments(segs2, _otherPrevObstacleFlags, _otherNextObstacleFlags,
            0, segs2.Length - 1, otherSegIndexAtCrossing);
        }
      }
      else
      {
        i = TransferSegments(segs1, _oldPrevObstacleFlags, _oldNextObstacleFlags,
          0, 0, fillSegIndexAtCrossing);
      }

      // /////////////////// Handle crossing //////////////////////
      int d = bothLinkSameDir ? 1 : -1;
      if (exchangeAtStart)
      {
        i = HandleSecondCrossing(fillLink.GetSegmentDir(fillSegIndexAtCrossing),
          _crossing1, fillSegIndexAtCrossing,
          otherSegIndexAtCrossing - d, otherSegIndexAtCrossing,
          bypassC, _bypassPoint1, i);
      }
      else
      {
        i = HandleFirstCrossing(fillLink.GetSegmentDir(fillSegIndexAtCrossing),
          _crossing1, null, otherSegIndexAtCrossing,
          otherSegIndexAtCrossing + d, bypassC, _bypassPoint1, i);
      }
      // //////////////// Handle end segments //////////////////

      if (exchangeAtStart)
      {
        // Tail: this link's segments after the crossing, or the other link's, forward to its end
        // or backward down to segment 0.
        i = TransferSegments(segs1, _oldPrevObstacleFlags, _oldNextObstacleFlags, i,
          fillSegIndexAtCrossing + 1, segs1.Length);
      }
      else
      {
        if (bothLinkSameDir)
        {
          i = TransferSegments(segs2, _otherPrevObstacleFlags, _otherNextObstacleFlags, i,
            otherSegIndexAtCrossing + 1, segs2.Length);
        }
        else
        {
          i = TransferSegments(segs2, _otherPrevObstacleFlags, _otherNextObstacleFlags, i,
            otherSegIndexAtCrossing - 1, -1);
        }
      }
      prevObstacleFlags[0] = true;
      nextObstacleFlags[nextObstacleFlags.Length - 1] = true;
    }

    //------------------------------------------------------------------------
    // counting of crossings between two links
    //------------------------------------------------------------------------
    private int CalcCrossings(LLLink link1, LLLink link2)
    {
      // Tests every segment of link1 against every segment of link2 and rebuilds
      // _listOfCrossPoints with the crossings that count. Bends 0 and 1 are read before the loop,
      // and GetNextBend returning false ends it.
      int numCrossings = 0;
      if (_listOfCrossPoints != null)
      {
        _listOfCrossPoints.Dispose();
      }
      _listOfCrossPoints = null;
      int distToA1 = 0;
      int segmentA1A2Index = 0;
      int[] pA1 = new int[2];
      int[] pA2 = new int[2];
      int[] pA3 = new int[2];
      int[] tmp = new int[2];
      int cnextBendIndex = 2;// bendIndex of first bend
      // first bends of link1
      link1.GetNextBend(tmp, 0);
      pA2[0] = tmp[0];
      pA2[1] = tmp[1];
      link1.GetNextBend(tmp, 1);
      pA3[0] = tmp[0];
      pA3[1] = tmp[1];

      // Each pass handles the segment from pA2 to pA3, with pA1 as the following bend. They are
      // passed in the order previous, current, next, which the callee names pA1, pA2, pA3.
      while (link1.GetNextBend(tmp, cnextBendIndex++))
      {
        pA1[0] = tmp[0];
        pA1[1] = tmp[1];

        // calc crossings of straight line from prev to this point
        numCrossings += CalcSegmentCrossings(link1, segmentA1A2Index, distToA1,
          pA2, pA3, pA1, link2);

        segmentA1A2Index++;
        // Summing both signed differences gives the length when one of them is zero, as for a
        // horizontal or vertical segment. Example: (3,5) to (3,9) gives 0 + -4, so 4. distToA1
        // becomes the distance to the next segment's start.
        int l = pA2[0] - pA3[0] + pA2[1] - pA3[1];
        if (l < 0)
        {
          l = -l;
        }
        distToA1 += l;

        // move segment points in cycle to calc next one
        pA2[0] = pA3[0];
        pA2[1] = pA3[1];
        pA3[0] = pA1[0];
        pA3[1] = pA1[1];
      }

      return numCrossings;
    }

    private int CalcSegmentCrossings(LLLink link1, int segmentA1A2Index,
      int distToA1,
      int[] pA1, int[] pA2, int[] pA3, LLLink link2)
    {
      // calc crossings of straight line from pA2 to pA3 with straight lines in link2
      int numCrossings = 0;
      // For one segment of link1, walks link2 the same way. A CheckCrossing hit counts only if
      // both test segments are free of grid obstacles and neither free segment meets a forbidden
      // range at either link's termination points.
      int segmentB1B2Index = 0;
      int distToB1 = 0;
      int[] pB1 = new int[2];
      int[] pB2 = new int[2];
      int[] pB3 = new int[2];
      int[] tmp = new int[2];
      int bnextBendIndex = 2;// bendIndex of first bend
      // One LLCrossPoint is reused until a crossing counts; it is then pushed onto the list and
      // replaced. The last, unused instance is disposed after the loop.
      LLCrossPoint crossPoint = new LLCrossPoint();
      int[] limits = new int[2];
      LLGrid grid = GetGrid();
      // first bends of link2
      link2.GetNextBend(tmp, 0);
      pB2[0] = tmp[0];
      pB2[1] = tmp[1];
      link2.GetNextBend(tmp, 1);
      pB3[0] = tmp[0];
      pB3[1] = tmp[1];
      while (link2.GetNextBend(tmp, bnextBendIndex++))
      {
        pB1[0] = tmp[0];
        pB1[1] = tmp[1];
        bool isRealCrossing = false;
        if (crossPoint.CheckCrossing(
          segmentA1A2Index, distToA1, pA1, pA2, pA3,
          segmentB1B2Index, distToB1, pB2, pB3, pB1))
        {
          isRealCrossing = true;
          if (isRealCrossing)
          {
            int index = crossPoint.GetHorizontalTestSegment(limits);
            isRealCrossing = grid.IsWithoutObstacles(0, index, limits);
          }
          if (isRealCrossing)
          {
            int index = crossPoint.GetVerticalTestSegment(limits);
            isRealCrossing = grid.IsWithoutObstacles(1, index, limits);
          }
          if (isRealCrossing)
          {
            int index = crossPoint.GetHorizontalFreeSegment(limits);
            if (IsForbidden(index, limits, 0, link1) || IsForbidden(index, limits, 0, link2))
            {
              isRealCrossing = false;
            }
          }
          if (isRealCrossing)
          {
            int index = crossPoint.GetVerticalFreeSegment(limits);
            if (IsForbidden(index, limits, 1, link1) || IsForbidden(index, limits, 1, link2))
            {
              isRealCrossing = false;
            }
          }
        }
        if (isRealCrossing)
        {
          numCrossings++;
          crossPoint.SetNext(_listOfCrossPoints);
          _listOfCrossPoints = crossPoint;
          crossPoint = new LLCrossPoint();
        }

        segmentB1B2Index++;
        int l = pB2[0] - pB3[0] + pB2[1] - pB3[1];
        if (l < 0)
        {
          l = -l;
        }
        distToB1 += l;

        // move segment points in cycle to calc next one
        pB2[0] = pB3[0];
        pB2[1] = pB3[1];
        pB3[0] = pB1[0];
        pB3[1] = pB1[1];
      }

      crossPoint.Dispose();

      return numCrossings;
    }

    private bool IsForbidden(int i, int[] limits, int dir, LLLink link)
    {
      // True when limits on grid line i, direction dir, overlap a termination point's forbidden
      // range widened by one on each side, provided that end's segment runs in dir on that same
      // line. Example: range 3..5 with correction 2 becomes 4..8; limits 8..10 overlap, 9..12 do
      // not.
      int linkCorr = link.GetGridCorrection(dir);
      LLTerminationPoint p = link.GetActStartPoint();
      if (link.GetSegmentStartDir() == dir
        && p.GetIndex(1 - dir) + link.GetGridCorrection(1 - dir) == i)
      {
        int minForbidden = p.GetForbiddenMinIndex() + linkCorr - 1;
        int maxForbidden = p.GetForbiddenMaxIndex() + linkCorr + 1;
        if (limits[0] <= maxForbidden
          && limits[1] >= minForbidden)
        {
          return true;
        }
      }
      p = link.GetActEndPoint();
      if (link.GetSegmentEndDir() == dir
        && p.GetIndex(1 - dir) + link.GetGridCorrection(1 - dir) == i)
      {
        int minForbidden = p.GetForbiddenMinIndex() + linkCorr - 1;
        int maxForbidden = p.GetForbiddenMaxIndex() + linkCorr + 1;
        if (limits[0] <= maxForbidden
          && limits[1] >= minForbidden)
        {
          return true;
        }
      }
      return false;
    }

    internal bool IsStraightTerminationCrossing(LLLink link1, LLLink link2)
    {
      // one link must be a straight horizontal or vertical line
      if (link1.GetSegments().Length == 1)
      {
        // Exactly one link must have a single segment; two straight or two bent links go to the
        // general search.
        if (link2.GetSegments().Length > 1)
        {
          _straightLink = link1;
          _bendLink = link2;
        }
        else
        {
          return false;
        }
      }
      else if (link2.GetSegments().Length == 1)
      {
        if (link1.GetSegments().Length > 1)
        {
          _straightLink = link2;
          _bendLink = link1;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return false;
      }

      // find common node
      if (_straightLink.GetFromNode() == _bendLink.GetFromNode())
      {
        // The links must share a node; the flags record which end of each link meets it.
        _exchangeAtStraightLinkStart = true;
        _exchangeAtBendLinkStart = true;
      }
      else if (_straightLink.GetToNode() == _bendLink.GetFromNode())
      {
        _exchangeAtStraightLinkStart = false;
        _exchangeAtBendLinkStart = true;
      }
      else if (_straightLink.GetFromNode() == _bendLink.GetToNode())
      {
        _exchangeAtStraightLinkStart = true;
        _exchangeAtBendLinkStart = false;
      }
      else if (_straightLink.GetToNode() == _bendLink.GetToNode())
      {
        _exchangeAtStraightLinkStart = false;
        _exchangeAtBendLinkStart = false;
      }
      else
      {
        return false;
      }

      int startSegIndexSp = _straightLink.GetSegmentStartDir();
      _straightLink.GetNextBend(sp1, 0);
      sp2[0] = sp1[0];
      sp2[1] = sp1[1];
      _straightLink.GetNextBend(sp2, 1);
      if (_exchangeAtBendLinkStart)
      {
        // The bend link's segment at the shared end must run in the straight link's direction; a
        // perpendicular one rejects the case.
        if (startSegIndexSp == 1 - _bendLink.GetSegmentStartDir())
        {
          return false;
        }

        _bendLink.GetNextBend(bp0, 0);
        bp1[0] = bp0[0];
        bp1[1] = bp0[1];
        _bendLink.GetNextBend(bp1, 1);
        bp2[0] = bp1[0];
        bp2[1] = bp1[1];
        _bendLink.GetNextBend(bp2, 2);
      }
      else
      {
        if (startSegIndexSp == 1 - _bendLink.GetSegmentEndDir())
        {
          return false;
        }

        int numBps = _bendLink.GetSegments().Length;
        _bendLink.GetPrevBend(bp0, numBps);
        bp1[0] = bp0[0];
        bp1[1] = bp0[1];
        _bendLink.GetPrevBend(bp1, numBps - 1);
        bp2[0] = bp1[0];
        bp2[1] = bp1[1];
        _bendLink.GetPrevBend(bp2, numBps - 2);
      }
      int startSegIndexBp = 1 - startSegIndexSp;
      // Applies only if the bend link's first bend lies strictly inside the straight link's extent
      // and its next segment, bp1 to bp2, strictly spans the straight link's line. Equal
      // coordinates reject the case.
      if (bp1[startSegIndexSp] <= Math.Min(sp1[startSegIndexSp], sp2[startSegIndexSp]))
      {
        return false;
      }
      if (bp1[startSegIndexSp] >= Math.Max(sp1[startSegIndexSp], sp2[startSegIndexSp]))
      {
        return false;
      }
      if (sp1[startSegIndexBp] <= Math.Min(bp1[startSegIndexBp], bp2[startSegIndexBp]))
      {
        return false;
      }
      if (sp1[startSegIndexBp] >= Math.Max(bp1[startSegIndexBp], bp2[startSegIndexBp]))
      {
        return false;
      }

      // The values cached from here on are read by the Check and Move methods, which rely on this
      // method having returned true for the same pair.
      _moveStraightToLower = bp1[startSegIndexBp] < bp2[startSegIndexBp];
      sgridCorr[0] = _straightLink.GetGridCorrection(0);
      sgridCorr[1] = _straightLink.GetGridCorrection(1);
      bgridCorr[0] = _bendLink.GetGridCorrection(0);
      bgridCorr[1] = _bendLink.GetGridCorrection(1);

      slimits[0] = _straightLink.GetActStartPoint().GetIndex(startSegIndexSp);
      slimits[1] = _straightLink.GetActEndPoint().GetIndex(startSegIndexSp);
      slimits[0] += sgridCorr[startSegIndexSp];
      slimits[1] += sgridCorr[startSegIndexSp];
      if (_exchangeAtBendLinkStart)
      {
        blimits[0] = _bendLink.GetActStartPoint().GetIndex(startSegIndexSp);
      }
      else
      {
        blimits[0] = _bendLink.GetActEndPoint().GetIndex(startSegIndexSp);
      }
      blimits[0] += bgridCorr[startSegIndexSp];
      blimits[1] = bp1[startSegIndexSp];

      return true;
    }

    internal bool ReduceStraightTerminationCrossing()
    {
      int crossings;
      // Each Check method returns Int32.MaxValue for an unusable option. A strict less-than over
      // the order exchange, move straight, move bend keeps the earlier option on a tie. Success is
      // reported only when an option was valid and applied.
      int minCrossings = Int32.MaxValue;
      int minCase = -1;

      int[] moveStraightResult = new int[1];
      int[] moveBendResult = new int[1];

      // locally optimize through exchange of the two links
      crossings = CheckExchangeBendAndStraight();
      if (crossings < minCrossings)
      {
        minCase = 0;
        minCrossings = crossings;
      }
      crossings = CheckMoveStraight(moveStraightResult);
      if (crossings < minCrossings)
      {
        minCase = 1;
        minCrossings = crossings;
      }
      crossings = CheckMoveBend(moveBendResult);
      if (crossings < minCrossings)
      {
        minCase = 2;
        minCrossings = crossings;
      }

      switch (minCase)
      {
        case 0:
          ExchangeBendAndStraightLink();
          break;
        case 1:
          MoveStraightLink(moveStraightResult[0]);
          break;
        case 2:
          MoveBendLink(moveBendResult[0]);
          break;
      }

      return minCrossings < Int32.MaxValue;
    }

    private int CalcStraightBendTerminationNumberOfCrossings(int sTermIndex,
      int bTermIndex, int bendSegIndex, int bendSegLimit1, int bendSegLimit2)
    {
      // Approximate crossings for one configuration: the straight link's line at sTermIndex over
      // slimits, the bend link's first segment at bTermIndex over blimits, and its second segment
      // at bendSegIndex between the two limits. A missing grid line adds nothing.
      LLGrid grid = GetGrid();
      LLGridLine gl;
      int sStartSegDir = _straightLink.GetSegmentStartDir();
      int sStartNotSegDir = 1 - sStartSegDir;
      int numCrossings = 0;
      gl = grid.GetGridLine(sStartNotSegDir, sTermIndex);
      if (gl != null)
      {
        numCrossings += gl.CalcApproxCrossings(grid, slimits[0], slimits[1]);
      }
      gl = grid.GetGridLine(sStartNotSegDir, bTermIndex);
      if (gl != null)
      {
        numCrossings += gl.CalcApproxCrossings(grid, blimits[0], blimits[1]);
      }
      gl = grid.GetGridLine(sStartSegDir, bendSegIndex);
      if (gl != null)
      {
        numCrossings += gl.CalcApproxCrossings(grid, bendSegLimit1, bendSegLimit2);
      }
      return numCrossings;
    }

    internal int CheckMoveStraight(int[] gridIndexResult)
    {
      // Tries grid lines across the straight link within the overlap of both end nodes' ranges.
      // Only lines below the current one are tried when _moveStraightToLower is true, and only
      // lines above it otherwise; the current line never is.
      int startSegIndexSp = _straightLink.GetSegmentStartDir();
      int startNotSegIndexSp = 1 - startSegIndexSp;
      int sTermIndex = sp1[startNotSegIndexSp];

      int movedTermIndex;
      int minCrossings = -1;
      LLGrid grid = GetGrid();
      InternalRect fromRect = _straightLink.GetFromRect();
      InternalRect toRect = _straightLink.GetToRect();
      LLTerminationPoint p1from = _straightLink.GetActStartPoint();
      LLTerminationPoint p1to = _straightLink.GetActEndPoint();
      float minDeviation = 0;
      int minMovedTermIndex = Int32.MaxValue;
      int minIndex = 0;

      int crossings;

      float cornerOffset = GetLayout().MinNodeCornerOffset;
      int minRectGridIndex = Math.Max(grid.GetMinGridIndexAtSide(fromRect, startNotSegIndexSp, cornerOffset),
                                      grid.GetMinGridIndexAtSide(toRect, startNotSegIndexSp, cornerOffset));
      int maxRectGridIndex = Math.Min(grid.GetMaxGridIndexAtSide(fromRect, startNotSegIndexSp, cornerOffset),
                                      grid.GetMaxGridIndexAtSide(toRect, startNotSegIndexSp, cornerOffset));
      int p1fromIndex = p1from.GetIndex(startSegIndexSp);
      int p1toIndex = p1to.GetIndex(startSegIndexSp);
      for (movedTermIndex = minRectGridIndex; movedTermIndex <= maxRectGridIndex; movedTermIndex++)
      {
        if (movedTermIndex < sTermIndex ? _moveStraightToLower : movedTermIndex > sTermIndex && !_moveStraightToLower)
        {
          // A candidate must lie in both node ranges, leave both end penalties unchanged and find
          // the grid line free over slimits.
          if (_straightLink.IsWithinFromNodeRange(startNotSegIndexSp, movedTermIndex, cornerOffset)
            && _straightLink.IsWithinToNodeRange(startNotSegIndexSp, movedTermIndex, cornerOffset)
            && CanTerminate(_straightLink, p1from, true, movedTermIndex, p1fromIndex, startNotSegIndexSp)
            && CanTerminate(_straightLink, p1to, false, movedTermIndex, p1toIndex, startNotSegIndexSp)
            && grid.IsWithoutObstacles(startSegIndexSp, movedTermIndex, slimits))
          {
            // The count at the current position is computed once, on the first valid candidate,
            // and every candidate must beat it strictly.
            if (minCrossings == -1)
            {
              minCrossings = CalcStraightBendTerminationNumberOfCrossings(sTermIndex, bp0[startNotSegIndexSp],
                bp1[startSegIndexSp], bp1[startNotSegIndexSp], bp2[startNotSegIndexSp]);
            }
            crossings = CalcStraightBendTerminationNumberOfCrossings(movedTermIndex, bp0[startNotSegIndexSp],
              bp1[startSegIndexSp], bp1[startNotSegIndexSp], bp2[startNotSegIndexSp]);
            float deviation = Math.Max(LLTerminationPoint.GetDeviation(grid, fromRect, movedTermIndex, startNotSegIndexSp),
                                       LLTerminationPoint.GetDeviation(grid, toRect, movedTermIndex, startNotSegIndexSp));
            // minMovedTermIndex holds the lowest crossing count found so far; on a tie, the
            // smaller deviation from the node rectangles wins.
            if (crossings < minCrossings)
            {
              if (crossings < minMovedTermIndex
              || (crossings == minMovedTermIndex && deviation < minDeviation))
              {
                minMovedTermIndex = crossings;
                minDeviation = deviation;
                minIndex = movedTermIndex;
              }
            }
          }
        }
      }
      // With no candidate, the index result is 0 and the return value is Int32.MaxValue, so this
      // option is never picked.
      gridIndexResult[0] = minIndex;
      return minMovedTermIndex;
    }

    internal int CheckMoveBend(int[] gridIndexResult)
    {
      // Tries new lines for the bend link's terminal at the shared node, strictly between its
      // current line bTermIndex and bp2, which shortens the bend link's second segment.
      int startSegIndexSp = _straightLink.GetSegmentStartDir();
      int startNotSegIndexSp = 1 - startSegIndexSp;
      int bTermIndex = bp0[startNotSegIndexSp];
      int movedTermIndex;
      int minCrossings = -1;
      InternalRect rect;
      LLGrid grid = GetGrid();
      LLTerminationPoint p0b;
      if (_exchangeAtBendLinkStart)
      {
        p0b = _bendLink.GetActStartPoint();
        rect = _bendLink.GetFromRect();
      }
      else
      {
        p0b = _bendLink.GetActEndPoint();
        rect = _bendLink.GetToRect();
      }
      float minDeviation = 0;
      int crossings;
      int minMovedTermIndex = Int32.MaxValue;
      int minIndex = 0;
      int[] limits = new int[2];
      int p0bIndex = p0b.GetIndex(startSegIndexSp);
      float cornerOffset = GetLayout().MinNodeCornerOffset;

      // Both bounds compare the same rectangle's range with itself, so the candidates span that
      // rectangle's range.
      int minRectGridIndex = Math.Max(grid.GetMinGridIndexAtSide(rect, startNotSegIndexSp, cornerOffset),
                                      grid.GetMinGridIndexAtSide(rect, startNotSegIndexSp, cornerOffset));
      int maxRectGridIndex = Math.Min(grid.GetMaxGridIndexAtSide(rect, startNotSegIndexSp, cornerOffset),
                                      grid.GetMaxGridIndexAtSide(rect, startNotSegIndexSp, cornerOffset));
      for (movedTermIndex = minRectGridIndex; movedTermIndex <= maxRectGridIndex; movedTermIndex++)
      {
        if ((_moveStraightToLower && bTermIndex < movedTermIndex && movedTermIndex < bp2[startNotSegIndexSp])
        || (!_moveStraightToLower && bTermIndex > movedTermIndex && movedTermIndex > bp2[startNotSegIndexSp]))
        {
          if (_bendLink.IsWithinRectRange(rect, startNotSegIndexSp, movedTermIndex, cornerOffset)
            && CanTerminate(_bendLink, p0b, _exchangeAtBendLinkStart, movedTermIndex, p0bIndex, startNotSegIndexSp)
            && grid.IsWithoutObstacles(startSegIndexSp, movedTermIndex, blimits))
          {
            // limits covers the part of the second segment that would be dropped, from the old
            // line up to but excluding the new one. Example: bTermIndex 10 and candidate 13 give
            // 10..12.
            if (movedTermIndex < bTermIndex)
            {
              limits[0] = movedTermIndex + 1;
              limits[1] = bTermIndex;
            }
            else
            {
              limits[0] = bTermIndex;
              limits[1] = movedTermIndex - 1;
            }
            if (!IsForbidden(bp1[startSegIndexSp], limits, startNotSegIndexSp, _bendLink))
            {
              if (minCrossings == -1)
              {
                minCrossings = CalcStraightBendTerminationNumberOfCrossings(sp1[startNotSegIndexSp], bTermIndex,
                  bp1[startSegIndexSp], bp1[startNotSegIndexSp], bp2[startNotSegIndexSp]);
              }
              // The candidate is scored with the second segment starting at movedTermIndex.
              crossings = CalcStraightBendTerminationNumberOfCrossings(sp1[startNotSegIndexSp], movedTermIndex,
                bp1[startSegIndexSp], movedTermIndex, bp2[startNotSegIndexSp]);
              float deviation = LLTerminationPoint.GetDeviation(grid, rect, movedTermIndex, startNotSegIndexSp);
              if (crossings < minCrossings)
              {
                if (crossings < minMovedTermIndex
                || (crossings == minMovedTermIndex && deviation < minDeviation))
                {
                  minMovedTermIndex = crossings;
                  minDeviation = deviation;
                  minIndex = movedTermIndex;
                }
              }
            }
          }
        }
      }
      gridIndexResult[0] = minIndex;
      return minMovedTermIndex;
    }

    internal int CheckExchangeBendAndStraight()
    {
      // Scores swapping the ends at the shared node. The straight link moves onto the bend
      // terminal's line bTermIndex, and the bend link then ends where its second segment meets the
      // straight link's line. Any failed check returns Int32.MaxValue.
      int sStartIndex = _straightLink.GetSegmentStartDir();
      int sStartNotIndex = 1 - sStartIndex;
      int bTermIndex = bp0[sStartNotIndex];
      int sTermIndex;
      float cornerOffset = GetLayout().MinNodeCornerOffset;
      // sTermIndex is the straight link's far end along its direction. Its far node must accept
      // bTermIndex, and the bend link must be able to take over the straight link's shared-end
      // termination point.
      if (_exchangeAtStraightLinkStart)
      {
        sTermIndex = slimits[1];
        if (!_straightLink.IsWithinToNodeRange(sStartNotIndex, bTermIndex, cornerOffset))
        {
          return Int32.MaxValue;
        }
        if (!CanTerminate(_bendLink,
          _straightLink.GetActStartPoint(), _exchangeAtBendLinkStart))
        {
          return Int32.MaxValue;
        }
      }
      else
      {
        sTermIndex = slimits[0];
        if (!_straightLink.IsWithinFromNodeRange(sStartNotIndex, bTermIndex, cornerOffset))
        {
          return Int32.MaxValue;
        }
        if (!CanTerminate(_bendLink,
          _straightLink.GetActEndPoint(), _exchangeAtBendLinkStart))
        {
          return Int32.MaxValue;
        }
      }
      if (!CanTerminate(_straightLink,
        _straightLink.GetActStartPoint(), true,
        bTermIndex, slimits[0], sStartNotIndex))
      {
        return Int32.MaxValue;
      }
      if (!CanTerminate(_straightLink,
        _straightLink.GetActEndPoint(), false,
        bTermIndex, slimits[1], sStartNotIndex))
      {
        return Int32.MaxValue;
      }

      LLGrid grid = GetGrid();

      int dir;
      int[] limits = new int[2];
      // Checks the part of line bTermIndex beyond bp1, up to sTermIndex. Example: bp0 at 2, bp1 at
      // 6 and sTermIndex 9 give 7..9; when sTermIndex is not beyond bp1, only the index next to
      // bp1 is checked.
      if (bp0[sStartIndex] < bp1[sStartIndex])
      {
        limits[0] = bp1[sStartIndex] + 1;
        limits[1] = Math.Max(limits[0], sTermIndex);
      }
      else
      {
        limits[1] = bp1[sStartIndex] - 1;
        limits[0] = Math.Min(limits[1], sTermIndex);
      }
      dir = sStartIndex;
      if (!grid.IsWithoutObstacles(dir, bTermIndex, limits))
      {
        return Int32.MaxValue;
      }
      // The dropped part of the bend link's second segment, between the straight link's line and
      // the terminal line, must not touch a forbidden range.
      if (sp1[sStartNotIndex] < bp0[sStartNotIndex])
      {
        limits[0] = sp1[sStartNotIndex] + 1;
        limits[1] = bp0[sStartNotIndex];
      }
      else
      {
        limits[0] = bp0[sStartNotIndex];
        limits[1] = sp1[sStartNotIndex] - 1;
      }
      if (IsForbidden(bp1[sStartIndex], limits, sStartNotIndex, _bendLink))
      {
        return Int32.MaxValue;
      }

      int crossings = CalcStraightBendTerminationNumberOfCrossings(bp1[sStartNotIndex],
        sp1[sStartNotIndex], bp1[sStartIndex], sp1[sStartNotIndex], bp2[sStartNotIndex]);
      return crossings;
    }

    internal void MoveStraightLink(int TPBDir)
    {
      LLGrid grid = GetGrid();
      int sStartSegIndex = _straightLink.GetSegmentStartDir();
      int sStartSegNotIndex = 1 - sStartSegIndex;
      int[] limits = new int[2];
      limits[0] = sp1[sStartSegIndex];
      limits[1] = sp2[sStartSegIndex];
      // The old segment's obstacle is removed first. UpdateGrid then refreshes the link's grid
      // entries, and both node rectangles are set as obstacles again.
      grid.RemoveObstacle(sStartSegIndex, sp1[sStartSegNotIndex], limits,
        _straightLink, 0);

      // TPBDir is a corrected index, so the straight link's correction is subtracted. Both ends
      // get the same index, so the link stays straight.
      int TPB1smallestDir = TPBDir - sgridCorr[sStartSegNotIndex];
      _straightLink.GetActStartPoint().SetIndex(sStartSegNotIndex, TPB1smallestDir);
      _straightLink.GetActEndPoint().SetIndex(sStartSegNotIndex, TPB1smallestDir);
      _straightLink.UpdateGrid();
      grid.SetObstacle(_straightLink.GetFromRect());
      grid.SetObstacle(_straightLink.GetToRect());
    }

    internal void MoveBendLink(int TPBDir)
    {
      LLTerminationPoint p0b;
      bool[] prevObstacleFlags;
      int sTerminationIndex, bendIndex;
      int stepDir;
      // bendIndex is the second segment from the shared end. stepDir flips the sign of the length
      // change when working from the link's end, where the next flags face the shared node.
      if (_exchangeAtBendLinkStart)
      {
        p0b = _bendLink.GetActStartPoint();
        sTerminationIndex = 0;
        bendIndex = 1;
        prevObstacleFlags = _bendLink.GetPrevObstacleFlags();
        stepDir = 1;
      }
      else
      {
        p0b = _bendLink.GetActEndPoint();
        sTerminationIndex = _bendLink.GetSegments().Length - 1;
        bendIndex = _bendLink.GetSegments().Length - 2;
        prevObstacleFlags = _bendLink.GetNextObstacleFlags();
        stepDir = -1;
      }
      LLGrid grid = GetGrid();
      int sStartSegIndex = _straightLink.GetSegmentStartDir();
      int sStartSegNotIndex = 1 - sStartSegIndex;
      int[] limits = new int[2];
      limits[0] = bp0[sStartSegIndex];
      limits[1] = bp1[sStartSegIndex];
      // Removes the obstacles of the first segment and of the dropped part of the second segment,
      // from bp1 to TPBDir.
      grid.RemoveObstacle(sStartSegIndex, bp0[sStartSegNotIndex], limits,
        _bendLink, sTerminationIndex);
      limits[0] = bp1[sStartSegNotIndex];
      limits[1] = TPBDir;
      grid.RemoveObstacle(sStartSegNotIndex, bp1[sStartSegIndex], limits,
        _bendLink, bendIndex);
      // The segment changes by stepDir times (bp1's index minus TPBDir). Example: bp1 at 10,
      // TPBDir 13, stepDir 1 gives -3. Its flag at the shared end is then cleared.
      _bendLink.GetSegments()[bendIndex] += stepDir * (limits[0] - limits[1]);
      prevObstacleFlags[bendIndex] = false;
      p0b.SetIndex(sStartSegNotIndex, TPBDir - bgridCorr[sStartSegNotIndex]);
      _bendLink.UpdateGrid();
      grid.SetObstacle(_bendLink.GetFromRect());
      grid.SetObstacle(_bendLink.GetToRect());
    }

    internal void ExchangeBendAndStraightLink()
    {
      LLTerminationPoint pTmp = new LLTerminationPoint();
      LLTerminationPoint p1, p0b, p1b;
      int bendIndex, limitIndex;
      bool[] prevObstacleFlags;
      // p1 is the straight link's end at the shared node, p1b its far end, and limitIndex the far
      // end's corrected index along the link.
      if (_exchangeAtStraightLinkStart)
      {
        p1 = _straightLink.GetActStartPoint();
        p1b = _straightLink.GetActEndPoint();
        limitIndex = slimits[1];
      }
      else
      {
        p1 = _straightLink.GetActEndPoint();
        p1b = _straightLink.GetActStartPoint();
        limitIndex = slimits[0];
      }
      int sStartSegIndex, sStartSegNotIndex;
      if (_exchangeAtBendLinkStart)
      {
        p0b = _bendLink.GetActStartPoint();
        bendIndex = 1;
        prevObstacleFlags = _bendLink.GetPrevObstacleFlags();
        sStartSegIndex = 1;
      }
      else
      {
        p0b = _bendLink.GetActEndPoint();
        bendIndex = _bendLink.GetSegments().Length - 2;
        prevObstacleFlags = _bendLink.GetNextObstacleFlags();
        // Here sStartSegIndex holds the sign of the bend segment change, +1 or -1; it is
        // reassigned to the straight link's direction further down.
        sStartSegIndex = -1;
      }
      LLGrid grid = GetGrid();
      int sStartSegIndexSp = _straightLink.GetSegmentStartDir();
      int sStartSegNotIndexSp = 1 - sStartSegIndexSp;
      int[] limits = new int[2];
      limits[0] = sp1[sStartSegIndexSp];
      limits[1] = sp2[sStartSegIndexSp];
      // Removes the straight link's obstacle and the part of the bend link's second segment from
      // bp1 to the straight line, then shortens that segment to match.
      grid.RemoveObstacle(sStartSegIndexSp, sp1[sStartSegNotIndexSp],
        limits, _straightLink, 0);

      limits[0] = bp1[sStartSegNotIndexSp];
      limits[1] = sp1[sStartSegNotIndexSp];
      grid.RemoveObstacle(sStartSegNotIndexSp, bp1[sStartSegIndexSp],
        limits, _bendLink, bendIndex);
      _bendLink.GetSegments()[bendIndex] += sStartSegIndex * (limits[0] - limits[1]);
      prevObstacleFlags[bendIndex] = false;
      sStartSegIndex = sStartSegIndexSp;
      sStartSegNotIndex = sStartSegNotIndexSp;
      // The far end moves onto the bend terminal's line at its old far index; both indices are
      // converted back by subtracting the straight link's corrections.
      int transSp1 = bp0[sStartSegNotIndex];
      p1b.SetIndex(sStartSegNotIndex, transSp1 - sgridCorr[sStartSegNotIndex]);
      p1b.SetIndex(sStartSegIndex, limitIndex - sgridCorr[sStartSegIndex]);
      int transCorr0 = sgridCorr[0] - bgridCorr[0];
      int transCorr1 = sgridCorr[1] - bgridCorr[1];
      // The shared-node points are swapped through a temporary copy, shifted by the difference of
      // the links' grid corrections as in ReduceCrossingByTerminationExchange.
      pTmp.CopyData(p1, 0, 0);
      p1.CopyData(p0b, -transCorr0, -transCorr1);
      p0b.CopyData(pTmp, transCorr0, transCorr1);
      // Both links refresh their grid entries, and all four node rectangles are set as obstacles
      // again.
      _straightLink.UpdateGrid();
      _bendLink.UpdateGrid();
      grid.SetObstacle(_straightLink.GetFromRect());
      grid.SetObstacle(_straightLink.GetToRect());
      grid.SetObstacle(_bendLink.GetFromRect());
      grid.SetObstacle(_bendLink.GetToRect());
      pTmp.Dispose();
    }
  }
}
