/*
 * Blurs a filter input with a Gaussian whose X and Y standard deviations are set in user units and
 * multiplied by the paint transform's scale to get device pixels. Apply takes one of two paths.
 * When both device deviations exceed 2, it approximates the Gaussian with three sliding-window box
 * averages per axis. Otherwise it builds two separable convolution kernels and runs them
 * horizontally, then vertically. Deviations above 10 pixels are handled by shrinking the working
 * image, blurring at 10 and enlarging the result back. The region methods grow a rectangle by the
 * blur's reach so callers fetch enough input and repaint enough output.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using System.Diagnostics;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Filters {

    /// <summary>
    /// An effect that performs a gaussian blur.
    /// </summary>
    [Serializable]
    public sealed class FeGaussianBlur : FilterEffect {
        private const float MPI = (float) Math.PI;
        /// <summary>
        /// SQRT2PI is sqrt(2π) ≈ 2.5066, the normalising divisor of the Gaussian density used by
        /// both kernel routines.
        /// </summary>
        private static readonly float SQRT2PI = (float) Math.Sqrt(2*MPI);
        /// <summary>
        /// Three quarters of sqrt(2π), about 1.88; it turns a standard deviation into a box width
        /// d, so σ = 4 gives d = floor(1.88·4 + 0.5) = 8.
        /// </summary>
        private static readonly float DSQRT2PI = SQRT2PI * 3.0f / 4.0f;
        /// <summary>
        /// Target for half a kernel's mass. ComputeConvolution adds taps until half the centre
        /// weight plus one side's taps reaches 0.499, so the truncated kernel holds about 99.8% of
        /// the Gaussian before normalisation.
        /// </summary>
        private const float precision = 0.499f;

        /// <summary>
        /// Standard deviations in user units. Apply scales them by the transform, while the region
        /// methods use them as they are. The setters keep them non-negative, but the serialization
        /// constructor writes them directly.
        /// </summary>
        private float _deviationX, _deviationY;

        /// <summary>
        /// Constructs a FeGaussianBlur.
        /// </summary>
        public FeGaussianBlur() : this( 0.0f, 0.0f ) {
        }

        /// <summary>
        /// Constructs a FeGaussianBlur.
        /// </summary>
		/// <param name="deviationX">The horizontal devation to use</param>
		/// <param name="deviationY">The vertical devation to use</param>
        public FeGaussianBlur( float deviationX, float deviationY ) {
            // Going through the setters applies the negative-value check. A zero argument equals
            // the field's default, so no change notification is raised.
            this.DeviationX = deviationX;
            this.DeviationY = deviationY;
        }

        /// <summary>
        /// Restores the deviations straight into the fields, skipping the setters' range check and
        /// notifications. The keys must match those written by GetObjectData.
        /// </summary>
        internal FeGaussianBlur( System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context ) : base( info, context ) {
            this._deviationX = info.GetSingle("deviationX" );
            this._deviationY = info.GetSingle("deviationY" );
        }

        /// <summary>
        /// Writes the base state first, then the two deviations under the keys the serialization
        /// constructor reads back.
        /// </summary>
        [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter=true)]
        internal override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context ) {
            base.GetObjectData( info, context );

            info.AddValue( "deviationX", _deviationX );
            info.AddValue( "deviationY", _deviationY );
        }

        /// <summary>
        /// Gets/sets the DeviationX property.
        /// This property specifies the standard deviation of this gaussian blur
        /// on the X axis.
        /// </summary>
        [LocalizedDescription("FeGaussianBlur_DeviationXDescription")]
        [DefaultValue(0.0f)]
        [LocalizedCategory("Appearance")]
        public float DeviationX {
            get {
                return _deviationX;
            }

            // Negative values throw an ArgumentException, while zero is accepted and means no blur
            // on this axis. Assigning the current value does nothing; any other value is stored
            // between OnChanging and OnChanged with the Appearance change type.
            set {
                if ( value < 0.0f ) {
                    throw new System.ArgumentException("value must be greater than zero");
                }

                if ( value != _deviationX ) {
                    OnChanging( StyleChangeType.Appearance );
                    this._deviationX = value;
                    OnChanged( StyleChangeType.Appearance );
                }
            }
        }

        /// <summary>
        /// Gets/sets the DeviationY property.
        /// This property specifies the standard deviation of this gaussian blur
        /// on the Y axis.  
        /// </summary>
        [DefaultValue(0.0f)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("FeGaussianBlur_DeviationYDescription")]
        public float DeviationY {
            get {
                return _deviationY;
            }

            // Same rules as DeviationX: negative throws, zero is allowed, and only a real change
            // raises the Appearance notifications around the store.
            set {
                if ( value < 0.0f ) {
                    throw new System.ArgumentException( "value must be greater than zero" );
                }

                if ( value != _deviationY ) {
                    OnChanging( StyleChangeType.Appearance );
                    this._deviationY = value;
                    OnChanged( StyleChangeType.Appearance );
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap the size of this effect's region of interest, or null when both
        /// deviations are zero or the region is empty. At least one source is required and only the
        /// first is read. The steps run in order: clip the input, scale the deviations to device
        /// pixels, optionally shrink, blur horizontally then vertically, optionally enlarge, and
        /// release the compatible bitmap.
        /// </summary>
        internal override sealed Bitmap Apply( FilterPaintContext context, Bitmap[] sources ) {
            if ( sources == null || sources.Length < 1 ) {
                throw new System.ArgumentException( "should have 1 source" );
            }

            // With no blur on either axis nothing is produced, and callers receive null rather
            // than a copy.
            if ( DeviationX == 0.0f && DeviationY == 0.0f ) return null;

            Rectangle r = GetRegionOfInterest( context );
            if ( r.Width == 0 || r.Height == 0) return null;
            // orri keeps the unscaled output size so a shrunk result can be enlarged back to it at
            // the end.
            Rectangle orri = r;
            Rectangle sroi = this.In.GetRegionOfInterest( context );
            // sroi is passed by reference, so after this call it gives the area of tmp that holds
            // the input pixels matching r.
            Bitmap tmp = CreateCompatibleBitmap( sources[0], ref sroi, r ); // clip and pad if necessary
            // ttmp keeps the bitmap from CreateCompatibleBitmap because tmp may be replaced by a
            // shrunk copy, and ttmp is what DisposeCompatibleBitmap receives.
            Bitmap ttmp = tmp;
            System.Drawing.Drawing2D.Matrix xfm = context.Transform;
            // Matrix.Elements is ordered m11, m12, m21, m22, dx, dy, so M00 = m11, M01 = m12, M10
            // = m21 and M11 = m22.
            float M00 = xfm.Elements[0];
            float M11 = xfm.Elements[3];
            float M01 = xfm.Elements[1];
            float M10 = xfm.Elements[2];

            // Scale factors are vector lengths taken from the matrix. A uniform 2× zoom gives 2 on
            // both axes, and a 90° rotation (m11 = 0, m21 = -1) gives sqrt(0 + 1) = 1, so rotation
            // alone does not change the blur size.
            float scalex = (float) Math.Sqrt( M00*M00 + M10*M10 );
            float scaley = (float) Math.Sqrt( M11*M11 + M01*M01 );

            // Deviations in device pixels; these choose between the box path and the convolution
            // path below.
            float sdx = _deviationX * scalex;
            float sdy = _deviationY * scaley;
            FeConvolveMatrix k1 = null;
            FeConvolveMatrix k2 = null;
            float scalingx = 1.0f;
            float scalingy = 1.0f;
		
            // 10 seems to be a good limit...
            if ( sdx > 10 ) {
                // A device deviation above 10 is clamped and the ratio becomes a shrink factor.
                // For sdx = 25, scalingx = 0.4 and sdx = 10: a 10-pixel blur on an image 40% as
                // wide spans what 25 pixels would at full size.
                scalingx = 10.0f / sdx;
                sdx = 10.0f;
            }
		
            if ( sdy > 10 ) {
                scalingy = 10.0f / sdy;
                sdy =10.0f;
            }
		
            // scale image if necessary (in this case we need to update sroi)
            if ( scalingx != 1.0f || scalingy != 1.0f ) {
                // The shrunk size truncates toward zero, and no shrunk copy is made when either
                // side would be 0.
                int w = (int) (r.Width * scalingx);
                int h = (int) (r.Height * scalingy);
                if ( w != 0 && h != 0 ) {
                    // When the input occupies only part of tmp, that sub-rectangle is drawn
                    // stretched into a new w×h premultiplied bitmap. When sroi already covers all
                    // of tmp, the Bitmap(Image, width, height) constructor resamples the whole
                    // image.
                    if ( sroi.Width != tmp.Width || sroi.Height != tmp.Height ) {
                        // need to copy to a compatible bitmap
                        Bitmap otmp = tmp;
                        tmp = new Bitmap( w, h, PixelFormat.Format32bppPArgb );
                        Graphics g = Graphics.FromImage( tmp );
                        g.DrawImage( otmp, new Rectangle( 0, 0, w, h), sroi.X,
                            sroi.Y, sroi.Width, sroi.Height, GraphicsUnit.Pixel );
                        g.Dispose();
                    } else {
                        // no need of clipping
                        tmp = new Bitmap( tmp, w,  h);
                    }
                    // The shrunk bitmap holds just the input area starting at its origin, so the
                    // output and input regions both become (0, 0, w, h) for the passes below.
                    r.X = 0;
                    r.Y = 0;
                    r.Width = w;
                    r.Height = h;
                    sroi = r;
                }
            }

            // When the input is the source alpha, the box passes average only the alpha byte and
            // write zero colour bytes; in premultiplied ARGB that is black at the averaged alpha.
            // The flag is also handed to the convolution kernels.
            bool alphaonly = (this.In is FeSourceAlpha); // only optimization possible..
            // Pixels that no pass writes keep this new bitmap's initial contents.
            Bitmap offscreen = new Bitmap(r.Width, r.Height, 
                PixelFormat.Format32bppPArgb );
            // r was checked non-empty above, and shrinking only replaces it with nonzero sizes.
            Debug.Assert( r.IsEmpty == false );
            // Box path, taken only when both device deviations exceed 2. Each axis gets three box
            // averages of width d = floor(1.88·sd + 0.5), whose combination approximates the
            // Gaussian. For sd = 4, d = 8 (even); for sd = 5, d = floor(9.90) = 9 (odd).
            if ( sdx>2 && sdy>2) {
                int bsxo = (int)Math.Floor( DSQRT2PI*sdx + 0.5f );
                int bsyo = (int)Math.Floor(DSQRT2PI*sdy+ 0.5f );

                // Every pass after the first reads and writes offscreen in place, so the full
                // region at the origin serves as both source and destination.
                Rectangle ri = new Rectangle(0,0,r.Width,r.Height );
                // Even d: two boxes of width d store the average at window offsets d/2 and d/2 -
                // 1, shifting half a pixel in opposite directions, then a box of width d + 1 is
                // centred at d/2. skipX steps 0, d/2, d - 1, moving each pass's first window
                // inward; for d = 8 the offsets are 4, 3, 4 and the skips 0, 4, 7.
                if ( (bsxo & 1) == 0 ) {
                    BoxFilterH( sroi, ri, tmp, offscreen, 0, 0, bsxo, bsxo/2, alphaonly );
                    BoxFilterH( ri, ri, offscreen, offscreen, bsxo/2, 0, bsxo, bsxo/2 - 1, alphaonly );
                    BoxFilterH( ri, ri, offscreen, offscreen, bsxo-1, 0, bsxo+1, bsxo/2, alphaonly );
                } else {
                    // Odd d: three boxes of width d, each storing its average at the centre offset
                    // d/2, with skipX stepping 0, d/2, d - 2; for d = 9 the offsets are all 4 and
                    // the skips 0, 4, 7.
                    BoxFilterH( sroi, ri, tmp, offscreen, 0, 0, bsxo, bsxo/2, alphaonly );
                    BoxFilterH( ri, ri, offscreen, offscreen, bsxo/2, 0, bsxo, bsxo/2, alphaonly );
                    BoxFilterH( ri, ri, offscreen, offscreen, bsxo-2, 0, bsxo, bsxo/2, alphaonly );
                }
		
                // The vertical passes mirror the horizontal ones, using skipY instead of skipX and
                // reading the horizontally blurred offscreen in place.
                if ( (bsyo & 1) == 0 ) {
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, 0, bsyo, bsyo/2, alphaonly );
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, bsyo/2, bsyo, bsyo/2 - 1, alphaonly );
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, bsyo-1, bsyo+1, bsyo/2, alphaonly );
                } else {
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, 0, bsyo, bsyo/2,alphaonly );
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, bsyo/2, bsyo, bsyo/2, alphaonly );
                    BoxFilterV( ri, ri, offscreen, offscreen, 0, bsyo-2, bsyo, bsyo/2, alphaonly );
                }
            } else {
                // Convolution path, taken when either device deviation is 2 or less. A zero
                // deviation yields the three-tap identity kernel [0, 1, 0], so an unblurred axis
                // passes through unchanged.
                k1 = ComputeConvolution( sdx, true );
                k2 = ComputeConvolution( sdy, false );
         
                // offscreen2 holds the horizontal result, so the vertical kernel reads from a
                // different bitmap than the one it writes.
                Bitmap offscreen2 = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppPArgb );
                // All three bitmaps stay locked while both kernels run; tmp is read only inside
                // sroi.
                BitmapData sData = tmp.LockBits( sroi, System.Drawing.Imaging.ImageLockMode.ReadOnly, 
                    PixelFormat.Format32bppPArgb );
                BitmapData oData = offscreen.LockBits(new Rectangle(0,0,r.Width,r.Height), 
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                BitmapData o2Data = offscreen2.LockBits(new Rectangle(0,0,r.Width,r.Height), 
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                k1.Apply( sData, o2Data, alphaonly );
                k2.Apply( o2Data, oData, alphaonly );
                offscreen2.UnlockBits( o2Data );
                tmp.UnlockBits( sData );
                offscreen.UnlockBits( oData );
                offscreen2.Dispose();
            }
            
            // Enlarge the shrunk result back to the unscaled output size with the Bitmap(Image,
            // width, height) constructor, releasing the shrunk input copy and the shrunk result.
            if (scalingx != 1.0 || scalingy != 1.0f) {  // back to original size if we scaled
                tmp.Dispose();
                Bitmap otmp = offscreen;
                offscreen = new Bitmap( otmp, orri.Width, orri.Height );
                otmp.Dispose();
            }

            // Releases the bitmap that CreateCompatibleBitmap returned, held in ttmp since tmp may
            // have been swapped out.
            DisposeCompatibleBitmap( ttmp, sources[0] );
            return offscreen;
        }
	
        /// <summary>
        /// Starts from half the centre weight and adds the Gaussian density at offsets 1, 2, …
        /// until the total reaches precision; b ends one past the last offset added, and the kernel
        /// spans 2b + 1 taps. For σ = 1: 0.1995 + 0.2420 = 0.4415, + 0.0540 = 0.4955, + 0.0044 =
        /// 0.4999 ≥ 0.499, so b = 4 and there are 9 taps. For σ = 0 the start is +∞, the loop never
        /// runs and there are 3 taps.
        /// </summary>
        private FeConvolveMatrix ComputeConvolution(float stdDev, bool horizontal ){
            float accum = (float)(0.5 / (stdDev * SQRT2PI) );
            int b = 1;
            float dceff = 2.0f * stdDev * stdDev;
            float divisor = stdDev * SQRT2PI;
            while ( accum < precision ) {
                accum += (float)( Math.Pow( Math.E, (float) (-b*b / dceff) ) / divisor );
                b++;
            }
            FeConvolveMatrix cm = new FeConvolveMatrix( MakeKernel( 2*b+1, stdDev, horizontal ));
            // The kernel effect is given this effect's first input, its owner filter, and edge
            // mode None; Apply drives it directly on locked bitmap data.
            cm.Inputs.Add( Inputs[0] );
            cm.EdgeMode = EdgeMode.None;
            cm.Filter = this.Filter;
            return cm;
        }
	
        /// <summary>
        /// Samples the Gaussian density at integer offsets from the middle tap, then divides by the
        /// sum so the taps add to 1 and truncation does not darken the image. With stdDev = 0 it is
        /// 1 at the middle and 0 elsewhere. len should be odd so len / 2 is the true centre;
        /// ComputeConvolution passes 2b + 1.
        /// </summary>
        private static float[] ComputeKernelData( int len, float stdDev ) {
            float[] kernel = new float[len];
            int middle = len / 2;
            float total = 0.0f;
            for ( int i = 0; i < len; i++ ) {
                kernel[i] = stdDev == 0.0f ? (i == middle ? 1.0f : 0.0f) : (float)(Math.Pow(Math.E, -(i - middle)*(i - middle) / (2*stdDev*stdDev)) / (SQRT2PI*stdDev));
                total += kernel[i];
            }
            for ( int i = 0; i < len; i++ ) {
                kernel[i] /= total;
            }
            return kernel;
        }

        /// <summary>
        /// A horizontal kernel is len wide and 1 high, a vertical one 1 wide and len high, so
        /// Apply's two passes form a separable 2D blur.
        /// </summary>
        private static Kernel MakeKernel( int len, float deviation, bool horizontal ) {
            float[] data = ComputeKernelData( len, deviation );
            Kernel result = new Kernel( horizontal ? len : 1, horizontal ? 1 : len, data );
            return result;
        }

        /// <summary>
        /// Reports true; Apply has a reduced path when the input is the source alpha.
        /// </summary>
        internal override bool AlphaChannelOptimized {
            get {
                return true;
            }
        }

        /// <summary>
        /// Horizontal box average of the alpha byte alone, row by row from skipY to height - skipY.
        /// The first boxSz pixels from column skipX fill the ring buffer and accA, and that average
        /// goes to column skipX + loc. The window then slides one pixel per step until column width
        /// - skipX, each step writing the next output pixel with zero colour bytes.
        /// </summary>
        private unsafe static void BoxFilterHAlphaOnly( Rectangle srcRegion,
                                                        Rectangle dstRegion, 
                                                        Bitmap src,
                                                        Bitmap dst,
                                                        int skipX, 
                                                        int skipY,
                                                        int boxSz, 
                                                        int loc ) {
            int width = srcRegion.Width;
            int height = srcRegion.Height;

            // Returns without writing when the region is too narrow for both margins plus one
            // window, or too short for the row margins.
            if ( width < 2*skipX+boxSz) return;
            if ( height < 2*skipY) return;
            BitmapData sData;
            BitmapData dData;
            // For an in-place pass the bitmap is locked once for reading and writing, and both
            // BitmapData references share that lock.
            if ( src != dst ) {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb );
                dData = dst.LockBits( dstRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
            } else {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                dData = sData;
            }

            // Ring buffer of the alpha values in the window. The value leaving the window is taken
            // from here, not the bitmap, so in-place passes still work even though the output,
            // trailing the read cursor by boxSz - loc pixels, overwrites pixels already read.
            byte[] sub = new byte[boxSz];

            byte startA;
            byte endA;
            int srcStride = sData.Stride;
            int dstStride = dData.Stride;
            byte* pSrc = (byte*) sData.Scan0 ;
            byte* pDst = (byte*) dData.Scan0;


            for ( int y = skipY; y < height-skipY; y++ ) {
                // Scan0 points at the locked region's first pixel, and Stride is the byte distance
                // between rows. Stride may exceed 4·width when the region is part of a wider
                // bitmap.
                byte* cursor = pSrc + y * srcStride;
                byte* dcursor = pDst + y * dstStride;
                // cursorEnd is the first byte of column width - skipX, so reading stops just
                // before that column.
                byte* cursorEnd = cursor + (width - skipX) * 4;
                int p = 0;
                int accA = 0;

                cursor += 4*skipX;                    

                // Pixels are 4 bytes in memory order B, G, R, A, so skipping 3 bytes lands on
                // alpha.
                byte* end3 = cursor + (4*boxSz);
                while ( cursor < end3 ) {
                    cursor +=3;
                    sub[p] = startA = *cursor++;
                    accA += startA;
                    p++;
                }
                // The first full window's average goes to column skipX + loc. Integer division
                // truncates: alphas 10, 11, 11 with boxSz 3 give 32 / 3 = 10. The mask never
                // alters the value, since accA is at most 255·boxSz.
                dcursor += 4*(skipX+loc);
                *dcursor++ = 0;
                *dcursor++ = 0;
                *dcursor++ = 0;
                *dcursor++ = endA = (byte) ( ( accA / boxSz ) & 0xff );
            
                // p now marks the oldest entry in the ring buffer, the one the next incoming pixel
                // replaces.
                p = 0;

                while (cursor < cursorEnd) {
                    startA = sub[p];
                    // If the incoming alpha equals the outgoing one the sum is unchanged, so the
                    // previous average endA is written again. The buffer entry already equals the
                    // new value and is left as is.
                    if ( startA == cursor[3] ) {
                        *dcursor++ = 0;
                        *dcursor++ = 0;
                        *dcursor++ = 0;
                        *dcursor++ = endA;
                        cursor += 4;
                    } else {
                        accA -= startA;
                        cursor +=3;
                        sub[p] = startA = *cursor++;
                        accA += startA;
                        *dcursor++ = 0;
                        *dcursor++ = 0;
                        *dcursor++ = 0;
                        *dcursor++ = endA = (byte)((accA / boxSz) & 0xff); 
                    }
                    // p wraps at boxSz, cycling through the buffer in arrival order.
                    p++;
                    p %= boxSz;
                }
            }

            // Unlocking src also releases dst when both are the same bitmap.
            src.UnlockBits( sData );
            if ( src != dst ) dst.UnlockBits(dData);
        }

        /// <summary>
        /// Same sliding-window horizontal average as BoxFilterHAlphaOnly, but over all four bytes.
        /// Each channel has its own ring buffer and running sum, and the premultiplied values are
        /// averaged independently.
        /// </summary>
        private unsafe static void BoxFilterH( Rectangle srcRegion,
                                               Rectangle dstRegion, 
                                               Bitmap src,
                                               Bitmap dst,
                                               int skipX, 
                                               int skipY,
                                               int boxSz, 
                                               int loc  ){
            int width = srcRegion.Width;
            int height = srcRegion.Height;

            // The same early-return size checks as the alpha-only version.
            if ( width < 2*skipX+boxSz) return;
            if ( height < 2*skipY) return;
            BitmapData sData;
            BitmapData dData;
            if ( src != dst ) {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb );
                dData = dst.LockBits( dstRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
            } else {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                dData = sData;
            }

            // Each buffer holds its channel's window values in arrival order, with p at the
            // oldest.
            byte[] subA = new byte[boxSz],subR = new byte[ boxSz],subG= new byte[boxSz],subB = new byte[boxSz];

            byte startA,startR,startB,startG;
            byte endA,endR,endB,endG;
            int srcStride = sData.Stride;
            int dstStride = dData.Stride;
            byte * pSrc = (byte*) sData.Scan0 ;
            byte * pDst = (byte*) dData.Scan0;


            for ( int y = skipY; y < height-skipY; y++ ) {
                byte* cursor = pSrc + y * srcStride;
                byte* dcursor = pDst + y * dstStride;
                byte* cursorEnd = cursor + (width - skipX) * 4;
                int p = 0;
                int accB = 0;
                int accA = 0;
                int accR = 0;
                int accG = 0;

                cursor += 4*skipX;                    

                byte* end3 = cursor + (4*boxSz);
                while ( cursor < end3 ) {
                    subB[p] = startB= *cursor++;
                    subG[p] = startG=*cursor++;
                    subR[p] = startR=*cursor++;
                    subA[p] = startA=*cursor++;
                    accB += startB;
                    accG += startG;
                    accR += startR;
                    accA += startA;
                    p++;
                }
                // The first output pixel lands at column skipX + loc, its channels written in
                // memory order B, G, R, A.
                dcursor += 4*(skipX+loc);
                *dcursor++ = (byte) ( ( accB / boxSz ) & 0xff ); 
                *dcursor++ = (byte) ( ( accG / boxSz ) & 0xff ); 
                *dcursor++ = (byte) ( ( accR / boxSz ) & 0xff ); 
                *dcursor++ = (byte) ( ( accA / boxSz ) & 0xff ); 
            
                p = 0;

                while (cursor < cursorEnd) {
                    startA = subA[p];
                    startB = subB[p];
                    startG = subG[p];
                    startR = subR[p];
                    // The sums change only when the incoming pixel differs from the outgoing one
                    // in some channel. Otherwise the same averages are rewritten and the buffers,
                    // already equal, stay untouched.
                    if ( startA == cursor[3] &&
                        startB == cursor[0] &&
                        startG == cursor[1] &&
                        startR == cursor[2]) {

                        *dcursor++ = (byte) ( ( accB / boxSz ) & 0xff ); 
                        *dcursor++ = (byte) ( ( accG / boxSz ) & 0xff );
                        *dcursor++ = (byte) ( ( accR / boxSz ) & 0xff ); 
                        *dcursor++ = (byte) ( ( accA / boxSz ) & 0xff ); 
                        cursor += 4;
                    } else {
                        accB -= startB;
                        accG -= startG;
                        accR -= startR;
                        accA -= startA;
                        subB[p] =endB = *cursor++;
                        subG[p] =endG = *cursor++;
                        subR[p] =endR = *cursor++;
                        subA[p] =endA = *cursor++;
                    
                        accB += endB;
                        accG += endG;
                        accR += endR;
                        accA += endA;
                        *dcursor++ = (byte) ( ( accB / boxSz ) & 0xff ); 
                        *dcursor++ = (byte) ( ( accG / boxSz ) & 0xff ); 
                        *dcursor++ = (byte) ( ( accR / boxSz ) & 0xff ); 
                        *dcursor++ = (byte) ( ( accA / boxSz ) & 0xff ); 
                    }
                    p++;
                    p %= boxSz;
                }
            }

            src.UnlockBits( sData );
            if ( src != dst ) dst.UnlockBits(dData);
        }


        /// <summary>
        /// Routes a vertical pass to the alpha-only or four-channel version according to the flag
        /// computed in Apply.
        /// </summary>
        private static void BoxFilterV( Rectangle srcRegion, 
                                       Rectangle dstRegion, 
                                       Bitmap src,
                                       Bitmap dst,
                                       int skipX, 
                                       int skipY,
                                       int boxSz , 
                                       int loc,
                                       bool alphaonly) {
            if ( alphaonly ) {
                BoxFilterVAlphaOnly( srcRegion, dstRegion, src, dst, skipX, skipY, boxSz, loc );
                return;
            }
            BoxFilterV( srcRegion, dstRegion, src, dst, skipX, skipY, boxSz, loc );
        }

        /// <summary>
        /// Same routing for horizontal passes; the eight-argument call resolves to the four-channel
        /// overload.
        /// </summary>
        private static void BoxFilterH( Rectangle srcRegion, 
                                       Rectangle dstRegion, 
                                       Bitmap src,
                                       Bitmap dst,
                                       int skipX, 
                                       int skipY,
                                       int boxSz , 
                                       int loc,
                                       bool alphaonly ) {
            if ( alphaonly ) {
                BoxFilterHAlphaOnly( srcRegion, dstRegion, src, dst, skipX, skipY, boxSz, loc );
                return;
            }
            BoxFilterH( srcRegion, dstRegion, src, dst, skipX, skipY, boxSz, loc );
        }

        /// <summary>
        /// Vertical counterpart of BoxFilterH. For each column from skipX to width - skipX, it
        /// fills the window with boxSz rows from row skipY and stores the first average at row
        /// skipY + loc. It then slides down to row height - skipY, one row per step.
        /// </summary>
        private unsafe static void BoxFilterV( Rectangle srcRegion,
                                               Rectangle dstRegion, 
                                               Bitmap src,
                                               Bitmap dst,
                                               int skipX, 
                                               int skipY,
                                               int boxSz , 
                                               int loc) {
            int width = srcRegion.Width;
            int height = srcRegion.Height;

            // Mirrors the checks in BoxFilterH with the axes swapped: the height must fit both row
            // margins plus one window.
            if ( width < 2*skipX) return;
            if ( height < 2*skipY+boxSz) return;
            BitmapData sData;
            BitmapData dData;
            if ( src != dst ) {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb );
                dData = dst.LockBits( dstRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
            } else {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                dData = sData;
            }

            byte[] subA = new byte[boxSz],subR = new byte[ boxSz],subG= new byte[boxSz],subB = new byte[boxSz];

            byte startA,startR,startB,startG;
            byte endA,endR,endB,endG;
            int srcStride = sData.Stride;
            int dstStride = dData.Stride;
            byte * pSrc = (byte*) sData.Scan0 ;
            byte * pDst = (byte*) dData.Scan0;


            for ( int x = skipX; x < width-skipX; x++ ) {
                // Column start: x·4 bytes into the first row of each locked region.
                byte* cursor = pSrc + x*4;
                byte* dcursor = pDst + x*4;
                // cursorEnd is this column at row height - skipY, so the last window ends at row
                // height - skipY - 1.
                byte* cursorEnd = cursor + (height - skipY) * srcStride;
                int p = 0;
                int accB = 0;
                int accA = 0;
                int accR = 0;
                int accG = 0;

                cursor += skipY*srcStride;
                byte* end3 = cursor + (boxSz*srcStride);
                while ( cursor < end3 ) {
                    subB[p] = startB= *cursor++;
                    subG[p] = startG=*cursor++;
                    subR[p] = startR=*cursor++;
                    subA[p] = startA=*cursor++;
                    accB += startB;
                    accG += startG;
                    accR += startR;
                    accA += startA;
                    p++;
                    // After reading the pixel's 4 bytes, adding stride - 4 reaches the same column
                    // one row down.
                    cursor +=(srcStride - 4);
                }
                // dcursor moves to row skipY + loc of this column for the first average.
                dcursor += (skipY+loc)*dstStride;
                *dcursor = (byte) ( ( accB / boxSz ) & 0xff ); 
                dcursor++;
                *dcursor = (byte) ( ( accG / boxSz ) & 0xff ); 
                dcursor++;
                *dcursor = (byte) ( ( accR / boxSz ) & 0xff ); 
                dcursor++;
                *dcursor = (byte) ( ( accA / boxSz ) & 0xff ); 
            
                p = 0;
                // Only three increments followed the first output pixel, since the alpha byte was
                // written without one, so stride - 3 reaches this column in the next row.
                dcursor += (dstStride - 3);
                while (cursor < cursorEnd) {
                    startA = subA[p];
                    startB = subB[p];
                    startG = subG[p];
                    startR = subR[p];
                    if ( startA == cursor[3] &&
                        startB == cursor[0] &&
                        startG == cursor[1] &&
                        startR == cursor[2]) {

                        *dcursor = (byte) ( ( accB / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accG / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accR / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accA / boxSz ) & 0xff ); dcursor++;
                        cursor += 4;
                    } else {
                        accB -= startB;
                        accG -= startG;
                        accR -= startR;
                        accA -= startA;
                        subB[p] =endB = *cursor++;
                        subG[p] =endG = *cursor++;
                        subR[p] =endR = *cursor++;
                        subA[p] =endA = *cursor++;
                        accB += endB;
                        accG += endG;
                        accR += endR;
                        accA += endA;
                        *dcursor = (byte) ( ( accB / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accG / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accR / boxSz ) & 0xff ); dcursor++;
                        *dcursor = (byte) ( ( accA / boxSz ) & 0xff ); dcursor++;
                    }
                    p++;
                    p %= boxSz;
                    // Both cursors moved 4 bytes within the pixel, so stride - 4 steps each to the
                    // next row.
                    cursor += (srcStride - 4);
                    dcursor += (dstStride - 4);
                }
            }

            src.UnlockBits( sData );
            if ( src != dst ) dst.UnlockBits(dData);
        }

        /// <summary>
        /// Vertical alpha-only pass: like BoxFilterV, but it reads and averages only the byte at
        /// offset 3. The read cursor stays at each pixel's start and steps a whole stride per row.
        /// </summary>
        private unsafe static void BoxFilterVAlphaOnly( Rectangle srcRegion,
                                                        Rectangle dstRegion, 
                                                        Bitmap src,
                                                        Bitmap dst,
                                                        int skipX, 
                                                        int skipY,
                                                        int boxSz , 
                                                        int loc) {
            int width = srcRegion.Width;
            int height = srcRegion.Height;

            if ( width < 2*skipX) return;
            if ( height < 2*skipY+boxSz) return;
            BitmapData sData;
            BitmapData dData;
            if ( src != dst ) {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb );
                dData = dst.LockBits( dstRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
            } else {
                sData = src.LockBits( srcRegion, System.Drawing.Imaging.ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
                dData = sData;
            }

            byte[] subA = new byte[boxSz];

            byte startA;
            byte endA;
            int srcStride = sData.Stride;
            int dstStride = dData.Stride;
            byte* pSrc = (byte*) sData.Scan0 ;
            byte* pDst = (byte*) dData.Scan0;


            for ( int x = skipX; x < width-skipX; x++ ) {
                byte* cursor = pSrc + x*4;
                byte* dcursor = pDst + x*4;
                byte* cursorEnd = cursor + (height - skipY) * srcStride;
                int p = 0;
                int accA = 0;
                // Byte offsets of skipY rows and of boxSz rows, used to find the first window's
                // start and end.
                int endD = skipY * srcStride;
                int endF = boxSz * srcStride;
                cursor +=  endD;
                byte* end3 = cursor + endF;
                while ( cursor < end3 ) {
                    subA[p] = startA = *(cursor+3);
                    accA += startA;
                    p++;
                    cursor += srcStride;
                }
                dcursor += (skipY+loc)* dstStride;
                *(dcursor+3) = endA = (byte)((accA / boxSz ) & 0xff);
                // Only the alpha byte of the first output pixel is written; dcursor then moves one
                // row down for the slide, whose pixels get zero colour bytes.
                dcursor += dstStride;
                
                p = 0;
            
                while (cursor < cursorEnd) {
                    startA = subA[p];
                    // Unchanged alpha leaves the sum alone, so the cached average endA is written
                    // again.
                    if ( startA == cursor[3] ) {
                        *dcursor = 0;
                        *(dcursor+1) = 0;
                        *(dcursor+2) = 0;
                        *(dcursor+3) = endA;
                    } else {
                        accA -= startA;
                        subA[p] = startA = *(cursor+3);
                        accA += startA;
                        *dcursor = 0;
                        *(dcursor+1) = 0;
                        *(dcursor+2) = 0;
                        *(dcursor+3) = endA = (byte)((accA / boxSz) & 0xff); 
                    }
                    p++;
                    p %= boxSz;
                    cursor += srcStride;
                    dcursor += dstStride;
                }
            }

            src.UnlockBits( sData );
            if ( src != dst ) dst.UnlockBits(dData);
        }

        /// <summary>
        /// Input area needed to produce outRegion. Each side grows by 3d/2, where d = σ·1.88 is the
        /// box width in user units (three boxes each reach about d/2), and the result is clipped to
        /// this effect's user-space bounds. For σ = 4, d = 7.52 and each side moves out 11.28.
        /// </summary>
        internal override Rectangle2D GetDependencyRegion( FilterPaintContext context, Rectangle2D outRegion, int index ) {
            float xenl = (float) (this._deviationX * DSQRT2PI);
            float yenl = (float) (this._deviationY * DSQRT2PI);
            float x = 3.0f * xenl / 2.0f;
            float y = 3.0f * yenl / 2.0f;
            outRegion = new Rectangle2D( outRegion.X - x,
                outRegion.Y - y,
                outRegion.Width + 2.0f * x,
                outRegion.Height + 2.0f * y );
            outRegion.Intersect( GetUserSpaceBounds( context ) );
            return outRegion;
        }

        /// <summary>
        /// Output area changed when outRegion of the input changes. The blur spreads symmetrically,
        /// so the growth is the same 3d/2 per side as in GetDependencyRegion, clipped to the same
        /// bounds.
        /// </summary>
        internal override Rectangle2D GetDirtyRegion( FilterPaintContext context, Rectangle2D outRegion ) {
            float xenl = (float) (this._deviationX * DSQRT2PI);
            float yenl = (float) (this._deviationY * DSQRT2PI);
            float x = 3.0f * xenl / 2.0f;
            float y = 3.0f * yenl / 2.0f;
            outRegion = new Rectangle2D( outRegion.X - x,
                outRegion.Y - y,
                outRegion.Width + 2.0f * x,
                outRegion.Height + 2.0f * y );
            outRegion.Intersect( GetUserSpaceBounds( context ) );
            return outRegion;
        }

        /// <summary>
        /// Gets/sets the input for this filter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("Inputs")]
        [Browsable(true)]
        [Editor(
          "ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
          typeof(System.Drawing.Design.UITypeEditor)
        )]
        [LocalizedDescription("FeGaussianBlur_InDescription")]
        public override FilterEffect In {
            // Delegates to the base class; the override carries the designer attributes and the
            // custom editor.
            get {
                return base.In;
            }

            set {
                base.In = value;
            }
        }

        /// <summary>
        /// Gets the Inputs of this filter effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Collection<FilterEffect> Inputs {
            // Returns the base collection; the attributes hide it from the property grid and
            // designer serialization.
            get {
                return base.Inputs;
            }
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString() {
            // Deviations 2 and 3 give "GaussianBlur (2,3)"; fractional values are formatted with
            // the current culture's decimal separator.
            return "GaussianBlur (" +_deviationX + ","+_deviationY + ")";
        }
    }
}
