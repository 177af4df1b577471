/*
 * Signature for collapsed-anchor queries, receiving the sender and QueryCollapsedAnchorEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void QueryCollapsedAnchorEventHandler(object sender, QueryCollapsedAnchorEventArgs e);
}
