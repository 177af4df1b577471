/*
 * Per-node ordering state: a count of children newly marked for ordering and lists of reported
 * children per ordering color.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
  using System.Collections;

  internal sealed class HRPOrderExtension
  {
    internal int _numOrderingChildren;

    internal ArrayList _blueChildren = new ArrayList(2);

    internal ArrayList _redChildren = new ArrayList(2);

    internal ArrayList _violetChildren = new ArrayList(2);
  }
}
