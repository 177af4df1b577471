using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Provides data for the <see cref="DiagramView.QueryDropTarget"/> event.
    /// </summary>
    public sealed class QueryDropTargetEventArgs : EventArgs
    {
        /// <summary>
        /// Used when an existing object is copied or reparented. Type stays null.
        /// </summary>
        internal QueryDropTargetEventArgs(GraphicContainer target, Point2D point, GraphicObject obj)
        {
            DropTarget = target;
            Location = point;
            Source = obj;
        }

        /// <summary>
        /// Used when a new object comes from a toolbox. Source stays null, so exactly one of Source
        /// and Type is set.
        /// </summary>
        internal QueryDropTargetEventArgs(GraphicContainer target, Point2D point, Type type)
        {
            DropTarget = target;
            Location = point;
            Type = type;
        }

        /// <summary>
        /// The graphic object being cloned (copied or reparented).
        /// </summary>
        public GraphicObject Source { get; internal set; }

        /// <summary>
        /// The type of the graphic object being inserted from a toolbox.
        /// </summary>
        public Type Type { get; internal set; }

        /// <summary>
        /// The target container where the hit occured.
        /// </summary>
        public GraphicContainer DropTarget { get; set; }

        /// <summary>
        /// Specifies whether to cancel the event.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// The location on the mouse when QueryDropTarget was raised.
        /// </summary>
        public Point2D Location { get; internal set; }
        
    }
}
