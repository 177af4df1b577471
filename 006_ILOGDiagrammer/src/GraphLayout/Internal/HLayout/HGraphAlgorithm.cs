namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    /// <summary>
    /// Base for whole-graph layout steps: holds the graph and its progress controller between Init
    /// and Clean.
    /// </summary>
    abstract class HGraphAlgorithm
    {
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
            // The controller is cached here and is not cleared by Clean, so it stays reachable
            // after the graph is released.
            _percCompleteController = graph.GetPercController();
        }
        internal virtual void Clean()
        {
            // After Clean, LayoutStepPerformed would throw because it dereferences the graph.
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
