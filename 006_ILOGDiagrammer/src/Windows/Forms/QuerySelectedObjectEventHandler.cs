namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the QuerySelectedObject event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A QuerySelectedObjectEventArgs that contains the event data.
  /// </param>
  public delegate void QuerySelectedObjectEventHandler(object sender, QuerySelectedObjectEventArgs e);
}
