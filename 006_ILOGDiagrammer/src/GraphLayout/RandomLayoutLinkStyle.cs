/*
 * Random layout link styles; NoReshape is 0 and Direct 4, as in other link enums.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum RandomLayoutLinkStyle
    {
        Straight=1,
        NoReshape=0,
        Direct=4
    }
}
