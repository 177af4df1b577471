/*
 * Morphology filter operator: Erode (0, the default) or Dilate (1).
 */
namespace ILOG.Diagrammer.Filters
{
    using System;

    [Serializable]
    public enum MorphologyOperator
    {
        Erode,
        Dilate
    }
}
