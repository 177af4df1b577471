/*
 * Applies a matrix convolution to a bitmap inside the diagram filter chain, with kernel, divisor,
 * bias, edge handling and alpha preservation exposed as properties that raise change
 * notifications. Kernel and Divisor are coupled: a zero divisor is replaced by the kernel sum (1
 * when that sum is zero), and this automatic mode is remembered so that a kernel change recomputes
 * it. Apply locks the input and output bitmaps as 32-bit premultiplied ARGB and passes them to
 * another Apply overload. GetRowData builds edge-padded rows according to EdgeMode. GetDirtyRegion
 * and GetDependencyRegion grow a region by the kernel size mapped into user space.
 */
using System;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// Performs an Matrix Convolution on the input image.
	/// </summary>
	[Serializable]
	public sealed partial class FeConvolveMatrix : FilterEffect
	{
		/// <summary>
		/// Holds the divisor in use; after any assignment through the Divisor setter it is never 0,
		/// because 0 is replaced by the computed kernel sum.
		/// </summary>
		private float _divisor;
		private float _bias;
		private EdgeMode _edgemode;
		private Kernel _kernel;
		private bool _preserveAlpha;
		/// <summary>
		/// True while the divisor is derived from the kernel sum. It starts true so a new instance
		/// follows its kernel, and it becomes false once a nonzero divisor is set explicitly.
		/// </summary>
		private bool _defaultDivisor = true;

		/// <summary>
		/// Every instance built with the parameterless constructor stores this same object, since
		/// the constructor assigns the reference rather than a copy.
		/// </summary>
		private static readonly Kernel _defaultKernel = CreateDefaultKernel();

		/// <summary>
		/// Builds a 3x3 kernel whose only nonzero entry is the centre (index 4, row 1 column 1) set
		/// to 1, so each pixel passes through unchanged and the computed divisor is 1.
		/// </summary>
		private static Kernel CreateDefaultKernel() 
		{
			uint i;
			float[] values = new float [9];

			for (i = 0; i < 9; ++i)
			{
				values[i] = 0;
			}

			// Identity kernel.
			values[4] = 1;

			return new Kernel(3, 3, values);
		}

		/// <overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="FeConvolveMatrix" /> class.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="FeConvolveMatrix" /> class.
		/// </summary>
		public FeConvolveMatrix() : this(_defaultKernel, 0, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FeConvolveMatrix" /> class.
		/// </summary>
		/// <param name="kernel">The <see cref="Kernel" /> used to apply 
		/// a <c>FeConvolveMatrix</c> to an image.</param>
		public FeConvolveMatrix(Kernel kernel) : this(kernel, 0, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FeConvolveMatrix" /> class.
		/// </summary>
		/// <param name="kernel">The <see cref="Kernel" /> used to apply 
		/// a <c>FeConvolveMatrix</c> to an image.</param>
		/// <param name="divisor">The divisor used in the convolve operation.</param>
		/// <param name="bias">The bias used in the convolve operation.</param>
		public FeConvolveMatrix(Kernel kernel, float divisor, float bias)
		{
			this.Bias = bias;
			// _kernel must be assigned before Divisor, because a divisor of 0 is resolved by
			// summing the kernel values. The field is set directly, so the null check in the
			// Kernel setter does not run here.
			_kernel = kernel;
			this.Divisor = divisor;
		}

		#region Serialization

		// Deserialization constructor.
		internal FeConvolveMatrix(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Reads back the same keys that GetObjectData writes. Fields are assigned directly, so
			// no change notifications fire and the stored divisor is used as it is rather than
			// recomputed.
			_defaultDivisor = info.GetBoolean("defaultDivisor");
			_divisor = info.GetSingle("divisor");
			_bias = info.GetSingle("bias");
			_edgemode = (EdgeMode)info.GetValue("edgemode", typeof(EdgeMode));
			_kernel = (Kernel)info.GetValue("kernel", typeof(Kernel));
			_preserveAlpha = info.GetBoolean("preserveAlpha");
		}

		/// <summary>
		/// This method is used to determine how a <see cref="FeConvolveMatrix" /> instance should be 
		/// serialized.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names must stay in step with the deserialization constructor.
			base.GetObjectData(info, context);
			info.AddValue("defaultDivisor", _defaultDivisor);
			info.AddValue("divisor", _divisor);
			info.AddValue("bias", _bias);
			info.AddValue("edgemode", _edgemode);
			info.AddValue("kernel", _kernel);
			info.AddValue("preserveAlpha", _preserveAlpha);
		}

		#endregion

		/// <summary>
		/// Gets or sets the kernel used to apply the convolve matrix operation on the inputs.
		/// </summary>
		[LocalizedDescription("FeConvolveMatrix_KernelDescription")]
		[LocalizedCategory("Appearance")]
		public Kernel Kernel
		{
			get { return _kernel; }
			set
			{
				if (value == null)
					throw new ArgumentException("kernel cannot be null");

				// An equal kernel is ignored and raises no events. In automatic mode the divisor
				// is recomputed after the new kernel is stored, inside the outer
				// OnChanging/OnChanged pair, and that reset raises its own pair of events if the
				// sum differs.
				if (!value.Equals(_kernel))
				{
					OnChanging(StyleChangeType.Appearance);
					_kernel = value;
					if (_defaultDivisor)
						ResetDivisor();
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the <see cref="Divisor">Divisor</see>, after the 
		/// convolution operation, will have an element divided by this value.  
		/// </summary>
		/// <remarks>Setting the divisor to 0 makes it computed from the sum of the kernel values.</remarks>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("FeConvolveMatrix_DivisorDescription")]
		public float Divisor
		{
			get { return _divisor; }
			set
			{
				// Zero switches to automatic mode, and any other value fixes the divisor until 0
				// is set again. Examples: nine 1s give 9; the kernel 0,-1,0,-1,5,-1,0,-1,0 gives
				// 1; 8 in the centre with -1 elsewhere sums to 0 and so gives 1.
				if (value == 0)
				{
					value = ComputeDefaultDivisor();
					_defaultDivisor = true;
				}
				else
					_defaultDivisor = false;

				// The mode flag has already been updated above, even when the value is unchanged
				// and no event fires.
				if (_divisor != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_divisor = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}


		private float ComputeDefaultDivisor()
		{
			float sum = 0;
			uint i;
			// Sums all width*height kernel values. A zero sum becomes 1, so the divisor is never
			// 0; a negative sum is kept as it is.
			int width = _kernel.Width;
			int height = _kernel.Height;
			float[] values = _kernel.GetKernelValues();
			int vl = width * height;

			for( i = 0; i < vl; ++i) 
			{
				sum += values[i];
			}
			if (sum == 0)
				sum = 1;

			return sum;
		}

		/// <summary>
		/// Follows the designer ShouldSerialize naming pattern: the divisor is persisted only when
		/// set explicitly, since a computed one can be rebuilt from the kernel.
		/// </summary>
		private bool ShouldSerializeDivisor()
		{
			return !_defaultDivisor;
		}


		/// <summary>
		/// Follows the matching Reset pattern: assigning 0 goes through the setter, which
		/// recomputes the sum and turns automatic mode back on.
		/// </summary>
		private void ResetDivisor()
		{
			this.Divisor = 0;
		}

		/// <summary>
		/// Gets or sets a value indicating the <see cref="Bias">Bias</see>, all the elements after 
		/// the convolution, will have this value added to them.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[DefaultValue(0f)]
		[LocalizedDescription("FeConvolveMatrix_BiasDescription")]
		public float Bias
		{
			get { return _bias; }
			set {
				if (_bias != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_bias = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		/// <summary>
		/// Gets or sets the way the kernel will wrap around the edges of the source image.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[DefaultValue(EdgeMode.Duplicate)]
		[LocalizedDescription("FeConvolveMatrix_EdgeModeDescription")]
		public EdgeMode EdgeMode
		{
			get { return _edgemode; }
			set 
			{
				if (_edgemode != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_edgemode = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether or not to set the alpha channel to the alpha 
		/// channel of the source image.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("FeConvolveMatrix_PreserveAlphaDescription")]
		public bool PreserveAlpha
		{
			get { return _preserveAlpha; }
			set
			{
				if (value != _preserveAlpha)
				{
					OnChanging(StyleChangeType.Appearance);
					_preserveAlpha = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
		{
			// At least one source bitmap is required; only sources[0] is read.
			if (sources == null || sources.Length < 1)
				throw new ArgumentException("bad sources");

			
			Rectangle destr = this.GetRegionOfInterest(context);
			// An empty region of interest yields null instead of a bitmap.
			if (destr.Width == 0 || destr.Height == 0)
				return null;

			Rectangle fer = this.In.GetRegionOfInterest(context);
			// fer is passed by reference and may be adjusted by CreateCompatibleBitmap; the
			// adjusted rectangle is the area locked below.
			Bitmap feresult = FilterEffect.CreateCompatibleBitmap(sources[0], ref fer, destr);

			// The output is sized to the destination region, in the same premultiplied 32-bit
			// format both buffers are locked in, so each pixel is 4 bytes.
			Bitmap workingBitmap = new Bitmap(destr.Width, destr.Height, PixelFormat.Format32bppPArgb);
			
			// With PreserveAlpha the input is drawn into the output first, so the output already
			// holds the source pixels, alpha included, before the convolution writes to it.
			if (_preserveAlpha)
			{
				Graphics g = Graphics.FromImage(workingBitmap);
				g.DrawImageUnscaled(feresult, 0, 0);
				g.Dispose();
			}

			BitmapData workingData = workingBitmap.LockBits( new Rectangle( 0, 0, workingBitmap.Width, workingBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );
			BitmapData dataFrom = feresult.LockBits( fer, ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb );

			// Both bitmaps stay locked for the whole call, because the routine works on the raw
			// BitmapData.
			this.Apply(dataFrom, workingData, this.In is FeSourceAlpha);

			workingBitmap.UnlockBits( workingData );
			feresult.UnlockBits( dataFrom );

			// The intermediate bitmap is released only after it has been unlocked, together with
			// the original source it was made from.
			FilterEffect.DisposeCompatibleBitmap(feresult, sources[0]);

			return workingBitmap;
		}

		/// <summary>
		/// Writes one padded row into dst: borderw pixels of left padding, the source row's Width
		/// pixels, then borderw pixels of right padding, 4 bytes each. Row indices outside
		/// 0..Height-1 are mapped according to EdgeMode. cstride holds a pixel count (src.Width)
		/// and is multiplied by 4 wherever bytes are meant.
		/// </summary>
		unsafe private void GetRowData(int row, byte * dst, int dstwidth, int borderw, BitmapData src) 
		{
			int cstride = src.Width;
			int cheight = src.Height;
			byte * rowData;

			if (row < 0)
			{
				switch (_edgemode)
				{
					// Above the top, Duplicate clamps to row 0: the first pixel is repeated
					// borderw times, the row is copied, then the last pixel (at offset
					// 4*(width-1)) is repeated borderw times.
					case EdgeMode.Duplicate:
						rowData = FilterEffect.GetRowStartData(src, 0);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						FilterEffect.memcpy( dst, rowData, 4*cstride);
						dst += 4*cstride;
						rowData += 4*(cstride-1);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						break;
					// Wrap reads row Height+row, so row -1 of a 10-high image reads row 9. The
					// left padding is the last borderw pixels of that row and the right padding
					// its first borderw pixels: with width 5 and borderw 1 the result is p4 p0 p1
					// p2 p3 p4 p0. The mapped index lands inside the image only when row is at
					// most Height above the top and borderw is at most Width.
					case EdgeMode.Wrap:
						rowData = FilterEffect.GetRowStartData(src, cheight + row) + 4*(cstride-borderw);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;		rowData += 4;					
						}
						rowData = FilterEffect.GetRowStartData(src, cheight + row);
						
						FilterEffect.memcpy( dst, rowData, 4 * cstride);
						dst += 4 * cstride;
						FilterEffect.memcpy( dst, rowData, 4*borderw);

						break;
					// Rows outside the image are zero-filled across dstwidth pixels; these are the
					// only branches that read dstwidth.
					case EdgeMode.None:
						FilterEffect.memset( dst, 0, dstwidth * 4);
						break;
				}
			}
			else if (row >= cheight)
			{
				switch (_edgemode)
				{
					// Below the bottom, Duplicate clamps to the last row and pads it the same way
					// as above.
					case EdgeMode.Duplicate:
						rowData = FilterEffect.GetRowStartData(src, cheight-1);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						FilterEffect.memcpy( dst, rowData, 4*cstride);
						dst += 4*cstride;
						rowData += 4*(cstride-1);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						break;
					// Wrap maps row Height to 0, Height+1 to 1 and so on, with the same wrapped
					// padding as above.
					case EdgeMode.Wrap:
						rowData = FilterEffect.GetRowStartData(src, row - cheight) + 4*(cstride-borderw);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;		rowData += 4;					
						}
						rowData = FilterEffect.GetRowStartData(src, row - cheight);
						
						FilterEffect.memcpy( dst, rowData, 4 * cstride);
						dst += 4 * cstride;
						FilterEffect.memcpy( dst, rowData, 4*borderw);
						break;
					case EdgeMode.None:
						FilterEffect.memset( dst, 0, dstwidth * 4);
						break;
				}
			}
			else
			{
				switch (_edgemode)
				{
					// Inside the image every mode copies the row itself; only the padding differs.
					case EdgeMode.Duplicate:
						rowData = FilterEffect.GetRowStartData(src, row);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						FilterEffect.memcpy( dst, rowData, 4*cstride);
						dst += 4*cstride;
						rowData += 4*(cstride-1);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;							
						}
						break;
					case EdgeMode.Wrap:
						rowData = FilterEffect.GetRowStartData(src, row) + 4*(cstride-borderw);
						for (uint i = 0; i < borderw; ++i)
						{
							FilterEffect.memcpy( dst, rowData, 4);
							dst += 4;		rowData += 4;					
						}
						rowData = FilterEffect.GetRowStartData(src, row);
						
						FilterEffect.memcpy( dst, rowData, 4 * cstride);
						dst += 4 * cstride;
						FilterEffect.memcpy( dst, rowData, 4*borderw);
						break;
					// None keeps the row but zeroes the borderw padding pixels on both sides.
					case EdgeMode.None:
						FilterEffect.memset( dst, 0, 4 * borderw);
						rowData = FilterEffect.GetRowStartData(src, row);
						FilterEffect.memcpy( dst + 4*borderw, rowData, 4 * cstride);
						FilterEffect.memset( dst + 4*(borderw+cstride), 0, 4*borderw);
						break;
				}
			
			}
		}

		/// <summary>
		/// Grows the region by the kernel size converted from device pixels to user space. The
		/// inverse paint transform maps the kernel width and height as vectors; half of each is
		/// taken off X and Y, and the whole is added to Width and Height. With an identity
		/// transform and a 3x3 kernel, (10,10,20,20) becomes (8.5,8.5,23,23) before being clipped
		/// to the user-space bounds.
		/// </summary>
		internal override Rectangle2D GetDirtyRegion(FilterPaintContext context, Rectangle2D outRegion)
		{
			// The matrix is cloned because Invert changes it in place and the context's transform
			// must stay intact; the clone is disposed once the vectors are mapped.
			Matrix mInv = context.Transform.Clone();
			mInv.Invert();

			Point2D kernelW = new Point2D(Kernel.Width,0);
			Point2D kernelH = new Point2D(0,Kernel.Height);

			kernelW = MatrixUtil.ApplyMatrixToVector(mInv, kernelW);
			kernelH = MatrixUtil.ApplyMatrixToVector(mInv, kernelH);

			mInv.Dispose();

			outRegion.X -= kernelW.X/2 + kernelH.X/2;
			outRegion.Y -= kernelW.Y/2 + kernelH.Y/2;
			outRegion.Width += kernelW.X + kernelH.X;
			outRegion.Height += kernelW.Y + kernelH.Y;

			outRegion.Intersect(GetUserSpaceBounds(context));

			return outRegion;
		}

		/// <summary>
		/// Uses the same expansion as GetDirtyRegion, because each output pixel reads a
		/// kernel-sized neighbourhood around it; index is not used.
		/// </summary>
		internal override Rectangle2D GetDependencyRegion(FilterPaintContext context, Rectangle2D outRegion, int index)
		{
			Matrix mInv = context.Transform.Clone();
			mInv.Invert();

			Point2D kernelW = new Point2D(Kernel.Width,0);
			Point2D kernelH = new Point2D(0,Kernel.Height);

			kernelW = MatrixUtil.ApplyMatrixToVector(mInv, kernelW);
			kernelH = MatrixUtil.ApplyMatrixToVector(mInv, kernelH);

			mInv.Dispose();

			outRegion.X -= kernelW.X/2 + kernelH.X/2;
			outRegion.Y -= kernelW.Y/2 + kernelH.Y/2;
			outRegion.Width += kernelW.X + kernelH.X;
			outRegion.Height += kernelW.Y + kernelH.Y;

			outRegion.Intersect(GetUserSpaceBounds(context));

			return outRegion;
		}

		/// <summary>
		/// The source image will be filtered by the <see cref="Kernel">Kernel</see> 
		/// matrix.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("FeConvolveMatrix_InputsDescription")]
		[EditorAttribute("ILOG.Diagrammer.Design.InFilterEffectEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		[Browsable(true)]
		[LocalizedCategory("Inputs")]
		public override FilterEffect In
		{
			get { return base.In; }
			set { base.In = value; }
		}

		/// <summary>
		/// Hidden from the property grid and from designer serialization; the single input is
		/// exposed through In instead.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Collection<FilterEffect> Inputs 
		{
			get { return base.Inputs; }
		}

		public override object Clone()
		{
			// The copy gets a separate Kernel object built from this kernel's width, height and
			// values, so the two instances do not hold the same Kernel reference.
			FeConvolveMatrix copy = (FeConvolveMatrix)base.Clone();
			copy._kernel = new Kernel(this._kernel.Width, this._kernel.Height, this._kernel.Values);
			return copy;
		}

		public override string ToString()
		{
			// Returns a fixed label whatever the settings are.
			return "ConvolveMatrix";
		}
	}
}
