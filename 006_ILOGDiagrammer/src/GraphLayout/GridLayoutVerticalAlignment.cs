/*
 * Vertical grid alignment; Top and Bottom are 3 and 4, and Center is the zero default.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum GridLayoutVerticalAlignment
    {
        Center=0,
        Top=3,
        Bottom=4,
        Mixed=99
    }
}
