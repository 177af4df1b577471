/*
 * Signature for handlers of anchor filtering, receiving the sender and FilterAnchorsEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void FilterAnchorsEventHandler(object sender, FilterAnchorsEventArgs e);
}
