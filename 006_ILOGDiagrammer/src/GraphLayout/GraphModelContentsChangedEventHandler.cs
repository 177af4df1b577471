/*
 * Signature for IGraphModel.ContentsChanged handlers, receiving the sender and
 * GraphModelContentsChangedEventArgs.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public delegate void GraphModelContentsChangedEventHandler(object sender, GraphModelContentsChangedEventArgs e);
}
