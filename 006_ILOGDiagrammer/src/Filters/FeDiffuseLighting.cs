/*
 * Renders a diffuse lighting image from a single input. Apply locks the input's pixels over its
 * region of interest and turns them into a float map with ComputeBumpMap, four floats per pixel.
 * For each output pixel it takes the dot product of the pixel's first three floats with the light
 * source's vector. It scales that by DiffuseConstant times 255 and by the light colour converted
 * to linear RGB, and writes an opaque pixel. A light marked IsConstant is queried once; any other
 * light is queried per pixel, using user-space coordinates and the map's fourth float.
 * SurfaceScale and the light live in the FeLighting base; the diffuse weight is the only state
 * added here, and it is serialized with the base values.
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
    /// Diffuse light filter. Represents light reflected off a dull, non-shiny
    /// surface. Illumination depends upon light source and the orientation of
    /// the surface. The weightfactor combines the effect of the light source
    /// with the impact of surface shape, orientation and texture.
    /// </summary>
    [Serializable]
    public sealed class FeDiffuseLighting : FeLighting
    {
        /// <summary>
        /// Diffuse weight, kept non-negative by the DiffuseConstant setter and multiplied by 255 in
        /// Apply to form the brightness scale.
        /// </summary>
        float _diffuseConstant;

        /// <summary>
        /// Creates new instance of FeDiffuseLighting.
        /// </summary>
        public FeDiffuseLighting()
            :
            this(1f, 1f, new DistantLight())
        {
        }

        /// <summary>
        /// Creates new instance of FeDiffuseLighting.
        /// </summary>
        /// <param name="light">a LightSource</param>
        public FeDiffuseLighting(LightSource light)
            :
            this(1f, 1f, light)
        {
        }

        /// <summary>
        /// Creates new instance of FeDiffuseLighting.
        /// </summary>
        /// <param name="surfaceScale"> height of surface</param>
        /// <param name="diffuseConstant">weightfactor</param>
        /// <param name="light">a LightSource</param>
        public FeDiffuseLighting(float surfaceScale, float diffuseConstant, LightSource light)
            :
            base(surfaceScale, light)
        {
            // Assigned through the property rather than the field, so a negative argument throws
            // here just as it would in the setter.
            DiffuseConstant = diffuseConstant;
        }

        /// <summary>
        /// Deserialization constructor: the base restores the surface scale and the light, then the
        /// weight is read back under the key that GetObjectData writes.
        /// </summary>
        internal FeDiffuseLighting(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            // Read straight into the field, without the setter's range check or change events.
            _diffuseConstant = info.GetSingle("diffuseConstant");
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This key must match the one read by the deserialization constructor.
            info.AddValue("diffuseConstant", _diffuseConstant);
        }

        /// <summary>
        /// Gets or sets the weightfactor that determines the proportion of the
        /// diffused light that is reflected off the surface.
        /// </summary>
        [
        ILOG.Diagrammer.Design.LocalizedCategory("Appearance"),
        ILOG.Diagrammer.Design.LocalizedDescription("FeDiffuseLighting_DiffuseConstantDescription"),
        DefaultValue(1f)
        ]
        public float DiffuseConstant
        {
            get
            {
                return _diffuseConstant;
            }
            set
            {
                // Negative weights are rejected; zero is accepted and yields an all-black, opaque
                // output.
                if (value < 0f)
                {
                    throw new System.ArgumentException("value must be greater than zero");
                }
                // Setting the same value raises no events; a different value is bracketed by
                // OnChanging and OnChanged, so listeners see the state before and after.
                if (_diffuseConstant != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _diffuseConstant = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Produces a bitmap the size of this filter's region of interest from sources[0]. It
        /// returns null for an empty region and an unpainted bitmap when the transform collapses an
        /// axis.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            // Only sources[0] is read; any extra entries are ignored.
            if ((sources == null) || (sources.Length < 1))
            {
                throw new System.ArgumentException("should have 1 source");
            }
            // A zero width or height means there is nothing to paint, so null is returned before
            // any bitmap is allocated.
            Rectangle userBoundsRoi = GetRegionOfInterest(context);
            if ((userBoundsRoi.Width == 0) || (userBoundsRoi.Height == 0))
            {
                return null;
            }
            // The input filter's own region of interest; CreateCompatibleBitmap takes it by ref
            // and may adjust it so the locked source area covers the output region.
            Rectangle intRoi = In.GetRegionOfInterest(context);

            // Premultiplied 32-bit ARGB, the same format used to lock both bitmaps, so each pixel
            // is four bytes in blue, green, red, alpha order.
            Bitmap dst = new Bitmap(userBoundsRoi.Width, userBoundsRoi.Height,
                PixelFormat.Format32bppPArgb);

            // Matrix.Elements is ordered m11, m12, m21, m22, dx, dy, so the locals below read
            // indices 0, 3, 1 and 2 of that array.
            Matrix t = context.Transform;
            float xScale = t.Elements[0];
            float xx = t.Elements[3];
            float yx = t.Elements[1];
            float yScale = t.Elements[2];
            // Per-axis scale factors derived from the transform, also passed to ComputeBumpMap; a
            // plain scaling matrix with elements 2, 0, 0, 3 gives dX = 2 and dY = 3.
            float dX = (float)Math.Sqrt(xScale * xScale + yScale * yScale);
            float dY = (float)Math.Sqrt(xx * xx + yx * yx);
            // A zero scale would make the reciprocals taken later divide by zero, so the unpainted
            // destination is returned first. This happens before the source is created or locked,
            // so there is nothing to release.
            if ((dX == 0) || (dY == 0))
            {
                return dst;
            }

            // Ensure that the source is at least as big as the ROI.
            Bitmap src = FilterEffect.CreateCompatibleBitmap(sources[0], ref intRoi, userBoundsRoi);
            // Locks the adjusted input rectangle for reading; it is unlocked after the
            // destination, near the end of the method.
            BitmapData bm = src.LockBits(intRoi, ImageLockMode.ReadOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData bm2 = dst.LockBits(new Rectangle(0, 0, dst.Width, dst.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            // The loops walk the destination's size and index the bump map with this same width.
            int dstWidth = bm2.Width;
            int dstHeight = bm2.Height;
            unsafe
            {
                // Copy to a float array that contains the alpha-only version of 
                // the source.
                fixed (float* fA = ComputeBumpMap(bm, dX, dY))
                {
                    int x, y;
                    double yStep, xStep;
                    // Filled by GetLightVector; its three components are dotted with each pixel's
                    // first three map values.
                    double[] lightVector = new double[3];
                    double lengthVector;
                    // Constants to help us compute the color of the result.
                    Color col = ColorSpaceUtil.SRGBToLinearRGB(_light.LightColor);
                    // Light colour channels scaled to the range 0 to 1 so they act as per-channel
                    // multipliers; white light leaves the intensity unchanged in every channel.
                    double lightR = col.R / 255.0;
                    double lightG = col.G / 255.0;
                    double lightB = col.B / 255.0;
                    int iResR, iResB, iResG;
                    // Brightness scale that combines the weight with the 0 to 255 byte range.
                    double darkness = _diffuseConstant * 255;
                    // A constant light gives the same vector for every pixel, so it is fetched
                    // once with zero coordinates instead of once per pixel.
                    if (_light.IsConstant)
                    {
                        // The light vector is constant, it does not depend on
                        // x, y or z.
                        _light.GetLightVector(0, 0, 0, ref lightVector);
                        byte* p = FilterEffect.GetRowStartData(bm2, 0);
                        // Bytes at the end of each destination row beyond the 4 × Width pixel
                        // bytes, skipped after each row; a width of 10 with a stride of 40 gives
                        // 0.
                        int extraStride = bm2.Stride - 4 * bm2.Width;
                        for (y = 0; y < dstHeight; y++)
                        {
                            // Start of row y in the bump map: y rows of dstWidth pixels, four
                            // floats each.
                            float* ppA = fA + 4 * dstWidth * y;
                            for (x = 0; x < dstWidth; x++)
                            {
                                // Worked value: map values 0, 0, 1 with light vector 0, 0, 0.5
                                // give 0.5. With weight 1 that becomes 127.5, and with white light
                                // each channel truncates to 127.
                                lengthVector = *(ppA) * lightVector[0] + *(ppA + 1) * lightVector[1] + *(ppA + 2) * lightVector[2];
                                lengthVector *= darkness;
                                iResR = (int)(lengthVector * lightR);
                                iResG = (int)(lengthVector * lightG);
                                iResB = (int)(lengthVector * lightB);
                                // The mask is non-zero exactly when the value lies outside 0 to
                                // 255. A set sign bit means the value is negative and clamps to 0;
                                // otherwise it clamps to 255. So 300 becomes 255 and -5 becomes 0.
                                if ((iResR & unchecked((int)0xFFFFFF00)) != 0)
                                    iResR = ((iResR & 2147483648L) != 0) ? 0 : 255;
                                if ((iResG & unchecked((int)0xFFFFFF00)) != 0)
                                    iResG = ((iResG & 2147483648L) != 0) ? 0 : 255;
                                if ((iResB & unchecked((int)0xFFFFFF00)) != 0)
                                    iResB = ((iResB & 2147483648L) != 0) ? 0 : 255;
                                *p++ = (byte)iResB;
                                *p++ = (byte)iResG;
                                *p++ = (byte)iResR;
                                *p++ = (byte)255;
                                // Moves to the next pixel's four floats; the alpha byte written
                                // just above is 255, so these pixels are fully opaque.
                                ppA += 4;
                            }
                            p += extraStride;
                        }
                    }
                    else
                    {
                        // Reciprocals of the scale factors, giving one destination pixel step in
                        // user units; dX of 2 becomes 0.5. The zero check above keeps these
                        // divisions defined.
                        dX = 1f / dX;
                        dY = 1f / dY;
                        Rectangle2D userBounds = (Rectangle2D)GetBounds(
                            context);
                        Rectangle2D srcRoi = (Rectangle2D)GetRegionOfInterest(
                            context);
                        float bx, by;
                        // Offset of the region of interest from the filter bounds, multiplied by
                        // the reciprocal scale, so light positions are measured from the bounds
                        // origin.
                        bx = srcRoi.X - userBounds.X;
                        by = srcRoi.Y - userBounds.Y;
                        bx *= dX;
                        by *= dY;
                        byte* p = FilterEffect.GetRowStartData(bm2, 0);
                        int extraStride = bm2.Stride - 4 * bm2.Width;
                        // yStep, and xStep below, start at one step rather than zero, so the first
                        // pixel is queried one step past the offset.
                        for (y = 0, yStep = dY; y < dstHeight; y++, yStep += dY)
                        {
                            float* ppA = fA + 4 * dstWidth * y;
                            for (x = 0, xStep = dX; x < dstWidth; x++, xStep += dX)
                            {
                                // Here the light vector depends on the pixel's position, and the
                                // map's fourth float is passed as the z coordinate.
                                _light.GetLightVector(bx + xStep, by + yStep, *(ppA + 3), ref lightVector);
                                lengthVector = *(ppA) * lightVector[0] + *(ppA + 1) * lightVector[1] + *(ppA + 2) * lightVector[2];
                                lengthVector *= darkness;
                                iResR = (int)(lengthVector * lightR);
                                iResG = (int)(lengthVector * lightG);
                                iResB = (int)(lengthVector * lightB);
                                if ((iResR & unchecked((int)0xFFFFFF00)) != 0)
                                    iResR = ((iResR & 2147483648L) != 0) ? 0 : 255;
                                if ((iResG & unchecked((int)0xFFFFFF00)) != 0)
                                    iResG = ((iResG & 2147483648L) != 0) ? 0 : 255;
                                if ((iResB & unchecked((int)0xFFFFFF00)) != 0)
                                    iResB = ((iResB & 2147483648L) != 0) ? 0 : 255;
                                *p++ = (byte)iResB;
                                *p++ = (byte)iResG;
                                *p++ = (byte)iResR;
                                *p++ = (byte)255;
                                ppA += 4;
                            }
                            p += extraStride;
                        }
                    }
                }
            }
            // Both bitmaps are unlocked before src is released and dst is returned for drawing.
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
            return "DiffuseLighting";
        }
    }
}
