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
        Zoom,
        // The object sets its own rectangle, as Resize does.
        Self = Resize,
        // The children are scaled, as Zoom does.
        Scale = Zoom
    }
}
