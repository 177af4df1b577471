namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the ViewChanged event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ViewChangedEventArgs that contains the event data.
  /// </param>
  public delegate void ViewChangeEventHandler(object sender, ViewChangedEventArgs e);
}
