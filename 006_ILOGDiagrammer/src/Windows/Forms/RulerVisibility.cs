namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Specifies ways in which the rulers can be displayed in the designer; the default is to display the rulers.
  /// </summary>
  public enum RulerVisibility
  {
    /// <summary>Display the rulers.</summary>
    Visible,
    /// <summary>Hide the rulers.</summary>
    Hidden,
  }
}
