using ILOG.Diagrammer.GraphLayout.Internal;

namespace ILOG.Diagrammer.GraphLayout
{
	/// <summary>
	/// Use this default <see cref="ILOG.Diagrammer.GraphLayout.ISubgraphCorrection"/> 
	/// implementation if you want the subgraph bounding box to
	/// be moved so that its center coincides with bounding box's calculated
	/// by layout. The bounding box of the subgraph is not changed.
	/// <para>
	/// Method <see cref="Correct"/> does nothing
	/// if parameter subgraph is null.
	/// </para>
	/// </summary>
	/// <seealso cref="GraphLayout.SubgraphCorrection"/>
	public class SubgraphCorrectionBarycenterFixed : ISubgraphCorrection
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		public SubgraphCorrectionBarycenterFixed() {}

		/// <summary>
		/// Implementation of <see cref="ILOG.Diagrammer.GraphLayout.ISubgraphCorrection.Correct"/>.
		/// </summary>
		/// <param name="subgraph">this should be a reference to a <see cref="IGraphModel"/> or a
		/// reference to a <see cref="GraphObjectAdapter"/>. If it is a <see cref="IGraphModel"/>,
		/// it must be the container graph model of the parent or one of its node. If it is a
		/// <see cref="GraphObjectAdapter"/>, it must be or a node of the parent graph model
		/// or a <see cref="ILOG.Diagrammer.GraphLayout.GraphicContainerAdapter"/>.</param>
		/// <param name="layout">reference to the <see cref="GraphLayout"/> used to compute the final layout.</param>
		/// <param name="boundingBox">the bounding box resulting from the graph layout computation in 
		/// parent graph model coordinates.</param>
		public virtual void Correct(object subgraph, GraphLayout layout, Rectangle2D boundingBox)
		{
			CorrectImpl(subgraph, layout, boundingBox, true);
		}

		private void CorrectImpl(object subgraph, GraphLayout layout, Rectangle2D boundingBox, bool redraw)
		{
			if(subgraph != null)
			{
				// Nothing happens when the layout's graph model has no parent, because the move is
				// expressed in parent coordinates.
				IGraphModel parent = layout.GetGraphModel().Parent;

				if(parent != null)
				{
					InternalRect rect = GraphModelUtil.BoundingBox(parent, subgraph);
					// Only the position changes, so the subgraph keeps its size. For example, a
					// box at (10,10) of size 100×60 with a 40×20 subgraph moves it to (40,30).
					parent.MoveNode(subgraph,
						boundingBox.X + 0.5f * (boundingBox.Width - rect.Width),
						boundingBox.Y + 0.5f * (boundingBox.Height - rect.Height));
				}
			}
		}
	}

	/// <summary>
	/// Use this <see cref="ILOG.Diagrammer.GraphLayout.ISubgraphCorrection"/>
	/// implementation if you want the subgraph bounding box  to be
	/// assigned to the bounding box computed by layout.
	/// <para>
	/// Method <see cref="Correct"/> does nothing
	/// if parameter subgraph is null.
	/// </para>
	/// </summary>
	/// <seealso cref="GraphLayout.SubgraphCorrection"/>
	public class SubgraphCorrectionBoundsFixed : SubgraphCorrectionBarycenterFixed
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		public SubgraphCorrectionBoundsFixed() {}

		/// <summary>
		/// Implementation of <see cref="ILOG.Diagrammer.GraphLayout.ISubgraphCorrection.Correct"/>.
		/// </summary>
		/// <param name="subgraph">see <see cref="ILOG.Diagrammer.GraphLayout.ISubgraphCorrection.Correct"/>.</param>
		/// <param name="layout">reference to the <see cref="GraphLayout"/> used to compute the final layout.</param>
		/// <param name="boundingBox">the bounding box resulting from the graph layout computation.</param>
		/// <seealso cref="ILOG.Diagrammer.GraphLayout.SubgraphCorrectionBarycenterFixed.Correct"/>
		public override void Correct(object subgraph, GraphLayout layout, Rectangle2D boundingBox)
		{
			if(subgraph != null)
			{
				IGraphModel parent = layout.GetGraphModel().Parent;
				if(parent != null)
				{
					// A graphic object inside a graphic container takes the layout box directly,
					// both size and position. Every other case only recenters the subgraph.
					if(parent is ILOG.Diagrammer.GraphLayout.GraphicContainerAdapter && subgraph is GraphicObject)
					{
						GraphicObject g = (GraphicObject)subgraph;
						g.Bounds = boundingBox;
					}
					else
					{
						base.Correct(subgraph, layout, boundingBox);
					}
				}
			}
		}
	}
}
