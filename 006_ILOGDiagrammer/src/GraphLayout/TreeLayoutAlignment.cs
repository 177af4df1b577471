/*
 * Tree alignment with sparse explicit values; Center is 0, TipOverBothSides 11, Mixed 99.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum TreeLayoutAlignment
    {
        Center=0,
        BorderCenter=5,
        East=6,
        West=7,
        TipOver=10,
        TipOverBothSides=11,
        Mixed=99
    }
}
