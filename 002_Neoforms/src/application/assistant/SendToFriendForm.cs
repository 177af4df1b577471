/*
 * Dialog where the user recommends the application to a friend by entering a name, the friend's
 * email and a message. The constructor builds the controls, loads localized texts from a resource
 * assembly named "labels" into fields, copies them onto the controls, and reads the sender's login
 * from a stored system option, or uses "DEMO" in demo mode. On Send the inputs are checked one by
 * one, the user confirms, and the integration call's boolean result picks the success or error
 * message.
 */
using System;
using System.Windows.Forms;
using NeoUtils;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.Core;
using Neo;

namespace Neo.forms.application.assistant
{
	public class SendToFriendForm : System.Windows.Forms.Form
	{
		#region Controls

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ZalnoTra.NeoTitle neoTitle1;
		private System.Windows.Forms.GroupBox groupBox1;
		private ZalnoTra.NeoTextBox tbFriendEmail;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ToolTip toolTip1;
		private ZalnoTra.NeoTextBox tbRemarks;
		private ZalnoTra.NeoTextBox tbName;
		#endregion

		#region Labels
		#region Fields
		/// <summary>
		/// Reads the resource base name "labels" from the assembly of the same name; each string
		/// field below is filled from the key equal to its own name.
		/// </summary>
		System.Resources.ResourceManager rm;
		
