namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// Class <code>HGraphMember</code> is the basis for all objects that
	/// belong to a T-Graph (not to a <code>HLink</code> object!). 
	/// <p>
	/// This class serves two purposes: To provide a link between a
	/// member and its owner and to provide the values that are
	/// necessary to create double linked lists. The latter
	/// helps to minimize space consumption and algorithmic effort.
	/// <p>
	/// Reminder: The graph structure is represented by double linked lists
	/// in this implementation: every node is double linked with every other
	/// node (the successive node in the node list) via a nodes previous and
	/// successor attribute. For every edge this also holds (edge previous
	/// and edge successor) and finally every edges is added to its source
	/// and its target node via the corresponding 'outList' and the 
	/// corresponding 'inList'. 
	/// <p>
	/// This implies that nodes successor- and predecessor-information in graph 
	/// is not ambiguous
	/// whereas the successor- and predecessor-information of an edge/segment 
	/// is ambiguous. This problem is solved in this class. Every 'link'
	/// is represented by a class <code>HLink</code> that holds the
	/// information about source and target of the link in proper
	/// manner.
	/// </summary>
	internal class HGraphMember : HLayout.GraphBase.HTBaseGraphMember
	{
		#region fields
		// attribute: id number
		private int				_numID;
		#endregion

		#region constructor methods
		internal HGraphMember() : base()
		{
		}
		#endregion

		#region gets and sets for methods
		/// <summary>
		/// Return the corresponding graph.
		/// </summary>
		/// <returns>The corresponding graph object</returns>
		internal virtual HGraph GetOwnerGraph()
		{
			// equal to 'return(HGraph)_owner'
			return(HGraph)GetOwner();
		}

		/// <summary>
		/// Sets the owner of this graph member object.
		/// </summary>
		/// <param name="link">The new owner.</param>
		internal virtual void SetOwner(HLink link)
		{
			// A segment is owned by its link rather than by the graph, which is why GetOwnerGraph
			// is overridden in HSegment.
			_owner = link;
		}

		/// <summary>
		/// Return the corresponding ID number.
		/// </summary>
		/// <returns>The corresponding ID number.</returns>
		internal int GetNumID()
		{
			return _numID;
		}

		/// <summary>
		/// Sets the corresponding ID of the node. Should be used ONLY in the
		/// class <code>HGraph</code>.
		/// </summary>
		/// <param name="numID">The node id number</param>
		internal void SetNumID(int numID)
		{
			_numID = numID;
		}

		/// <summary>
		/// Method returns its previous graph member if possible. 
		/// Potentially 'null' is returned.
		/// </summary>
		/// <returns>The previous member or 'null'.</returns>
		internal GraphBase.HTBaseGraphMember GetPrev()
		{
			return _prev;
		}

		/// <summary>
		/// Method returns its successive graph member if possible. 
		/// Potentially 'null' is returned.
		/// </summary>
		/// <returns>The next member or 'null'.</returns>
		internal GraphBase.HTBaseGraphMember GetNext()
		{
			return _next;
		}
		#endregion
	}
}
