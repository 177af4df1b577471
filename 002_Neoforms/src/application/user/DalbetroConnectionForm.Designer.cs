namespace Neo.forms.application.user
{
    partial class DalbetroConnectionForm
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.cbRecieveBonusInfo = new System.Windows.Forms.CheckBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblInfoAboutCompany = new System.Windows.Forms.Label();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.lblInfoSupport = new System.Windows.Forms.Label();
            this.btnAccept = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblCompulsory = new System.Windows.Forms.Label();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxCredentials = new Infragistics.Win.Misc.UltraGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxAdministrative = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxPersonContact = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.tbPasswdConfirm = new ZalnoTra.NeoTextBox();
            this.tbPasswd = new ZalnoTra.NeoTextBox();
            this.tbLogin = new ZalnoTra.NeoTextBox();
            this.cmbProvince = new ZalnoTra.NeoListBox();
            this.cmbCountry = new ZalnoTra.NeoListBox();
            this.tbWebPage = new ZalnoTra.NeoTextBox();
            this.tbPostalCode = new ZalnoTra.NeoTextBox();
            this.tbCity = new ZalnoTra.NeoTextBox();
            this.tbAddress = new ZalnoTra.NeoTextBox();
            this.tbCompany = new ZalnoTra.NeoTextBox();
            this.tbCIF = new ZalnoTra.NeoTextBox();
            this.tbNumWorkCenters = new ZalnoTra.NeoTextBox();
            this.tbNumEmployees = new ZalnoTra.NeoTextBox();
            this.cmbSector = new ZalnoTra.NeoListBox();
            this.tbContactPersonDataSurname = new ZalnoTra.NeoTextBox();
            this.tbContactPersonEmail = new ZalnoTra.NeoTextBox();
            this.tbContactPersonPhone = new ZalnoTra.NeoTextBox();
            this.tbContactPersonJob = new ZalnoTra.NeoTextBox();
            this.tbContactPersonDataName = new ZalnoTra.NeoTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCredentials)).BeginInit();
            this.ultraGroupBoxCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAdministrative)).BeginInit();
            this.ultraGroupBoxAdministrative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonContact)).BeginInit();
            this.ultraGroupBoxPersonContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbRecieveBonusInfo
            // 
            this.cbRecieveBonusInfo.AutoSize = true;
            this.cbRecieveBonusInfo.BackColor = System.Drawing.Color.Transparent;
            this.cbRecieveBonusInfo.Checked = true;
            this.cbRecieveBonusInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRecieveBonusInfo.Font = new System.Drawing.Font("Arial", 8F);
            this.cbRecieveBonusInfo.Location = new System.Drawing.Point(97, 82);
            this.cbRecieveBonusInfo.Name = "cbRecieveBonusInfo";
            this.cbRecieveBonusInfo.Size = new System.Drawing.Size(287, 18);
            this.cbRecieveBonusInfo.TabIndex = 4;
            this.cbRecieveBonusInfo.Text = "Deseo recibir información sobre formación  bonificada";
            this.cbRecieveBonusInfo.UseVisualStyleBackColor = false;
            // 
            // ultraLabel2
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.ForeColor = System.Drawing.Color.Red;
            appearance1.TextHAlignAsString = "Left";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel2.Location = new System.Drawing.Point(579, 24);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel2.TabIndex = 17;
            this.ultraLabel2.Text = "*";
            // 
            // lblInfoAboutCompany
            // 
            this.lblInfoAboutCompany.AutoSize = true;
            this.lblInfoAboutCompany.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoAboutCompany.Location = new System.Drawing.Point(13, 23);
            this.lblInfoAboutCompany.Name = "lblInfoAboutCompany";
            this.lblInfoAboutCompany.Size = new System.Drawing.Size(273, 14);
            this.lblInfoAboutCompany.TabIndex = 28;
            this.lblInfoAboutCompany.Text = "Completa la información referente a tu empresa";
            // 
            // ultraLabel4
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.Red;
            appearance2.TextHAlignAsString = "Left";
            this.ultraLabel4.Appearance = appearance2;
            this.ultraLabel4.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel4.Location = new System.Drawing.Point(267, 50);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel4.TabIndex = 17;
            this.ultraLabel4.Text = "*";
            // 
            // ultraLabel1
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.ForeColor = System.Drawing.Color.Red;
            appearance3.TextHAlignAsString = "Left";
            this.ultraLabel1.Appearance = appearance3;
            this.ultraLabel1.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel1.Location = new System.Drawing.Point(267, 81);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel1.TabIndex = 16;
            this.ultraLabel1.Text = "*";
            // 
            // ultraLabel5
            // 
            appearance4.ForeColor = System.Drawing.Color.Red;
            appearance4.TextHAlignAsString = "Left";
            this.ultraLabel5.Appearance = appearance4;
            this.ultraLabel5.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(1200, 133);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel5.TabIndex = 18;
            this.ultraLabel5.Text = "*";
            // 
            // lblInfoSupport
            // 
            this.lblInfoSupport.AutoSize = true;
            this.lblInfoSupport.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoSupport.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSupport.Location = new System.Drawing.Point(13, 21);
            this.lblInfoSupport.Name = "lblInfoSupport";
            this.lblInfoSupport.Size = new System.Drawing.Size(580, 14);
            this.lblInfoSupport.TabIndex = 10;
            this.lblInfoSupport.Text = "Sólo esta persona tendrá acceso a las comunidades de RRHH y tendrá soporte en el uso de la aplicación.";
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(489, 540);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(129, 21);
            this.btnAccept.TabIndex = 20;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            this.btnAccept.Enter += new System.EventHandler(this.btnAccept_Enter);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularDoubleSolid;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.ultraGroupBox1.ContentAreaAppearance = appearance5;
            this.ultraGroupBox1.Controls.Add(this.lblCompulsory);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxCredentials);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxAdministrative);
            this.ultraGroupBox1.Controls.Add(this.ultraGroupBoxPersonContact);
            this.ultraGroupBox1.Controls.Add(this.btnAccept);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(641, 568);
            this.ultraGroupBox1.TabIndex = 20;
            // 
            // lblCompulsory
            // 
            this.lblCompulsory.AutoSize = true;
            this.lblCompulsory.BackColor = System.Drawing.Color.Transparent;
            this.lblCompulsory.Location = new System.Drawing.Point(37, 546);
            this.lblCompulsory.Name = "lblCompulsory";
            this.lblCompulsory.Size = new System.Drawing.Size(73, 13);
            this.lblCompulsory.TabIndex = 37;
            this.lblCompulsory.Text = "lblCompulsory";
            // 
            // ultraLabel12
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.ForeColor = System.Drawing.Color.Red;
            appearance6.TextHAlignAsString = "Left";
            this.ultraLabel12.Appearance = appearance6;
            this.ultraLabel12.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel12.Location = new System.Drawing.Point(24, 545);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel12.TabIndex = 36;
            this.ultraLabel12.Text = "*";
            // 
            // ultraGroupBoxCredentials
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxCredentials.Appearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxCredentials.ContentAreaAppearance = appearance8;
            this.ultraGroupBoxCredentials.Controls.Add(this.label1);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel8);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel7);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbPasswdConfirm);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbPasswd);
            this.ultraGroupBoxCredentials.Controls.Add(this.ultraLabel2);
            this.ultraGroupBoxCredentials.Controls.Add(this.tbLogin);
            this.ultraGroupBoxCredentials.Controls.Add(this.cbRecieveBonusInfo);
            this.ultraGroupBoxCredentials.Location = new System.Drawing.Point(24, 12);
            this.ultraGroupBoxCredentials.Name = "ultraGroupBoxCredentials";
            this.ultraGroupBoxCredentials.Size = new System.Drawing.Size(594, 108);
            this.ultraGroupBoxCredentials.TabIndex = 27;
            this.ultraGroupBoxCredentials.Text = "Acceso a RaldaVo";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(332, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 31);
            this.label1.TabIndex = 30;
            this.label1.Text = "Confirmar contraseña";
            // 
            // ultraLabel8
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.Red;
            appearance9.TextHAlignAsString = "Left";
            this.ultraLabel8.Appearance = appearance9;
            this.ultraLabel8.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel8.Location = new System.Drawing.Point(579, 54);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel8.TabIndex = 19;
            this.ultraLabel8.Text = "*";
            // 
            // ultraLabel7
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.ForeColor = System.Drawing.Color.Red;
            appearance10.TextHAlignAsString = "Left";
            this.ultraLabel7.Appearance = appearance10;
            this.ultraLabel7.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel7.Location = new System.Drawing.Point(269, 54);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel7.TabIndex = 18;
            this.ultraLabel7.Text = "*";
            // 
            // ultraGroupBoxAdministrative
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxAdministrative.Appearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxAdministrative.ContentAreaAppearance = appearance12;
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel15);
            this.ultraGroupBoxAdministrative.Controls.Add(this.cmbProvince);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel6);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel3);
            this.ultraGroupBoxAdministrative.Controls.Add(this.cmbCountry);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbWebPage);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbPostalCode);
            this.ultraGroupBoxAdministrative.Controls.Add(this.lblInfoAboutCompany);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbCity);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbAddress);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbCompany);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbCIF);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbNumWorkCenters);
            this.ultraGroupBoxAdministrative.Controls.Add(this.tbNumEmployees);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel4);
            this.ultraGroupBoxAdministrative.Controls.Add(this.cmbSector);
            this.ultraGroupBoxAdministrative.Controls.Add(this.ultraLabel1);
            this.ultraGroupBoxAdministrative.Location = new System.Drawing.Point(24, 133);
            this.ultraGroupBoxAdministrative.Name = "ultraGroupBoxAdministrative";
            this.ultraGroupBoxAdministrative.Size = new System.Drawing.Size(594, 239);
            this.ultraGroupBoxAdministrative.TabIndex = 28;
            this.ultraGroupBoxAdministrative.Text = "Empresa";
            // 
            // ultraLabel15
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.Red;
            appearance13.TextHAlignAsString = "Left";
            this.ultraLabel15.Appearance = appearance13;
            this.ultraLabel15.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel15.Location = new System.Drawing.Point(578, 203);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel15.TabIndex = 35;
            this.ultraLabel15.Text = "*";
            // 
            // ultraLabel6
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.ForeColor = System.Drawing.Color.Red;
            appearance14.TextHAlignAsString = "Left";
            this.ultraLabel6.Appearance = appearance14;
            this.ultraLabel6.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel6.Location = new System.Drawing.Point(267, 172);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel6.TabIndex = 32;
            this.ultraLabel6.Text = "*";
            // 
            // ultraLabel3
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            appearance15.ForeColor = System.Drawing.Color.Red;
            appearance15.TextHAlignAsString = "Left";
            this.ultraLabel3.Appearance = appearance15;
            this.ultraLabel3.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel3.Location = new System.Drawing.Point(267, 201);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel3.TabIndex = 31;
            this.ultraLabel3.Text = "*";
            // 
            // ultraGroupBoxPersonContact
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            this.ultraGroupBoxPersonContact.Appearance = appearance16;
            appearance17.BackColor = System.Drawing.Color.AliceBlue;
            this.ultraGroupBoxPersonContact.ContentAreaAppearance = appearance17;
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel14);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel13);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonDataSurname);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel9);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel11);
            this.ultraGroupBoxPersonContact.Controls.Add(this.ultraLabel10);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonEmail);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonPhone);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonJob);
            this.ultraGroupBoxPersonContact.Controls.Add(this.tbContactPersonDataName);
            this.ultraGroupBoxPersonContact.Controls.Add(this.lblInfoSupport);
            this.ultraGroupBoxPersonContact.Location = new System.Drawing.Point(24, 386);
            this.ultraGroupBoxPersonContact.Name = "ultraGroupBoxPersonContact";
            this.ultraGroupBoxPersonContact.Size = new System.Drawing.Size(594, 137);
            this.ultraGroupBoxPersonContact.TabIndex = 29;
            this.ultraGroupBoxPersonContact.Text = "Persona de Contacto";
            // 
            // ultraLabel14
            // 
            appearance18.BackColor = System.Drawing.Color.Transparent;
            appearance18.ForeColor = System.Drawing.Color.Red;
            appearance18.TextHAlignAsString = "Left";
            this.ultraLabel14.Appearance = appearance18;
            this.ultraLabel14.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel14.Location = new System.Drawing.Point(269, 106);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel14.TabIndex = 40;
            this.ultraLabel14.Text = "*";
            // 
            // ultraLabel13
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            appearance19.ForeColor = System.Drawing.Color.Red;
            appearance19.TextHAlignAsString = "Left";
            this.ultraLabel13.Appearance = appearance19;
            this.ultraLabel13.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel13.Location = new System.Drawing.Point(269, 46);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel13.TabIndex = 39;
            this.ultraLabel13.Text = "*";
            // 
            // ultraLabel9
            // 
            appearance20.BackColor = System.Drawing.Color.Transparent;
            appearance20.ForeColor = System.Drawing.Color.Red;
            appearance20.TextHAlignAsString = "Left";
            this.ultraLabel9.Appearance = appearance20;
            this.ultraLabel9.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel9.Location = new System.Drawing.Point(578, 76);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel9.TabIndex = 36;
            this.ultraLabel9.Text = "*";
            // 
            // ultraLabel11
            // 
            appearance21.BackColor = System.Drawing.Color.Transparent;
            appearance21.ForeColor = System.Drawing.Color.Red;
            appearance21.TextHAlignAsString = "Left";
            this.ultraLabel11.Appearance = appearance21;
            this.ultraLabel11.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel11.Location = new System.Drawing.Point(578, 106);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel11.TabIndex = 35;
            this.ultraLabel11.Text = "*";
            // 
            // ultraLabel10
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.ForeColor = System.Drawing.Color.Red;
            appearance22.TextHAlignAsString = "Left";
            this.ultraLabel10.Appearance = appearance22;
            this.ultraLabel10.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel10.Location = new System.Drawing.Point(579, 45);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(19, 21);
            this.ultraLabel10.TabIndex = 34;
            this.ultraLabel10.Text = "*";
            // 
            // ultraToolTipManager1
            // 
            appearance23.BackColor = System.Drawing.Color.White;
            appearance23.BackColor2 = System.Drawing.Color.LightBlue;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolTipManager1.Appearance = appearance23;
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // tbPasswdConfirm
            // 
            this.tbPasswdConfirm.BackColor = System.Drawing.Color.Transparent;
            this.tbPasswdConfirm.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbPasswdConfirm.HorizontalMultilineLayout = true;
            this.tbPasswdConfirm.Label = "lblPassConfirm";
            this.tbPasswdConfirm.LabelWidth = 81;
            this.tbPasswdConfirm.Location = new System.Drawing.Point(332, 54);
            this.tbPasswdConfirm.Margin = new System.Windows.Forms.Padding(0);
            this.tbPasswdConfirm.MaxLength = 15;
            this.tbPasswdConfirm.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbPasswdConfirm.Multiline = false;
            this.tbPasswdConfirm.Name = "tbPasswdConfirm";
            this.tbPasswdConfirm.PasswordBox = true;
            this.tbPasswdConfirm.ReadOnly = false;
            this.tbPasswdConfirm.Size = new System.Drawing.Size(246, 23);
            this.tbPasswdConfirm.TabIndex = 3;
            this.tbPasswdConfirm.Entered += new System.EventHandler(this.tbPasswdConfirm_Entered);
            // 
            // tbPasswd
            // 
            this.tbPasswd.BackColor = System.Drawing.Color.Transparent;
            this.tbPasswd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbPasswd.HorizontalMultilineLayout = true;
            this.tbPasswd.Label = "lbPasswd";
            this.tbPasswd.LabelWidth = 81;
            this.tbPasswd.Location = new System.Drawing.Point(16, 54);
            this.tbPasswd.Margin = new System.Windows.Forms.Padding(0);
            this.tbPasswd.MaxLength = 15;
            this.tbPasswd.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbPasswd.Multiline = false;
            this.tbPasswd.Name = "tbPasswd";
            this.tbPasswd.PasswordBox = true;
            this.tbPasswd.ReadOnly = false;
            this.tbPasswd.Size = new System.Drawing.Size(250, 23);
            this.tbPasswd.TabIndex = 2;
            this.tbPasswd.Entered += new System.EventHandler(this.tbPasswd_Entered);
            // 
            // tbLogin
            // 
            this.tbLogin.BackColor = System.Drawing.Color.Transparent;
            this.tbLogin.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbLogin.HorizontalMultilineLayout = true;
            this.tbLogin.Label = "lblLogin";
            this.tbLogin.LabelWidth = 81;
            this.tbLogin.Location = new System.Drawing.Point(16, 24);
            this.tbLogin.Margin = new System.Windows.Forms.Padding(0);
            this.tbLogin.MaxLength = 70;
            this.tbLogin.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbLogin.Multiline = false;
            this.tbLogin.Name = "tbLogin";
            this.tbLogin.PasswordBox = false;
            this.tbLogin.ReadOnly = false;
            this.tbLogin.Size = new System.Drawing.Size(562, 23);
            this.tbLogin.TabIndex = 1;
            this.tbLogin.Entered += new System.EventHandler(this.tbLogin_Entered);
            // 
            // cmbProvince
            // 
            this.cmbProvince.BackColor = System.Drawing.Color.Transparent;
            this.cmbProvince.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbProvince.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbProvince.Label = "lblProvince";
            this.cmbProvince.LabelWidth = 80;
            this.cmbProvince.Location = new System.Drawing.Point(325, 202);
            this.cmbProvince.Margin = new System.Windows.Forms.Padding(0);
            this.cmbProvince.MinimumSize = new System.Drawing.Size(0, 23);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.ReadOnly = false;
            this.cmbProvince.SelectedItemIndex = -1;
            this.cmbProvince.SelectedItemTag = "";
            this.cmbProvince.SelectedItemText = "";
            this.cmbProvince.Size = new System.Drawing.Size(253, 23);
            this.cmbProvince.TabIndex = 15;
            this.cmbProvince.TextEditable = false;
            this.cmbProvince.Enter += new System.EventHandler(this.cmbProvince_Enter);
            // 
            // cmbCountry
            // 
            this.cmbCountry.BackColor = System.Drawing.Color.Transparent;
            this.cmbCountry.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbCountry.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbCountry.Label = "lblCountry";
            this.cmbCountry.LabelWidth = 80;
            this.cmbCountry.Location = new System.Drawing.Point(17, 203);
            this.cmbCountry.Margin = new System.Windows.Forms.Padding(0);
            this.cmbCountry.MinimumSize = new System.Drawing.Size(0, 23);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.ReadOnly = false;
            this.cmbCountry.SelectedItemIndex = -1;
            this.cmbCountry.SelectedItemTag = "";
            this.cmbCountry.SelectedItemText = "";
            this.cmbCountry.Size = new System.Drawing.Size(249, 23);
            this.cmbCountry.TabIndex = 14;
            this.cmbCountry.TextEditable = false;
            this.cmbCountry.SelectionChanged += new System.EventHandler(this.cmbCountry_SelectionChanged);
            this.cmbCountry.Enter += new System.EventHandler(this.cmbCountry_Enter);
            // 
            // tbWebPage
            // 
            this.tbWebPage.BackColor = System.Drawing.Color.Transparent;
            this.tbWebPage.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbWebPage.HorizontalMultilineLayout = true;
            this.tbWebPage.Label = "lblWebPage";
            this.tbWebPage.LabelWidth = 81;
            this.tbWebPage.Location = new System.Drawing.Point(325, 112);
            this.tbWebPage.Margin = new System.Windows.Forms.Padding(0);
            this.tbWebPage.MaxLength = 150;
            this.tbWebPage.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbWebPage.Multiline = false;
            this.tbWebPage.Name = "tbWebPage";
            this.tbWebPage.PasswordBox = false;
            this.tbWebPage.ReadOnly = false;
            this.tbWebPage.Size = new System.Drawing.Size(253, 23);
            this.tbWebPage.TabIndex = 10;
            this.tbWebPage.Entered += new System.EventHandler(this.tbWebPage_Entered);
            // 
            // tbPostalCode
            // 
            this.tbPostalCode.BackColor = System.Drawing.Color.Transparent;
            this.tbPostalCode.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbPostalCode.HorizontalMultilineLayout = true;
            this.tbPostalCode.Label = "lblPostalCode";
            this.tbPostalCode.LabelWidth = 81;
            this.tbPostalCode.Location = new System.Drawing.Point(325, 173);
            this.tbPostalCode.Margin = new System.Windows.Forms.Padding(0);
            this.tbPostalCode.MaxLength = 10;
            this.tbPostalCode.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbPostalCode.Multiline = false;
            this.tbPostalCode.Name = "tbPostalCode";
            this.tbPostalCode.PasswordBox = false;
            this.tbPostalCode.ReadOnly = false;
            this.tbPostalCode.Size = new System.Drawing.Size(253, 23);
            this.tbPostalCode.TabIndex = 13;
            this.tbPostalCode.Entered += new System.EventHandler(this.tbPostalCode_Entered);
            // 
            // tbCity
            // 
            this.tbCity.BackColor = System.Drawing.Color.Transparent;
            this.tbCity.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCity.HorizontalMultilineLayout = true;
            this.tbCity.Label = "lblCity";
            this.tbCity.LabelWidth = 81;
            this.tbCity.Location = new System.Drawing.Point(16, 173);
            this.tbCity.Margin = new System.Windows.Forms.Padding(0);
            this.tbCity.MaxLength = 60;
            this.tbCity.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbCity.Multiline = false;
            this.tbCity.Name = "tbCity";
            this.tbCity.PasswordBox = false;
            this.tbCity.ReadOnly = false;
            this.tbCity.Size = new System.Drawing.Size(250, 23);
            this.tbCity.TabIndex = 12;
            this.tbCity.Entered += new System.EventHandler(this.tbCity_Entered);
            // 
            // tbAddress
            // 
            this.tbAddress.BackColor = System.Drawing.Color.Transparent;
            this.tbAddress.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbAddress.HorizontalMultilineLayout = true;
            this.tbAddress.Label = "lblAddress";
            this.tbAddress.LabelWidth = 81;
            this.tbAddress.Location = new System.Drawing.Point(16, 143);
            this.tbAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tbAddress.MaxLength = 80;
            this.tbAddress.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbAddress.Multiline = false;
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.PasswordBox = false;
            this.tbAddress.ReadOnly = false;
            this.tbAddress.Size = new System.Drawing.Size(562, 23);
            this.tbAddress.TabIndex = 11;
            this.tbAddress.Entered += new System.EventHandler(this.tbAddress_Entered);
            // 
            // tbCompany
            // 
            this.tbCompany.BackColor = System.Drawing.Color.Transparent;
            this.tbCompany.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCompany.HorizontalMultilineLayout = true;
            this.tbCompany.Label = "lblCompany";
            this.tbCompany.LabelWidth = 81;
            this.tbCompany.Location = new System.Drawing.Point(16, 50);
            this.tbCompany.Margin = new System.Windows.Forms.Padding(0);
            this.tbCompany.MaxLength = 100;
            this.tbCompany.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbCompany.Multiline = false;
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.PasswordBox = false;
            this.tbCompany.ReadOnly = false;
            this.tbCompany.Size = new System.Drawing.Size(250, 23);
            this.tbCompany.TabIndex = 5;
            this.tbCompany.Entered += new System.EventHandler(this.tbCompany_Entered);
            // 
            // tbCIF
            // 
            this.tbCIF.BackColor = System.Drawing.Color.Transparent;
            this.tbCIF.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCIF.HorizontalMultilineLayout = true;
            this.tbCIF.Label = "lblCIF";
            this.tbCIF.LabelWidth = 81;
            this.tbCIF.Location = new System.Drawing.Point(16, 112);
            this.tbCIF.Margin = new System.Windows.Forms.Padding(0);
            this.tbCIF.MaxLength = 20;
            this.tbCIF.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbCIF.Multiline = false;
            this.tbCIF.Name = "tbCIF";
            this.tbCIF.PasswordBox = false;
            this.tbCIF.ReadOnly = false;
            this.tbCIF.Size = new System.Drawing.Size(250, 23);
            this.tbCIF.TabIndex = 9;
            this.tbCIF.Entered += new System.EventHandler(this.tbCIF_Entered);
            // 
            // tbNumWorkCenters
            // 
            this.tbNumWorkCenters.BackColor = System.Drawing.Color.Transparent;
            this.tbNumWorkCenters.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbNumWorkCenters.HorizontalMultilineLayout = true;
            this.tbNumWorkCenters.Label = "Nº centros de trabajo";
            this.tbNumWorkCenters.LabelWidth = 120;
            this.tbNumWorkCenters.Location = new System.Drawing.Point(325, 80);
            this.tbNumWorkCenters.Margin = new System.Windows.Forms.Padding(0);
            this.tbNumWorkCenters.MaxLength = 5;
            this.tbNumWorkCenters.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbNumWorkCenters.Multiline = false;
            this.tbNumWorkCenters.Name = "tbNumWorkCenters";
            this.tbNumWorkCenters.PasswordBox = false;
            this.tbNumWorkCenters.ReadOnly = false;
            this.tbNumWorkCenters.Size = new System.Drawing.Size(253, 23);
            this.tbNumWorkCenters.TabIndex = 8;
            this.tbNumWorkCenters.Entered += new System.EventHandler(this.tbNumWorkCenters_Entered);
            // 
            // tbNumEmployees
            // 
            this.tbNumEmployees.BackColor = System.Drawing.Color.Transparent;
            this.tbNumEmployees.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbNumEmployees.HorizontalMultilineLayout = true;
            this.tbNumEmployees.Label = "Nº empleados";
            this.tbNumEmployees.LabelWidth = 120;
            this.tbNumEmployees.Location = new System.Drawing.Point(325, 50);
            this.tbNumEmployees.Margin = new System.Windows.Forms.Padding(0);
            this.tbNumEmployees.MaxLength = 4;
            this.tbNumEmployees.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbNumEmployees.Multiline = false;
            this.tbNumEmployees.Name = "tbNumEmployees";
            this.tbNumEmployees.PasswordBox = false;
            this.tbNumEmployees.ReadOnly = false;
            this.tbNumEmployees.Size = new System.Drawing.Size(253, 23);
            this.tbNumEmployees.TabIndex = 6;
            this.tbNumEmployees.Entered += new System.EventHandler(this.tbNumEmployees_Entered);
            // 
            // cmbSector
            // 
            this.cmbSector.BackColor = System.Drawing.Color.Transparent;
            this.cmbSector.BackColorDisabled = System.Drawing.Color.Empty;
            this.cmbSector.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cmbSector.Label = "lblSector";
            this.cmbSector.LabelWidth = 80;
            this.cmbSector.Location = new System.Drawing.Point(17, 80);
            this.cmbSector.Margin = new System.Windows.Forms.Padding(0);
            this.cmbSector.MinimumSize = new System.Drawing.Size(0, 21);
            this.cmbSector.Name = "cmbSector";
            this.cmbSector.ReadOnly = false;
            this.cmbSector.SelectedItemIndex = -1;
            this.cmbSector.SelectedItemTag = "";
            this.cmbSector.SelectedItemText = "";
            this.cmbSector.Size = new System.Drawing.Size(249, 23);
            this.cmbSector.TabIndex = 7;
            this.cmbSector.TextEditable = false;
            this.cmbSector.Enter += new System.EventHandler(this.cmbSector_Enter);
            // 
            // tbContactPersonDataSurname
            // 
            this.tbContactPersonDataSurname.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonDataSurname.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonDataSurname.HorizontalMultilineLayout = true;
            this.tbContactPersonDataSurname.Label = "lblSurname";
            this.tbContactPersonDataSurname.LabelWidth = 81;
            this.tbContactPersonDataSurname.Location = new System.Drawing.Point(325, 45);
            this.tbContactPersonDataSurname.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonDataSurname.MaxLength = 32767;
            this.tbContactPersonDataSurname.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbContactPersonDataSurname.Multiline = false;
            this.tbContactPersonDataSurname.Name = "tbContactPersonDataSurname";
            this.tbContactPersonDataSurname.PasswordBox = false;
            this.tbContactPersonDataSurname.ReadOnly = false;
            this.tbContactPersonDataSurname.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonDataSurname.TabIndex = 17;
            this.tbContactPersonDataSurname.Entered += new System.EventHandler(this.tbContactPersonDataSurname_Enter);
            // 
            // tbContactPersonEmail
            // 
            this.tbContactPersonEmail.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonEmail.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonEmail.HorizontalMultilineLayout = true;
            this.tbContactPersonEmail.Label = "Email";
            this.tbContactPersonEmail.LabelWidth = 81;
            this.tbContactPersonEmail.Location = new System.Drawing.Point(16, 106);
            this.tbContactPersonEmail.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonEmail.MaxLength = 70;
            this.tbContactPersonEmail.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbContactPersonEmail.Multiline = false;
            this.tbContactPersonEmail.Name = "tbContactPersonEmail";
            this.tbContactPersonEmail.PasswordBox = false;
            this.tbContactPersonEmail.ReadOnly = false;
            this.tbContactPersonEmail.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonEmail.TabIndex = 19;
            this.tbContactPersonEmail.Entered += new System.EventHandler(this.tbContactPersonEmail_Entered);
            // 
            // tbContactPersonPhone
            // 
            this.tbContactPersonPhone.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonPhone.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonPhone.HorizontalMultilineLayout = true;
            this.tbContactPersonPhone.Label = "Teléfono";
            this.tbContactPersonPhone.LabelWidth = 81;
            this.tbContactPersonPhone.Location = new System.Drawing.Point(325, 106);
            this.tbContactPersonPhone.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonPhone.MaxLength = 25;
            this.tbContactPersonPhone.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbContactPersonPhone.Multiline = false;
            this.tbContactPersonPhone.Name = "tbContactPersonPhone";
            this.tbContactPersonPhone.PasswordBox = false;
            this.tbContactPersonPhone.ReadOnly = false;
            this.tbContactPersonPhone.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonPhone.TabIndex = 20;
            this.tbContactPersonPhone.Entered += new System.EventHandler(this.tbContactPersonPhone_Entered);
            // 
            // tbContactPersonJob
            // 
            this.tbContactPersonJob.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonJob.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonJob.HorizontalMultilineLayout = true;
            this.tbContactPersonJob.Label = "Cargo";
            this.tbContactPersonJob.LabelWidth = 81;
            this.tbContactPersonJob.Location = new System.Drawing.Point(16, 77);
            this.tbContactPersonJob.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonJob.MaxLength = 100;
            this.tbContactPersonJob.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbContactPersonJob.Multiline = false;
            this.tbContactPersonJob.Name = "tbContactPersonJob";
            this.tbContactPersonJob.PasswordBox = false;
            this.tbContactPersonJob.ReadOnly = false;
            this.tbContactPersonJob.Size = new System.Drawing.Size(562, 23);
            this.tbContactPersonJob.TabIndex = 18;
            this.tbContactPersonJob.Entered += new System.EventHandler(this.tbContactPersonJob_Entered);
            // 
            // tbContactPersonDataName
            // 
            this.tbContactPersonDataName.BackColor = System.Drawing.Color.Transparent;
            this.tbContactPersonDataName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbContactPersonDataName.HorizontalMultilineLayout = true;
            this.tbContactPersonDataName.Label = "Nombre";
            this.tbContactPersonDataName.LabelWidth = 81;
            this.tbContactPersonDataName.Location = new System.Drawing.Point(16, 46);
            this.tbContactPersonDataName.Margin = new System.Windows.Forms.Padding(0);
            this.tbContactPersonDataName.MaxLength = 25;
            this.tbContactPersonDataName.MinimumSize = new System.Drawing.Size(0, 21);
            this.tbContactPersonDataName.Multiline = false;
            this.tbContactPersonDataName.Name = "tbContactPersonDataName";
            this.tbContactPersonDataName.PasswordBox = false;
            this.tbContactPersonDataName.ReadOnly = false;
            this.tbContactPersonDataName.Size = new System.Drawing.Size(253, 23);
            this.tbContactPersonDataName.TabIndex = 16;
            this.tbContactPersonDataName.Entered += new System.EventHandler(this.tbContactPersonData_Entered);
            // 
            // DalbetroConnectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(641, 568);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DalbetroConnectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalbetroConnectionForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DalbetroConnectionForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxCredentials)).EndInit();
            this.ultraGroupBoxCredentials.ResumeLayout(false);
            this.ultraGroupBoxCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxAdministrative)).EndInit();
            this.ultraGroupBoxAdministrative.ResumeLayout(false);
            this.ultraGroupBoxAdministrative.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxPersonContact)).EndInit();
            this.ultraGroupBoxPersonContact.ResumeLayout(false);
            this.ultraGroupBoxPersonContact.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ZalnoTra.NeoTextBox tbLogin;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.ToolTip toolTip1;
        private ZalnoTra.NeoTextBox tbPostalCode;
        private ZalnoTra.NeoTextBox tbCIF;
        private ZalnoTra.NeoTextBox tbCity;
        private ZalnoTra.NeoTextBox tbCompany;
        private ZalnoTra.NeoTextBox tbNumEmployees;
        private ZalnoTra.NeoTextBox tbAddress;
        private ZalnoTra.NeoListBox cmbSector;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private ZalnoTra.NeoTextBox tbContactPersonDataName;
        private System.Windows.Forms.Label lblInfoSupport;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private ZalnoTra.NeoTextBox tbNumWorkCenters;
        private System.Windows.Forms.CheckBox cbRecieveBonusInfo;
        private System.Windows.Forms.Label lblInfoAboutCompany;
        private ZalnoTra.NeoTextBox tbContactPersonJob;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxCredentials;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxAdministrative;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPersonContact;
        private ZalnoTra.NeoTextBox tbContactPersonPhone;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private ZalnoTra.NeoListBox cmbCountry;
        private ZalnoTra.NeoTextBox tbWebPage;
        private ZalnoTra.NeoTextBox tbContactPersonEmail;
        private ZalnoTra.NeoTextBox tbPasswdConfirm;
        private ZalnoTra.NeoTextBox tbPasswd;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private System.Windows.Forms.Label label1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private System.Windows.Forms.Label lblCompulsory;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private ZalnoTra.NeoTextBox tbContactPersonDataSurname;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private ZalnoTra.NeoListBox cmbProvince;
    }
}
