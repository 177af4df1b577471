/*
 * Graph used by the acyclic step, which keeps removed nodes and edges in side chains so they can
 * be restored later. The overridden RemoveEdge is also reached through the base RemoveNode, so the
 * incident edges of a removed node are recorded too. Cached edge data on the nodes is rebuilt from
 * the edge list and tracked by a validity flag.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic {

  internal class HMAGraph: GraphBase.HTBaseGraph {

    protected internal GraphBase.HTBaseNode _firstRemovedNode;
    protected internal GraphBase.HTBaseEdge _firstRemovedEdge;
    internal bool _nodeEdgeDataValid;

    internal HMAGraph():
    base() {
      _firstRemovedNode = null;
      _firstRemovedEdge = null;
      _nodeEdgeDataValid = false;
    }
    
    public override void RemoveNode(GraphBase.HTBaseNode node) {
      base.RemoveNode(node);
      // A null owner links the removed node at the head of the removed-node chain.
      node.InsertBefore(null, _firstRemovedNode);
      _firstRemovedNode = node;
    }

    public override void RemoveEdge(GraphBase.HTBaseEdge edge) {
      base.RemoveEdge(edge);
      edge.InsertBefore(null, _firstRemovedEdge);
      _firstRemovedEdge = edge;
    }
    
    /// <summary>
    /// Drops the head, so the removed nodes can no longer be restored.
    /// </summary>
    public void EmptyTemporaryRemovedNodes() {
      _firstRemovedNode = null;
    }
    
    public void EmptyTemporaryRemovedEdges() {
      _firstRemovedEdge = null;
    }
    
    /// <summary>
    /// The iterator is built from the old head before the head is cleared, so the chain can still
    /// be walked. Each node is unlinked from the chain and appended to the graph.
    /// </summary>
    public void RestoreTemporaryRemovedNodes() {
      GraphBase.HTBaseNodeIterator iter = new GraphBase.HTBaseNodeIterator(_firstRemovedNode);
      _firstRemovedNode = null;
      while (iter.HasNext()) {
        GraphBase.HTBaseNode node = iter.NextBaseNode();
        node.Remove();
        AddNode(node);
      }
    }

    /// <summary>
    /// If self-loops are excluded, they stay removed; the first one met becomes the new head of the
    /// removed-edge chain.
    /// </summary>
    public void RestoreTemporaryRemovedEdges(bool withSelfLoops) {
      GraphBase.HTBaseEdgeIterator iter = new GraphBase.HTBaseEdgeIterator(_firstRemovedEdge);
      _firstRemovedEdge = null;
      while (iter.HasNext()) {
        GraphBase.HTBaseEdge edge = iter.NextBaseEdge();
        if (withSelfLoops || !edge.IsSelfLoop()) {
          edge.Remove();
          AddEdge(edge);
        } else if (_firstRemovedEdge==null) {
          _firstRemovedEdge = edge;
        }
      }
    }
    
    internal HMANodeIterator GetNodes(bool backwards) {
      return new HMAGraphNodeIterator(this, backwards);
    }

    internal HMAEdgeIterator GetEdges(bool backwards) {
      return new HMAGraphEdgeIterator(this, backwards);
    }

    internal bool IsNodeEdgeDataValid() {
      return _nodeEdgeDataValid;
    }

    internal void ClearNodeEdgeData() {
      HMANodeIterator it = GetNodes(false);
      while (it.HasNext())
        it.Next().ClearEdgeData();
      _nodeEdgeDataValid = false;
    }

    /// <summary>
    /// Clears every node's data and resets the flag, then adds each edge to its source's outgoing
    /// data and its target's incoming data. Only then is the data marked valid.
    /// </summary>
    internal void RecalcNodeEdgeData() {
      ClearNodeEdgeData();
      HMAEdgeIterator eit = GetEdges(false);
      while (eit.HasNext()) {
        HMAEdge e = eit.Next();
        e.GetHMASource().AddOutEdgeData(e);
        e.GetHMATarget().AddInEdgeData(e);
      }
      _nodeEdgeDataValid = true;
    }

  }

}
