/*
 * Wraps the source-graphic filter. While ExtractAlpha is true, the base output is redrawn through
 * a colour matrix that keeps each pixel's alpha and zeroes red, green and blue, giving a black
 * image with the source's transparency. With the flag off, the base output is returned unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Resources = ILOG.Diagrammer.Properties.Resources;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Represents a filter that uses the alpha channel of the source graphic
    /// as its input. 
    /// </summary>
    [Serializable]
    public sealed class FeSourceAlpha : FeSourceGraphic
    {
        /// <summary>
        /// Only the alpha-to-alpha entry is 1, so output alpha equals input alpha, and every colour
        /// channel and offset is zero.
        /// </summary>
        static readonly ColorMatrix _extractAlphaMatrix = new ColorMatrix(
            new float[][] 
               {
                  new float[] {0, 0, 0, 0, 0},
                  new float[] {0, 0, 0, 0, 0},
                  new float[] {0, 0, 0, 0, 0},
                  new float[] {0, 0, 0, 1, 0},
                  new float[] {0, 0, 0, 0, 0}
               });
        
        /// <summary>
        /// Not serialized; it starts as true when an instance is constructed.
        /// </summary>
        [NonSerialized]
        private bool _extractAlpha = true;

        /// <summary>
        /// Creates new instance of <see cref="FeSourceAlpha"/>.
        /// </summary>
        public FeSourceAlpha()
            :
            base()
        {
        }

        internal FeSourceAlpha(SerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
        }
					
        internal bool ExtractAlpha
        {
            get
            {
                return _extractAlpha;
            }
            set
            {
                _extractAlpha = value;
            }
        }

        public override string ToString()
        {
            return "SourceAlpha";
        }

        /// <summary>
        /// Returns null when the base produces no bitmap.
        /// </summary>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            if (!_extractAlpha)
            {
                return base.Apply(context, sources);
            }
            Bitmap tmp = base.Apply(context, sources);
            if (tmp != null)
            {

                // Same size as the base output; the matrix is applied while drawing into it.
                Bitmap result = new Bitmap(tmp.Width, tmp.Height, PixelFormat.Format32bppArgb);
                using (Graphics gc = Graphics.FromImage(result))
                {
                    ImageAttributes imgAttr = new ImageAttributes();
                    imgAttr.SetColorMatrix(_extractAlphaMatrix);
                    gc.DrawImage(tmp,
                       new Rectangle(0, 0, tmp.Width, tmp.Height),
                       0, 0, tmp.Width, tmp.Height, GraphicsUnit.Pixel, imgAttr);
                    // Disposed after the draw, since the attributes are needed only for this one
                    // call.
                    imgAttr.Dispose();
                }
                return result;
            }
            return null;
        }
    }
}
