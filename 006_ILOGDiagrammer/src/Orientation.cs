/*
 * Orientation valued 1 and 2; 0, the default, has no name.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum Orientation
    {
        Horizontal=1,
        Vertical=2
    }
}
