/*
 * Shows a caller-supplied message in a read-only, vertically scrolling text box with a single
 * button that closes the window. The constructor builds the controls, reads the button and window
 * captions from the "labels" resource assembly, then puts the message in the box.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Neo.forms.orh.project
{
    public class MessageForm : System.Windows.Forms.Form
    {
        private ResourceManager rm = null;

        // proyecto
        private string MessageForm_btn_Accept;
        private string MessageForm_btn_Header;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so code outside the form can reach this button.
        /// </summary>
        public System.Windows.Forms.Button btnAcept;
        private System.Windows.Forms.TextBox textBoxMsn;

        #region Language

        private void InitializeLabels()
        {
            Assembly asm = Assembly.Load("labels");
            rm = new ResourceManager("labels", asm);

            if (rm != null)
            {
                // proyecto
                MessageForm_btn_Accept = rm.GetString("MessageForm_btn_Accept");
                MessageForm_btn_Header = rm.GetString("MessageForm_btn_Header");
            }
        }

        private void LoadI18N()
        {
            // proyecto
            this.Text = MessageForm_btn_Header;
            this.btnAcept.Text = MessageForm_btn_Accept;
        }
        #endregion Language

        /// <summary>
        /// InitializeComponent must come first, since LoadI18N writes to btnAcept and the message
        /// goes into textBoxMsn.
        /// </summary>
        public MessageForm(string message) {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            textBoxMsn.Text = message;
        }

        /// <summary>
        /// Closes the form without setting DialogResult.
        /// </summary>
        private void btnAcept_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region ýòäóçàļśý įüĵįàįåä˝ 

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.btnAcept = new System.Windows.Forms.Button();
            this.textBoxMsn = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnAcept
            // 
            this.btnAcept.Location = new System.Drawing.Point(630, 160);
            this.btnAcept.Name = "btnAcept";
            this.btnAcept.Size = new System.Drawing.Size(82, 25);
            this.btnAcept.TabIndex = 0;
            this.btnAcept.Text = "button1";
            this.btnAcept.UseVisualStyleBackColor = true;
            this.btnAcept.Click += new System.EventHandler(this.btnAcept_Click);
            // 
            // textBoxMsn
            // 
            this.textBoxMsn.Location = new System.Drawing.Point(14, 25);
            this.textBoxMsn.Multiline = true;
            this.textBoxMsn.Name = "textBoxMsn";
            this.textBoxMsn.ReadOnly = true;
            this.textBoxMsn.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMsn.Size = new System.Drawing.Size(698, 118);
            this.textBoxMsn.TabIndex = 2;
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 197);
            this.Controls.Add(this.textBoxMsn);
            this.Controls.Add(this.btnAcept);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MessageForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion ýòäóçàļśý
    }
}
