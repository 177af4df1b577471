/*
 * Style passed to IGraphModel.ReshapeLink; Ignore is 0 and the default.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ReshapeLinkStyle
    {
        Ignore,
        Straight,
        Orthogonal,
        Polyline,
        Direct
    }
}
