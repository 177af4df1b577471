using System;
using System.Windows.Forms;

namespace ZalnoTra
{
    /// <summary>
    /// Check box with its caption (Label), raising Changed when its state changes and KeyPressed for
    /// the keys typed on it.
    /// </summary>
    public class NeoCheckBox : UserControl
    {
        private readonly CheckBox checkBox;

        public event EventHandler Changed;
        public event KeyPressEventHandler KeyPressed;

        public NeoCheckBox()
        {
            this.checkBox = new CheckBox();
            this.SuspendLayout();
            this.checkBox.Dock = DockStyle.Fill;
            this.checkBox.Text = "lblUndefined";
            this.checkBox.CheckStateChanged += new EventHandler(this.checkBox_CheckStateChanged);
            this.checkBox.KeyPress += new KeyPressEventHandler(this.checkBox_KeyPress);
            this.Controls.Add(this.checkBox);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Name = "NeoCheckBox";
            this.Size = new System.Drawing.Size(200, 23);
            this.ResumeLayout(false);
        }

        public string Label
        {
            get { return this.checkBox.Text ?? ""; }
            set { this.checkBox.Text = value; }
        }

        public bool Checked
        {
            get { return this.checkBox.Checked; }
            set { this.checkBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return this.checkBox.CheckState; }
            set { this.checkBox.CheckState = value; }
        }

        public bool ThreeState
        {
            get { return this.checkBox.ThreeState; }
            set { this.checkBox.ThreeState = value; }
        }

        private void checkBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.Changed != null)
                this.Changed(this, e);
        }

        private void checkBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.KeyPressed != null)
                this.KeyPressed(sender, e);
        }
    }
}
