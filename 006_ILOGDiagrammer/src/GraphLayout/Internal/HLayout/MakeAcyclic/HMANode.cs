/*
 * Extends the base directed-graph node with running totals of edge priority and counts of
 * unbreakable edges, kept separately for incoming and outgoing edges. The overridden add and
 * remove methods first relink the edge through the base lists, then adjust these totals only while
 * the owning HMAGraph reports its node edge data valid; otherwise the totals are left as they are.
 * The totals can be reset with ClearEdgeData and refilled edge by edge through AddInEdgeData and
 * AddOutEdgeData. Iterators over incoming, outgoing and all adjacent edges are exposed, and two
 * helpers raise edge priorities to a floor.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic
{
    /// <summary> This class implements a node for the Make Acyclic algorithm - it caches
    /// all the necessary attributes of the adjacent edges for speed of computation
    /// </summary>
	internal class HMANode : HTBaseNode
	{
        /// <summary>
        /// Sum of GetPriority over the incoming edges recorded while edge data was valid; _outprio
        /// is the same sum for outgoing edges.
        /// </summary>
        private float _inprio;
        private float _outprio;
        /// <summary>
        /// Number of recorded incoming edges whose IsUnbreakable returned true; the next field
        /// counts outgoing ones.
        /// </summary>
        private int _numUnbreakableInEdges;
        private int _numUnbreakableOutEdges;
        private int _orderingNumber;
		
		internal HMANode():base()
		{
            _inprio = 0;
            _outprio = 0;
            _numUnbreakableInEdges = 0;
            _numUnbreakableOutEdges = 0;
            // -1 marks a node whose ordering number has not been set yet.
            _orderingNumber = -1;
		}
		
		/// <summary>caches a node's number (for speed of access)</summary>
		public void  SetOrderingNumber(int number)
		{
			_orderingNumber = number;
		}
		/// <summary>returns a node's number</summary>
		public int GetOrderingNumber()
		{
			return _orderingNumber;
		}

        internal float GetInPriority()
		{
			return _inprio;
		}

		internal float GetOutPriority()
		{
			return _outprio;
		}

        internal int GetInUnbreakCount()
		{
			return _numUnbreakableInEdges;
		}

		internal int GetOutUnbreakCount()
		{
			return _numUnbreakableOutEdges;
		}

        /// <summary>
        /// Only the cached totals are reset; the edge lists and degrees stay as they are, so the
        /// totals describe no edges until they are added again.
        /// </summary>
        internal void ClearEdgeData()
        {
            _inprio = _outprio = 0;
            _numUnbreakableInEdges = _numUnbreakableOutEdges = 0;
        }

        internal void AddInEdgeData(HMAEdge edge)
        {
            _inprio += edge.GetPriority();
            if (edge.IsUnbreakable())
            {
                _numUnbreakableInEdges++;
            }
        }

		internal void AddOutEdgeData(HMAEdge edge)
		{
			_outprio += edge.GetPriority();
			if (edge.IsUnbreakable())
			{
				_numUnbreakableOutEdges++;
			}
		}

		internal void RemoveInEdgeData(HMAEdge edge)
		{
			// Float subtraction can leave a small negative or nonzero residue, so the sum is
			// clamped at 0. It is also forced to exactly 0 once the indegree is 0. The base
			// removal has already decremented the degree when this runs from RemoveInEdge.
			_inprio -= edge.GetPriority();
			if (_inprio < 0 || GetIndegree() == 0)
			{
				_inprio = 0;
			}
			if (edge.IsUnbreakable())
			{
				_numUnbreakableInEdges--;
			}
		}

		internal void RemoveOutEdgeData(HMAEdge edge)
		{
			_outprio -= edge.GetPriority();
			if (_outprio < 0 || GetOutdegree() == 0)
			{
				_outprio = 0;
			}
			if (edge.IsUnbreakable())
			{
				_numUnbreakableOutEdges--;
			}
		}

		public override void  AddOutEdge(HTBaseEdge edge)
		{
			// The base call links the edge in first; in the remove overrides it likewise runs
			// first, so the degree is already reduced when the data methods test it for zero.
			base.AddOutEdge(edge);
			// The casts require the owner graph to be an HMAGraph and the edge to be an HMAEdge.
			if (((HMAGraph) GetOwnerBaseGraph()).IsNodeEdgeDataValid())
			{
				AddOutEdgeData((HMAEdge) edge);
			}
		}

		public override void  AddInEdge(HTBaseEdge edge)
		{
			base.AddInEdge(edge);
			if (((HMAGraph) GetOwnerBaseGraph()).IsNodeEdgeDataValid())
			{
				AddInEdgeData((HMAEdge) edge);
			}
		}

		public override void  RemoveOutEdge(HTBaseEdge edge)
		{
			base.RemoveOutEdge(edge);
			if (((HMAGraph) GetOwnerBaseGraph()).IsNodeEdgeDataValid())
			{
				RemoveOutEdgeData((HMAEdge) edge);
			}
		}

		public override void  RemoveInEdge(HTBaseEdge edge)
		{
			base.RemoveInEdge(edge);
			if (((HMAGraph) GetOwnerBaseGraph()).IsNodeEdgeDataValid())
			{
				RemoveInEdgeData((HMAEdge) edge);
			}
		}

        internal HMAEdgeIterator GetOutEdges() 
        {
            // Each call returns a new iterator positioned at the start of the list.
            return new HMAOutEdgeIterator(this);
        }

        internal HMAEdgeIterator GetInEdges()
        {
            return new HMAInEdgeIterator(this);
        }

        public HMAEdgeIterator GetHMAEdges() 
        {
            return new HMAAdjEdgeIterator(this);
        }

        /// <summary>
        /// Set the priority of each node's out edge to be minPriority, if
        /// its current priority is less than that.
        /// </summary>
        public void SetMinOutPriority(float minPriority) 
        {
            HMAEdgeIterator edges = GetOutEdges();
            while(edges.HasNext()) 
            {
                HMAEdge edge = edges.Next();
                // Priorities are only ever raised. With minPriority 1.0, an edge at 0.5 becomes
                // 1.0 and an edge at 2.0 keeps 2.0.
                if(edge.GetPriority() < minPriority)
                {
                    edge.SetPriority(minPriority);
                }
            }
        }

        /// <summary>
        /// Set the priority of each node's in edge to be minPriority,
        /// if its current priority is less than that
        /// </summary>
        public void SetMinInPriority(float minPriority) 
        {
            HMAEdgeIterator edges = GetInEdges();
            while(edges.HasNext()) 
            {	
                HMAEdge edge = edges.Next();
                if(edge.GetPriority() < minPriority)
                {
                    edge.SetPriority(minPriority);
                }
            }
        }
	}
}
