namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase
{
    /// <summary> 
    /// For the purposes of a Hierarchical layout, the graph is represented as a directed graph
    /// and as such some of the common graph representations will no longer suffice.  The basic
	/// idea is that directed graphs can be stored as ordinary undirected graphs with the (major)
	/// additional structure that
	/// 
	/// 1) Each node stores (as a doubly linked list) all its outgoing/incoming edges
	/// 
	/// 2) Each directed graph contains a doubly linked list (for easy insertion and removal)
	/// of all the nodes and their corresponding edges.
	/// 
   /// </summary>
	internal class HTBaseNode : HTBaseGraphMember
	{
        protected internal HTBaseEdge _firstInEdge;
        protected internal HTBaseEdge _firstOutEdge;
        protected internal int _indegree;
        protected internal int _outdegree;

        internal HTBaseNode()
        {
            _firstInEdge = null;
            _firstOutEdge = null;
            _indegree = 0;
            _outdegree = 0;
        }

		/// <summary>
		/// Prepends in constant time. The degree counter must stay equal to the length of the list.
		/// </summary>
		public virtual void AddOutEdge(HTBaseEdge edge)
		{
			edge.InsertBeforeOutEdge(this, _firstOutEdge);
			_firstOutEdge = edge;
			_outdegree++;
		}

		public virtual void AddInEdge(HTBaseEdge edge)
		{
			edge.InsertBeforeInEdge(this, _firstInEdge);
			_firstInEdge = edge;
			_indegree++;
		}
		
		/// <summary>
		/// The head is advanced before unlinking, while the edge's next pointer is still readable.
		/// The edge must belong to this node's out-list, or the degree count drifts.
		/// </summary>
		public virtual void RemoveOutEdge(HTBaseEdge edge)
		{
			if (_firstOutEdge == edge)
			{
				_firstOutEdge = edge._nextOutEdge;
			}
			edge.RemoveOutEdge();
			_outdegree--;
		}
		
		/// <summary>
		/// Same rule as RemoveOutEdge, applied to the incoming list.
		/// </summary>
		public virtual void RemoveInEdge(HTBaseEdge edge)
		{
			if (_firstInEdge == edge)
			{
				_firstInEdge = edge._nextInEdge;
			}
			edge.RemoveInEdge();
			_indegree--;
		}

		public bool ContainsInEdge (HTBaseEdge edge)
		{
            return ((edge != null) && (edge.IsContainedInIncoming(_firstInEdge)));
		}
		
		public bool ContainsOutEdge (HTBaseEdge edge)
		{
            return ((edge != null) && (edge.IsContainedInOutgoing(_firstOutEdge)));
		}
		
		public int GetOutdegree ()
		{
            return _outdegree;
		}
		
		public int GetIndegree ()
		{
            return _indegree;
		}
		
		public int GetDegree ()
		{
            return _indegree + _outdegree;
		}
	}
}
