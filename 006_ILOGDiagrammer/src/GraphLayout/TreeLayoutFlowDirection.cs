/*
 * Tree flow direction, one of four sides, with Left as 0.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum TreeLayoutFlowDirection
    {
        Left,
        Right,
        Top,
        Bottom
    }
}
