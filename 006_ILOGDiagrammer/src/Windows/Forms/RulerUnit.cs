namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Specifies the ruler units; the default unit is <see cref="RulerUnit.Pixels"/>.
  /// </summary>
  public enum RulerUnit
  {
    /// <summary>Pixels.</summary>
    Pixels,
    /// <summary>Inchs.</summary>
    Inchs,
    /// <summary>Centimers.</summary>
    Centimers,
    /// <summary>Custom.</summary>
    Custom, 
  }
}
