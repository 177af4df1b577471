/*
 * Horizontal grid alignment; Center is the zero default and Mixed sits apart at 99.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum GridLayoutHorizontalAlignment
    {
        Center=0,
        Left=1,
        Right=2,
        Mixed=99
    }
}
