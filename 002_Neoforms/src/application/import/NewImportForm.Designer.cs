namespace Neo.forms.application.import
{
	partial class NewImportForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.lblGestoriaTitle = new System.Windows.Forms.Label();
			this.lblMySelfTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblGestoriaDescription = new System.Windows.Forms.Label();
			this.lblMySelfDescription = new System.Windows.Forms.Label();
			this.btnGestoriaOpenTemplate = new System.Windows.Forms.Button();
			this.lblNumber1 = new System.Windows.Forms.Label();
			this.lblNumber1Bis = new System.Windows.Forms.Label();
			this.lblGestoriaStep1Title = new System.Windows.Forms.Label();
			this.lblMyselfStep1Title = new System.Windows.Forms.Label();
			this.lblGestoriaStep1Description = new System.Windows.Forms.Label();
			this.lblMyselfStep1Description = new System.Windows.Forms.Label();
			this.btnMyselfOpenTemplate = new System.Windows.Forms.Button();
			this.lblGestoriaStep2Description = new System.Windows.Forms.Label();
			this.lblGestoriaStep2Title = new System.Windows.Forms.Label();
			this.lblNumber2 = new System.Windows.Forms.Label();
			this.tbPathGestoria = new System.Windows.Forms.TextBox();
			this.btnImportGestoria = new System.Windows.Forms.Button();
			this.btnSearchPathGestoria = new System.Windows.Forms.Button();
			this.btnSearchPathMyself = new System.Windows.Forms.Button();
			this.btnImportMyself = new System.Windows.Forms.Button();
			this.tbPathMyself = new System.Windows.Forms.TextBox();
			this.lblMyselfStep2Description = new System.Windows.Forms.Label();
			this.lblMyselfStep2Title = new System.Windows.Forms.Label();
			this.lblNumber2Bis = new System.Windows.Forms.Label();
			this.panelImporting = new System.Windows.Forms.Panel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblImportingData = new System.Windows.Forms.Label();
			this.cbIfJobExistsUseIt = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSendTemplate = new System.Windows.Forms.Button();
			this.tbSend = new System.Windows.Forms.TextBox();
			this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelImporting.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
			this.ultraGridBagLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Neo.Properties.Resources.gestoria;
			this.pictureBox1.Location = new System.Drawing.Point(24, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(75, 72);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = Neo.Properties.Resources.myself;
			this.pictureBox2.Location = new System.Drawing.Point(459, 14);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(75, 72);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// lblGestoriaTitle
			// 
			this.lblGestoriaTitle.AutoSize = true;
			this.lblGestoriaTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGestoriaTitle.Location = new System.Drawing.Point(127, 37);
			this.lblGestoriaTitle.Name = "lblGestoriaTitle";
			this.lblGestoriaTitle.Size = new System.Drawing.Size(225, 21);
			this.lblGestoriaTitle.TabIndex = 2;
			this.lblGestoriaTitle.Text = "Trabajo con una gestoría";
			// 
			// lblMySelfTitle
			// 
			this.lblMySelfTitle.AutoSize = true;
			this.lblMySelfTitle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMySelfTitle.Location = new System.Drawing.Point(549, 37);
			this.lblMySelfTitle.Name = "lblMySelfTitle";
			this.lblMySelfTitle.Size = new System.Drawing.Size(280, 21);
			this.lblMySelfTitle.TabIndex = 3;
			this.lblMySelfTitle.Text = "Introduciré los datos yo mismo";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Silver;
			this.panel1.ForeColor = System.Drawing.Color.Black;
			this.panel1.Location = new System.Drawing.Point(414, 33);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(3, 500);
			this.panel1.TabIndex = 4;
			// 
			// lblGestoriaDescription
			// 
			this.lblGestoriaDescription.Font = new System.Drawing.Font("Arial", 11F);
			this.lblGestoriaDescription.Location = new System.Drawing.Point(21, 96);
			this.lblGestoriaDescription.Name = "lblGestoriaDescription";
			this.lblGestoriaDescription.Size = new System.Drawing.Size(335, 39);
			this.lblGestoriaDescription.TabIndex = 5;
			this.lblGestoriaDescription.Text = "Envía una plantilla de datos a tu gestoría para que complete los datos básicos de personas.";
			// 
			// lblMySelfDescription
			// 
			this.lblMySelfDescription.Font = new System.Drawing.Font("Arial", 11F);
			this.lblMySelfDescription.Location = new System.Drawing.Point(456, 96);
			this.lblMySelfDescription.Name = "lblMySelfDescription";
			this.lblMySelfDescription.Size = new System.Drawing.Size(390, 73);
			this.lblMySelfDescription.TabIndex = 6;
			this.lblMySelfDescription.Text = "Si no trabajas con una gestoría o quieres introducir los datos tu mismo, sigue este sencillo asistente de 2 pasos para cargar los datos básicos de personas.";
			// 
			// btnGestoriaOpenTemplate
			// 
			this.btnGestoriaOpenTemplate.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.btnGestoriaOpenTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGestoriaOpenTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGestoriaOpenTemplate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGestoriaOpenTemplate.ForeColor = System.Drawing.Color.White;
			this.btnGestoriaOpenTemplate.Location = new System.Drawing.Point(255, 291);
			this.btnGestoriaOpenTemplate.Name = "btnGestoriaOpenTemplate";
			this.btnGestoriaOpenTemplate.Size = new System.Drawing.Size(119, 29);
			this.btnGestoriaOpenTemplate.TabIndex = 7;
			this.btnGestoriaOpenTemplate.Text = "Abrir plantilla";
			this.btnGestoriaOpenTemplate.UseVisualStyleBackColor = false;
			this.btnGestoriaOpenTemplate.Click += new System.EventHandler(this.btnGestoriaOpenTemplate_Click);
			// 
			// lblNumber1
			// 
			this.lblNumber1.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.lblNumber1.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumber1.ForeColor = System.Drawing.Color.White;
			this.lblNumber1.Location = new System.Drawing.Point(20, 199);
			this.lblNumber1.Name = "lblNumber1";
			this.lblNumber1.Size = new System.Drawing.Size(40, 40);
			this.lblNumber1.TabIndex = 8;
			this.lblNumber1.Text = "1";
			this.lblNumber1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNumber1Bis
			// 
			this.lblNumber1Bis.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.lblNumber1Bis.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumber1Bis.ForeColor = System.Drawing.Color.White;
			this.lblNumber1Bis.Location = new System.Drawing.Point(455, 199);
			this.lblNumber1Bis.Name = "lblNumber1Bis";
			this.lblNumber1Bis.Size = new System.Drawing.Size(40, 40);
			this.lblNumber1Bis.TabIndex = 9;
			this.lblNumber1Bis.Text = "1";
			this.lblNumber1Bis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblGestoriaStep1Title
			// 
			this.lblGestoriaStep1Title.AutoSize = true;
			this.lblGestoriaStep1Title.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGestoriaStep1Title.Location = new System.Drawing.Point(73, 218);
			this.lblGestoriaStep1Title.Name = "lblGestoriaStep1Title";
			this.lblGestoriaStep1Title.Size = new System.Drawing.Size(139, 21);
			this.lblGestoriaStep1Title.TabIndex = 10;
			this.lblGestoriaStep1Title.Text = "Enviar plantilla";
			// 
			// lblMyselfStep1Title
			// 
			this.lblMyselfStep1Title.AutoSize = true;
			this.lblMyselfStep1Title.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMyselfStep1Title.Location = new System.Drawing.Point(515, 218);
			this.lblMyselfStep1Title.Name = "lblMyselfStep1Title";
			this.lblMyselfStep1Title.Size = new System.Drawing.Size(310, 21);
			this.lblMyselfStep1Title.TabIndex = 11;
			this.lblMyselfStep1Title.Text = "Abre la plantilla y rellena los datos";
			// 
			// lblGestoriaStep1Description
			// 
			this.lblGestoriaStep1Description.Font = new System.Drawing.Font("Arial", 11F);
			this.lblGestoriaStep1Description.Location = new System.Drawing.Point(73, 241);
			this.lblGestoriaStep1Description.Name = "lblGestoriaStep1Description";
			this.lblGestoriaStep1Description.Size = new System.Drawing.Size(300, 39);
			this.lblGestoriaStep1Description.TabIndex = 12;
			this.lblGestoriaStep1Description.Text = "Descarga la plantilla y envíala a tu gestoría para que complete los datos.";
			// 
			// lblMyselfStep1Description
			// 
			this.lblMyselfStep1Description.Font = new System.Drawing.Font("Arial", 11F);
			this.lblMyselfStep1Description.Location = new System.Drawing.Point(516, 241);
			this.lblMyselfStep1Description.Name = "lblMyselfStep1Description";
			this.lblMyselfStep1Description.Size = new System.Drawing.Size(330, 39);
			this.lblMyselfStep1Description.TabIndex = 13;
			this.lblMyselfStep1Description.Text = "Abre la plantilla Excel para completar los datos, rellena los datos y guárdala en tu equipo.";
			// 
			// btnMyselfOpenTemplate
			// 
			this.btnMyselfOpenTemplate.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.btnMyselfOpenTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMyselfOpenTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMyselfOpenTemplate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMyselfOpenTemplate.ForeColor = System.Drawing.Color.White;
			this.btnMyselfOpenTemplate.Location = new System.Drawing.Point(706, 291);
			this.btnMyselfOpenTemplate.Name = "btnMyselfOpenTemplate";
			this.btnMyselfOpenTemplate.Size = new System.Drawing.Size(119, 29);
			this.btnMyselfOpenTemplate.TabIndex = 14;
			this.btnMyselfOpenTemplate.Text = "Abrir plantilla";
			this.btnMyselfOpenTemplate.UseVisualStyleBackColor = false;
			this.btnMyselfOpenTemplate.Click += new System.EventHandler(this.btnMyselfOpenTemplate_Click);
			// 
			// lblGestoriaStep2Description
			// 
			this.lblGestoriaStep2Description.Font = new System.Drawing.Font("Arial", 11F);
			this.lblGestoriaStep2Description.Location = new System.Drawing.Point(74, 383);
			this.lblGestoriaStep2Description.Name = "lblGestoriaStep2Description";
			this.lblGestoriaStep2Description.Size = new System.Drawing.Size(310, 39);
			this.lblGestoriaStep2Description.TabIndex = 17;
			this.lblGestoriaStep2Description.Text = "Selecciona la ruta de la plantilla completa que te ha enviado la gestoría e importa los datos.";
			// 
			// lblGestoriaStep2Title
			// 
			this.lblGestoriaStep2Title.AutoSize = true;
			this.lblGestoriaStep2Title.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGestoriaStep2Title.Location = new System.Drawing.Point(74, 360);
			this.lblGestoriaStep2Title.Name = "lblGestoriaStep2Title";
			this.lblGestoriaStep2Title.Size = new System.Drawing.Size(161, 21);
			this.lblGestoriaStep2Title.TabIndex = 16;
			this.lblGestoriaStep2Title.Text = "Importa los datos";
			// 
			// lblNumber2
			// 
			this.lblNumber2.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.lblNumber2.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumber2.ForeColor = System.Drawing.Color.White;
			this.lblNumber2.Location = new System.Drawing.Point(21, 341);
			this.lblNumber2.Name = "lblNumber2";
			this.lblNumber2.Size = new System.Drawing.Size(40, 40);
			this.lblNumber2.TabIndex = 15;
			this.lblNumber2.Text = "2";
			this.lblNumber2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tbPathGestoria
			// 
			this.tbPathGestoria.BackColor = System.Drawing.Color.FromArgb(212, 201, 201);
			this.tbPathGestoria.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbPathGestoria.Location = new System.Drawing.Point(76, 442);
			this.tbPathGestoria.Multiline = true;
			this.tbPathGestoria.Name = "tbPathGestoria";
			this.tbPathGestoria.ReadOnly = true;
			this.tbPathGestoria.Size = new System.Drawing.Size(220, 29);
			this.tbPathGestoria.TabIndex = 18;
			this.tbPathGestoria.WordWrap = false;
			// 
			// btnImportGestoria
			// 
			this.btnImportGestoria.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.btnImportGestoria.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImportGestoria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImportGestoria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImportGestoria.ForeColor = System.Drawing.Color.White;
			this.btnImportGestoria.Location = new System.Drawing.Point(307, 442);
			this.btnImportGestoria.Name = "btnImportGestoria";
			this.btnImportGestoria.Size = new System.Drawing.Size(67, 29);
			this.btnImportGestoria.TabIndex = 19;
			this.btnImportGestoria.Text = "Importar";
			this.btnImportGestoria.UseVisualStyleBackColor = false;
			this.btnImportGestoria.Click += new System.EventHandler(this.btnImportGestoria_Click);
			// 
			// btnSearchPathGestoria
			// 
			this.btnSearchPathGestoria.BackColor = System.Drawing.Color.Transparent;
			this.btnSearchPathGestoria.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSearchPathGestoria.Image = Neo.Properties.Resources._16_MAGNIFIER;
			this.btnSearchPathGestoria.Location = new System.Drawing.Point(267, 445);
			this.btnSearchPathGestoria.Name = "btnSearchPathGestoria";
			this.btnSearchPathGestoria.Size = new System.Drawing.Size(25, 23);
			this.btnSearchPathGestoria.TabIndex = 20;
			this.btnSearchPathGestoria.UseVisualStyleBackColor = false;
			this.btnSearchPathGestoria.Click += new System.EventHandler(this.btnSearchPathGestoria_Click);
			// 
			// btnSearchPathMyself
			// 
			this.btnSearchPathMyself.BackColor = System.Drawing.Color.Transparent;
			this.btnSearchPathMyself.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSearchPathMyself.Image = Neo.Properties.Resources._16_MAGNIFIER;
			this.btnSearchPathMyself.Location = new System.Drawing.Point(701, 445);
			this.btnSearchPathMyself.Name = "btnSearchPathMyself";
			this.btnSearchPathMyself.Size = new System.Drawing.Size(25, 23);
			this.btnSearchPathMyself.TabIndex = 26;
			this.btnSearchPathMyself.UseVisualStyleBackColor = false;
			this.btnSearchPathMyself.Click += new System.EventHandler(this.btnSearchPathMyself_Click);
			// 
			// btnImportMyself
			// 
			this.btnImportMyself.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.btnImportMyself.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImportMyself.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImportMyself.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImportMyself.ForeColor = System.Drawing.Color.White;
			this.btnImportMyself.Location = new System.Drawing.Point(741, 442);
			this.btnImportMyself.Name = "btnImportMyself";
			this.btnImportMyself.Size = new System.Drawing.Size(67, 29);
			this.btnImportMyself.TabIndex = 25;
			this.btnImportMyself.Text = "Importar";
			this.btnImportMyself.UseVisualStyleBackColor = false;
			this.btnImportMyself.Click += new System.EventHandler(this.btnImportMyself_Click);
			// 
			// tbPathMyself
			// 
			this.tbPathMyself.BackColor = System.Drawing.Color.FromArgb(212, 201, 201);
			this.tbPathMyself.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbPathMyself.Location = new System.Drawing.Point(510, 442);
			this.tbPathMyself.Multiline = true;
			this.tbPathMyself.Name = "tbPathMyself";
			this.tbPathMyself.ReadOnly = true;
			this.tbPathMyself.Size = new System.Drawing.Size(220, 29);
			this.tbPathMyself.TabIndex = 24;
			this.tbPathMyself.WordWrap = false;
			// 
			// lblMyselfStep2Description
			// 
			this.lblMyselfStep2Description.Font = new System.Drawing.Font("Arial", 11F);
			this.lblMyselfStep2Description.Location = new System.Drawing.Point(508, 383);
			this.lblMyselfStep2Description.Name = "lblMyselfStep2Description";
			this.lblMyselfStep2Description.Size = new System.Drawing.Size(347, 39);
			this.lblMyselfStep2Description.TabIndex = 23;
			this.lblMyselfStep2Description.Text = "Selecciona la ruta donde has guardado la plantilla con los datos e importa para cargar la información.";
			// 
			// lblMyselfStep2Title
			// 
			this.lblMyselfStep2Title.AutoSize = true;
			this.lblMyselfStep2Title.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMyselfStep2Title.Location = new System.Drawing.Point(508, 360);
			this.lblMyselfStep2Title.Name = "lblMyselfStep2Title";
			this.lblMyselfStep2Title.Size = new System.Drawing.Size(161, 21);
			this.lblMyselfStep2Title.TabIndex = 22;
			this.lblMyselfStep2Title.Text = "Importa los datos";
			// 
			// lblNumber2Bis
			// 
			this.lblNumber2Bis.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.lblNumber2Bis.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNumber2Bis.ForeColor = System.Drawing.Color.White;
			this.lblNumber2Bis.Location = new System.Drawing.Point(455, 341);
			this.lblNumber2Bis.Name = "lblNumber2Bis";
			this.lblNumber2Bis.Size = new System.Drawing.Size(40, 40);
			this.lblNumber2Bis.TabIndex = 21;
			this.lblNumber2Bis.Text = "2";
			this.lblNumber2Bis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelImporting
			// 
			this.panelImporting.BackColor = System.Drawing.Color.Transparent;
			this.panelImporting.Controls.Add(this.progressBar1);
			this.panelImporting.Controls.Add(this.lblImportingData);
			this.panelImporting.Location = new System.Drawing.Point(184, 486);
			this.panelImporting.Name = "panelImporting";
			this.panelImporting.Size = new System.Drawing.Size(463, 61);
			this.panelImporting.TabIndex = 74;
			this.panelImporting.Visible = false;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(9, 15);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(447, 22);
			this.progressBar1.TabIndex = 5;
			// 
			// lblImportingData
			// 
			this.lblImportingData.AutoSize = true;
			this.lblImportingData.Location = new System.Drawing.Point(7, 39);
			this.lblImportingData.Name = "lblImportingData";
			this.lblImportingData.Size = new System.Drawing.Size(99, 14);
			this.lblImportingData.TabIndex = 6;
			this.lblImportingData.Text = "Importando datos...";
			// 
			// cbIfJobExistsUseIt
			// 
			this.cbIfJobExistsUseIt.AutoSize = true;
			this.cbIfJobExistsUseIt.BackColor = System.Drawing.Color.Transparent;
			this.cbIfJobExistsUseIt.Checked = true;
			this.cbIfJobExistsUseIt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbIfJobExistsUseIt.Location = new System.Drawing.Point(741, 572);
			this.cbIfJobExistsUseIt.Name = "cbIfJobExistsUseIt";
			this.cbIfJobExistsUseIt.Size = new System.Drawing.Size(114, 18);
			this.cbIfJobExistsUseIt.TabIndex = 75;
			this.cbIfJobExistsUseIt.Text = "cbIfJobExistsUseIt";
			this.cbIfJobExistsUseIt.UseVisualStyleBackColor = false;
			this.cbIfJobExistsUseIt.Visible = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSendTemplate);
			this.panel2.Controls.Add(this.tbSend);
			this.panel2.Controls.Add(this.lblGestoriaTitle);
			this.panel2.Controls.Add(this.cbIfJobExistsUseIt);
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.panelImporting);
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Controls.Add(this.btnSearchPathMyself);
			this.panel2.Controls.Add(this.lblMySelfTitle);
			this.panel2.Controls.Add(this.btnImportMyself);
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.tbPathMyself);
			this.panel2.Controls.Add(this.lblGestoriaDescription);
			this.panel2.Controls.Add(this.lblMyselfStep2Description);
			this.panel2.Controls.Add(this.lblMySelfDescription);
			this.panel2.Controls.Add(this.lblMyselfStep2Title);
			this.panel2.Controls.Add(this.btnGestoriaOpenTemplate);
			this.panel2.Controls.Add(this.lblNumber2Bis);
			this.panel2.Controls.Add(this.lblNumber1);
			this.panel2.Controls.Add(this.btnSearchPathGestoria);
			this.panel2.Controls.Add(this.lblNumber1Bis);
			this.panel2.Controls.Add(this.btnImportGestoria);
			this.panel2.Controls.Add(this.lblGestoriaStep1Title);
			this.panel2.Controls.Add(this.tbPathGestoria);
			this.panel2.Controls.Add(this.lblMyselfStep1Title);
			this.panel2.Controls.Add(this.lblGestoriaStep2Description);
			this.panel2.Controls.Add(this.lblGestoriaStep1Description);
			this.panel2.Controls.Add(this.lblGestoriaStep2Title);
			this.panel2.Controls.Add(this.lblMyselfStep1Description);
			this.panel2.Controls.Add(this.lblNumber2);
			this.panel2.Controls.Add(this.btnMyselfOpenTemplate);
			gridBagConstraint1.Fill = Infragistics.Win.Layout.FillType.Both;
			gridBagConstraint1.Insets.Top = 10;
			gridBagConstraint1.OriginX = 0;
			gridBagConstraint1.OriginY = 0;
			this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.panel2, gridBagConstraint1);
			this.panel2.Location = new System.Drawing.Point(87, 10);
			this.panel2.Name = "panel2";
			this.ultraGridBagLayoutPanel1.SetPreferredSize(this.panel2, new System.Drawing.Size(853, 371));
			this.panel2.Size = new System.Drawing.Size(853, 643);
			this.panel2.TabIndex = 76;
			// 
			// btnSendTemplate
			// 
			this.btnSendTemplate.BackColor = System.Drawing.Color.FromArgb(148, 138, 138);
			this.btnSendTemplate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSendTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSendTemplate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSendTemplate.ForeColor = System.Drawing.Color.White;
			this.btnSendTemplate.Location = new System.Drawing.Point(278, 610);
			this.btnSendTemplate.Name = "btnSendTemplate";
			this.btnSendTemplate.Size = new System.Drawing.Size(67, 29);
			this.btnSendTemplate.TabIndex = 77;
			this.btnSendTemplate.Text = "Enviar";
			this.btnSendTemplate.UseVisualStyleBackColor = false;
			this.btnSendTemplate.Visible = false;
			this.btnSendTemplate.Click += new System.EventHandler(this.btnSendTemplate_Click);
			// 
			// tbSend
			// 
			this.tbSend.BackColor = System.Drawing.Color.FromArgb(212, 201, 201);
			this.tbSend.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbSend.Location = new System.Drawing.Point(47, 609);
			this.tbSend.Multiline = true;
			this.tbSend.Name = "tbSend";
			this.tbSend.Size = new System.Drawing.Size(220, 29);
			this.tbSend.TabIndex = 76;
			this.tbSend.Visible = false;
			this.tbSend.WordWrap = false;
			// 
			// ultraGridBagLayoutPanel1
			// 
			this.ultraGridBagLayoutPanel1.Controls.Add(this.panel2);
			this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
			this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
			this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(1028, 653);
			this.ultraGridBagLayoutPanel1.TabIndex = 77;
			// 
			// NewImportForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1028, 653);
			this.Controls.Add(this.ultraGridBagLayoutPanel1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "NewImportForm";
			this.Text = "NewImportForm";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelImporting.ResumeLayout(false);
			this.panelImporting.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
			this.ultraGridBagLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblGestoriaTitle;
		private System.Windows.Forms.Label lblMySelfTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblGestoriaDescription;
		private System.Windows.Forms.Label lblMySelfDescription;
		private System.Windows.Forms.Button btnGestoriaOpenTemplate;
		private System.Windows.Forms.Label lblNumber1;
		private System.Windows.Forms.Label lblNumber1Bis;
		private System.Windows.Forms.Label lblGestoriaStep1Title;
		private System.Windows.Forms.Label lblMyselfStep1Title;
		private System.Windows.Forms.Label lblGestoriaStep1Description;
		private System.Windows.Forms.Label lblMyselfStep1Description;
		private System.Windows.Forms.Button btnMyselfOpenTemplate;
		private System.Windows.Forms.Label lblGestoriaStep2Description;
		private System.Windows.Forms.Label lblGestoriaStep2Title;
		private System.Windows.Forms.Label lblNumber2;
		private System.Windows.Forms.TextBox tbPathGestoria;
		private System.Windows.Forms.Button btnImportGestoria;
		private System.Windows.Forms.Button btnSearchPathGestoria;
		private System.Windows.Forms.Button btnSearchPathMyself;
		private System.Windows.Forms.Button btnImportMyself;
		private System.Windows.Forms.TextBox tbPathMyself;
		private System.Windows.Forms.Label lblMyselfStep2Description;
		private System.Windows.Forms.Label lblMyselfStep2Title;
		private System.Windows.Forms.Label lblNumber2Bis;
		private System.Windows.Forms.Panel panelImporting;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label lblImportingData;
		private System.Windows.Forms.CheckBox cbIfJobExistsUseIt;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnSendTemplate;
		private System.Windows.Forms.TextBox tbSend;
		private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
	}
}
