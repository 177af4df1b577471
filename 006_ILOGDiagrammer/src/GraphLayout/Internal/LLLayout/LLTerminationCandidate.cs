namespace ILOG.Diagrammer.GraphLayout.Internal.LLLayout
{
    /// <summary>
    /// Node sides a termination point leaves from, as LLFallbackRouteAlgorithm stores them in
    /// LLTerminationPoint: left of the node 0, right 1, above 2, below 3.
    /// </summary>
    internal static class LLTerminationCandidate
    {
        internal const int FromLeft = 0;
        internal const int FromRight = 1;
        internal const int FromTop = 2;
        internal const int FromBottom = 3;
    }
}
