namespace ILOG.Diagrammer.Windows.Forms {

  /// <summary>
  /// Represents the method that will handle the ObjectMove event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ObjectMoveEventArgs that contains the event data.
  /// </param>
  public delegate void ObjectMoveEventHandler(object sender, ObjectMoveEventArgs e);
}
