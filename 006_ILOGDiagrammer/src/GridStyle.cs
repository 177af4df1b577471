/*
 * Grid styles that combine; Dots|Lines gives 3, and 0 has no name.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable, Flags]
    public enum GridStyle
    {
        Dots=1,
        Lines=2
    }
}
