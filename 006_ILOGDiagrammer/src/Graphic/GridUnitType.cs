/*
 * Grid unit kinds; Star is an alias of Elastic (1).
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum GridUnitType
    {
        Fixed,
        Elastic,
        AutoSize,
        Pixel,
        Star = Elastic
    }
}
