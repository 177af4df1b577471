namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    /// <summary>
    /// Incremental link reshape modes as LinkData reads them, by the ShortLinkLayoutLinkReshapeMode
    /// value that pins the same part of the previous route.
    /// </summary>
    internal static class LinkReshapeModes
    {
        internal const int RESHAPE_ALWAYS = (int)ShortLinkLayoutLinkReshapeMode.Free;
        internal const int SAME_PATH = (int)ShortLinkLayoutLinkReshapeMode.Fixed;
        internal const int SAME_NODE_SIDES = (int)ShortLinkLayoutLinkReshapeMode.FixedShapeType;
        internal const int SAME_ENDPOINTS = (int)ShortLinkLayoutLinkReshapeMode.FixedNodeSides;
        internal const int SAME_BENDS = (int)ShortLinkLayoutLinkReshapeMode.FixedConnectionPoints;
    }

    /// <summary>
    /// Link bundling codes as LinkData reads them; they are ShortLinkLayoutLinkBundlesMode values.
    /// </summary>
    internal static class LinkBundlingModes
    {
        internal const int MODE_UNBUNDLED = (int)ShortLinkLayoutLinkBundlesMode.NoBundle;
    }

    /// <summary>
    /// Self-link styles as LinkShapeProducer reads them: the first takes the two-bend table,
    /// the second the three-bend one.
    /// </summary>
    internal enum SelfLinkStyle
    {
        FOUR_LEFT_HEADED_BENDS = ShortLinkLayoutSelfLinkStyle.TwoBendsOrthogonal,
        FOUR_RIGHT_HEADED_BENDS = ShortLinkLayoutSelfLinkStyle.ThreeBendsOrthogonal
    }
}
