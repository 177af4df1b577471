/*
 * Hierarchical link styles, NoReshape 0 to Polyline 3, plus Mixed 99 and Unspecified -1.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum HierarchicalLayoutLinkStyle
    {
        NoReshape=0,
        Straight=1,
        Orthogonal=2,
        Polyline=3,
        Mixed=99,
        Unspecified=-1
    }
}
