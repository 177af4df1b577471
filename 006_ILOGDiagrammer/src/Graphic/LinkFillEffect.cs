/*
 * Fill effect for links; None is 0 and the default.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum LinkFillEffect
    {
        None,
        Pipe,
        Neon
    }
}
