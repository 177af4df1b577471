namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Arguments for an event that indicate that the diagram content changed.
    /// </summary>
    public class ContentChangeEventArgs : EventArgs
    {
        #region Construction

        /// <summary>
        /// Create a new <c>ContentChangeEventArgs</c> instance, using the specified containers.
        /// </summary>
        /// <param name="oldContent">The old root container.</param>
        /// <param name="newContent">The new root container.</param>
        public ContentChangeEventArgs(GraphicContainer oldContent, GraphicContainer newContent)
        {
            // Either container may be the same as the other; no check is made.
            _oldContent = oldContent;
            _newContent = newContent;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the old root container.
        /// </summary>
        public GraphicContainer OldContent
        {
            get { return _oldContent; }
        }

        /// <summary>
        /// Gets the new root container.
        /// </summary>
        public GraphicContainer NewContent
        {
            get { return _newContent; }
        }
        #endregion

        #region Data

        private GraphicContainer _oldContent;
        private GraphicContainer _newContent;

        #endregion
    }
}
