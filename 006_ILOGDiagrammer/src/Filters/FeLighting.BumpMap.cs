using System;
using System.Drawing.Imaging;

namespace ILOG.Diagrammer.Filters
{
	public abstract partial class FeLighting
	{
		/// <summary>
		/// The surface the light falls on, from the alpha of the source: 4 floats a pixel, row by
		/// row over the source's width, the unit surface normal (x, y, z) then the height
		/// (surface scale times alpha). The normal comes from the Sobel gradient of the alpha,
		/// scaled by dX and dY (device pixels per user unit) so that zooming keeps the slopes;
		/// pixels beyond the edges repeat the edge ones.
		/// </summary>
		unsafe internal float[] ComputeBumpMap(BitmapData src, float dX, float dY)
		{
			int w = src.Width;
			int h = src.Height;
			float[] alpha = new float[w * h];
			for (int y = 0; y < h; y++)
			{
				byte* p = FilterEffect.GetRowStartData(src, y);
				for (int x = 0; x < w; x++)
					alpha[y * w + x] = p[4 * x + 3] / 255f;
			}
			float[] map = new float[4 * w * h];
			for (int y = 0; y < h; y++)
			{
				int y0 = Math.Max(0, y - 1), y1 = Math.Min(h - 1, y + 1);
				for (int x = 0; x < w; x++)
				{
					int x0 = Math.Max(0, x - 1), x1 = Math.Min(w - 1, x + 1);
					float gx = (alpha[y0 * w + x1] + 2 * alpha[y * w + x1] + alpha[y1 * w + x1])
						- (alpha[y0 * w + x0] + 2 * alpha[y * w + x0] + alpha[y1 * w + x0]);
					float gy = (alpha[y1 * w + x0] + 2 * alpha[y1 * w + x] + alpha[y1 * w + x1])
						- (alpha[y0 * w + x0] + 2 * alpha[y0 * w + x] + alpha[y0 * w + x1]);
					double nx = -_surfaceScale * 0.25 * gx * dX;
					double ny = -_surfaceScale * 0.25 * gy * dY;
					double len = Math.Sqrt(nx * nx + ny * ny + 1);
					int o = 4 * (y * w + x);
					map[o] = (float)(nx / len);
					map[o + 1] = (float)(ny / len);
					map[o + 2] = (float)(1 / len);
					map[o + 3] = _surfaceScale * alpha[y * w + x];
				}
			}
			return map;
		}
	}
}
