using System;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
/* <summary>
 * Assigns <code>HNode</code>s to layers/columns and inserts dummy
 * nodes in order to split up long links.
 * Internal proxy class only.
 * </summary>
 */
internal sealed class BuildLevelsAlgorithm : HGraphAlgorithm
{

// --------------------------------------------------------------------
// MEMBERS
// --------------------------------------------------------------------

private HIntLevelMarker _levelNodesCount;

//_____________________________________________________________________
/* <summary>
 * Default constructor
 * </summary>
 */
internal BuildLevelsAlgorithm()
{
}

//_____________________________________________________________________
/* <summary>
 * Constructor
 * </summary>
 * <param name="graph">Owner graph.</param>
 */
internal BuildLevelsAlgorithm(HGraph graph)
{
    Init(graph);
    _levelNodesCount = null;
}

//_____________________________________________________________________
/* <summary>
 * Frees up some memory.
 * </summary>
 */
internal override void Clean()
{
    base.Clean();
    if (_levelNodesCount != null)
        _levelNodesCount.Clean();
    _levelNodesCount = null;
}

//_____________________________________________________________________
/* <summary>
 * Retrieves the number of nodes for a given level.
 * </summary>
 * <param name="level"><code>HLevel</code> to look into.</param>
 * <returns>number of nodes in <code>level</code></returns>
 */
private int GetNumberOfNodes(HLevel level)
{
    return _levelNodesCount.Get(level);
}

//_____________________________________________________________________
/* <summary>
 * Increments the number of nodes for a given level.
 * </summary>
 * <param name="level"><code>HLevel</code> to look into.</param>
 */
private void IncrementNumberOfNodes(HLevel level)
{
    _levelNodesCount.Add(level, 1);
}

//_____________________________________________________________________
/* <summary>
 * Performs level assignment and dummy creation.
 * </summary>
 */
public override void Run()
{
    HGraph graph = GetGraph();
    int nn = graph.GetNumberOfNodes();
    int nl = graph.GetNumberOfLinks();
    int steps = 10 + 3 * nn + nl;
    // Port sides add one more pass over the links.
    if (graph.HasPortSides())
    {
        steps += nl;
    }
    GetPercController().StartStep(graph._percForBuildLevels, steps);

    // Frees level 0 so that bypass dummies at level -1 from west or east ports land at valid
    // levels.
    if (graph.HasPortSides() && graph.HasDummyFirstLevel())
    {
        ShiftToHaveLevelZeroFree();
    }
    // Dummy levels must exist before CreateLevels sizes the level array from the maximum level
    // number.
    CreateDummyNodes();
    GetGraph().CreateLevels(GetMaxLevelNumber());
    FillLevels();
    RestructureAdjacencies();
    if (graph.IsIncrementalMode())
    {
        HandleDummyNodesForIncremental();
    }

    if (GetGraph().GetLastLevel().GetNodesCount() == 0)
    {
        GetGraph().RemoveLastLevel();
    }

    // Ensure that Nodes with north/south ports have the same lvl as Port
    HNodeIterator nodes = GetGraph().GetNodes();
    while (nodes.HasNext())
    {
        nodes.Next().ResolveNorthOrSouth();
        GetPercController().AddPoints(1);
        LayoutStepPerformed();
    }
}

//_____________________________________________________________________
private void ShiftToHaveLevelZeroFree()
{
    HNodeIterator iter = GetGraph().GetNodes();
    while(iter.HasNext())
    {
        HNode node = iter.Next();
        node.SetLevelNumber(node.GetLevelNumber() + 1);
    }
}

//_____________________________________________________________________
/* <summary>
 * Breaks long links into shorter ones by introducing dummy nodes.
 * </summary>
 */
private void CreateDummyNodes()
{
    if (GetGraph().GetNumberOfSegments() <= 0)
    {
        return;
    }

    HSegmentIterator iter = GetGraph().GetSegments();
    // Split appends the new segments to the list, so the loop stops at the last original segment
    // to avoid splitting those again.
    HSegment last = GetGraph().GetLastSegment();
    while (iter.HasNext())
    {
        HSegment cur = iter.Next();
        Split(cur);
        if (cur == last)
        {
            return;
        }
        GetPercController().AddPoints(1);
        LayoutStepPerformed();
    }
}

//_____________________________________________________________________
/* <summary>
 * Breaks <code>segment</code> into smaller pieces. The number of introduced
 * dummy nodes corresponds to the length of <code>segment</code> for the 
 * given layout style.
 * </summary>
 */
private void Split(HSegment segment)
{
    int toLvlNum;
    int fromLvlNum;
    int toPortSide;
    int fromPortSide;

    HLink link = segment.GetOwnerLink();
    float thickness = link.GetThickness();
    HNode dummy;
    // For a reversed segment, the levels are read from GetTo/GetFrom crosswise relative to the
    // port sides. RestructureAdjacencies later flips such segments.
    if (segment.IsReversed())
    {
        toLvlNum = segment.GetFrom().GetLevelNumber();
        fromLvlNum = segment.GetTo().GetLevelNumber();
        toPortSide = segment.GetToPortSide();
        fromPortSide = segment.GetFromPortSide();
    }
    else
    {
        fromLvlNum = segment.GetFrom().GetLevelNumber();
        toLvlNum = segment.GetTo().GetLevelNumber();
        fromPortSide = segment.GetFromPortSide();
        toPortSide = segment.GetToPortSide();
    }

    // A link within one level detours through a neighboring level. Port side 0 detours to the
    // lower level, otherwise the higher one, so it does not run through the node.
    if (fromLvlNum == toLvlNum)
    {
        int lvl = fromLvlNum + 1;
        //horizontal link
        if (fromPortSide == 0 || toPortSide == 0)
        {
            lvl = fromLvlNum - 1;
        }

        // Opposite ports on the same level need a three-node box around the nodes: one level
        // beyond, the same level, then one level before.
        if (fromPortSide == 0 && toPortSide == 2)
        {
            // nodes that create the box
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum + 1, thickness);
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(fromLvlNum);
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum - 1, thickness);
        }
        else if (fromPortSide == 2 && toPortSide == 0)
        {
            // nodes that create the box
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum - 1, thickness);
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(fromLvlNum);
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum + 1, thickness);
        }
        else
        {
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, lvl, thickness);
        }
        return;
    }
    else if (fromLvlNum < toLvlNum)
    {
        if (toPortSide == 2) // WEST: link must bypass node's box
        {
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, toLvlNum + 1, thickness);
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(toLvlNum);
        }
        // One dummy per intermediate level. A link from level 1 to 4 gets dummies at 3 and 2.
        for (int i = toLvlNum - 1; i > fromLvlNum; i--)
        {
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(i);
        }
        if (fromPortSide == 0)
        {
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(fromLvlNum);
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum - 1, thickness);
        }
    }
    else // (fromLvlNum > toLvlNum)
    {
        if (toPortSide == 0) // EAST: link must bypass box of node
        {
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, toLvlNum - 1, thickness);
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(toLvlNum);
        }
        for (int i = toLvlNum + 1; i < fromLvlNum; i++)
        {
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(i);
        }
        if (fromPortSide == 2)
        {
            dummy = link.AddDummyNode(segment);
            dummy.SetLevelNumber(fromLvlNum);
            dummy = link.AddDummyNode(segment);
            MakeBypassNode(dummy, fromLvlNum + 1, thickness);
        }
    }
}

