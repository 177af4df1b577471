/*
 * Shape kinds valued 0 to 13 by order; inserting one renumbers the later members.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum Basic2DShapeType
    {
        Rectangle,
        Ellipse,
        Parallelogram,
        Trapezoid,
        Octagon,
        Hexagon,
        RegularPentagon,
        Triangle,
        Diamond,
        Cross,
        Star5,
        Star4,
        Arrow,
        RoundedRectangle
    }
}
