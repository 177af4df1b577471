namespace ILOG.Diagrammer
{
    using System;

    /// <summary>
    /// Bit values: StartingOrEnding (0x03) is Starting | Ending, so test membership with a bitwise
    /// AND.
    /// </summary>
    [Serializable]
    public enum LinkType
    {
        Starting=0x01,
        Ending=0x02,
        StartingOrEnding=0x03
    }
}
