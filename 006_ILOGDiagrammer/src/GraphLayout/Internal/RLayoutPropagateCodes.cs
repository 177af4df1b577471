/*
 * Propagation outcome bits that combine; Success|Ambiguous gives 3.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable, Flags]
    internal enum RLayoutPropagateCodes
    {
        Success=0x01,
        Ambiguous=0x02,
        ClassMismatch=0x04,
        MethodMismatch=0x08,
        Exception=0x10
    }
}
