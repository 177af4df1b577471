using System;

namespace ILOG.Diagrammer
{
    /// <summary>Specifies the status of an animation.
    /// </summary>
    [Serializable]
    public enum AnimationStatus
    {
        /// <summary>The animation has just been started.
        /// </summary>
        Started = 0,
        /// <summary>The animation has been suspended.
        /// </summary>
        Suspended = 1,
        /// <summary>The animation has just been stopped.
        /// </summary>
        Stopped = 2
    }
}
