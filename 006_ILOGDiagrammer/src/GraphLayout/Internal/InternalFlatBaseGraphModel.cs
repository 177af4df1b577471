/*
 * Supplies the shared behaviour of a flat graph model for layouts. Derived classes provide nodes,
 * links, geometry and properties, while this base reports no subgraphs or inter-graph links, acts
 * as its own root, and answers the layout hooks with fixed defaults. It tracks a single attached
 * layout: OnAttach records it, OnDetach clears it, and Dispose marks the model disposed and asks
 * that layout to detach only if the layout still points at this model.
 */
using System;
using ILOG.Diagrammer.GraphLayout;
using System.ComponentModel;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
	internal abstract class InternalFlatBaseGraphModel : IGraphModel
	{
		/// <summary>
		/// Holds at most one layout at a time; null means none is attached.
		/// </summary>
		private GraphLayout attachedLayout = null;
        private bool disposed;

		[Browsable(false)]
		public abstract System.Collections.ICollection Nodes
		{
			get;
		}

		[Browsable(false)]
		public abstract System.Collections.ICollection Links
		{
			get;
		}

		public abstract System.Collections.ICollection GetLinksFrom(Object node);
		public abstract System.Collections.ICollection GetLinksTo(Object node);
		public abstract Object GetFrom(Object link);
		public abstract Object GetTo(Object link);
		public abstract bool IsNode(Object obj);
		public abstract bool IsLink(Object obj);

		public abstract void SetProperty(Object nodeOrLink, String key, Object val);
		public abstract Object GetProperty(Object nodeOrLink, String key);

		public abstract void SetProperty(String key, Object val);
		public abstract Object GetProperty(String key);

		public abstract void MoveNode(Object node, float x, float y);
		public abstract Rectangle2D BoundingBox(Object nodeOrLink);
		public abstract Point2D[] GetLinkPoints(Object link);

		public abstract void ReshapeLink(Object link, ReshapeLinkStyle style, Point2D fromPoint, 
			ReshapeLinkMode fromPointMode, Point2D[] points, int startIndex, int length, 
			Point2D toPoint, ReshapeLinkMode toPointMode);

		public virtual void Dispose()
		{
            disposed = true;
			DetachLayouts();
			attachedLayout = null;
		}

        public virtual bool IsDisposed()
        {
            return disposed;
        }

        /// <summary>
        /// Throws when a layout is already held, even if it is the same layout, so OnDetach must
        /// run before another layout can attach.
        /// </summary>
        public virtual void OnAttach(GraphLayout layout)
        {
            if(attachedLayout == null)
            {
                attachedLayout = layout;
            }
            else
            {
                throw new Exception("Have already attached layouts.");
            }
        }

        /// <summary>
        /// Clears the slot whatever layout is passed; the argument is not compared with the held
        /// layout.
        /// </summary>
        public virtual void OnDetach(GraphLayout layout)
        {
            if(attachedLayout == null)
                return;

            attachedLayout = null;
		}

		/// <summary>
		/// Calls Detach only while the layout's model is still this instance, so a layout that now
		/// works on another model is left alone; Dispose clears the field either way.
		/// </summary>
		private void DetachLayouts()
		{
			if(attachedLayout==null)
				return;

			if (attachedLayout.GetGraphModel() == this)
				attachedLayout.Detach();
		}

        [Browsable(false)]
        public virtual IGraphModel Root
        {
            get
            {
                return this;
            }
        }

        [Browsable(false)]
        public virtual IGraphModel Parent
        {
            get
            {
                throw new Exception("Not needed");
            }
        }

        public virtual IGraphModel GetGraphModel(object subgraph)
        {
            throw new Exception("Not needed");
        }

		/// <summary>
		/// Answers true for every layout, whatever has changed in the model.
		/// </summary>
		public virtual bool IsLayoutNeeded(GraphLayout layout)
		{
			return true;
		}

		public virtual void BeforeLayout(GraphLayout layout)
		{
		}

		public virtual void AfterLayout(GraphLayout layout)
		{
		}

		/// <summary>
		/// Builds a fresh empty list on each call, so a caller that modifies it affects neither the
		/// model nor later calls.
		/// </summary>
		[Browsable(false)]
		public virtual System.Collections.ICollection Subgraphs
		{
			get
			{
				return new ArrayList();
			}
		}

		[Browsable(false)]
		public virtual System.Collections.ICollection InterGraphLinks
		{
			get
			{
				return new ArrayList();
			}
		}

		public virtual bool IsInterGraphLink(Object obj)
		{
			return false;
		}

		public virtual bool IsSubgraph(Object obj)
		{
			return false;
		}

		public virtual bool HasMoveableConnectionPoint(object link, bool origin)
		{
			return true;
		}

		public virtual bool HasPinnedConnectionPoint(object link, bool origin)
		{
			return true;
		}

		/// <summary>
		/// Every link is reported with width 1.
		/// </summary>
		public virtual float GetLinkWidth(object link)
		{
			return (float)1.0;
		}

		// event
		
		public event GraphModelContentsChangedEventHandler ContentsChanged;
	}
}
