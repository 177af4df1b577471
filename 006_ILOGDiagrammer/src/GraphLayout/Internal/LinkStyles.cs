/*
 * Internal link styles whose values match the public link style enums, including Direct 4 and the
 * self-link bends 5 and 6.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum LinkStyles
    {
        NoReshapeStyle,
        StraightLineStyle,
        OrthogonalStyle,
        PolylineStyle,
        DirectStyle,
        TwoBendsOrthogonalStyle,
        ThreeBendsOrthogonalStyle,
        MixedStyle=99
    }
}
