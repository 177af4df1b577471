/*
 * Internal reshape modes 4 to 6, matching the fixed modes of ShortLinkLayoutLinkReshapeMode.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum ReshapeModes
    {
        FixedShapeTypeMode=4,
        FixedNodeSidesMode=5,
        FixedConnectionPointsMode=6
    }
}
