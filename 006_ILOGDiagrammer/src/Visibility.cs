namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Visible is 0, so it is the default.
    /// </summary>
    [Serializable]
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed,
        // Visible, children included.
        Normal = Visible,
        VisibleWithChildren = Visible,
        // Hidden's value: neither the object nor its children are painted.
        VisibleWithoutChildren
    }
}
