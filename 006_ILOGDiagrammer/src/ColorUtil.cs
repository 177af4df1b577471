using System;
using System.Drawing;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// Utility methods for <see cref="Color"/>.
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>
        /// Return a new color slightly lighter than the specified color.
        /// </summary>
        /// <param name="color">Starting color.</param>
        /// <param name="percent">The percentage of lightning, between 0 and 1.</param>
        /// <returns>a new lighter color.</returns>
        public static Color Lighter(Color color, float percent)
        {
            HSLColor hsl = HSLColor.FromColor(color);
            // The lightness is capped at 1; for example L 0.95 plus 0.1 gives 1, which is white at
            // any hue.
            return HSLColor.ToColor(hsl.A, hsl.H, hsl.S, (float)Math.Min(1,  hsl.L + percent));
        }

        /// <summary>
        /// Return a new color slightly darker than the specified color.
        /// </summary>
        /// <param name="color">Starting color.</param>
        /// <param name="percent">The percentage of darkening, between 0 and 1.</param>
        /// <returns>a new darker color.</returns>
        public static Color Darker(Color color, float percent)
        {
            HSLColor hsl = HSLColor.FromColor(color);
            // The lightness is floored at 0; for example L 0.05 minus 0.1 gives 0, which is black.
            return HSLColor.ToColor(hsl.A, hsl.H, hsl.S, (float)Math.Max(0, hsl.L - percent));
        }
    }
}
