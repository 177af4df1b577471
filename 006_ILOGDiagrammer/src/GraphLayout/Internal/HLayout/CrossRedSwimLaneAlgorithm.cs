/*
 * Orders the nodes of each level of a layered graph while keeping nodes grouped by swim lane. Run
 * first fixes a left-to-right order of the real swim lanes and gives them even ordering numbers 2,
 * 4, 6 and so on. Each node without a lane is then put into a dummy lane whose odd number places
 * it before, between or after the real lanes. The inherited sweeps run forward, backward and
 * forward again, and after each level is treated VerifySwimLanes re-sorts that level by lane
 * number first and position second. Node markers hold lane numbers while free nodes are assigned,
 * and lane markers count nodes per level during sorting.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{

internal sealed class CrossRedSwimLaneAlgorithm : CrossingReductionAlgorithm
{

// --------------------------------------------------------------------
// MEMBERS
// --------------------------------------------------------------------

internal HSwimLane[] _dummySwimLanes;
/// <summary>
/// Accumulators shared by GetPropagationSwimLaneMarker and its recursive helper; they are reset at
/// the start of each call.
/// </summary>
private int _numNodesForPropagation;
private double _sumMarkersForPropagation;

//_____________________________________________________________________
internal CrossRedSwimLaneAlgorithm(HGraph graph)
    : base(graph)
{
    _checkBestPositions = false;
    _numberOfSweeps = 1;
}

//_____________________________________________________________________
internal override void Clean()
{
    base.Clean();
}

//_____________________________________________________________________
public override void Run()
{
    HGraph graph = GetGraph();
    int insteps = 3 * (graph.GetNumberOfLevels() - 1) + 2;
    GetPercController().StartStep(graph._percForCrossReduction, insteps);
    // The order matters: free nodes read the final lane ordering numbers, and GetDummySwimLane
    // indexes the array that AllocateDummySwimLanes creates.
    CalcSwimLaneOrder();
    AllocateDummySwimLanes();
    CalcSwimLanesForFreeNodes();
    UpdateInfoInLevels();

    _usePortBaryCenter = false;
    // A single level has no neighbour level to sweep against, so it is only treated once, which
    // still applies the lane grouping.
    if (graph.GetNumberOfLevels() == 1)
    {
        TreatForwardLevel(null, graph.GetFirstLevel());
    }
    else
    {
        SweepForward();
        SweepBackward();
        SweepForward();
    }

    CalcCrossings(true);
    StoreLevelPositionsInNodes();
}

//_____________________________________________________________________
private void CalcSwimLaneOrder()
{
    // If every lane has a specified index, those indices are used. If every node has a lane, the
    // order minimizes links between far-apart lanes. Otherwise the order comes from which lanes
    // sit next to each other in the levels. In the last two cases specified indices are then
    // enforced by swapping, and SetFinalOrderingNumbers renumbers everything.
    if(HasFullPositionNumbers())
    {
        SetOrderingNumberFromPositionNumbers();
    }
    else if(HasSwimLanesAtAllNodes())
    {
        CalcOrderingNumbersFromCrossings();
        VerifySpecifiedLanePositionIndex();
    }
    else
    {
        CalcOrderingNumbersFromNeighboring();
        VerifySpecifiedLanePositionIndex();
    }
    SetFinalOrderingNumbers();
}

//_____________________________________________________________________
private void CalcOrderingNumbersFromCrossings()
{
    HGraph graph = GetGraph();
    //create a little graph for finding good order between swim lanes
    HMAGraph g = new HMAGraph();
    // Builds a helper graph with one node per lane. An edge's priority counts the links between
    // two lanes, so three links between lanes A and B give one edge of priority 3.
    HMANode[] ca = new HMANode[graph.GetNumberOfSwimLanes()];
    int i = 0;
    HSwimLane swimLane;
    IJavaStyleEnumerator swimLaneEnum = graph.GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        swimLane = (HSwimLane)swimLaneEnum.NextElement();
        ca[i] = new HMANode();
        swimLane.SetOrderingNode(ca[i]);
        g.AddNode(ca[i]);
        i++;
    }

    HLinkIterator linkIter = graph.GetLinks();
    HLink link;
    HMANode fromSwimLane, toSwimLane;
    HMAEdge edge;
    while (linkIter.HasNext())
    {
        link = linkIter.Next();
        fromSwimLane = link.GetFrom().GetSwimLane().GetOrderingNode();
        toSwimLane = link.GetTo().GetSwimLane().GetOrderingNode();
        //ignore self-loops
        if (fromSwimLane == toSwimLane)
        {
            continue;
        }
        // An existing edge between the two lanes has its priority raised, so no parallel edge is
        // added.
        edge = (HMAEdge)g.GetEdgeBetween(fromSwimLane, toSwimLane, false);
        if (edge != null)
        {
            edge.SetPriority(edge.GetPriority() + 1);
        }
        else
        {
            g.AddEdge(new HMAEdge(1), fromSwimLane, toSwimLane);
        }
    }

    //sort swim lanes
    for (i = 0; i < ca.Length; i++)
    {
        // The starting order is the enumeration order of the lanes.
        ca[i].SetOrderingNumber(i);
    }

    // noSwap is true when the previous pass changed the order. The loop ends after a pass with no
    // change, or after Length+2 passes, which bounds the work.
    bool noSwap = true;
    int iterCount = ca.Length + 2;
    while (noSwap && iterCount > 0)
    {
        iterCount--;
        noSwap = false;
        // Each pass swaps adjacent lanes. Ordering numbers are updated at once, so later
        // comparisons in the same pass see the new positions.
        for (i = 0; i < ca.Length - 1; i++)
        {
            if (NeedsSwapFromCrossings(ca[i], ca[i + 1]))
            {
                fromSwimLane = ca[i];
                ca[i] = ca[i + 1];
                ca[i + 1] = fromSwimLane;
                ca[i].SetOrderingNumber(i);
                ca[i + 1].SetOrderingNumber(i + 1);
                noSwap = true;
            }
        }

        // Three-lane rotations are tried only when no pair swap helped; they catch gains that need
        // one lane to move two places.
        if (!noSwap)
        {
            for (i = 0; i < ca.Length - 2; i++)
            {
                int type = NeedsRotateFromCrossings(ca[i], ca[i + 1], ca[i + 2]);
                switch (type)
                {
                    // Case 1 turns (a,b,c) into (c,a,b); case -1 turns it into (b,c,a).
                    case 1:
                        fromSwimLane = ca[i];
                        ca[i] = ca[i + 2];
                        ca[i + 2] = ca[i + 1];
                        ca[i + 1] = fromSwimLane;
                        ca[i].SetOrderingNumber(i);
                        ca[i + 1].SetOrderingNumber(i + 1);
                        ca[i + 2].SetOrderingNumber(i + 2);
                        noSwap = true;
                        break;
                    case -1:
                        fromSwimLane = ca[i];
                        ca[i] = ca[i + 1];
                        ca[i + 1] = ca[i + 2];
                        ca[i + 2] = fromSwimLane;
                        ca[i].SetOrderingNumber(i);
                        ca[i + 1].SetOrderingNumber(i + 1);
                        ca[i + 2].SetOrderingNumber(i + 2);
                        noSwap = true;
                        break;
                }
            }
        }
    }

    TransferOrderingNumbersFromOrderingGraph();
}

//_____________________________________________________________________
private bool NeedsSwapFromCrossings(
    HMANode node1, HMANode node2)
{
    // Scores swapping node1 (left) with node2 (right). Swapping moves node1 right, so its links to
    // lower-numbered lanes count plus and to higher ones minus; node2 counts the opposite way. A
    // negative sum means link weight moves closer. Example: node1 has priority 3 to a lane on the
    // right and node2 has priority 1 to a lane on the right, so sum = -3 + 1 = -2 and they swap.
    // The edge between the pair is skipped because its length does not change.
    float sum = 0;
    int onum = node1.GetOrderingNumber();
    HMAEdgeIterator edges = node1.GetHMAEdges();
    HMAEdge edge;
    HMANode opp;
    while (edges.HasNext())
    {
        edge = edges.Next();
        opp = edge.GetHMAOpposite(node1);
        if (opp == node2)
        {
            continue;
        }
        if (opp.GetOrderingNumber() < onum)
        {
            //nodes with lower on that are connected with node1
            sum += edge.GetPriority();
        }
        else
        {
            sum -= edge.GetPriority();
        }
    }

    onum = node2.GetOrderingNumber();
    edges = node2.GetHMAEdges();
    while (edges.HasNext())
    {
        edge = edges.Next();
        opp = edge.GetHMAOpposite(node2);
        if (opp == node1)
        {
            continue;
        }
        if (opp.GetOrderingNumber() < onum)
        {
            //nodes with lower on that are connected with node2
            sum -= edge.GetPriority();
        }
        else
        {
            sum += edge.GetPriority();
        }
    }

    return sum < 0;
}

//_____________________________________________________________________
private int NeedsRotateFromCrossings(
    HMANode node1, HMANode node2, HMANode node3)
{
    // sum1 scores (node3,node1,node2) and sum2 scores (node2,node3,node1), with the same sign rule
    // as NeedsSwapFromCrossings. The lane that moves two places has its weights doubled. Links
    // inside the triple add the change in their own distance.
    float sum1 = 0;
    float sum2 = 0;
    int onum = node1.GetOrderingNumber();
    HMAEdgeIterator edges = node1.GetHMAEdges();
    HMAEdge edge;
    HMANode opp;
    while (edges.HasNext())
    {
        edge = edges.Next();
        opp = edge.GetHMAOpposite(node1);
        // The node1-node2 link keeps its length under rotation 1 but grows by one under rotation
        // 2.
        if (opp == node2)
        {
            sum2 += edge.GetPriority();
            continue;
        }
        if (opp == node3)
        {
            // node1 and node3 become adjacent under both rotations, so both scores gain.
            sum1 -= edge.GetPriority();
            sum2 -= edge.GetPriority();
            continue;
        }
        if (opp.GetOrderingNumber() < onum)
        {
            //nodes with lower on that are connected with node1
            sum1 += edge.GetPriority();
            sum2 += 2 * edge.GetPriority();
        }
        else
        {
            sum1 -= edge.GetPriority();
            sum2 -= 2 * edge.GetPriority();
        }
    }

    onum = node2.GetOrderingNumber();
    edges = node2.GetHMAEdges();
    while (edges.HasNext())
    {
        edge = edges.Next();
        opp = edge.GetHMAOpposite(node2);
        if (opp == node3)
        {
            // The node2-node3 link becomes two apart under rotation 1 and stays adjacent under
            // rotation 2.
            sum1 += edge.GetPriority();
            continue;
        }
        if (opp == node1)
        {
            continue;
        }
        if (opp.GetOrderingNumber() < onum)
        {
            //nodes with lower on that are connected with node2
            sum1 += edge.GetPriority();
            sum2 -= edge.GetPriority();
        }
        else
        {
            sum1 -= edge.GetPriority();
            sum2 += edge.GetPriority();
        }
    }

    onum = node3.GetOrderingNumber();
    edges = node3.GetHMAEdges();
    while (edges.HasNext())
    {
        edge = edges.Next();
        opp = edge.GetHMAOpposite(node3);
        if ((opp == node1) || (opp == node2))
        {
            continue;
        }
        if (opp.GetOrderingNumber() < onum)
        {
            //nodes with lower on that are connected with node3
            sum1 -= 2 * edge.GetPriority();
            sum2 -= edge.GetPriority();
        }
        else
        {
            sum1 += 2 * edge.GetPriority();
            sum2 += edge.GetPriority();
        }
    }

    // Returns 1 when sum1 is smaller and negative, -1 when sum2 is not larger and negative, and 0
    // otherwise.
    if (sum1 < sum2)
    {
        if (sum1 < 0)
        {
            return 1;
        }
    }
    else if (sum2 < 0)
    {
        return -1;
    }
    return 0;
}

//_____________________________________________________________________
private void CalcOrderingNumbersFromNeighboring()
{
    HGraph graph = GetGraph();
    HMAGraph g = new HMAGraph();

    HSwimLane swimLane;
    IJavaStyleEnumerator swimLaneEnum = graph.GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        swimLane = (HSwimLane)swimLaneEnum.NextElement();
        swimLane.SetOrderingNode(new HMANode());
        g.AddNode(swimLane.GetOrderingNode());
    }

    // In each level, when a node's lane differs from the previous lane seen, a directed edge goes
    // from that earlier lane to this one. Nodes without a lane are skipped and do not reset
    // lastSeenSwimLane.
    HSwimLane lastSeenSwimLane;
    HLevelIterator levelIter = graph.GetLevels();
    HLevel level;
    HNodeIterator nodeIter;
    while (levelIter.HasNext())
    {
        level = levelIter.Next();
        nodeIter = level.GetNodes();
        lastSeenSwimLane = null;
        while (nodeIter.HasNext())
        {
            swimLane = nodeIter.Next().GetSwimLane();
            if (swimLane == null)
                continue;
            if (swimLane != lastSeenSwimLane && lastSeenSwimLane != null)
            {
                g.AddEdge(new HMAEdge(1), 
                    lastSeenSwimLane.GetOrderingNode(),
                    swimLane.GetOrderingNode());
            }
            lastSeenSwimLane = swimLane;
        }
    }

    // Makes these possibly conflicting precedence edges acyclic in topological ordering mode. The
    // ordering numbers this leaves on the helper nodes are copied next.
    MakeAcyclic.Algorithm alg = new MakeAcyclic.Algorithm(g, GetGraph().GetLayout(), null);
    alg.SetTopologicalOrdering(true);
    alg.Run();

    TransferOrderingNumbersFromOrderingGraph();
}

//_____________________________________________________________________
private void TransferOrderingNumbersFromOrderingGraph()
{
    IJavaStyleEnumerator swimLaneEnum = GetGraph().GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        HSwimLane swimLane = (HSwimLane)swimLaneEnum.NextElement();
        swimLane.SetOrderingNumber(swimLane.GetOrderingNode().GetOrderingNumber());
        // The link to the helper node is dropped, so GetOrderingNode returns null afterwards.
        swimLane.SetOrderingNode(null);
    }
}

//_____________________________________________________________________
private void SetOrderingNumberFromPositionNumbers()
{
    HSwimLane swimLane;
    IJavaStyleEnumerator swimLaneEnum = GetGraph().GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        swimLane = (HSwimLane)swimLaneEnum.NextElement();
        // Specified indices are taken as they are; SetFinalOrderingNumbers turns them into the
        // even numbering later.
        swimLane.SetOrderingNumber(swimLane.GetSpecPositionIndex());
    }
}

//_____________________________________________________________________
private void VerifySpecifiedLanePositionIndex()
{
    HGraph graph = GetGraph();
    IJavaStyleEnumerator swimLaneEnum = graph.GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        //check if there is a specified position index
        //if yes then the found swim lane has to get it because
        //otherwise the diagramm is distorted
        HSwimLane swimLane = (HSwimLane)swimLaneEnum.NextElement();
        int specIndex = swimLane.GetSpecPositionIndex();
        int foundIndex = swimLane.GetOrderingNumber();
        // Example: lane A was computed as 3 but specifies 1, and lane B holds 1. B gets 3 and A
        // gets 1.
        if (foundIndex != specIndex && specIndex >= 0)
        {
            IJavaStyleEnumerator enum1 = graph.GetSwimLanes();
            HSwimLane swimLane1;
            while (enum1.HasMoreElements())
            {
                swimLane1 = (HSwimLane)enum1.NextElement();
                if (swimLane1.GetOrderingNumber() == specIndex)
                {
                    swimLane1.SetOrderingNumber(foundIndex);
                    break;
                }
            }
            swimLane.SetOrderingNumber(specIndex);
        }
    }
}

//_____________________________________________________________________
private void SetFinalOrderingNumbers()
{
    HGraph graph = GetGraph();
    HSwimLane[] swimLanes = graph.GetSortedSwimLanes();
    int size = graph.GetNumberOfSwimLanes();
    for (int i = 0; i < size; i++)
    {
        // The rank i becomes 2+2i. Three lanes get 2, 4 and 6, which leaves 1, 3, 5 and 7 for
        // dummy lanes.
        swimLanes[i].SetOrderingNumber(2 + 2 * i);
        swimLanes[i].SetCalcPositionIndex(i);
    }
}

//_____________________________________________________________________
private bool HasFullPositionNumbers()
{
    IJavaStyleEnumerator swimLaneEnum = GetGraph().GetSwimLanes();
    while (swimLaneEnum.HasMoreElements())
    {
        HSwimLane swimLane = (HSwimLane)swimLaneEnum.NextElement();
        // This also returns true when the graph has no lanes.
        if (swimLane.GetSpecPositionIndex() < 0)
        {
            return false;
        }
    }
    return true;
}

//_____________________________________________________________________
private bool HasSwimLanesAtAllNodes()
{
    HLevelIterator levelIter = GetGraph().GetLevels();
    while (levelIter.HasNext())
    {
        HNodeIterator nodeIter = levelIter.Next().GetNodes();
        while (nodeIter.HasNext())
        {
            if (nodeIter.Next().GetSwimLane() == null)
            {
                return false;
            }
        }
    }
    return true;
}

//_____________________________________________________________________
private void CalcSwimLanesForFreeNodes()
{
    HGraph graph = GetGraph();
    HNodeIterator nodeIter = graph.GetNodes();
    HNode node;
    while (nodeIter.HasNext())
    {
        node = nodeIter.Next();
        if (node.GetSwimLane() != null)
        {
            // Nodes in a lane carry its even ordering number as their marker; free nodes start at
            // -1.
            node.SetMarker(node.GetSwimLane().GetOrderingNumber());
        }
        else
        {
            node.SetMarker(-1);
        }
    }

    nodeIter = graph.GetNodes();
    while (nodeIter.HasNext())
    {
        node = nodeIter.Next();
        if (node.GetMarker() == -1)
        {
            // Each free node still at -1 starts a flood over its connected free nodes. The helper
            // marks them 0 and averages the markers of lane nodes it touches, and PropagateMarker
            // writes the odd result over the whole group. If the group touches no lane, the result
            // is -1 and the group stays at 0.
            PropagateMarker(node, GetPropagationSwimLaneMarker(node));
        }
    }

    OptimizeSwimLanesForFreeNodes();

    nodeIter = graph.GetNodes();
    while (nodeIter.HasNext())
    {
        node = nodeIter.Next();
        if (node.GetSwimLane() == null)
        {
            // A free node left at -1, such as an isolated one, gets marker 1, the dummy lane
            // before the first real lane.
            if (node.GetMarker() == -1)
            {
                node.SetMarker(1);
            }
            else if (node.IsDummyNode())
            {
                int m = node.GetOwnerLink().GetTo().GetMarker();
                if (m % 2 == 1)
                {
                    node.SetMarker(m);
                }
                else
                {
                    m = node.GetOwnerLink().GetFrom().GetMarker();
                    if (m % 2 == 1)
                    {
                        node.SetMarker(m);
                    }
                }
            }
        }
    }

    nodeIter = graph.GetNodes();
    while (nodeIter.HasNext())
    {
        node = nodeIter.Next();
        if (node.GetSwimLane() == null)
        {
            // Each free node's marker is turned into its dummy lane here.
            node.SetSwimLane(GetDummySwimLane(node.GetMarker()));
        }
    }
}

//_____________________________________________________________________
private void OptimizeSwimLanesForFreeNodes()
{
    HGraph graph = GetGraph();
    bool changed = true;
    // Runs at most 10 rounds of neighbour averaging, stopping early once no free node's marker
    // changes.
    int maxCount = 10;
    while (changed && maxCount > 0)
    {
        changed = false;
        maxCount--;
        HNodeIterator nodeIter = graph.GetNodes();
        while (nodeIter.HasNext())
        {
            HNode node = nodeIter.Next();
            if (node.GetSwimLane() == null)
            {
                int oldMarker = node.GetMarker();
                int newMarker = GetSwimLaneMarker(node);
                if (oldMarker != newMarker)
                {
                    node.SetMarker(newMarker);
                    changed = true;
                }
            }
        }
    }
}

//_____________________________________________________________________
// Calculate swimlane by providing the "neighborhood swimlane sum"
// a Vertex with the lowest or highest number is preferred 
private int GetPropagationSwimLaneMarker(HNode node)
{
    _numNodesForPropagation = 0;
    _sumMarkersForPropagation = 0;

    CalcPropagationSwimLaneMarker(node);
    if (_numNodesForPropagation == 0)
    {
        return -1;
    }
    // Example: lane neighbours 2 and 6 give 8/2 = 4, which is raised to 5, the dummy lane between
    // lanes 4 and 6. Neighbours 2 and 4 give 3. The small epsilon keeps the truncating cast from
    // falling one below an exact quotient.
    int ret = (int)((_sumMarkersForPropagation + 0.0001) / _numNodesForPropagation);
    if (ret % 2 == 0)
    {
        ret++;
    }
    return ret;
}

//_____________________________________________________________________
private void CalcPropagationSwimLaneMarker(HNode node)
{
    // Marker 0 means visited in this flood. Visited nodes stop the recursion and are not counted.
    // Only positive markers add to the sum, and each segment counts, so a lane node joined by two
    // segments weighs twice.
    if (node.GetMarker() != -1)
    {
        return;
    }

    node.SetMarker(0);
    HSegmentIterator iter = node.GetSegments();
    while (iter.HasNext())
    {
        HNode opp = iter.Next().GetOpposite(node);
        if (opp.GetMarker() == -1)
        {
            CalcPropagationSwimLaneMarker(opp);
        }
        else if (opp.GetMarker() > 0)
        {
            _sumMarkersForPropagation += opp.GetMarker();
            _numNodesForPropagation++;
        }
    }
}

//_____________________________________________________________________
// Sets Markers that are 0 to marker. "node" should be unassigned
// so that no value other than 0 or -1 is replaced.
private void PropagateMarker(HNode node, int marker)
{
    if (marker <= 0)
    {
        return;
    }

    // Recursion stops at nodes already positive, such as lane nodes, so only the 0-marked group is
    // overwritten.
    if (node.GetMarker() > 0)
    {
        return;
    }

    node.SetMarker(marker);
    HSegmentIterator iter = node.GetSegments();
    while (iter.HasNext())
    {
        PropagateMarker(iter.Next().GetOpposite(node), marker);
    }
}

//_____________________________________________________________________
private int GetSwimLaneMarker(HNode node)
{
    float sum = 0;
    int num = 0;
    HSegmentIterator iter = node.GetSegments();
    HNode opp;
    while (iter.HasNext())
    {
        // Unlike the propagation helper, this counts every neighbour not at -1, including free
        // neighbours with odd or zero markers.
        opp = iter.Next().GetOpposite(node);
        if (opp.GetMarker() != -1)
        {
            sum += opp.GetMarker();
            num++;
        }
    }
    if (num == 0)
    {
        return -1;
    }
    int ret = (int)((sum + 0.0001f) / num);
    if (ret % 2 == 0)
    {
        ret++;
    }
    return ret;
}

//_____________________________________________________________________
private void AllocateDummySwimLanes()
{
    int num = GetGraph().GetNumberOfSwimLanes();
    // There are num+1 slots: one before each real lane and one after the last. Slot k holds the
    // dummy lane numbered 2k+1.
    _dummySwimLanes = new HSwimLane[num + 1];
}

//_____________________________________________________________________
private HSwimLane GetDummySwimLane(int i)
{
    // Example: marker 5 maps to slot 2 and ordering 5, and markers 0 and 1 map to slot 0 and
    // ordering 1. Values past the end go to the last slot. Dummy lanes are created only when first
    // needed.
    if (i < 2)
    {
        i = 0;
    }
    if ((i - 1) / 2 >= _dummySwimLanes.Length)
    {
        i = _dummySwimLanes.Length - 1;
    }
    else
    {
        i = (i - 1) / 2;
    }
    if (_dummySwimLanes[i] == null)
    {
        _dummySwimLanes[i] = GetGraph().AddDummySwimLane();
        _dummySwimLanes[i].SetOrderingNumber(2 * i + 1);
    }
    return _dummySwimLanes[i];
}

//_____________________________________________________________________
protected internal override void InitForwardFirstLevel(HLevel firstLevel)
{
    // The starting level of a sweep is also regrouped by lane and its positions are stored before
    // the next level reads them.
    VerifySwimLanes(firstLevel);
    firstLevel.StoreLevelPositionsInNodes(1, false);
}

//_____________________________________________________________________
protected internal override void InitBackwardFirstLevel(HLevel firstLevel)
{
    VerifySwimLanes(firstLevel);
    firstLevel.StoreLevelPositionsInNodes(1, false);
}

//_____________________________________________________________________
protected internal override void TreatForwardLevel(
    HLevel prevLevel, HLevel level)
{
    // The base call reorders the level; the lane sort then restores grouping, and the stored
    // positions feed the next level.
    base.TreatForwardLevel(prevLevel, level);
    VerifySwimLanes(level);
    level.StoreLevelPositionsInNodes(1, false);
}

//_____________________________________________________________________
protected internal override void TreatBackwardLevel(
    HLevel prevLevel, HLevel level)
{
    base.TreatBackwardLevel(prevLevel, level);
    VerifySwimLanes(level);
    level.StoreLevelPositionsInNodes(1, false);
}

//_____________________________________________________________________
private void VerifySwimLanes(HLevel level)
{
    // A level with no node array has nothing to sort.
    if (level.GetNodesField() == null)
    {
        return;
    }

    // Averages must come first, because GetFreeNodeOrderingValue reads them while sort values are
    // computed.
    CalcAveragePositionOfSwimLanes(level);
    CalcSwimLaneSortValue(level);
    _nodeSortAlg.Sort(level.GetNodesField());

    IJavaStyleEnumerator iter = GetGraph().GetSwimLanes();
    while (iter.HasMoreElements())
    {
        ((HSwimLane)iter.NextElement()).MoveToNextLevelDuringCrossingReduction();
    }
}

//_____________________________________________________________________
private void CalcAveragePositionOfSwimLanes(HLevel level)
{
    HGraph graph = GetGraph();
    IJavaStyleEnumerator iter = graph.GetSwimLanes();
    HSwimLane swimLane;
    while (iter.HasMoreElements())
    {
        swimLane = (HSwimLane)iter.NextElement();
        swimLane.SetAvgPositionActLevel(0);
        // The lane marker is reused as a count of this level's nodes in the lane.
        swimLane.SetMarker(0);
    }

    HNode node;
    HNodeIterator nodeIter = level.GetNodes();
    while (nodeIter.HasNext())
    {
        node = nodeIter.Next();
        swimLane = node.GetSwimLane();
        if (swimLane != null)
        {
            swimLane.AddMarker(1);
            swimLane.AddAvgPositionActLevel(node.GetPositionInLevel());
        }
    }

    iter = graph.GetSwimLanes();
    while (iter.HasMoreElements())
    {
        swimLane = (HSwimLane)iter.NextElement();
        if (swimLane.GetMarker() > 0)
        {
            swimLane.SetAvgPositionActLevel(
                swimLane.GetAvgPositionActLevel() / swimLane.GetMarker());
        }
        else
        {
            // -1 marks a lane with no node in this level; GetFreeNodeOrderingValue checks for it.
            swimLane.SetAvgPositionActLevel(-1f);
        }
    }
}

//_____________________________________________________________________
private void CalcSwimLaneSortValue(HLevel level)
{
    // Example: a level of 4 nodes gives factor 9. A lane-4 node at position 2 sorts at 38 and a
    // lane-6 node at position 0 at 54, so lane order wins while positions stay below factor.
    int factor = level.GetNodesCount() + 5;
    HNodeIterator iter = level.GetNodes();
    while (iter.HasNext())
    {
        HNode node = iter.Next();
        HSwimLane swimLane = node.GetSwimLane();
        int on;
        if (swimLane != null)
        {
            on = swimLane.GetOrderingNumber();
        }
        else
        {
            on = GetFreeNodeOrderingValue(node);
            node.SetSwimLane(GetDummySwimLane(on));
        }
        node.SetSortValue(factor * on + node.GetPositionInLevel());
    }
}

//_____________________________________________________________________
private int GetFreeNodeOrderingValue(HNode node)
{
    int newOn = 0;
    int sumOn = 0;
    int numOn = 0;
    HSwimLane lastSwimLane = null;
    float nodePosiInLevel = node.GetPositionInLevel();

    HSegmentIterator iter = node.GetSegments();
    while (iter.HasNext())
    {
        HNode opp = iter.Next().GetOpposite(node);
        if (opp.GetSwimLane() != null)
        {
            sumOn += opp.GetSwimLane().GetOrderingNumber();
            numOn++;
            lastSwimLane = opp.GetSwimLane();
        }
    }

    if (numOn > 0)
    {
        // Example: neighbours in lanes 2 and 6 give 4, and the else branch returns 5.
        newOn = (int)((sumOn + 0.000001f) / numOn);
        // Special case where every neighbour is in one real lane: two lane-4 neighbours give sum 8
        // and newOn 4. The node goes to the dummy lane right after the lane if the lane's average
        // position lies left of the node, and right before it otherwise.
        if (newOn % 2 == 0
            && newOn * numOn == sumOn
            && lastSwimLane != null
            && lastSwimLane.GetOrderingNumber() == newOn)
        {
            //special case: There are only swim lanes with same numbers
            if (lastSwimLane.GetAvgPositionActLevel() != -1)
            {
                if (lastSwimLane.GetAvgPositionActLevel() < nodePosiInLevel)
                {
                    return lastSwimLane.GetOrderingNumber() + 1;
                }
                return lastSwimLane.GetOrderingNumber() - 1;
            }
            else if (node.GetSegmentsToCount() > 0)
            {
                if (lastSwimLane.GetAvgPositionPrevLevel() < node.GetSortValue())
                {
                    return lastSwimLane.GetOrderingNumber() + 1;
                }
                return lastSwimLane.GetOrderingNumber() - 1;
            }
        }
        else
        {
            if (newOn % 2 == 0)
            {
                return newOn + 1;
            }
            return newOn;
        }
    }
    else
    {
        // With no lane neighbours, the node goes just after the lane with the highest average
        // position still left of it. Lanes absent from the level have -1 and never pass the check
        // against the initial val of -1. If no lane qualifies, the result is 1, before all lanes.
        newOn = 1;
        float val = -1;
        IJavaStyleEnumerator swimLaneEnum = GetGraph().GetSwimLanes();
        while (swimLaneEnum.HasMoreElements())
        {
            HSwimLane swimLane = (HSwimLane)swimLaneEnum.NextElement();
            if (swimLane.GetAvgPositionActLevel() < nodePosiInLevel
                && swimLane.GetAvgPositionActLevel() > val)
            {
                newOn = swimLane.GetOrderingNumber() + 1;
                val = swimLane.GetAvgPositionActLevel();
            }
        }
    }
    return newOn;
}

}

}
