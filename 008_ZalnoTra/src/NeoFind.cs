using System;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Find bar shown under an explorer's tree: a text box for the text to find and a button (or Enter)
    /// that raises findClick.
    /// </summary>
    public class NeoFind : UserControl
    {
        private readonly TextBox txtFind;
        private readonly Button btnFind;

        public event EventHandler findClick;

        public NeoFind()
        {
            this.txtFind = new TextBox();
            this.btnFind = new Button();
            this.SuspendLayout();
            this.btnFind.Dock = DockStyle.Right;
            this.btnFind.Width = 80;
            this.btnFind.Text = "...";
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            this.txtFind.Dock = DockStyle.Fill;
            this.txtFind.KeyDown += new KeyEventHandler(this.txtFind_KeyDown);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.btnFind);
            this.Padding = new Padding(5);
            this.Name = "NeoFind";
            this.ResumeLayout(false);
        }

        public string TextToFind
        {
            get { return this.txtFind.Text; }
            set { this.txtFind.Text = value; }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            if (this.findClick != null)
                this.findClick(this, e);
        }

        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.btnFind_Click(sender, EventArgs.Empty);
        }
    }
}
