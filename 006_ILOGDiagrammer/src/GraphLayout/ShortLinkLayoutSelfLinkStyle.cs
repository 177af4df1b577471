/*
 * Self-link bend styles valued 5 and 6; no member is 0, the default.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ShortLinkLayoutSelfLinkStyle
    {
        TwoBendsOrthogonal=5,
        ThreeBendsOrthogonal=6
    }
}
