/*
 * Internal connector styles; values 0 to 4 and 99 match the public connector style enums.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum ConnectorStyles
    {
        Automatic,
        Centered,
        Clipped,
        EvenlySpaced,
        FixedOffset,
        MixedStyle=99
    }
}
