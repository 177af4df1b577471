/*
 * Movement modes; FixedInX (1) and FixedInY (2) fall between Free (0) and Fixed (3).
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum HierarchicalLayoutMovementMode
    {
        Free=0,
        Fixed=3,
        FixedInX=1,
        FixedInY=2,
        Mixed=99,
        Unspecified=-1
    }
}
