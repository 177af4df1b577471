using System;

namespace ILOG.Diagrammer.Animations
{
    // Summary:
    //     Specifies the color space of the color animation.
    [Serializable]
    public enum ColorAnimationType
    {
        // Summary:
        //     HSL color space.
        HSL,
        //
        // Summary:
        //     HSB color space.
        HSB,
        //
        // Summary:
        //     RGB color space.
        RGB
    }
}
