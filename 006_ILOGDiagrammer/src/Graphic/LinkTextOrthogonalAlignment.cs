/*
 * Text placement across a link; Center is 0, the default.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum LinkTextOrthogonalAlignment
    {
        Center,
        Left,
        Right
    }
}
