/*
 * Tick side on a linear scale: Left (0, the default) or Right.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum LinearScaleTickDirection
    {
        Left,
        Right
    }
}
