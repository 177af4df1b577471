namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Serializable; Resize is 0, so it is the default.
    /// </summary>
    [Serializable]
    public enum ResizeMode
    {
        Resize,
        Zoom
    }
}
