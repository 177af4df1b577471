/*
 * Runs up to two sub-layouts one after the other on the same graph model and presents them as one
 * layout. Attach, Detach, the model and several settings (coordinates mode, busy time, input
 * checking) are forwarded to whichever sub-layouts are set. The up-to-date flags and the Supports*
 * queries combine the answers of all set sub-layouts. During Layout each active sub-layout gets a
 * time budget and a step-event hook. Its progress is folded into this layout's percentage, with
 * the run split into equal shares, and the highest report code becomes this layout's code.
 */
using System;
using ILOG.Diagrammer.GraphLayout.Internal;
using System.ComponentModel;

namespace ILOG.Diagrammer.GraphLayout
{
	/// <summary> Class MultipleLayout performs a sequential application of
	/// graph layouts on the same graph.
	/// </summary>
	public class MultipleLayout:GraphLayout
	{
		/// <summary> Default value for is layout active attributes.</summary>
		internal const bool _defaultLayoutActive = true;
		
		private GraphLayout _firstLayout;
		private GraphLayout _secondLayout;
		/// <summary>
		/// Number of sub-layout slots already handled in the current Layout run, counting set but
		/// inactive ones; UpdateLayoutStepData uses it to choose which report slot to fill.
		/// </summary>
		private int _actLayout;
		/// <summary>
		/// Overall percentage reached when the current sub-layout started.
		/// </summary>
		private int _basePercentage;
		/// <summary>
		/// Count of set sub-layouts; it is a float so that the percentage divisions are not
		/// truncated to whole numbers.
		/// </summary>
		private float _numSubLayouts;
		/// <summary>
		/// True while the running sub-layout reports no percentage of its own, so the step count is
		/// turned into an estimate.
		/// </summary>
		private bool _usePercentageCompletionSubstitute;
		private int _numStepsInSublayout;
		private bool _firstGraphLayoutPersistent;
		private bool _secondGraphLayoutPersistent;
		private bool _firstGraphLayoutActive;
		private bool _secondGraphLayoutActive;
		private bool _silentAttach;
		
		/// <summary>Creates a new instance without sub-layouts.</summary>
		public MultipleLayout()
        {
		}
		
