/*
 * Crossing drawing style; Default (0) is distinct from None (1).
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum LinkCrossingsStyle
    {
        Default,
        None,
        Tunnel,
        Bridge,
        Cut
    }
}
