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
        StartingOrEnding=0x03,
        // In a tree the links go from parent to child: a node's outgoing links lead to its children.
        Outgoing=Starting,
        Child=Starting,
        Incoming=Ending,
        Parent=Ending
    }
}
