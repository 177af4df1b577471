using System;
using System.Collections;

using ILOG.Diagrammer.GraphLayout.Internal;
namespace ILOG.Diagrammer.GraphLayout
{
	/// <since>2.0</since>
	/// <remarks>
	/// Optimized version of a layout provider:
	/// store the preferredLayout for each GraphModel in a HashMap
	/// </remarks>
	public class DefaultLayoutProvider : ILayoutProvider
	{
		// This class allows to "the right provider" for "the right model"
		// even when there are multiple layout providers coexisting at the same time.
		// It matches a java.util.HashMap for handling mapping between IGraphModels and Layouts.
		//
		// Returning/storing layouts works this way:
		// Let's take for exemple the GetGraphLayout(IGraphModel graphModel);
		// 1. We check if we have a "stored preferred layout" for the model:
		//    returning it, of course, if we have it in store
		// 2. if not, we taken the parent's model layout instead
		//
		// How to store new preferred layouts:
		// 1. Detach the previous layout(s) setted on the stored graph if desired
		// 2. Copy the layout given if specified or store null layout.

		// unique id to help for debugging purposes when displaying this layout provider
		int _uniqueId;

		// The preferred layout hashmap : table with graph model as key and layouts as values
		System.Collections.Hashtable _layoutHashMap = new System.Collections.Hashtable();

	    /// <summary>
	    /// Create a default layout provider
	    /// </summary>
		public DefaultLayoutProvider()
		{
			// Assigns the per-instance id; each new provider gets the next value of the shared
			// static counter, so the first one created gets 0.
			InitPropertiesNames();
		}

		/// <summary>
		/// Return a unique Id to help for debuging purpose (SimpleLayout class name)
		/// </summary>
	    /// <returns>the instance id</returns>
		public int GetInstanceId()
		{
			return _uniqueId;
		}

	    /// <seealso cref="ILayoutProvider.SetPreferredLayout(IGraphModel,GraphLayout)">
	    /// </seealso>
	   public virtual void SetPreferredLayout(IGraphModel graphModel, GraphLayout layout)
		{
			SetPreferredLayout(graphModel, layout, true);
		}

	    /// <seealso cref="ILayoutProvider.SetPreferredLayout(IGraphModel,GraphLayout,bool)">
	    /// </seealso>
	   public virtual void SetPreferredLayout(IGraphModel graphModel, 
			GraphLayout layout, bool detachPrevious)
		{
			SetPreferredLayout(graphModel, layout, detachPrevious, false);
		}

	    /// <seealso cref="ILayoutProvider.SetPreferredLayout(IGraphModel,GraphLayout,bool,bool)">
	    /// </seealso>
	   public virtual void SetPreferredLayout(IGraphModel graphModel, 
			GraphLayout layout, bool detachPrevious, bool traverse)
		{
			if (graphModel == null)
			{
				throw new ArgumentException("graphModel cannot be null");
			}
			// The caller's model is passed twice so the recursion can tell the starting model from
			// its subgraphs: only the starting model receives the given layout instance itself.
			SetPreferredLayoutRecursive(graphModel, graphModel, layout, detachPrevious, traverse);
		}

		private void SetPreferredLayoutRecursive(IGraphModel startModel, IGraphModel graphModel, 
			GraphLayout startLayout, bool detachPrevious, bool traverse)
		{
			// Subgraphs are handled before the model itself, so the deepest models get their
			// copies first and the start model is stored last.
			if (traverse)
			{
				IJavaStyleEnumerator subgraphs = TranslateUtil.Collection2JavaStyleEnum(graphModel.Subgraphs);
				while (subgraphs.HasMoreElements())
				{
					object subgraphId = subgraphs.NextElement();
					IGraphModel subgraph = graphModel.GetGraphModel(subgraphId);
					// A subgraph id that yields no model is skipped instead of being treated as an
					// error.
					if (subgraph != null)
					{
						SetPreferredLayoutRecursive(startModel, subgraph, startLayout, detachPrevious, true);
					}
				}
			}
			// Each subgraph gets its own copy because one layout can be attached to only one model
			// at a time. A null layout stays null all the way down, which clears the whole
			// subtree.
			GraphLayout copiedLayout = startModel == graphModel ? startLayout : (startLayout != null ? Copy(startLayout) : null);
			SetPreferredLayoutNonRecursive(graphModel, copiedLayout, detachPrevious);
		}


