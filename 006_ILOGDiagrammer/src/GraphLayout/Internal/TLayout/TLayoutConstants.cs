namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
    /// <summary>
    /// Slots of a tree node's east/west neighbours: the near one, then the far one.
    /// </summary>
    internal static class TLayoutConstants
    {
        internal const int NEAR = 0;
        internal const int FAR = 1;
    }
}
