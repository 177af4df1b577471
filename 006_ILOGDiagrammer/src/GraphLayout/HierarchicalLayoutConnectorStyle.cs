/*
 * Connector styles for hierarchical layout, implicitly 0 to 3, with Unspecified set to -1.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum HierarchicalLayoutConnectorStyle
    {
        Automatic,
        Centered,
        Clipped,
        EvenlySpaced,
        Unspecified=-1
    }
}
