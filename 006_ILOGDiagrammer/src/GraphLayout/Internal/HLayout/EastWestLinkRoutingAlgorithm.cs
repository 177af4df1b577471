/*
 * Routes links whose two end nodes lie in the same level (east-west links) after nodes have their
 * coordinates. Run marks each end node with 1, numbers each link on its west node, places both
 * connection points, and, if the graph has orthogonal links, bends the links flagged orthogonal.
 * Node markers carry state between the steps: after numbering, a west node's marker is one more
 * than its number of east-west links. The steps must run in this order, because connection points
 * read those markers and the orthogonal routing reads the connection points.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {

  internal sealed class EastWestLinkRoutingAlgorithm: HGraphAlgorithm {
    
    /// <summary>
    /// Axis index of the edge flow, used as the x direction here: the along-the-level axis on which
    /// connection points are spread.
    /// </summary>
    private int _edgeFlowDir;
    /// <summary>
    /// Axis index of the level flow, used as the y direction here: the axis on which the horizontal
    /// segments of orthogonal links are placed.
    /// </summary>
    private int _levelFlowDir;
    private bool _neighborLinksAligned;
    /// <summary>
    /// Groups the orthogonal links that share a west node with more than one east-west link, keyed
    /// by that west node; MakeLinksOrthogonal fills it.
    /// </summary>
    private Hashtable _eastlinkTable = new Hashtable();
  
    internal EastWestLinkRoutingAlgorithm(HGraph graph) {
      Init(graph);
      _edgeFlowDir = graph.GetEdgeFlow();
      _levelFlowDir = graph.GetLevelFlow();
      _neighborLinksAligned = graph.GetLayout().NeighborLinksAligned; 
    }

    public override void Run() {
      HGraph graph = GetGraph();
      int nofEastWestLinks = graph.GetNumberOfEastWestLinks();
      bool hasOrthogonalEastWestLinks = graph.HasOrthogonalLinks();
      PercCompleteController plc = GetPercController();
      // The step is started before the early return, so a graph with no east-west links still
      // opens this progress step.
      plc.StartStep(0.1f, 4);

      if (nofEastWestLinks == 0)
        return;

      // Mark all nodes connected to East/West links with 1
      HLinkIterator iter = graph.GetEastWestLinks();
      // Every end node starts at 1 so the numbering in CalcEastSideLinkNumbers begins at 1 on each
      // west node.
      while (iter.HasNext()) {
        HLink link = iter.Next();
        link.GetFrom().SetMarker(1);
        link.GetTo().SetMarker(1);
      }
      plc.AddPoints(1);
      LayoutStepPerformed();

      CalcEastSideLinkNumbers();
      plc.AddPoints(1);
      LayoutStepPerformed();

      CalcConnectionPoints();
      plc.AddPoints(1);
      LayoutStepPerformed();

      if (hasOrthogonalEastWestLinks)
        MakeLinksOrthogonal();
      plc.AddPoints(1);
      LayoutStepPerformed();
    }
    
    /// <summary>
    /// Gives each link the current marker of its west node as its index, then increments that
    /// marker. Example: a west node with three links hands out indices 1, 2 and 3 and ends with
    /// marker 4.
    /// </summary>
    private void CalcEastSideLinkNumbers() {
      HGraph graph = GetGraph();
      // Compute the sorting in the opposite node
      HLinkIterator links = graph.GetEastWestLinks();
      while (links.HasNext()) {
        HLink link = links.Next();
        HNode node = GetWestNode(link);
        int index = node.GetMarker();
        link.SetMultiLinkIndex(index);
        node.SetMarker(index + 1);
      }
    }
    
    private void CalcConnectionPoints() {
      HGraph graph = GetGraph();
      HLinkIterator links = graph.GetEastWestLinks();
      while (links.HasNext())
        CalcConnectionPoints(links.Next());
    }
    
    /// <summary>
    /// Places a link's ends at the facing sides of its two nodes along the level axis. Along the
    /// edge axis, both ends go at fraction index/marker of their node's extent.
    /// </summary>
    private void CalcConnectionPoints(HLink link) {
      if (link.IsFromSideFixed())
        link.SetFromCoordWhenFixed();
      if (link.IsToSideFixed())
        link.SetToCoordWhenFixed();
      // A link with both sides fixed keeps the coordinates set above and needs nothing more.
      if (link.IsFromSideFixed() && link.IsToSideFixed())
        return;
      int ydir = _levelFlowDir;
      int xdir = _edgeFlowDir;
      int index = link.GetMultiLinkIndex();
      int nofLinks;
      HNode n1 = link.GetFrom();
      HNode n2 = link.GetTo();
      // The west node's far side, coord plus size, faces the east node's near side, so the link
      // spans only the gap between the two nodes.
      if (n1.GetPositionInLevel() < n2.GetPositionInLevel()) {
        nofLinks = n1.GetMarker();
        link.SetFromCoordWhenFree(ydir, n1.GetCoord(ydir) + n1.GetSize(ydir));
        link.SetToCoordWhenFree(ydir, n2.GetCoord(ydir));
      } else {
        nofLinks = n2.GetMarker();
        link.SetFromCoordWhenFree(ydir, n1.GetCoord(ydir));
        link.SetToCoordWhenFree(ydir, n2.GetCoord(ydir) + n2.GetSize(ydir));
      }
      float o1 = n1.GetCoord(xdir);
      float e1 = n1.GetCoord(xdir) + n1.GetSize(xdir);
      float o2 = n2.GetCoord(xdir);
      float e2 = n2.GetCoord(xdir) + n2.GetSize(xdir);
      // The marker is the link count plus 1, so the fraction stays strictly between 0 and 1.
      // Example: two links give 1/3 and 2/3.
      float relPos = (float)index / (float)nofLinks;

      // When one node's extent lies within the other's, both ends use the smaller extent. Equal
      // fractions then give both ends the same coordinate, and the link is straight.
      if (_neighborLinksAligned) {
        if (o1 <= o2 && e1 >= e2) {
          o1 = o2;
          e1 = e2;
        } else if (o2 <= o1 && e2 >= e1) {
          o2 = o1;
          e2 = e1;
        }
      }

      link.SetFromCoordWhenFree(xdir, o1 + relPos*(e1 - o1));
      link.SetToCoordWhenFree(xdir, o2 + relPos*(e2 - o2));
    }
    
    /// <summary>
    /// Routes the orthogonal links in two passes: first the links that are alone on their west
    /// node, then each group stored in _eastlinkTable.
    /// </summary>
    private void MakeLinksOrthogonal() {
      HGraph graph = GetGraph();
      HLinkIterator links = graph.GetEastWestLinks();
      // First handle all East-West links without conflict
      while (links.HasNext()) {
        HLink link = links.Next();
        if (link.IsOrthogonal()) {
          HNode node = GetWestNode(link);
          // The marker minus 1 counts all east-west links on this west node, not only the
          // orthogonal ones, so a stored group can hold a single link.
          int nofLinks = node.GetMarker() - 1;
          if (nofLinks == 1) {
            MakeOrthogonal(link);
          } else {
            ArrayList v = (ArrayList)_eastlinkTable[node];
            if (v == null) {
              v = new ArrayList();
              v.Add(link);
              _eastlinkTable[node] = v;
            } else {
              v.Add(link);
            }
          }
        }
      }

      // now deal with potential conflicts on the same node
      IJavaStyleEnumerator eastLinkEnum = 
        TranslateUtil.Collection2JavaStyleEnum(_eastlinkTable.Values);
      while (eastLinkEnum.HasMoreElements()) {
        MakeOrthogonal((ArrayList) eastLinkEnum.NextElement());
     }
    }
    
    /// <summary>
    /// A link with no neighbors puts its bend segment halfway between its two ends on the level
    /// axis.
    /// </summary>
    private void MakeOrthogonal(HLink link) {
      int ydir = _levelFlowDir;
      float midY = 0.5f*(link.GetFromCoord(ydir) + link.GetToCoord(ydir));
      MakeOrthogonal(link, midY);
    }
    
    /// <summary>
    /// Spreads the links of one group over separate tracks, using the multi-link index as the track
    /// number.
    /// </summary>
    private void MakeOrthogonal(ArrayList linksVector) {
      int ydir = _levelFlowDir;
      int xdir = _edgeFlowDir;
      IJavaStyleEnumerator links = TranslateUtil.Collection2JavaStyleEnum(linksVector);
      
      HLink link=null;
      while (links.HasMoreElements()) {
        link = (HLink) links.NextElement();
        // After this loop, link holds the last link of the list. The vertical range and minimum
        // width below come from that link alone.
        link.SetMultiLinkIndex(0);
      }
      bool hasConflicts; 

      float minY = link.GetFromCoord(ydir);
      float maxY = link.GetToCoord(ydir);
      if (minY > maxY) {
        maxY = minY;
        minY = link.GetToCoord(ydir);
      }
  
      float minXWidth = Math.Min(link.GetFrom().GetSize(xdir), link.GetTo().GetSize(xdir));
      // Two links on the same track must be this far apart along the edge axis. Example: nodes of
      // width 20 and 30 with 2 links give 0.9*20/3 = 6.
      minXWidth = (.9f * minXWidth) / (linksVector.Count + 1);

      float begin1, begin2, end1, end2;
      int i, j;

      HLink[] linksArray = new HLink[linksVector.Count];
      linksVector.CopyTo(linksArray);

      // Sorts the links by the start of their edge-axis span, breaking ties by the end of the
      // span.
      for (i = 0; i < linksArray.Length; i++) {
        begin1 = Math.Min(linksArray[i].GetFromCoord(xdir), 
                            linksArray[i].GetToCoord(xdir));
        end1 = Math.Max(linksArray[i].GetFromCoord(xdir), 
                          linksArray[i].GetToCoord(xdir));
        for (j = i + 1; j < linksArray.Length; j++) {
          begin2 = Math.Min(linksArray[j].GetFromCoord(xdir), 
                              linksArray[j].GetToCoord(xdir));
          end2 = Math.Max(linksArray[j].GetFromCoord(xdir), 
                            linksArray[j].GetToCoord(xdir));
          if (begin2 < begin1 || (begin1 == begin2 && end2 < end1)) {
            link = linksArray[j];
            linksArray[j] = linksArray[i];
            linksArray[i] = link;
            begin1 = begin2;
            end1 = end2;
          }
        }
      }
      
      hasConflicts = true;
      // Repeats forward and backward sweeps until neither one moves a link. Indices only grow, so
      // the loop ends once no spans overlap on a shared track.
      while (hasConflicts) {
        hasConflicts = ResolveConflicts(linksArray, minXWidth, true);
        hasConflicts |= ResolveConflicts(linksArray, minXWidth, false);
      }

      // post-process by computing the max color
      int numOrthSegments = 0;
      for (i = 0; i < linksArray.Length; i++) {
        if (numOrthSegments < linksArray[i].GetMultiLinkIndex()) {
          numOrthSegments = linksArray[i].GetMultiLinkIndex();
        }
      }
      // Places the tracks at (index+2)/(count+3) of the gap, keeping them away from the nodes.
      // Example: tracks 0 and 1 give count 2, at 2/5 and 3/5 of the gap.
      numOrthSegments += 1;
      for (i = 0; i < linksArray.Length; i++)
      { 
        MakeOrthogonal(linksArray[i], minY + (maxY - minY) *
                                              (linksArray[i].GetMultiLinkIndex() + 2) / (numOrthSegments + 3));
      }
    }

    /// <summary>
    /// For each pair of non-straight links on the same track, checks whether their spans overlap
    /// within minDelta. If they do, moves one link to the next track and reports a change. In the
    /// forward sweep a type-1 link1 is moved first; otherwise the link whose type equals secondPass
    /// is moved.
    /// </summary>
    private bool ResolveConflicts(HLink[] links, float minDelta, 
                                  bool forwardSweep) {
      bool hasConflicts = false;
      int i;
      int j; 
      int incr;
      int begin;
      int end;
      int secondPass;
      HLink link1; 
      HLink link2;
      float from1;
      float to1;
      float from2;
      float to2;
      int type1;
      int type2;
      int ydir = _levelFlowDir;
      int xdir = _edgeFlowDir;

      if (forwardSweep) {
        incr = 1;
        begin = 0; 
        end = links.Length;
        secondPass = 1;
      } else {
        incr = -1;
        begin = links.Length-1; 
        end = -1;
        secondPass = 2;
      }

      for (i = begin; i != end; i += incr) {
        link1 = links[i];
        from1 = Math.Min(link1.GetFromCoord(xdir), link1.GetToCoord(xdir));
        to1 = Math.Max(link1.GetFromCoord(xdir), link1.GetToCoord(xdir));
        if (from1 != to1) {
          type1 = this.GetLinkType(link1, ydir, xdir);
          for (j = i + incr; j != end; j += incr) {
            link2 = links[j];
            from2 = Math.Min(link2.GetFromCoord(xdir), link2.GetToCoord(xdir));
            to2 = Math.Max(link2.GetFromCoord(xdir), link2.GetToCoord(xdir));
            if (from2 != to2) {
              type2 = this.GetLinkType(link2, ydir, xdir);
              if (link1.GetMultiLinkIndex() == link2.GetMultiLinkIndex()) {
                if ((from1 <= from2) && (from2 <= to1+minDelta)) {
                  if (type1 == 1 && type1 == secondPass) {
                    link1.SetMultiLinkIndex(link1.GetMultiLinkIndex() + 1);
                    hasConflicts = true;
                  } else if (type2 == secondPass) {
                    link2.SetMultiLinkIndex(link2.GetMultiLinkIndex() + 1);
                    hasConflicts = true;
                  }
                } else if ((from2 <= from1) && (from1 <= to2+minDelta)) {
                  if (type2 == 1 && type2 == secondPass) {
                    link2.SetMultiLinkIndex(link2.GetMultiLinkIndex() + 1);
                    hasConflicts = true;
                  } else if (type1 == secondPass) {
                    link1.SetMultiLinkIndex(link1.GetMultiLinkIndex() + 1);
                    hasConflicts = true;
                  }
                }
              }
            }
          }
        }
      }
      return hasConflicts;
    }

    /// <summary>
    /// A straight link is skipped. Otherwise two dummy nodes split the link into three segments,
    /// and the middle segment runs between them at orthSegmentCoord.
    /// </summary>
    private void MakeOrthogonal(HLink link, float orthSegmentCoord) {
      int ydir = _levelFlowDir;
      int xdir = _edgeFlowDir;
      if (link.GetFromCoord(xdir) == link.GetToCoord(xdir))
        return;
      link.AddTwoDummyNodesAtEastWestLink();
      HNode d1 = link.GetStartSegment().GetTo();
      HNode d2 = link.GetEndSegment().GetFrom();
      d1.SetCoord(xdir, link.GetFromCoord(xdir));
      d2.SetCoord(xdir, link.GetToCoord(xdir));
      d1.SetCoord(ydir, orthSegmentCoord);
      d2.SetCoord(ydir, orthSegmentCoord);
    }
    
    /// <summary>
    /// Returns 1 when the link's coordinates grow in both given directions, or in neither, and 2
    /// otherwise. The caller passes the axes in swapped order, but the result does not depend on
    /// that order.
    /// </summary>
    private int GetLinkType(HLink link, int xdir, int ydir) {
      if (link.GetFromCoord(xdir) < link.GetToCoord(xdir)) {
        if (link.GetFromCoord(ydir) < link.GetToCoord(ydir)) {
          return 1;
        }
        return 2;
      }
      if (link.GetFromCoord(ydir) < link.GetToCoord(ydir)) {
        return 2;
      }
      return 1;
    }

    /// <summary>
    /// The node with the lower position in the level is the west node; on a tie the To node is
    /// returned.
    /// </summary>
    private HNode GetWestNode(HLink link) {
      if (link.GetFrom().GetPositionInLevel() < link.GetTo().GetPositionInLevel()) {
        return link.GetFrom();
      }
      return link.GetTo();
    }
  }

}
