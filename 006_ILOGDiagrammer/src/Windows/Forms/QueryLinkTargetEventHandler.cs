namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the QueryLinkTarget event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A QueryLinkTargetEventArgs that contains the event data.
  /// </param>
  public delegate void QueryLinkTargetEventHandler(object sender, QueryLinkTargetEventArgs e);
}
