using System;
using System.Globalization;

namespace ILOG.Diagrammer.SVG {
  /// <summary>
  /// A utility class.
  /// </summary>
  sealed class CSSUtilities {
    #region Constructor
    /// <summary>
    /// CSSUtilities should never be instantiated
    /// </summary>
    private CSSUtilities() {}
		
    #endregion
    #region Public static methods

    /// <summary>
    /// Converts a ratio in a percent or decimal form into a decimal
    /// form
    /// </summary>
    /// <returns> Returns a ratio in a decimal form
    /// </returns>
    /// <param name ="v">A float in a percent or decimal form</param>
    public static float ConvertRatio(string v) {
      float divisor = 1;
      // A trailing percent sign selects a divisor of 100, so "50%" gives 0.5.
      if (v.EndsWith("%")) {
        v = v.Substring(0,v.Length-1);
        divisor = 100;
      }
      // Invariant culture keeps "0.5" parsing the same under any locale.
      float f = float.Parse(v,_format) / divisor;
      // Clamped to the range 0 to 1, so "150%" gives 1 and "-2" gives 0.
      if (f < 0) {
        f = 0;
      } else if (f > 1) {
        f  = 1;
      }
      return f;      
    }

    #endregion

    #region Variables
    private static readonly NumberFormatInfo _format = CultureInfo.InvariantCulture.NumberFormat;
    #endregion
  }
}
