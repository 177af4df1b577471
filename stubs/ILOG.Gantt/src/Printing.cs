// Stand-in for the ILOG Gantt printing classes (commercial library, not available): prints a GanttChart's table
// and bars over the model's whole time span, as many rows per page as fit; the page setup dialog is the
// Windows Forms one.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ILOG.Views.Gantt.Windows.Forms.Printing
{
    public class GanttPrintDocument : PrintDocument
    {
        private int _page;

        public GanttPrintDocument() { }
        public GanttPrintDocument(GanttChart chart) { Chart = chart; }

        public GanttChart Chart { get; set; }
        /// <summary>The number of pages, as last computed by ComputeNumberOfPages.</summary>
        public int Pages { get; private set; }

        public void ComputeNumberOfPages()
        {
            Rectangle bounds = DefaultPageSettings.Bounds;
            Margins m = DefaultPageSettings.Margins;
            int rowsPerPage = RowsPerPage(bounds.Height - m.Top - m.Bottom);
            Pages = Chart == null ? 0 : Math.Max(1, (Chart.RowCount + rowsPerPage - 1) / rowsPerPage);
        }

        private static int RowsPerPage(int height) { return Math.Max(1, (height - GanttChart.HeaderHeight) / GanttChart.RowHeight); }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            ComputeNumberOfPages();
            _page = PrinterSettings.PrintRange == PrintRange.SomePages ? Math.Max(0, PrinterSettings.FromPage - 1) : 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (Chart == null) { e.HasMorePages = false; return; }
            Rectangle area = e.MarginBounds;
            int rows = RowsPerPage(area.Height);
            int tableWidth = Math.Min(Chart.SplitterPosition, area.Width / 2);
            DateTime start, end;
            if (!Chart.GetModelSpan(out start, out end)) { start = Chart.FirstVisibleTime; end = start + Chart.VisibleDuration; }
            TimeSpan margin = TimeSpan.FromTicks(Math.Max((end - start).Ticks / 20, TimeSpan.FromHours(12).Ticks));
            e.Graphics.SetClip(new Rectangle(area.X, area.Y, tableWidth, area.Height));
            Chart.PaintTable(e.Graphics, new Rectangle(area.X, area.Y, tableWidth, area.Height), _page * rows, rows);
            e.Graphics.SetClip(new Rectangle(area.X + tableWidth, area.Y, area.Width - tableWidth, area.Height));
            Chart.PaintSheet(e.Graphics, new Rectangle(area.X + tableWidth, area.Y, area.Width - tableWidth, area.Height), _page * rows, rows, start - margin, end - start + margin + margin);
            e.Graphics.ResetClip();
            _page++;
            int last = PrinterSettings.PrintRange == PrintRange.SomePages ? Math.Min(Pages, PrinterSettings.ToPage) : Pages;
            e.HasMorePages = _page < last;
        }
    }

    /// <summary>Page setup for a GanttPrintDocument, shown with the Windows Forms page setup dialog.</summary>
    public class GanttPageSetupDialog : Component
    {
        public GanttPrintDocument Document { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = Document;
                return dialog.ShowDialog(owner);
            }
        }
    }
}
