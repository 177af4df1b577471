/*
 * Abstract base for algorithms that work on a whole HGraph. Init stores the graph and caches the
 * graph's progress controller, Run comes from subclasses, and Clean releases the graph. Init must
 * come before any helper call, since LayoutStepPerformed dereferences the graph without a null
 * check.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    abstract class HGraphAlgorithm
    {
        /// <summary>
        /// Global link styles as HGraph reads them: 98 leaves each link its own style, 99 to 101
        /// are the internal polyline, orthogonal and straight codes.
        /// </summary>
        internal const int OCT_MIXED = 98;
        /// <summary>
        /// OCT_UNSPEC has the same value, 98, as OCT_MIXED, so the two cannot be told apart by
        /// value.
        /// </summary>
        internal const int OCT_UNSPEC = 98;
        internal const int OCT_POLYLINE = 99;
        internal const int OCT_ORTHOGONAL = 100;
        internal const int OCT_STRAIGHT = 101;

        /// <summary>
        /// Connector styles as CalcConnectors runs them.
        /// </summary>
        internal const int OCT_CENTER_CONNECTOR = 99;
        internal const int OCT_CLIP_CONNECTOR = 100;
        internal const int OCT_CONNECTOR_EVEN_SPACING = 101;

        HGraph _graph;
        PercCompleteController _percCompleteController;
        // -----------------------------------------------------------------------
        #region Abstract Methods
        public abstract void Run();
        #endregion
        // -----------------------------------------------------------------------
        #region Initialization & Cleanup
        protected internal virtual void Init(HGraph graph)
        {
            _graph = graph;
            _percCompleteController = graph.GetPercController();
        }
        /// <summary>
        /// Only the graph is released here; the cached progress controller stays referenced until
        /// the object is dropped.
        /// </summary>
        internal virtual void Clean()
        {
            _graph = null;
        }
        #endregion
        // -----------------------------------------------------------------------
        protected internal HGraph GetGraph()
        {
            return _graph;
        }
        internal PercCompleteController GetPercController()
        {
            return _percCompleteController;
        }
        internal void LayoutStepPerformed()
        {
            _graph.LayoutStepPerformed();
        }
    }
}
