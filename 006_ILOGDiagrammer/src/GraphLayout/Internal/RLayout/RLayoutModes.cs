/*
 * Internal copy of RecursiveLayoutMode, with the same member order and values.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.RLayout
{
    using System;

    [Serializable]
    internal enum RLayoutModes
    {
        ReferenceLayoutMode,
        InternalProviderMode,
        SpecifiedProviderMode
    }
}