		private void SetPreferredLayoutNonRecursive(IGraphModel graphModel, GraphLayout layout, 
			bool detachPrevious)
		{
			if (graphModel == null)
			{
				throw new ArgumentException("graphModel cannot be null");
			}
			// The disposed-model and originating-layout checks only run when internal checking is
			// on for this model; otherwise any layout is accepted.
			if (GraphModelData.Get(graphModel).InternalGraphModelChecking)
			{
				if (graphModel.IsDisposed() && layout != null)
				{
					throw new ArgumentException("You cannot set the preferred layout for a "
						+ "graph model that is already disposed");
				}
				if (layout != null && graphModel is GraphicContainerAdapter)
				{
					GraphicContainerAdapter gm = graphModel as GraphicContainerAdapter;
					if (gm.GetOriginatingLayout() != null && gm.GetOriginatingLayout() != layout)
					{
						throw new ArgumentException("Shouldn't be called for a model internally"
							+ " created by other layout; " + graphModel + " has been created by "
							+ gm.GetOriginatingLayout() + " not by the specified preferred layout: "
							+ layout);
					}
				}
			}

			GraphLayout prevLayout = GetStoredPreferredLayout(graphModel);
			// Setting the same layout again is a no-op, so it is neither detached nor re-attached.
			if (prevLayout == layout)
			{
				return;
			}	
			// Only a previous layout that is still attached to some model is detached. It is also
			// unregistered from this provider, so it no longer lists this provider as its owner.
			if (detachPrevious && prevLayout != null && prevLayout.GetGraphModel() != null)
			{
				prevLayout.RemoveLayoutProviderThatContainsMe(this);
				prevLayout.Detach();
			}
			if (layout != null && layout.GetGraphModel() != graphModel)
			{
				layout.Attach(graphModel);
			}
			// Storing null removes the entry, which lets later lookups fall back to the parent's
			// layout.
			StorePreferredLayout(graphModel, layout);
		}


	    /// <seealso cref="ILayoutProvider.GetPreferredLayout(IGraphModel)">
	    /// </seealso>
	    public virtual GraphLayout GetPreferredLayout(IGraphModel graphModel)
		{
			if (graphModel == null)
			{
				throw new System.ArgumentException("graphModel cannot be null");
			}
			GraphLayout layout = GetStoredPreferredLayout(graphModel);
			if (layout != null)
			{
				IGraphModel attachedModel = layout.GetGraphModel();
				// A stored layout can have been attached elsewhere meanwhile; it is re-attached to
				// the requested model unless the other model is disposed.
				if (attachedModel != graphModel)
				{
					if (attachedModel == null || !attachedModel.IsDisposed())
					{
						layout.Attach(graphModel);
					}
					else if (GraphModelData.Get(graphModel).InternalGraphModelChecking)
					{
						throw new Exception(
							"The preferred layout is attached to a disposed graph model.\n" +
							"You should detach the layout before disposing any graph model."
							);
					}
				}
			}
			return layout;
		}

		/**
		 * Returns the layout stored link to the graph model without checking
		 * model himself.
		 * @return possibly null img preferred layout for the graph model
		 */
		private GraphLayout GetStoredPreferredLayout(IGraphModel graphModel)
		{
			// A Hashtable indexer returns null for a missing key, so an unknown model yields null
			// without throwing.
			return (GraphLayout)_layoutHashMap[graphModel];
		}


		/**
		 * Stores the new layout for the graph model in the hashmap
		 *
		 * Let's store the preferred layout :
		 * if layout == null, let's remove the preferred layout from hashmap
		 *                   else it contains a new preferred layout
		 * @param newLayout the new layout
		 */
		protected internal virtual void StorePreferredLayout(IGraphModel graphModel, GraphLayout layout)
		{
			if (layout != null)
			{
				// The layout keeps a record of the providers that hold it; DetachLayouts and
				// SetPreferredLayout remove that record before detaching.
				layout.AddLayoutProviderThatContainsMe(this);
				_layoutHashMap[graphModel] = layout;
			}
			else
			{
				_layoutHashMap.Remove(graphModel);
			}
		}

