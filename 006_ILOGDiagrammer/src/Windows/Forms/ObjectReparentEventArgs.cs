using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.ObjectReparent"/> event.
    /// </summary>
    public sealed class ObjectReparentEventArgs : EventArgs
    {
        /// <summary>
        /// Cancel starts false. DropTarget and Location can be replaced by a handler, and
        /// GraphicObject can be set only inside this assembly.
        /// </summary>
        internal ObjectReparentEventArgs(GraphicObject obj, GraphicContainer target, Point2D point)
        {
            GraphicObject = obj;
            // This may be null if the caller passes no container.
            DropTarget = target;
            Location = point;
        }

        /// <summary>
        /// The graphic object being moved to a different container.
        /// </summary>
        public GraphicObject GraphicObject { get; internal set; }

        /// <summary>
        /// The container where the object is dropped.
        /// </summary>
		public GraphicContainer DropTarget { get; set; }

        /// <summary>
        /// Specifies whether to cancel the event.
        /// </summary>
		public bool Cancel { get; set; }

        /// <summary>
        /// The location where the mouse is pointing.
        /// </summary>
        public Point2D Location { get; set; }
    }
}