		string SendToFriendForm_btn_btnClose;
		string SendToFriendForm_btn_btnClose_tooltip;
		string SendToFriendForm_btn_btnSend;
		string SendToFriendForm_btn_btnSend_tooltip;
		string SendToFriendForm_str_strSuretoSend;
		string SendToFriendForm_str_strErrorNoInternet;
		string SendToFriendForm_str_strErrorService;
		string SendToFriendForm_neoTitle_subtitle;
		string SendToFriendForm_neoTitle_title;
		string SendToFriendForm_lbl_lblUser;
		string SendToFriendForm_lbl_lblFriendEmail;
		string SendToFriendForm_groupBox_text;
		string SendToFriendForm_str_SentOK;
		string SendToFriendForm_str_enterValidEmail;
		string SendToFriendForm_lbl_lblText;
		string SendToFriendForm_str_enterText;
		string SendToFriendForm_str_SentError;
		string SendToFriendForm_str_enterName;
		#endregion
		#endregion Labels

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendToFriendForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbName = new ZalnoTra.NeoTextBox();
            this.tbRemarks = new ZalnoTra.NeoTextBox();
            this.tbFriendEmail = new ZalnoTra.NeoTextBox();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbName);
            this.groupBox1.Controls.Add(this.tbRemarks);
            this.groupBox1.Controls.Add(this.tbFriendEmail);
            this.groupBox1.Location = new System.Drawing.Point(11, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(426, 184);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Introduce el email de tu amigo";
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(268, 276);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(362, 276);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.Color.Transparent;
            this.tbName.ContentColor = System.Drawing.Color.White;
            this.tbName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbName.HorizontalMultilineLayout = true;
            this.tbName.IsRequired = false;
            this.tbName.Label = "lblName";
            this.tbName.LabelWidth = 90;
            this.tbName.Location = new System.Drawing.Point(21, 26);
            this.tbName.Margin = new System.Windows.Forms.Padding(0);
            this.tbName.MaxLength = 150;
            this.tbName.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbName.Multiline = false;
            this.tbName.Name = "tbName";
            this.tbName.PasswordBox = false;
            this.tbName.ReadOnly = false;
            this.tbName.Size = new System.Drawing.Size(384, 23);
            this.tbName.TabIndex = 1;
            // 
            // tbRemarks
            // 
            this.tbRemarks.BackColor = System.Drawing.Color.Transparent;
            this.tbRemarks.ContentColor = System.Drawing.Color.White;
            this.tbRemarks.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbRemarks.HorizontalMultilineLayout = true;
            this.tbRemarks.IsRequired = false;
            this.tbRemarks.Label = "lblText";
            this.tbRemarks.LabelWidth = 90;
            this.tbRemarks.Location = new System.Drawing.Point(21, 99);
            this.tbRemarks.Margin = new System.Windows.Forms.Padding(0);
            this.tbRemarks.MaxLength = 200;
            this.tbRemarks.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbRemarks.Multiline = true;
            this.tbRemarks.Name = "tbRemarks";
            this.tbRemarks.PasswordBox = false;
            this.tbRemarks.ReadOnly = false;
            this.tbRemarks.Size = new System.Drawing.Size(384, 65);
            this.tbRemarks.TabIndex = 3;
            // 
            // tbFriendEmail
            // 
            this.tbFriendEmail.BackColor = System.Drawing.Color.Transparent;
            this.tbFriendEmail.ContentColor = System.Drawing.Color.White;
            this.tbFriendEmail.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbFriendEmail.HorizontalMultilineLayout = true;
            this.tbFriendEmail.IsRequired = false;
            this.tbFriendEmail.Label = "tbFriendEmail";
            this.tbFriendEmail.LabelWidth = 90;
            this.tbFriendEmail.Location = new System.Drawing.Point(21, 62);
            this.tbFriendEmail.Margin = new System.Windows.Forms.Padding(0);
            this.tbFriendEmail.MaxLength = 100;
            this.tbFriendEmail.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbFriendEmail.Multiline = false;
            this.tbFriendEmail.Name = "tbFriendEmail";
            this.tbFriendEmail.PasswordBox = false;
            this.tbFriendEmail.ReadOnly = false;
            this.tbFriendEmail.Size = new System.Drawing.Size(384, 23);
            this.tbFriendEmail.TabIndex = 2;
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
            this.neoTitle1.Size = new System.Drawing.Size(449, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            this.neoTitle1.TitleImage = ((System.Drawing.Image)(resources.GetObject("neoTitle1.TitleImage")));
            // 
            // SendToFriendForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(449, 307);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendToFriendForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SendToFriend";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sender identity passed to the integration call; empty until the constructor assigns it.
		/// </summary>
		private string _userMail = "";
		#region Constructor
		public SendToFriendForm()
		{
			// The controls must exist first, and InitializeLabels must fill the text fields before
			// LoadI18N copies them onto the controls, so these three calls keep this order.
			InitializeComponent();

			InitializeLabels();
			LoadI18N();

            this.Icon = Neo.Properties.Resources._16_EMPLOYEE_SEND_ICO;

            using (new NHSession())
            {
                // The option is loaded inside the NHSession using block, which ends right after
                // the value is read.
                Gen_SystemOption sopUser = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_LOGIN");
                if (!Program.IsDemo)
                {
                    _userMail = sopUser.Value;
                }
                else
                {
                    // In demo mode the loaded login is ignored and the fixed marker "DEMO" is sent
                    // instead.
                    _userMail = "DEMO";
                }                
            }
		}
		#endregion

		#region Methods

		private void InitializeLabels()
		{
			System.Reflection.Assembly currentAssembly;
			// Assembly.Load throws when no assembly with this name can be found, so the form
			// cannot be built without it.
			currentAssembly = System.Reflection.Assembly.Load("labels");

			rm = new System.Resources.ResourceManager("labels", currentAssembly );
			if (rm!=null)
			{
				SendToFriendForm_btn_btnClose = rm.GetString("SendToFriendForm_btn_btnClose");
				SendToFriendForm_btn_btnClose_tooltip = rm.GetString("SendToFriendForm_btn_btnClose_tooltip");
				SendToFriendForm_btn_btnSend = rm.GetString("SendToFriendForm_btn_btnSend");
				SendToFriendForm_btn_btnSend_tooltip = rm.GetString("SendToFriendForm_btn_btnSend_tooltip");
				SendToFriendForm_str_strSuretoSend = rm.GetString("SendToFriendForm_str_strSuretoSend");
				SendToFriendForm_str_strErrorNoInternet = rm.GetString("SendToFriendForm_str_strErrorNoInternet");
				SendToFriendForm_str_strErrorService = rm.GetString("SendToFriendForm_str_strErrorService");
				SendToFriendForm_neoTitle_subtitle = rm.GetString("SendToFriendForm_neoTitle_subtitle");
				SendToFriendForm_neoTitle_title = rm.GetString("SendToFriendForm_neoTitle_title");
				SendToFriendForm_lbl_lblUser = rm.GetString("SendToFriendForm_lbl_lblUser");
				SendToFriendForm_lbl_lblFriendEmail = rm.GetString("SendToFriendForm_lbl_lblFriendEmail");
				SendToFriendForm_groupBox_text = rm.GetString("SendToFriendForm_groupBox_text");
				SendToFriendForm_str_SentOK = rm.GetString("SendToFriendForm_str_SentOK");
				SendToFriendForm_str_enterValidEmail = rm.GetString("SendToFriendForm_str_enterValidEmail");
				SendToFriendForm_lbl_lblText = rm.GetString("SendToFriendForm_lbl_lblText");
				SendToFriendForm_str_enterText = rm.GetString("SendToFriendForm_str_enterText");
				SendToFriendForm_str_SentError = rm.GetString("SendToFriendForm_str_SentError");
				SendToFriendForm_str_enterName = rm.GetString("SendToFriendForm_str_enterName");
			}
		}

		/// <summary>
		/// Replaces placeholder designer texts such as "btnSend" and "lblName" with the localized
		/// strings; the window caption and the title control share one title string.
		/// </summary>
		private void LoadI18N()
		{
			
			this.Text = SendToFriendForm_neoTitle_title;
			this.neoTitle1.Title = SendToFriendForm_neoTitle_title;
			this.neoTitle1.Subtitle = SendToFriendForm_neoTitle_subtitle;
			this.btnSend.Text = SendToFriendForm_btn_btnSend;
			this.btnClose.Text = SendToFriendForm_btn_btnClose;

			this.tbName.Label = SendToFriendForm_lbl_lblUser;
			this.tbFriendEmail.Label = SendToFriendForm_lbl_lblFriendEmail;
			this.groupBox1.Text = SendToFriendForm_groupBox_text;

			this.toolTip1.SetToolTip(this.btnSend, 	SendToFriendForm_btn_btnSend_tooltip);
			this.toolTip1.SetToolTip(this.btnClose, 	SendToFriendForm_btn_btnClose_tooltip);
			this.tbRemarks.Label = SendToFriendForm_lbl_lblText;
		}
		#endregion

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure with an info message: name,
		/// then non-empty email, then message text, then the email pattern. An empty and a
		/// malformed email show the same message.
		/// </summary>
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(tbName.Text.Trim()))
			{
				NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_enterName);
				return;
			}

