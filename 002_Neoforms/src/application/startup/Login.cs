/*
 * A login dialog that collects a user name, a password and a choice of configured connection, and
 * closes with OK only after a test connection to the chosen database opens. The constructor builds
 * the controls, reads label strings from a separate resource assembly into fields, copies them
 * onto the controls and then fills the connection list, in that order. A check on
 * Program.CompanyName picks the branding, decides which connections are listed and decides whether
 * accepting also rewrites hibernate.cfg.xml and reloads the NHibernate configuration. After
 * ShowDialog returns, callers read the entered values through the three read-only properties.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;
using IntegraDBAccess.Util;
using integradbaccess.util;
using Neo.classes.application;
using Neo.forms.application.database;
using Neo.Properties;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.application.startup
{
    /// <summary>
    /// Modal dialog: btnCancelar closes it with DialogResult.Cancel through its designer setting,
    /// while OK is set only in btnAceptar_Click after the test connection succeeds.
    /// </summary>
    public class Login : Form
    {
        private System.ComponentModel.IContainer components;

        private PictureBox pictLogin;
        private Button btnCancelar;
        private Button btnAceptar;
        private Button buttonConnections;
        private ZalnoTra.NeoTextBox neoTxtBoxUsername;
        private ZalnoTra.NeoTextBox neoTxtBoxPwd;
        private ZalnoTra.NeoListBox neoListBoxConnections;
        private System.Windows.Forms.ToolTip toolTip1;
        private UltraToolTipManager ultraToolTipManager1;
        private LinkLabel lnkRememberPasswd;

        /// <summary>
        /// Reads the separate "labels" assembly; InitializeLabels fills the string fields below
        /// from it and LoadI18N later copies them onto the controls.
        /// </summary>
        private ResourceManager rm;

        //Labels
        private string Login_title;

        private string Login_neoListBoxConnections_Label;
        private string Login_neoTxtBoxUsername_Label;
        private string Login_neoTxtBoxPwd_Label;

        private string Login_btn_btnAceptar;
        private string Login_btn_btnCancelar;

        private string Login_noConnections_Title;
        private string Login_noConnections_Content;

        private string Login_btn_btnAceptar_ToolTip;
        private string Login_btn_btnCancelar_ToolTip;
        private string Login_btn_btnServer_ToolTip;
        private string Login_lbl_CannotConectDatabase;
        private string Login_lnk_lnkRememberPasswd;

        /// <summary>
        /// True while InitializeComboConnections rebuilds the list, so that SelectionChanged events
        /// raised by clearing, adding or preselecting items can be told apart from user choices.
        /// </summary>
        private bool _settingConnectionData;

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.neoListBoxConnections = new ZalnoTra.NeoListBox();
			this.neoTxtBoxPwd = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxUsername = new ZalnoTra.NeoTextBox();
			this.pictLogin = new System.Windows.Forms.PictureBox();
			this.buttonConnections = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.lnkRememberPasswd = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictLogin)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancelar
			// 
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.Location = new System.Drawing.Point(231, 158);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(75, 23);
			this.btnCancelar.TabIndex = 6;
			this.btnCancelar.Text = "btnCancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(150, 158);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(75, 23);
			this.btnAceptar.TabIndex = 5;
			this.btnAceptar.Text = "btnAceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// neoListBoxConnections
			// 
			this.neoListBoxConnections.BackColor = System.Drawing.Color.Transparent;
			this.neoListBoxConnections.BackColorDisabled = System.Drawing.Color.Empty;
			this.neoListBoxConnections.ContentColor = System.Drawing.Color.Empty;
			this.neoListBoxConnections.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoListBoxConnections.Label = "lblConnection";
			this.neoListBoxConnections.LabelWidth = 81;
			this.neoListBoxConnections.Location = new System.Drawing.Point(9, 123);
			this.neoListBoxConnections.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoListBoxConnections.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoListBoxConnections.Name = "neoListBoxConnections";
			this.neoListBoxConnections.ReadOnly = false;
			this.neoListBoxConnections.SelectedItemIndex = -1;
			this.neoListBoxConnections.SelectedItemTag = "";
			this.neoListBoxConnections.SelectedItemText = "";
			this.neoListBoxConnections.Size = new System.Drawing.Size(272, 23);
			this.neoListBoxConnections.TabIndex = 3;
			this.neoListBoxConnections.TextEditable = false;
			this.neoListBoxConnections.SelectionChanged += new System.EventHandler(this.neoListBoxConnections_SelectionChanged);
			this.neoListBoxConnections.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPressed);
			// 
			// neoTxtBoxPwd
			// 
			this.neoTxtBoxPwd.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxPwd.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxPwd.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxPwd.HorizontalMultilineLayout = true;
			this.neoTxtBoxPwd.IsRequired = false;
			this.neoTxtBoxPwd.Label = "lblPassword";
			this.neoTxtBoxPwd.LabelWidth = 81;
			this.neoTxtBoxPwd.Location = new System.Drawing.Point(9, 95);
			this.neoTxtBoxPwd.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxPwd.MaxLength = 32767;
			this.neoTxtBoxPwd.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxPwd.Multiline = false;
			this.neoTxtBoxPwd.Name = "neoTxtBoxPwd";
			this.neoTxtBoxPwd.PasswordBox = true;
			this.neoTxtBoxPwd.ReadOnly = false;
			this.neoTxtBoxPwd.Size = new System.Drawing.Size(297, 23);
			this.neoTxtBoxPwd.TabIndex = 2;
			this.neoTxtBoxPwd.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPressed);
			// 
			// neoTxtBoxUsername
			// 
			this.neoTxtBoxUsername.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxUsername.ContentColor = System.Drawing.Color.White;
			this.neoTxtBoxUsername.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxUsername.HorizontalMultilineLayout = true;
			this.neoTxtBoxUsername.IsRequired = false;
			this.neoTxtBoxUsername.Label = "lblUsername";
			this.neoTxtBoxUsername.LabelWidth = 81;
			this.neoTxtBoxUsername.Location = new System.Drawing.Point(9, 67);
			this.neoTxtBoxUsername.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxUsername.MaxLength = 32767;
			this.neoTxtBoxUsername.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxUsername.Multiline = false;
			this.neoTxtBoxUsername.Name = "neoTxtBoxUsername";
			this.neoTxtBoxUsername.PasswordBox = false;
			this.neoTxtBoxUsername.ReadOnly = false;
			this.neoTxtBoxUsername.Size = new System.Drawing.Size(297, 23);
			this.neoTxtBoxUsername.TabIndex = 1;
			this.neoTxtBoxUsername.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPressed);
			// 
			// pictLogin
			// 
			this.pictLogin.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictLogin.Image = global::Neo.Properties.Resources.LoginDalbetro;
			this.pictLogin.Location = new System.Drawing.Point(0, 0);
			this.pictLogin.Name = "pictLogin";
			this.pictLogin.Size = new System.Drawing.Size(319, 59);
			this.pictLogin.TabIndex = 11;
			this.pictLogin.TabStop = false;
			// 
			// buttonConnections
			// 
			this.buttonConnections.Image = global::Neo.Properties.Resources._16_DATABASE_GEAR;
			this.buttonConnections.Location = new System.Drawing.Point(284, 123);
			this.buttonConnections.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.buttonConnections.Name = "buttonConnections";
			this.buttonConnections.Size = new System.Drawing.Size(23, 23);
			this.buttonConnections.TabIndex = 4;
			this.buttonConnections.UseVisualStyleBackColor = true;
			this.buttonConnections.Click += new System.EventHandler(this.buttonConnections_Click);
			// 
			// ultraToolTipManager1
			// 
			appearance2.BackColor = System.Drawing.Color.White;
			appearance2.BackColor2 = System.Drawing.Color.LightBlue;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.ultraToolTipManager1.Appearance = appearance2;
			this.ultraToolTipManager1.ContainingControl = this;
			// 
			// lnkRememberPasswd
			// 
			this.lnkRememberPasswd.AutoSize = true;
			this.lnkRememberPasswd.Location = new System.Drawing.Point(8, 163);
			this.lnkRememberPasswd.Name = "lnkRememberPasswd";
			this.lnkRememberPasswd.Size = new System.Drawing.Size(109, 13);
			this.lnkRememberPasswd.TabIndex = 12;
			this.lnkRememberPasswd.TabStop = true;
			this.lnkRememberPasswd.Text = "lnkRememberPasswd";
			this.lnkRememberPasswd.Visible = false;
			this.lnkRememberPasswd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRememberPasswd_LinkClicked);
			// 
			// Login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(319, 193);
			this.Controls.Add(this.lnkRememberPasswd);
			this.Controls.Add(this.neoListBoxConnections);
			this.Controls.Add(this.neoTxtBoxPwd);
			this.Controls.Add(this.neoTxtBoxUsername);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.btnCancelar);
			this.Controls.Add(this.pictLogin);
			this.Controls.Add(this.buttonConnections);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(325, 225);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(325, 225);
			this.Name = "Login";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "lblLogin";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form_KeyPressed);
			((System.ComponentModel.ISupportInitialize)(this.pictLogin)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region constructor

        /// <summary>
        /// The order matters: the controls must exist before labels are applied, and the label
        /// fields must be read before LoadI18N assigns them.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            InitializeComboConnections();
            // With this company name the connections button is hidden and the remember-password
            // link is shown; any other name gets a different header image, no window icon and the
            // link hidden.
            if (Program.CompanyName == "CALNEREN")
            {
                Icon = Resources._16_E2_ICO;
                pictLogin.Image = Resources.LoginDalbetro;
                buttonConnections.Visible = false;
                buttonConnections.Size = neoTxtBoxUsername.Size;
                lnkRememberPasswd.Visible = true;
            }
            else 
            {
                Icon = null;
                pictLogin.Image = Resources.SigLogin;
                lnkRememberPasswd.Visible = false;
            }    
            neoTxtBoxUsername.Focus();
        }

        #endregion

        private void InitializeLabels()
        {
            // Assembly.Load throws if the assembly cannot be resolved, so a missing labels
            // assembly makes the constructor fail; a key missing from the resources yields a null
            // string.
            System.Reflection.Assembly myLib = System.Reflection.Assembly.Load("labels");
            rm = new ResourceManager("labels", myLib);
            if (rm != null)
            {
                Login_title = rm.GetString("Login_title");

                Login_neoListBoxConnections_Label = rm.GetString("Login_neoListBoxConnections_Label");
                Login_neoTxtBoxUsername_Label = rm.GetString("Login_neoTxtBoxUsername_Label");
                Login_neoTxtBoxPwd_Label = rm.GetString("Login_neoTxtBoxPwd_Label");

                Login_btn_btnAceptar = rm.GetString("Login_btn_btnAceptar");
                Login_btn_btnCancelar = rm.GetString("Login_btn_btnCancelar");

                Login_noConnections_Title = rm.GetString("Login_noConnections_Title");
                Login_noConnections_Content = rm.GetString("Login_noConnections_Content");

                Login_btn_btnAceptar_ToolTip = rm.GetString("Login_btn_btnAceptar_ToolTip");
                Login_btn_btnCancelar_ToolTip = rm.GetString("Login_btn_btnCancelar_ToolTip");
                Login_lbl_CannotConectDatabase = rm.GetString("Login_lbl_CannotConectDatabase");
                Login_btn_btnServer_ToolTip = rm.GetString("Login_btn_btnServer_ToolTip");

                Login_lnk_lnkRememberPasswd = rm.GetString("Login_lnk_lnkRememberPasswd");
            }
        }

        private void LoadI18N()
        {
            //Labels
            Text = Login_title;
            neoListBoxConnections.Label = Login_neoListBoxConnections_Label;
            neoTxtBoxUsername.Label = Login_neoTxtBoxUsername_Label;
            neoTxtBoxPwd.Label = Login_neoTxtBoxPwd_Label;
            btnAceptar.Text = Login_btn_btnAceptar;
            btnCancelar.Text = Login_btn_btnCancelar;
            lnkRememberPasswd.Text = Login_lnk_lnkRememberPasswd;
            // Tooltips are only attached for this company name; other installations get none.
            if (Program.CompanyName == "CALNEREN")
            {
                toolTip1.SetToolTip(btnAceptar, Login_btn_btnAceptar_ToolTip);
                toolTip1.SetToolTip(btnCancelar, Login_btn_btnCancelar_ToolTip);
                toolTip1.SetToolTip(buttonConnections, Login_btn_btnServer_ToolTip);
            }
        }

        /// <summary>
        /// Checks that a connection exists, optionally switches the NHibernate configuration to it,
        /// then proves the database is reachable before accepting.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {         
            // The wait cursor is reset to Default on each exit: the empty-list return, the
            // successful close and the failed connection.
            Cursor = Cursors.WaitCursor;

            // With no connections listed there is nothing to connect to, so a warning is shown and
            // the dialog stays open.
            if (neoListBoxConnections.ItemCount() == 0)
            {
                Cursor = Cursors.Default;
                NeoUtils.NeoMessage.ShowWarning(Login_noConnections_Title, Login_noConnections_Content);
                return;
            }

            // For other company names three steps run in order: make the selected name the active
            // connection, write it into hibernate.cfg.xml, then reload the NHibernate
            // configuration from that file.
            if (Program.CompanyName != "CALNEREN")
            {
                NeoAppConfig.SetActualConnectionStringByName(neoListBoxConnections.SelectedItemTag);

                var doc = new System.Xml.XmlDocument();
                // With no resolver, loading the file does not fetch any external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(Application.StartupPath + "\\hibernate.cfg.xml");
                System.Xml.XmlNode docNode = doc.DocumentElement;
                System.Xml.XmlNodeList nodeList = doc.GetElementsByTagName("session-factory");

                // Only the first session-factory element is searched; each child whose first
                // attribute has the value connection.connection_string_name gets its text replaced
                // by the selected name.
                foreach (System.Xml.XmlNode node in nodeList[0].ChildNodes)
                {
                    if (node.Attributes != null &&
                        node.Attributes[0].Value == "connection.connection_string_name")
                    {
                        node.InnerText = neoListBoxConnections.SelectedItemTag;
                    }
                }

                // The file is saved before the reload below so that the reload sees the new
                // connection name.
                doc.Save(Application.StartupPath + "\\hibernate.cfg.xml");

                BurrowUtils.ReloadNHibernateConfigFile2(neoListBoxConnections.SelectedItemTag);
            }

            // Items are added with the connection name as both text and tag, so this lookup by
            // text uses the same name that was written to the config file.
            var strCon = ConfigurationManager.ConnectionStrings[neoListBoxConnections.SelectedItemText].ToString();

            // "Timeout" is accepted by SqlConnection as the connect timeout, so an unreachable
            // server fails after about 6 seconds instead of the default.
            var sc = new SqlConnection(strCon + ";Timeout=6");
            try
            {
                sc.Open();
                sc.Close();

                DialogResult = DialogResult.OK;
                Cursor = Cursors.Default;
                Close();
            }
            catch
            {
                Cursor = Cursors.Default;
                NeoUtils.NeoMessage.ShowError(Program.AppName, Login_lbl_CannotConectDatabase);
            }
        }        

        /// <summary>
        /// Opens the connection editor modally; when it closes, the list is rebuilt so that added
        /// or removed connections appear.
        /// </summary>
        private void buttonConnections_Click(object sender, EventArgs e)
        {
            Log.Write("Login.buttonConnections_Click", Log.DEBUG);
            var neoConns = new DBConnectionList();
            neoConns.FormClosed += neoConns_FormClosed;
            neoConns.ShowDialog(this);
        }

        private void neoConns_FormClosed(object sender, FormClosedEventArgs e)
        {
            Log.Write("Login.neoConns_FormClosed", Log.DEBUG);

            InitializeComboConnections();
        }

        /// <summary>
        /// Pressing Enter in any input, or on the form itself, submits through PerformClick, which
        /// runs btnAceptar_Click; Handled stops the key from being processed further.
        /// </summary>
        private void Form_KeyPressed(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                e.Handled = true;
                btnAceptar.PerformClick();
            }

            // For this company name, every key press (re)shows a tooltip beside the user name
            // field.
            if (Program.CompanyName == "CALNEREN")
            {
                var toolTip = new UltraToolTipInfo();
                toolTip.ToolTipText = "Introduce el email con el que te registraste";

                ultraToolTipManager1.SetUltraToolTip(neoTxtBoxUsername, toolTip);
                // Converts the field bounds from the form's client coordinates to screen
                // coordinates, so the tooltip is anchored at the field's top-right corner.
                Rectangle fieldFromScreen = RectangleToScreen(neoTxtBoxUsername.Bounds);
                var pos = new Point(fieldFromScreen.Right, fieldFromScreen.Top);
                ultraToolTipManager1.ShowToolTip(neoTxtBoxUsername, true, pos);
            }
        }

        /// <summary>
        /// Returns early for changes raised while the list is being rebuilt.
        /// </summary>
        private void neoListBoxConnections_SelectionChanged(object sender, EventArgs e)
        {
            if (_settingConnectionData)
                return;
        }

        /// <summary>
        /// Opens the remember-password page with the system's default handler; any failure to start
        /// it is swallowed so the dialog stays usable.
        /// </summary>
        private void lnkRememberPasswd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                var url = "http://grupos.portal.example/index/frmrememberpassword";
                System.Diagnostics.Process.Start(url);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Rebuilds the list from the application's connection strings and preselects the active
        /// connection, falling back to the first item.
        /// </summary>
        private void InitializeComboConnections()
        {
            _settingConnectionData = true;

            neoListBoxConnections.ClearItems();

            foreach (ConnectionStringSettings item in NeoAppConfig.ConnectionStrings)
            {
                // For this company name only the single fixed connection name is listed; every
                // other company name lists all connections.
                if (item.Name == "raldavo" || Program.CompanyName != "CALNEREN")
                {
                    // IsPresent leaves out entries that are not declared in the loaded
                    // configuration file itself, such as ones inherited from machine-level
                    // configuration.
                    if (item.ElementInformation.IsPresent)
                    {
                        neoListBoxConnections.AddItem(item.Name, item.Name);

                        if (NeoAppConfig.ActualConnection != null && NeoAppConfig.ActualConnection.Equals(item))
                            neoListBoxConnections.SelectedItemTag = item.Name;
                    }
                }
            }

            // Example: three connections listed and none equal to the active one, so
            // SelectedItemTag is still empty and the first item's name is selected; an empty list
            // leaves nothing selected.
            if (String.IsNullOrEmpty(neoListBoxConnections.SelectedItemTag) && neoListBoxConnections.ItemCount() > 0)
                neoListBoxConnections.SelectedItemTag = neoListBoxConnections.Items[0].DisplayText;

            _settingConnectionData = false;
        }

        #region getters and setters

        /// <summary>
        /// Read by the caller after the dialog closes with OK.
        /// </summary>
        public string UserName
        {
            get { return neoTxtBoxUsername.Text; }
        }

        public string Password
        {
            get { return neoTxtBoxPwd.Text; }
        }

        /// <summary>
        /// The selected item's text, which is the connection string name added by
        /// InitializeComboConnections.
        /// </summary>
        public string ConnectionStringName
        {
            get { return neoListBoxConnections.SelectedItemText; }
        }

        #endregion
    }
}
