namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase
{
	/* html
	*
	* <p>
	* <code>HTBaseInEdgeIterator</code> provides a iterator over all in-edges of
	* a node.
	* <p>
	* <strong>Example:</strong>
	* <blockquote><pre>
	* HTBaseNode node;
	* HTBaseInEdgeIterator it;
	* HTBaseEdge edge;
	* 
	* it = new HTBaseInEdgeIterator(node);
	* while (it.hasNext()) {
	*   edge = it.nextBaseEdge();
	*   ...
	* }
	* </pre></blockquote>
	* <p>
	* <b>See also:</b>
	* <blockquote>
	* {@link HTBaseGraph#getDefaultInEdgeIterator},
	* {@link HTBaseNode#getDefaultInEdgeIterator},
	* {@link HTBaseNode#inEdgeIterator},
	* {@link HTBaseOutEdgeIterator},
	* {@link HTBaseEdge}
	* </blockquote>
	*
	*
	* @see HTBaseEdge
	* @see HTBaseOutEdgeIterator
	/* */
	internal class HTBaseInEdgeIterator
	{
		/// <summary>
		/// Current position; null means the iteration is finished in either direction.
		/// </summary>
		internal HTBaseEdge _edge;

		/* html
		*
		* Creates a new iterator.
		*
		* @param node the node to iterate
		/* */

		internal HTBaseInEdgeIterator(HTBaseNode node)
		{
			Init(node._firstInEdge);
		}

		/* html
		*
		* (Re-)Initializes this iterator to iterate over all in-edges starting
		* from the given edge.
		*
		* @param edge	the (new) start edge where the iteration will start from
		/* */

		public void Init(HTBaseEdge edge)
		{
			_edge = edge;
		}

		/* html
		*
		* Used for forward iteration.  Checks that there is a next in-edge.
		*
		* @return	<code>true</code> if there is a next in-edge, otherwise
		*			<code>false</code>
		* @see HTBaseInEdgeIterator#nextBaseEdge
		/* */

		public bool HasNext()
		{
			return (_edge != null);
		}

		/* html
		*
		* Used for backward iteration.  Checks that there is a previous in-edge.
		*
		* @return	<code>true</code> if there is a previous in-edge, otherwise
		*			<code>false</code>
		* @see HTBaseInEdgeIterator#prevBaseEdge
		/* */

		public bool HasPrev()
		{
			// Same test as HasNext; the direction is set only by which step method is called.
			return (_edge != null);
		}

		/* html
		*
		* Returns the next in-edge.
		*
		* @return	the next in-edge
		* @see HTBaseInEdgeIterator#hasNext
		/* */

		public HTBaseEdge NextBaseEdge()
		{
			HTBaseEdge tmp;
			tmp = _edge;
			// Throws if called when HasNext is false, since _edge is null then.
			_edge = _edge._nextInEdge;
			return tmp;
		}

		/* html
		*
		* Returns the prev in-edge.
		*
		* @return	the prev in-edge
		* @see HTBaseInEdgeIterator#hasPrev
		/* */

		public HTBaseEdge PrevBaseEdge()
		{
			HTBaseEdge tmp;
			tmp = _edge;
			// Going backward from the first in-edge reaches its _prevInEdge, so a backward walk
			// needs Init with a later edge.
			_edge = _edge._prevInEdge;
			return tmp;
		}
	}
}
