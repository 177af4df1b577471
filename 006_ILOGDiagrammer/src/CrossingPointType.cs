/*
 * Internal crossing point kind: Left, Intersection or Right, valued 0 to 2.
 */
namespace ILOG.Diagrammer
{
    internal enum CrossingPointType
    {
        Left,
        Intersection,
        Right
    }
}