		/// <summary>Constructor that sets the two sub-layouts explicitly.</summary>
		public MultipleLayout(GraphLayout layout1, GraphLayout layout2)
		{
			FirstGraphLayout = layout1;
			SecondGraphLayout = layout2;
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.Init">
		/// </seealso>
		protected internal override void Init()
		{
			// Both sub-layouts start active and persistent.
			base.Init();
			_firstGraphLayoutPersistent = true;
			_secondGraphLayoutPersistent = true;
			_firstGraphLayoutActive = true;
			_secondGraphLayoutActive = true;
			_silentAttach = false;
		}
		
		/// <summary>Copy Constructor. Creates a shallow copy of this instance.</summary>
		/// <param name="source">the MultipleLayout that should be cloned.</param>
		public MultipleLayout(MultipleLayout source):base(source)
		{
		}
		
		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.Copy">
		/// </seealso>
		public override GraphLayout Copy()
		{
			return new MultipleLayout(this);
		}
		
		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.CopyParameters">
		/// </seealso>
		public override void CopyParameters(GraphLayout source)
		{
			base.CopyParameters(source);
			// Parameters are copied only from another MultipleLayout; for any other source only
			// the base part is copied.
			if (source is MultipleLayout)
			{
				MultipleLayout sourceMultipleLayout = (MultipleLayout) source;
				this._silentAttach = sourceMultipleLayout._silentAttach;
				GraphLayout sourceGraphLayout = sourceMultipleLayout.FirstGraphLayout;
				GraphLayout newGraphLayout = this.FirstGraphLayout;
				// Each sub-layout is handled by case. The same instance needs nothing. A null
				// source clears the slot, and an empty slot receives a copy. A sub-layout of the
				// same runtime type takes the parameters in place, keeping its instance and
				// attachment. A different type is replaced by a copy, which is then attached to
				// the model the old one was on.
				if (!(System.Object.ReferenceEquals(sourceGraphLayout, newGraphLayout)))
				{
					if (sourceGraphLayout == null)
						this.FirstGraphLayout = null;
					else if (newGraphLayout == null)
						this.FirstGraphLayout = sourceGraphLayout.Copy();
					else if (System.Object.ReferenceEquals(sourceGraphLayout.GetType(), newGraphLayout.GetType()))
					{
						newGraphLayout.CopyParameters(sourceGraphLayout);
					}
					else
					{
						// The model is read before the setter runs, because the setter detaches
						// the old sub-layout.
						var parentGraphModel = newGraphLayout.GetGraphModel();
						this.FirstGraphLayout = sourceGraphLayout.Copy();
						if (parentGraphModel != null)
							this.FirstGraphLayout.Attach(parentGraphModel);
					}
				}
				sourceGraphLayout = sourceMultipleLayout.SecondGraphLayout;
				newGraphLayout = this.SecondGraphLayout;
				if (!(System.Object.ReferenceEquals(sourceGraphLayout, newGraphLayout)))
				{
					if (sourceGraphLayout == null)
						this.SecondGraphLayout = null;
					else if (newGraphLayout == null)
						this.SecondGraphLayout = sourceGraphLayout.Copy();
					else if (System.Object.ReferenceEquals(sourceGraphLayout.GetType(), newGraphLayout.GetType()))
					{
						newGraphLayout.CopyParameters(sourceGraphLayout);
					}
					else
					{
						var parentGraphModel = newGraphLayout.GetGraphModel();
						this.SecondGraphLayout = sourceGraphLayout.Copy();
						if (parentGraphModel != null)
							this.SecondGraphLayout.Attach(parentGraphModel);
					}
				}
				// The flags are copied after the sub-layouts, through the setters, so each real
				// change raises a parameter-changed notification.
				FirstGraphLayoutActive = sourceMultipleLayout.FirstGraphLayoutActive;
				SecondGraphLayoutActive = sourceMultipleLayout.SecondGraphLayoutActive;
				FirstGraphLayoutPersistent = sourceMultipleLayout.FirstGraphLayoutPersistent;
				SecondGraphLayoutPersistent = sourceMultipleLayout.SecondGraphLayoutPersistent;
			}
		}

		[GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_FirstGraphLayout_Description")]
		[Browsable(false)]
		[Localizable(false)]
		public virtual GraphLayout FirstGraphLayout
		{
			set
			{
				// Assigning a different layout detaches the old one. The new one is not attached
				// here; Attach on this layout forwards to it.
				if (!System.Object.ReferenceEquals(this._firstLayout, value))
				{
					if (this._firstLayout != null)
					{
						this._firstLayout.Detach();
					}
					this._firstLayout = value;
					OnParameterChanged("FirstGraphLayout");
				}
			}

			get
			{
				return this._firstLayout;
			}
        }

        /// <summary>
        /// Designer serialization convention: the sub-layout is written out only while
        /// FirstGraphLayoutPersistent is true.
        /// </summary>
        private bool ShouldSerializeFirstGraphLayout()
        {
            return FirstGraphLayoutPersistent;
        }

        /// <summary>
        /// Designer reset convention: resetting clears the sub-layout, which also detaches it.
        /// </summary>
        private void ResetFirstGraphLayout()
        {
            FirstGraphLayout = null;
        }

        [GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_FirstGraphLayoutActive_Description")]
		[DefaultValue(true)]
		[Localizable(false)]
		[Browsable(true)]
		public virtual bool FirstGraphLayoutActive
		{
			set
			{
				if (_firstGraphLayoutActive != value) 
				{
					_firstGraphLayoutActive = value;
					OnParameterChanged("FirstGraphLayoutActive");
				}
			}
			
			get
			{
				return _firstGraphLayoutActive;
			}
		}
		
		[GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_FirstGraphLayoutPersistent_Description")]
		[DefaultValue(true)]
		[Localizable(false)]
		[Browsable(true)]
		public virtual bool FirstGraphLayoutPersistent
		{
			set
			{
				if (_firstGraphLayoutPersistent != value) 
				{
					_firstGraphLayoutPersistent = value;
					OnParameterChanged("FirstGraphLayoutPersistent");
				}
			}
			
			get
			{
				return _firstGraphLayoutPersistent;
			}
		}
		

		[GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_SecondGraphLayout_Description")]
		[Browsable(false)]
		[Localizable(false)]
		public virtual GraphLayout SecondGraphLayout
		{
			set
			{
				if (!System.Object.ReferenceEquals(this._secondLayout, value))
				{
					if (this._secondLayout != null)
					{
						this._secondLayout.Detach();
					}
					this._secondLayout = value;
					OnParameterChanged("SecondGraphLayout");
				}
			}
			
			get
			{
				return this._secondLayout;
			}
        }

        /// <summary>
        /// Same serialization and reset rules as for the first sub-layout, driven by
        /// SecondGraphLayoutPersistent.
        /// </summary>
        private bool ShouldSerializeSecondGraphLayout()
        {
            return SecondGraphLayoutPersistent;
        }

        private void ResetSecondGraphLayout()
        {
            SecondGraphLayout = null;
        }

        [GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_SecondGraphLayoutActive_Description")]
		[DefaultValue(true)]
		[Localizable(false)]
		[Browsable(true)]
		public virtual bool SecondGraphLayoutActive
		{
			set
			{
				if (_secondGraphLayoutActive != value) 
				{
					_secondGraphLayoutActive = value;
					OnParameterChanged("SecondGraphLayoutActive");
				}
			}
			
			get
			{
				return _secondGraphLayoutActive;
			}
		}
		
		[GraphLayoutCategory("MultipleLayout_Layout_Category")]
		[GraphLayoutDescription("MultipleLayout_SecondGraphLayoutPersistent_Description")]
		[DefaultValue(true)]
		[Localizable(false)]
		[Browsable(true)]
		public virtual bool SecondGraphLayoutPersistent
		{
			set
			{
				if (_secondGraphLayoutPersistent != value) 
				{
					_secondGraphLayoutPersistent = value;
					OnParameterChanged("SecondGraphLayoutPersistent");
				}
			}
			
			get
			{
				return _secondGraphLayoutPersistent;
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.Attach">
		/// </seealso>
		public override void  Attach(IGraphModel graphModel)
		{
			// The base attaches first, then each set sub-layout is attached to the same model.
			base.Attach(graphModel);
			if (_firstLayout != null)
			{
				_firstLayout.Attach(graphModel);
			}
			if (_secondLayout != null)
			{
				_secondLayout.Attach(graphModel);
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.Detach">
		/// </seealso>
		public override void Detach()
		{
			// Sub-layouts are detached only while this layout has a model; the base is detached
			// last.
			if (GetGraphModel() != null)
			{
				if (_firstLayout != null)
				{
					_firstLayout.Detach();
				}
				if (_secondLayout != null)
				{
					_secondLayout.Detach();
				}
			}			
			base.Detach();
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.SetGraphModel">
		/// </seealso>
		internal override void  SetGraphModel(IGraphModel graphModel)
		{
			base.SetGraphModel(graphModel);
			if (_firstLayout != null)
			{
				_firstLayout.SetGraphModel(graphModel);
			}
			if (_secondLayout != null)
			{
				_secondLayout.SetGraphModel(graphModel);
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.CreateLayoutReport">
		/// </seealso>
		public override GraphLayoutReport CreateLayoutReport()
		{
			return new MultipleLayoutReport();
		}

		/// <summary>Perform the layout of graph(s) of a graph model.</summary>
		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.Layout">
		/// </seealso>
		protected internal override void  Layout()
		{
			// Runs the first sub-layout and then the second. Each is skipped when unset or
			// inactive, and the second is also skipped once time has run out or a stop was
			// requested. Both report slots are cleared at the start, so a skipped sub-layout
			// leaves its slot null.
			int maxCode = 0;
			MultipleLayoutReport report = (MultipleLayoutReport) GetLayoutReport();
			report._firstLayoutReport = null;
			report._secondLayoutReport = null;
			long startTime = TranslateUtil.CurrentTimeMillis();
			long tmpTime = 0;
			_basePercentage = 0;
			_numSubLayouts = 0;
			if (_firstLayout != null)
			{
				_numSubLayouts++;
			}
			if (_secondLayout != null)
			{
				_numSubLayouts++;
			}
			_actLayout = 0;
			// Model listeners of the sub-layouts are removed for the whole run; the outer finally
			// block adds them back even if a sub-layout throws.
			this.UnregisterGraphModelListeners();
			try {
				bool param;
				if (_firstLayout != null && FirstGraphLayoutActive)
				{
					// ParametersUpToDate is saved before the temporary edits (time budget, event
					// hook) and restored afterwards, so those edits leave the flag as it was.
					param = _firstLayout.ParametersUpToDate; 
					try {
						if (SupportsAllowedTime()) 
						{
							tmpTime = _firstLayout.AllowedTime;
							// The first sub-layout may use the whole budget of this layout; its
							// own value is kept in tmpTime and put back afterwards.
							_firstLayout.AllowedTime = this.AllowedTime;
						}
						_firstLayout.LayoutStepPerformed += new GraphLayoutStepPerformedEventHandler(this.OnSubGraphLayoutStepPerformed);
						_usePercentageCompletionSubstitute = !_firstLayout.SupportsPercentageComplete();
						_numStepsInSublayout = 0;
					} finally {
						_firstLayout.ParametersUpToDate = param;
					}
					try
					{
						report._firstLayoutReport = _firstLayout.PerformLayout(true);
					}
					finally
					{
						param = _firstLayout.ParametersUpToDate; 
						try {
							if (SupportsAllowedTime())
							{
								_firstLayout.AllowedTime = tmpTime;
							}
							// The handler is removed in finally, so a failing sub-layout does not
							// stay hooked to this layout.
							_firstLayout.LayoutStepPerformed -= new GraphLayoutStepPerformedEventHandler(this.OnSubGraphLayoutStepPerformed);
						} finally {
							_firstLayout.ParametersUpToDate = param;
						}
					}
					_actLayout++;
					// Example with two set sub-layouts: after the first one the base is 100 * 1 /
					// 2 = 50, and after the second it is 100.
					_basePercentage = (int) (100 * _actLayout / _numSubLayouts);
					IncreasePercentageComplete(_basePercentage);
					if (maxCode < (int) report._firstLayoutReport.Code)
					{
						maxCode = (int) report._firstLayoutReport.Code;
					}
				}
				else if (_firstLayout != null)
				{
					// A set but inactive first sub-layout still counts as done, so the second
					// sub-layout's progress starts at 50%.
					_actLayout++;
					_basePercentage = (int) (100 * _actLayout / _numSubLayouts);
					IncreasePercentageComplete(_basePercentage);
				}
				if (_secondLayout != null && SecondGraphLayoutActive && MayContinue())
				{
					param = _secondLayout.ParametersUpToDate; 
					try {
						if (SupportsAllowedTime()) 
						{
							tmpTime = _secondLayout.AllowedTime;
							// The second sub-layout gets what is left of the budget, with at least
							// 1. Example: with 32000 allowed and 5000 ms used, it gets 27000; if
							// 40000 ms were used, it gets 1.
							long usedTimeByFirstLayout = TranslateUtil.CurrentTimeMillis() - startTime;
							_secondLayout.AllowedTime = System.Math.Max(this.AllowedTime - usedTimeByFirstLayout, 1);
						}
						_secondLayout.LayoutStepPerformed += new GraphLayoutStepPerformedEventHandler(this.OnSubGraphLayoutStepPerformed);
						_usePercentageCompletionSubstitute = !_secondLayout.SupportsPercentageComplete();
						_numStepsInSublayout = 0;
					} finally {
						_secondLayout.ParametersUpToDate = param;
					}
					try
					{
						report._secondLayoutReport = _secondLayout.PerformLayout(true);
					}
					finally
					{
						param = _secondLayout.ParametersUpToDate; 
						try {
							if (SupportsAllowedTime())
							{
								_secondLayout.AllowedTime = tmpTime;
							}
							_secondLayout.LayoutStepPerformed -= new GraphLayoutStepPerformedEventHandler(this.OnSubGraphLayoutStepPerformed);
						} finally {
							_secondLayout.ParametersUpToDate = param;
						}
					}
					_actLayout++;
					_basePercentage = (int) (100 * _actLayout / _numSubLayouts);
					IncreasePercentageComplete(_basePercentage);
					if (maxCode < (int) report._secondLayoutReport.Code)
					{
						maxCode = (int) report._secondLayoutReport.Code;
					}
				}
				// If the run ended by timeout or stop, the code is raised to at least 7, unless a
				// sub-layout already reported a higher one.
				if (!MayContinue() && maxCode < 7)
				{
					maxCode = 7;
				}
				report.Code = (GraphLayoutReportCode) maxCode;
			}
			finally
			{
				this.RegisterGraphModelListeners();
			}
		}
		
		/// <summary>
		/// False once the allowed time has elapsed or a stop was requested.
		/// </summary>
		private bool MayContinue()
		{
			return !IsLayoutTimeElapsed() && !IsStoppedImmediately();
		}
		
		/// <summary>
		/// Re-adds each set sub-layout's model event handlers on the model that sub-layout is
		/// attached to.
		/// </summary>
		private void  RegisterGraphModelListeners()
		{
			if (_firstLayout != null)
			{
				_firstLayout.AddToModelEventHandlers(_firstLayout.GetGraphModel());
			}
			if (_secondLayout != null)
			{
				_secondLayout.AddToModelEventHandlers(_secondLayout.GetGraphModel());
			}
		}
		
		private void  UnregisterGraphModelListeners()
		{
			if (_firstLayout != null)
			{
				_firstLayout.RemoveFromModelEventHandlers(_firstLayout.GetGraphModel());
			}
			if (_secondLayout != null)
			{
				_secondLayout.RemoveFromModelEventHandlers(_secondLayout.GetGraphModel());
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.CoordinatesMode">
		/// </seealso>
		[DefaultValue(CoordinatesMode.InverseViewCoordinates)]
		[GraphLayoutDescription("MultipleLayout_CoordinatesMode_Description")]
		[GraphLayoutCategory("MultipleLayout_Expert_Category")]
		[Localizable(false)]
		[Browsable(false)]
		public override CoordinatesMode CoordinatesMode
		{
			set
			{
				// The coordinates mode is set on this layout and on every set sub-layout.
				base.CoordinatesMode = value; 
				if (_firstLayout != null)
				{
					_firstLayout.CoordinatesMode = value;
				}
				if (_secondLayout != null)
				{
					_secondLayout.CoordinatesMode = value;
				}
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.StopImmediately">
		/// </seealso>
		public override bool StopImmediately()
		{
			// Running sub-layouts are asked to stop as well; the result is true only if this
			// layout and every sub-layout asked returned true.
			bool ok = base.StopImmediately();
			if (_firstLayout != null)
			{
				if (_firstLayout.IsLayoutRunning())
				{
					ok &= _firstLayout.StopImmediately();
				}
			}
			if (_secondLayout != null)
			{
				if (_secondLayout.IsLayoutRunning())
				{
					ok &= _secondLayout.StopImmediately();
				}
			}
			return ok;
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.SupportsPercentageComplete">
		/// </seealso>
		public override bool SupportsPercentageComplete()
		{
			// Always true, because progress is estimated from step counts when a sub-layout cannot
			// report it.
			return true;
		}
		
		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.SupportsStopImmediately">
		/// </seealso>
		public override bool SupportsStopImmediately()
		{
			// True only if every set sub-layout supports stopping; with no sub-layouts it is true.
			if (_firstLayout != null)
			{
				if (!_firstLayout.SupportsStopImmediately())
				{
					return false;
				}
			}
			if (_secondLayout != null)
			{
				if (!_secondLayout.SupportsStopImmediately())
				{
					return false;
				}
			}
			return true;
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.SupportsAllowedTime">
		/// </seealso>
		public override bool SupportsAllowedTime()
		{
			if (_firstLayout != null)
			{
				if (!_firstLayout.SupportsAllowedTime())
				{
					return false;
				}
			}
			if (_secondLayout != null)
			{
				if (!_secondLayout.SupportsAllowedTime())
				{
					return false;
				}
			}
			return true;
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.SupportsLayoutOfConnectedComponents">
		/// </seealso>
		public override bool SupportsLayoutOfConnectedComponents()
		{
			if (_firstLayout != null)
			{
				if (!_firstLayout.SupportsLayoutOfConnectedComponents())
				{
					return false;
				}
			}
			if (_secondLayout != null)
			{
				if (!_secondLayout.SupportsLayoutOfConnectedComponents())
				{
					return false;
				}
			}
			// Unlike the other Supports queries, with no sub-layouts this one answers false.
			if (_firstLayout == null && _secondLayout == null)
				return false;
			return true;
		}

		/// <summary>
		/// Hooked onto the running sub-layout's step event during Layout; it updates the progress
		/// and then raises this layout's own step event.
		/// </summary>
		public void  OnSubGraphLayoutStepPerformed(System.Object source, GraphLayoutStepPerformedEventArgs e)
		{
			UpdateLayoutStepData(e);
			this.OnLayoutStepPerformed(false, false);
		}

		private void  UpdateLayoutStepData(GraphLayoutStepPerformedEventArgs e)
		{
			_numStepsInSublayout++;
			float subLayoutPercentage;
			if (_usePercentageCompletionSubstitute)
			{
				// The estimate 100n / (99 + n) rises towards 100 but never reaches it: 1 step
				// gives 1%, 99 steps give 50%, and 9801 steps give 99%.
				subLayoutPercentage = 100f / 99f * _numStepsInSublayout / (1f + (_numStepsInSublayout / 99f));
			}
			else
			{
				subLayoutPercentage = e.LayoutReport.PercentageComplete;
			}
			// The sub-layout's percentage is scaled to its share and added to the base. Example:
			// with two sub-layouts, the second at 50% gives 50 + 50 / 2 = 75.
			IncreasePercentageComplete((int) (_basePercentage + (subLayoutPercentage / _numSubLayouts)));
			MultipleLayoutReport report = (MultipleLayoutReport) GetLayoutReport();
			if (report != null)
			{
				// The latest step report is stored in the slot given by _actLayout, so the report
				// shows the running sub-layout's progress before PerformLayout returns.
				if (_actLayout == 0)
				{
					report._firstLayoutReport = e.LayoutReport;
				}
				else if (_actLayout == 1)
				{
					report._secondLayoutReport = e.LayoutReport;
				}
			}
		}
		
		internal void  SetSilentAttach(bool flag)
		{
			_silentAttach = flag;
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.AllowedTime">
		/// </seealso>
		[DefaultValue(32000L)]
		[Localizable(false)]
		[Browsable(true)]
		public override long AllowedTime
		{
			get
			{
				return base.AllowedTime;
			}
			
			set
			{
				base.AllowedTime = value;
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.LayoutOfConnectedComponentsEnabled">
		/// </seealso>
		[DefaultValue(false)]
		[Localizable(false)]
		[Browsable(true)]
		public override bool LayoutOfConnectedComponentsEnabled
		{
			get
			{
				return base.LayoutOfConnectedComponentsEnabled;
			}
			
			set
			{
				base.LayoutOfConnectedComponentsEnabled = value;
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.MinBusyTime">
		/// </seealso>
		[DefaultValue(50L)]
		[Localizable(false)]
		[Browsable(true)]
		public override long MinBusyTime
		{
			get
			{
				return base.MinBusyTime;
			}
			
			set
			{
				// The busy time is set on this layout and on every set sub-layout.
				long mbt = value;
				base.MinBusyTime = mbt;
				if (_firstLayout != null)
				{
					_firstLayout.MinBusyTime = mbt;
				}
				if (_secondLayout != null)
				{
					_secondLayout.MinBusyTime = mbt;
				}
			}
		}
		
		/// <summary>
		/// Changing this value switches automatic layout off
		/// for both sub-layouts.
		/// </summary>
		[DefaultValue(false)]
		[Localizable(false)]
		[Browsable(true)]
		public override bool AutoLayout
		{
			get
			{
				return base.AutoLayout;
			}

			set
			{
				bool autoLayout = value;
				// Setting the current value again does nothing, including leaving the sub-layouts'
				// flags as they are.
				if (autoLayout != AutoLayout) 
				{
					base.AutoLayout = autoLayout;
					if (_firstLayout != null)
					{
						_firstLayout.AutoLayout = false;
					}
					if (_secondLayout != null)
					{
						_secondLayout.AutoLayout = false;
					}
				}
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.InputCheckEnabled">
		/// </seealso>
		[DefaultValue(true)]
		[Localizable(false)]
		[Browsable(true)]
		public override bool InputCheckEnabled
		{
			get
			{
				return base.InputCheckEnabled;
			}
			
			set
			{
				bool iee = value;
				// The input check is set on this layout and on every set sub-layout.
				base.InputCheckEnabled = iee;
				if (_firstLayout != null)
				{
					_firstLayout.InputCheckEnabled = iee;
				}
				if (_secondLayout != null)
				{
					_secondLayout.InputCheckEnabled = iee;
				}
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.ParametersUpToDate">
		/// </seealso>
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool ParametersUpToDate
		{
			get
			{
				// Up to date only if every set sub-layout and this layout are up to date.
				if (_firstLayout != null)
				{
					if (!_firstLayout.ParametersUpToDate)
					{
						return false;
					}
				}
				if (_secondLayout != null)
				{
					if (!_secondLayout.ParametersUpToDate)
					{
						return false;
					}
				}
				return base.ParametersUpToDate;
			}
			
			set
			{
				bool up = value;
				// Only true is passed on to the sub-layouts; setting false marks only this layout,
				// which is enough because the getter then reports false.
				if (up)
				{
					if (_firstLayout != null)
					{
						_firstLayout.ParametersUpToDate = true;
					}
					if (_secondLayout != null)
					{
						_secondLayout.ParametersUpToDate = true;
					}
				}
				base.ParametersUpToDate = up;
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.StructureUpToDate">
		/// </seealso>
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool StructureUpToDate
		{
			get
			{
				// Combined in the same way as ParametersUpToDate: any stale sub-layout makes the
				// whole stale.
				if (_firstLayout != null)
				{
					if (!_firstLayout.StructureUpToDate)
					{
						return false;
					}
				}
				if (_secondLayout != null)
				{
					if (!_secondLayout.StructureUpToDate)
					{
						return false;
					}
				}
				return base.StructureUpToDate;
			}
			
			set
			{
				bool up = value;
				// True is passed on to the sub-layouts, while false marks only this layout.
				if (up)
				{
					if (_firstLayout != null)
					{
						_firstLayout.StructureUpToDate = true;
					}
					if (_secondLayout != null)
					{
						_secondLayout.StructureUpToDate = true;
					}
				}
				base.StructureUpToDate = up;
			}
		}

		/// <seealso cref="ILOG.Diagrammer.GraphLayout.GraphLayout.GeometryUpToDate">
		/// </seealso>
		[Localizable(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool GeometryUpToDate
		{
			get
			{
				// Combined in the same way as the other up-to-date flags.
				if (_firstLayout != null)
				{
					if (!_firstLayout.GeometryUpToDate)
					{
						return false;
					}
				}
				if (_secondLayout != null)
				{
					if (!_secondLayout.GeometryUpToDate)
					{
						return false;
					}
				}
				return base.GeometryUpToDate;
			}
			
			set
			{
				bool up = value;
				// True is passed on to the sub-layouts, while false marks only this layout.
				if (up)
				{
					if (_firstLayout != null)
					{
						_firstLayout.GeometryUpToDate = true;
					}
					if (_secondLayout != null)
					{
						_secondLayout.GeometryUpToDate = true;
					}
				}
				base.GeometryUpToDate = up;
			}
		}
	}
}
