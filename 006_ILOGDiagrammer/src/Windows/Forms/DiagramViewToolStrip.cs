using System;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// A tool strip that drives a <see cref="DiagramView"/>: select, pan and zoom interactors, zoom in,
    /// zoom out and show all. The items a form adds come after these.
    /// </summary>
    public class DiagramViewToolStrip : ToolStrip
    {
        private DiagramView _view;

        public DiagramViewToolStrip()
        {
            Items.Add(new ToolStripButton("Select", null, delegate { SetInteractor(new SelectInteractor()); }));
            Items.Add(new ToolStripButton("Pan", null, delegate { SetInteractor(new PanInteractor()); }));
            Items.Add(new ToolStripButton("Zoom", null, delegate { SetInteractor(new ZoomInteractor()); }));
            Items.Add(new ToolStripButton("+", null, delegate { if (_view != null) _view.ZoomIn(); }));
            Items.Add(new ToolStripButton("-", null, delegate { if (_view != null) _view.ZoomOut(); }));
            Items.Add(new ToolStripButton("Show all", null, delegate { if (_view != null) _view.ShowAll(); }));
        }

        /// <summary>The view the buttons act on.</summary>
        public DiagramView View
        {
            get { return _view; }
            set { _view = value; }
        }

        private void SetInteractor(ViewInteractor interactor)
        {
            if (_view != null)
                _view.Interactor = interactor;
        }
    }

    /// <summary>A print preview of a diagram's print document.</summary>
    public class DiagramPrintPreviewDialog : PrintPreviewDialog
    {
        /// <summary>Makes the preview lay out its pages again from the document.</summary>
        public void InvalidatePreview()
        {
            PrintPreviewControl.InvalidatePreview();
        }
    }
}
