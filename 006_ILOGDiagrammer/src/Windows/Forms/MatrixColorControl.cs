using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Two-axis colour picker: the horizontal position sets one colour component and the vertical
    /// position another, both on a 0 to 1 scale.
    /// </summary>
    class MatrixColorControl : BaseColorControl 
    {
        ColorComponentType _xColorComponentType = ColorComponentType.Hue;

        ColorComponentType _yColorComponentType = ColorComponentType.HSLSaturation;

        public MatrixColorControl() : base() 
        {
            // The base colour is not kept in step with the selection.
            UpdateBaseColor = false;
        }

        public float XValue
        {
            get { return ColorSelectionModel.Color.GetColorComponent(_xColorComponentType); }
            set { ColorSelectionModel.Color = ColorSelectionModel.Color.SetColorComponent(_xColorComponentType, value); }
        }

        public float YValue
        {
            get { return ColorSelectionModel.Color.GetColorComponent(_yColorComponentType); }
            set { ColorSelectionModel.Color = ColorSelectionModel.Color.SetColorComponent(_yColorComponentType, value); }
        }

        [DefaultValue(ColorComponentType.Hue)]
        public ColorComponentType XColorComponentType
        {
            get { return _xColorComponentType; }
            set
            {
                _xColorComponentType = value;
                InvalidateCachedBitmap();
                Invalidate();
                // Changing an axis component invalidates the cached gradient image and moves the
                // marker to match the current colour.
                UpdateColorComponentFromModel();
            }
        }

        [DefaultValue(ColorComponentType.HSLSaturation)]
        public ColorComponentType YColorComponentType
        {
            get { return _yColorComponentType; }
            set
            {
                _yColorComponentType = value;
                InvalidateCachedBitmap();
                Invalidate();
                UpdateColorComponentFromModel();
            }
        }

        public GenericColor InternalPointToColor(Point p)
        {
            // Alpha is forced to 1 so the drawn matrix is opaque whatever the base colour's
            // transparency.
            GenericColor color = BaseColor.SetColorComponent(ColorComponentType.Alpha, 1);
            return PointToColor(p, color);
        }

        public  GenericColor PointToColor(Point p, GenericColor color)
        {
            Rectangle panel = GetImageBBox();
            p = GetValidPoint(p.X, p.Y);
            // The point is clamped first, so x and y stay in 0..1. Y is inverted so the top edge
            // is 1; on a 100-pixel-high panel, y = 25 maps to 0.75.
            float x = (Width != 0) ? (float)(p.X - panel.X) / (float)panel.Width : 0;
            float y = (panel.Height != 0) ? 1 - (float)(p.Y - panel.Y) / (float)panel.Height : 0;
            color = color.SetColorComponent(_xColorComponentType, x);
            color = color.SetColorComponent(_yColorComponentType, y);
            return color;
        }

        override public Point ColorToPoint(GenericColor color)
        {
            Rectangle panel = GetImageBBox();

            int x = panel.X + (int)(color.GetColorComponent(_xColorComponentType) * panel.Width);
            // Inverse of PointToColor: a component of 0.75 on a 100-pixel-high panel gives y =
            // panel.Y + 25.
            int y = panel.Y + (int)(panel.Height - (color.GetColorComponent(_yColorComponentType) * panel.Height));

            return new Point(x, y);
        }

        override public GenericColor PointToColor(Point p)
        {
            return PointToColor(p, ColorSelectionModel.Color);
        }

        override protected Rectangle GetMarkerBBox(Point p)
        {
            // A 19 by 19 box centred on the point, matching the extent of the cross drawn by
            // DrawMarker.
            return new Rectangle(p.X - 9, p.Y - 9, 19, 19);
        }

        override protected Point GetValidPoint(int x, int y)
        {
            Rectangle panel = GetImageBBox();

            if (x < panel.X) x = panel.X;
            if (y < panel.Y) y = panel.Y;
            if (x > panel.Right) x = panel.Right;
            if (y > panel.Bottom) y = panel.Bottom;
            return new Point(x, y);
        }

        override protected void DrawMarker(Graphics g, Size size)
        {
            Color PenColor = ContainsFocus ? FocusedMarkerColor : MarkerColor;

            Brush br = new SolidBrush(PenColor);
            // Four bars leave the centre open so the colour under the marker stays visible.
            g.FillRectangle(br, 8, 0, 3, 5);
            g.FillRectangle(br, 0, 8, 5, 3);
            g.FillRectangle(br, 14, 8, 5, 3);
            g.FillRectangle(br, 8, 14, 3, 5);
        }

        override unsafe protected void DrawImage(Graphics g, Size size)
        {
            // The image is computed in blocks of steps rather than per pixel; within a block the
            // colour is reused.
            int xSteps = ComputeSteps(size.Width);
            int ySteps = ComputeSteps(size.Height);

            float xPixelsPerStep = (float)(size.Width) / (float)xSteps;
            float yPixelsPerStep = (float)(size.Height) / (float)ySteps;

            Point p = new Point();

            Bitmap bitmap = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new Rectangle(0, 0, size.Width, size.Height),
                        System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            uint* ptr = (uint*)data.Scan0.ToPointer();
            uint color = 0;

            int previousX = -1, previousY = -1;

            for (int y = 0; y < size.Height; ++y)
            {
                // Stride is in bytes and pixels are 4 bytes wide, so this is the row's first pixel
                // index. Stride may exceed Width * 4 for padding.
                int ptry = (y * data.Stride) / 4;
                int currentY = (int)(y / yPixelsPerStep);

                if (previousY != currentY)
                {
                    previousY = currentY;
                    // Only the first row of each step computes colours; the remaining rows of the
                    // step copy the row above.
                    p.Y = y;

                    for (int x = 0; x < size.Width; ++x)
                    {
                        int currentX = (int)(x / xPixelsPerStep);

                        if (previousX != currentX)
                        {
                            previousX = currentX;
                            p.X = x;

                            GenericColor gc = InternalPointToColor(p);
                            color = (uint)gc.ToColor().ToArgb();
                        }
                        // Pixels inside a horizontal step reuse the colour computed at the step's
                        // first column.
                        ptr[ptry + x] = color;
                    }
                }
                else
                {
                    int ptryPrevious = ((y - 1) * data.Stride) / 4;
                    for (int x = 0; x < size.Width; ++x)
                    {
                        ptr[ptry + x] = ptr[ptryPrevious + x];
                    }
                }
            }
            // Unlock must come before drawing the bitmap, otherwise GDI+ cannot read it.
            bitmap.UnlockBits(data);

            g.DrawImage(bitmap, new Point(0, 0));
            g.DrawRectangle(SystemPens.WindowFrame, new Rectangle(0, 0, size.Width - 1, size.Height - 1));
            g.Flush(System.Drawing.Drawing2D.FlushIntention.Flush);
            bitmap.Dispose();
        }

        override protected Rectangle GetImageBBox()
        {
            Padding c = Padding;
            Rectangle r = new Rectangle(c.Left, Padding.Top, Width - (Padding.Left + Padding.Right), Height - Padding.Top - Padding.Bottom);
            return r;
        }
    }
}
