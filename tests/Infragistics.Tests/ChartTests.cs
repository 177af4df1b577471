using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Xunit;

namespace InfragisticsTests
{
    public class ChartTests
    {
        [Fact]
        public void ChartBoundToSmallTableSavesNonBlankImage()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Competence", typeof(string));
            table.Columns.Add("NumGaps", typeof(double));
            table.Rows.Add("C#", 3.0);
            table.Rows.Add("SQL", 5.0);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (UltraChart chart = new UltraChart())
            {
                chart.Size = new Size(300, 200);
                chart.ChartType = ChartType.BarChart;
                chart.ColorModel.ModelStyle = ColorModels.CustomSkin;
                chart.ColorModel.Skin.PEs.AddRange(new[] { new PaintElement { Fill = Color.Red } });
                chart.DataSource = table;
                chart.Data.DataBind();
                try
                {
                    chart.SaveTo(path, ImageFormat.Png);
                    int red = 0;
                    using (Bitmap image = new Bitmap(path))
                        for (int x = 0; x < image.Width; x++)
                            for (int y = 0; y < image.Height; y++)
                                if (image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) red++;
                    Assert.True(red > 500, "bars drawn: " + red + " red pixels");
                }
                finally { File.Delete(path); }
            }
        }
    }
}
