/*
 * Component transfer function kinds, Identity (0, the default) through Gamma (4).
 */
namespace ILOG.Diagrammer.Filters
{
    using System;

    [Serializable]
    public enum FeComponentTransferFuncType
    {
        Identity,
        Table,
        Discrete,
        Linear,
        Gamma
    }
}
