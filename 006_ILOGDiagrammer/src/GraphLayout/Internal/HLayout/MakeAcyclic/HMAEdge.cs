/*
 * An edge used when making the graph acyclic: it carries a priority and a small bit set of flags,
 * and returns its end nodes typed as HMANode. Changing the priority keeps the owner graph's
 * per-node edge data in step whenever that data is valid.
 */
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic
{
    /// Internal class. Don't touch.
    internal class HMAEdge : HTBaseEdge
    {
        private float _priority;
        /// <summary>
        /// Bit 1 marks the edge reversed, bit 2 marks it as part of a two-cycle and bit 4 marks it
        /// unbreakable; the bits are set and tested independently.
        /// </summary>
        protected internal short _flags;

        /// Internal method. Don't touch. 
        internal HMAEdge(float priority)
        {
            _priority = priority;
            _flags = 0;
        }

        public virtual HMANode GetHMASource()
        {
            return (HMANode)(_source);
        }

        public virtual HMANode GetHMATarget()
        {
            return (HMANode)(_target);
        }

        public virtual HMANode GetHMAOpposite(HMANode node)
        {
            // Any node other than the source, including one not on this edge, gets the source
            // back.
            if (node == _source)
            {
                return ((HMANode)(_target));
            }
            return ((HMANode)(_source));
        }

        public virtual float GetPriority()
        {
            return (_priority);
        }


        public virtual void SetPriority(float priority)
        {
            // The priority is clamped into (0, 10000]: a zero or negative value such as -3 becomes
            // 0.1, and 25000 becomes 10000.
            if (priority <= 0)
            {
                priority = 0.1F;
            }
            if (priority > 10000)
            {
                priority = 10000;
            }
            // When the graph's node edge data is valid, the edge is removed from its end nodes'
            // data before the new priority is stored and added back afterwards, so the nodes pick
            // it up with the new value.
            if (((HMAGraph)GetOwnerBaseGraph()).IsNodeEdgeDataValid())
            {
                ((HMANode)_source).RemoveOutEdgeData(this);
                ((HMANode)_target).RemoveInEdgeData(this);
            }
            _priority = priority;
            if (((HMAGraph)GetOwnerBaseGraph()).IsNodeEdgeDataValid())
            {
                ((HMANode)_source).AddOutEdgeData(this);
                ((HMANode)_target).AddInEdgeData(this);
            }
        }

        /// @see MakeAcyclic
        public virtual bool IsUnbreakable()
        {
            return ((_flags & 4) != 0);
        }


        /// @see MakeAcyclic
        public virtual void MakeUnbreakable()
        {
            _flags |= 4;
        }

        /// Internal method. Don't touch. 
        internal virtual bool IsTwoCycle()
        {
            return ((_flags & 2) != 0);
        }


        /// Internal method. Don't touch. 
        internal virtual void MarkTwoCycle()
        {
            _flags |= 2;
        }

        /// Internal method. Don't touch. 
        internal virtual bool IsReversed()
        {
            return ((_flags & 1) != 0);
        }

        /// Internal method. Don't touch. 
        internal virtual void MarkReversed()
        {
            // Each call toggles bit 1: _flags &= -2 clears only that bit, so flags 5 become 4 and
            // a second call turns them back into 5.
            if (IsReversed())
            {
                _flags &= -2;
            }
            else
            {
                _flags |= 1;
            }
        }
    }
}