	    /// <seealso cref="ILayoutProvider.DetachLayouts(IGraphModel,bool)">
	    /// </seealso>
	    public virtual void DetachLayouts(IGraphModel graphModel, bool traverse)
		{
			if (graphModel == null)
			{
				throw new System.ArgumentException("graphModel cannot be null");
			}
			if (traverse)
			{
				// With traverse set, every stored entry is detached and the whole table is
				// cleared, whichever graphModel was passed. Detaching happens inside the loop and
				// the table is only cleared after it, because clearing while enumerating would
				// invalidate the enumerator.
				IEnumerator allEntries = _layoutHashMap.GetEnumerator();
				while (allEntries.MoveNext())
				{
					DictionaryEntry entry = (DictionaryEntry)allEntries.Current;
					IGraphModel model = (IGraphModel)entry.Key;
					GraphLayout layoutForThisModel = (GraphLayout)entry.Value;
					// A layout that has meanwhile been attached to another model is left attached;
					// only its entry here is dropped.
					if (layoutForThisModel != null && layoutForThisModel.GetGraphModel() == model)
					{
						layoutForThisModel.RemoveLayoutProviderThatContainsMe(this);
						layoutForThisModel.Detach();
					}
				}
				_layoutHashMap.Clear();
			}
			else
			{
				GraphLayout layout = GetStoredPreferredLayout(graphModel);
				// The entry is removed before detaching, so the lookup no longer returns the
				// layout while it is being detached.
				StorePreferredLayout(graphModel, null);
				if (layout != null && layout.GetGraphModel() == graphModel)
				{
					layout.RemoveLayoutProviderThatContainsMe(this);
					layout.Detach();
				}
			}
		}

	    /// <seealso cref="ILayoutProvider.GetGraphLayout(IGraphModel)">
	    /// </seealso>
	    public virtual GraphLayout GetGraphLayout(IGraphModel graphModel)
		{
			GraphLayout layout = GetPreferredLayout(graphModel);
			if (layout != null)
			{
				return layout;
			}

			// With no stored layout, a copy of the nearest ancestor's layout is made. If no
			// ancestor has one, null is returned and nothing is stored.
			GraphLayout newLayout = CreateGraphLayout(graphModel);
			if (newLayout == null)
			{
				return null;
			}
			newLayout.Attach(graphModel);
			// Storing the new copy means later calls return that same instance instead of copying
			// the parent's layout again.
			SetPreferredLayout(graphModel, newLayout);
			return newLayout;
		}

		/**
		 * Return a copy of one layout from parent node or null if no parent, no
		 * parent node or no parent node layout
		 * @param graphModel the graph model on which layout will be set
		 * @return a ne copied layout
		 */
		protected internal virtual GraphLayout CreateGraphLayout(IGraphModel graphModel)
		{
			return Copy(GetParentLayout(graphModel));
		}

		/**
		 * Copy the graph layout
		 * @param layout the layout to copy
		 * @return the copy of the layout
		 */
		protected internal static GraphLayout Copy(GraphLayout layout)
		{
			if (layout == null)
			{
				return null;
			}
			return layout.Copy();
		}

		/**
		 * Find the first found store layout
		 * @param graphModel the graph model from which we start recursive call
		 * @return the first found parent layout or null if no parent exists
		 */
		private GraphLayout GetParentLayout(IGraphModel graphModel)
		{
			GraphLayout storedPreferredLayout = null;
			for (IGraphModel parentModel = graphModel.Parent; parentModel != null; parentModel = parentModel.Parent)
			{
				// GetGraphLayout is used, not a plain lookup, so an ancestor without a stored
				// layout may get one created and stored from its own ancestors during this walk.
				storedPreferredLayout = GetGraphLayout(parentModel);
				if (storedPreferredLayout != null)
				{
					return storedPreferredLayout;
				}
			}
			return storedPreferredLayout;
		}


		private void InitPropertiesNames()
		{
			_uniqueIdCounter++;
			_uniqueId = _uniqueIdCounter;
		}

		// sequence counter to identify several instance of this Layout Provider
		private static int _uniqueIdCounter = -1;
	}
}
