/*
 * Applies one lookup table per channel to a single 32-bit ARGB input image. Four
 * FeComponentTransferFunc objects are created with this filter as their owner, so a change to any
 * of them raises this filter's change notifications. Apply asks each function for its 256-entry
 * table and maps every source byte through it into a new bitmap covering the region of interest.
 * When the red, green and blue functions are all identity, only the alpha bytes go through a
 * table. Serialization, deserialization and cloning each carry all four functions, and cloning
 * binds the copies to the new filter.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// Adjust color components through color transfer functions.
	/// </summary>
	[Serializable]
	public sealed class FeComponentTransfer : FilterEffect
	{
		/// <summary>
		/// Each function keeps a reference to the filter it notifies, so a function belongs to
		/// exactly one FeComponentTransfer and is never shared between filters.
		/// </summary>
		FeComponentTransferFunc _feA = null;
        FeComponentTransferFunc _feR = null;
        FeComponentTransferFunc _feG = null;
        FeComponentTransferFunc _feB = null;

        /// <summary>
        /// Every new function starts as Identity, so a freshly built filter copies its input
        /// through unchanged.
        /// </summary>
        public FeComponentTransfer() : base()
        {
            _feA = new FeComponentTransferFunc(this);
            _feB = new FeComponentTransferFunc(this);
            _feR = new FeComponentTransferFunc(this);
            _feG = new FeComponentTransferFunc(this);
        }

		/// <summary>
		/// Color Transfer Function used for red channel.
		/// </summary>
		[LocalizedDescription("FeComponentTransfer_FeFuncRDescription")]
        [LocalizedCategory("Appearance")]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FeComponentTransferFunc FeFuncR
		{
			// There is no setter; with Content serialization, designers write the function's own
			// properties instead of replacing the object.
			get
			{
				return _feR;
			}
		}

		/// <summary>
		/// Color transfer function used for green channel.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("FeComponentTransfer_FeFuncGDescription")]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FeComponentTransferFunc FeFuncG
		{
			get
			{
				return _feG;
			}
		}

		/// <summary>
		/// Color transfer function used for blue channel.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedDescription("FeComponentTransfer_FeFuncBDescription")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FeComponentTransferFunc FeFuncB
		{
			get
			{
				return _feB;
			}
		}

		/// <summary>
		/// Color transfer function used for the alpha channel.
		/// </summary>
		[LocalizedDescription("FeComponentTransfer_FeFuncADescription")]
		[LocalizedCategory("Appearance")]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FeComponentTransferFunc FeFuncA
		{
			get
			{
				return _feA;
			}
		}

        /// <summary>
        /// Throws when no source bitmap is given and returns null when the region of interest has
        /// zero width or height; otherwise it returns a new Format32bppArgb bitmap the size of that
        /// region, and the caller owns it.
        /// </summary>
        internal override unsafe Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            if (sources == null || sources.Length < 1)
            {
                throw new ArgumentException("should have 1 source");
            }
            Rectangle regionOfInterest = this.GetRegionOfInterest(context);
            if (regionOfInterest.Width == 0 || regionOfInterest.Height == 0)
            {
                return null;
            }
            // The input's region is passed by reference to CreateCompatibleBitmap, and the value
            // it leaves behind is the rectangle that gets locked on srcImage.
            Rectangle srcArea = In.GetRegionOfInterest(context);
            Bitmap source = sources[0];
            Bitmap srcImage = FilterEffect.CreateCompatibleBitmap(source, ref srcArea, regionOfInterest);
            Bitmap dstImage = new Bitmap(regionOfInterest.Width, regionOfInterest.Height, PixelFormat.Format32bppArgb);

            BitmapData destinationData = dstImage.LockBits(new Rectangle(0, 0, dstImage.Width, dstImage.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            // The source is locked at srcArea, not at the origin, so Scan0 points at the first
            // pixel of that area.
            BitmapData sourceData = srcImage.LockBits(srcArea, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            byte* srcPtr = (byte*)sourceData.Scan0;
            byte* dstPtr = (byte*)destinationData.Scan0;

            // The bytes past each row's pixels, up to the stride, are skipped after each row:
            // offset for the destination and doffset for the source.
            int offset = destinationData.Stride - destinationData.Width * 4;
            int doffset = sourceData.Stride - sourceData.Width * 4;
            // Both loops run over the region of interest's size, so the locked source area must be
            // at least that wide and that tall.
            int width = regionOfInterest.Width;
            int height = regionOfInterest.Height;


            // Fast path used when the three color functions are identity: the color bytes are
            // copied as they are and only alpha is looked up.
            if (_feR.Type == FeComponentTransferFuncType.Identity &&
                _feG.Type == FeComponentTransferFuncType.Identity &&
                _feB.Type == FeComponentTransferFuncType.Identity)
            {
                // In memory a Format32bppArgb pixel is stored as blue, green, red, alpha, so the
                // fourth byte of each group of four is the one mapped through the alpha table.
                byte[] table = _feA.GetLookUpTable();
                for (int i = 0; i < height; ++i)
                {
                    for (int j = 0; j < width; ++j)
                    {
                        *(dstPtr++) = *(srcPtr++);
                        *(dstPtr++) = *(srcPtr++);
                        *(dstPtr++) = *(srcPtr++);
                        *(dstPtr++) = table[*(srcPtr++)];
                    }
                    // Moves both pointers past the row padding so the next row starts at the right
                    // byte.
                    dstPtr += offset;
                    srcPtr += doffset;
                }
            }
            else
            {
                // General path: each byte goes through its own channel's table, in the same blue,
                // green, red, alpha memory order.
                byte[] aTable = _feA.GetLookUpTable();
                byte[] rTable = _feR.GetLookUpTable();
                byte[] gTable = _feG.GetLookUpTable();
                byte[] bTable = _feB.GetLookUpTable();

                for (int i = 0; i < height; ++i)
                {
                    for (int j = 0; j < width; ++j)
                    {
                        *(dstPtr++) = bTable[*(srcPtr++)];
                        *(dstPtr++) = gTable[*(srcPtr++)];
                        *(dstPtr++) = rTable[*(srcPtr++)];
                        *(dstPtr++) = aTable[*(srcPtr++)];
                    }
                    dstPtr += offset;
                    srcPtr += doffset;
                }
            }
            // Both bitmaps are unlocked before srcImage is released through
            // DisposeCompatibleBitmap, which also receives the original source, and before the
            // result is returned.
            dstImage.UnlockBits(destinationData);
            srcImage.UnlockBits(sourceData);
            FilterEffect.DisposeCompatibleBitmap(srcImage, source);
            return dstImage;
        }

        /// <summary>
        /// The keys A, B, R and G written here must match those read by the serialization
        /// constructor below.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("A", _feA);
            info.AddValue("B", _feB);
            info.AddValue("R", _feR);
            info.AddValue("G", _feG);
        }

		/// <summary>
		/// Restores the four functions saved by GetObjectData after the base state has been read.
		/// </summary>
		internal FeComponentTransfer(SerializationInfo info, StreamingContext context)
			:  base(info, context)
		{
			_feA = (FeComponentTransferFunc)info.GetValue("A", typeof(FeComponentTransferFunc));
			_feB = (FeComponentTransferFunc)info.GetValue("B", typeof(FeComponentTransferFunc));
			_feR = (FeComponentTransferFunc)info.GetValue("R", typeof(FeComponentTransferFunc));
			_feG = (FeComponentTransferFunc)info.GetValue("G", typeof(FeComponentTransferFunc));
		}

        /// <summary>
        /// In property.
        /// </summary>
        /// <seealso cref="ILOG.Diagrammer.Filters.FilterEffect.In"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Util.Collection<FilterEffect> Inputs
        {
            // Hidden from the property grid and from designer serialization; the single In
            // property is shown instead.
            get { return base.Inputs; }
        }
        /// <summary>
        /// The result of another filter primitive.
        /// </summary>
        /// <seealso cref="ILOG.Diagrammer.Filters.FilterEffect.Ins"/>
        /// <seealso cref="ILOG.Diagrammer.Filters.FilterEffect.In"/>
        [EditorAttribute("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
        [LocalizedDescription("FeComponentTransfer_InDescription")]
        [Browsable(true)]
        [LocalizedCategory("Inputs")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override FilterEffect In
        {
            get { return base.In; }
            set { base.In = value; }
        }

        #region Clonable
        /// <summary>
        /// Each function is cloned with the new filter as its owner, so changes to the copy notify
        /// the copy and not the original.
        /// </summary>
        public override object Clone()
        {
            FeComponentTransfer result = (FeComponentTransfer)base.Clone();
            result._feA = _feA.Clone(result);
            result._feB = _feB.Clone(result);
            result._feR = _feR.Clone(result);
            result._feG = _feG.Clone(result);
            return result;
        }
        #endregion

        #region System.Object
        public override string ToString()
        {
            // Fixed text, the same for every instance.
            return "ComponentTransfer";
        }
        #endregion
	}
}