//_____________________________________________________________________
/* <summary>
 * Modifies parameters of the given dummy node in order to make it look
 * shorter than regular nodes.
 * </summary>
 */
private void MakeBypassNode(
    HNode dummyNode,
    int levelNumber,
    float thickness)
{
    HGraph graph = GetGraph();
    int flow = graph.GetLevelFlow();
    float size = graph.GetMinDistBetweenLinks(flow);
    if (graph.HasOrthogonalLinks())
    {
        // Orthogonal links use a quarter of the link spacing. Other links use the spacing plus the
        // link thickness.
        size = size / 4.0f;
    }
    else
    {
        size += thickness;
    }
    dummyNode.SetLevelNumber(levelNumber);
    dummyNode.SetSize(flow, size);
}

//_____________________________________________________________________
/* <summary>
 * Retrieves the maximum level number of the graph.
 * </summary>
 * <returns>number of most right level</returns>
 */
private int GetMaxLevelNumber()
{
    int ret = 0;
    int i;
    HNodeIterator iter = GetGraph().GetNodes();
    while (iter.HasNext())
    {
        i = iter.Next().GetLevelNumber();
        if (i > ret)
        {
            ret = i;
        }
    }
    return ret;
}

//_____________________________________________________________________
/* <summary>
 * Adds each <code>HNode</code> of the graph to its corresponding
 * <code>HLevel</code>.
 * </summary>
 */
private void FillLevels()
{
    _levelNodesCount = new HIntLevelMarker(GetGraph());
    HNodeIterator nodeIter = GetGraph().GetNodes();
    while (nodeIter.HasNext())
    {
        IncrementNumberOfNodes(nodeIter.Next().GetLevel());
    }

    HLevelIterator levelIter = GetGraph().GetLevels();
    while(levelIter.HasNext())
    {
        HLevel level = levelIter.Next();
        // Counts first, so each level can reserve its exact capacity before the nodes are added.
        level.SetCapacity(GetNumberOfNodes(level));
    }
    _levelNodesCount.Clean();
    _levelNodesCount = null;

    nodeIter = GetGraph().GetNodes();
    while (nodeIter.HasNext())
    {
        HNode node = nodeIter.Next();
        node.GetLevel().Add(node);
        GetPercController().AddPoints(1);
        LayoutStepPerformed();
    }
}

//_____________________________________________________________________
private void HandleDummyNodesForIncremental()
{
    HLevelIterator levelIter = GetGraph().GetLevels();
    while (levelIter.HasNext())
    {
        HLevel level = levelIter.Next();
        level.HandleDummyNodesForIncremental();
    }
}

//_____________________________________________________________________
/* <summary>
 * Traverses nodes and links and reverses reversed links internally.
 * </summary>
 */
private void RestructureAdjacencies()
{
    HSegmentIterator links = GetGraph().GetSegments();
    while (links.HasNext())
    {
        HSegment segment = links.Next();
        // A negative span means the segment points against the flow. Reversing makes every segment
        // go from a lower to a higher level.
        if (segment.GetSpan() < 0)
        {
            segment.Reverse();
        }
    }
}

}

}
