/*
 * Composites two input bitmaps into a new premultiplied 32-bit bitmap sized to the filter's region
 * of interest, using Porter-Duff style operators or an arithmetic combination weighted by K1 to
 * K4. Property setters raise OnChanging and OnChanged around each real change. The operator and k
 * values round-trip through the SerializationInfo constructor and GetObjectData under matching
 * keys. Apply handles Over by drawing with GDI+, and every other operator by locking both inputs
 * and the result and walking their pixels with unsafe pointers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Filters
{
	/// <summary>
	/// Implements a filter primitive effect that operates on two input images 
	/// according to two optional intermepair attribute values. The compositing 
	/// takes into account the position 
	/// of the images within the filter primitive's subregion. 
	/// </summary>
	[Serializable]
	public sealed class FeComposite: FilterEffect
	{
		/// <summary>
		/// The operator selects the branch in Apply, and the k fields are read only by the
		/// Arithmetic case.
		/// </summary>
		private CompositionOperator _op;
		private float _k1;
		private float _k2;
		private float _k3;
		private float _k4;

		/// <summary>
		/// Creates an instance of FeComposite with default parameters.
		/// </summary>
		public FeComposite()
		{
			_op = CompositionOperator.Over;
		}

		/// <summary>
		/// Creates an instance of FeComposite with the specified composition operator.
		/// </summary>
		/// <param name="op">The composition operator.</param>
		public FeComposite(CompositionOperator op)
		{
			_op = op;
		}

		internal FeComposite(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
			// These keys must match the ones GetObjectData writes, or saved filters cannot be read
			// back.
			_op = (CompositionOperator)info.GetValue("op",typeof(CompositionOperator));
			_k1 = info.GetSingle("k1");
			_k2 = info.GetSingle("k2");
			_k3 = info.GetSingle("k3");
			_k4 = info.GetSingle("k4");
		}

		#region Public Properties

		//
		// Op
		//
		/// <summary>
		/// Indicates how the source and background images are combined.
		/// </summary>
		[
		LocalizedDescription("FeComposite_OperatorDescription"),
		LocalizedCategory("Appearance"),
		DefaultValue(CompositionOperator.Over)
		]
		public CompositionOperator Operator
		{
			get { return _op; }
			set
			{
				// Setting an equal value raises no change notifications.
				if (_op != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_op = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		//
		// K1
		//
		/// <summary>
		/// Gets or sets the K1 parameter for <see cref="CompositionOperator.Arithmetic"/>. 
		/// This attribute and the corresponding K2, K3 and K4 parameters define the 
		/// result of an arithmetic combination.
		/// </summary>
		[
		LocalizedDescription("FeComposite_K1Description"),
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f)
		]
		public float K1
		{
			get { return _k1; }
			set
			{
				if (_k1 != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_k1 = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		//
		// K2
		//
		/// <summary>
		/// Gets or sets the K2 parameter for <see cref="CompositionOperator.Arithmetic"/>. 
		/// This attribute and the corresponding K1, K3 and K4 parameters define the 
		/// result of an arithmetic combination.
		/// </summary>
		[
		LocalizedDescription("FeComposite_K2Description"),
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f)
		]
		public float K2
		{
			get { return _k2; }
			set
			{
				if (_k2 != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_k2 = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		//
		// K3
		//
		/// <summary>
		/// Gets or sets the K3 parameter for <see cref="CompositionOperator.Arithmetic"/>. 
		/// This attribute and the corresponding K1, K2 and K4 parameters define the 
		/// result of an arithmetic combination.
		/// </summary>
		[
		LocalizedDescription("FeComposite_K3Description"),
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f)
		]
		public float K3
		{
			get { return _k3; }
			set
			{
				if (_k3 != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_k3 = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		//
		// K4
		//
		/// <summary>
		/// Gets or sets the K4 parameter for <see cref="CompositionOperator.Arithmetic"/>. 
		/// This attribute and the corresponding K1, K2 and K3 parameters define the 
		/// result of an arithmetic combination.
		/// </summary>
		[
		LocalizedDescription("FeComposite_K4Description"),
		LocalizedCategory("Appearance"),
		DefaultValue(0.0f)
		]
		public float K4
		{
			get { return _k4; }
			set
			{
				if (_k4 != value)
				{
					OnChanging(StyleChangeType.Appearance);
					_k4 = value;
					OnChanged(StyleChangeType.Appearance);
				}
			}
		}

		#endregion // Public Properties

		#region Serialization

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		internal override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("op",_op);
			info.AddValue("k1",_k1);
			info.AddValue("k2",_k2);
			info.AddValue("k3",_k3);
			info.AddValue("k4",_k4);
		}

		#endregion

		/// <summary>
		/// Creates a string representation.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override String ToString()
		{
			// E.g. "Composite (Xor)" for the Xor operator.
			return "Composite ("+_op+")";
		}

		internal override int InputCount
		{
			get
			{
				return 2;
			}
		}

		internal override bool HasValidInputCount()
		{
			// Inputs beyond two are accepted, but Apply only uses the first two.
			return Inputs.Count >= 2;
		}

		internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
		{
			// Apply throws ArgumentException unless there are two source bitmaps. sources[0] pairs
			// with the In input's region and sources[1] with the region of Inputs[1].
			if (sources == null || sources.Length < 2)
			{
				throw new System.ArgumentException("should have 2 sources");
			}

			Bitmap a = sources[0];
			Bitmap b = sources[1];
			Rectangle roi = GetRegionOfInterest(context);
			// An empty region yields null instead of a bitmap, so callers must handle a null
			// result.
			if (roi.Width == 0 || roi.Height == 0)
			{
				return null;
			}
			Rectangle ra = In.GetRegionOfInterest(context);
			Rectangle rb = Inputs[1].GetRegionOfInterest(context);
			Bitmap result = new Bitmap(roi.Width, roi.Height, PixelFormat.Format32bppPArgb);

			// draw based on intersection rectangles
			if (_op == CompositionOperator.Over)
			{
				// Over draws B first and then A on top, each offset from the result's origin; e.g.
				// roi.X 10 and ra.X 15 put A at x 5.
				Graphics g = Graphics.FromImage(result);
				g.DrawImageUnscaled(b, rb.X-roi.X, rb.Y-roi.Y);
				g.DrawImageUnscaled(a, ra.X-roi.X, ra.Y-roi.Y);
				g.Dispose();
			}
			else
			{
				// The regions are passed by ref and may be changed before LockBits uses them. The
				// pixel format matches the result, so each pixel is four bytes in B, G, R, A
				// memory order, with index 3 holding alpha.
				Bitmap aa = CreateCompatibleBitmap(a, ref ra, roi);
				Bitmap ab = CreateCompatibleBitmap(b, ref rb, roi); 
				BitmapData adata = aa.LockBits(ra, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
				BitmapData bdata;
				// When both inputs resolve to the same bitmap, it is locked once and its data
				// shared, since GDI+ refuses a second lock on a bitmap that is already locked.
				if (ab != aa)
				{
					bdata = ab.LockBits(rb, ImageLockMode.ReadOnly, PixelFormat.Format32bppPArgb);
				}
				else
				{
					bdata = adata;
				}
				BitmapData rdata = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), 
					ImageLockMode.ReadWrite, PixelFormat.Format32bppPArgb);

				unsafe
				{
					byte* pa = GetRowStartData(adata, 0);
					byte* pb = GetRowStartData(bdata, 0);
					byte* pr = GetRowStartData(rdata, 0);

					// Each stride minus the row's pixel bytes is the padding to skip at the end of
					// a row to reach the start of the next one.
					int ast = adata.Stride-adata.Width*4;
					int bst = bdata.Stride-bdata.Width*4;
					int rst = rdata.Stride-rdata.Width*4;

					int i, j;
					// The loops take their size from A's locked region and step B and the result
					// in lockstep with A, row by row.
					int w = adata.Width;
					int h = adata.Height;

					// -- Do composition
					switch (_op)
					{
						case CompositionOperator.In:
						{
							byte alpha;
							for (j = 0; j < h; j++)
							{
								for (i = 0; i < w; i++)
								{
									// In keeps A where B is opaque, clears it where B is
									// transparent, and otherwise scales all four premultiplied
									// channels by B's alpha. The shift by 8 divides by 256, e.g.
									// channel 200 with alpha 128 gives 100.
									alpha = pb[3];
									if (alpha == 0)
									{
										*((uint*)pr) = 0;
										pa += 4;
										pr += 4;
									}
									else if (alpha == 255)
									{
										*pr++ = *pa++;
										*pr++ = *pa++;
										*pr++ = *pa++;
										*pr++ = *pa++;
									}
									else
									{
										// premultiplied RGB components, so multiply by alpha to convert
										*pr++ = (byte)((*pa++ * alpha) >> 8);
										*pr++ = (byte)((*pa++ * alpha) >> 8);
										*pr++ = (byte)((*pa++ * alpha) >> 8);
										*pr++ = (byte)((*pa++ * alpha) >> 8);
									}
									// pb advances here for all three branches, while each branch
									// advances pa and pr itself.
									pb += 4;
								}
								pa += ast;
								pb += bst;
								pr += rst;
							}
							break;
						}
						case CompositionOperator.Out:
						{
							int alpha;
							for (j = 0; j < h; j++)
							{
								for (i = 0; i < w; i++)
								{
									// Out scales A by B's transparency: B alpha 255 gives 0, and B
									// alpha 55 gives a factor of 200, so channel 100 becomes 78.
									alpha = 255-pb[3];
									pr[3] = (byte)((pa[3] * alpha) >> 8);
									pr[2] = (byte)((pa[2] * alpha) >> 8);
									pr[1] = (byte)((pa[1] * alpha) >> 8);
									pr[0] = (byte)((pa[0] * alpha) >> 8);
									pa += 4;
									pb += 4;
									pr += 4;
								}
								pa += ast;
								pb += bst;
								pr += rst;
							}
							break;
						}
						case CompositionOperator.Atop:
						{
							int alpha;
							for (j = 0; j < h; j++)
							{
								for (i = 0; i < w; i++)
								{
									// Atop adds A times B's alpha to B times A's transparency, so
									// B's alpha bounds the result; e.g. A alpha 0 with B channel
									// 200 gives 199.
									alpha = 255-pa[3];
									pr[3] = (byte)((pa[3] * pb[3] + pb[3] * alpha) >> 8);
									pr[2] = (byte)((pa[2] * pb[3] + pb[2] * alpha) >> 8);
									pr[1] = (byte)((pa[1] * pb[3] + pb[1] * alpha) >> 8);
									pr[0] = (byte)((pa[0] * pb[3] + pb[0] * alpha) >> 8);
									pa += 4;
									pb += 4;
									pr += 4;
								}
								pa += ast;
								pb += bst;
								pr += rst;
							}
							break;
						}
						case CompositionOperator.Xor:
						{
							int alpha1, alpha2;
							for (j = 0; j < h; j++)
							{
								for (i = 0; i < w; i++)
								{
									// Xor keeps A where B is transparent and B where A is
									// transparent; e.g. both alphas 255 give 0 in every channel.
									alpha1 = 255-pb[3];
									alpha2 = 255-pa[3];
									pr[3] = (byte)((pa[3] * alpha1 + pb[3] * alpha2) >> 8);
									pr[2] = (byte)((pa[2] * alpha1 + pb[2] * alpha2) >> 8);
									pr[1] = (byte)((pa[1] * alpha1 + pb[1] * alpha2) >> 8);
									pr[0] = (byte)((pa[0] * alpha1 + pb[0] * alpha2) >> 8);
									pa += 4;
									pb += 4;
									pr += 4;
								}
								pa += ast;
								pb += bst;
								pr += rst;
							}
							break;
						}
						case CompositionOperator.Arithmetic:
						{
							int temp;
							// With K1 zero the product term drops out, and K2=1, K3=1, K4=0
							// becomes a plain per-channel sum clamped at 255, e.g. 200+100 gives
							// 255.
							if (_k1 == 0)
							{
								if (_k2 == 1 && _k3 == 1 && _k4 == 0)
								{
									for (j = 0; j < h; j++)
									{
										for (i = 0; i < w; i++)
										{
											temp = *pa++ + *pb++;
											*pr++ = (byte)(temp >= 255 ? 255 : temp);
											temp = *pa++ + *pb++;
											*pr++ = (byte)(temp >= 255 ? 255 : temp);
											temp = *pa++ + *pb++;
											*pr++ = (byte)(temp >= 255 ? 255 : temp);
											temp = *pa++ + *pb++;
											*pr++ = (byte)(temp >= 255 ? 255 : temp);
										}
										pa += ast;
										pb += bst;
										pr += rst;
									}
								}
								else
								{
									// K4 is a fraction of full intensity, so it is scaled to
									// 0..255. Adding 0.5 makes the int truncation round positive
									// values to nearest, e.g. K2=K3=0.5 with channels 100 and 51
									// gives 76, and results are clamped to 0..255.
									float k4 = _k4 * 255 + .5f;
									for (j = 0; j < h; j++)
									{
										for (i = 0; i < w; i++)
										{
											temp = (int)(_k2 * (*pa++) + _k3 * (*pb++) + k4);
											*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
											temp = (int)(_k2 * (*pa++) + _k3 * (*pb++) + k4);
											*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
											temp = (int)(_k2 * (*pa++) + _k3 * (*pb++) + k4);
											*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
											temp = (int)(_k2 * (*pa++) + _k3 * (*pb++) + k4);
											*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
										}
										pa += ast;
										pb += bst;
										pr += rst;
									}
								}
							}
							else
							{
								// Dividing K1 by 255 keeps the product of two 0..255 channels on
								// the same scale, e.g. K1 of 1 with both channels at 255 gives
								// 255.
								float coef = _k1 / 255;
								float k4 = _k4 * 255 + .5f;
								for (j = 0; j < h; j++)
								{
									for (i = 0; i < w; i++)
									{
										temp = (int)(coef * pa[0] * pb[0] +
											_k2 * pa[0] + _k3 * pb[0] + k4);
										*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
										temp = (int)(coef * pa[1] * pb[1] +
											_k2 * pa[1] + _k3 * pb[1] + k4);
										*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
										temp = (int)(coef * pa[2] * pb[2] +
											_k2 * pa[2] + _k3 * pb[2] + k4);
										*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
										temp = (int)(coef * pa[3] * pb[3] +
											_k2 * pa[3] + _k3 * pb[3] + k4);
										*pr++ = (byte)(temp < 0 ? 0 : (temp >= 255 ? 255 : temp));
										// pa and pb are read by index and advanced here, while pr
										// advances with each write.
										pa += 4;
										pb += 4;
									}
									pa += ast;
									pb += bst;
									pr += rst;
								}
							}
							break;
						}
						default:
						{
							byte alpha;
							for (j = 0; j < h; j++)
							{
								for (i = 0; i < w; i++)
								{
									// Other operators fall back to A over B in premultiplied form,
									// adding B scaled by A's transparency to A; e.g. A alpha 128
									// leaves m at 127, so B channel 200 adds 99.
									alpha = pa[3];

									if (alpha == 0)
									{
										pr[0] = (byte)(pa[0]+pb[0]);
										pr[1] = (byte)(pa[1]+pb[1]);
										pr[2] = (byte)(pa[2]+pb[2]);
										pr[3] = (byte)(pa[3]+pb[3]);
									}
									else if (alpha == 255)
									{
										memcpy(pr, pa, 4);
									}
									else
									{
										int m = 255-alpha;
										pr[0] = (byte)(pa[0]+((pb[0]*m)>>8));
										pr[1] = (byte)(pa[1]+((pb[1]*m)>>8));
										pr[2] = (byte)(pa[2]+((pb[2]*m)>>8));
										pr[3] = (byte)(pa[3]+((pb[3]*m)>>8));
									}

									pa += 4;
									pb += 4;
									pr += 4;
								}
								pa += ast;
								pb += bst;
								pr += rst;
							}
							break;
						}
					} // end composition
				}
				

				// Bits are unlocked before the compatible bitmaps are disposed, and a shared
				// bitmap is unlocked only once.
				aa.UnlockBits(adata);
				if (ab != aa) ab.UnlockBits(bdata);
				result.UnlockBits(rdata);

				DisposeCompatibleBitmap(aa, a);
				DisposeCompatibleBitmap(ab, b);
				
			}
			return result;
		}
	}
}
