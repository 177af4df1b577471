/*
 * Level alignment; Center is 0, and North 8 and South 9 match HierarchicalLayoutSide.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum TreeLayoutLevelAlignment
    {
        Center=0,
        North=8,
        South=9
    }
}
