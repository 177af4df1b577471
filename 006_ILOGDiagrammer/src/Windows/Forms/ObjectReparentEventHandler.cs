namespace ILOG.Diagrammer.Windows.Forms {

  /// <summary>
  /// Represents the method that will handle the ObjectReparent event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ObjectReparentEventArgs that contains the event data.
  /// </param>
  public delegate void ObjectReparentEventHandler(object sender, ObjectReparentEventArgs e);
}
