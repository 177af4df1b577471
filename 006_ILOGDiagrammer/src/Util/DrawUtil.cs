using System;
using System.Drawing;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Util
{
    /// <summary>
    /// A static class providing utility functions for drawing.
    /// </summary>
    internal static class DrawUtil
    {
        /// <summary>
        /// Computes an integer rectangle that is guaranteed to contain the floating-point rectangle.
        /// </summary>
        /// <param name="r">The float rectangle.</param>
        /// <returns>An integer rectangle that is guaranteed to contain the floating-point rectangle.</returns>
        public static Rectangle CropRectangle(RectangleF r)
        {
            // Floors the origin and ceils the far edge. For example, X=2.3 and Width=4.5 give X=2
            // and Width=ceil(0.3+4.5)=5, so 2..7 covers 2.3..6.8. A negative X=-1.5 floors to -2.
            float X = r.X;
            float Y = r.Y;
            float truncX = (float)Math.Floor(X);
            float truncY = (float)Math.Floor(Y);
            float width  = X - truncX + r.Width;
            float height = Y - truncY + r.Height;
            Rectangle rectangle = new Rectangle((int)truncX,
                            (int)truncY,
                            (int)Math.Ceiling(width),
                            (int)Math.Ceiling(height));
            return rectangle;
        }
        
        /// <summary>
        /// -1 means the system setting has not been read yet.
        /// </summary>
        private static int _clearType = -1;
        public static bool HasClearType
        {
            get 
            {
                if (_clearType == -1) 
                {
                    // The value is read once and cached for the life of the process, so later
                    // changes to the setting are not seen.
                    _clearType = SystemInformation.FontSmoothingType;
                }
                // 2 is the ClearType font smoothing value.
                return _clearType == 2;
            }
        }
    }
}
