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
        XMaxYMax,
        /// <summary>No uniform scaling, as None.</summary>
        Unconstrained=None,
        /// <summary>Uniform scaling, centred.</summary>
        KeepAspectRatio=XMidYMid,
        /// <summary>Uniform scaling by the smaller factor, centred.</summary>
        Minimum=XMidYMid
    }
}
