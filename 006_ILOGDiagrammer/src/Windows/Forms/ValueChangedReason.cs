using System;

namespace ILOG.Diagrammer.Windows.Forms
{

  /// <summary>
  /// Specifies the reason that a value has changed.
  /// </summary>
  [Serializable]
  public enum ValueChangedReason
    {
    /// <summary>Value was changed with a UI editor such as a dialog box.</summary>
    UITypeEditor,
    /// <summary>Value was changed with the up or the down button.</summary>
    UpDownButton,
    /// <summary>Value was changed with the mouse wheel.</summary>
    MouseWheel, 
    /// <summary>Value was changed with the arrow keys.</summary>
    ArrowKeys,
    /// <summary>Validation of the underlying object; value eventually corrected if not extactly matching the quantity of the object.</summary>
    Validation,
    /// <summary>Value was changed by pressing the Return key.</summary>
    Return, 
    /// <summary>Reason is unknown.</summary>
    Unknown
    }

}
