/*
 * Nine handle kinds: circle, square and diamond, each in normal, small and large sizes.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum SelectionHandleType
    {
        Circle,
        Square,
        Diamond,
        SmallCircle,
        SmallSquare,
        SmallDiamond,
        LargeCircle,
        LargeSquare,
        LargeDiamond
    }
}
