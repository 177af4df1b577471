/*
 * Tick direction on a circular scale: Outside (0, the default) or Inside.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum CircularScaleTickDirection
    {
        Outside,
        Inside
    }
}
