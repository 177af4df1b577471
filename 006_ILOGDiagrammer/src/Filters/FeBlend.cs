using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Filters {
    /// <summary>
    ///   Blends images together.
    /// </summary>
    [Serializable]
    public sealed class FeBlend : FilterEffect {
        private BlendMode _mode;

        /// <summary>
        ///   Initializes a new <see cref="FeBlend"/>.
        /// </summary>
        public FeBlend()
            : this(BlendMode.Normal) {
        }

        /// <summary>
        ///   Initializes a new <see cref="FeBlend"/> with the specified blending mode.
        /// </summary>
        public FeBlend(BlendMode mode) {
            _mode = mode;
        }

        internal FeBlend(SerializationInfo info, StreamingContext context)
            : base(info, context) {
            _mode = (BlendMode)info.GetValue("mode", typeof(BlendMode));
        }

        /// <summary>
        ///   Gets or sets the blending mode.
        /// </summary>
        /// <value>
        ///  A <see cref="BlendMode"/> value, default is <see cref="BlendMode.Normal"/>.
        /// </value>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("FeBlend_ModeDescription")]
        [DefaultValue(BlendMode.Normal)]
        public BlendMode Mode {
            get { return _mode; }
            set {
                if (_mode != value) {
                    OnChanging(StyleChangeType.Appearance);
                    _mode = value;
                    OnChanged(StyleChangeType.Appearance);
                }
            }
        }

        /// <summary>
        /// Combines sources[0] (the base, from In) with sources[1] (from Inputs[1]) over the
        /// filter's region of interest. The result is a new 32bpp premultiplied bitmap owned by the
        /// caller, or null when the region is empty.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources) {
            // Callers must supply at least two bitmaps; only the first two are read.
            if (sources == null || sources.Length < 2)
                throw new ArgumentException("should have 2 sources");

            Rectangle r = GetRegionOfInterest(context);
            // An empty region returns null before any bitmap is created or locked, so callers must
            // accept a null result.
            if (r.Width == 0 || r.Height == 0) {
                return null;
            }

            // Each input can have its own region. Both are adjusted by CreateCompatibleBitmap,
            // since baseROI and sourceROI are passed by ref, before being used as lock rectangles.
            Rectangle baseROI = In.GetRegionOfInterest(context);
            Rectangle sourceROI = Inputs[1].GetRegionOfInterest(context);

            // These may return the source bitmap itself. DisposeCompatibleBitmap later receives
            // both the bitmap and its original, so only a created copy is released.
            Bitmap baseBitmap = CreateCompatibleBitmap(sources[0], ref baseROI, r);
            Bitmap sourceBitmap = CreateCompatibleBitmap(sources[1], ref sourceROI, r);
            Bitmap result = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppPArgb);

            BitmapData baseData = baseBitmap.LockBits(baseROI, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
            BitmapData sourceData;
            // When both inputs resolve to the same bitmap it is locked once, because GDI+ refuses
            // a second LockBits on a bitmap that is already locked. The same test guards the
            // unlock below.
            if (!ReferenceEquals(sourceBitmap, baseBitmap)) {
                sourceData = sourceBitmap.LockBits(sourceROI, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
            }
            else {
                sourceData = baseData;
            }
            BitmapData resultData = result.LockBits(new Rectangle(0, 0, r.Width, r.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);

            // The loops walk the result's size. Both input locks must therefore cover at least w
            // by h pixels, or the row pointers read past their data.
            int w = resultData.Width;
            int h = resultData.Height;

            // A mode value not listed below matches no case and leaves the result with whatever
            // the write-only lock provided.
            switch (_mode) {
                case BlendMode.Normal:
                    for (int y = 0; y < h; y++) {
                        unsafe {
                            byte* baseRow = GetRowStartData(baseData, y);
                            byte* sourceRow = GetRowStartData(sourceData, y);
                            byte* resultRow = GetRowStartData(resultData, y);
                            for (int x = 0; x < w; x++) {
                                // Pixels are premultiplied 32bpp ARGB read as bytes, and byte 0 is
                                // read as alpha here. With source alpha 255, invsa is 0 and the
                                // source byte passes unchanged; with source alpha 0 the base byte
                                // passes unchanged.
                                int invsa = 255 - *sourceRow;
                                *(resultRow + 0) = unchecked((byte)((invsa * *(baseRow + 0)) / 255 + *(sourceRow + 0)));
                                *(resultRow + 1) = unchecked((byte)((invsa * *(baseRow + 1)) / 255 + *(sourceRow + 1)));
                                *(resultRow + 2) = unchecked((byte)((invsa * *(baseRow + 2)) / 255 + *(sourceRow + 2)));
                                *(resultRow + 3) = unchecked((byte)((invsa * *(baseRow + 3)) / 255 + *(sourceRow + 3)));

                                baseRow += 4;
                                sourceRow += 4;
                                resultRow += 4;
                            }
                        }
                    }
                    break;
                case BlendMode.Multiply:
                    for (int y = 0; y < h; y++) {
                        unsafe {
                            byte* baseRow = GetRowStartData(baseData, y);
                            byte* sourceRow = GetRowStartData(sourceData, y);
                            byte* resultRow = GetRowStartData(resultData, y);
                            for (int x = 0; x < w; x++) {
                                // The alpha byte uses the same over formula in every mode except
                                // Screen. Channels 1 to 3 use base*(1-sa) + source*(1-ba) +
                                // base*source, all divided once by 255. For example, base 200 and
                                // source 100 with both alphas 255 gives (0 + 0 + 20000) / 255 =
                                // 78.
                                int invsa = 255 - *sourceRow;
                                int invba = 255 - *baseRow;

                                *(resultRow + 0) = unchecked((byte)((invsa * *(baseRow + 0)) / 255 + *(sourceRow + 0)));
                                *(resultRow + 1) = unchecked((byte)(((*(baseRow + 1)) * invsa + (*(sourceRow + 1)) * invba + (*(baseRow + 1)) * (*(sourceRow + 1))) / 255));
                                *(resultRow + 2) = unchecked((byte)(((*(baseRow + 2)) * invsa + (*(sourceRow + 2)) * invba + (*(baseRow + 2)) * (*(sourceRow + 2))) / 255));
                                *(resultRow + 3) = unchecked((byte)(((*(baseRow + 3)) * invsa + (*(sourceRow + 3)) * invba + (*(baseRow + 3)) * (*(sourceRow + 3))) / 255));

                                baseRow += 4;
                                sourceRow += 4;
                                resultRow += 4;
                            }
                        }
                    }
                    break;
                case BlendMode.Screen:
                    for (int y = 0; y < h; y++) {
                        unsafe {
                            byte* baseRow = GetRowStartData(baseData, y);
                            byte* sourceRow = GetRowStartData(sourceData, y);
                            byte* resultRow = GetRowStartData(resultData, y);
                            for (int x = 0; x < w; x++) {
                                *(resultRow + 0) = unchecked((byte)(((255 - *(sourceRow + 0)) * *(baseRow + 0)) / 255 + (*(sourceRow + 0))));
                                *(resultRow + 1) = unchecked((byte)((*(baseRow + 1)) + (*(sourceRow + 1)) - ((*(baseRow + 1)) * (*(sourceRow + 1))) / 255));
                                *(resultRow + 2) = unchecked((byte)((*(baseRow + 2)) + (*(sourceRow + 2)) - ((*(baseRow + 2)) * (*(sourceRow + 2))) / 255));
                                *(resultRow + 3) = unchecked((byte)((*(baseRow + 3)) + (*(sourceRow + 3)) - ((*(baseRow + 3)) * (*(sourceRow + 3))) / 255));

                                baseRow += 4;
                                sourceRow += 4;
                                resultRow += 4;
                            }
                        }
                    }
                    break;
                case BlendMode.Darken:
                    for (int y = 0; y < h; y++) {
                        unsafe {
                            byte* baseRow = GetRowStartData(baseData, y);
                            byte* sourceRow = GetRowStartData(sourceData, y);
                            byte* resultRow = GetRowStartData(resultData, y);
                            for (int x = 0; x < w; x++) {
                                int invsa = 255 - *sourceRow;
                                int invba = 255 - *baseRow;

                                // m* is source over base and m*2 is base over source. Darken keeps
                                // the smaller of the two for each channel, and Lighten below keeps
                                // the larger. With full alphas, m equals the base byte and m2
                                // equals the source byte.
                                int mr = ((invba * *(sourceRow + 1)) / 255 + *(baseRow + 1));
                                int mg = ((invba * *(sourceRow + 2)) / 255 + *(baseRow + 2));
                                int mb = ((invba * *(sourceRow + 3)) / 255 + *(baseRow + 3));
                                int mr2 = ((invsa * *(baseRow + 1)) / 255 + *(sourceRow + 1));
                                int mg2 = ((invsa * *(baseRow + 2)) / 255 + *(sourceRow + 2));
                                int mb2 = ((invsa * *(baseRow + 3)) / 255 + *(sourceRow + 3));


                                *(resultRow + 0) = unchecked((byte)((invsa * *(baseRow + 0)) / 255 + *(sourceRow + 0)));
                                *(resultRow + 1) = unchecked((byte)(mr >= mr2 ? mr2 : mr));
                                *(resultRow + 2) = unchecked((byte)(mg >= mg2 ? mg2 : mg));
                                *(resultRow + 3) = unchecked((byte)(mb >= mb2 ? mb2 : mb));

                                baseRow += 4;
                                sourceRow += 4;
                                resultRow += 4;
                            }
                        }
                    }
                    break;
                case BlendMode.Lighten:
                    for (int y = 0; y < h; y++) {
                        unsafe {
                            byte* baseRow = GetRowStartData(baseData, y);
                            byte* sourceRow = GetRowStartData(sourceData, y);
                            byte* resultRow = GetRowStartData(resultData, y);
                            for (int x = 0; x < w; x++) {
                                int invsa = 255 - *sourceRow;
                                int invba = 255 - *baseRow;

                                int mr = ((invba * *(sourceRow + 1)) / 255 + *(baseRow + 1));
                                int mg = ((invba * *(sourceRow + 2)) / 255 + *(baseRow + 2));
                                int mb = ((invba * *(sourceRow + 3)) / 255 + *(baseRow + 3));

                                int mr2 = ((invsa * *(baseRow + 1)) / 255 + *(sourceRow + 1));
                                int mg2 = ((invsa * *(baseRow + 2)) / 255 + *(sourceRow + 2));
                                int mb2 = ((invsa * *(baseRow + 3)) / 255 + *(sourceRow + 3));

                                *(resultRow + 0) = unchecked((byte)((invsa * *(baseRow + 0)) / 255 + *(sourceRow + 0)));
                                *(resultRow + 1) = unchecked((byte)(mr >= mr2 ? mr : mr2));
                                *(resultRow + 2) = unchecked((byte)(mg >= mg2 ? mg : mg2));
                                *(resultRow + 3) = unchecked((byte)(mb >= mb2 ? mb : mb2));

                                baseRow += 4;
                                sourceRow += 4;
                                resultRow += 4;
                            }
                        }
                    }
                    break;
            }

            // Unlock happens before DisposeCompatibleBitmap so no copy is released while locked.
            // If an exception occurs between lock and unlock, the bits are not released.
            baseBitmap.UnlockBits(baseData);
            if (!ReferenceEquals(sourceBitmap, baseBitmap)) {
                sourceBitmap.UnlockBits(sourceData);
            }
            result.UnlockBits(resultData);

            DisposeCompatibleBitmap(baseBitmap, sources[0]);
            DisposeCompatibleBitmap(sourceBitmap, sources[1]);

            return result;
        }

        /// <summary>
        /// Stores the mode under "mode", the key the serialization constructor reads back. Both
        /// must change together.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("mode", _mode);
        }

        /// <summary>
        /// A blend can only run with two inputs; Apply reads In and Inputs[1].
        /// </summary>
        internal override bool HasValidInputCount() {
            return Inputs.Count >= 2;
        }

        internal override int InputCount {
            get { return 2; }
        }

        /// <summary>
        ///   Returns a textual representation of this filter effect.
        /// </summary>
        public override string ToString() {
            // Example output: "Blend (Multiply)".
            return "Blend (" + _mode + ")";
        }
    }
}
