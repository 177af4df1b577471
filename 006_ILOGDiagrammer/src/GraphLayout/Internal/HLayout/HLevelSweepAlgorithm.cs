/*
 * Template for algorithms that visit the graph's levels in consecutive pairs, first forward and
 * then backward. Each sweep hands the first level it visits to an Init hook, then passes every
 * (previous, current) pair to the Treat method for that direction, adding one progress point and
 * signalling a layout step after each pair. With n levels each sweep treats n − 1 pairs, so a
 * caller that runs both sweeps budgets 2(n − 1) points.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    abstract class HLevelSweepAlgorithm : HGraphAlgorithm
    {
        #region Abstract Methods
        protected internal abstract void TreatForwardLevel(HLevel prevLevel, HLevel level);
        protected internal abstract void TreatBackwardLevel(HLevel prevLevel, HLevel level);
        public abstract override void Run();
        #endregion
        #region Initialization & Cleanup (see super!)
        protected internal override void Init(HGraph graph)
        {
            base.Init(graph);
        }
        internal override void Clean()
        {
            base.Clean();
        }
        #endregion
        // -----------------------------------------------------------------------
        #region Template Methods
        protected internal virtual void InitForwardFirstLevel(HLevel firstLevel)
        {
        }
        protected internal virtual void InitBackwardFirstLevel(HLevel firstLevel)
        {
        }
        #endregion
        // -----------------------------------------------------------------------
        protected internal virtual void SweepForward()
        {
            HGraph graph = GetGraph();
            // With zero or one level there is no pair to treat, so neither the hook nor the
            // progress controller is touched.
            if (graph.GetNumberOfLevels() <= 1)
            {
                return;
            }
            HLevelIterator levelIter = graph.GetLevels();
            HLevel level;
            HLevel prevLevel;
            prevLevel = levelIter.Next();
            InitForwardFirstLevel(prevLevel);
            while (levelIter.HasNext())
            {
                level = levelIter.Next();
                TreatForwardLevel(prevLevel, level);
                // GUI notification
                GetPercController().AddPoints(1);
                LayoutStepPerformed();
                prevLevel = level;
            }
        }
        protected internal virtual void SweepBackward()
        {
            HGraph graph = GetGraph();
            if (graph.GetNumberOfLevels() <= 1)
            {
                return;
            }
            HLevelIterator levelIter = graph.GetLevelsBackward();
            HLevel level;
            HLevel prevLevel;
            // The backward iterator is walked with Prev and HasPrev, and its first Prev gives the
            // level this sweep starts from.
            prevLevel = levelIter.Prev();
            InitBackwardFirstLevel(prevLevel);
            while (levelIter.HasPrev())
            {
                level = levelIter.Prev();
                TreatBackwardLevel(prevLevel, level);
                // GUI notification
                GetPercController().AddPoints(1);
                LayoutStepPerformed();
                prevLevel = level;
            }
        }
    }
}
