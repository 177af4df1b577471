using System;
using System.IO;
using Infragistics.Excel;
using Xunit;

namespace InfragisticsTests
{
    public class ExcelTests
    {
        [Theory]
        [InlineData(".xls")]
        [InlineData(".xlsx")]
        public void WorkbookWrittenAndReadBackKeepsItsCells(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            try
            {
                Workbook workbook = new Workbook();
                Worksheet sheet = workbook.Worksheets.Add("Plantilla");
                sheet.Rows[0].Cells[0].Value = "EmpCode";
                sheet.Rows[0].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
                sheet.Rows[1].Cells[0].Value = "E-01";
                sheet.Rows[1].Cells[2].Value = 42;
                sheet.Rows[1].Cells[3].Value = new DateTime(2020, 5, 17);
                sheet.Rows[1].Cells[3].CellFormat.FormatString = "dd/mm/yyyy";
                workbook.Save(path);

                Workbook read = Workbook.Load(path);
                Assert.True(read.Worksheets.Exists("Plantilla"));
                Worksheet back = read.Worksheets["Plantilla"];
                Assert.Equal("EmpCode", back.Rows[0].Cells[0].Value);
                Assert.Equal("E-01", back.Rows[1].Cells[0].Value);
                Assert.Null(back.Rows[1].Cells[1].Value);
                Assert.Equal(42.0, back.Rows[1].Cells[2].Value);
                Assert.Equal(new DateTime(2020, 5, 17), DateTime.FromOADate((double)back.Rows[1].Cells[3].Value));
            }
            finally { File.Delete(path); }
        }
    }
}
