/*
 * Scroll bar regions; None is 0 for no part, and Thumb is 5.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum ScrollBarPart
    {
        None,
        DecrementArrow,
        IncrementArrow,
        DecrementTrack,
        IncrementTrack,
        Thumb
    }
}
