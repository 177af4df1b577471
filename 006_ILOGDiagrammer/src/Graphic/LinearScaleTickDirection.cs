namespace ILOG.Diagrammer.Graphic
{
  /// <summary>
  /// Enums member of the LinearScaleTickDirection enum.
  /// </summary>
  public enum LinearScaleTickDirection
  {
    /// <summary>
    /// Ticks are located to the left of the line.
    /// </summary>
    Left,

    /// <summary>
    /// Ticks are located to the right of the line.
    /// </summary>
    Right
  }
}
