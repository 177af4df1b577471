/*
 * Link styles for force-directed layout; NoReshape is 0 although it is declared second.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ForceDirectedLayoutLinkStyle
    {
        Straight=1,
        NoReshape=0,
        Ortho=2
    }
}
