/*
 * Enumeration of int values, through HasMoreElements and NextElement, without boxing.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal interface IntEnumeration
    {
        bool HasMoreElements();
        int NextElement();
    }
}
