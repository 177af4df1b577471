/*
 * Cleans up link routes after layout in two passes, reporting one progress point per link against
 * a step sized to the link count. First, each dummy node that still has a width or height is split
 * into two zero-size dummy nodes, one at each end of its extent along one axis. Then each link's
 * chain of segments is walked, and dummy nodes where two consecutive segments run straight on in
 * the same axis are marked invalid.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
  internal sealed class OptimizeLinksAlgorithm : HGraphAlgorithm
  {
    // ---- constructor ---------------------------------------------------

    internal OptimizeLinksAlgorithm(HGraph graph)
    {
      Init(graph);
    }

    // ---- cleaning up members -------------------------------------------

    internal override void Clean()
    {
      base.Clean();
    }

    // ---- running the algorithm -----------------------------------------

    public override void Run()
    {
      HGraph graph = GetGraph();
      // The step's total is the link count because OptimizeLinks adds exactly one point per link
      // it visits.
      GetPercController().StartStep(graph._percForOptimizeLinks, graph.GetNumberOfLinks());
      TranslateThinDummyNodes();
      OptimizeLinks();
    }

    // ---- thin dummy nodes ----------------------------------------------

    private int NumberOfThinDummyNodes()
    {
      int numThinDummies = 0;
      HGraph graph = GetGraph();
      HNodeIterator nodes = graph.GetNodes();
      while (nodes.HasNext())
      {
        HNode node = nodes.Next();
        if (node.IsDummyNode())
        {
          // A dummy node counts as thin-but-sized when either its width or its height is nonzero.
          if (node.GetWidth() != 0 || node.GetHeight() != 0)
          {
            numThinDummies++;
          }
        }
      }
      return numThinDummies;
    }

    /// <summary>
    /// Replaces each sized dummy node by two zero-size bend points at the two ends of its extent,
    /// so the link passes straight across it.
    /// </summary>
    private void TranslateThinDummyNodes()
    {
      int numThinDummies = NumberOfThinDummyNodes();
      if (numThinDummies == 0)
      {
        // With no sized dummy nodes, the graph is left untouched and no node list walk is made.
        return;
      }
      HGraph graph = GetGraph();
      HNodeIterator nodes = graph.GetNodes();
      // The loop ends at the node that was last when it began, so any node placed after it during
      // the loop is not visited.
      HNode lastNode = graph.GetLastNode();
      HNode node;

      while (nodes.HasNext())
      {
        node = nodes.Next();
        if (node.IsDummyNode())
        {
          if (node.GetWidth() != 0 || node.GetHeight() != 0)
          {
            int axisOfChange;
            // A zero width means only the height is nonzero, so the y axis (1) is changed;
            // otherwise the x axis (0) is changed, even when both sizes are nonzero.
            if (node.GetWidth() == 0)
            {
              axisOfChange = 1;
            }
            else
            {
              axisOfChange = 0;
            }
            HSegment segment;
            float c;
            // The segment leaving the node is preferred; the coordinate taken is always the far
            // end of the chosen segment along the changing axis.
            if (node.GetSegmentsFromCount() > 0)
            {
              segment = node.GetFirstSegmentFrom();
              c = segment.GetToCoord(axisOfChange);
            }
            else if (node.GetSegmentsToCount() > 0)
            {
              segment = node.GetFirstSegmentTo();
              c = segment.GetFromCoord(axisOfChange);
            }
            else
            {
              // A dummy node with no segments is left with its size unchanged.
              segment = null;
              c = 0;
            }
            if (segment != null)
            {
              HSegment opseg = node.GetOpposite(segment);
              float oc;
              if (opseg.GetFrom() == node)
              {
                oc = opseg.GetToCoord(axisOfChange);
              }
              else
              {
                oc = opseg.GetFromCoord(axisOfChange);
              }
              HNode newNode = segment.GetOwnerLink().AddDummyNode(segment);
              newNode.SetCoord(0, node.GetX());
              newNode.SetCoord(1, node.GetY());
              // The new node takes whichever end of the extent faces the chosen segment. Example:
              // the node at x=10 with width 6, chosen segment ending at x=0 and opposite segment
              // at x=50: the new node gets x=10 and the old node moves to x=16.
              if (c < oc)
              {
                newNode.SetCoord(axisOfChange, node.GetCoord(axisOfChange));
                node.SetCoord(axisOfChange, node.GetCoord(axisOfChange) + node.GetSize(axisOfChange));
              }
              else if (c > oc)
              {
                newNode.SetCoord(axisOfChange, node.GetCoord(axisOfChange) + node.GetSize(axisOfChange));
              }
              else
              {
                // When both far ends share the coordinate, the reversed flag of the segment
                // decides which end the new node takes.
                if (segment.IsReversed())
                {
                  newNode.SetCoord(axisOfChange, node.GetCoord(axisOfChange) + node.GetSize(axisOfChange));
                }
                else
                {
                  newNode.SetCoord(axisOfChange, node.GetCoord(axisOfChange));
                  node.SetCoord(axisOfChange, node.GetCoord(axisOfChange) + node.GetSize(axisOfChange));
                }
              }
              // After the split, both nodes sit at points of zero size along the changed axis.
              node.SetSize(axisOfChange, 0);
            }
          }
        }
        if (node == lastNode)
        {
          break;
        }
      }
    }

    // ---- links optimization --------------------------------------------

    private void OptimizeLinks()
    {
      HGraph graph = GetGraph();
      HLinkIterator links = graph.GetLinks();
      while (links.HasNext())
      {
        HLink link = links.Next();
        HNodeIterator nodes;
        nodes = link.GetNodes();
        HNode node;
        HSegment prevSegment = link.GetStartSegment();
        float[] prevSource, prevTarget;
        // The start segment is oriented so that prevTarget is the end that lies at the link's
        // first node.
        if (prevSegment.GetTo().IsDummyNode())
        {
          prevSource = prevSegment.GetFromPoint();
          prevTarget = prevSegment.GetToPoint();
        }
        else
        {
          prevSource = prevSegment.GetToPoint();
          prevTarget = prevSegment.GetFromPoint();
        }

        while (nodes.HasNext())
        {
          node = nodes.Next();
          // Moves to the segment on the other side of this node, which then gets oriented so
          // curSource is the end at this node.
          prevSegment = node.GetOpposite(prevSegment);

          float[] curSource, curTarget;
          if (prevSegment.GetFrom() == node)
          {
            curSource = prevSegment.GetFromPoint();
            curTarget = prevSegment.GetToPoint();
          }
          else
          {
            curSource = prevSegment.GetToPoint();
            curTarget = prevSegment.GetFromPoint();
          }

          // This is reference equality on the point arrays, so the test holds only when both
          // segments hand back the same array object.
          if (prevTarget == curSource)
          {
            // Both segments vertical (same x at both ends) or both horizontal (same y) means the
            // node is not a real bend.
            if ((prevSource[0] == prevTarget[0]
              && curSource[0] == curTarget[0]) ||
                 (prevSource[1] == prevTarget[1]
              && curSource[1] == curTarget[1]))
            {
              // prevSource is kept, so the next comparison measures the merged straight run from
              // its earlier start.
              node.MarkInvalid();
            }
            else
            {
              prevSource = curSource;
            }
          }
          else
          {
            prevSource = curSource;
          }
          prevTarget = curTarget;
        }
        GetPercController().AddPoints(1);
        LayoutStepPerformed();
      }
    }
  }
}
