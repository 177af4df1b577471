/*
 * Crossing enablement; LikeParent is 0 and the default, then Enabled and Disabled.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum LinkCrossingsEnableMode
    {
        LikeParent,
        Enabled,
        Disabled
    }
}
