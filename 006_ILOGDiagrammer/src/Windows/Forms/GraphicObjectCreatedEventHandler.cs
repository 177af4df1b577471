/*
 * Signature for handlers told of a created graphic object, receiving the sender and
 * GraphicObjectCreatedEventArgs.
 */
namespace ILOG.Diagrammer.Windows.Forms
{
    public delegate void GraphicObjectCreatedEventHandler(object sender, GraphicObjectCreatedEventArgs e);
}
