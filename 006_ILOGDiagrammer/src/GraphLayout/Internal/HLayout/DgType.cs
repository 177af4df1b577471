namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    /// <summary>
    /// Port side indexes of HPortCache's per-side counts; they are HLink's side codes.
    /// </summary>
    internal static class DgType
    {
        internal const int kNORTH_PORT = HLink.NORTH;
        internal const int kEAST_PORT = HLink.EAST;
        internal const int kSOUTH_PORT = HLink.SOUTH;
        internal const int kWEST_PORT = HLink.WEST;
        internal const int kNUMPORTS = 4;
    }
}
