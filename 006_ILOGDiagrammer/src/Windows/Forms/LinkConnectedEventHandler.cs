namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the <see cref="ILOG.Diagrammer.Windows.Forms.DiagramView.LinkConnected"/> event of a <see cref="ILOG.Diagrammer.Windows.Forms.DiagramView"/>.
  /// </summary>
  /// <param name="sender">
  /// The source of the event.
  /// </param>
  /// <param name="e">
  /// A <see cref="ILOG.Diagrammer.Windows.Forms.LinkConnectedEventArgs"/> that contains the event data.
  /// </param>
  public delegate void LinkConnectedEventHandler(object sender, LinkConnectedEventArgs e);
}
