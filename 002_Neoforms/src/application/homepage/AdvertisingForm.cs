/*
 * Shows either a web page or a local HTML file inside a resizable tool window that is filled by a
 * docked browser control. The constructor builds the control, reads the window title from the
 * "labels" resource assembly, and applies an optional icon. Depending on the flag, it then either
 * navigates to a URL, adding a scheme when one is missing, or loads the file's entire contents as
 * the document text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using integradbaccess.util;
using System.Resources;
using System.Reflection;

namespace Neo.forms.application.homepage
{
    public class AdvertisingForm : Form
    {
        #region Controls
        private IContainer components;
        private WebBrowser webBrowser1;

        #endregion Controls


        #region Recursos multi-idioma
        ResourceManager rm;
        string AdvertisingForm_lbl_lblTitle;
        
        #endregion Recursos multi-idioma

        #region Funciones de inicializacion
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
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(727, 560);
            this.webBrowser1.TabIndex = 0;
            // 
            // AdvertisingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 558);            
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(733, 584);
            this.Name = "AdvertisingForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AdvertisingForm";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reads the single title string; the title stays null if that key is missing from the
        /// resources.
        /// </summary>
        private void InitializeLabels()
        {
            Log.Write("AdvertisingForm.InitializeLabels", Log.DEBUG);
            System.Reflection.Assembly ensamblado = Assembly.Load("labels");
            rm = new ResourceManager("labels", ensamblado);
            if (rm != null)
            {
                this.AdvertisingForm_lbl_lblTitle = rm.GetString("AdvertisingForm_lbl_lblTitle");
            }
        }
        #endregion Funciones de inicializacion


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="UrlOrPath"></param>
        /// <param name="isWebPageUrl"></param>
        public AdvertisingForm(Icon icon, string UrlOrPath, bool isWebPageUrl)
        {
            InitializeComponent();
            InitializeLabels();

            // Relies on InitializeLabels having run on the line above.
            this.Text = AdvertisingForm_lbl_lblTitle;

            // A null icon hides the icon slot instead of showing the default form icon.
            if (icon != null)
            {
                this.Icon = icon;
                this.ShowIcon = true;
            }
            else
                this.ShowIcon = false;

            if (isWebPageUrl)
            {
                if (!UrlOrPath.ToLower().StartsWith("http://") && !UrlOrPath.ToLower().StartsWith("https://"))
                    UrlOrPath = "http://" + UrlOrPath;

                webBrowser1.Navigate(UrlOrPath);
            }
            else
            {
                // The path is opened as given, so a relative path resolves against the process's
                // current directory; the whole file is read as HTML.
                System.IO.StreamReader sr = new System.IO.StreamReader(UrlOrPath);
                string html = sr.ReadToEnd();
                sr.Close();

                webBrowser1.DocumentText = html;
            }
        }
    }
}
