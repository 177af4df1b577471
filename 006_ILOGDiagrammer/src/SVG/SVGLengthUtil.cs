using System;
using System.Xml;
using System.Globalization;
using ILOG.Diagrammer;
namespace ILOG.Diagrammer.SVG {
    /// <summary>
    /// Utility class used to compute the length of the SVG element even if their
    /// value are defined against the size of the drawing surface
    /// </summary>

    internal sealed class SVGLengthUtil {


        /// <summary>
        /// Represents the culture-invariant numbering format
        /// </summary> 
        private static readonly NumberFormatInfo _format =
            CultureInfo.InvariantCulture.NumberFormat;

        /// <summary>
        /// Represents the square root of 2
        /// </summary> 
        private static readonly float SQRT2 = (float)System.Math.Sqrt(2);

        /// <summary>
        /// These strings are necessary to determine the prefix or extension from a Css unit type
        /// </summary>
        public readonly static string[] CSSUNITNAMES =
            { "%", "em", "ex", "px", "cm", "mm", "in", "pt", "pc" };

        /// <summary>
        /// Creates a new instance of a SVGLengthUtil
        /// </summary>
        private SVGLengthUtil() {
        }

        #region Utility methods


        /// <summary>
        /// Gets the minimal x length value.
        /// </summary>
        /// <returns>X coordinates of the lenght value.</returns>
        public static float GetXLength(XmlElement element,
                                         string value, SVGReader context) {
            return GetLength(element, value, LengthDirections.Horizontal, context);
        }

        /// <summary>
        /// Gets the minimal y length value.
        /// </summary>
        /// <returns>Y coordinates of the lenght value.</returns>
        public static float GetYLength(XmlElement element,
                                        string value, SVGReader context) {
            return GetLength(element, value, LengthDirections.Vertical, context);
        }

        /// <summary>
        /// Gets the minimal XY length value.
        /// </summary>
        /// <returns>XY coordinates of the lenght value.</returns>
        public static float GetXYLength(XmlElement element,
                                         string value, SVGReader context) {
            return GetLength(element, value, LengthDirections.Other, context);
        }

        /// <summary>
        /// Gets the length value of the given instance.
        /// </summary>
        /// <param name="element">Current element.</param>
        /// <param name="val">Lenght value of the element.</param>
        /// <param name="type">Type of the length.</param>
        /// <param name="direction">Direction of the element.</param>
        /// <param name="context">SVGReader instance.</param>
        /// <returns>Computed length value.</returns>
        private static float GetLength(XmlElement element, float val, LengthTypes type, LengthDirections direction, SVGReader context)
        {
            // Fallback when direction matches no case below.
            float dpi = 96f;

            switch (direction) {
                case LengthDirections.Horizontal:
                    dpi = context.DpiX;
                    break;

                case LengthDirections.Vertical:
                    dpi = context.DpiY;
                    break;

                // Non-directional lengths use the horizontal resolution.
                case LengthDirections.Other:
                    dpi = context.DpiX;
                    break;
            }

            switch (type) {
                // This branch is also reached when the unit is "em" itself.
                case LengthTypes.Ems:
                    val *= context.GetFontSize(element);
                    break;

                case LengthTypes.Exs:
                    // The x-height value is multiplied by the font size, so it acts as a ratio to
                    // the em size.
                    val *= context.GetXHeight(element) *
                        context.GetFontSize(element);
                    break;

                case LengthTypes.In:
                    val *= dpi;
                    break;

                case LengthTypes.Percentage:
                    Rectangle2D rect = context.CurrentViewPort;
                    switch (direction) {
                        // The percentages are relative to the width and
                        // height of the current viewport or view box
                        case LengthDirections.Horizontal:
                            // Horizontal percentages use the viewport width, e.g. 50% of 800 gives
                            // 400.
                            val = ((val * rect.Width) / 100);
                            break;
                        case LengthDirections.Vertical:
                            val = ((val * rect.Height) / 100);
                            break;
                        case LengthDirections.Other:
                            // Diagonal over root 2, e.g. a 300 by 400 viewport gives 500/1.414 ≈
                            // 353.6, so 10% gives about 35.4.
                            val = ((val * ((float)System.Math.Sqrt(
                                rect.Width * rect.Width +
                                rect.Height * rect.Height) / (SQRT2))) / 100);
                            break;
                    }
                    break;

                case LengthTypes.Cm:
                    // 2.54 cm per inch; at 96 dpi, 1 cm ≈ 37.8.
                    val *= dpi / 2.54f;
                    break;

                case LengthTypes.Mm:
                    val *= dpi / 25.4f;
                    break;

                case LengthTypes.Pt:
                    val *= dpi / 72f;
                    break;

                case LengthTypes.Pc:
                    // 6 picas per inch, so 1 pc at 96 dpi is 16.
                    val *= dpi / 6f;
                    break;
            }
            return val;
        }

        
        /// <summary>
        /// Gets the length value of the given instance.
        /// </summary>
        /// <param name="element">Current element.</param>
        /// <param name="value">Lenght value of the element.</param>
        /// <param name="dir">Direction of the element.</param>
        /// <param name="context">SVGReader instance.</param>
        /// <returns>Computed length value.</returns>
        public static float GetLength(XmlElement element, string value,
                          LengthDirections dir, SVGReader context) {
            float val = 0;

            // A plain number is returned unconverted. An unparseable value with no unit name
            // returns 0.
            if (!float.TryParse(value, NumberStyles.Float, _format, out val)) {
                for (short i = 0; i < CSSUNITNAMES.Length; i++) {
                    // Names are searched in array order without stopping at a match, so a later
                    // match overwrites an earlier one; the enum value is assumed to be the array
                    // index plus one.
                    int index = value.IndexOf(CSSUNITNAMES[i]);

                    if (index != -1) {
                        string number = value.Substring(0, index);
                        // Text before the unit that does not parse means this is not a unit match.
                        float parsed;
                        if (!float.TryParse(number, NumberStyles.Float, _format, out parsed)) {
                            continue;
                        }
                        val = parsed;
                        LengthTypes type = (LengthTypes)(short)(i + 1);

                        val = GetLength(element, val, type, dir, context);
                    }
                }
            }
            return val;
        }

        #endregion
    }
}
