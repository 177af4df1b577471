namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase
{
	/// <summary>
	/// Class <code>HTBaseGraphMember</code> is the basis for all objects 
	/// that belong to a graph in T-Layout i.e. nodes and edges. 
	/// <p>
	/// This class serves two purposes: 
	/// To provide a link between a member and its owner and to provide
	/// the values that are necessary to create double linked lists.
	/// The latter helps to minimize space consumption and algorithmic effort.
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
	/// is not ambiguous whereas the successor- and predecessor-information of 
	/// an edge/segment is ambiguous. This problem is solved in the implemented
	/// class <code>HGraphMember</code>.
	/// </summary>
	internal class HTBaseGraphMember
	{
		#region fields
		// attribute: owner container
		protected internal object		_owner;

		// attribute: previous member
		protected internal HTBaseGraphMember _prev;

		// attribute: next member
		protected internal HTBaseGraphMember _next;
		#endregion
		
		#region constructor methods
		/// <summary> Constructor method. </summary>
		internal HTBaseGraphMember()
		{
			_owner = null;
			_prev = null;
			_next = null;
		}
		#endregion

		#region util methods

		public object GetOwner()
		{
			return _owner;
		}

		/// <summary>
		/// This method allows call-backs from member to 
		/// graph object.
		/// </summary>
		/// <returns>The owner graph of this object.</returns>
		public HTBaseGraph GetOwnerBaseGraph()
		{
			// get container object
			object o = _owner;
			while(o != null && o is HTBaseGraphMember)
			{
				o = ((HTBaseGraphMember)o).GetOwner();
			}
			
			// The owner chain is followed through nested members, such as a segment owned by a
			// link, until a non-member is reached; anything other than a base graph gives null.
			if(o is HTBaseGraph) { return(HTBaseGraph)o; } else { return null; }
		}

		/// <summary>
		/// Method inserts <code>this</code> before node <code>next</code>.
		/// Subclasses have to ensure that all member variables are correctly
		/// set!
		/// </summary>
		/// <param name="owner">The owner of the link.</param>
		/// <param name="next">The next member; 'Node' is a synonym for 'Member'.</param>
		public void InsertBefore(object owner, HTBaseGraphMember next)
		{
			// set owner
			_owner = owner;

			// update values of member variables
			_next = next;
			// set previous
			if(next != null)
			{
				// The old predecessor of next is read before next is relinked to this, otherwise
				// it would be lost. When next has no predecessor, _prev is left as it was.
				HTBaseGraphMember prev = next._prev;
				next._prev = this;
				if(prev != null) 
				{ 
					prev._next = this; 
					_prev = prev;
				}
			}
		}

		/// <summary>
		/// Method inserts <code>this</code> after node <code>prev</code>.
		/// Subclasses have to ensure that all member variables are correctly
		/// set!
		/// </summary>
		/// <param name="owner">The owner of the current link.</param>
		/// <param name="prev">The previous link.</param>
		public void InsertAfter(object owner, HTBaseGraphMember prev)
		{
			// set owner
			_owner = owner;

			// update values of member variables
			_prev = prev;
			// update predecessor
			if(prev != null)
			{
				// Mirror of InsertBefore: when prev has no successor, _next is left unchanged.
				HTBaseGraphMember next = prev._next;
				prev._next = this;
				if(next != null) 
				{ 
					next._prev = this; 
					_next = next;
				}
			}
		}

		/// <summary>
		/// Method removes from objects owner list. 
		/// Warning: current members prev and next attributes are set to 'null'.
		/// This is essential if other objects can not be ensured to be contained
		/// in the link.
		/// </summary>
		public void Remove()
		{
			// update member variables
			if(_prev != null) { _prev._next = _next; }
			// Neighbours are bridged before this member's own links are cleared; the owner is
			// cleared as well.
			if(_next != null) { _next._prev = _prev; }
			_prev = null;
			_next = null;
			_owner = null;
		}

		/// <summary>
		/// Checks the prev and next link to check if the parameter 'list' is
		/// contained in 'groupList'.
		/// <p>
		/// Beware that this method is used in some peculiar circumstances
		/// (when checking 'list' that has just been removed for instance)
		/// in order to be able to evaluate instantly whether an element is
		/// contained in 'list'.
		/// </summary>
		/// <param name="list">
		/// The list that is checked to contain the current member.
		/// </param>
		/// <returns>
		/// True if the list contains 'this'.
		/// </returns>
		public bool IsContainedIn(HTBaseGraphMember list)
		{
			// Walks forward only from the given member, so a member that lies before it in the
			// list is not found.
			for(; list != null; list = list._next)
			{
				// instantly test if current member lies in parameter list
				if(ReferenceEquals(list, this)) 
				{ 
					return true; 
				}
			} // while has more elements
	
			// nothing matched
			return false;
		}
		#endregion
	} // class HTBaseGraphMember
}
