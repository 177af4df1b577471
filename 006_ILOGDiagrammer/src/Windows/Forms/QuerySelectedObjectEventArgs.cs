using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.QuerySelectedObject"/> event.
    /// </summary>
    public sealed class QuerySelectedObjectEventArgs : EventArgs
    {
        /// <summary>
        /// The arguments come in the order target, then selected object. This is the reverse of the
        /// order in which the properties are assigned. Cancel starts false.
        /// </summary>
        internal QuerySelectedObjectEventArgs(GraphicObject target, GraphicObject selectedObject)
        {
            SelectedObject = selectedObject;
            Target = target;
        }

        /// <summary>
        /// The selection target where the hit occured.
        /// </summary>
        public GraphicObject Target { get; set; }

        /// <summary>
        /// The object to select.
        /// </summary>
        public GraphicObject SelectedObject { get; set; }

        /// <summary>
        /// Specifies whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }   
    }
}
