    /*
     * Implements a displacement-map filter: each output pixel is copied from the first input at an
     * offset read from two chosen channels of the second input's pixel at the same place. Scale
     * and the two channel selectors are the only state. Their setters raise change notifications,
     * and the serialization pair stores them under fixed keys. Apply does the pixel work on locked
     * bitmaps with fixed-point arithmetic. GetDependencyRegion and GetDirtyRegion widen regions by
     * half the scale, so the painter requests and repaints enough area.
     */
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using ILOG.Diagrammer;
    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.Filters;
    using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// A <see cref="FilterEffect">filter effect</see> 
    /// that displaces each pixel of the object.
    /// </summary>
    [Serializable]
    public sealed class FeDisplacementMap : FilterEffect
    {
        /// <summary>
        /// Displacement scale in user-space units; Apply multiplies it by the transform's axis
        /// scales to get device pixels, and the region methods widen by half of it.
        /// </summary>
        float _scale;
        /// <summary>
        /// Channel of the map input whose byte drives horizontal displacement; _yChannel does the
        /// same vertically.
        /// </summary>
        Channel _xChannel;
        Channel _yChannel;

        /// <summary>
        /// Creates a displacement map with the default parameters ( <see cref="XChannel"/> &amp; 
        /// <see cref="YChannel"/> = A and <see cref="Scale"/> = 0).
        /// </summary>
        public FeDisplacementMap() : this(Channel.Alpha, Channel.Alpha, 0)
        {
        }

        /// <summary>
        /// Creates a displacement map with specific parameters.
        /// </summary>
        /// <param name="xChannel">The <see cref="XChannel"/> to use</param>
        /// <param name="yChannel">The <see cref="YChannel"/> to use</param>
        /// <param name="scale">The <see cref="Scale"/> to use</param>
        public FeDisplacementMap(Channel xChannel, Channel yChannel, float scale)
        {
            _scale = scale;
            _xChannel = xChannel;
            _yChannel = yChannel;
        }


        #region Serialization support

        /// <summary>
        /// Reads the values back under the same keys GetObjectData writes, so a key renamed on one
        /// side stops stored filters from deserializing.
        /// </summary>
        internal FeDisplacementMap(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _scale = info.GetSingle("scale");
            _xChannel = (Channel)info.GetValue("xChannel", typeof(Channel));
            _yChannel = (Channel)info.GetValue("yChannel", typeof(Channel));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("scale", _scale);
            info.AddValue("xChannel", _xChannel);
            info.AddValue("yChannel", _yChannel);
        }

        #endregion

        /// <summary>
        /// Scale factor for the displacement.
        /// </summary>
        /// <value>
        /// By default this value is 0.
        /// </value>
        [DefaultValue(0f), LocalizedCategory("Appearance"), LocalizedDescription("FeDisplacementMap_ScaleDescription")]
        public float Scale
        {
            get
            {
                return _scale;
            }

            set
            {
                // Notifications fire only on a real change, and the OnChanging/OnChanged pair
                // brackets the assignment.
                if (_scale != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _scale = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Indicates the input image that must be used to displace the target image horizontally..
        /// </summary>
        /// <value/>
        /// <remarks>
        /// This value must be one of <see cref="Channel"/>.
        /// 
        /// By default, this value is <see cref="Channel.Alpha"/>.
        /// </remarks>
        [DefaultValue(Channel.Alpha), LocalizedCategory("Appearance"), LocalizedDescription("FeDisplacementMap_XChannelDescription")]
        public Channel XChannel
        {
            get
            {
                return _xChannel;
            }

            set
            {
                if (_xChannel != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _xChannel = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Indicates the input image that must be used to displace the target image vertically.
        /// </summary>
        /// <value/>
        /// <remarks>
        /// This value must be one of <see cref="Channel"/>.
        /// 
        /// By default, this value is <see cref="Channel.Alpha"/>.
        /// </remarks>
        [DefaultValue(Channel.Alpha), LocalizedCategory("Appearance"), LocalizedDescription("FeDisplacementMap_YChannelDescription")]
        public Channel YChannel
        {
            get
            {
                return _yChannel;
            }

            set
            {
                if (_yChannel != value)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _yChannel = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }        
        }

        #region FilterEffect members

        /// <see cref="FilterEffect.Apply"/>
        internal override unsafe Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            // The map is the second source, so both inputs are required and fewer than two is an
            // argument error.
            if (sources == null || sources.Length < 2)
            {
                throw new System.ArgumentException("should have 2 sources");
            }

            Rectangle rect = GetRegionOfInterest(context);
            // An empty region of interest yields null instead of a zero-sized bitmap.
            if ((rect.Width == 0) || (rect.Height == 0))
            {
                return null;
            }

            // rw and rwMap are passed by reference to CreateCompatibleBitmap and then serve as the
            // rectangles locked on each compatible bitmap.
            Rectangle rw = In.GetRegionOfInterest(context);
            Rectangle rwMap = Inputs[1].GetRegionOfInterest(context);

            Bitmap sourceBm1 = CreateCompatibleBitmap(sources[0], ref rw, rect);
            Bitmap sourceBm2 = CreateCompatibleBitmap(sources[1], ref rwMap, rect);
            Bitmap bm = new Bitmap(
                rect.Width,
                rect.Height,
                PixelFormat.Format32bppPArgb);

            BitmapData bmdDestination = bm.LockBits(
                new Rectangle(0, 0, bm.Width, bm.Height),
                ImageLockMode.WriteOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData bmdSource1 = sourceBm1.LockBits(rw, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);

            BitmapData bmdSource2;
            // When both inputs are the same object, the map rows are read from the first source's
            // locked data instead of locking a second time.
            if (this.In == this.Inputs[1])
            {
                bmdSource2 = bmdSource1;
            }
            else
            {
                bmdSource2 = sourceBm2.LockBits(rwMap, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            }

            // Elements are M11, M12, M21, M22 in that order; l and w are the transform's scale
            // along x and y, so for an identity transform both are 1 and Scale acts as a pixel
            // distance.
            Matrix m = context.Transform;
            float dx = m.Elements[0];
            float dy = m.Elements[3];
            float cx = m.Elements[1];
            float cy = m.Elements[2];

            float l = (float)Math.Sqrt(dx * dx + cy * cy);
            float w = (float)Math.Sqrt(dy * dy + cx * cx);

            float sx = _scale * l;
            float sy = _scale * w;

            // Converts the scale to fixed point with 15 fractional bits (0x8000 is 1.0) per map
            // step of 1/255; the base subtracts the offset of the mid value 127.5, so byte 0 pulls
            // from about -scale/2 and byte 255 from about +scale/2. With Scale 10 and an identity
            // transform: xScale = 1285 and xBase = -163838; byte 255 gives 163837 >> 15 = 4, byte
            // 0 gives -5, and byte 128 gives 0.
            int xScale = (int)(sx / 255.0 * 0x8000 + 0.5);
            int xBase = (int)(-0.5 * 0xFF * xScale - 0.5);

            int yScale = (int)(sy / 255.0 * 0x8000 + 0.5);
            int yBase = (int)(-0.5 * 0xFF * yScale - 0.5);

            Channel sx1 = _xChannel;
            Channel sy1 = _yChannel;
            int xOffset;
            // In 32bpp ARGB pixel memory the bytes are ordered blue, green, red, alpha, giving
            // offsets 0, 1, 2 and 3; Alpha and any other value not listed read byte 3.
            switch (sx1)
            {
                case Channel.Red:
                    xOffset = 2;
                    break;
                case Channel.Blue:
                    xOffset = 0;
                    break;
                case Channel.Green:
                    xOffset = 1;
                    break;
                default:
                    xOffset = 3;
                    break;
            }

            int yOffset;
            switch (sy1)
            {
                case Channel.Red:
                    yOffset = 2;
                    break;
                case Channel.Blue:
                    yOffset = 0;
                    break;
                case Channel.Green:
                    yOffset = 1;
                    break;
                default:
                    yOffset = 3;
                    break;
            }

            int width = rect.Width;
            int height = rect.Height;

            // Displaced coordinates are checked against the first source's locked size, which may
            // differ from the destination size.
            int sourceWidth = bmdSource1.Width;
            int sourceHeight = bmdSource1.Height;

            // Now, apply the filter
            for (int y = 0; y < height; y++)
            {
                // The map pointers walk the same row y as the destination, so the map is sampled
                // at the output pixel's own position; each step advances 4 bytes, one pixel.
                byte* xp = GetRowStartData(bmdSource2, y) + xOffset;
                byte* yp = GetRowStartData(bmdSource2, y) + yOffset;
                byte* d = GetRowStartData(bmdDestination, y);
                for (int x = 0; x < width; x++)
                {
                    byte rmx = *xp;
                    byte rmy = *yp;

                    int rpx = xScale * rmx + xBase;
                    int rpy = yScale * rmy + yBase;

                    // The arithmetic shift rounds toward negative infinity, which is why byte 0 in
                    // the example gives -5 rather than -4.
                    int wx = x + (rpx >> 15);
                    int wy = y + (rpy >> 15);

                    // Samples that fall outside the first source become fully transparent black,
                    // with all four bytes zero.
                    if (wx < 0 || wx >= sourceWidth || wy < 0 || wy >= sourceHeight)
                    {
                        *((int*)d) = 0;
                    }
                    else
                    {
                        // Copies the whole 32-bit pixel, so offsets are whole pixels with no
                        // blending or interpolation.
                        byte* ps = GetRowStartData(
                            bmdSource1,
                            wy) + 4 * wx;
                        *((int*)d) = *((int*)ps);
                    }

                    xp += 4;
                    yp += 4;
                    d += 4;
                }
            }

            // Unlocking comes before the compatible bitmaps are disposed below.
            sourceBm1.UnlockBits(bmdSource1);
            if (sourceBm2 != sourceBm1)
            {
                sourceBm2.UnlockBits(bmdSource2);
            }
            bm.UnlockBits(bmdDestination);

            // Both the first source's compatible bitmap and the map bitmap are disposed here.
            DisposeCompatibleBitmap(sourceBm1, sources[0]);
            DisposeCompatibleBitmap(sourceBm2, sources[1]);
                        
            return bm;
        }

        /// <summary>
        /// Requires at least two inputs, matching the check at the start of Apply.
        /// </summary>
        internal override bool HasValidInputCount()
        {
            return Inputs.Count >= 2;
        }

        internal override int InputCount
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Only the first input is displaced, so its needed area grows by half the scale on each
        /// side and is clipped to the user-space bounds; any other index, such as the map, is read
        /// at the output position and keeps the region unchanged.
        /// </summary>
        internal override Rectangle2D GetDependencyRegion(
            FilterPaintContext context,
            Rectangle2D outRegion,
            int srcIndex)
        {
            if (srcIndex == 0)
            {
                outRegion = new Rectangle2D(
                    outRegion.X - _scale / 2,
                    outRegion.Y - _scale / 2,
                    outRegion.Width + _scale,
                    outRegion.Height + _scale);

                outRegion.Intersect(GetUserSpaceBounds(context));
            }

            return outRegion;
        }

        internal override Rectangle2D GetDirtyRegion(
            FilterPaintContext context,
            Rectangle2D outRegion)
        {
            // A change in the input can move pixels up to half the scale away; for example, region
            // (10, 10, 20, 20) with Scale 4 becomes (8, 8, 24, 24) before clipping.
            outRegion = new Rectangle2D(
                outRegion.X - _scale / 2,
                outRegion.Y - _scale / 2,
                outRegion.Width + _scale,
                outRegion.Height + _scale);

            outRegion.Intersect(GetUserSpaceBounds(context));
            return outRegion;
        }

        /// <summary>
        /// Returns a string representation of this filter.
        /// </summary>
        /// <returns/>
        public override string ToString()
        {
            // Produces, for example, DisplacementMap (Red,Green,10).
            return "DisplacementMap (" +
                _xChannel + "," + _yChannel + "," + _scale + ")";
        }
                
        #endregion
    }
}
