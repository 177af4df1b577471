namespace ILOG.Diagrammer.Windows.Forms {

  /// <summary>
  /// Represents the method that will handle the ObjectCopy event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ObjectCopyEventArgs that contains the event data.
  /// </param>
  public delegate void ObjectCopyEventHandler(object sender, ObjectCopyEventArgs e);
}
