/*
 * Base class for graph algorithms that run over an HTBaseGraph. Init stores the graph, the owning
 * layout and a progress controller, subclasses supply Run, and Clean drops all three references.
 * Progress points and layout-step notices are passed on only when the matching reference is set,
 * so an algorithm initialized with a null layout or controller runs without reporting either.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase
{
    internal abstract class Algorithm
    {
        protected internal HTBaseGraph _graph;
        GraphLayout _layout;
        PercCompleteController _percController;
        public abstract void Run();
        protected internal virtual void Init(HTBaseGraph graph,
          GraphLayout layout, PercCompleteController percController)
        {
            _graph = graph;
            _layout = layout;
            _percController = percController;
        }
        public virtual void Clean()
        {
            _graph = null;
            _layout = null;
            _percController = null;
        }
        protected internal PercCompleteController GetPercController()
        {
            return _percController;
        }
        protected internal void AddPercPoints(int points)
        {
            if (_percController != null)
            {
                _percController.AddPoints(points);
            }
        }
        protected internal void LayoutStepPerformed()
        {
            if (_layout != null)
            {
                _layout.OnLayoutStepPerformedIfNeeded();
            }
        }
    }
}
