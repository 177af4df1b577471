/*
 * Internal callback applied to an object with an extra argument.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree
{
    internal interface GenericApplyObject
    {
        void Apply(object obj, object arg);
    }
}
