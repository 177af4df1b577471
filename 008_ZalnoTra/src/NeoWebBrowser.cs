using System;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Web browser with an optional tool bar (back, forward, refresh); the forms navigate through
    /// its public webBrowser1.
    /// </summary>
    public class NeoWebBrowser : UserControl
    {
        public WebBrowser webBrowser1;
        private readonly ToolStrip toolBar;

        public NeoWebBrowser()
        {
            this.webBrowser1 = new WebBrowser();
            this.toolBar = new ToolStrip();
            this.SuspendLayout();
            this.toolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolBar.Items.Add("<", null, delegate { this.webBrowser1.GoBack(); });
            this.toolBar.Items.Add(">", null, delegate { this.webBrowser1.GoForward(); });
            this.toolBar.Items.Add("\u21bb", null, delegate { this.webBrowser1.Refresh(); });
            this.webBrowser1.Dock = DockStyle.Fill;
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.toolBar);
            this.Name = "NeoWebBrowser";
            this.ResumeLayout(false);
        }

        public bool ShowToolBar
        {
            get { return this.toolBar.Visible; }
            set { this.toolBar.Visible = value; }
        }
    }
}
