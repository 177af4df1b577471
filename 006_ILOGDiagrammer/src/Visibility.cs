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
        // The object is shown, its children are not.
        VisibleWithoutChildren
    }
}
