namespace ILOG.Diagrammer.Windows.Forms {
  /// <summary>
  /// Represents the method that will handle various value changed events of the diagram designer.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A ValueChangedEventArgs that contains the event data.
  /// </param>
  public delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);
}
