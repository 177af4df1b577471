using System;
using System.ComponentModel;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.GraphLayout {
	/// <summary>
    /// The event arguments emitted when a layout step is performed.
    /// </summary>
    /// <remarks>
    /// This type of event argument is emitted when a layout step
    /// is performed or an automatic layout is started.
    /// </remarks>
    public sealed class GraphLayoutStepPerformedEventArgs : EventArgs {
        private bool _isStarted;
        private bool _isFinished;
        private GraphLayout _layout;

        /// <summary>
        /// Creates the instance that carries information about a just 
        /// completed layout step.
        /// </summary>
        /// <param name="layout">The performed layout.</param>
        public GraphLayoutStepPerformedEventArgs(GraphLayout layout) {
            // Both flags start false; the layout sets them through the internal setters before
            // raising the event.
            _layout = layout;
        }

        internal void SetLayoutStarted(bool started) {
            _isStarted = started;
        }

        internal void SetLayoutFinished(bool finished) {
            _isFinished = finished;
        }

        /// <summary>
        /// Returns <code>true</code> when the layout has just started.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [Localizable(false)]
        public bool LayoutStarted {
            get { return _isStarted; }
        }

        /// <summary>
        /// Returns <code>true</code> when the layout is finished.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [Localizable(false)]
        public bool LayoutFinished {
            get { return _isFinished; }
        }

        /// <summary>
        /// Returns the layout report at this step.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        [Localizable(false)]
        public GraphLayoutReport LayoutReport {
            // Read from the layout at the time of access rather than captured, so a handler that
            // stores these args later sees the report as it is then; a null layout throws here.
            get { return GraphLayout.GetLayoutReport(); }
        }

        /// <summary>
        /// Returns the graph layout engine.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        [Localizable(false)]
        public GraphLayout GraphLayout {
            get { return _layout; }
        }

    }
}
