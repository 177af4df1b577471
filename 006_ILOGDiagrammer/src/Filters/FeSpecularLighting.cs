/*
 * Renders a specular highlight image from a single input. Apply converts the locked input pixels
 * into a four-float-per-pixel map with ComputeBumpMap. For each pixel it adds the unit z vector to
 * the light vector, takes the normalized dot product with the pixel's first three map values, and
 * raises it to SpecularExponent. That value, scaled by SpecularConstant times 255 times the
 * brightest light channel, becomes the pixel's alpha. The colour channels are that alpha
 * multiplied by the light colour. A light marked IsConstant is queried and normalized once; other
 * lights are queried per pixel from user-space coordinates and the map's fourth float.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;

using Resources = ILOG.Diagrammer.Properties.Resources;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Specular light filter. Represents light reflected off a highly glossy or
    /// shiny surface. Illumination depends upon the reflected light, position of
    /// observer and the orientation of the surface. The weightfactor and exponent
    /// combine the effect of the light source with the impact of surface shape,
    /// orientation and texture to determine shininess and intensity.
    /// </summary>
    [Serializable]
    public sealed class FeSpecularLighting : FeLighting
    {
        /// <summary>
        /// Weight multiplied into the peak intensity; no range check is applied.
        /// </summary>
        float _specularConstant;
        /// <summary>
        /// Power applied to the normalized dot product, so larger values narrow the highlight.
        /// </summary>
        float _specularExponent;

        /// <summary>
        /// Creates new instance of FeSpecularLighting.
        /// </summary>
        public FeSpecularLighting()
            :
            this(1f, 1f, 1f, new DistantLight())
        {
        }

        /// <summary>
        /// Creates new instance of FeSpecularLighting.
        /// </summary>
        /// <param name="light">a LightSource</param>
        public FeSpecularLighting(LightSource light)
            :
            this(1f, 1f, 1f, light)
        {
        }

        /// <summary>
        /// Creates new instance of FeSpecularLighting.
        /// </summary>
        /// <param name="surfaceScale"> height of surface</param>
        /// <param name="specularConstant">weightfactor</param>
        /// <param name="specularExponent">shininess and intensity</param>
        /// <param name="light">a LightSource</param>
        public FeSpecularLighting(float surfaceScale, float specularConstant,
            float specularExponent, LightSource light)
            :
            base(surfaceScale, light)
        {
            // Assigned to the fields directly, so constructor values bypass the setters and raise
            // no change events.
            _specularConstant = specularConstant;
            _specularExponent = specularExponent;
        }

        internal FeSpecularLighting(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            // Read in a different order than written; SerializationInfo looks values up by name,
            // so only the keys must match.
            _specularExponent = info.GetSingle("specularExponent");
            _specularConstant = info.GetSingle("specularConstant");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("specularExponent", _specularExponent);
            info.AddValue("specularConstant", _specularConstant);
        }

        /// <summary>
        /// Exponent for specular term, larger is more "shiny". Range [1,inf].
        /// </summary>
        [
        ILOG.Diagrammer.Design.LocalizedCategory("Appearance"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeSpecularLighting_SpecularExponentDescription"),
        DefaultValue(1f)
        ]
        public float SpecularExponent
        {
            get
            {
                return _specularExponent;
            }
            set
            {
                // Unchanged values raise no events; a different value is bracketed by OnChanging
                // and OnChanged.
                if (value != _specularExponent)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _specularExponent = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets the weightfactor that determines the proportion of the
        /// specular light that is reflected off the surface.
        /// </summary>
        [
        ILOG.Diagrammer.Design.LocalizedCategory("Appearance"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeSpecularLighting_SpecularConstantDescription"),
        DefaultValue(1f)
        ]
        public float SpecularConstant
        {
            get
            {
                return _specularConstant;
            }
            set
            {
                // Same change pattern as SpecularExponent.
                if (value != _specularConstant)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _specularConstant = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Same contract as the diffuse filter: null for an empty region, and an unpainted bitmap
        /// when the transform collapses an axis. Otherwise it returns a premultiplied bitmap whose
        /// alpha carries the highlight intensity.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            if ((sources == null) || (sources.Length < 1))
            {
                throw new System.ArgumentException("should have 1 source");
            }
            // A zero width or height returns null before any source preparation or allocation.
            Rectangle userBoundsRoi = GetRegionOfInterest(context);
            if ((userBoundsRoi.Width == 0) || (userBoundsRoi.Height == 0))
            {
                return null;
            }
            // Ensure that the source is at least as big as the ROI.
            Rectangle intRoi = In.GetRegionOfInterest(context);
            // Unlike the diffuse filter, the input is prepared before the destination is allocated
            // and before the scale check.
            Bitmap src = FilterEffect.CreateCompatibleBitmap(sources[0], ref intRoi, userBoundsRoi);

            Bitmap dst = new Bitmap(userBoundsRoi.Width, userBoundsRoi.Height,
                PixelFormat.Format32bppPArgb);

            Matrix t = context.Transform;
            double xScale = t.Elements[0];
            double xx = t.Elements[3];
            double yx = t.Elements[1];
            double yScale = t.Elements[2];
            float dX = (float)Math.Sqrt(xScale * xScale + yScale * yScale);
            float dY = (float)Math.Sqrt(xx * xx + yx * yx);
            // A zero scale would make the reciprocals below infinite, so the unpainted destination
            // is returned.
            if ((dX == 0) || (dY == 0))
            {
                return dst;
            }

            // Both bitmaps are locked in premultiplied 32-bit ARGB: four bytes per pixel in blue,
            // green, red, alpha order.
            BitmapData bm = src.LockBits(intRoi, ImageLockMode.ReadOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData bm2 = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            int dstWidth = bm2.Width;
            int dstHeight = bm2.Height;
            unsafe
            {
                // Copy to a float array that contains the alpha-only version of the
                // source.
                fixed (float* fA = ComputeBumpMap(bm, dX, dY))
                {
                    int x, y;
                    float xStep, yStep;
                    int iResR, iResB, iResG, res;
                    double[] lightVector = new double[3];
                    double lengthVector = 0;
                    // Constants to help us compute the color of the result.
                    Color col = ColorSpaceUtil.SRGBToLinearRGB(_light.LightColor);
                    // Light colour channels in the range 0 to 1, used both to pick the peak and to
                    // tint each pixel.
                    double lightR = col.R / 255.0;
                    double lightG = col.G / 255.0;
                    double lightB = col.B / 255.0;
                    // Peak intensity is the largest light channel times 255 times the weight;
                    // white light with weight 1 gives 255.
                    double distLight = (lightB > lightG) ? lightB : lightG;
                    distLight = (distLight > lightR) ? distLight : lightR;
                    distLight *= 255f * _specularConstant;
                    bool isConstant = _light.IsConstant;
                    if (isConstant)
                    {
                        _light.GetLightVector(0, 0, 0, ref lightVector);
                        // Adding (0, 0, 1) and normalizing gives the direction halfway between the
                        // light vector and +z, when the light vector has unit length. For example,
                        // 0, 0, 1 sums to 0, 0, 2 and normalizes back to 0, 0, 1.
                        lightVector[2] += 1;
                        lengthVector = Math.Sqrt(lightVector[0] * lightVector[0] +
                            lightVector[1] * lightVector[1] + lightVector[2] *
                            lightVector[2]);
                        // A zero-length sum is left as is, to avoid dividing by zero.
                        if (lengthVector > 0f)
                        {
                            lightVector[0] /= lengthVector;
                            lightVector[1] /= lengthVector;
                            lightVector[2] /= lengthVector;
                        }
                        byte* p = FilterEffect.GetRowStartData(bm2, 0);
                        // Padding bytes after each row's pixel data, skipped once per row.
                        int extraStride = bm2.Stride - 4 * bm2.Width;
                        for (y = 0; y < dstHeight; y++)
                        {
                            // Start of row y in the bump map: y rows of dstWidth pixels, four
                            // floats each.
                            float* ppA = fA + 4 * dstWidth * y;
                            for (x = 0; x < dstWidth; x++)
                            {
                                // Worked value: distLight 255, exponent 2 and a dot product of 0.9
                                // give 255 × 0.81 = 206.55. Adding 0.5 for rounding, it truncates
                                // to 207.
                                res = (int)(distLight * Math.Pow((*ppA) * lightVector[0] + 
                                    *(ppA + 1) * lightVector[1] + *(ppA + 2) * lightVector[2], 
                                    _specularExponent) + 0.5);
                                // Clamps res to 0 to 255: a set sign bit gives 0, any other
                                // out-of-range value gives 255.
                                if ((res & unchecked((int)0xFFFFFF00)) != 0)
                                    res = ((res & 2147483648L) != 0) ? 0 : 255;
                                // Each channel is res scaled by a light factor of at most 1, so
                                // for an in-range res it does not exceed the alpha byte, as
                                // premultiplied storage requires.
                                iResR = (int)(res * lightR);
                                iResG = (int)(res * lightG);
                                iResB = (int)(res * lightB);
                                if ((iResR & unchecked((int)0xFFFFFF00)) != 0)
                                    iResR = ((iResR & 2147483648L) != 0) ? 0 : 255;
                                if ((iResG & unchecked((int)0xFFFFFF00)) != 0)
                                    iResG = ((iResG & 2147483648L) != 0) ? 0 : 255;
                                if ((iResB & unchecked((int)0xFFFFFF00)) != 0)
                                    iResB = ((iResB & 2147483648L) != 0) ? 0 : 255;
                                *p++ = (byte)iResB;
                                *p++ = (byte)iResG;
                                *p++ = (byte)iResR;
                                *p = (byte)res;
                                // The alpha byte is written without post-increment, so p is
                                // advanced separately after the map pointer.
                                ppA += 4;
                                p += 1;
                            }
                            p += extraStride;
                        }
                    }
                    else
                    {
                        // Reciprocal scale factors, giving one destination pixel step in user
                        // units.
                        dX = 1f / dX;
                        dY = 1f / dY;
                        Rectangle2D userBounds = (Rectangle2D)GetBounds(context);
                        Rectangle2D srcRoi = (Rectangle2D)GetRegionOfInterest(
                            context);
                        float bx, by;
                        // Offset of the region of interest from the filter bounds, multiplied by
                        // the reciprocal scale, as in the diffuse filter.
                        bx = srcRoi.X - userBounds.X;
                        by = srcRoi.Y - userBounds.Y;
                        bx *= dX;
                        by *= dY;
                        byte* p = FilterEffect.GetRowStartData(bm2, 0);
                        int extraStride = bm2.Stride - 4 * bm2.Width;
                        // Steps start at zero here, so the first pixel uses the offset itself.
                        for (y = 0, yStep = 0; y < dstHeight; y++, yStep += dY)
                        {
                            float* ppA = fA + 4 * dstWidth * y;
                            for (x = 0, xStep = 0; x < dstWidth; x++, xStep += dX)
                            {
                                // Per-pixel light vector from the position, with the map's fourth
                                // float as z.
                                _light.GetLightVector(bx + xStep, by + yStep, *(ppA + 3),
                                    ref lightVector);
                                // Same +z addition as the constant branch; only the squared length
                                // is computed at first.
                                lightVector[2]++;
                                lengthVector = lightVector[0] * lightVector[0] + 
                                    lightVector[1] * lightVector[1] + lightVector[2] * 
                                    lightVector[2];
                                // When the sum has zero length, the power term is skipped and the
                                // rounded peak intensity distLight is used as res.
                                if (lengthVector == 0)
                                {
                                    res = (int)(distLight + 0.5);
                                }
                                else
                                {
                                    lengthVector = Math.Sqrt(lengthVector);
                                    // Dividing the dot product by the length normalizes the vector
                                    // without rewriting lightVector.
                                    res = (int)(distLight * Math.Pow(((*ppA) * lightVector[0] + *(ppA + 1) * lightVector[1] + *(ppA + 2) * lightVector[2]) / lengthVector, _specularExponent) + 0.5);
                                    if ((res & unchecked((int)0xFFFFFF00)) != 0)
                                        res = ((res & 2147483648L) != 0) ? 0 : 255;
                                }
                                iResR = (int)(res * lightR);
                                iResG = (int)(res * lightG);
                                iResB = (int)(res * lightB);
                                if ((iResR & unchecked((int)0xFFFFFF00)) != 0)
                                    iResR = ((iResR & 2147483648L) != 0) ? 0 : 255;
                                if ((iResG & unchecked((int)0xFFFFFF00)) != 0)
                                    iResG = ((iResG & 2147483648L) != 0) ? 0 : 255;
                                if ((iResB & unchecked((int)0xFFFFFF00)) != 0)
                                    iResB = ((iResB & 2147483648L) != 0) ? 0 : 255;
                                *p++ = (byte)iResB;
                                *p++ = (byte)iResG;
                                *p++ = (byte)iResR;
                                *p = (byte)res;
                                ppA += 4;
                                p += 1;
                            }
                            p += extraStride;
                        }
                    }
                }
            }
            // Both bitmaps are unlocked before src is released and dst is returned.
            dst.UnlockBits(bm2);
            src.UnlockBits(bm);
            // Releases src through the helper paired with CreateCompatibleBitmap, which also
            // receives the original input bitmap.
            FilterEffect.DisposeCompatibleBitmap(src, sources[0]);
            return dst;
        }

        /// <summary>
        /// Name used as the filter's string form.
        /// </summary>
        public override string ToString()
        {
            return "SpecularLighting";
        }
    }
}
