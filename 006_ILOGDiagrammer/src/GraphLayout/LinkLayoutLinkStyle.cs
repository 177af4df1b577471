namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    /// <summary>
    /// Values match LinkStyles: Orthogonal 2, Direct 4.
    /// </summary>
    [Serializable]
    public enum LinkLayoutLinkStyle
    {
        NoReshape=0,
        Orthogonal=2,
        Direct=4,
        Mixed=99,
        /// <summary>Links are not routed and keep their shape, as NoReshape.</summary>
        None=NoReshape,
        /// <summary>Links are not routed and keep their shape, as NoReshape.</summary>
        NoLink=NoReshape
    }
}
