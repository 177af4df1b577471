/*
 * Untyped enumerator using HasMoreElements and NextElement instead of IEnumerator's MoveNext and
 * Current.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    internal interface IJavaStyleEnumerator
    {
        bool HasMoreElements();
        object NextElement();
    }
}
