using System;
using System.Drawing;
using System.Reflection;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Graphic;
using Xunit;

namespace ILOGDiagrammer.Tests
{
    // The page setup dialog of a diagram marks the selected print area with PrintPreviewSelectionGraphic.
    // The dialog itself cannot be built here (its form resources did not come with the library),
    // so the selection's handles are drawn on their own, ten times enlarged, onto a bitmap.
    public class PageSetupTests
    {
        // The quarters of the handle that are filled, clockwise from the upper left: "1101" is
        // the upper left, upper right and lower left quarters.
        private static string FilledQuarters(int index)
        {
            Type type = typeof(GraphicObject).Assembly.GetType("ILOG.Diagrammer.Windows.Forms.PrintPreviewSelectionGraphic");
            object selection = Activator.CreateInstance(type, new Rect(0, 0, 80, 40));
            MethodInfo drawHandle = type.GetMethod("DrawHandle", BindingFlags.Instance | BindingFlags.NonPublic);
            using (Bitmap bitmap = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.ScaleTransform(10, 10);
                drawHandle.Invoke(selection, new object[] { new DrawingContext(g, null), index, new Point2D(10, 10), 0f, null, Brushes.Black });
                int[,] quarters = { { -1, -1 }, { 1, -1 }, { 1, 1 }, { -1, 1 } };
                string filled = "";
                for (int i = 0; i < 4; i++)
                    filled += bitmap.GetPixel(100 + 12 * quarters[i, 0], 100 + 12 * quarters[i, 1]).R < 128 ? "1" : "0";
                return filled;
            }
        }

        // Each corner handle is an L along the two outer sides of its corner, and each edge handle
        // the half on the outer side of its edge.
        [Fact]
        public void PrintAreaHandlesCoverTheSidesFacingAwayFromTheArea()
        {
            Assert.Equal("1110", FilledQuarters((int)SelectionHandleIndex.TopRightCorner));
            Assert.Equal("0111", FilledQuarters((int)SelectionHandleIndex.BottomRightCorner));
            Assert.Equal("1011", FilledQuarters((int)SelectionHandleIndex.BottomLeftCorner));
            Assert.Equal("1101", FilledQuarters((int)SelectionHandleIndex.TopLeftCorner));
            Assert.Equal("1001", FilledQuarters((int)SelectionHandleIndex.LeftCenter));
            Assert.Equal("0110", FilledQuarters((int)SelectionHandleIndex.RightCenter));
        }
    }
}
