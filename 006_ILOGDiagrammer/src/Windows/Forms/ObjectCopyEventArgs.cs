using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.ObjectCopy"/> event.
    /// </summary>
    public sealed class ObjectCopyEventArgs : EventArgs
    {
        /// <summary>
        /// Both the original object and its clone are supplied. Cancel starts false.
        /// </summary>
        internal ObjectCopyEventArgs(GraphicObject obj, GraphicObject clone, GraphicContainer target, Point2D point)
        {
            GraphicObject = obj;
            Clone = clone;
            // A handler may replace this, or the clone itself, before it is inserted.
            TargetContainer = target;
            Location = point;
        }

        /// <summary>
        /// The graphic object being copied.
        /// </summary>
        public GraphicObject GraphicObject { get; internal set; }

        /// <summary>
        /// The cloned graphic object.
        /// </summary>
		public GraphicObject Clone { get; set; }

        /// <summary>
        /// The container in which the clone will be inserted. Initially this property is set to the default target container provided by the DiagramView via the 
        /// <see cref="DiagramView.QueryDropTarget"/> event. This property may be modified by the event handler.
        /// </summary>
        public GraphicContainer TargetContainer { get; set; }        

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
