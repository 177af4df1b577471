using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;

namespace ILOG.Diagrammer.Filters
{
    /// <summary>
    /// Represents a merge of the result of one the effect into a single image.
    /// </summary>
    /// <version>1.0.0</version>
    [Serializable]
    public sealed class FeMerge : FilterEffect
    {
        /// <summary>
        /// Creates a new merge effect.
        /// </summary>
        /// <version>1.0.0</version>
        public FeMerge() : base()
        {
        }

        /// <summary>
        /// De-serializes a merge effect
        /// </summary>
        internal FeMerge(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region ToString

        /// <summary>
        /// Returns a string that represents the current merge.
        /// </summary>
        /// <version>1.0.0</version>
        /// <returns>
        /// A string that represents the current merge.
        /// </returns>
        public override string ToString()
        {
            return "Merge";
        }

        #endregion

        #region InputCount

        internal override int InputCount
        {
            // Any number of inputs is accepted.
            get { return Int32.MaxValue; }
        }

        #endregion

        #region Apply

        internal override Bitmap Apply(FilterPaintContext context, Bitmap[] inputs)
        {
            int length = inputs.Length;
            if (length == 0)
            {
                return null;
            }

            Rectangle regionOfInterest = GetRegionOfInterest(context);
            if (regionOfInterest.Width == 0 || regionOfInterest.Height == 0)
            {
                return null;
            }

            int width = regionOfInterest.Width;
            int height = regionOfInterest.Height;

            // With PNG, for most efficiency, the final FeMerge effect has also to render the last source graphic.

            if (Filter.LastFilterEffect == (FilterEffect)this &&
                context.RenderLastSourceGraphicOnMerge())
            {
                // When this is the final effect and the context draws the last source graphic
                // itself, the last input is left out here so it is not drawn twice.
                length--;
            }

            // A single input that was left out above yields no image.
            if (length == 0)
            {
                return null;
            }

            Bitmap result = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(result);
            // Inputs are drawn in index order, so later ones paint over earlier ones.
            for (int i = 0; i < length; i++)
            {
                Bitmap input = inputs[i];
                if (input != null)
                {
                    Rectangle inputInterest = Inputs[i].GetRegionOfInterest(context);
                    // Each input sits at its own region's offset from the merged region, e.g. an
                    // input at (10,5) in a region at (4,2) is drawn at (6,3).
                    g.DrawImageUnscaled(input, inputInterest.X - regionOfInterest.X, inputInterest.Y - regionOfInterest.Y);
                }
            }
            g.Dispose();
            return result;
        }

        #endregion
    }
}
