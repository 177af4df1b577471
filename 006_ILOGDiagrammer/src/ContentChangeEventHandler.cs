/*
 * Signature for handlers told of a content change, receiving the sender and
 * ContentChangeEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void ContentChangeEventHandler(object sender, ContentChangeEventArgs e);
}
