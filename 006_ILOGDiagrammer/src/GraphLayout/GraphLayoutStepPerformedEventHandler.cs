/*
 * Signature for handlers told of a performed layout step, receiving the source and
 * GraphLayoutStepPerformedEventArgs.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public delegate void GraphLayoutStepPerformedEventHandler(object source, GraphLayoutStepPerformedEventArgs e);
}
