using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using integradbaccess.util;
using Neo.Properties;

namespace Neo.forms.application.import {
    public partial class ImportErrorsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportErrorsForm));
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblErrors = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxErrors
            //         
            this.listBoxErrors.BackColor = System.Drawing.Color.White;
            this.listBoxErrors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listBoxErrors.FormattingEnabled = true;
            this.listBoxErrors.Location = new System.Drawing.Point(15, 84);
            this.listBoxErrors.Name = "listBoxErrors";
            this.listBoxErrors.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxErrors.Size = new System.Drawing.Size(532, 264);
            this.listBoxErrors.TabIndex = 77;
            // 
            // btnAccept
            // 
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnAccept.Location = new System.Drawing.Point(456, 360);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(91, 22);
            this.btnAccept.TabIndex = 79;
            this.btnAccept.Text = "Aceptar";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 55);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 55);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(562, 55);
            this.neoTitle1.Subtitle = "Se han producido errores durante el proceso de importación.";
            this.neoTitle1.TabIndex = 80;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = ((System.Drawing.Image)(resources.GetObject("neoTitle1.TitleImage")));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Neo.Properties.Resources.exclamation;
            this.pictureBox1.Location = new System.Drawing.Point(16, 65);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 81;
            this.pictureBox1.TabStop = false;
            // 
            // lblErrors
            // 
            this.lblErrors.AutoSize = true;
            this.lblErrors.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblErrors.ForeColor = System.Drawing.Color.IndianRed;
            this.lblErrors.Location = new System.Drawing.Point(33, 66);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(122, 13);
            this.lblErrors.TabIndex = 82;
            this.lblErrors.Text = "Errores encontrados";
            // 
            // ImportErrorsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(562, 388);
            this.Controls.Add(this.lblErrors);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.neoTitle1);
            this.Controls.Add(this.listBoxErrors);
            this.Controls.Add(this.btnAccept);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportErrorsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportErrorsForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ListBox listBoxErrors;
        private Button btnAccept;
        private ZalnoTra.NeoTitle neoTitle1;
        private PictureBox pictureBox1;
        private Label lblErrors;

        #region Internationalization

        // LABELS
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// "Errores encontrados durante el proceso de importación"
        /// </summary>
        private string ImportErrorsForm_lblFormTitle;
        /// <summary>
        /// "Se han producido errores durante el proceso de importación."
        /// </summary>
        private string ImportErrorsForm_lblSubtitle;
        /// <summary>
        /// "Errores encontrados"
        /// </summary>
        private string ImportErrorsForm_lblErrors;
        /// <summary>
        /// "Aceptar"
        /// </summary>
        private string ImportErrorsForm_btnAccept;

        /// <summary>
        /// Inicializa los labels.
        /// </summary>
        private void InitializeLabels()
        {

            //  VARIABLES
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", myAssembly);

            if (rm != null)
            {

                //ETIQUETAS OBTENIDOS DEL RESOURCE
                ImportErrorsForm_lblFormTitle = rm.GetString("ImportErrorsForm_lblFormTitle");
                ImportErrorsForm_lblSubtitle = rm.GetString("ImportErrorsForm_lblSubtitle");
                ImportErrorsForm_lblErrors = rm.GetString("ImportErrorsForm_lblErrors");
                ImportErrorsForm_btnAccept = rm.GetString("ImportErrorsForm_btnAccept");
            }
        }

        private void LoadI18N()
        {
            InitializeLabels();

            this.Text = ImportErrorsForm_lblFormTitle;
            this.neoTitle1.Subtitle = ImportErrorsForm_lblSubtitle;
            this.lblErrors.Text = ImportErrorsForm_lblErrors;
            this.btnAccept.Text = ImportErrorsForm_btnAccept;
        }

        #endregion

        #region Publics
        public ImportErrorsForm(List<string> errorsList)
        {
            InitializeComponent();
            LoadI18N();
            // Mono's ListBox refuses a DataSource while SelectionMode is None: the errors are added as items.
            this.listBoxErrors.Items.AddRange(errorsList.ToArray());
        }
        #endregion

        private void btnAccept_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
