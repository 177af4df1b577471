/*
 * Signature for transform change handlers, receiving the sender and TransformChangeEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void TransformChangeEventHandler(object sender, TransformChangeEventArgs e);
}
