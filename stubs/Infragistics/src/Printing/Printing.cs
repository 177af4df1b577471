// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: print preview on a plain PrintPreviewDialog.
namespace Infragistics.Win.Printing
{
    public class UltraPrintPreviewDialog : System.Windows.Forms.PrintPreviewDialog
    {
        public UltraPrintPreviewDialog() { }
        public UltraPrintPreviewDialog(System.ComponentModel.IContainer container) { if (container != null) container.Add(this); }
    }
}
