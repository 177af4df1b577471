/*
 * Compass sides valued 6 to 9; no member is 0, so a default value has no name.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum HierarchicalLayoutSide
    {
        East=6,
        West=7,
        North=8,
        South=9,
        Unspecified=-1
    }
}
