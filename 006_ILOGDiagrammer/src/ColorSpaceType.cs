/*
 * Internal color space choice; its order (RGB 0, HSB 1, HSL 2) is the reverse of
 * ColorAnimationType's, so a cast between them does not match names.
 */
namespace ILOG.Diagrammer
{
    internal enum ColorSpaceType
    {
        RGB,
        HSB,
        HSL
    }
}
