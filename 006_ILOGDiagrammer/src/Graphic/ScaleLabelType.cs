/*
 * Scale label kinds: numeric (the default), date-time or discrete.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;

    [Serializable]
    public enum ScaleLabelType
    {
        Numeric,
        DateTime,
        Discrete
    }
}
