using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.ObjectResize"/> event.
    /// </summary>
    public sealed class ObjectResizeEventArgs : EventArgs
    {
        /// <summary>
        /// Cancel starts false. Bounds is writable, so a handler may substitute other bounds.
        /// </summary>
        internal ObjectResizeEventArgs(GraphicObject obj, Rectangle2D bounds)
        {
            GraphicObject = obj;
            Bounds = bounds;
        }

        /// <summary>
        /// The graphic object being resized.
        /// </summary>
        public GraphicObject GraphicObject { get; internal set; }

        /// <summary>
        /// Specifies whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// The bounding rectangle of the graphic object.
        /// </summary>
        public Rectangle2D Bounds { get; set; }
    }
}
