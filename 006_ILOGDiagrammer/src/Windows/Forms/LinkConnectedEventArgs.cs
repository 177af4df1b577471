using System;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A DiagramView fires a LinkConnected event when the user has changed one of the links
    /// anchors using the mouse.
    /// The LinkConnectedEventArgs contains information about the link and about the link anchor(s)
    /// that changed.
    /// </summary>
    public sealed class LinkConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// The link is kept by reference, so later changes to it show through Link and the changed
        /// flags.
        /// </summary>
        private ILink _link;
        private Anchor _oldStartAnchor;
        private Anchor _oldEndAnchor;
        private bool _cancel = false;

        /// <summary>
        /// Either previous anchor may be null when that end of the link was not connected before
        /// the operation.
        /// </summary>
        internal LinkConnectedEventArgs(ILink link, Anchor oldStartAnchor, Anchor oldEndAnchor)
        {
            _link = link;
            _oldStartAnchor = oldStartAnchor;
            _oldEndAnchor = oldEndAnchor;
        }


        /// <summary>
        /// Gets the link whose anchors have been changed
        /// </summary>
        public ILink Link
        {
            get
            {
                return _link;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the start anchor of the link
        /// has been changed by this connection operation.
        /// </summary>
        public bool LinkStartAnchorChanged
        {
            get
            {
                // Anchors are compared by reference, so a reconnection to an equal but distinct
                // anchor object still counts as a change. The current anchor is read from the link
                // on every call, so the result can change after the event.
                return (object)_link.StartAnchor
                    != (object)_oldStartAnchor;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the end anchor of the link
        /// has been changed by this connection operation.
        /// </summary>
        public bool LinkEndAnchorChanged
        {
            get
            {
                return (object)_link.EndAnchor
                    != (object)_oldEndAnchor;
            }
        }


        /// <summary>
        /// Gets the anchor of the link start before this connection operation
        /// terminates.
        /// </summary>
        public Anchor PreviousStartAnchor
        {
            get
            {
                // This is the anchor captured when the event was raised, not the link's current
                // start anchor.
                return _oldStartAnchor;
            }
        }


        /// <summary>
        /// Gets the anchor of the link end before this connection operation
        /// terminates.
        /// </summary>
        public Anchor PreviousEndAnchor
        {
            get
            {
                return _oldEndAnchor;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to cancel this
        /// connection operation.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }
    }
}
