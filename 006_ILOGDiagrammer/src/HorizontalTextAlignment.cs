/*
 * Horizontal text alignment; Center is 0 here, unlike Graphic.HorizontalAlignment, where Left is
 * 0.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum HorizontalTextAlignment
    {
        Center,
        Left,
        Right
    }
}
