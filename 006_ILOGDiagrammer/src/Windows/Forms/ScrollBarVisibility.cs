using System;

namespace ILOG.Diagrammer.Windows.Forms
{
  /// <summary>
  /// Specifies ways in with which the scrollbars can be displayed in the designer; the default is to display
  /// the scrollbars if they are needed.
  /// </summary>
  [Serializable]
  public enum ScrollBarVisibility
  {
    /// <summary>Visible.</summary>
    Visible,
    /// <summary>Hidden.</summary>
    Hidden,
    /// <summary>As needed.</summary>
    AsNeeded
  }
}
