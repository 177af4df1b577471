/*
 * Supplies an object's InternalRect bounding box for the generic quadtree.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree
{
    internal interface IGenericQuadtreeObject
    {
        InternalRect BoundingBox(object obj);
    }
}
