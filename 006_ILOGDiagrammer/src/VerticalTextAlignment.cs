/*
 * Vertical text alignment; Baseline is 0 and the default.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum VerticalTextAlignment
    {
        Baseline,
        Center,
        Top,
        Bottom
    }
}
