/*
 * Internal SVG length axis: horizontal (0), vertical or other.
 */
namespace ILOG.Diagrammer.SVG
{
    using System;

    [Serializable]
    internal enum LengthDirections
    {
        Horizontal,
        Vertical,
        Other
    }
}
