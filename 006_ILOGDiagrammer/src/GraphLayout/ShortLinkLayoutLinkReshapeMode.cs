/*
 * Short-link reshape modes with explicit values 0, 3 to 6 and 99; the fixed ones match
 * ReshapeModes.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ShortLinkLayoutLinkReshapeMode
    {
        Free=0,
        Fixed=3,
        FixedShapeType=4,
        FixedNodeSides=5,
        FixedConnectionPoints=6,
        Mixed=99
    }
}
