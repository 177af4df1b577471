/*
 * Signature for object event handlers, receiving the sender and ObjectEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
}
