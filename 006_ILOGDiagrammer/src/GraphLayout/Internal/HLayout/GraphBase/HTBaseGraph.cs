/*
 * Base graph that keeps its nodes and edges in member chains with first and last pointers and
 * running counts. Adding an edge also registers it in its source's outgoing chain and its target's
 * incoming chain. Removing a node first removes every incident edge through RemoveEdge, so
 * subclasses that override RemoveEdge also see those edges.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase {

  internal class HTBaseGraph {

    protected internal HTBaseNode _firstNode;
    protected internal HTBaseNode _lastNode;
    protected internal HTBaseEdge _firstEdge;
    protected internal HTBaseEdge _lastEdge;

    private int _numberOfNodes;
    private int _numberOfEdges;

    internal HTBaseGraph() {
      _firstNode = null;
      _lastNode = null;
      _firstEdge = null;
      _lastEdge = null;
      _numberOfNodes = 0;
      _numberOfEdges = 0;
    }

    /// <summary>
    /// Appends at the tail. An empty graph, with no last node, makes the new node both first and
    /// last.
    /// </summary>
    public virtual void AddNode(HTBaseNode node) {
      if (_lastNode != null) {
        node.InsertAfter(this, _lastNode);
        _lastNode = node;
      } else {
        node.InsertBefore(this, null);
        _firstNode = _lastNode = node;
      }
      _numberOfNodes++;
    }

    public virtual void AddEdge(HTBaseEdge edge, HTBaseNode source, HTBaseNode target) {
      if (_lastEdge!=null) {
        edge.InsertAfter(this, _lastEdge);
        _lastEdge = edge;
      } else {
        edge.InsertBefore(this, null);
        _firstEdge = _lastEdge = edge;
      }
      source.AddOutEdge(edge);
      target.AddInEdge(edge);
      _numberOfEdges ++;
    }
    
    public void AddEdge(HTBaseEdge edge) {
      AddEdge(edge, edge._source, edge._target);
    }

    /// <summary>
    /// First and last are read from the node's links before node.Remove() detaches it.
    /// </summary>
    public virtual void RemoveNode(HTBaseNode node) {
      RemoveInEdges(node);
      RemoveOutEdges(node);
      if (_firstNode==node)
        _firstNode = (HTBaseNode) node._next;
      if (_lastNode==node)
        _lastNode = (HTBaseNode) node._prev;
      node.Remove();
      _numberOfNodes --;
    }

    public virtual void RemoveEdge(HTBaseEdge edge) {
      edge._source.RemoveOutEdge(edge);
      edge._target.RemoveInEdge(edge);
      if (_firstEdge==edge)
        _firstEdge = (HTBaseEdge) edge._next;
      if (_lastEdge==edge)
        _lastEdge = (HTBaseEdge) edge._prev;
      edge.Remove();
      _numberOfEdges --;
    }

    public void RemoveInEdges(HTBaseNode node) {
      HTBaseEdge outedge;
      // The next edge is saved before RemoveEdge, because removal detaches the edge from the chain
      // being walked.
      for (HTBaseEdge edge=node._firstInEdge; edge!=null; edge=outedge) {
        outedge = edge._nextInEdge;
        RemoveEdge(edge);
      }
    }

    public void RemoveOutEdges(HTBaseNode node) {
      HTBaseEdge outedge;
      for (HTBaseEdge edge=node._firstOutEdge; edge!=null; edge=outedge) {
        outedge = edge._nextOutEdge;
        RemoveEdge(edge);
      }
    }
    
    public int GetNumberOfNodes() {
      return _numberOfNodes;
    }
    
    public int GetNumberOfEdges() {
      return _numberOfEdges;
    }
    
    /// <summary>
    /// Linear search of the node chain; null gives false.
    /// </summary>
    public bool ContainsNode(HTBaseNode node) {
      return node!=null && node.IsContainedIn(_firstNode);
    }
    
    public bool ContainsEdge(HTBaseEdge edge) {
      return edge!=null && edge.IsContainedIn(_firstEdge);
    }

    /// <summary>
    /// Scans the shorter of the two candidate chains. Example: outdegree 2 and indegree 5 scan the
    /// source's two outgoing edges. Undirected lookup then retries with the ends swapped and
    /// directed set to true, so the recursion stops after one call.
    /// </summary>
    public HTBaseEdge GetEdgeBetween(HTBaseNode source, HTBaseNode target, bool directed) {
      if (source.GetOutdegree() <= target.GetIndegree()) {
        for (HTBaseEdge outedge=source._firstOutEdge; outedge!=null; outedge=outedge._nextOutEdge) {
          if (outedge._target == target)
            return outedge;
        }
      } else {
        for (HTBaseEdge inedge=target._firstInEdge; inedge!=null; inedge=inedge._nextInEdge) {
          if (inedge._source == source)
            return inedge;
        }
      }
      if (!directed)
        return GetEdgeBetween(target, source, true);
      return null;
    }

  }

}
