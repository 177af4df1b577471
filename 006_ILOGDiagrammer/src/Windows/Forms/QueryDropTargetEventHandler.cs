namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the QueryDropTarget event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A QueryDropTargetEventArgs that contains the event data.
  /// </param>
  public delegate void QueryDropTargetEventHandler(object sender, QueryDropTargetEventArgs e);
}
