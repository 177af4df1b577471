// Stand-in for the Infragistics grid-to-Excel exporter (commercial, not served): only the members this
// project's code calls, written from its callers. It writes the grid's visible columns (header row
// first, in display order) and visible rows to a real workbook through the Infragistics.Excel stand-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Excel;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
    public class BeginExportEventArgs : EventArgs { }
    public class EndExportEventArgs : EventArgs { }
    public class RowExportedEventArgs : EventArgs { }
    public class CellExportingEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
    public delegate void BeginExportEventHandler(object sender, BeginExportEventArgs e);
    public delegate void EndExportEventHandler(object sender, EndExportEventArgs e);
    public delegate void RowExportedEventHandler(object sender, RowExportedEventArgs e);
    public delegate void CellExportingEventHandler(object sender, CellExportingEventArgs e);

    public class UltraGridExcelExporter : Component
    {
        public UltraGridExcelExporter() { }
        public UltraGridExcelExporter(IContainer container) { if (container != null) container.Add(this); }

        public event BeginExportEventHandler BeginExport;
        public event CellExportingEventHandler CellExporting;
        public event RowExportedEventHandler RowExported;
        public event EndExportEventHandler EndExport;

        /// <summary>Exports to a new workbook and saves it as fileName (.xlsx or .xls by extension).</summary>
        public Workbook Export(UltraGrid grid, string fileName)
        {
            Workbook workbook = Export(grid, new Workbook());
            workbook.Save(fileName);
            return workbook;
        }

        /// <summary>Adds a worksheet holding the grid's visible columns and rows to the workbook.</summary>
        public Workbook Export(UltraGrid grid, Workbook workbook)
        {
            DataGridView view = grid;
            if (BeginExport != null) BeginExport(this, new BeginExportEventArgs());
            string name = "Sheet1";
            for (int n = 2; workbook.Worksheets.Exists(name); n++) name = "Sheet" + n;
            Worksheet sheet = workbook.Worksheets.Add(name);

            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in view.Columns) if (column.Visible) columns.Add(column);
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            int c;
            for (c = 0; c < columns.Count; c++)
            {
                sheet.Rows[0].Cells[c].Value = columns[c].HeaderText;
                sheet.Rows[0].Cells[c].CellFormat.Font.Bold = ExcelDefaultableBoolean.True;
            }
            int r = 1;
            foreach (DataGridViewRow row in view.Rows)
            {
                if (row.IsNewRow || !row.Visible) continue;
                for (c = 0; c < columns.Count; c++)
                {
                    object value = row.Cells[columns[c].Index].Value;
                    if (value is DBNull) value = null;
                    if (CellExporting != null)
                    {
                        CellExportingEventArgs e = new CellExportingEventArgs { Value = value };
                        CellExporting(this, e);
                        value = e.Value;
                    }
                    sheet.Rows[r].Cells[c].Value = value;
                    if (value is DateTime) sheet.Rows[r].Cells[c].CellFormat.FormatString = "dd/mm/yyyy";
                }
                r++;
                if (RowExported != null) RowExported(this, new RowExportedEventArgs());
            }
            if (EndExport != null) EndExport(this, new EndExportEventArgs());
            return workbook;
        }
    }
}
