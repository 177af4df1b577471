namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Arguments for an event that indicate that the diagram transform changed.
    /// </summary>
    public class TransformChangeEventArgs : EventArgs
    {
        #region Construction

        /// <summary>
        /// Create a new <c>TransformChangeEventArgs</c> instance, using the specified transform.
        /// </summary>
        /// <param name="transform">The transform.</param>
        public TransformChangeEventArgs(Transform transform)
        {
            _transform = transform;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the new transform.
        /// </summary>
        /// <value>The transform.</value>
        public Transform Transform
        {
            // Handlers may replace the transform before it is applied.
            get { return _transform; }
            set { _transform = value; }
        }

        /// <summary>
        /// Gets or sets whether this change should be cancelled.
        /// </summary>
        /// <value>The cancel.</value>
        public bool Cancel
        {
            // Set by a handler to veto the transform change; starts false.
            get { return _cancel; }
            set { _cancel = value; }
        }

        #endregion

        #region Data

        private bool _cancel;
        private Transform _transform;

        #endregion
    }
}
