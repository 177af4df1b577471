/*
 * Vertical placement, Top to Stretch; Top is the zero default.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Stretch
    }
}
