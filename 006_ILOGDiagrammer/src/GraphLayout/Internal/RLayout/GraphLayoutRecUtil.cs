/*
 * Applies a layout provider recursively to a graph model and, when traverse is set, to its nested
 * subgraphs, each subgraph before the model that contains it. PerformLayout puts the top model and
 * its parents into contents-adjusting mode for the whole run. PerformLayoutInternal then marks
 * each model with a property that rejects a second recursive layout on it, lays out the subgraphs
 * through ApplyLayoutToSubgraph, and finally lays out the model itself. Report codes are merged by
 * keeping the greater value, and the walk returns early on StoppedAndInvalid or
 * ExceptionDuringLayout.
 */
using System;

using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.RLayout
{
	internal class GraphLayoutRecUtil
	{
		/// <summary> This method recursively applies a layout provider to all graph models</summary>
		internal static GraphLayoutReportCode PerformLayout(IGraphModel model, ILayoutProvider  layoutProvider, GraphLayout recursiveLayout, bool force, bool redraw, bool traverse)
		{
			
			if (layoutProvider == null)
			{
				// The check comes before any adjusting state is changed on the model.
				throw new System.ArgumentException("layoutProvider cannot be null");
			}
			
			SetContentsAdjusting(model, true, true);
			GraphLayoutReportCode code = GraphLayoutReportCode.InitialCode;
			
			try
			{
				// Subgraph models are looked up through the root model; a model with no Root
				// serves as its own root.
				IGraphModel rootModel = (model.Root != null) ? model.Root : model;
				// The top call has no subgraph object and passes redraw as both the redraw and the
				// userRedraw flag.
				code = PerformLayoutInternal(model, null, layoutProvider, recursiveLayout, rootModel, force, redraw, redraw, traverse);
			}
			finally
			{
				// In the finally block, adjusting mode is turned off even when the layout throws.
				SetContentsAdjusting(model, false, true);
			}
			
			return code;
		}
		
		internal static GraphLayoutReportCode PerformLayoutInternal(IGraphModel model, System.Object subgraph, ILayoutProvider layoutProvider, GraphLayout recursiveLayout, IGraphModel rootModel, bool force, bool redraw, bool userRedraw, bool traverse)
		{
			// Because this runs before the try, a throw here, when a recursive layout is already
			// marked on this model, leaves that run's marker in place instead of clearing it in
			// the finally block.
			SetDuringRecursiveLayout(model, true);
			// includeParents is false here, so only this model changes mode.
			SetContentsAdjusting(model, true, false);
			
			try
			{
				GraphLayoutReportCode code = GraphLayoutReportCode.NotNeeded;
				
				// Layout subgraphs
				if (traverse)
				{
					
					Object subGraph;
					IGraphModel subGraphModel;
					
					IJavaStyleEnumerator subgraphs=TranslateUtil.Collection2JavaStyleEnum(model.Subgraphs);
					TranslateUtil.Noop();
					try
					{
						while (subgraphs.HasMoreElements())
						{
							subGraph=subgraphs.NextElement();
							subGraphModel = rootModel.GetGraphModel(subGraph);
							if (subGraphModel != null)
							{
								// Subgraphs get redraw false and keep the caller's userRedraw, and
								// always traverse their own subgraphs.
								GraphLayoutReportCode tempCode = ApplyLayoutToSubgraph(model, subGraph, subGraphModel, layoutProvider, recursiveLayout, rootModel, force, false, userRedraw);
								// Keeps the greater code, so a single higher code from any
								// subgraph outranks NotNeeded.
								if (code < tempCode)
								{
									code = tempCode;
								}
								// Break out of loop if a subgraph
								// possibly got invalid or if there was an exception
								if ( code == GraphLayoutReportCode.StoppedAndInvalid || code == GraphLayoutReportCode.ExceptionDuringLayout )
								{
									// Returning here still runs both finally blocks, clearing this
									// model's marker and adjusting state, but the model's own
									// layout is skipped.
									return code;
								}
							}
						}
					}
					finally
					{
						TranslateUtil.Noop();
					}
				}
				
				// Layout graph
				
				GraphLayout layout = layoutProvider.GetGraphLayout(model);
				// When the provider gives no layout for this model, the result comes from its
				// subgraphs alone.
				if (layout != null)
				{
					GraphLayoutReportCode layoutCode;
					if (recursiveLayout != null)
					{
						// With a recursive layout, the sublayout is run through it, together with
						// the subgraph object, which is null at the top level.
						layoutCode = recursiveLayout.PerformSublayout(subgraph, layout, force);
					}
					else
					{
						layoutCode = layout.PerformLayout(force, false);
					}
					// A layout that stopped immediately raises the code to at least
					// StoppedAndInvalid, even if its returned code is lower.
					if (layout.IsStoppedImmediately())
						if (code < GraphLayoutReportCode.StoppedAndInvalid)
							code = GraphLayoutReportCode.StoppedAndInvalid;
					if (code < layoutCode)
						code = layoutCode;
				}
				
				return code;
			}
			finally
			{
				SetDuringRecursiveLayout(model, false);
				SetContentsAdjusting(model, false, false);
			}
		}
		
		internal static GraphLayoutReportCode ApplyLayoutToSubgraph(IGraphModel model, System.Object subgraph, IGraphModel subGraphModel, ILayoutProvider layoutProvider, GraphLayout recursiveLayout, IGraphModel rootModel, bool force, bool redraw, bool userRedraw)
		{
			return PerformLayoutInternal(subGraphModel, subgraph, layoutProvider, recursiveLayout, rootModel, force, redraw, userRedraw, true);
		}
		
		internal static void  SetDuringRecursiveLayout(IGraphModel model, bool flag)
		{
			if (flag)
			{
				// Any non-null value counts as a running layout; the marker value is the key
				// string itself.
				if (model.GetProperty(REC_PROPERTY) != null)
				{
					throw new GraphLayoutException("A recursive layout has been already started for " + model);
				}
				model.SetProperty(REC_PROPERTY, REC_PROPERTY);
			}
			else
			{
				model.SetProperty(REC_PROPERTY, null);
			}
		}
		
		internal static void  SetContentsAdjusting(IGraphModel model, bool adjusting, bool includeParents)
		{
			// Only GraphicContainerAdapter models support adjusting mode; any other model is left
			// unchanged.
			if (model is GraphicContainerAdapter)
			{
				GraphicContainerAdapter glyphModel = (GraphicContainerAdapter)model;
				glyphModel.SetContentsAdjusting(adjusting, includeParents);
			}
		}
		
		static readonly string REC_PROPERTY = "DuringRecLayout";
	}
}
