/*
 * Edge record for the base graph, held in two doubly linked chains through its own fields: the
 * incoming chain of its target and the outgoing chain of its source. The insert methods splice the
 * edge in beside a given neighbor and set the matching end. The remove methods unlink the edge but
 * keep its source and target. Reverse either moves the edge between its nodes' chains or, if it
 * has no owner, swaps its fields.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase {

  internal class HTBaseEdge: HTBaseGraphMember {
    protected internal HTBaseNode _source;
    protected internal HTBaseNode _target;
    protected internal HTBaseEdge _prevInEdge;
    protected internal HTBaseEdge _nextInEdge;
    protected internal HTBaseEdge _prevOutEdge;
    protected internal HTBaseEdge _nextOutEdge;

    internal HTBaseEdge():
    base() {
      _source = null;
      _target = null;
      _prevInEdge = null;
      _nextInEdge = null;
      _prevOutEdge = null;
      _nextOutEdge = null;
    }

    /// <summary>
    /// Sets the target and links the edge in front of nextInEdge. If nextInEdge had no predecessor,
    /// _prevInEdge is left as it was. Any list-head update is left to the caller.
    /// </summary>
    internal void InsertBeforeInEdge(HTBaseNode target, HTBaseEdge nextInEdge) {
      _target = target;
      if ((_nextInEdge = nextInEdge) != null) {
        HTBaseEdge prevInEdge = nextInEdge._prevInEdge;
        nextInEdge._prevInEdge = this;
        if (prevInEdge != null) {
          prevInEdge._nextInEdge = this;
          _prevInEdge = prevInEdge;
        }
      }
    }
    
    internal void InsertBeforeOutEdge(HTBaseNode source, HTBaseEdge nextOutEdge) {
      _source = source;
      if ((_nextOutEdge = nextOutEdge) != null) {
        HTBaseEdge prevOutEdge = nextOutEdge._prevOutEdge;
        nextOutEdge._prevOutEdge = this;
        if (prevOutEdge != null) {
          prevOutEdge._nextOutEdge = this;
          _prevOutEdge = prevOutEdge;
        }
      }
    }
    
    /// <summary>
    /// Mirror of InsertBeforeInEdge: links the edge after prevInEdge, and the old successor of
    /// prevInEdge becomes this edge's successor.
    /// </summary>
    internal void InsertAfterInEdge(HTBaseNode target, HTBaseEdge prevInEdge) {
      _target = target;
      if ((_prevInEdge = prevInEdge) != null) {
        HTBaseEdge nextInEdge = prevInEdge._nextInEdge;
        prevInEdge._nextInEdge = this;
        if (nextInEdge != null) {
          nextInEdge._prevInEdge = this;
          _nextInEdge = nextInEdge;
        }
      }
    }
    
    internal void InsertAfterOutEdge(HTBaseNode source, HTBaseEdge prevOutEdge) {
      _source = source;
      if ((_prevOutEdge = prevOutEdge) != null) {
        HTBaseEdge nextOutEdge = prevOutEdge._nextOutEdge;
        prevOutEdge._nextOutEdge = this;
        if (nextOutEdge != null) {
          nextOutEdge._prevOutEdge = this;
          _nextOutEdge = nextOutEdge;
        }
      }
    }

    /// <summary>
    /// Joins the two neighbors to each other and clears this edge's links, so the edge can be
    /// inserted again. _target is kept.
    /// </summary>
    internal void RemoveInEdge() {
      if (_prevInEdge != null)
        _prevInEdge._nextInEdge = _nextInEdge;
      if (_nextInEdge != null)
        _nextInEdge._prevInEdge = _prevInEdge;
      _prevInEdge = null;
      _nextInEdge = null;
    }

    internal void RemoveOutEdge() {
      if (_prevOutEdge != null)
        _prevOutEdge._nextOutEdge = _nextOutEdge;
      if (_nextOutEdge != null)
        _nextOutEdge._prevOutEdge = _prevOutEdge;
      _prevOutEdge = null;
      _nextOutEdge = null;
    }
    
    /// <summary>
    /// Walks the incoming chain from the given edge. The cost is linear in the chain's length, and
    /// a null start gives false.
    /// </summary>
    public bool IsContainedInIncoming(HTBaseEdge list) {
      for (; list != null; list = list._nextInEdge)
        if (list == this)
          return true;
      return false;
    }

    public bool IsContainedInOutgoing(HTBaseEdge list) {
      for (; list != null; list = list._nextOutEdge)
        if (list == this)
          return true;
      return false;
    }

    public bool IsSelfLoop() {
      return _source==_target;
    }

    /// <summary>
    /// An owned edge is removed from both nodes' chains and added back on the opposite sides: the
    /// old source gains it as incoming and the old target as outgoing. An edge with no owner only
    /// swaps its two end fields.
    /// </summary>
    public void Reverse() {
      if (GetOwner() != null) {
        HTBaseNode source = _source; 
        HTBaseNode target = _target; 
        source.RemoveOutEdge(this);
        target.RemoveInEdge(this);
        source.AddInEdge(this);
        target.AddOutEdge(this);
      } else {
        HTBaseNode temp = _target;
        _target = _source;
        _source = temp;
      }
    }
	
  }

}
