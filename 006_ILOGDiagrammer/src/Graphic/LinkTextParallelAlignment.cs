/*
 * Text placement along a link; Middle is 0, the default.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum LinkTextParallelAlignment
    {
        Middle,
        Start,
        End
    }
}
