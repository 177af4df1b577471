namespace Neo.forms.orh.project
{
    partial class AreaForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; de lo contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAddResponsible = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.neoTextBoxResponsible = new ZalnoTra.NeoTextBox();
            this.neoTextBoxNotes = new ZalnoTra.NeoTextBox();
            this.neoTextBoxArea = new ZalnoTra.NeoTextBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(309, 250);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(82, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAddResponsible
            // 
            this.buttonAddResponsible.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonAddResponsible.Image = global::Neo.Properties.Resources._16_EMPLOYEES;  
            this.buttonAddResponsible.Location = new System.Drawing.Point(359, 121);
            this.buttonAddResponsible.Name = "buttonAddResponsible";
            this.buttonAddResponsible.Size = new System.Drawing.Size(32, 23);
            this.buttonAddResponsible.TabIndex = 3;
            this.buttonAddResponsible.UseVisualStyleBackColor = true;
            this.buttonAddResponsible.Click += new System.EventHandler(this.buttonAddResponsible_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(202, 250);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(82, 25);
            this.buttonAccept.TabIndex = 1;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(403, 60);
            this.neoTitle1.Subtitle = "Indique el área y el responsable de su gestión";
            this.neoTitle1.TabIndex = 5;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "Ficha de Área de Proyecto";
            this.neoTitle1.TitleImage = null;
            // 
            // neoTextBoxResponsible
            // 
            this.neoTextBoxResponsible.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxResponsible.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxResponsible.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxResponsible.HorizontalMultilineLayout = true;
            this.neoTextBoxResponsible.IsRequired = false;
            this.neoTextBoxResponsible.Label = "lblResponsible";
            this.neoTextBoxResponsible.LabelWidth = 100;
            this.neoTextBoxResponsible.Location = new System.Drawing.Point(9, 121);
            this.neoTextBoxResponsible.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxResponsible.MaxLength = 32767;
            this.neoTextBoxResponsible.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxResponsible.Multiline = false;
            this.neoTextBoxResponsible.Name = "neoTextBoxResponsible";
            this.neoTextBoxResponsible.PasswordBox = false;
            this.neoTextBoxResponsible.ReadOnly = false;
            this.neoTextBoxResponsible.Size = new System.Drawing.Size(339, 23);
            this.neoTextBoxResponsible.TabIndex = 1;
            // 
            // neoTextBoxNotes
            // 
            this.neoTextBoxNotes.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxNotes.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxNotes.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxNotes.HorizontalMultilineLayout = true;
            this.neoTextBoxNotes.IsRequired = false;
            this.neoTextBoxNotes.Label = "lblNotes";
            this.neoTextBoxNotes.LabelWidth = 100;
            this.neoTextBoxNotes.Location = new System.Drawing.Point(9, 160);
            this.neoTextBoxNotes.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxNotes.MaxLength = 32767;
            this.neoTextBoxNotes.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxNotes.Multiline = true;
            this.neoTextBoxNotes.Name = "neoTextBoxNotes";
            this.neoTextBoxNotes.PasswordBox = false;
            this.neoTextBoxNotes.ReadOnly = false;
            this.neoTextBoxNotes.Size = new System.Drawing.Size(382, 71);
            this.neoTextBoxNotes.TabIndex = 2;
            // 
            // neoTextBoxArea
            // 
            this.neoTextBoxArea.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxArea.ContentColor = System.Drawing.Color.White;
            this.neoTextBoxArea.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxArea.HorizontalMultilineLayout = true;
            this.neoTextBoxArea.IsRequired = false;
            this.neoTextBoxArea.Label = "lblNameArea";
            this.neoTextBoxArea.LabelWidth = 100;
            this.neoTextBoxArea.Location = new System.Drawing.Point(9, 84);
            this.neoTextBoxArea.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxArea.MaxLength = 32767;
            this.neoTextBoxArea.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxArea.Multiline = false;
            this.neoTextBoxArea.Name = "neoTextBoxArea";
            this.neoTextBoxArea.PasswordBox = false;
            this.neoTextBoxArea.ReadOnly = false;
            this.neoTextBoxArea.Size = new System.Drawing.Size(385, 23);
            this.neoTextBoxArea.TabIndex = 0;
            // 
            // AreaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(403, 287);
            this.Controls.Add(this.neoTitle1);
            this.Controls.Add(this.buttonAddResponsible);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.neoTextBoxResponsible);
            this.Controls.Add(this.neoTextBoxNotes);
            this.Controls.Add(this.neoTextBoxArea);
            this.Controls.Add(this.buttonAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AreaForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAddResponsible;
        private ZalnoTra.NeoTextBox neoTextBoxArea;
        private System.Windows.Forms.Button buttonAccept;
        private ZalnoTra.NeoTextBox neoTextBoxNotes;
        private ZalnoTra.NeoTextBox neoTextBoxResponsible;
        private ZalnoTra.NeoTitle neoTitle1;
    }
}
