/*
 * Grid line pattern, None (0, the default) through DashDotDot (5).
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum GridLineStyle
    {
        None,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }
}
