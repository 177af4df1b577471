using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ILOG.Views.Gantt.Data;
using ILOG.Views.Gantt.Windows.Forms;
using Xunit;

namespace ZalnoTra.Tests
{
    public class GanttTests
    {
        private static void Mouse(Control control, string method, int x, int y)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>The horizontal bands (top y, bottom y, leftmost x, rightmost x) painted in the colour.</summary>
        private static List<int[]> Bands(Bitmap bitmap, Color color)
        {
            List<int[]> bands = new List<int[]>();
            int[] band = null;
            for (int y = 0; y < bitmap.Height; y++)
            {
                int left = -1, right = -1;
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) { if (left < 0) left = x; right = x; }
                if (left < 0) { band = null; continue; }
                if (band == null) { band = new int[] { y, y, left, right }; bands.Add(band); }
                band[1] = y;
            }
            return bands;
        }

        [Fact]
        public void ModelOfTwoActivitiesDrawsTwoBarsAndDraggingOneRaisesBeforeEditActivity()
        {
            SimpleGanttModel model = new SimpleGanttModel();
            BaseActivity first = (BaseActivity)model.NewActivity();
            first.ID = "1|0"; first.Name = "Design";
            first.StartTime = new DateTime(2012, 5, 1); first.EndTime = new DateTime(2012, 5, 4);
            BaseActivity second = (BaseActivity)model.NewActivity();
            second.ID = "2|0"; second.Name = "Build";
            second.StartTime = new DateTime(2012, 5, 6); second.EndTime = new DateTime(2012, 5, 10);
            model.Activities.Add(first);
            model.Activities.Add(second);

            using (Form form = new Form { ClientSize = new Size(800, 300) })
            {
                GanttChart chart = new GanttChart { Dock = DockStyle.Fill, SplitterPosition = 200 };
                form.Controls.Add(chart);
                form.Show();
                chart.GanttModel = model;
                chart.ZoomToFit(false);

                Control sheet = chart.GanttSheet;
                List<int[]> bars;
                using (Bitmap bitmap = new Bitmap(sheet.Width, sheet.Height))
                {
                    sheet.DrawToBitmap(bitmap, new Rectangle(0, 0, sheet.Width, sheet.Height));
                    bars = Bands(bitmap, chart.ActivityBarStyles["Activity"].Bar.Color);
                }
                Assert.Equal(2, bars.Count);
                Assert.True(bars[0][3] < bars[1][2], "the first activity ends left of where the second begins");

                BeforeEditActivityEventArgs edit = null;
                chart.BeforeEditActivity += (sender, e) => edit = e;
                int y = (bars[0][0] + bars[0][1]) / 2, x = (bars[0][2] + bars[0][3]) / 2;
                Mouse(sheet, "OnMouseDown", x, y);
                Mouse(sheet, "OnMouseMove", x + 60, y);
                Mouse(sheet, "OnMouseUp", x + 60, y);

                Assert.NotNull(edit);
                Assert.Same(first, edit.Activity);
                Assert.Equal("Activity", edit.Style.Name);
                Assert.True(edit.NewTimeInterval.Start > new DateTime(2012, 5, 1));
                Assert.Equal(TimeSpan.FromDays(3), edit.NewTimeInterval.End - edit.NewTimeInterval.Start);
                Assert.Equal(edit.NewTimeInterval.Start, first.StartTime);
            }
        }
    }
}
