/*
 * Short-link connector styles with explicit values 0, 3, 4 and 99.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ShortLinkLayoutConnectorStyle
    {
        Automatic=0,
        FixedOffset=4,
        EvenlySpaced=3,
        Mixed=99
    }
}
