/*
 * Internal color components: ARGB channels, hue, a saturation for each of HSL and HSB, brightness
 * and luminance.
 */
namespace ILOG.Diagrammer
{
    internal enum ColorComponentType
    {
        Alpha,
        Red,
        Green,
        Blue,
        Hue,
        HSLSaturation,
        HSBSaturation,
        Brightness,
        Luminance
    }
}
