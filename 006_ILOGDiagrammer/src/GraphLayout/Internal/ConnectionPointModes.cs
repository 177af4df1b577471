/*
 * Internal mirror of ConnectionPointMode's values 0, 3 and 99, without Unspecified.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum ConnectionPointModes
    {
        FreeMode,
        FixedMode=3,
        MixedMode=99
    }
}
