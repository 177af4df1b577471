using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace ILOG.Diagrammer.Properties
{
    /// <summary>Draws the cursors, icons and textures the library's resources name.</summary>
    internal static class ResourceImages
    {
        /// <summary>A 32x32 monochrome cursor file (.cur): an arrow, with a mark that tells the cursors apart.</summary>
        internal static byte[] CreateCursor(string name)
        {
            const int size = 32;
            bool[,] shape = new bool[size, size];
            // Arrow: a right triangle from the hot spot (0,0).
            for (int y = 0; y < 16; y++)
                for (int x = 0; x <= y / 2 + 1 && x < size; x++)
                    shape[y, x] = true;
            // Mark: a small square whose place depends on the name, so each cursor looks different.
            int h = Math.Abs(name.GetHashCode());
            int mx = 14 + h % 10, my = 14 + (h / 10) % 10;
            for (int y = my; y < my + 6; y++)
                for (int x = mx; x < mx + 6; x++)
                    shape[y, x] = true;

            int rowBytes = size / 8;
            int maskSize = rowBytes * size;
            int bmpSize = 40 + 8 + 2 * maskSize;
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                // ICONDIR
                w.Write((short)0); w.Write((short)2); w.Write((short)1);
                // ICONDIRENTRY
                w.Write((byte)size); w.Write((byte)size); w.Write((byte)2); w.Write((byte)0);
                w.Write((short)0); w.Write((short)0); // hot spot
                w.Write(bmpSize); w.Write(6 + 16);
                // BITMAPINFOHEADER (height counts XOR and AND masks)
                w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)1);
                w.Write(0); w.Write(maskSize * 2); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
                // palette: black, white
                w.Write(0); w.Write(0x00FFFFFF);
                // XOR mask (bottom-up): 0 = black where the shape is
                for (int y = size - 1; y >= 0; y--)
                    for (int b = 0; b < rowBytes; b++)
                        w.Write((byte)0);
                // AND mask: 0 = opaque
                for (int y = size - 1; y >= 0; y--)
                    for (int b = 0; b < rowBytes; b++)
                    {
                        int v = 0;
                        for (int bit = 0; bit < 8; bit++)
                            if (!shape[y, b * 8 + bit]) v |= 0x80 >> bit;
                        w.Write((byte)v);
                    }
                w.Flush();
                return ms.ToArray();
            }
        }

        /// <summary>A 64x64 texture: a seeded noise in a color chosen from the name.</summary>
        internal static Bitmap CreateTexture(string name)
        {
            int h = Math.Abs(name.GetHashCode());
            Color baseColor = Color.FromArgb(80 + h % 150, 80 + (h / 7) % 150, 80 + (h / 49) % 150);
            Random r = new Random(h);
            Bitmap b = new Bitmap(64, 64);
            for (int y = 0; y < 64; y++)
                for (int x = 0; x < 64; x++)
                {
                    int d = r.Next(-30, 31);
                    b.SetPixel(x, y, Color.FromArgb(Clamp(baseColor.R + d), Clamp(baseColor.G + d), Clamp(baseColor.B + d)));
                }
            return b;
        }

        /// <summary>A 16x16 icon: a framed square with the name's first letter.</summary>
        internal static Bitmap CreateIcon(string name)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.Transparent);
                g.DrawRectangle(Pens.DimGray, 1, 1, 13, 13);
                using (Font f = new Font(FontFamily.GenericSansSerif, 7f))
                    g.DrawString(name.Substring(0, 1).ToUpperInvariant(), f, Brushes.Black, 3f, 2f);
            }
            return b;
        }

        private static int Clamp(int v)
        {
            return v < 0 ? 0 : (v > 255 ? 255 : v);
        }
    }
}
