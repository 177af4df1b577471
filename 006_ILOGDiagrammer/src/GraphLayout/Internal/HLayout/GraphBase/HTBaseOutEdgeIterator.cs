namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase
{
  /// <summary>
  /// Walks a node's outgoing edges through the _nextOutEdge/_prevOutEdge links. Next and Prev
  /// assume HasNext, meaning the current edge is not null.
  /// </summary>
  internal class HTBaseOutEdgeIterator
  {
    // Initialize an edge iterator to iterate over all the outgoing links
    // of a specified node in an directed graph. The nodes and outgoing
    // links come from the adjacency lists
    internal HTBaseOutEdgeIterator(HTBaseNode node)
    {
      Init(node._firstOutEdge);
    }

    public void Init(HTBaseEdge edge)
    {
      _edge = edge;
    }

    public bool HasNext()
    {
      return _edge != null;
    }

    public bool HasPrev()
    {
      return _edge != null;
    }

    public HTBaseEdge NextBaseEdge()
    {
      HTBaseEdge result = _edge;
      _edge = _edge._nextOutEdge;
      return result;
    }

    public HTBaseEdge PrevBaseEdge()
    {
      HTBaseEdge result = _edge;
      _edge = _edge._prevOutEdge;
      return result;
    }

    internal HTBaseEdge _edge;
  }
}
