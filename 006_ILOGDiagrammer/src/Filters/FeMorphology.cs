using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using ILOG.Diagrammer.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Performs "fat" or "thin" filter primitive for the grayscale maximum
    /// and minimum operations on the pixels of an input image.
    /// </summary>
    [Serializable]
    public sealed class FeMorphology : FilterEffect
    {
        MorphologyOperator _operator;
        int _radiusX;
        int _radiusY;

        /// <summary>
        /// Creates a default instance of this class.
        /// </summary>
        public FeMorphology(): this(MorphologyOperator.Erode, 0, 0)
        {
        }

        /// <summary>
        /// Creates an instance of this class is initialized with the given values.
        /// </summary>
        /// <param name="operation">The type of operation to set.</param>
        /// <param name="radiusX">The horizontal radius to set.</param>
        /// <param name="radiusY">The vertical radius to set.</param>
        public FeMorphology(MorphologyOperator operation, int radiusX, int radiusY)
        {
            // The radii are assigned through the properties, so a negative argument throws here
            // just as it does for the setters.
            this.RadiusX = radiusX;
            this.RadiusY = radiusY;
            this._operator = operation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeMorphology"/> class 
        /// with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or
        /// destination.</param>
        internal FeMorphology(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key names and types must stay identical to those written in GetObjectData, or
            // saved filters will fail to load.
            _operator = (MorphologyOperator)info.GetValue("operator", typeof(MorphologyOperator));
            _radiusX = info.GetInt32("radiusX");
            _radiusY = info.GetInt32("radiusY");
        }

        /// <summary>
        /// Called by serialization to collect values to save a object graph.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or
        /// destination.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base data is written first, and each key here must match the deserialization
            // constructor.
            info.AddValue("operator", _operator);
            info.AddValue("radiusX", _radiusX);
            info.AddValue("radiusY", _radiusY);
        }

        /// <summary>
        /// Gets or sets the type of the morphology operation.
        /// </summary>
        /// <value>The type of the morphology operation.</value>
        [LocalizedDescription("FeMorphology_OperatorDescription")]
        [DefaultValue(MorphologyOperator.Erode)]
        [LocalizedCategory("Appearance")]
        public MorphologyOperator Operator
        {
            get { return _operator; }
            set
            {
                // Change events fire only for a real change, so setting the same value does not
                // invalidate the appearance.
                if (value != _operator)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _operator = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets the X radius.
        /// </summary>
        /// <value>The X radius.</value>
        /// <exception cref="System.ArgumentException">
        /// value is negative.
        /// </exception>
        [LocalizedDescription("FeMorphology_RadiusXDescription")]
        [DefaultValue(0)]
        [LocalizedCategory("Appearance")]
        public int RadiusX
        {
            get { return _radiusX; }
            set
            {
                // Zero is allowed and gives a 1-pixel kernel, which copies the source unchanged.
                // Only negative values are rejected.
                if (value < 0)
                    throw new ArgumentException("value must be greater than zero");
                if (value != _radiusX)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _radiusX = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Y radius.
        /// </summary>
        /// <value>The Y radius.</value>
        /// <exception cref="System.ArgumentException">
        /// value is negative.
        /// </exception>
        [LocalizedDescription("FeMorphology_RadiusYDescription")]
        [DefaultValue(0)]
        [LocalizedCategory("Appearance")]
        public int RadiusY
        {
            get { return _radiusY; }
            set
            {
                // Zero is allowed here as well, and only negative values are rejected.
                if (value < 0)
                    throw new ArgumentException("value must be greater than zero");
                if (value != _radiusY)
                {
                    OnChanging(StyleChangeType.Appearance);
                    _radiusY = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Produces the eroded or dilated output for the current region of interest, or null when
        /// that region has no area. The source is converted to a 32bpp premultiplied bitmap first,
        /// because all three kernels walk raw 4-byte pixels.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            if(sources == null || sources.Length < 1)
                throw new ArgumentException("should have 1 source");
            // A zero-width or zero-height region returns null before any bitmap is locked or
            // allocated, so callers must accept a null result.
            Rectangle region = GetRegionOfInterest(context);
            if (region.Width == 0 || region.Height == 0) 
            {
				return null; // empty result
			}
            Rectangle inRegion = this.In.GetRegionOfInterest(context);

            /* Convert bitmap to 32bppPArgb */
            Bitmap srcBitmap = FilterEffect.CreateCompatibleBitmap(sources[0],
                ref inRegion, region);

            // For filter primitives, the coordinate system used for attributes
            // 'radiusX' and 'radiusY' is not the user coordinate system used by the 
            //   referenced 'in' nor current user coordinate system for the filter 
            //   primitive. Instead, the coordinate system for 'radiusX' and 'radiusY' 
            //   is defined by applying the transformation which is in effect for the 
            //   'in' attribute and then applying the transformation matrix defined by 
            //   the 'primitiveUnits' attribute.
            // So we have, Tfilter = inverse(FilterStackEffectTransform) * FilterTransform
            //             U = Tfilter * V
            // where U and V are coordinates in device space.
            Matrix f = context.Transform;
            // The radii are given in filter units and must be turned into device pixels. Each
            // radius is scaled by the length of the matching transformed basis vector, so rotation
            // or shear does not shrink it.
            float fxx = f.Elements[0];
            float fyy = f.Elements[3];
            float fxy = f.Elements[1];
            float fyx = f.Elements[2];
            float fLenX = (float)Math.Sqrt(fxx * fxx + fyx * fyx);
            float fLenY = (float)Math.Sqrt(fyy * fyy + fxy * fxy);
            float fRadiusX = _radiusX;
            float fRadiusY = _radiusY;
            // The radius is rounded to whole pixels because the kernels only work on integer
            // offsets. For example, a radius of 2 under a uniform scale of 1.5 becomes 3 device
            // pixels, which gives a kernel 7 pixels wide. Math.Round rounds halves to even, so 2.5
            // becomes 2.
            fRadiusX = (float)Math.Round(fRadiusX * fLenX);
            fRadiusY = (float)Math.Round(fRadiusY * fLenY);
            GetBounds(context);
            int width = region.Width;
			int height = region.Height;
            Bitmap dst;
            // The fast kernels need a prefix, a middle and a suffix of the row or column, so they
            // require width > 2*radiusX and height > 2*radiusY. Any smaller region goes to the
            // brute-force version, which has no such precondition.
            if (width <= 2.0f * fRadiusX || height <= 2.0f * fRadiusY) 
            {
                // We can't use the fast method.
                dst = SlowErodeDilate(srcBitmap, region, inRegion,
                    (int)fRadiusX, (int)fRadiusY);
            }
            else if ((int)_operator == (int)MorphologyOperator.Erode) 
            {
                dst = FastErode(srcBitmap, region, inRegion,
                    (int)fRadiusX, (int)fRadiusY);
            }
            else 
            {
                dst = FastDilate(srcBitmap, region, inRegion,
                    (int)fRadiusX, (int)fRadiusY);
            }
            // The converted copy is released only after the chosen kernel has returned, because
            // every kernel reads straight from its locked bits.
            FilterEffect.DisposeCompatibleBitmap(srcBitmap, sources[0]);
            return dst;
        }
  
        /// <summary>
        /// Grows the requested region to cover every source pixel the kernel can reach, then clips
        /// it to the filter's user-space bounds.
        /// </summary>
        internal override Rectangle2D GetDependencyRegion(FilterPaintContext context,
            Rectangle2D outRegion,
            int index)
        {
		    Matrix m = context.Transform;
			float fxx = m.Elements[0];
			float fyy = m.Elements[3];
			float fxy = m.Elements[1];
			float fyx = m.Elements[2];
			float fLenX = (float)Math.Sqrt(fxx * fxx + fyx * fyx);
			float fLenY = (float)Math.Sqrt(fyy * fyy + fxy * fxy);
			float fRadiusX = _radiusX;
			float fRadiusY = _radiusY;
			// The radius is rounded in device space and then divided back into user units, so the
			// margin matches the pixel radius that Apply actually uses. For example, a radius of 2
			// at scale 1.5 becomes 3 px, and 3 / 1.5 = 2 user units.
			fRadiusX = (float)Math.Round(fRadiusX * fLenX);
			fRadiusY = (float)Math.Round(fRadiusY * fLenY);
			fRadiusX = fRadiusX / fLenX;
			fRadiusY = fRadiusY / fLenY;
            // The region grows by twice the radius on each side: X moves left by 2r and Width
            // grows by 4r. With r = 2, a 10-wide region becomes 18 wide before clipping.
            outRegion.X -= 2.0f * fRadiusX;
            outRegion.Y -= 2.0f * fRadiusY;
            outRegion.Width += 4.0f * fRadiusX;
            outRegion.Height += 4.0f * fRadiusY;
            outRegion.Intersect(GetUserSpaceBounds(context));
            return outRegion;
        }

        /// <summary>
        /// A change to an input pixel affects output within the same kernel reach, so the dirty
        /// region is computed with the same expansion as the dependency region.
        /// </summary>
        internal override Rectangle2D GetDirtyRegion(
            FilterPaintContext context,
            Rectangle2D outRegion)
        {
            return GetDependencyRegion(context, outRegion, 0);
        }

        /* A helper used by SlowErodeDilate(); one row data is copied from src
         * into a a row of size dstwidth - 2*borderSize at dst + borderSize. The
         * data at dst pointer is preceded and followed by 'borderSize' pixels all of which
         * are set to zero.
         * 'row' gives the row number in src to be fetched. Rows outside of src are
         * filled with zeros.
         */
        static unsafe void GetRowData(int row, byte* dst,
            int dstwidth, int borderw, BitmapData src)
        {
            // Fills one padded ring-buffer row: borderw zero pixels, then one source row, then
            // borderw zero pixels. The caller must supply a destination of at least 4 * (src.Width
            // + 2 * borderw) bytes.
            int width = src.Width;
            int height = src.Height;
            // Rows above or below the source become all-zero rows. Zero padding means erosion
            // pulls pixels near the edge toward transparent black, while dilation is not affected,
            // because 0 never exceeds a byte.
            if (row < 0 || row >= height)
            {
                // fill the dst with zeros
                GetRowStartData(src, 0);
                // The fill length is a whole padded row, so the zero row replaces both the borders
                // and the body.
                memset(dst, 0, 4 * (width + 2 * borderw));
                return;
            }

            byte* srcRowData = GetRowStartData(src, row);

            // fill the first borderSize pixel with zeros
            memset(dst, 0, 4 * borderw);
            dst += 4 * borderw;
            // copy the src row data
            memcpy(dst, srcRowData, 4 * width);
            dst += 4 * width;
            srcRowData += 4 * width;
            // fill the last borderSize pixel with zeros
            memset(dst, 0, 4 * borderw);
        }

        // Filters the input with a morphology filter using a box-convolution
        // for the given x- and y-radii.
        private unsafe Bitmap SlowErodeDilate(Bitmap srcBitmap, Rectangle effectRegion, Rectangle inRegion, int radiusX, int radiusY)
        {
            // Computes the minimum or maximum of each channel by scanning the whole C x R window
            // for every output pixel, at a cost of O(C*R) per pixel. Because it reads from a
            // zero-padded copy, it works for any region size, including regions no wider than the
            // kernel.
            int width = effectRegion.Width;
            int height = effectRegion.Height;
            int C = 2 * radiusX + 1; // kernel width
            int R = 2 * radiusY + 1; // kernel height
            Bitmap dstBitmap = new Bitmap(effectRegion.Width, effectRegion.Height, PixelFormat.Format32bppPArgb);
            bool erode = this._operator == MorphologyOperator.Erode;
            // Ring buffer of R rows, each padded with (C - 1) / 2 zero pixels on either side,
            // so that the whole kernel window can be fetched without bounds checks.
            int PADDED_WIDTH = width + C - 1;
            // The source is locked with inRegion while the loops index up to effectRegion's width,
            // so inRegion must be at least as large as the effect region.
            BitmapData srcData = srcBitmap.LockBits(inRegion, ImageLockMode.ReadOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData dstData = dstBitmap.LockBits(new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            // This scratch bitmap holds exactly R padded rows. It serves as a ring buffer, so
            // memory stays at one kernel height whatever the image height.
            Bitmap paddedBitmap = new Bitmap(PADDED_WIDTH, R, PixelFormat.Format32bppPArgb);
            BitmapData paddedData = paddedBitmap.LockBits(new Rectangle(0, 0, PADDED_WIDTH, R),
                ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb);

            // Fetch the first set of R rows padded horizontally (C - 1)/2 on either side. The remaining rows will
            // be fetched as we apply the kernel.
            int row = -((R - 1) / 2);
            // Before the first output row is made, the buffer holds source rows -radiusY through
            // +radiusY. The negative rows are zero-filled, which centres the window on output row
            // 0.
            byte*[] paddedRowPtr = new byte*[R];
            for (int y = 0;y < R; y++) 
            {
				paddedRowPtr[y] = GetRowStartData(paddedData, y);
				GetRowData(row,
                    GetRowStartData(paddedData, y), width + C - 1, (C - 1) / 2, srcData);
				row++;
			}

            // Outer loop on real image's height.
            for (int yy = 0; yy < height; yy++)
            {
                byte* dp = GetRowStartData(dstData, yy);
                // Inner Loop on real image's width for each row
                if (erode) 
                {
                    for (int xx = 0;xx < width; xx++)
                    {
                        // Erosion starts each channel at 255 so that any pixel in the window can
                        // only lower it.
                        byte mR = 255;
                        byte mG = 255;
                        byte mB = 255;
                        byte mA = 255;
                        // Sliding kernel window on the rows
                        for (int y = 0;y < R; y++)
                        {

                            // Padded column xx is the left edge of the window centred on source
                            // column xx, because the padding shifts every source pixel right by
                            // radiusX.
                            byte* sp = paddedRowPtr[y] + 4 * xx;

                            // Sliding kernel window on a row
                            for (int x = 0; x < C; x++) 
                            {
						        // The channels are handled independently, so the result can
						        // combine bytes from different pixels. Since each channel is
						        // treated alike, the byte order within a pixel does not matter
						        // here.
						        if (sp[0] < mR)
						            mR = sp[0];
						        if (sp[1] < mG)
						            mG = sp[1];
						        if (sp[2] < mB)
						            mB = sp[2];
						        if (sp[3] < mA)
						            mA = sp[3];
						        sp += 4;
					        }
				        }
                        // write the minimum in the dst row.
                        dp[0] = mR;
                        dp[1] = mG;
                        dp[2] = mB;
                        dp[3] = mA;
                        dp += 4;
                    }
                }
                else
                {
                    for (int xx = 0;xx < width; xx++)
                    {
                        // Dilation starts each channel at 0 so that any pixel in the window can
                        // only raise it.
                        byte mR = 0;
                        byte mG = 0;
                        byte mB = 0;
                        byte mA = 0;
                        // Sliding kernel window on the rows
                        for (int y = 0;y < R; y++)
                        {
                            byte* sp = paddedRowPtr[y] + 4 * xx;
                            // Sliding kernel window on a row
                            for (int x = 0; x < C; x++)
                            {
						        if (sp[0] > mR)
						            mR = sp[0];
						        if (sp[1] > mG)
						            mG = sp[1];
						        if (sp[2] > mB)
						            mB = sp[2];
						        if (sp[3] > mA)
						            mA = sp[3];
						        sp += 4;
					        }
				        }
                        // write the maximum in the dst row.
                        dp[0] = mR;
                        dp[1] = mG;
                        dp[2] = mB;
                        dp[3] = mA;
                        dp += 4;
                    }
                }
                // If the kernel has more than one row, rotate the pointers.
                if (R > 1)
                {
                    // The row pointers are shifted so that index 0 is always the top row of the
                    // window. The scan loops above depend on this order.
                    for (int i = 0; i < R - 1; i++)
                    {
                        paddedRowPtr[i] = paddedRowPtr[i + 1];
                    }
                }
                {
                    // The freed slot is the physical row that held the oldest window row. The rows
                    // were loaded into slots 0..R-1 in order, and one row is retired per output
                    // row, so the oldest one is in slot yy % R.
                    paddedRowPtr[R - 1] = GetRowStartData(paddedData, yy % R);
                    // After the last output rows, this can fetch rows past the source height.
                    // GetRowData turns those into zero rows.
                    GetRowData(row,
                        paddedRowPtr[R - 1],
                        width + C - 1,
                        (C - 1) / 2, srcData);
                    row++;
                }
            }
            // Unlocking must happen before the bitmaps are returned or disposed. Otherwise GDI+
            // keeps the buffers pinned and later drawing fails.
            dstBitmap.UnlockBits(dstData);
            srcBitmap.UnlockBits(srcData);
            paddedBitmap.UnlockBits(paddedData);
            paddedBitmap.Dispose();
            return dstBitmap;
        }

        // Used to find the maximum when the image is dilated
        private static bool IsBetterDilate(
            byte v1,
            byte v2)
        {
            // The ">=" moves a tie to the newer index. The tracked extremum then stays in the
            // window longer, which triggers fewer full rescans.
            return (v1 >= v2);
        }

        // Used to find the minimum when the image is eroded
        private static bool IsBetterErode(
            byte v1,
            byte v2)
        {
            // The "<=" moves a tie to the newest slot, so the stored minimum index leaves the
            // window as late as possible, which cuts down on rescans.
            return (v1 <= v2);
        }

        /* Filters the input with an erosion operator using a van Herk / Gil Werman
         * algorithm for the given x- and y-radii.
         * This is a O(1) complexity algorithm for a single pixel operation. This complexity
         * is independent of the kernel size.
         */
        private static unsafe Bitmap FastErode(Bitmap srcBitmap, Rectangle effectRegion,
            Rectangle inRegion, int radiusX, int radiusY)
        {
            // This is a separable erosion. It first takes a 1-D minimum along each row, writing
            // into dst, and then a 1-D minimum down each column of dst, in place. The minimum over
            // a rectangle equals the minimum of the row minima, so this matches the C x R kernel.
            // Callers must ensure width > 2*radiusX and height > 2*radiusY.
            int width = effectRegion.Width;
            int height = effectRegion.Height;
            int C = 2 * radiusX + 1; // kernel width
            int R = 2 * radiusY + 1; // kernel height
            Bitmap dstBitmap = new Bitmap(effectRegion.Width, effectRegion.Height, PixelFormat.Format32bppPArgb);
            BitmapData srcData = srcBitmap.LockBits(inRegion, ImageLockMode.ReadOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData dstData = dstBitmap.LockBits(new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            // These arrays hold one circular window per channel. For each channel, r* is the slot
            // that holds the current extremum and m* is its value. When that slot is overwritten,
            // the whole window is rescanned.
            byte[] aA = new byte[C];
            byte[] aR = new byte[C];
            byte[] aG = new byte[C];
            byte[] aB = new byte[C];
            byte mA;
            byte mR;
            byte mG;
            byte mB;
            byte uA;
            byte uR;
            byte uG;
            byte uB;
            int rA;
            int rR;
            int rG;
            int rB;
            int p;

            // First phase of van Herk and Gil Werman algorithm : Apply C length erosion operator on each row.
            for (int y = 0; y < height; y++)
            {
                // initialization; p = window position; doing prefixes for the first pixel of the first window
                rA = (rR = (rG = (rB = (p = 0))));
                byte* sp = GetRowStartData(srcData, y);
                byte* dp = GetRowStartData(dstData, y);
                // Tracking the methods where the window elements are minimum.
                // Create prefix for first window.
                mA = sp[3];
                mR = sp[2];
                mG = sp[1];
                mB = sp[0];
                sp += 4;
                aA[0] = mA;
                aR[0] = mR;
                aG[0] = mG;
                aB[0] = mB;
                for (int xx = 1; xx <= radiusX; xx++)
                {
                    // At each stage, populate the aA, aR, aG, aB arrays from left to right inside
                    // the kernel region. Note the arrays have size C.
                    // Track the minimum indices in the arrays. For ex : rA is the current array index
                    // at which erosion takes place.  mR is the current minimum in the aR [] array.
                    // Similarly track mG, mB, mA and rG, rB, rA for other methods.

                    // Temporary variables. Whenever a new pixel is fetched , it is fetched into 
                    // uA, uR, uG, uB. These 4 results in all the A, R, G and B components of the
                    // incoming pixel. It is eroded with a minimum member to find the local 
                    // minimum in that window.
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
                    aA[xx] = uA;
                    aR[xx] = uR;
                    aG[xx] = uG;
                    aB[xx] = uB;
                    // Track minimum indices in the arrays.
                    if (IsBetterErode(uA, mA))
                    {
                        mA = uA;
                        rA = xx;
                    }
                    if (IsBetterErode(uR, mR))
                    {
                        mR = uR;
                        rR = xx;
                    }
                    if (IsBetterErode(uG, mG))
                    {
                        mG = uG;
                        rG = xx;
                    }
                    if (IsBetterErode(uB, mB))
                    {
                        mB = uB;
                        rB = xx;
                    }
                }
                // The first output pixel is written after radiusX+1 samples have been seen.
                dp[3] = mA;
                dp[2] = mR;
                dp[1] = mG;
                dp[0] = mB;
                dp += 4;

                // Output pixels 1..radiusX each add one sample to the right edge without dropping
                // any. The window grows until it fills all C slots: after this loop, slots
                // 0..2*radiusX are full.
                for (int xx = 1; xx <= radiusX; xx++)
                {
                    // Same as above except that all the positions are changed relative to the indices in erosion function.
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
                    // The extremum is reloaded from its slot, because m* may have been overwritten
                    // by a different channel's logic. The slot is the authoritative value.
                    mA = aA[rA];

                    aA[(radiusX + xx)] = uA;
                    if (IsBetterErode(uA, mA))
                    {
                        mA = uA;
                        rA = (radiusX + xx);
                    }
                    mR = aR[rR];
                    aR[(radiusX + xx)] = uR;
                    if (IsBetterErode(uR, mR))
                    {
                        mR = uR;
                        rR = (radiusX + xx);
                    }
                    mG = aG[rG];
                    aG[(radiusX + xx)] = uG;
                    if (IsBetterErode(uG, mG))
                    {
                        mG = uG;
                        rG = (radiusX + xx);
                    }
                    mB = aB[rB];
                    aB[(radiusX + xx)] = uB;
                    if (IsBetterErode(uB, mB))
                    {
                        mB = uB;
                        rB = (radiusX + xx);
                    }
                    dp[3] = mA;
                    dp[2] = mR;
                    dp[1] = mG;
                    dp[0] = mB;
                    dp += 4;
                }
                // This is the steady state. Slot p always holds the oldest sample, which is
                // exactly the one leaving the window. Since p starts at 0 and the first fill wrote
                // slots in order, p cycles through the oldest positions.
                for (int xx = (radiusX + 1); xx <= (width - 1 - radiusX); xx++)
                {
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
                    // The incoming sample overwrites the outgoing one before the extremum test.
                    // Because of this, a rescan triggered by rA == p already sees the new value.
                    aA[p] = uA;
                    aR[p] = uR;
                    aG[p] = uG;
                    aB[p] = uB;

                    // The index at which erosion takes place is rA.
                    // While traversing from left to right in an array, if the index == p, then 
                    // the previous minimum should be thrown away. Since this minimum belonged to the kernel
                    // window that should have slided out. Now that the new minimum is chosen in its place,
                    // it is necessary to compare the incoming pixel values with all the other values in the 
                    // array with indices from left to right.
                    if (rA == p)
                    {
                        mA = aA[0];
                        rA = 0;
                        for (int i = 1; i < C; i++)
                        {
                            uA = aA[i];
                            if (IsBetterErode(uA, mA))
                            {
                                mA = uA;
                                rA = i;
                            }
                        }
                    }
                    else
                    {
                        // If the current pixel is better than the present minimum, replace.
                        mA = aA[rA];
                        if (IsBetterErode(uA, mA))
                        {
                            mA = uA;
                            rA = p;
                        }
                    }

                    // Repeat the process for R, G and B
                    if (rR == p)
                    {
                        mR = aR[0];
                        rR = 0;
                        for (int i = 1; i < C; i++)
                        {
                            uR = aR[i];
                            if (IsBetterErode(uR, mR))
                            {
                                mR = uR;
                                rR = i;
                            }
                        }
                    }
                    else
                    {
                        mR = aR[rR];
                        if (IsBetterErode(uR, mR))
                        {
                            mR = uR;
                            rR = p;
                        }
                    }
                    if (rG == p)
                    {
                        mG = aG[0];
                        rG = 0;
                        for (int i = 1; i < C; i++)
                        {
                            uG = aG[i];
                            if (IsBetterErode(uG, mG))
                            {
                                mG = uG;
                                rG = i;
                            }
                        }
                    }
                    else
                    {
                        mG = aG[rG];
                        if (IsBetterErode(uG, mG))
                        {
                            mG = uG;
                            rG = p;
                        }
                    }
                    if (rB == p)
                    {
                        mB = aB[0];
                        rB = 0;
                        for (int i = 1; i < C; i++)
                        {
                            uB = aB[i];
                            if (IsBetterErode(uB, mB))
                            {
                                mB = uB;
                                rB = i;
                            }
                        }
                    }
                    else
                    {
                        mB = aB[rB];
                        if (IsBetterErode(uB, mB))
                        {
                            mB = uB;
                            rB = p;
                        }
                    }

					dp[3] = mA;
                    dp[2] = mR;
                    dp[1] = mG;
                    dp[0] = mB;
                    dp += 4;

                    // Rotate p around the array boundaries.
                    p = (p + 1) % C;
                }

                // Suffixes
                // This phase involves having defined a |window| - 2 * radiusX rows.
                // Fast iteration is not possible because the kernel window will go out
                // beyond the array and will need to be wrapped around.
                
				int dx;
                // dx is the slot written most recently, which is the newest sample still in the
                // window. A rescan starts from it because it never leaves during the suffix.
                if (p == 0)
                {
                    dx = C - 1;
                }
                else
                {
                    dx = (p - 1);
                }

                // fe counts the samples still valid in the shrinking window. It starts at C-1 and
                // drops by one for each suffix pixel, since no new samples arrive past the row
                // end.
                int fe = C - 1;
                for (int xx = width - radiusX; xx < width; xx++)
                {
					// q is the oldest slot that remains after slot p drops out. The rescan walks
					// forward from q around the circular array.
					int q = (p + 1) % C;
					// There is no incoming sample here. A rescan is needed only when the slot
					// holding the extremum is the one leaving. Otherwise the stored extremum is
					// still inside the window.
					if (rA == p)
					{
						mA = aA[dx];
						int fl = q;
						for (int i = 1; i < fe; i++)
						{
							uA = aA[fl];
							if (IsBetterErode(uA, mA))
							{
								mA = uA;
								rA = fl;
							}
							fl = (fl + 1) % C;
						}
					}
					
					if (rR == p)
					{
						mR = aR[dx];
						int k = q;
						for (int i = 1; i < fe; i++)
						{
							uR = aR[k];
							if (IsBetterErode(uR, mR))
							{
								mR = uR;
								rR = k;
							}
							k = (k + 1) % C;
						}
					}
					
					if (rG == p)
					{
						mG = aG[dx];
						int n = q;
						for (int i = 1; i < fe; i++)
						{
							uG = aG[n];
							if (IsBetterErode(uG, mG))
							{
								mG = uG;
								rG = n;
							}
							n = (n + 1) % C;
						}
					}
					
					if (rB == p)
					{
						mB = aB[dx];
						int fp = q;
						for (int i = 1; i < fe; i++)
						{
							uB = aB[fp];
							if (IsBetterErode(uB, mB))
							{
								mB = uB;
								rB = fp;
							}
							fp = (fp + 1) % C;
						}
					}
					
					dp[3] = mA;
					dp[2] = mR;
					dp[1] = mG;
					dp[0] = mB;
					dp += 4;
					p = (p + 1) % C;
					// As an example, with radiusX = 2 (C = 5) the last two pixels see 4 and then 3
					// samples.
					fe -= 1;
                }
            }


            // Phase 2 of the algorithm.
            aA = new byte[R];
            aR = new byte[R];
            aG = new byte[R];
            aB = new byte[R];
            // Stride is used instead of 4*width because GDI+ rows can be padded, and the stride
            // can differ from the row width in bytes.
            int stride = dstData.Stride;
            for (int x = 0; x < width; x++)
            {
                // The input and output pointers start on the same column of dst, so the column
                // pass runs in place. The input pointer stays radiusY+1 rows ahead of the output
                // pointer. Each row is therefore copied into the window arrays before it is
                // overwritten.
                byte* iptr = GetRowStartData(dstData, 0) + 4 * x;
                byte* optr = GetRowStartData(dstData, 0) + 4 * x;
                p = 0;
                rA = 0;
                rR = 0;
                rG = 0;
                rB = 0;
                mA = iptr[3];
                mR = iptr[2];
                mG = iptr[1];
                mB = iptr[0];
                iptr += stride;
                aA[0] = mA;
                aR[0] = mR;
                aG[0] = mG;
                aB[0] = mB;

                // Prefix phase : Similar to the prefix phase above.
                for (int i = 1; i <= radiusY; i++)
                {
                    uA = iptr[3];
                    uR = iptr[2];
                    uG = iptr[1];
                    uB = iptr[0];
                    aA[i] = uA;
                    aR[i] = uR;
                    aG[i] = uG;
                    aB[i] = uB;
                    if (IsBetterErode(uA, mA))
                    {
                        mA = uA;
                        rA = i;
                    }
                    if (IsBetterErode(uR, mR))
                    {
                        mR = uR;
                        rR = i;
                    }
                    if (IsBetterErode(uG, mG))
                    {
                        mG = uG;
                        rG = i;
                    }
                    if (IsBetterErode(uB, mB))
                    {
                        mB = uB;
                        rB = i;
                    }
                    iptr += stride;
                }
                // Output row 0 is written only after rows 0..radiusY have been read into the
                // arrays, so the overwrite does not lose any input.
                optr[3] = mA;
                optr[2] = mR;
                optr[1] = mG;
                optr[0] = mB;
                optr += stride;
                for (int yy = 1; yy <= radiusY; yy++)
                {
                    int yyPrad = yy + radiusY;
                    uA = iptr[3];
                    mA = aA[rA];
                    aA[yyPrad] = uA;
                    if (IsBetterErode(uA, mA))
                    {
                        mA = uA;
                        rA = yyPrad;
                    }
                    uR = iptr[2];
                    mR = aR[rR];
                    aR[yyPrad] = uR;
                    if (IsBetterErode(uR, mR))
                    {
                        mR = uR;
                        rR = yyPrad;
                    }
                    uG = iptr[1];
                    mG = aG[rG];
                    aG[yyPrad] = uG;
                    if (IsBetterErode(uG, mG))
                    {
                        mG = uG;
                        rG = yyPrad;
                    }
                    uB = iptr[0];
                    mB = aB[rB];
                    aB[yyPrad] = uB;
                    if (IsBetterErode(uB, mB))
                    {
                        mB = uB;
                        rB = yyPrad;
                    }
                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    iptr += stride;
                    optr += stride;
                }
                // This is the steady column state. Slot p holds the oldest row, and it is replaced
                // by the row entering at the bottom of the window.
                for (int yy = radiusY + 1; yy <= (height - 1 - radiusY); yy++)
                {
                    uA = iptr[3];
                    uR = iptr[2];
                    uG = iptr[1];
                    uB = iptr[0];
                    aA[p] = uA;
                    aR[p] = uR;
                    aG[p] = uG;
                    aB[p] = uB;
                    if (rA == p)
                    {
                        mA = aA[0];
                        rA = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uA = aA[i];
                            if (IsBetterErode(uA, mA))
                            {
                                mA = uA;
                                rA = i;
                            }
                        }
                    }
                    else
                    {
                        mA = aA[rA];
                        if (IsBetterErode(uA, mA))
                        {
                            mA = uA;
                            rA = p;
                        }
                    }
                    // R
                    if (rR == p)
                    {
                        mR = aR[0];
                        rR = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uR = aR[i];
                            if (IsBetterErode(uR, mR))
                            {
                                mR = uR;
                                rR = i;
                            }
                        }
                    }
                    else
                    {
                        mR = aR[rR];
                        if (IsBetterErode(uR, mR))
                        {
                            mR = uR;
                            rR = p;
                        }
                    }
                    //G
                    if (rG == p)
                    {
                        mG = aG[0];
                        rG = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uG = aG[i];
                            if (IsBetterErode(uG, mG))
                            {
                                mG = uG;
                                rG = i;
                            }
                        }
                    }
                    else
                    {
                        mG = aG[rG];
                        if (IsBetterErode(uG, mG))
                        {
                            mG = uG;
                            rG = p;
                        }
                    }

                    // B
                    if (rB == p)
                    {
                        mB = aB[0];
                        rB = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uB = aB[i];
                            if (IsBetterErode(uB, mB))
                            {
                                mB = uB;
                                rB = i;
                            }
                        }
                    }
                    else
                    {
                        mB = aB[rB];
                        if (IsBetterErode(uB, mB))
                        {
                            mB = uB;
                            rB = p;
                        }
                    }

                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    optr += stride;
                    iptr += stride;
                    // As an example, with radiusY = 1 (R = 3) the slots cycle through 0, 1, 2, 0
                    // and so on.
                    p = (p + 1) % R;
                }

                // Postfix phase similar to phase above.
                int rd;
                // rd is the slot that received the last row read. During the tail rescan it serves
                // as the starting candidate, because it stays in the window to the end.
                if (p == 0)
                {
                    rd = 2 * radiusY;
                }
                else
                {
                    rd = p - 1;
                }
                int rdd;
                int rid = rd;
                // This is the count of rows still in the shrinking column window. It drops by one
                // for each of the last radiusY output rows.
                int n_rdpfe = R - 1;
                for (int yy = (height - radiusY); yy < height; yy++)
                {
                    rdd = (p + 1) % R;
                    if (rA == p)
                    {
                        mA = aA[rid];
                        int rk = rdd;
                        for (int i = 1; i < n_rdpfe; i++)
                        {
                            uA = aA[rk];
                            if (IsBetterErode(uA, mA))
                            {
                                mA = uA;
                                rA = rk;
                            }
                            rk = (rk + 1) % R;
                        }
                    }
                    if (rR == p)
                    {
                        mR = aR[rid];
                        int rh = rdd;
                        for (int i = 1; i < n_rdpfe; i++)
                        {
                            uR = aR[rh];
                            if (IsBetterErode(uR, mR))
                            {
                                mR = uR;
                                rR = rh;
                            }
                            rh = (rh + 1) % R;
                        }
                    }
                    if (rG == p)
                    {
                        mG = aG[rid];
                        int rg = rdd;
                        for (int i = 1; i < n_rdpfe; i++)
                        {
                            uG = aG[rg];
                            if (IsBetterErode(uG, mG))
                            {
                                mG = uG;
                                rG = rg;
                            }
                            rg = (rg + 1) % R;
                        }
                    }
                    if (rB == p)
                    {
                        mB = aB[rid];
                        int rf = rdd;
                        for (int i = 1; i < n_rdpfe; i++)
                        {
                            uB = aB[rf];
                            if (IsBetterErode(uB, mB))
                            {
                                mB = uB;
                                rB = rf;
                            }
                            rf = (rf + 1) % R;
                        }
                    }

                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    optr += stride;
                    p = (p + 1) % R;
                    n_rdpfe -= 1;
                }
            }

            // Both locks are released before return. The source is then disposed by Apply, and the
            // destination is handed back to the caller.
            dstBitmap.UnlockBits(dstData);
            srcBitmap.UnlockBits(srcData);
            return dstBitmap;
        }

        /* Filters the input with an dilation operator using a van Herk / Gil Werman
         * algorithm for the given x- and y-radii.
         * This is a O(1) complexity algorithm for a single pixel operation. This complexity
         * is independent of the kernel size.
         */
        private static unsafe Bitmap FastDilate(Bitmap srcBitmap,
            Rectangle effectRegion, Rectangle inRegion, int radiusX, int radiusY)
        {
            // This mirrors FastErode exactly, taking maxima instead of minima. Any change to the
            // window indexing must be made in both methods. The same preconditions apply: width >
            // 2*radiusX and height > 2*radiusY.
            int width = effectRegion.Width;
            int height = effectRegion.Height;
            int C = 2 * radiusX + 1; // kernel width
            int R = 2 * radiusY + 1; // kernel height
            Bitmap dstBitmap = new Bitmap(effectRegion.Width, effectRegion.Height,
                PixelFormat.Format32bppPArgb);
            BitmapData srcData = srcBitmap.LockBits(inRegion, ImageLockMode.ReadOnly,
                PixelFormat.Format32bppPArgb);
            BitmapData dstData = dstBitmap.LockBits(new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            byte[] aA = new byte[C];
            byte[] aR = new byte[C];
            byte[] aG = new byte[C];
            byte[] aB = new byte[C];
            byte mA;
            byte mR;
            byte mG;
            byte mB;
            byte uA;
            byte uR;
            byte uG;
            byte uB;
            int rA;
            int rR;
            int rG;
            int rB;
            int p;

            // First phase of van Herk and Gil Werman algorithm : Apply C length dilation operator on each row.
            for (int y = 0; y < height; y++)
            {
                // initialization; p = window position; doing prefixes for the first pixel of the first window
                rA = (rR = (rG = (rB = (p = 0))));
                // Output pixel 0 considers only source pixels 0..radiusX. Pixels outside the
                // region are not treated as zero, which differs from the padded slow path.
                byte* sp = GetRowStartData(srcData, y);
                byte* dp = GetRowStartData(dstData, y);
                // Tracking the methods where the window elements are maximum.
                // Create prefix for first window.
                mA = sp[3];
                mR = sp[2];
                mG = sp[1];
                mB = sp[0];
                sp += 4;
                aA[0] = mA;
                aR[0] = mR;
                aG[0] = mG;
                aB[0] = mB;
                for (int xx = 1; xx <= radiusX; xx++)
                {
                    // At each stage, populate the aA, aR, aG, aB arrays from left to right inside
                    // the kernel region. Note the arrays have size C.
                    // Track the maximum indices in the arrays. For ex : rA is the current array index
                    // at which dilatation takes place.  mR is the current maximum in the aR [] array.
                    // Similarly track mG, mB, mA and rG, rB, rA for other methods.

                    // Temporary variables. Whenever a new pixel is fetched , it is fetched into 
                    // uA, uR, uG, uB. These 4 results in all the A, R, G and B components of the
                    // incoming pixel. It is dilated with a maximum member to find the local 
                    // maximum in that window.
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
                    aA[xx] = uA;
                    aR[xx] = uR;
                    aG[xx] = uG;
                    aB[xx] = uB;
                    // Track maximum indices in the arrays.
                    if (IsBetterDilate(uA, mA))
                    {
                        mA = uA;
                        rA = xx;
                    }
                    if (IsBetterDilate(uR, mR))
                    {
                        mR = uR;
                        rR = xx;
                    }
                    if (IsBetterDilate(uG, mG))
                    {
                        mG = uG;
                        rG = xx;
                    }
                    if (IsBetterDilate(uB, mB))
                    {
                        mB = uB;
                        rB = xx;
                    }
                }
				dp[3] = mA;
				dp[2] = mR;
				dp[1] = mG;
				dp[0] = mB;
				dp += 4;

                for (int xx = 1; xx <= radiusX; xx++)
                {
                    // Same as above except that all the positions are changed relative to the indices in dilate function.
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
					int nxx = radiusX + xx;
                    mA = aA[rA];
                    aA[nxx] = uA;
                    if (IsBetterDilate(uA, mA))
                    {
                        mA = uA;
                        rA = nxx;
                    }
                    mR = aR[rR];
                    aR[nxx] = uR;
                    if (IsBetterDilate(uR, mR))
                    {
                        mR = uR;
                        rR = nxx;
                    }
                    mG = aG[rG];
                    aG[nxx] = uG;
                    if (IsBetterDilate(uG, mG))
                    {
                        mG = uG;
                        rG = nxx;
                    }
                    mB = aB[rB];
                    aB[nxx] = uB;
                    if (IsBetterDilate(uB, mB))
                    {
                        mB = uB;
                        rB = nxx;
                    }
                    dp[3] = mA;
                    dp[2] = mR;
                    dp[1] = mG;
                    dp[0] = mB;
                    dp += 4;
                }
                // Slot p holds the sample leaving the window. It is overwritten before the
                // extremum test, so a rescan already includes the new sample.
                for (int xx = (radiusX + 1); xx <= (width - 1 - radiusX); xx++)
                {
                    uA = sp[3];
                    uR = sp[2];
                    uG = sp[1];
                    uB = sp[0];
                    sp += 4;
                    aA[p] = uA;
                    aR[p] = uR;
                    aG[p] = uG;
                    aB[p] = uB;

                    // The index at which dilation takes place is rA.
                    // While traversing from left to right in an array, if the index == p, then 
                    // the previous maximum should be thrown away. Since this maximum belonged to the kernel
                    // window that should have slided out. Now that the new maximum is chosen in its place,
                    // it is necessary to compare the incoming pixel values with all the other values in the 
                    // array with indices from left to right.
                    if (rA == p)
                    {
                        mA = aA[0];
                        rA = 0;
                        for (int i = 1;i < C; i++)
                        {
                            uA = aA[i];
                            if (IsBetterDilate(uA, mA))
                            {
                                mA = uA;
                                rA = i;
                            }
                        }
                    }
                    else
                    {
                        // If the current pixel is better than the present maximum, replace.
                        mA = aA[rA];
                        if (IsBetterDilate(uA, mA))
                        {
                            mA = uA;
                            rA = p;
                        }
                    }

                    // Repeat the process for R, G and B
                    if (rR == p)
                    {
                        mR = aR[0];
                        rR = 0;
                        for (int i = 1;i < C; i++)
                        {
                            uR = aR[i];
                            if (IsBetterDilate(uR, mR))
                            {
                                mR = uR;
                                rR = i;
                            }
                        }
                    }
                    else
                    {
                        mR = aR[rR];
                        if (IsBetterDilate(uR, mR))
                        {
                            mR = uR;
                            rR = p;
                        }
                    }
                    if (rG == p)
                    {
                        mG = aG[0];
                        rG = 0;
                        for (int i = 1;i < C; i++)
                        {
                            uG = aG[i];
                            if (IsBetterDilate(uG, mG))
                            {
                                mG = uG;
                                rG = i;
                            }
                        }
                    }
                    else
                    {
                        mG = aG[rG];
                        if (IsBetterDilate(uG, mG))
                        {
                            mG = uG;
                            rG = p;
                        }
                    }
                    if (rB == p)
                    {
                        mB = aB[0];
                        rB = 0;
                        for (int i = 1;i < C; i++)
                        {
                            uB = aB[i];
                            if (IsBetterDilate(uB, mB))
                            {
                                mB = uB;
                                rB = i;
                            }
                        }
                    }
                    else
                    {
                        mB = aB[rB];
                        if (IsBetterDilate(uB, mB))
                        {
                            mB = uB;
                            rB = p;
                        }
                    }

                    dp[3] = mA;
                    dp[2] = mR;
                    dp[1] = mG;
                    dp[0] = mB;
                    dp += 4;

                    // Rotate p around the array boundaries.
                    p = (p + 1) % C;
                }

                // Suffixes
                // This phase involves having defined a |window| - 2 * radiusX rows.
                // Fast iteration is not possible because the kernel window will go out
                // beyond the array and will need to be wrapped around.
                int printd;
                // printd is the newest slot, which remains in the window throughout the suffix.
                if (p == 0)
                {
                    printd = C - 1;
                }
                else
                {
                    printd = (p - 1);
                }
                // fg is the number of samples still valid at the right edge. It starts at C-1 and
                // decreases by one for each suffix pixel.
                int fg = C - 1;
                for (int xx = width - radiusX; xx < width; xx++)
                {
                    int fe = (p + 1) % C;
                    if (rA == p)
                    {
                        mA = aA[printd];
                        int go = fe;
                        for (int i = 1; i < fg; i++)
                        {
                            uA = aA[go];
                            if (IsBetterDilate(uA, mA))
                            {
                                mA = uA;
                                rA = go;
                            }
                            go = (go + 1) % C;
                        }
                    }
                    if (rR == p)
                    {
                        mR = aR[printd];
                        int k = fe;
                        for (int i = 1;i < fg; i++)
                        {
                            uR = aR[k];
                            if (IsBetterDilate(uR, mR))
                            {
                                mR = uR;
                                rR = k;
                            }
                            k = (k + 1) % C;
                        }
                    }
                    if (rG == p)
                    {
                        mG = aG[printd];
                        int n = fe;
                        for (int i = 1; i < fg; i++)
                        {
                            uG = aG[n];
                            if (IsBetterDilate(uG, mG))
                            {
                                mG = uG;
                                rG = n;
                            }
                            n = (n + 1) % C;
                        }
                    }
                    if (rB == p)
                    {
                        mB = aB[printd];
                        int fp = fe;
                        for (int i = 1; i < fg; i++)
                        {
                            uB = aB[fp];
                            if (IsBetterDilate(uB, mB))
                            {
                                mB = uB;
                                rB = fp;
                            }
                            fp = (fp + 1) % C;
                        }
                    }
                    dp[3] = mA;
                    dp[2] = mR;
                    dp[1] = mG;
                    dp[0] = mB;
                    dp += 4;
                    p = (p + 1) % C;
                    fg -= 1;
                }
            }


            // Phase 2 of the algorithm.
            aA = new byte[R];
            aR = new byte[R];
            aG = new byte[R];
            aB = new byte[R];
            int stride = dstData.Stride;
            for (int x = 0; x < width; x++)
            {
                // The column pass runs in place on dst. The input pointer leads the output pointer
                // by radiusY+1 rows, so each value is buffered before it is overwritten.
                byte* iptr = GetRowStartData(dstData, 0) + 4 * x;
                byte* optr = GetRowStartData(dstData, 0) + 4 * x;
                p = 0;
                rA = 0;
                rR = 0;
                rG = 0;
                rB = 0;
                mA = iptr[3];
                mR = iptr[2];
                mG = iptr[1];
                mB = iptr[0];
                iptr += stride;
                aA[0] = mA;
                aR[0] = mR;
                aG[0] = mG;
                aB[0] = mB;

                // Prefix phase : Similar to the prefix phase above.
                for (int i = 1; i <= radiusY; i++)
                {
                    uA = iptr[3];
                    uR = iptr[2];
                    uG = iptr[1];
                    uB = iptr[0];
                    aA[i] = uA;
                    aR[i] = uR;
                    aG[i] = uG;
                    aB[i] = uB;
                    if (IsBetterDilate(uA, mA))
                    {
                        mA = uA;
                        rA = i;
                    }
                    if (IsBetterDilate(uR, mR))
                    {
                        mR = uR;
                        rR = i;
                    }
                    if (IsBetterDilate(uG, mG))
                    {
                        mG = uG;
                        rG = i;
                    }
                    if (IsBetterDilate(uB, mB))
                    {
                        mB = uB;
                        rB = i;
                    }
                    iptr += stride;
                }
                optr[3] = mA;
                optr[2] = mR;
                optr[1] = mG;
                optr[0] = mB;
                optr += stride;
                for (int yy = 1; yy <= radiusY; yy++)
                {
                    int yyPrad = yy + radiusY;
                    uA = iptr[3];
                    mA = aA[rA];
                    aA[yyPrad] = uA;
                    if (IsBetterDilate(uA, mA))
                    {
                        mA = uA;
                        rA = yyPrad;
                    }
                    uR = iptr[2];
                    mR = aR[rR];
                    aR[yyPrad] = uR;
                    if (IsBetterDilate(uR, mR))
                    {
                        mR = uR;
                        rR = yyPrad;
                    }
                    uG = iptr[1];
                    mG = aG[rG];
                    aG[yyPrad] = uG;
                    if (IsBetterDilate(uG, mG))
                    {
                        mG = uG;
                        rG = yyPrad;
                    }
                    uB = iptr[0];
                    mB = aB[rB];
                    aB[yyPrad] = uB;
                    if (IsBetterDilate(uB, mB))
                    {
                        mB = uB;
                        rB = yyPrad;
                    }
                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    iptr += stride;
                    optr += stride;
                }
                // This is the steady column state. Slot p holds the oldest row and is replaced by
                // the incoming row.
                for (int yy = radiusY + 1; yy <= (height - 1 - radiusY); yy++)
                {
                    uA = iptr[3];
                    uR = iptr[2];
                    uG = iptr[1];
                    uB = iptr[0];
                    aA[p] = uA;
                    aR[p] = uR;
                    aG[p] = uG;
                    aB[p] = uB;
                    if (rA == p)
                    {
                        mA = aA[0];
                        rA = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uA = aA[i];
                            if (IsBetterDilate(uA, mA))
                            {
                                mA = uA;
                                rA = i;
                            }
                        }
                    }
                    else
                    {
                        mA = aA[rA];
                        if (IsBetterDilate(uA, mA))
                        {
                            mA = uA;
                            rA = p;
                        }
                    }
                    // R
                    if (rR == p)
                    {
                        mR = aR[0];
                        rR = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uR = aR[i];
                            if (IsBetterDilate(uR, mR))
                            {
                                mR = uR;
                                rR = i;
                            }
                        }
                    }
                    else
                    {
                        mR = aR[rR];
                        if (IsBetterDilate(uR, mR))
                        {
                            mR = uR;
                            rR = p;
                        }
                    }
                    //G
                    if (rG == p)
                    {
                        mG = aG[0];
                        rG = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uG = aG[i];
                            if (IsBetterDilate(uG, mG))
                            {
                                mG = uG;
                                rG = i;
                            }
                        }
                    }
                    else
                    {
                        mG = aG[rG];
                        if (IsBetterDilate(uG, mG))
                        {
                            mG = uG;
                            rG = p;
                        }
                    }

                    // B
                    if (rB == p)
                    {
                        mB = aB[0];
                        rB = 0;
                        for (int i = 1;i < R; i++)
                        {
                            uB = aB[i];
                            if (IsBetterDilate(uB, mB))
                            {
                                mB = uB;
                                rB = i;
                            }
                        }
                    }
                    else
                    {
                        mB = aB[rB];
                        if (IsBetterDilate(uB, mB))
                        {
                            mB = uB;
                            rB = p;
                        }
                    }

                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    optr += stride;
                    iptr += stride;
                    p = (p + 1) % R;
                }

                // Postfix phase similar to phase above.
                int printdr;
                // printdr is the slot of the last row read, which is the starting candidate for
                // the tail rescans.
                if (p == 0)
                {
                    printdr = 2 * radiusY;
                }
                else
                {
                    printdr = (p - 1);
                }
                int rid = printdr;
                // This is the count of rows still in the column window. It shrinks by one for each
                // of the last radiusY rows.
                int rfr = R - 1;
                for (int yy = (height - radiusY); yy < height; yy++)
                {
                    int rr = (p + 1) % R;
                    if (rA == p)
                    {
                        mA = aA[rid];
                        int rk = rr;
                        for (int i = 1; i < rfr; i++)
                        {
                            uA = aA[rk];
                            if (IsBetterDilate(uA, mA))
                            {
                                mA = uA;
                                rA = rk;
                            }
                            rk = (rk + 1) % R;
                        }
                    }
                    if (rR == p)
                    {
                        mR = aR[rid];
                        int rh = rr;
                        for (int i = 1; i < rfr; i++)
                        {
                            uR = aR[rh];
                            if (IsBetterDilate(uR, mR))
                            {
                                mR = uR;
                                rR = rh;
                            }
                            rh = (rh + 1) % R;
                        }
                    }
                    if (rG == p)
                    {
                        mG = aG[rid];
                        int rg = rr;
                        for (int i = 1; i < rfr; i++)
                        {
                            uG = aG[rg];
                            if (IsBetterDilate(uG, mG))
                            {
                                mG = uG;
                                rG = rg;
                            }
                            rg = (rg + 1) % R;
                        }
                    }
                    if (rB == p)
                    {
                        mB = aB[rid];
                        int rf = rr;
                        for (int i = 1; i < rfr; i++)
                        {
                            uB = aB[rf];
                            if (IsBetterDilate(uB, mB))
                            {
                                mB = uB;
                                rB = rf;
                            }
                            rf = (rf + 1) % R;
                        }
                    }


                    optr[3] = mA;
                    optr[2] = mR;
                    optr[1] = mG;
                    optr[0] = mB;
                    optr += stride;
                    p = (p + 1) % R;
                    rfr -= 1;
                }
            }

            dstBitmap.UnlockBits(dstData);
            srcBitmap.UnlockBits(srcData);
            return dstBitmap;
        }

        /// <summary>
        /// Gets a <see cref="ILOG.Diagrammer.Util.Collection"/> containing
        /// all the specified inputs for this effect.
        /// </summary>
        /// <value>A collection containing all the input effects for this effect.</value>
        /// <remarks>
        /// Compared to double sources effects , which can have either two inputs or no
        /// input at all, only one input must be used to set the insert source. If the insert 
        /// source is not set , the empty source would be used. 
        /// <see cref="FilterEffect.In"/>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override ILOG.Diagrammer.Util.Collection<FilterEffect> Inputs
        {
            // This is overridden only to hide it from the property grid and from designer
            // serialization. The single input is exposed through In instead.
            get { return base.Inputs; }
        }

        /// <summary>
        /// Gets or sets the input effect.
        /// </summary>
        /// <value>The input effect.</value>
        /// <remarks>
        /// If the insert source is not set , the empty source would be used.
        /// <see cref="FilterEffect.Inputs"/>
        /// </remarks>
        [Browsable(true)]
        [LocalizedDescription("FeMorphology_InDescription")]
        [System.ComponentModel.Editor(
            "ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
            typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedCategory("Inputs")]
        [DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override FilterEffect In
        {
            get { return base.In; }
            set { base.In = value; }
        }

        /// <summary>
        /// Converts this <see cref="FeMorphology"/> instance into
        /// a <see cref="string"/> representation.
        /// </summary>
        /// <returns>A <see cref="string"/>.</returns>
        public override string ToString()
        {
            // The text is built from the stored fields, not from device-space radii, so it does
            // not depend on the current transform.
            return "Morphology(" + this._operator +
                "," + this._radiusX + "," + this._radiusY + ")";
        }
    }
}
