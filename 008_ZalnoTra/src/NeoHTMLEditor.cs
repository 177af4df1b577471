using System;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Editor of an HTML text (job mission, responsibilities, competence descriptions): the HTML is
    /// edited as text in a multiline box, and HtmlContent gives it back.
    /// </summary>
    public class NeoHTMLEditor : UserControl
    {
        private readonly TextBox txtHtml;

        public NeoHTMLEditor()
        {
            this.txtHtml = new TextBox();
            this.SuspendLayout();
            this.txtHtml.Dock = DockStyle.Fill;
            this.txtHtml.Multiline = true;
            this.txtHtml.AcceptsReturn = true;
            this.txtHtml.ScrollBars = ScrollBars.Both;
            this.Controls.Add(this.txtHtml);
            this.Name = "NeoHTMLEditor";
            this.ResumeLayout(false);
        }

        public string HtmlContent
        {
            get { return this.txtHtml.Text; }
            set { this.txtHtml.Text = value ?? ""; }
        }

        /// <summary>Makes the editor ready for input; the content set so far is kept.</summary>
        public void LoadFCKeditor()
        {
            this.txtHtml.ReadOnly = !this.Enabled;
        }
    }
}