			if (string.IsNullOrEmpty(tbFriendEmail.Text.Trim()))
			{
				NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_enterValidEmail);
				return;
			}

			if (string.IsNullOrEmpty(tbRemarks.Text.Trim()))
			{
				NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_enterText);
				return;
			}

			//El email es: xxxx@xxxx.xx
			string strRegex = @"[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?";
			System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(strRegex);
			if (! re.IsMatch(tbFriendEmail.Text.Trim()))
			{
				NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_enterValidEmail);
				return;
			}


			// Nothing is sent unless the user answers Yes; any other answer leaves the form open
			// with its inputs kept.
			if(NeoMessage.ShowQuestion(Program.AppName, SendToFriendForm_str_strSuretoSend) == DialogResult.Yes)
			{
                // call Dalbetro
                Neo.classes.integration.DalbetroIntegration ei = new Neo.classes.integration.DalbetroIntegration();

                // Name and message are passed trimmed; the boolean result selects the SentOK or
                // SentError message, and the form stays open either way.
                bool returnOK = ei.recomiendaEmagRRHH(_userMail, tbName.Text.Trim(), tbRemarks.Text.Trim(), tbFriendEmail.Text);

                if (returnOK == true)
                {
                    NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_SentOK);
                }
                else
                {
                    NeoMessage.ShowInfo(Program.AppName, SendToFriendForm_str_SentError);
                }

			}

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


	}
}
