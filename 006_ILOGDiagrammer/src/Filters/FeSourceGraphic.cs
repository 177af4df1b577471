#region Using directives.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using System.Runtime.Serialization;
using ILOG.Diagrammer.Util; 
using ILOG.Diagrammer.GraphLayout;
#endregion Using directives.

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Filter effect representing the SourceGraphic input source.
    /// </summary>
    [Serializable]
    public class FeSourceGraphic : FilterEffect, IStandardInput
    {
        #region Constructors and serialization support.
        /// <summary>Constructor.</summary>
        public FeSourceGraphic(): base()
        {
        }

        /// <summary>Deserialization constructor.</summary>
        /// <param name="info">The <see cref="SerializationInfo"/>.</param>
        /// <param name="context">The <see cref="StreamingContext"/>.</param>
        internal FeSourceGraphic(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        #endregion

        #region Implementation.
        /// <summary>
        /// Applies the filter - gets input bitmap from context.
        /// </summary>
        /// <param name="context">The <see cref="FilterPaintContext"/>.</param>
        /// <param name="sources">Ignored, this filter effect does not take any input.</param>
        /// <returns>The filtered bitmap.</returns>
        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] sources)
        {
            Rectangle roi = GetRegionOfInterest(context);
            // An empty region yields no bitmap, because a Bitmap cannot be created with zero width
            // or height.
            if (roi.Width == 0 || roi.Height == 0)
                return null;

            // The bitmap covers only the region of interest, in premultiplied ARGB.
            Bitmap result = new Bitmap(roi.Width, roi.Height, PixelFormat.Format32bppPArgb);
            using (Graphics g = Graphics.FromImage(result))
            {
                Draw(g, context);
            }

            // Filter effects work with linearRGB as the color space for calculations,
            // so the source bitmap is converted to linearRGB here (except for FeSourceAlpha).
            if (!(this is FeSourceAlpha))
                ColorSpaceUtil.SRGBToLinearRGB(result);

            return result;
        }

        /// <summary>Draws into a graphic into the bitmap.</summary>
        internal void Draw(Graphics g, FilterPaintContext context)
        {
            Rectangle roi = GetRegionOfInterest(context);
            Rectangle bounds = GetBounds(context);
            Region oldClip = g.Clip;
            // Limit painting to the bitmap area so that anything outside the region is dropped.
            g.IntersectClip(new RectangleF(0, 0, roi.Width, roi.Height));
            // Shift drawing so the region of interest's corner lands on pixel (0,0). For example,
            // bounds at X=10 and a region starting at X=4 give a shift of 6.
            g.TranslateTransform(bounds.X - roi.X, bounds.Y - roi.Y);
            // Applied after the shift, so the context transform acts in the graphic's own
            // coordinates before the offset to bitmap space.
            g.MultiplyTransform(context.Transform);

            g.SmoothingMode = context.SmoothingMode;
            using (DrawingContext drawingContext = new DrawingContext(g))
            {
                context.Graphic.InternalPaintFullOpacity(drawingContext);
            }

            // Put the caller's clip back so later drawing on this Graphics is not restricted.
            g.Clip = oldClip;
        }
        #endregion

        #region Public properties.
        /// <summary>
        /// An FeSourceGraphic filter effect does not have any inputs.
        /// This always returns an empty collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Collection<FilterEffect> Inputs
        {
            get
            {
                return base.Inputs;
            }
        }
        #endregion
         
        #region Internal overrides.
        internal override bool HasValidInputCount()
        {
            // There are no inputs, so any input count is accepted.
            return true;
        }

        internal override int InputCount
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region Misc overrides.
        public override string ToString()
        {
            return "SourceGraphic";
        }
        #endregion
    }
}
