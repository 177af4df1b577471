/*
 * Signature for graphic change handlers, receiving the sender and GraphicChangeEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void GraphicChangeEventHandler(object sender, GraphicChangeEventArgs e);
}
