/*
 * Public recursive layout modes, valued 0 to 2 in declaration order.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum RecursiveLayoutMode
    {
        ReferenceLayoutMode,
        InternalProviderMode,
        SpecifiedProviderMode
    }
}
