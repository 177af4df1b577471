using System;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A DiagramView fires a LinkCreated event when the user has drawn a link.
    /// The LinkCreatedEventArgs contains information about the link.
    /// </summary>
    public sealed class LinkCreatedEventArgs : EventArgs
    {
        /// <summary>
        /// The link is kept by reference, so handlers see its state at the time they read it, not a
        /// copy.
        /// </summary>
        private ILink _link;
        private bool _cancel = false;

        internal LinkCreatedEventArgs(ILink link)
        {
            _link = link;
        }


        /// <summary>
        /// Gets the link that has been created using the mouse
        /// </summary>
        public ILink Link
        {
            get
            {
                return _link;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the connection should be removed from the model.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                // Setting this to true asks the view to remove the newly drawn link from the
                // model.
                _cancel = value;
            }
        }
    }
}
