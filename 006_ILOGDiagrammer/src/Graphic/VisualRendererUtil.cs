using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.VisualStyles;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    class VisualRendererUtil
    {
        public static void DrawBackground(Graphics g, Rectangle2D rect, VisualStyleRenderer renderer)
        {
            // An empty rectangle would make a zero-size bitmap, which is invalid, so nothing is
            // drawn.
            if (rect.Width <= 0 || rect.Height <= 0) return;

            // Cannot call VisualStyleRenderer.DrawBackground directly if the matrix
            // is not a translate-only matrix, so we draw to
            // an intermediate and draw that image to the target. It's a bit hacky,
            // but the only way to do this.
            Matrix matrix = g.Transform;
            float[] elements = matrix.Elements;
            Rectangle r = DrawUtil.CropRectangle(rect);
            // Only the scale and shear elements are checked; a translation alone is allowed for
            // direct drawing.
            if (elements[0] == 1 && elements[1] == 0 && elements[2] == 0 && elements[3] == 1)
            {
                renderer.DrawBackground(g, r);
            }
            else
            {
                using (Bitmap bitmap = (new Bitmap(r.Width, r.Height)))
                {

                    using (Graphics tmpGraphics = Graphics.FromImage(bitmap))
                    {
                        Rectangle tmpRect = new Rectangle(0, 0, r.Width, r.Height);
                        renderer.DrawBackground(tmpGraphics, tmpRect);
                    }

                    // The offscreen image is drawn through the current transform, so it scales and
                    // rotates with the graphics.
                    g.DrawImageUnscaled(bitmap, r.Location);
                }
            }
        }
    }
}
