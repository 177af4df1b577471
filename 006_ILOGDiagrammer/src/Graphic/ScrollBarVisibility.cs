/*
 * Scroll bar visibility; Visible is 0 and so the default, not AsNeeded.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum ScrollBarVisibility
    {
        Visible,
        Hidden,
        AsNeeded
    }
}
