/*
 * Grid layout tiling modes; the zero default is TileToRows, although it is declared third.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum GridLayoutMode
    {
        TileToGridFixedWidth=2,
        TileToGridFixedHeight=3,
        TileToRows=0,
        TileToColumns=1
    }
}
