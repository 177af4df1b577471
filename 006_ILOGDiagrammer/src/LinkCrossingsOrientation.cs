/*
 * Orientation of the crossings handled: Horizontal (0), Vertical or Any.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum LinkCrossingsOrientation
    {
        Horizontal,
        Vertical,
        Any
    }
}
