/*
 * Shows a fixed-size About dialog. The designer code builds the controls with placeholder texts,
 * and the constructor then reads localized strings from the "labels" resource assembly and writes
 * them over those texts. It also fills in the application name, the executing assembly's version
 * and the company name from Program. The constructor calls its three setup steps in a set order,
 * and the Accept button closes the dialog.
 */
namespace Neo.forms.application.about {
	/// <summary>
	/// AboutGeneric muestra la ventana Acerca de...
	/// </summary>
	public class AboutGeneric : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.TextBox tbWarningInfo;
		private System.Windows.Forms.Label lblAuthorization;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblProductNameAndVersion;
		private System.Windows.Forms.Label lblCopyright;
		private System.Resources.ResourceManager rm;
		private string AboutGeneric_btn_btnAccept;
		private string AboutGeneric_lbl_lblTitle;
		private string AboutGeneric_str_strWarningInfo;
		private string AboutGeneric_lbl_lblAuthorization;
		/// <summary>
		/// Clean up any resources used.
		/// </summary>
		protected override void Dispose(System.Boolean disposing) {
			// Child components are released only on an explicit dispose; finalizer calls skip
			// them.
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}
		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutGeneric));
			this.btnAccept = new System.Windows.Forms.Button();
			this.tbWarningInfo = new System.Windows.Forms.TextBox();
			this.lblAuthorization = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblProductNameAndVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnAccept
			// 
			this.btnAccept.Location = new System.Drawing.Point(132, 245);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(75, 23);
			this.btnAccept.TabIndex = 0;
			this.btnAccept.Text = "btnAccept";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// tbWarningInfo
			// 
			this.tbWarningInfo.BackColor = System.Drawing.Color.White;
			this.tbWarningInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbWarningInfo.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbWarningInfo.Location = new System.Drawing.Point(16, 179);
			this.tbWarningInfo.Multiline = true;
			this.tbWarningInfo.Name = "tbWarningInfo";
			this.tbWarningInfo.ReadOnly = true;
			this.tbWarningInfo.Size = new System.Drawing.Size(309, 60);
			this.tbWarningInfo.TabIndex = 3;
			this.tbWarningInfo.Text = resources.GetString("tbWarningInfo.Text");
			// 
			// lblAuthorization
			// 
			this.lblAuthorization.AutoSize = true;
			this.lblAuthorization.Location = new System.Drawing.Point(16, 70);
			this.lblAuthorization.Name = "lblAuthorization";
			this.lblAuthorization.Size = new System.Drawing.Size(191, 14);
			this.lblAuthorization.TabIndex = 4;
			this.lblAuthorization.Text = "Se autoriza el uso de este producto a:";
			// 
			// lblCompany
			// 
			this.lblCompany.AutoSize = true;
			this.lblCompany.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCompany.Location = new System.Drawing.Point(16, 86);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(72, 14);
			this.lblCompany.TabIndex = 5;
			this.lblCompany.Text = "lblCompany";
			// 
			// lblProductNameAndVersion
			// 
			this.lblProductNameAndVersion.AutoSize = true;
			this.lblProductNameAndVersion.Font = new System.Drawing.Font("Arial", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductNameAndVersion.Location = new System.Drawing.Point(19, 13);
			this.lblProductNameAndVersion.Name = "lblProductNameAndVersion";
			this.lblProductNameAndVersion.Size = new System.Drawing.Size(59, 15);
			this.lblProductNameAndVersion.TabIndex = 6;
			this.lblProductNameAndVersion.Text = "$1 ver.$2";
			// 
			// lblCopyright
			// 
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Location = new System.Drawing.Point(19, 32);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(122, 14);
			this.lblCopyright.TabIndex = 7;
			this.lblCopyright.Text = "Copyright © 1999-2007 ";
			// 
			// AboutGeneric
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(330, 286);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblProductNameAndVersion);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.lblAuthorization);
			this.Controls.Add(this.tbWarningInfo);
			this.Controls.Add(this.btnAccept);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutGeneric";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AboutGeneric";
			this.Load += new System.EventHandler(this.AboutGeneric_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        /// <summary>
        /// Stores each localized string in a field so that LoadI18N can apply it afterwards.
        /// </summary>
        private void InitializeLabels() {
			System.Reflection.Assembly ass = System.Reflection.Assembly.Load("labels");
			rm = new System.Resources.ResourceManager("labels", ass);
			if (rm != null) {
				AboutGeneric_btn_btnAccept = rm.GetString("AboutGeneric_btn_btnAccept");
				AboutGeneric_lbl_lblTitle = rm.GetString("AboutGeneric_lbl_lblTitle");
				AboutGeneric_str_strWarningInfo = rm.GetString("AboutGeneric_str_strWarningInfo");
				AboutGeneric_lbl_lblAuthorization = rm.GetString("AboutGeneric_lbl_lblAuthorization");
			}
		}

        private void LoadI18N() {
            this.tbWarningInfo.Text = AboutGeneric_str_strWarningInfo;

            this.btnAccept.Text = AboutGeneric_btn_btnAccept;
            this.lblAuthorization.Text = AboutGeneric_lbl_lblAuthorization;

			// The localized title prefix is joined straight onto the application name, with no
			// separator added.
			this.Text = AboutGeneric_lbl_lblTitle + Program.AppName;
            string tmpLblProductNameAndVersion = this.lblProductNameAndVersion.Text;

            tmpLblProductNameAndVersion = tmpLblProductNameAndVersion.Replace("$1", Program.AppName);
            tmpLblProductNameAndVersion = tmpLblProductNameAndVersion.Replace("$2", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this.lblProductNameAndVersion.Text = tmpLblProductNameAndVersion;
            this.lblCompany.Text = Program.CompanyName;

        }
		public AboutGeneric() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The order matters. InitializeLabels fills the fields that LoadI18N reads, and
			// LoadI18N overwrites texts that InitializeComponent has already set.
			InitializeLabels();
			LoadI18N();
			this.Icon = Neo.Properties.Resources._16_INFORMATION_ICO;
		}

		private void btnAccept_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void AboutGeneric_Load(object sender, System.EventArgs e) {
			// Sets the keyboard focus to the Accept button when the form loads.
			this.btnAccept.Focus();
		}
	}
}
