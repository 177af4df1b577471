using System;

using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
  /// <summary>
  /// Two-pass expansion over the level hierarchy: the forward sweep decides port sides and reserves
  /// capacity, and the backward sweep creates the east and west auxiliary nodes and moves segments
  /// onto them.
  /// </summary>
  internal sealed class EastWestExpansionAlgorithm : HLevelSweepAlgorithm
  {
    /// <summary>
    /// Bit flags ORed into the node marker by ResolveEastWestPortSides; each one has its own bit so
    /// several can be set on the same node.
    /// </summary>
    const int HAS_BP_LINK_TO_EAST = 1;
    const int HAS_BP_LINK_TO_WEST = 2;
    const int HAS_EW_LINK_TO_EAST = 4;
    const int HAS_EW_LINK_TO_WEST = 8;

    /// <summary>
    /// Port side codes as stored on segments and links. AUTO is replaced by EAST or WEST during the
    /// forward sweep.
    /// </summary>
    const int PORT_SIDE_AUTO = -3;
    const int PORT_SIDE_UNSPECIFIED = -1;
    const int PORT_SIDE_NORTH = 0;
    const int PORT_SIDE_EAST = 1;
    const int PORT_SIDE_SOUTH = 2;
    const int PORT_SIDE_WEST = 3;

    HNodeSort _nodeSortAlg;

    int _numberAuxNodesInActLevel;
    int _numberAuxNodes;

    HLevel _prevLevel;
    HLevel _actLevel;
    HLevel _nextLevel;

    internal EastWestExpansionAlgorithm(HGraph graph)
    {
      Init(graph);
      _nodeSortAlg = new HNodeSort();
    }

    internal override void Clean()
    {
      base.Clean();
      _nodeSortAlg = null;     
    }

    /*
     * Adds auxiliary nodes that simulate ports 'east' and 'west'.
     */
    override public void Run()
    {
      HGraph graph = GetGraph();

      // There are two sweeps, each with one step per level transition, so a graph with 5 levels
      // reports 2 * 4 = 8 progress steps.
      GetPercController().StartStep(graph._percForEastWestExpansion, 2 * (graph.GetNumberOfLevels()-1));


      // Level IDs must be current because the next and previous levels are looked up by GetNumID()
      // plus or minus 1.
      graph.UpdateLevelIDs();
      _numberAuxNodes = 0;
      SweepForward();

      /*
       * Only if sweep along level hierarchy forward created and inserted new auxiliary
       * nodes, it makes sense to repeat the procedure for the level hierarchy backward.
       */
      if (_numberAuxNodes > 0)
      {
        SweepBackward();
      }
    }
    
    override protected internal void InitForwardFirstLevel(HLevel level)
    {
      _prevLevel = null;
      _actLevel = level;
      int iNextLevelNumber = level.GetNumID() + 1;
      if (GetGraph().GetNumberOfLevels() > iNextLevelNumber)
      {
        _nextLevel = GetGraph().GetLevel(iNextLevelNumber);
      }
      else
      {
        _nextLevel = null;
      }

      TreatForwardLevel();
    }

    override protected internal void TreatForwardLevel(HLevel prevLevel, HLevel level)
    {
      _prevLevel = prevLevel;
      _actLevel = level;
      int iNextLevelNumber = level.GetNumID() + 1;
      if (GetGraph().GetNumberOfLevels() > iNextLevelNumber)
      {
        _nextLevel = GetGraph().GetLevel(iNextLevelNumber);
      }
      else
      {
        _nextLevel = null;
      }

      TreatForwardLevel();
    }

    /// <summary>
    /// Forward pass over one level. It only marks nodes and reserves capacity, and it adds no
    /// nodes.
    /// </summary>
    void TreatForwardLevel()
    {
      // A level with no neighbouring level on either side has nothing to expand.
      if (_prevLevel == null && _nextLevel == null)
        return;
      
      if (_actLevel.GetNodesCount() == 0)
        return;

      // Every node must be marked before any Needs*PortAuxNode call, because those calls also read
      // the neighbour's marker.
      _numberAuxNodesInActLevel = 0; // number of added auxiliary nodes in this level

      // mark port sides of segments by auxiliary informations:
      HNodeIterator iter = _actLevel.GetNodes();
      while (iter.HasNext())
      {
        ResolveEastWestPortSides(iter.Next());
      }

      // calculate needed space from information about segments and their port sides:
      iter = _actLevel.GetNodes();
      while (iter.HasNext())
      {
        HNode node = iter.Next();

        // Determine if this node needs an 'east' auxiliary node.
        if (NeedsEastPortAuxNode(node))
          _numberAuxNodesInActLevel++;

        //  Determine if this node needs a 'west' auxiliary node.
        if (NeedsWestPortAuxNode(node))
          _numberAuxNodesInActLevel++;
      }

      // allocate memory for auxiliary nodes:
      _numberAuxNodes += _numberAuxNodesInActLevel;
      if (_numberAuxNodesInActLevel > 0)
      {
        // Capacity is reserved up front so the Add calls in the backward sweep fit without growing
        // the array, e.g. 10 nodes plus 3 auxiliary nodes gives a capacity of 13.
        _actLevel.SetCapacity(_actLevel.GetNodesCount() + _numberAuxNodesInActLevel);
      }
    }

    /// <summary>
    /// Clears the marker, then sets the side flags from every port side of the node's segments.
    /// AUTO sides are fixed for good here by comparing with the barycenter.
    /// </summary>
    void ResolveEastWestPortSides(HNode node)
    {
      // The marker is reset first so flags from an earlier level or sweep do not build up.
      node.SetMarker(0);

      if (node.IsDummyNode())
        return;

      // handle preceding segments:
      HSegmentIterator iter = node.GetSegmentsFrom();
      // Sort value of the node for outgoing segments. A segment whose target position times its
      // priority falls below it goes to the west side; ties go to the east side.
      node.CalcSuccBaryCenter(0);
      float sortValue = node.GetSortValue();

      HSegment segment;
      int portSide;
      float w;
      while (iter.HasNext())
      {
        segment = iter.Next();
        portSide = segment.GetFromPortSide();
        
        // resolve portSide:
        if (portSide == PORT_SIDE_AUTO)
        {
          w = segment.GetPriority(); // priority

          // determine side:
          if (segment.GetTo().GetPositionInLevel() * w < sortValue)
          {
            portSide = PORT_SIDE_WEST;
          }
          else
          {
            portSide = PORT_SIDE_EAST;
          }
          segment.SetFromPortSide(portSide);
        }

        // note expansion steps that need to be made:
        if (portSide == PORT_SIDE_EAST)
        {
          if (IsEastWestLink(segment.GetOwnerLink()))
            MarkHasEastWestLinkToEast(node);
          else
            MarkHasNormalLinkToEast(node);
        }

        else if (portSide == PORT_SIDE_WEST)
        {
          if (IsEastWestLink(segment.GetOwnerLink()))
            MarkHasEastWestLinkToWest(node);
          else
            MarkHasNormalLinkToWest(node);
        }
      }

      // handle succeeding segments:
      node.CalcPredBaryCenter(0);
      // This barycenter is recomputed from the predecessors for the incoming segments and replaces
      // the one used above.
      sortValue = node.GetSortValue();

      iter = node.GetSegmentsTo();
      while (iter.HasNext())
      {
        segment = iter.Next();
        portSide = segment.GetToPortSide();

        if (portSide == PORT_SIDE_AUTO)
        {
          w = segment.GetPriority(); // priority

          // determine side:
          if (segment.GetFrom().GetPositionInLevel() * w < sortValue)
          {
            portSide = PORT_SIDE_WEST;
          }
          else
          {
            portSide = PORT_SIDE_EAST;
          }
         
          segment.SetToPortSide(portSide);
        }
        
        // mark expansion steps that need to be made:
        if (portSide == PORT_SIDE_EAST)
        {
          if (IsEastWestLink(segment.GetOwnerLink()))
            MarkHasEastWestLinkToEast(node);
          else
            MarkHasNormalLinkToEast(node);
        }
        else if (portSide == PORT_SIDE_WEST)
        {
          if (IsEastWestLink(segment.GetOwnerLink()))
            MarkHasEastWestLinkToWest(node);
          else
            MarkHasNormalLinkToWest(node);
        }
      }

      // correct port numbers of segments that shall pass the node at a port
      // (because these segments where expanded):
      node.CorrectPortNumbers();
    }

    override protected internal void InitBackwardFirstLevel(HLevel level)
    {
      _nextLevel = null;
      _actLevel = level;
      int iPrevLevelNumber = level.GetNumID() - 1;
      if (iPrevLevelNumber >= 0)
      {
        _prevLevel = GetGraph().GetLevel(iPrevLevelNumber);
      }
      else
      {
        _prevLevel = null;
      }
      TreatBackwardLevel();
    }

    override protected internal void TreatBackwardLevel(HLevel nextLevel, HLevel level)
    {
      _nextLevel = nextLevel;
      _actLevel = level;
      int iPrevLevelNumber = level.GetNumID()-1 ;
      if (iPrevLevelNumber >= 0)
      {
        _prevLevel = GetGraph().GetLevel(iPrevLevelNumber);
      }
      else
      {
        _prevLevel = null;
      }
      TreatBackwardLevel();
    }

    /// <summary>
    /// Backward pass: adds the auxiliary nodes for this level and then re-sorts the level by the
    /// sort values.
    /// </summary>
    void TreatBackwardLevel()
    {
      if (_prevLevel == null && _nextLevel == null)
        return;
      if (_actLevel.GetNodesCount() == 0)
        return;

      // The auxiliary nodes are appended at the end, so stopping at the original last node keeps
      // the new nodes from being handled in the same pass.
      HNode lastNode = _actLevel.GetNode(_actLevel.GetNodesCount()-1); // new nodes shall not be treated directly

      // create auxiliary nodes:
      HNodeIterator iter = _actLevel.GetNodes();
      while (iter.HasNext())
      {
        HNode node = iter.Next();
        CreateAuxNode(node);

        if ((object)node == (object)lastNode)
          break;
      }

      // adjust sequence of nodes (sort):
      _nodeSortAlg.Sort(_actLevel.GetNodesField());
      _actLevel.MarkInfoOutOfDate();
      // Marks the level info stale and refreshes it, since the node order and count changed.
      _actLevel.UpdateInfo();
    }

    /// <summary>
    /// Gives the node its position as sort value, then moves east-side and west-side segments onto
    /// newly created auxiliary nodes. Outgoing moved segments leave SOUTH and incoming ones arrive
    /// NORTH.
    /// </summary>
    internal void CreateAuxNode(HNode node)
    {
      // This is set before the dummy check so every node, including dummy nodes, gets a sort key
      // for the sort that follows.
      node.SetSortValue(node.GetPositionInLevel());

      if (node.IsDummyNode())
        return;
      
      // Determine if this node needs an 'east' auxiliary node.
      bool needsEastAuxNode = NeedsEastPortAuxNode(node);
      
      //  Determine if this node needs a 'west' auxiliary node.
      bool needsWestAuxNode = NeedsWestPortAuxNode(node);

      // create needed auxiliary nodes:
      HNode ewNodeEast = null;
      HNode ewNodeWest = null;
      if (needsEastAuxNode)
      {
        ewNodeEast = node.CreateEastPortAuxNode();
        _actLevel.Add(ewNodeEast);
      }
      if (needsWestAuxNode)
      {
        ewNodeWest = node.CreateWestPortAuxNode();
        _actLevel.Add(ewNodeWest);
      }

      // no node was needed neither on west nor on east side:
      if (ewNodeEast == null && ewNodeWest == null)
      {
        return; // nothing changed at this node, nothing to do
      }

      // relocate segments from/to old node to the new one(s):
      HSegmentIterator iter = node.GetSegmentsFrom();
      HSegment segment;
      int portSide;
      while (iter.HasNext())
      {
        segment = iter.Next();
        portSide = segment.GetFromPortSide();

        if (portSide == PORT_SIDE_EAST && ewNodeEast != null)
        {
          // relocate segment from node to east expansion node:
          node.FromRemove(segment);
          segment.SetFrom(ewNodeEast);
          ewNodeEast.FromAdd(segment, null);
          
          // set port numbers:
          segment.SetFromPortSide(PORT_SIDE_SOUTH);
        }
        else if (portSide == PORT_SIDE_WEST && ewNodeWest != null)
        {
          // relocate segment from node to west expansion node:
          node.FromRemove(segment);
          segment.SetFrom(ewNodeWest);
          ewNodeWest.FromAdd(segment, null);
          
          // set port numbers:
          segment.SetFromPortSide(PORT_SIDE_SOUTH);
        }
      }
      
      iter = node.GetSegmentsTo();
      while (iter.HasNext())
      {
        segment = iter.Next();
        portSide = segment.GetToPortSide();
        
        if (portSide == PORT_SIDE_EAST && ewNodeEast != null)
        {
          // relocate segment from node to east expansion node:
          node.ToRemove(segment);
          segment.SetTo(ewNodeEast);
          ewNodeEast.ToAdd(segment, null);
          
          // set port numbers:
          segment.SetToPortSide(PORT_SIDE_NORTH);
        }
        else if (portSide == PORT_SIDE_WEST && ewNodeWest != null)
        {
          // relocate segment from node to west expansion node:
          node.ToRemove(segment);
          segment.SetTo(ewNodeWest);
          ewNodeWest.ToAdd(segment, null);
          
          // set port numbers:
          segment.SetToPortSide(PORT_SIDE_NORTH);
        }
      }

      // This runs only after all segments are attached, so the size can account for them.
      if (ewNodeEast != null)
        ewNodeEast.CorrectEastWestAuxSize();

      if (ewNodeWest != null)
        ewNodeWest.CorrectEastWestAuxSize();
    }

    void MarkHasNormalLinkToEast(HNode node)
    {
      node.SetMarker(node.GetMarker() | HAS_BP_LINK_TO_EAST);
    }

    void MarkHasNormalLinkToWest(HNode node)
    {
      node.SetMarker(node.GetMarker() | HAS_BP_LINK_TO_WEST);
    }

    void MarkHasEastWestLinkToEast(HNode node)
    {
      node.SetMarker(node.GetMarker() | HAS_EW_LINK_TO_EAST);
    }

    void MarkHasEastWestLinkToWest(HNode node)
    {
      node.SetMarker(node.GetMarker() | HAS_EW_LINK_TO_WEST);
    }

    bool HasNormalLinkToEast(HNode node)
    {
      return ((node.GetMarker() & HAS_BP_LINK_TO_EAST) != 0);
    }

    bool HasNormalLinkToWest(HNode node)
    {
      return ((node.GetMarker() & HAS_BP_LINK_TO_WEST) != 0);
    }

    bool HasEastWestLinkToEast(HNode node)
    {
      return ((node.GetMarker() & HAS_EW_LINK_TO_EAST) != 0);
    }

    bool HasEastWestLinkToWest(HNode node)
    {
      return ((node.GetMarker() & HAS_EW_LINK_TO_WEST) != 0);
    }

    /*
     * Determines if the passed node needs a east port auxiliary node.
     */
    bool NeedsEastPortAuxNode(HNode node)
    {
      if (HasNormalLinkToEast(node))
        return true;

      if (HasEastWestLinkToEast(node))
      {
        // This assumes a right neighbour exists, which IsEastWestLink guarantees through the
        // adjacency test on the link's nodes.
        HNode neighbour = node.GetLevel().GetNode(node.GetPositionInLevel() + 1);

        // do we have a resulting overlapping of auxiliary nodes?
        if (neighbour.IsEastWestPortAuxNode())
          return true;

        // does current neighbour needs an auxiliary node as well?
        if (HasNormalLinkToWest(neighbour))
          return true;
      }
      return false;
    }

    /*
     * Determines if the passed node needs a west port auxiliary node.
     */
    bool NeedsWestPortAuxNode(HNode node)
    {
      if (HasNormalLinkToWest(node))
        return true;

      if (HasEastWestLinkToWest(node))
      {
        HNode neighbour = node.GetLevel().GetNode(node.GetPositionInLevel() - 1);

        // do we have a resulting overlapping of auxiliary nodes?
        if (neighbour.IsEastWestPortAuxNode())
          return true;

        // does current neighbour needs an auxiliary node as well?
        if (HasNormalLinkToEast(neighbour))
          return true;
      }
      return false;
    }

    /*
     * Determines if the passed link is an east-west-link.
     * An east-west-link is a link from one node in a level to the left / right neighbouring node in the same
     * level. Additionally it shall pass a node on it's corresponding side (expansion needed!).
     * These links need special treatment regarding restructuring. Dedicated regarding this links an additional
     * examiniation is performed.
     */
    bool IsEastWestLink(HLink link)
    {
      // The east-west test uses the link's original endpoints and original port sides, not the
      // segment's.
      HNode sourceNode = link.GetFrom();
      HNode targetNode = link.GetTo();

      // check if the linked nodes have the same level:
      if (sourceNode.GetLevelNumber() != targetNode.GetLevelNumber())
        return false;

      // check if the linked nodes are neighbours in the level:
      int posDiff = sourceNode.GetPositionInLevel() - targetNode.GetPositionInLevel();
      // Only direct neighbours qualify. A difference of 1 means the source is right of the target,
      // and -1 means it is left of it.
      if (posDiff != 1 && posDiff != -1)  // nodes are no neighbours (diff=1 from to; diff=-1 to from)
        return false;

      // dont't treat east-west-auxiliary nodes!:
      if (sourceNode.IsEastWestPortAuxNode()) return false;
      if (targetNode.IsEastWestPortAuxNode()) return false;

      // check if port-number is specified (pass node calculated by barycenters):
      if (link.IsFromPortNumberSpecified()) return false;
      if (link.IsToPortNumberSpecified()) return false;
      
      // get the sides for the connections:
      int fromSide = (posDiff < 0) ? link.GetOrigFromPortSide() : link.GetOrigToPortSide();
      int toSide = (posDiff < 0) ? link.GetOrigToPortSide() : link.GetOrigFromPortSide();

      // is the link a expansion-needing link?
      if (fromSide != PORT_SIDE_UNSPECIFIED &&
        fromSide != PORT_SIDE_EAST &&
        fromSide != PORT_SIDE_AUTO) return  false;

      // is the link a expansion-needing link?
      if (toSide != PORT_SIDE_UNSPECIFIED &&
        toSide != PORT_SIDE_WEST &&
        toSide != PORT_SIDE_AUTO) return  false;

      return true;
    }

  }
}
