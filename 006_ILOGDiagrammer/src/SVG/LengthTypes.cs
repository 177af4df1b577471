/*
 * SVG length units stored as short, Number 0 through Pc 9.
 */
namespace ILOG.Diagrammer.SVG
{
    internal enum LengthTypes : short
    {
        Number,
        Percentage,
        Ems,
        Exs,
        Px,
        Cm,
        Mm,
        In,
        Pt,
        Pc
    }
}
