using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Xunit;

namespace InfragisticsTests
{
    public class GridExportTests
    {
        [Fact]
        public void GridExportedToFileGivesWorkbookWithHeaderAndRows()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Level", typeof(int));
            table.Columns.Add("Parent", typeof(string));
            table.Rows.Add("A", 0, "");
            table.Rows.Add("B", 1, "A");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (Form form = new Form())
            using (UltraGrid grid = new UltraGrid())
            {
                form.Controls.Add(grid);
                grid.DataSource = table;
                grid.DisplayLayout.Bands[0].Columns["Level"].Hidden = true;
                try
                {
                    new UltraGridExcelExporter().Export(grid, path);
                    Worksheet sheet = null;
                    foreach (Worksheet s in Workbook.Load(path).Worksheets) sheet = s;
                    Assert.Equal("Name", sheet.Rows[0].Cells[0].Value);
                    Assert.Equal("Parent", sheet.Rows[0].Cells[1].Value);
                    Assert.Equal("A", sheet.Rows[1].Cells[0].Value);
                    Assert.Equal("B", sheet.Rows[2].Cells[0].Value);
                    Assert.Equal("A", sheet.Rows[2].Cells[1].Value);
                    Assert.Null(sheet.Rows[3].Cells[0].Value);
                }
                finally { File.Delete(path); }
            }
        }
    }
}
