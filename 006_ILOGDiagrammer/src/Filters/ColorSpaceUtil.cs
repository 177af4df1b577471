/*
 * Converts colors between sRGB encoding and linear light using two 256-entry byte lookup tables
 * built once when the type initializes. Each table maps an 8-bit channel value i to
 * round(f(i/255)*255), so converting a whole bitmap or a single color is just array lookups, and
 * alpha is left unchanged.
 */
namespace ILOG.Diagrammer.Filters
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;


	internal sealed class ColorSpaceUtil
	{
		/// <summary>
		/// For example, linear byte 1 gives p≈0.0039, which is above the 0.0031308 cutoff, so
		/// 1.055*p^(1/2.4)-0.055≈0.050 and the entry is 13.
		/// </summary>
		static readonly byte[] linearToSRGBLut = BuildlinearToSRGBLut();
		static readonly byte[] sRGBToLinearLut = BuildSRGBtoLinearLut();

		/// <summary>
		/// Decodes one sRGB channel in 0..1 to linear light: a straight line below the threshold
		/// and a 2.4 power curve above it.
		/// </summary>
		static double sRGBToLsRGB(double value)
		{
			if ( value <= 0.003928 ) return value * (1 / 12.92);
			return Math.Pow((value + 0.055) / 1.055, 2.4);
		}

		static byte[] BuildSRGBtoLinearLut()
		{
			byte[] lut = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				double p = sRGBToLsRGB(i * (1 / 255.0));
				lut[i] = (byte)(Math.Round(p * 255));
			}
			return lut;
		}

		static byte[] BuildlinearToSRGBLut()
		{
			byte[] lut = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				double p = i * (1 / 255.0);
				if ( p <= 0.0031308 ) p *= 12.92;
				else p = 1.055 * Math.Pow(p, 1 / 2.4) - 0.055;
				lut[i] = (byte)(Math.Round(p * 255));
			}
			return lut;
		}

		public static unsafe void LinearRGBTosRGB(Bitmap bitmap)
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			BitmapData bmp_data = bitmap.LockBits(
				new System.Drawing.Rectangle(0, 0, width, height),
				ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte* scan = (byte*)bmp_data.Scan0;

			// Padding bytes left in each row after width*4 pixel bytes; skipping them makes each
			// row start at the next stride.
			int offset = bmp_data.Stride - bmp_data.Width * 4;

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++, scan += 4)
				{
					// In 32bpp ARGB memory the bytes run blue, green, red, alpha, so only the
					// first three are mapped and scan[3] keeps its alpha.
					scan[0] = linearToSRGBLut[scan[0]];
					scan[1] = linearToSRGBLut[scan[1]];
					scan[2] = linearToSRGBLut[scan[2]];
				}
				scan += offset;
			}
			// Writes the edited pixels back into the bitmap; the scan pointer must not be used
			// after this.
			bitmap.UnlockBits(bmp_data);
		}

		public static unsafe void SRGBToLinearRGB(Bitmap bitmap)
		{
			int height = bitmap.Height;
			int width = bitmap.Width;

			Rectangle bitmapRectangle =  new System.Drawing.Rectangle(0, 0, width, height);
			BitmapData bmp_data1 = bitmap.LockBits(
				bitmapRectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte* scan1 = (byte*)bmp_data1.Scan0;

			int offset1 = bmp_data1.Stride - bmp_data1.Width * 4;

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++, scan1 += 4)
				{
					scan1[0] = sRGBToLinearLut[scan1[0]];
					scan1[1] = sRGBToLinearLut[scan1[1]];
					scan1[2] = sRGBToLinearLut[scan1[2]];
				}
				scan1 += offset1;
			}

			bitmap.UnlockBits(bmp_data1);
		}

		public static Color SRGBToLinearRGB(Color color)
		{
			return Color.FromArgb(color.A, sRGBToLinearLut[color.R], sRGBToLinearLut[color.G], sRGBToLinearLut[color.B]);
		}

		public static Color LinearRGBTosRGB(Color color)
		{
			return Color.FromArgb(color.A, linearToSRGBLut[color.R], linearToSRGBLut[color.G], linearToSRGBLut[color.B]);
		}
	}
}
