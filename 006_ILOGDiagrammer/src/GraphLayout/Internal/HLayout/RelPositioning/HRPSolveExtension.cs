/*
 * Per-node barycenter sums, a count of children that reported them, and a singly linked list
 * giving the children's order.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
  internal sealed class HRPSolveExtension
  {
    internal int _numSolvingChildren;

    internal float _baryCenterNumerator;

    internal float _baryCenterDenomiator;

    internal HRPNode _nextSiblingInOrder;

    internal HRPNode _firstChildInOrder;

    internal HRPNode _lastChildInOrder;
  }
}
