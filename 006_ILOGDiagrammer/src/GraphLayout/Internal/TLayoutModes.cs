/*
 * Internal tree layout modes; values equal the same-named TreeLayoutMode members, with TipOver at
 * 10.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum TLayoutModes
    {
        Free=0,
        Level=1,
        Radial=2,
        AlternatingRadial=3,
        TipLeavesOver=4,
        TipRootsOver=5,
        TipRootsAndLeavesOver=6,
        TipOver=10
    }
}
