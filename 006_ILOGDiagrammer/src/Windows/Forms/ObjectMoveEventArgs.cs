using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.ObjectMove"/> event.
    /// </summary>
    public sealed class ObjectMoveEventArgs : EventArgs
    {
        /// <summary>
        /// The object is created only inside this assembly. Cancel starts false, so the move goes
        /// ahead unless a handler sets it.
        /// </summary>
        internal ObjectMoveEventArgs(GraphicObject obj, Point2D point)
        {
            GraphicObject = obj;
            // This value is public and writable, so a handler may replace it.
            Location = point;
        }

        /// <summary>
        /// The graphic object being moved.
        /// </summary>
		public GraphicObject GraphicObject { get; internal set; }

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
