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
        Mixed=99
    }
}
