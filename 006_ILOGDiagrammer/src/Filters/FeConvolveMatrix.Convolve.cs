using System;
using System.Drawing.Imaging;

namespace ILOG.Diagrammer.Filters
{
	public sealed partial class FeConvolveMatrix
	{
		/// <summary>
		/// Convolves the premultiplied 32-bit pixels of src into dst: each result is the sum of
		/// the neighbours under the kernel turned by 180 degrees (centred on the kernel's middle),
		/// divided by <see cref="Divisor"/>, plus <see cref="Bias"/>. Pixels beyond the edges come
		/// from <see cref="EdgeMode"/>. With alphaOnly only the alpha channel is convolved and the
		/// colours are black; with <see cref="PreserveAlpha"/> the source alpha is kept.
		/// </summary>
		unsafe internal void Apply(BitmapData src, BitmapData dst, bool alphaOnly)
		{
			Kernel kernel = _kernel;
			int kw = kernel.Width;
			int kh = kernel.Height;
			float[] k = kernel.GetKernelValues();
			int tx = kw / 2;
			int ty = kh / 2;
			int borderw = Math.Max(tx, kw - 1 - tx);
			int padded = src.Width + 2 * borderw;
			int width = Math.Min(src.Width, dst.Width);
			int height = Math.Min(src.Height, dst.Height);
			float divisor = _divisor == 0 ? 1 : _divisor;
			float bias = _bias * 255f;
			byte[][] rows = new byte[kh][];
			for (int i = 0; i < kh; i++)
				rows[i] = new byte[4 * padded];

			for (int y = 0; y < height; y++)
			{
				for (int i = 0; i < kh; i++)
					fixed (byte* p = rows[i])
						GetRowData(y - ty + i, p, padded, borderw, src);
				byte* d = FilterEffect.GetRowStartData(dst, y);
				for (int x = 0; x < width; x++)
				{
					float b = 0, g = 0, r = 0, a = 0;
					for (int i = 0; i < kh; i++)
					{
						byte[] row = rows[i];
						for (int j = 0; j < kw; j++)
						{
							float kv = k[(kh - 1 - i) * kw + (kw - 1 - j)];
							if (kv == 0)
								continue;
							int o = 4 * (x - tx + j + borderw);
							b += row[o] * kv;
							g += row[o + 1] * kv;
							r += row[o + 2] * kv;
							a += row[o + 3] * kv;
						}
					}
					int alpha;
					if (_preserveAlpha && !alphaOnly)
						alpha = rows[ty][4 * (x + borderw) + 3];
					else
						alpha = Clamp(a / divisor + bias, 255);
					if (alphaOnly)
					{
						d[0] = d[1] = d[2] = 0;
					}
					else
					{
						// Premultiplied colours never exceed the alpha.
						d[0] = (byte)Clamp(b / divisor + bias, alpha);
						d[1] = (byte)Clamp(g / divisor + bias, alpha);
						d[2] = (byte)Clamp(r / divisor + bias, alpha);
					}
					d[3] = (byte)alpha;
					d += 4;
				}
			}
		}

		private static int Clamp(float value, int max)
		{
			int v = (int)(value + 0.5f);
			return v < 0 ? 0 : (v > max ? max : v);
		}
	}
}
