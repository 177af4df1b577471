/*
 * Path gradient outline: Rectangle (0, the default), Ellipse, CurrentShape or Circle.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum PathGradientShape
    {
        Rectangle,
        Ellipse,
        CurrentShape,
        Circle
    }
}
