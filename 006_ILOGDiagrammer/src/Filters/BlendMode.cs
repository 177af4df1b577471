/*
 * Five filter blend modes, Normal (0, the default) through Screen (4).
 */
namespace ILOG.Diagrammer.Filters
{
    using System;

    [Serializable]
    public enum BlendMode
    {
        Normal,
        Lighten,
        Darken,
        Multiply,
        Screen
    }
}
