namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Marked serializable, so renaming or reordering members changes what stored data means when
    /// read back.
    /// </summary>
    [Serializable]
    public enum AspectRatioAlignment
    {
        None,
        XMinYMin,
        XMidYMin,
        XMaxYMin,
        XMinYMid,
        XMidYMid,
        XMaxYMid,
        XMinYMax,
        XMidYMax,
        XMaxYMax
    }
}
