/*
 * Lays out a nested graph from the inside out. Layout takes the layouts in post-order from
 * GetLayoutsImpl and Collect, and runs each one between BeforeSublayout and AfterSublayout. Those
 * two calls forward the sublayout's progress steps and record in the report which layout is
 * running. GetLayout resolves a layout per model: in ReferenceLayoutMode the top model gets the
 * reference layout itself, and each other model gets a copy cached as the DefaultLayoutProvider's
 * preferred layout; otherwise the provider answers. SetLayout writes to the same two places, and
 * SetLayoutMode sets mode, reference layout and provider together.
 */
using System;
using System.Collections;
using ILOG.Diagrammer.GraphLayout.Internal;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary>
    /// Lays out a nested graph: every subgraph, innermost first, then the top graph, each with its
    /// own layout. The layouts come from a reference layout (copied for each subgraph), from an
    /// internal <see cref="DefaultLayoutProvider"/>, or from a given <see cref="ILayoutProvider"/>.
    /// </summary>
    public class RecursiveLayout : GraphLayout
    {
        /// <summary>
        /// In ReferenceLayoutMode this is the top graph's layout, and the template copied for each
        /// subgraph that has no preferred layout yet.
        /// </summary>
        private GraphLayout _referenceLayout;
        private ILayoutProvider _layoutProvider;
        /// <summary>
        /// Every constructor shown calls SetLayoutMode, directly or through a base constructor, so
        /// this initial value is replaced.
        /// </summary>
        private RecursiveLayoutMode _layoutMode = RecursiveLayoutMode.ReferenceLayoutMode;
        /// <summary>
        /// Read by RecursiveMultipleLayout.BeforeSublayout to choose between the normal and the
        /// auto-layout activation settings.
        /// </summary>
        internal bool _duringAutoLayout;

        public RecursiveLayout()
        {
            SetLayoutMode(RecursiveLayoutMode.InternalProviderMode, null, null);
        }

        public RecursiveLayout(GraphLayout referenceLayout)
        {
            SetLayoutMode(RecursiveLayoutMode.ReferenceLayoutMode, referenceLayout, null);
        }

        public RecursiveLayout(ILayoutProvider layoutProvider)
        {
            SetLayoutMode(RecursiveLayoutMode.SpecifiedProviderMode, null, layoutProvider);
        }

        public RecursiveLayout(RecursiveLayout source)
        {
            // The reference layout is copied so source and copy never share one attached instance.
            // The provider is passed on, but SetLayoutMode replaces it with a new
            // DefaultLayoutProvider in the two modes that use one.
            SetLayoutMode(source._layoutMode, source._referenceLayout != null ? source._referenceLayout.Copy() : null, source._layoutProvider);
            CopyParameters(source);
        }

        public override GraphLayout Copy()
        {
            return new RecursiveLayout(this);
        }

        public override void CopyParameters(GraphLayout source)
        {
            base.CopyParameters(source);
        }

        /// <summary>Chooses where the layouts of the subgraphs come from.</summary>
        public void SetLayoutMode(RecursiveLayoutMode mode, GraphLayout referenceLayout, ILayoutProvider provider)
        {
            _layoutMode = mode;
            _referenceLayout = referenceLayout;
            // In reference and internal modes the provider argument is ignored, and a fresh
            // DefaultLayoutProvider drops any preferred layouts held by the old one. Only
            // SpecifiedProviderMode keeps the given provider, even when it is null.
            switch (mode)
            {
                case RecursiveLayoutMode.ReferenceLayoutMode:
                case RecursiveLayoutMode.InternalProviderMode:
                    _layoutProvider = new DefaultLayoutProvider();
                    break;
                default:
                    _layoutProvider = provider;
                    break;
            }
        }

        public RecursiveLayoutMode GetLayoutMode()
        {
            return _layoutMode;
        }

        public GraphLayout GetReferenceLayout()
        {
            return _referenceLayout;
        }

        public ILayoutProvider GetLayoutProvider()
        {
            return _layoutProvider;
        }

        /// <summary>The model of subgraph (the attached model for null or for the attached graph itself).</summary>
        private IGraphModel GetModel(object subgraph)
        {
            IGraphModel top = GetGraphModel();
            // A null subgraph, no attached model, or the attached container itself all resolve to
            // the top model.
            if (subgraph == null || top == null || subgraph == GetGraphicContainer())
                return top;
            IGraphModel m = subgraph as IGraphModel;
            // A subgraph that is already a model is used as is; otherwise the top model looks up
            // its child model, which may be null.
            return m ?? top.GetGraphModel(subgraph);
        }

        /// <summary>The layout of subgraph: the reference layout for the top graph, else the provider's.</summary>
        public override GraphLayout GetLayout(object subgraph)
        {
            IGraphModel model = GetModel(subgraph);
            if (model == null)
                return null;
            // The top graph in reference mode gets the reference layout itself. It is reattached
            // only when it is bound to another model.
            if (model == GetGraphModel() && _layoutMode == RecursiveLayoutMode.ReferenceLayoutMode && _referenceLayout != null)
            {
                if (_referenceLayout.GetGraphModel() != model)
                    _referenceLayout.Attach(model);
                return _referenceLayout;
            }
            DefaultLayoutProvider provider = _layoutProvider as DefaultLayoutProvider;
            // The first request for a subgraph in reference mode creates a copy and registers it
            // as the preferred layout, so later requests for that model skip this branch.
            if (provider != null && _layoutMode == RecursiveLayoutMode.ReferenceLayoutMode && _referenceLayout != null
                && provider.GetPreferredLayout(model) == null)
            {
                GraphLayout copy = _referenceLayout.Copy();
                copy.Attach(model);
                provider.SetPreferredLayout(model, copy);
                return copy;
            }
            // This covers the other modes, subgraphs that already have a preferred layout, and the
            // top graph without a reference layout. A null provider yields null.
            return _layoutProvider != null ? _layoutProvider.GetGraphLayout(model) : null;
        }

        public GraphLayout GetLayout(GraphicContainer container)
        {
            return GetLayout((object)container);
        }

        public virtual void SetLayout(object subgraph, GraphLayout layout)
        {
            // By default the replaced layout is detached and the subgraphs are left unchanged.
            SetLayout(subgraph, layout, true, false);
        }

        /// <summary>Sets the layout of subgraph (and, with traverse, of its subgraphs, each a copy).</summary>
        public virtual void SetLayout(object subgraph, GraphLayout layout, bool detachPrevious, bool traverse)
        {
            IGraphModel model = GetModel(subgraph);
            if (model == null)
                return;
            DefaultLayoutProvider provider = _layoutProvider as DefaultLayoutProvider;
            // Only a DefaultLayoutProvider can store layouts, so a specified provider of another
            // type makes every call that resolves a model throw.
            if (provider == null)
                throw new InvalidOperationException("The layout provider does not accept layouts.");
            // For the top graph in reference mode the new layout only replaces the field.
            // GetLayout attaches it on its next call, and a null layout is stored as well.
            if (model == GetGraphModel() && _layoutMode == RecursiveLayoutMode.ReferenceLayoutMode)
            {
                if (detachPrevious && _referenceLayout != null && _referenceLayout != layout)
                    _referenceLayout.Detach();
                _referenceLayout = layout;
            }
            else
            {
                // The old layout is detached only when it differs from the new one, so setting the
                // same layout again keeps it attached.
                GraphLayout old = provider.GetPreferredLayout(model);
                if (detachPrevious && old != null && old != layout)
                    old.Detach();
                if (layout != null)
                {
                    layout.Attach(model);
                    provider.SetPreferredLayout(model, layout);
                }
            }
            // Each descendant receives its own copy of layout. The child model is passed directly,
            // so GetModel returns it unchanged.
            if (traverse && layout != null)
                foreach (object sub in model.Subgraphs)
                    SetLayout(model.GetGraphModel(sub), layout.Copy(), detachPrevious, true);
        }

        /// <summary>The layouts of the nested graphs, parents before children (preOrder) or after.</summary>
        internal IJavaStyleEnumerator GetLayoutsImpl(bool preOrder)
        {
            // Returns an empty enumeration when no model is attached.
            ArrayList list = new ArrayList();
            IGraphModel top = GetGraphModel();
            if (top != null)
                Collect(top, preOrder, list);
            return TranslateUtil.Collection2JavaStyleEnum(list);
        }

        public override IEnumerator GetLayouts(bool preOrder)
        {
            IJavaStyleEnumerator en = GetLayoutsImpl(preOrder);
            ArrayList list = new ArrayList();
            while (en.HasMoreElements())
                list.Add(en.NextElement());
            return list.GetEnumerator();
        }

        private void Collect(IGraphModel model, bool preOrder, ArrayList list)
        {
            // The top model is passed as null so that GetLayout resolves it as the top graph.
            GraphLayout layout = GetLayout(model == GetGraphModel() ? null : (object)model);
            // For top T with child A and grandchild B, preOrder gives T, A, B and post-order gives
            // B, A, T. A null layout is left out, but its subgraphs are still visited.
            if (preOrder && layout != null)
                list.Add(layout);
            foreach (object sub in model.Subgraphs)
            {
                IGraphModel subModel = model.GetGraphModel(sub);
                if (subModel != null)
                    Collect(subModel, preOrder, list);
            }
            if (!preOrder && layout != null)
                list.Add(layout);
        }

        internal virtual void BeforeSublayout(GraphLayout layout)
        {
            RecursiveLayoutReport report = GetLayoutReport() as RecursiveLayoutReport;
            if (report != null)
                report.SetCurrentlyRunningLayout(layout);
            // AfterSublayout must remove this handler, which is why Layout calls it in a finally
            // block.
            layout.LayoutStepPerformed += OnSubLayoutStepPerformed;
        }

        internal virtual void AfterSublayout(GraphLayout layout)
        {
            layout.LayoutStepPerformed -= OnSubLayoutStepPerformed;
            RecursiveLayoutReport report = GetLayoutReport() as RecursiveLayoutReport;
            if (report != null)
                report.SetCurrentlyRunningLayout(null);
        }

        public virtual void OnSubLayoutStepPerformed(object source, GraphLayoutStepPerformedEventArgs e)
        {
            OnLayoutStepPerformedAtSublayouts(e);
        }

        internal void OnLayoutStepPerformedAtSublayouts(GraphLayoutStepPerformedEventArgs e)
        {
            // The event arguments are not used; every sublayout step is reported as a step of this
            // layout.
            OnLayoutStepPerformed(false, false);
        }

        internal void UpdatePercentageComplete(int percentage)
        {
            if (_layoutReport != null)
                _layoutReport.SetPercentageComplete(percentage);
        }

        /// <summary>
        /// Corrects the position of each nested graph after its own layout ran, given the bounds
        /// it had before; null leaves the nested graphs where their layouts put them.
        /// </summary>
        public ISubgraphCorrection SubgraphCorrectionInterface { get; set; }

        public GraphLayoutReport GetLayoutReport()
        {
            return _layoutReport;
        }

        public bool IsLayoutRunning()
        {
            return _isLayoutRunning;
        }

        public override GraphLayoutReport CreateLayoutReport()
        {
            return new RecursiveLayoutReport();
        }

        /// <summary>Lays out the innermost subgraphs first, then their parents, up to the top graph.</summary>
        protected internal override void Layout()
        {
            // Post-order, so each parent graph is laid out only after all of its subgraphs.
            IJavaStyleEnumerator en = GetLayoutsImpl(false);
            GraphLayoutReportCode code = GraphLayoutReportCode.LayoutDone;
            while (en.HasMoreElements())
            {
                GraphLayout layout = (GraphLayout)en.NextElement();
                // This layout may appear in its own list; it is skipped here.
                if (layout == this)
                    continue;
                object subgraph = null;
                Rectangle2D oldBounds = Rectangle2D.Empty;
                IGraphModel model = layout.GetGraphModel();
                IGraphModel parent = model == null ? null : model.Parent;
                // Bounds are captured only when a correction is set and the model has a parent.
                // The top graph has no parent, so it is never corrected.
                if (parent != null && SubgraphCorrectionInterface != null)
                {
                    // The parent's subgraph object is found by comparing its child model with the
                    // one this layout is attached to.
                    foreach (object sub in parent.Subgraphs)
                        if (parent.GetGraphModel(sub) == model)
                        {
                            subgraph = sub;
                            oldBounds = parent.BoundingBox(sub);
                            break;
                        }
                }
                // Called before the try, so AfterSublayout runs only once the handlers are
                // attached. A throwing sublayout still gets its handler removed.
                BeforeSublayout(layout);
                try
                {
                    GraphLayoutReport r = layout.PerformLayout(true);
                    // A laid-out subgraph is put back in its parent as the correction says.
                    if (subgraph != null)
                        SubgraphCorrectionInterface.Correct(subgraph, layout, oldBounds);
                    // The result code ends as the last code other than done, not needed or empty
                    // graph. If sublayouts report X and then Y, the code is Y; if none reports
                    // such a code, it stays LayoutDone.
                    if (r != null && r.Code != GraphLayoutReportCode.LayoutDone && r.Code != GraphLayoutReportCode.NotNeeded && r.Code != GraphLayoutReportCode.EmptyGraph)
                        code = r.Code;
                }
                finally
                {
                    AfterSublayout(layout);
                }
            }
            // The merged code is written to this layout's own report.
            if (_layoutReport != null)
                _layoutReport.Code = code;
        }
    }
}
