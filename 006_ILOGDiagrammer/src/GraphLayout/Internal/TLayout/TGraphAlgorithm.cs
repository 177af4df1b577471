/*
 * Base for layout algorithms that run on a TGraph. It keeps the graph and the progress controller
 * taken from it, and passes progress calls (step estimation, step start, points) to that
 * controller. Step reports go to the graph, and the continue check goes to the graph's layout.
 */
using System.Windows.Forms;

namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	internal class TGraphAlgorithm
	{
		private TGraph _graph;
		private PercCompleteController _percCompleteController;

		internal TGraphAlgorithm( TGraph graph)
		{
			_graph = graph;
			// The controller is read only once, here, and kept in a field.
			_percCompleteController = graph.GetPercController();
		}

		internal virtual void DisposeIt()
		{
			// Only the graph is cleared, so calls that go through the graph fail after this.
			_graph = null;
			return;
		}

		protected internal TGraph GetGraph()
		{
			return _graph;
		}

		protected internal PercCompleteController GetPercController()
		{
			return _percCompleteController;
		}

		protected internal void LayoutStepPerformed()
		{
			GetGraph().LayoutStepPerformed();
		}

		protected internal void SetStepEstimation( int numberOfSteps)
		{
			_percCompleteController.SetStepEstimation( numberOfSteps);
		}

		protected internal void StartStep( float percentageOfStep, int pointsOfStep)
		{
			_percCompleteController.StartStep( percentageOfStep, pointsOfStep);
		}

		protected internal void AddPercPoints( int points)
		{
			_percCompleteController.AddPoints( points);
		}

		protected internal void IncrPercPointEstimation( int delta)
		{
			_percCompleteController.IncrementPointEstimation( delta);
		}

		protected internal bool MayContinue()
		{
			// The answer comes from the layout that owns the graph, not from the progress
			// controller.
			return _graph.GetLayout().MayContinue();
		}
	}
}
