/*
 * How a link text position is measured: absolute from start, end or middle, or relative.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum LinkTextPositionType
    {
        AbsoluteFromStart,
        AbsoluteFromEnd,
        AbsoluteFromMiddle,
        Relative
    }
}
