/*
 * Six filter composition operators; Over is the zero default and Xor is last at 5.
 */
namespace ILOG.Diagrammer.Filters
{
    using System;

    [Serializable]
    public enum CompositionOperator
    {
        Over,
        In,
        Out,
        Arithmetic,
        Atop,
        Xor
    }
}
