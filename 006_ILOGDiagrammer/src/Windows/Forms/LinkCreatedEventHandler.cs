namespace ILOG.Diagrammer.Windows.Forms {
  /// <summary>
  /// Represents the method that will handle the <see cref="ILOG.Diagrammer.Windows.Forms.DiagramView.LinkCreated"/> event of a 
  /// <see cref="ILOG.Diagrammer.Windows.Forms.DiagramView"/>.
  /// </summary>
  /// <param name="sender">The event source.</param>
  /// <param name="e">Information about the event.</param>
  public delegate void LinkCreatedEventHandler(object sender, LinkCreatedEventArgs e);
}
