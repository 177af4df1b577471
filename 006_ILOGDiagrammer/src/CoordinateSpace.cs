/*
 * Chooses user space (0, the default) or the object bounding box (1) for coordinates.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum CoordinateSpace
    {
        UserSpaceOnUse,
        ObjectBBox
    }
}
