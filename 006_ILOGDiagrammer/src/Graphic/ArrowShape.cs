/*
 * Arrowhead shapes; Triangle is 0 and the default, Custom is last at 8.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum ArrowShape
    {
        Triangle,
        Open,
        Sunken,
        Curved,
        Square,
        Diamond,
        Circle,
        Star,
        Custom
    }
}
