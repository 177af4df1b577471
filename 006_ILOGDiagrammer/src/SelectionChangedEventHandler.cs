/*
 * Signature for selection change handlers, receiving the sender and SelectionChangedEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
