using System;
using System.Drawing;

namespace ILOG.Diagrammer.Windows.Forms
{

    /// <summary>
    /// Contains information about a QueryLinkTarget event.
    /// </summary>
    public sealed class QueryLinkTargetEventArgs : EventArgs
    {
        private GraphicObject _target;
        private Point _location;
        private ILink _link;
        private bool _start;


        internal QueryLinkTargetEventArgs(GraphicObject target, Point point, ILink link, bool start)
        {
            _target = target;
            _location = point;
            _link = link;
            _start = start;
        }

        /// <summary>
        /// Gets or sets the graphic object target of a link
        /// connection operation.
        /// </summary>
        public GraphicObject LinkTarget
        {
            get
            {
                return _target;
            }
            // A handler may replace the target, including with null, and the view reads the value
            // back after the event.
            set
            {
                _target = value;
            }
        }


        /// <summary>
        /// Gets or sets the location on the target being connected
        /// to the link.
        /// </summary>
        public Point Location
        {
            get
            {
                return _location;
            }
            // Point is a value type, so the handler must assign a new point here; changing a copy
            // from the getter has no effect.
            set
            {
                _location = value;
            }
        }


        /// <summary>
        /// Gets the link being connected by the user.
        /// </summary>
        public ILink Link
        {
            get
            {
                return _link;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the start or end anchor
        /// of the link is being connected.
        /// </summary>
        public bool LinkStart
        {
            get
            {
                // True when the start anchor is being connected, and false when the end anchor is.
                return _start;
            }
        }
    }
}
