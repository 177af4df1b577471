/*
 * Signature for handlers of object invalidation, receiving the sender and
 * GraphicObjectInvalidatedEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void GraphicObjectInvalidatedEventHandler(object sender, GraphicObjectInvalidatedEventArgs e);
}
