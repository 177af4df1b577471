using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// Paints a figure with partial opacity by rendering it into a device-space bitmap, then
    /// blending that bitmap onto the screen.
    /// </summary>
    internal sealed class OpacityRenderer
    {
        /// <summary>
        /// Draws a figure on the screen using off-screen rendering and 
        /// transparency.
        /// </summary>
        public static void Draw(GraphicObject obj, DrawingContext context)
        {
            Graphics g = context.Graphics;

            // Determine drawing bounds
            // Use render bounds to take wide borders into effect
            Rectangle2D clipBounds = obj.GetRenderBounds(context.Transform);

            // Determine the current transform
            Matrix oldTransform = g.Transform;
            // Apply reset transform (for clip bounds)
            g.ResetTransform();

            // The finally block restores the caller's transform even on the early return or an
            // exception.
            try
            {
                // Determine the size of the visible clip bounds
                Rectangle2D bounds = (Rectangle2D)g.VisibleClipBounds;
                // The visible clip was read with an identity transform so that it is in device
                // pixels. The transform is put back at once because g.Transform is read again
                // below.
                g.Transform = oldTransform;

                // Inflate by some amount to avoid clipping the boundary
                bounds.Inflate(2.0f, 2.0f);  // make sure we cover edges nicely

                // Intersect with clip bounds
                clipBounds.Intersect(bounds);

                // Translate so that (0,0) corresponds to our clip bounds
                using (Matrix translate = new Matrix(1, 0, 0, 1,
                    -clipBounds.X, -clipBounds.Y)) {

                    // Determine the cropped clip bounds
                    Rectangle cropRect = DrawUtil.CropRectangle((RectangleF)clipBounds);

                    // Make a temporary image
                    int w = cropRect.Width;
                    int h = cropRect.Height;
                    // Bitmap cannot be created with zero width or height. An empty crop draws
                    // nothing, and the finally block still restores the transform.
                    if (w == 0 || h == 0) return;

                    using (Bitmap bitmap = new Bitmap(w, h)) {

                        // Make a graphics context for rendering onto the image
                        using (Graphics bitmapgfx = Graphics.FromImage(bitmap)) {
                            // Apply the clip bounds
                            bitmapgfx.SetClip(new Rectangle(0, 0, w, h));

                            // Apply the translation
                            bitmapgfx.MultiplyTransform(translate);

                            // Combine with existing transform
                            bitmapgfx.MultiplyTransform(g.Transform);

                            // Setup matrix transform
                            if (obj.Transform.IsInvertible) {
                                // A non-invertible object transform is skipped, so the figure is
                                // painted without it.
                                Matrix matrixTransform = obj.Transform.ToMatrix();
                                try {
                                    bitmapgfx.MultiplyTransform(matrixTransform);
                                }
                                finally {
                                    if (matrixTransform != null) {
                                        matrixTransform.Dispose();
                                    }
                                }
                            }

                            // Setup clip intersection
                            ClipPath clipPath = obj.Clip;
                            if (clipPath != null) {
                                // Graphics keeps its own copy of the clip, so the region can be
                                // disposed right after intersecting.
                                using (System.Drawing.Region clipRegion = clipPath.GetClipRegion()) {
                                    bitmapgfx.IntersectClip(clipRegion);
                                }
                            }

                            // Render into bitmap with proper transform + clip
                            bitmapgfx.PixelOffsetMode = g.PixelOffsetMode;
                            // These modes are copied so that the bitmap is rendered like a direct
                            // draw to the screen.
                            bitmapgfx.SmoothingMode = g.SmoothingMode;
                            DrawingContext childContext = new DrawingContext(bitmapgfx);
                            try {
                                // Bypass the check for opacity
                                obj.InternalPaintFullOpacity(childContext);
                            }
                            finally {
                                // The child context is disposed even if painting throws.
                                childContext.Dispose();
                            }

                            // Draw out the bitmap with opacity
                            ImageAttributes imgattrs = new ImageAttributes();
                            // Matrix33 scales alpha, so an opacity of 0.5 turns alpha 255 into
                            // about 128. The matrix is static and shared by every call.
                            _opacityMatrix.Matrix33 = obj.Opacity;
                            imgattrs.SetColorMatrix(_opacityMatrix);

                            // Clear and reset transform
                            g.ResetTransform();

                            // Apply inverse translation
                            translate.Invert();
                            // The inverse moves the bitmap origin back to the clip corner. With
                            // clipBounds at (40,30), pixel (0,0) of the bitmap lands at device
                            // (40,30).
                            g.MultiplyTransform(translate);

                            // Source and destination are the same size in pixels, so the bitmap is
                            // copied at 1:1 with no scaling.
                            g.DrawImage(bitmap,
                                new Rectangle(0, 0, w, h),
                                0, 0, w, h,
                                GraphicsUnit.Pixel,
                                imgattrs);
                        }
                    }
                }
            }
            finally {
                // Restore transform
                g.Transform = oldTransform;
            }
        }

        // Shared matrix describing how to implement the opacity
        private static readonly ColorMatrix _opacityMatrix = new ColorMatrix();
    }
}
