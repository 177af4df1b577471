/*
 * Link bundle modes, NoBundle (0, the default) through Exact (3).
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    [Serializable]
    public enum ShortLinkLayoutLinkBundlesMode
    {
        NoBundle,
        FirstLastSegment,
        ImprovedFirstLastSegment,
        Exact
    }
}
