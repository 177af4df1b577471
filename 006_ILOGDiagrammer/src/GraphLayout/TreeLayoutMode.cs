/*
 * Tree layout modes declared out of value order; Free is 0 and TipOver 10.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum TreeLayoutMode
    {
        TipOver=10,
        TipLeavesOver=4,
        TipRootsOver=5,
        TipRootsAndLeavesOver=6,
        Free=0,
        Level=1,
        Radial=2,
        AlternatingRadial=3
    }
}
