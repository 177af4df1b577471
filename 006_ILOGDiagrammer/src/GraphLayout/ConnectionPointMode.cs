/*
 * Connection point modes with explicit values; Unspecified is -1, so the zero default is Free.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ConnectionPointMode
    {
        Free=0,
        Fixed=3,
        Mixed=99,
        Unspecified=-1
    }
}
