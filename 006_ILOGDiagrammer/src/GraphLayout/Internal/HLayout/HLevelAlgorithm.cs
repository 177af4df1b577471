/*
 * Abstract base for algorithms that work on one pair of adjacent levels. Init takes the upper and
 * lower level, reaches the owning graph through the upper level, and caches the graph's level-flow
 * and edge-flow directions so subclasses can read them without going back to the graph. Subclasses
 * implement Run; Clean drops the level and graph references but keeps the cached direction values.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    abstract class HLevelAlgorithm
    {
        HLevel _upperLevel;
        HLevel _lowerLevel;
        HGraph _graph;
        int _levelFlowDir;
        int _edgeFlowDir;
        // -----------------------------------------------------------------------
        #region Abstract Methods
        public abstract void Run();
        #endregion
        // -----------------------------------------------------------------------
        #region Initialization & Cleanup
        protected internal virtual void Init(HLevel upperLevel,
            HLevel lowerLevel)
        {
            // upperLevel must be non-null because the graph is found through it; lowerLevel is
            // stored as given.
            _graph = upperLevel.GetOwnerGraph();
            _upperLevel = upperLevel;
            _lowerLevel = lowerLevel;
            _levelFlowDir = _graph.GetLevelFlow();
            _edgeFlowDir = _graph.GetEdgeFlow();
        }
        internal virtual void Clean()
        {
            _upperLevel = null;
            _lowerLevel = null;
            _graph = null;
        }
        #endregion
        // -----------------------------------------------------------------------
        protected internal HGraph GetGraph()
        {
            return _graph;
        }
        protected internal HLevel GetUpperLevel()
        {
            return _upperLevel;
        }
        protected internal HLevel GetLowerLevel()
        {
            return _lowerLevel;
        }
        protected internal int GetLevelFlowDir()
        {
            return _levelFlowDir;
        }
        protected internal int GetEdgeFlowDir()
        {
            return _edgeFlowDir;
        }
    }
}
