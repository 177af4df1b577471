namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    /// <summary>
    /// Port side and axis codes shared by the hierarchical layout classes; the sides match
    /// HLink's, and AUTO matches the code that EastWestExpansionAlgorithm resolves.
    /// </summary>
    internal static class Constants_Fields
    {
        internal const int X = 0;

        internal const int NORTH = HLink.NORTH;
        internal const int EAST = HLink.EAST;
        internal const int SOUTH = HLink.SOUTH;
        internal const int WEST = HLink.WEST;
        internal const int NORTH_OR_SOUTH = HLink.NORTH_OR_SOUTH;

        /// <summary>A side left to be chosen east or west later.</summary>
        internal const int AUTO = -3;

        /// <summary>A side left unspecified; it falls back to the default side.</summary>
        internal const int SEQUENCE = HLink.UNSPECIFIED;
    }
}
