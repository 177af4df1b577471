/*
 * Whether a style change affects appearance (0) or bounds (1).
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum StyleChangeType
    {
        Appearance,
        Bounds
    }
}
