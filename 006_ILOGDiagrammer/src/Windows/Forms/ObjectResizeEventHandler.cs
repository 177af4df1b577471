namespace ILOG.Diagrammer.Windows.Forms {

  /// <summary>
  /// Represents the method that will handle the ObjectResize event of a DiagramView control.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ObjectResizeEventArgs that contains the event data.
  /// </param>
  public delegate void ObjectResizeEventHandler(object sender, ObjectResizeEventArgs e);
}
