/*
 * Signature for layout property change handlers, receiving the source and
 * GraphLayoutPropertyChangedEventArgs.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public delegate void GraphLayoutPropertyChangedEventHandler(object source, GraphLayoutPropertyChangedEventArgs e);
}
