/*
 * Shows a banner with a bold title along the top, a subtitle along the bottom and an image docked
 * on the right. The three properties pass straight through to those child controls. The Resize
 * handler keeps the height from following the parent, so only the width stretches.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalnoTra
{
    public class NeoTitle : UserControl
    {
        private const int _minHeight = 50;

        private System.ComponentModel.IContainer components;
        private PictureBox imgTitle;
        private Label lblTitle;
        private Label lblSubtitle;
        
        #region Constructors

        public NeoTitle()
        {
            InitializeComponent();
            // Keeps the banner out of Tab navigation.
            this.TabStop = false;
        }
        #endregion

        #region Handlers

        private void NeoTitle_Resize(object sender, EventArgs e)
        {
            // Writes the height back on every resize, so docking or anchoring can change only the
            // width.
            this.Height = _minHeight;
        }
        #endregion

        #region Properties

        public string Title
        {
            // A null title text is returned as an empty string.
            get { return (lblTitle.Text != null) ? lblTitle.Text : ""; }
            set { lblTitle.Text = value; }
        }
        public string Subtitle
        {
            get { return (lblSubtitle.Text != null) ? lblSubtitle.Text : ""; }
            set { lblSubtitle.Text = value; }
        }
        public Image TitleImage
        {
            get { return imgTitle.Image; }
            set { imgTitle.Image = value; }
        }
        #endregion

        #region Component Designer generated code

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
            this.lblTitle = new Label();
            this.lblSubtitle = new Label();
            this.imgTitle = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(5);
            this.lblTitle.Size = new Size(370, 24);
            this.lblTitle.TabIndex = 1;
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoEllipsis = true;
            this.lblSubtitle.Dock = DockStyle.Bottom;
            this.lblSubtitle.Location = new Point(0, 26);
            this.lblSubtitle.Margin = new Padding(0);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.Padding = new Padding(10, 0, 5, 5);
            this.lblSubtitle.Size = new Size(370, 34);
            this.lblSubtitle.TabIndex = 2;
            this.lblSubtitle.Text = "lblSubtitle";
            // 
            // imgTitle
            // 
            this.imgTitle.BackgroundImageLayout = ImageLayout.None;
            this.imgTitle.Dock = DockStyle.Right;
            this.imgTitle.Image = ZalnoTra.Properties.Resources.grupo_dalbetro;
            this.imgTitle.InitialImage = null;
            this.imgTitle.Location = new Point(370, 0);
            this.imgTitle.Name = "imgTitle";
            this.imgTitle.Size = new Size(60, 60);
            this.imgTitle.SizeMode = PictureBoxSizeMode.AutoSize;
            this.imgTitle.TabIndex = 0;
            this.imgTitle.TabStop = false;
            // 
            // NeoTitle
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblSubtitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.imgTitle);
            this.Font = new Font("Tahoma", 8F);
            this.Margin = new Padding(0);
            this.MaximumSize = new Size(3000, 60);
            this.MinimumSize = new Size(2, 60);
            this.Name = "NeoTitle";
            this.Size = new Size(430, 60);
            ((System.ComponentModel.ISupportInitialize)(this.imgTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
