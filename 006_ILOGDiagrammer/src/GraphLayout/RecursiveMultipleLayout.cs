/*
 * Makes every nested graph's layout a MultipleLayout that pairs two layouts. The SetLayout
 * overrides refuse any other layout type and set silent attach on those they accept; the getters
 * read the first or second inner layout of the resolved MultipleLayout. Two int fields each pack
 * two activation settings, a normal one and one for auto layout. Before each sublayout runs,
 * BeforeSublayout uses them to switch the MultipleLayout's inner layouts on or off, and
 * AfterSublayout restores the saved flags. Progress from the running MultipleLayout updates this
 * layout's percentage, and RecursiveLayoutReport records which layout is running.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using ILOG.Diagrammer.GraphLayout.Internal;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    public class RecursiveMultipleLayout : RecursiveLayout
    {
        /// <summary>
        /// Bits 0–1 of each activation field hold the normal setting; bits 2–3, reached by shifting
        /// by SHIFT_FOR_AUTOLAYOUT, hold the setting used during auto layout.
        /// </summary>
        private const int AMASK = 3;
        private const int SHIFT_FOR_AUTOLAYOUT = 2;
        /// <summary>
        /// Packed as described for AMASK; the first field applies to FirstGraphLayout and the
        /// second to SecondGraphLayout.
        /// </summary>
        private int _firstLayoutActive;
        private int _secondLayoutActive;
        /// <summary>
        /// The MultipleLayout's own flags, saved by BeforeSublayout and put back by AfterSublayout.
        /// </summary>
        private bool _oldFirstLayoutActive;
        private bool _oldSecondLayoutActive;
        
        /// <summary>
        /// Passes through to SpecifiedProviderMode with the given provider.
        /// </summary>
        internal RecursiveMultipleLayout(ILayoutProvider layoutProvider) : 
                base(layoutProvider)
        {
        }
        
        /// <summary>
        /// Reference mode with one MultipleLayout wrapping both layouts as the template for the top
        /// graph and, through copies, for each subgraph.
        /// </summary>
        public RecursiveMultipleLayout(GraphLayout referenceLayout1, GraphLayout referenceLayout2) : 
                base(new MultipleLayout(referenceLayout1, referenceLayout2))
        {
            MultipleLayout mg = ((MultipleLayout)(this.GetReferenceLayout()));
            mg.SetSilentAttach(true);
        }
        
        public RecursiveMultipleLayout()
        {
            this.SetLayoutMode(RecursiveLayoutMode.InternalProviderMode, null, null);
        }
        
        protected internal override void Init()
        {
            base.Init();
            // 5 is binary 0101, so both 2-bit fields hold 1: 5 & 3 = 1 and (5 & 12) >> 2 = 1.
            this._firstLayoutActive = 5;
            this._secondLayoutActive = 5;
        }
        
        public RecursiveMultipleLayout(RecursiveMultipleLayout source) : 
                base(source)
        {
        }
        
        public override GraphLayout Copy()
        {
            return new RecursiveMultipleLayout(this);
        }
        
        public override void CopyParameters(GraphLayout source)
        {
            base.CopyParameters(source);
            // Both packed ints are copied whole, so the normal and the auto-layout settings carry
            // over together.
            if (source is RecursiveMultipleLayout)
            {
                RecursiveMultipleLayout rmGsrc = ((RecursiveMultipleLayout)(source));
                this._firstLayoutActive = rmGsrc._firstLayoutActive;
                this._secondLayoutActive = rmGsrc._secondLayoutActive;
            }
        }
        
        public virtual GraphLayout GetFirstReferenceGraphLayout()
        {
            // Null when there is no reference layout, as in the internal provider mode.
            MultipleLayout mig = ((MultipleLayout)(this.GetReferenceLayout()));
            if ((mig != null))
            {
                return mig.FirstGraphLayout;
            }
            return null;
        }
        
        public virtual GraphLayout GetSecondReferenceGraphLayout()
        {
            MultipleLayout mig = ((MultipleLayout)(this.GetReferenceLayout()));
            if ((mig != null))
            {
                return mig.SecondGraphLayout;
            }
            return null;
        }
        
        public override void SetLayout(object subgraph, GraphLayout layout)
        {
            // A null layout is let through, so it can be passed to the base to clear an entry.
            if (((layout != null) 
                        && !(layout is MultipleLayout)))
            {
                throw new System.Exception("An instance of IlvMultipleLayout is expected at " + LayoutUtil.GetText("IlvRecursiveMultipleLayout.setLayout(Object, IlvGraphLayout)", "RecursiveMultipleLayout.SetLayout(object, GraphLayout)"));
            }
            MultipleLayout mg = ((MultipleLayout)(layout));
            if ((mg != null))
            {
                mg.SetSilentAttach(true);
            }
            // The base two-argument SetLayout calls the virtual four-argument overload, so the
            // check below runs again on the same layout.
            base.SetLayout(subgraph, mg);
        }
        
        public override void SetLayout(object subgraph, GraphLayout layout, bool detachPrevious, bool traverse)
        {
            if (((layout != null) 
                        && !(layout is MultipleLayout)))
            {
                throw new System.Exception("An instance of IlvMultipleLayout is expected at " + LayoutUtil.GetText("IlvRecursiveMultipleLayout.setLayout(Object, IlvGraphLayout,boolean, boolean)", "RecursiveMultipleLayout.setLayout(object, GraphLayout,bool, bool)"));
            }
            MultipleLayout mg = ((MultipleLayout)(layout));
            if ((mg != null))
            {
                mg.SetSilentAttach(true);
            }
            // With traverse, the base passes a Copy of layout to this override for each
            // descendant, so every copy is checked and set to silent attach again.
            base.SetLayout(subgraph, layout, detachPrevious, traverse);
        }
        
        public virtual void SetLayout(object subgraph, GraphLayout layout1, GraphLayout layout2)
        {
            // Each call builds a new MultipleLayout wrapper instead of changing the existing one.
            MultipleLayout mg = new MultipleLayout(layout1, layout2);
            mg.SetSilentAttach(true);
            base.SetLayout(subgraph, mg);
        }
        
        public virtual GraphLayout GetFirstGraphLayout(object subgraph)
        {
            // The cast throws if the resolved layout is of another type; a null layout yields
            // null.
            MultipleLayout mig = ((MultipleLayout)(this.GetLayout(subgraph)));
            if ((mig != null))
            {
                return mig.FirstGraphLayout;
            }
            return null;
        }
        
        public virtual GraphLayout GetSecondGraphLayout(object subgraph)
        {
            MultipleLayout mig = ((MultipleLayout)(this.GetLayout(subgraph)));
            if ((mig != null))
            {
                return mig.SecondGraphLayout;
            }
            return null;
        }
        
        internal override void BeforeSublayout(GraphLayout layout)
        {
            base.BeforeSublayout(layout);
            // A layout that is not a MultipleLayout gets only the base handling.
            if (layout is MultipleLayout)
            {
                MultipleLayout mg = ((MultipleLayout)(layout));
                if ((mg.FirstGraphLayout != null))
                {
                    // The inner layouts are subscribed too. Their events differ from the running
                    // layout, so OnSubLayoutStepPerformed sends them down its else branch.
                    mg.FirstGraphLayout.LayoutStepPerformed += new GraphLayoutStepPerformedEventHandler(this.OnSubLayoutStepPerformed);
                }
                if ((mg.SecondGraphLayout != null))
                {
                    mg.SecondGraphLayout.LayoutStepPerformed += new GraphLayoutStepPerformedEventHandler(this.OnSubLayoutStepPerformed);
                }
                this._oldFirstLayoutActive = mg.FirstGraphLayoutActive;
                this._oldSecondLayoutActive = mg.SecondGraphLayoutActive;
                // Whatever the flag changes below do to ParametersUpToDate, the finally block puts
                // back its earlier value.
                bool previousParametersState = layout.ParametersUpToDate;
                try
                {
                    RecursiveMultipleLayoutActivation firstActive;
                    // In each branch, a setting of 0, neither Active nor Inactive, leaves that
                    // MultipleLayout flag unchanged.
                    if (this._duringAutoLayout)
                    {
                        firstActive = this.FirstGraphLayoutActiveDuringAutoLayout;
                        if ((firstActive == RecursiveMultipleLayoutActivation.Active))
                        {
                            mg.FirstGraphLayoutActive = true;
                        }
                        else if ((firstActive == RecursiveMultipleLayoutActivation.Inactive))
                        {
                            mg.FirstGraphLayoutActive = false;
                        }
                        RecursiveMultipleLayoutActivation secondActive = this.SecondGraphLayoutActiveDuringAutoLayout;
                        if ((secondActive == RecursiveMultipleLayoutActivation.Active))
                        {
                            mg.SecondGraphLayoutActive = true;
                        }
                        else if ((secondActive == RecursiveMultipleLayoutActivation.Inactive))
                        {
                            mg.SecondGraphLayoutActive = false;
                        }
                    }
                    else
                    {
                        firstActive = this.FirstGraphLayoutActive;
                        if ((firstActive == RecursiveMultipleLayoutActivation.Active))
                        {
                            mg.FirstGraphLayoutActive = true;
                        }
                        else if ((firstActive == RecursiveMultipleLayoutActivation.Inactive))
                        {
                            mg.FirstGraphLayoutActive = false;
                        }
                        RecursiveMultipleLayoutActivation secondActive = this.SecondGraphLayoutActive;
                        if ((secondActive == RecursiveMultipleLayoutActivation.Active))
                        {
                            mg.SecondGraphLayoutActive = true;
                        }
                        else if ((secondActive == RecursiveMultipleLayoutActivation.Inactive))
                        {
                            mg.SecondGraphLayoutActive = false;
                        }
                    }
                }
                finally
                {
                    layout.ParametersUpToDate = previousParametersState;
                }
            }
        }
        
        internal override void AfterSublayout(GraphLayout layout)
        {
            base.AfterSublayout(layout);
            if (layout is MultipleLayout)
            {
                MultipleLayout mg = ((MultipleLayout)(layout));
                if ((mg.FirstGraphLayout != null))
                {
                    // Mirrors the subscriptions made in BeforeSublayout, with new delegates equal
                    // to the ones that were added.
                    mg.FirstGraphLayout.LayoutStepPerformed -= new GraphLayoutStepPerformedEventHandler(this.OnSubLayoutStepPerformed);
                }
                if ((mg.SecondGraphLayout != null))
                {
                    mg.SecondGraphLayout.LayoutStepPerformed -= new GraphLayoutStepPerformedEventHandler(this.OnSubLayoutStepPerformed);
                }
                bool previousParametersState = layout.ParametersUpToDate;
                try
                {
                    // Restores the flags that BeforeSublayout saved, again without leaving
                    // ParametersUpToDate changed.
                    mg.FirstGraphLayoutActive = this._oldFirstLayoutActive;
                    mg.SecondGraphLayoutActive = this._oldSecondLayoutActive;
                }
                finally
                {
                    layout.ParametersUpToDate = previousParametersState;
                }
            }
        }
        
        public virtual void PropagateFirstGraphLayoutActive(bool active)
        {
            MultipleLayout mg;
            // When the mode's numeric value is 0, only the reference layout is changed. Otherwise
            // every layout of the attached graph is changed, parents first.
            if (((int)this.GetLayoutMode() == 0))
            {
                mg = ((MultipleLayout)(this.GetReferenceLayout()));
                mg.FirstGraphLayoutActive = active;
                return;
            }
            if ((this.GetGraphModel() == null))
            {
                throw new System.Exception("A graph model must be attached when you use the method " + LayoutUtil.GetText("propagateFirstGraphLayoutActive", "PropagateFirstGraphLayoutActive"));
            }
            IJavaStyleEnumerator en = this.GetLayoutsImpl(true);
            while (en.HasMoreElements())
            {
                // The cast throws if any collected layout is not a MultipleLayout.
                mg = ((MultipleLayout)(en.NextElement()));
                if ((mg != null))
                {
                    mg.FirstGraphLayoutActive = active;
                }
            }
        }
        
        public virtual void PropagateSecondGraphLayoutActive(bool active)
        {
            MultipleLayout mg;
            if (((int)this.GetLayoutMode() == 0))
            {
                mg = ((MultipleLayout)(this.GetReferenceLayout()));
                mg.SecondGraphLayoutActive = active;
                return;
            }
            if ((this.GetGraphModel() == null))
            {
                throw new System.Exception("A graph model must be attached when you use the method " + LayoutUtil.GetText("propagateSecondGraphLayoutActive", "PropagateSecondGraphLayoutActive"));
            }
            IJavaStyleEnumerator en = this.GetLayoutsImpl(true);
            while (en.HasMoreElements())
            {
                mg = ((MultipleLayout)(en.NextElement()));
                if ((mg != null))
                {
                    mg.SecondGraphLayoutActive = active;
                }
            }
        }

        [GraphLayoutCategory("RecursiveMultipleLayout_Expert_Category")]
        [DefaultValue(RecursiveMultipleLayoutActivation.Active)]
        [Localizable(false)]
        [GraphLayoutDescription("RecursiveMultipleLayout_FirstGraphLayoutActive_Description")]
        [Browsable(true)]
        public virtual RecursiveMultipleLayoutActivation FirstGraphLayoutActive
        {
            get
            {
                // Only bits 0–1 are read, so the auto-layout bits do not affect this value.
                return ((RecursiveMultipleLayoutActivation)((this._firstLayoutActive & AMASK)));
            }
            set
            {
                // Only Active, Inactive and 0 are accepted; any other value throws. This same
                // check guards all four setters.
                if (((value != RecursiveMultipleLayoutActivation.Active) 
                            && ((value != RecursiveMultipleLayoutActivation.Inactive) 
                            && ((int)value != 0))))
                {
                    throw new System.ArgumentException(("Illegal value " 
                                    + ((int)(value) + (LayoutUtil.GetText(" for method setFirstGraphLayoutActive", " for FirstGraphLayoutActive property")))));
                }
                // Setting the current value changes nothing and raises no parameter-changed event.
                if ((value != this.FirstGraphLayoutActive))
                {
                    // The low two bits are cleared and the new value is ORed in. From 5 with a
                    // value v of at most 3: 5 & ~3 = 4, then 4 | v, which keeps the auto-layout
                    // bits.
                    this._firstLayoutActive = (this._firstLayoutActive & (~(AMASK)));
                    this._firstLayoutActive = (this._firstLayoutActive | (int)(value));
                    this.OnParameterChanged("FirstGraphLayoutActive");
                }
            }
        }

        [DefaultValue(RecursiveMultipleLayoutActivation.Active)]
        [Browsable(true)]
        [Localizable(false)]
        [GraphLayoutDescription("RecursiveMultipleLayout_SecondGraphLayoutActive_Description")]
        [GraphLayoutCategory("RecursiveMultipleLayout_Expert_Category")]
        public virtual RecursiveMultipleLayoutActivation SecondGraphLayoutActive
        {
            get
            {
                return ((RecursiveMultipleLayoutActivation)((this._secondLayoutActive & AMASK)));
            }
            set
            {
                if (((value != RecursiveMultipleLayoutActivation.Active) 
                            && ((value != RecursiveMultipleLayoutActivation.Inactive) 
                            && ((int)value != 0))))
                {
                    throw new System.ArgumentException(("Illegal value " 
                                    + ((int)(value) + (LayoutUtil.GetText(" for method setSecondGraphLayoutActive", " for SecondGraphLayoutActive property")))));
                }
                if ((value != this.SecondGraphLayoutActive))
                {
                    this._secondLayoutActive = (this._secondLayoutActive & (~(AMASK)));
                    this._secondLayoutActive = (this._secondLayoutActive | (int)(value));
                    this.OnParameterChanged("SecondGraphLayoutActive");
                }
            }
        }

        [Browsable(true)]
        [GraphLayoutDescription("RecursiveMultipleLayout_FirstGraphLayoutActiveDuringAutoLayout_Description")]
        [DefaultValue(RecursiveMultipleLayoutActivation.Active)]
        [GraphLayoutCategory("RecursiveMultipleLayout_Expert_Category")]
        [Localizable(false)]
        public virtual RecursiveMultipleLayoutActivation FirstGraphLayoutActiveDuringAutoLayout
        {
            get
            {
                // Bits 2–3 are masked and shifted down: with the field at 5, (5 & 12) >> 2 = 1.
                return ((RecursiveMultipleLayoutActivation)(((this._firstLayoutActive & (AMASK << SHIFT_FOR_AUTOLAYOUT)) >> SHIFT_FOR_AUTOLAYOUT)));
            }
            set
            {
                if (((value != RecursiveMultipleLayoutActivation.Active) 
                            && ((value != RecursiveMultipleLayoutActivation.Inactive) 
                            && ((int)value != 0))))
                {
                    throw new System.ArgumentException(("Illegal value " 
                                    + ((int)(value) + (LayoutUtil.GetText(" for method setFirstGraphLayoutActiveDuringAutoLayout", " for FirstGraphLayoutActiveDuringAutoLayout property")))));
                }
                if ((value != this.FirstGraphLayoutActiveDuringAutoLayout))
                {
                    // Bits 2–3 are cleared and value, shifted left by 2, is ORed in; bits 0–1 are
                    // kept.
                    this._firstLayoutActive = (this._firstLayoutActive & (~(AMASK << SHIFT_FOR_AUTOLAYOUT)));
                    this._firstLayoutActive = (this._firstLayoutActive | (((int)(value) << SHIFT_FOR_AUTOLAYOUT)));
                    this.OnParameterChanged("FirstGraphLayoutActiveDuringAutoLayout");
                }
            }
        }

        [GraphLayoutDescription("RecursiveMultipleLayout_SecondGraphLayoutActiveDuringAutoLayout_Description")]
        [GraphLayoutCategory("RecursiveMultipleLayout_Expert_Category")]
        [DefaultValue(RecursiveMultipleLayoutActivation.Active)]
        [Localizable(false)]
        [Browsable(true)]
        public virtual RecursiveMultipleLayoutActivation SecondGraphLayoutActiveDuringAutoLayout
        {
            get
            {
                // Same extraction as the first auto-layout getter, applied to the second field.
                return ((RecursiveMultipleLayoutActivation)(((this._secondLayoutActive & (AMASK << SHIFT_FOR_AUTOLAYOUT)) >> SHIFT_FOR_AUTOLAYOUT)));
            }
            set
            {
                if (((value != RecursiveMultipleLayoutActivation.Active) 
                            && ((value != RecursiveMultipleLayoutActivation.Inactive) 
                            && ((int)value != 0))))
                {
                    throw new System.ArgumentException(("Illegal value " 
                                    + ((int)(value) + (LayoutUtil.GetText(" for method setSecondGraphLayoutActiveDuringAutoLayout", " for SecondGraphLayoutActiveDuringAutoLayout property")))));
                }
                if ((value != this.SecondGraphLayoutActiveDuringAutoLayout))
                {
                    this._secondLayoutActive = (this._secondLayoutActive & (~(AMASK << SHIFT_FOR_AUTOLAYOUT)));
                    this._secondLayoutActive = (this._secondLayoutActive | (((int)(value) << SHIFT_FOR_AUTOLAYOUT)));
                    this.OnParameterChanged("SecondGraphLayoutActiveDuringAutoLayout");
                }
            }
        }
        
        public override void OnSubLayoutStepPerformed(object source, GraphLayoutStepPerformedEventArgs e)
        {
            GraphLayout runningLayout = null;
            // The cast throws if the report is not a RecursiveLayoutReport. CreateLayoutReport
            // here always creates one.
            RecursiveLayoutReport report = ((RecursiveLayoutReport)(this.GetLayoutReport()));
            if ((report != null))
            {
                runningLayout = report.CurrentlyRunningLayout;
            }
            // Only the running MultipleLayout's own events copy its percentage to this layout's
            // report. Events from its inner layouts only signal a step.
            if ((e.GraphLayout == runningLayout))
            {
                this.UpdatePercentageComplete(e.LayoutReport.PercentageComplete);
                this.OnLayoutStepPerformed(false, false);
            }
            else
            {
                this.OnLayoutStepPerformedAtSublayouts(e);
            }
        }
    }
    
    /// <summary>
    /// CurrentlyRunningLayout is set by BeforeSublayout and cleared to null by AfterSublayout.
    /// </summary>
    public class RecursiveLayoutReport : GraphLayoutReport
    {
        internal GraphLayout _runningLayout;
        
        protected internal RecursiveLayoutReport()
        {
        }
        
        [Browsable(true)]
        [DefaultValue((string)null)]
        [Localizable(false)]
        public virtual GraphLayout CurrentlyRunningLayout
        {
            get
            {
                return this._runningLayout;
            }
        }
        
        internal virtual void SetCurrentlyRunningLayout(GraphLayout layout)
        {
            // Storing the same layout again returns early; otherwise the new layout replaces the
            // stored one.
            if ((this._runningLayout == layout))
            {
                return;
            }
            this._runningLayout = layout;
        }
    }
}
