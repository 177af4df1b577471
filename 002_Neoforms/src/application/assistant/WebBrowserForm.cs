using System;
using System.Drawing;
using System.Windows.Forms;

namespace Neo.forms.application
{
    /// <summary>
    /// A web page shown in its own window: the training guide, the inbox and the partner pages.
    /// The callers give the window's icon and the address, with or without its scheme, and set
    /// the parent, caption and tag themselves.
    /// </summary>
    public class WebBrowserForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;

        public WebBrowserForm(Icon icon, string url)
        {
            InitializeComponent();

            this.Icon = icon;
            // Addresses such as "www.dalbetro.com" come without a scheme.
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
                url = "http://" + url;
            webBrowser.Navigate(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(645, 428);
            this.webBrowser.TabIndex = 0;
            // 
            // WebBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 428);
            this.Controls.Add(this.webBrowser);
            this.Name = "WebBrowserForm";
            this.ResumeLayout(false);
        }
    }
}
