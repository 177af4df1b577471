/*
 * Layout flow direction, one of four sides; the zero default is Left.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum LayoutFlowDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
