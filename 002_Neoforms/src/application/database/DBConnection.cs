/*
 * Shows a dialog that edits one named SQL Server connection string. The fields start blank, or are
 * filled by splitting an existing configured entry into key/value pairs. The user can browse
 * network servers, test the assembled string by opening a connection, and save it. Change events
 * from the fields set a modified flag once construction has finished, and that flag decides
 * whether Save acts and whether Close prompts first. Save and Close both run CheckData and then
 * SaveConnectionData, which rebuilds the string with BuildConnectionString and replaces the old
 * entry in NeoAppConfig.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Resources;

using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using Neo.classes.application;
using System.Data.SqlClient;
using System.Data.Sql;

namespace Neo.forms.application.database {
	/// <summary>
	/// Configuración de la conexión.
	/// </summary>
	public class DBConnection : Form {
		#region Variables

		//ResourceManager
		private ResourceManager rm;

		//Variables de observación
		private bool _modified = false;
		/// <summary>
		/// Stays false until a constructor ends, so Changed events raised while fields are filled
		/// by code don't set _modified.
		/// </summary>
		private bool _initialized = false;

		//Literales por parámetro
		private string DBConnection_title;
		private string DBConnection_neoTitle_Title;
		private string DBConnection_neoTitle_Subtitle;
		private string DBConnection_neoTxtBoxName_Label;
		private string DBConnection_neoListBoxServer_Label;
		private string DBConnection_neoTxtBoxInstance_Label;
		private string DBConnection_neoTxtBoxUsername_Label;
		private string DBConnection_neoTxtBoxPwd_Label;
		private string DBConnection_neoChkNT_Label;
		private string DBConnection_btn_btnTest;
		private string DBConnection_btn_btnClose;
		private string DBConnection_btn_btnSave;
		private string DBConnection_btn_btnSave_ToolTip;
		private string DBConnection_btn_btnTest_ToolTip;
		private string DBConnection_btn_btnClose_ToolTip;
		private string DBConnection_saveBox_Title;
		private string DBConnection_saveBox_Content;
		private string DBConnection_srchServers_Title;
		private string DBConnection_srchServers_Content;
		private string DBConnection_checkData_Title;
		private string DBConnection_checkData_Content;
		private string DBConnection_saveBox_Content_AlreadyExists;
		private string DBConnection_testConnection_Title;
		private string DBConnection_testConnection_OK_Content;
		private string DBConnection_testConnection_ERROR_Content;

		//Conexión
		private ConnectionStringSettings _connection;

		/////////////////////
		//Componentes visuales

		private IContainer components;
		private Button btnClose;
		private Button btnSave;
		private Button btnTest;
		private NeoTitle neoTitle;
		private Button btnServer;
		private NeoTextBox neoTxtBoxName;
		private NeoTextBox neoTxtBoxInstance;
		private NeoCheckBox neoChkNT;
		private NeoTextBox neoTxtBoxUsername;
		private NeoTextBox neoTxtBoxPwd;
		private ToolTip toolTip1;
		private ComboBox cmbServer;
		private Label lblServer;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public DBConnection() {
			InitializeComponent();

			// Must run after InitializeComponent, because LoadI18N writes into the controls it
			// creates.
			InitializeLabels();
			LoadI18N();

			// Overwrites the localized window title that LoadI18N has just set.
			this.Text = Program.AppName;

			neoTxtBoxName.Focus();

			cmbServer.DropDownStyle = ComboBoxStyle.DropDown;

			// A match against the fixed literal makes the text fields editable and disables the
			// check box; otherwise the title image is removed.
			string type = Program.GetAppSettingsValue("TYPE");
			if ("raldaVo" == RijndaelMethod.Decrypt(type, ""))
			{
				neoTxtBoxName.ReadOnly = false;
				neoTxtBoxInstance.ReadOnly = false;
				neoTxtBoxUsername.ReadOnly = false;
				neoTxtBoxPwd.ReadOnly = false;
				neoChkNT.Enabled = false;
			}
			else
			{
				neoTitle.TitleImage = null;
			}
			_initialized = true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Nombre de la conexión</param>
		public DBConnection(string name) {
			InitializeComponent();

			cmbServer.DropDownStyle = ComboBoxStyle.DropDown;

			InitializeLabels();
			LoadI18N();

			this.Text = Program.AppName;

			// The indexer returns null for an unknown name, so the name must exist in the
			// configuration before ConnectionString is read below.
			_connection = ConfigurationManager.ConnectionStrings[name];
			neoTxtBoxName.Text = name;
			// Defaults assume a SQL login; an Integrated Security token found below reverses them.
			neoChkNT.Checked = false;
			neoTxtBoxUsername.Enabled = true;
			neoTxtBoxPwd.Enabled = true;

			// Splits on ';' and then at the first '=', so a value that contains '=' stays whole
			// and tokens without '=' (such as the empty one after a trailing ';') are skipped. For
			// example, "server=DB01;database=Sales;uid=sa;pwd=x" fills the combo with DB01, the
			// database box with Sales and the credentials with sa and x. Keys are upper-cased but
			// not trimmed, and the Integrated Security case ignores its value.
			string[] list = _connection.ConnectionString.Split(';');
			string currentName;
			string currentValue;
			foreach(string token in list) {
				if(token.IndexOf('=')>=0) {
					currentName = token.Substring(0, token.IndexOf('='));
					currentValue = token.Substring(token.IndexOf('=')+1);
					switch(currentName.ToUpper()) {
						case "SERVER":
							cmbServer.DropDownStyle = ComboBoxStyle.DropDown;
							// Selecting index 0 puts the stored server into the combo's Text,
							// which CheckData and BuildConnectionString read.
							cmbServer.Items.Add(currentValue);
							cmbServer.SelectedIndex = 0;
							break;
						case "DATABASE":
							neoTxtBoxInstance.Text = currentValue;
							break;
						case "UID":
							neoTxtBoxUsername.Text = currentValue;
							break;
						case "PWD":
							neoTxtBoxPwd.Text = currentValue;
							break;
						case "INTEGRATED SECURITY":
							neoChkNT.Checked = true;
							neoTxtBoxUsername.Enabled = false;
							neoTxtBoxPwd.Enabled = false;
							break;
					}
				}
			}

			neoTxtBoxName.Focus();

			string type = Program.GetAppSettingsValue("TYPE");
			if ("raldaVo" == RijndaelMethod.Decrypt(type, ""))
			{
				neoTxtBoxName.ReadOnly = false;
				neoTxtBoxInstance.ReadOnly = false;
				neoTxtBoxUsername.ReadOnly = false;
				neoTxtBoxPwd.ReadOnly = false;
				neoChkNT.Enabled = false;
			} else {
				neoTitle.TitleImage = null;
			}
			_initialized = true;
		}

		#region Carga de l10n

		private void InitializeLabels() {
			// Strings come from a resource set named "labels" in an assembly loaded by name;
			// GetString returns null for a missing key, leaving that field null.
			Assembly assembly = Assembly.Load("labels");
			rm = new System.Resources.ResourceManager("labels", assembly);

			if(rm!=null) {
				DBConnection_title = rm.GetString("DBConnection_title");
				DBConnection_neoTitle_Title = rm.GetString("DBConnection_neoTitle_Title");
				DBConnection_neoTitle_Subtitle = rm.GetString("DBConnection_neoTitle_Subtitle");
				DBConnection_neoTxtBoxName_Label = rm.GetString("DBConnection_neoTxtBoxName_Label");
				DBConnection_neoListBoxServer_Label = rm.GetString("DBConnection_neoListBoxServer_Label");
				DBConnection_neoTxtBoxInstance_Label = rm.GetString("DBConnection_neoTxtBoxInstance_Label");
				DBConnection_neoTxtBoxUsername_Label = rm.GetString("DBConnection_neoTxtBoxUsername_Label");
				DBConnection_neoTxtBoxPwd_Label = rm.GetString("DBConnection_neoTxtBoxPwd_Label");
				DBConnection_neoChkNT_Label = rm.GetString("DBConnection_neoChkNT_Label");
				DBConnection_btn_btnTest = rm.GetString("DBConnection_btn_btnTest");
				DBConnection_btn_btnClose = rm.GetString("DBConnection_btn_btnClose");
				DBConnection_btn_btnSave = rm.GetString("DBConnection_btn_btnSave");
				DBConnection_btn_btnSave_ToolTip = rm.GetString("DBConnection_btn_btnSave_ToolTip");
				DBConnection_btn_btnTest_ToolTip = rm.GetString("DBConnection_btn_btnTest_ToolTip");
				DBConnection_btn_btnClose_ToolTip = rm.GetString("DBConnection_btn_btnClose_ToolTip");
				DBConnection_saveBox_Title = rm.GetString("DBConnection_saveBox_Title");
				DBConnection_saveBox_Content = rm.GetString("DBConnection_saveBox_Content");
				DBConnection_saveBox_Content_AlreadyExists = rm.GetString("DBConnection_saveBox_Content_AlreadyExists");
				DBConnection_srchServers_Title = rm.GetString("DBConnection_srchServers_Title");
				DBConnection_srchServers_Content = rm.GetString("DBConnection_srchServers_Content");
				DBConnection_checkData_Title = rm.GetString("DBConnection_checkData_Title");
				DBConnection_checkData_Content = rm.GetString("DBConnection_checkData_Content");
				DBConnection_testConnection_Title = rm.GetString("DBConnection_testConnection_Title");
				DBConnection_testConnection_OK_Content = rm.GetString("DBConnection_testConnection_OK_Content");
				DBConnection_testConnection_ERROR_Content = rm.GetString("DBConnection_testConnection_ERROR_Content");
			}
		}

		private void LoadI18N() {
			// Applies the cached strings, so InitializeLabels must run first or every label would
			// be null.
			this.Text = DBConnection_title;
			neoTitle.Title = DBConnection_neoTitle_Title;
			neoTitle.Subtitle = DBConnection_neoTitle_Subtitle;
			neoTxtBoxName.Label = DBConnection_neoTxtBoxName_Label;
			lblServer.Text = DBConnection_neoListBoxServer_Label;
			neoTxtBoxInstance.Label = DBConnection_neoTxtBoxInstance_Label;
			neoTxtBoxUsername.Label = DBConnection_neoTxtBoxUsername_Label;
			neoTxtBoxPwd.Label = DBConnection_neoTxtBoxPwd_Label;
			neoChkNT.Label = DBConnection_neoChkNT_Label;
			btnTest.Text = DBConnection_btn_btnTest;
			btnSave.Text = DBConnection_btn_btnSave;
			btnClose.Text = DBConnection_btn_btnClose;
			toolTip1.SetToolTip(btnTest, DBConnection_btn_btnTest_ToolTip);
			toolTip1.SetToolTip(btnSave, DBConnection_btn_btnSave_ToolTip);
			toolTip1.SetToolTip(btnClose, DBConnection_btn_btnClose_ToolTip);
			// The server-search button has no tooltip string of its own and reuses the search
			// prompt's title.
			toolTip1.SetToolTip(btnServer, DBConnection_srchServers_Title);
		}

		#endregion

		#region Gestión de widgets

		/// <summary>
		/// Under Windows authentication the credentials are not used, so they are disabled;
		/// CheckData and BuildConnectionString skip them as well.
		/// </summary>
		private void neoChkNT_Changed(object sender, EventArgs e) {
			if(neoChkNT.Checked) {
				neoTxtBoxUsername.Enabled = false;
				neoTxtBoxPwd.Enabled = false;
			} else {
				neoTxtBoxUsername.Enabled = true;
				neoTxtBoxPwd.Enabled = true;
			}
			if(_initialized) {
				_modified = true;
			}
		}

		private void FormElement_Changed(object sender, EventArgs e) {
			if(_initialized) {
				_modified = true;
			}
		}

		/// <summary>
		/// Enter in any of the fields acts as the Close button, which prompts to save if anything
		/// changed; Handled keeps the key from reaching the control.
		/// </summary>
		private void FormElement_KeyPressed(object sender, KeyPressEventArgs e) {
			if(e.KeyChar==Convert.ToChar(Keys.Enter)) {
				e.Handled = true;
				btnClose.PerformClick();
			}
		}

		#endregion

		#region Gestión de botones

		private void btnServer_Click(object sender, EventArgs e) {
			Log.Write("DBConnection.btnServer_Click", Log.DEBUG);
			// GetDataSources runs on the UI thread and blocks until the network scan returns,
			// hence the wait cursor around it.
			if(NeoMessage.ShowQuestion(DBConnection_srchServers_Title, DBConnection_srchServers_Content)==DialogResult.Yes) {
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				cmbServer.Items.Clear();

				var servers = SqlDataSourceEnumerator.Instance;

				var dt = servers.GetDataSources();
				List<string> srv = new List<string>();
				foreach (DataRow row in dt.Rows) {
					string server = (string) row["ServerName"];
					// Most company names get "server\instance" per row, e.g. "DB01" and
					// "SQLEXPRESS" give "DB01\SQLEXPRESS", or plain "DB01" when InstanceName is
					// empty or DBNull. For the one name checked, only the bare host is listed,
					// once each, because BuildConnectionString appends a fixed instance for it.
					if(Program.CompanyName!="CALNEREN") {
						if(row["InstanceName"] != null && !"".Equals(row["InstanceName"].ToString()))
							server += @"\" + row["InstanceName"];

						cmbServer.Items.Add(server);
					} else if(!srv.Contains(server)) {
						srv.Add(server);
						cmbServer.Items.Add(server);
					}
				}

				// Opens the list so the user can pick at once; picking fires SelectedIndexChanged,
				// which marks the form modified.
				cmbServer.DroppedDown = true;

				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void btnSave_Click(object sender, EventArgs e) {
			Log.Write("DBConnection.btnSave_Click", Log.DEBUG);
			// _modified is cleared only after a successful save, so declining the prompt or
			// failing CheckData leaves it set.
			if(_modified) {
				if(NeoMessage.ShowQuestion(DBConnection_saveBox_Title, DBConnection_saveBox_Content)==DialogResult.Yes) {
					if(CheckData()) {
						if(SaveConnectionData()) {
							_modified = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes at once when nothing changed or the user declines to save; if the user accepts
		/// but CheckData fails, the form stays open for correction.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e) {
			Log.Write("DBConnection.btnAccept_Click", Log.DEBUG);
			if(_modified) {
				if(NeoMessage.ShowQuestion(DBConnection_saveBox_Title, DBConnection_saveBox_Content)==DialogResult.Yes) {
					if(CheckData()) {
						if(SaveConnectionData()) {
							this.Close();
						}
					}
				} else {
					this.Close();
				}
			} else {
				this.Close();
			}
		}

		private void btnTest_Click(object sender, EventArgs e) {
			Log.Write("DBConnection.btnTest_Click", Log.DEBUG);
			if(CheckData()) {
				this.Cursor = Cursors.WaitCursor;
				string connectionString = BuildConnectionString();
				// Masks the password by replacing ";pwd=" plus its trimmed value, which matches
				// the exact form BuildConnectionString emits.
				Log.Write("Testing connection string: "+connectionString.Replace(";pwd=" + neoTxtBoxPwd.Text.Trim(), ";pwd=***"), Log.DEBUG);
				// Appends a 6-second connect timeout; any exception from Open is reported as a
				// failed test.
				SqlConnection conn = new SqlConnection(connectionString+";Timeout=6");
				try {
					conn.Open();
					Log.Write("Testing connection succeeded", Log.DEBUG);
					NeoMessage.ShowInfo(DBConnection_testConnection_Title, DBConnection_testConnection_OK_Content);
				} catch {
					Log.Write("Testing connection error", Log.DEBUG);
					NeoMessage.ShowWarning(DBConnection_testConnection_Title, DBConnection_testConnection_ERROR_Content);
				}
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region Gestión de datos

		/// <summary>
		/// Name, server text, database and, unless the check box is ticked, username and password
		/// must be non-blank after trimming; the first blank one fails the check.
		/// </summary>
		private bool CheckData() {
			bool correctData = true;

			if("".Equals(neoTxtBoxName.Text.Trim())) {
				correctData = false;
			} else if("".Equals(cmbServer.Text.Trim()) && "".Equals(cmbServer.Text.Trim())) {
				correctData = false;
			} else if("".Equals(neoTxtBoxInstance.Text.Trim())) {
				correctData = false;
			} else if("".Equals(neoTxtBoxUsername.Text.Trim()) && !neoChkNT.Checked) {
				correctData = false;
			} else if("".Equals(neoTxtBoxPwd.Text.Trim()) && !neoChkNT.Checked) {
				correctData = false;
			}

			if(!correctData) {
				NeoMessage.ShowWarning(DBConnection_checkData_Title, DBConnection_checkData_Content);
			}

			// A new entry, or one renamed onto an existing name, asks before overwriting;
			// answering No makes the result false.
			if(_connection==null || neoTxtBoxName.Text.Trim()!=_connection.Name) {
				if(NeoAppConfig.ConnectionStrings[neoTxtBoxName.Text.Trim()]!=null && NeoMessage.ShowQuestion(DBConnection_saveBox_Title, DBConnection_saveBox_Content_AlreadyExists)==DialogResult.No) {
					correctData = false;
				}
			}

			return correctData;
		}

		private bool SaveConnectionData() {
			ConnectionStringSettings connection = new ConnectionStringSettings(neoTxtBoxName.Text.Trim(), BuildConnectionString());

			// Runs before the removal so that renaming the active entry keeps it active under its
			// new name.
			if(connection.Name.Equals(NeoAppConfig.ActualConnectionName) || (_connection!=null && _connection.Name.Equals(NeoAppConfig.ActualConnectionName))) {
				NeoAppConfig.ActualConnection = connection;
			}

			if(_connection!=null) {
				NeoAppConfig.RemoveConnection(_connection.Name);
			}

			_connection = connection;
			NeoAppConfig.SetConnectionValue(connection.Name, connection.ConnectionString);

			// For one company name a "DEMO" entry is rewritten from the same string by a textual
			// Replace; it changes the database only if that part matches the literal exactly,
			// including case.
			if(Program.CompanyName=="CALNEREN") {
				NeoAppConfig.RemoveConnection("DEMO");
				NeoAppConfig.SetConnectionValue("DEMO", connection.ConnectionString.Replace("database=raldaVo", "database=DEMO"));
			}

			// Callers treat false as a failed save, but every path here returns true.
			return true;
		}

		/// <summary>
		/// Produces "server=...;database=...;" followed by either "Integrated Security=SSPI" or
		/// "uid=...;pwd=...", e.g. "server=DB01;database=Sales;uid=sa;pwd=x", the format the name
		/// constructor parses back.
		/// </summary>
		private string BuildConnectionString() {
			string connectionString = "server=";
			connectionString += cmbServer.Text.Trim();
			if(Program.CompanyName == "CALNEREN" && !cmbServer.Text.Trim().Contains("\\raldaVo")) { //Si no contiene la instancia, la añadimos; ya dentro podremos cambiar la instancia
				connectionString += "\\raldaVo";
			}
			connectionString += ";database=" + neoTxtBoxInstance.Text.Trim() + ";";
			if(neoChkNT.Checked) {
				connectionString += "Integrated Security=SSPI";
			} else {
				connectionString += "uid=" + neoTxtBoxUsername.Text.Trim() + ";pwd=" + neoTxtBoxPwd.Text.Trim();
			}

			return connectionString;
		}
		#endregion

		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed 350x314 topmost layout. It wires each text box's and the combo's change
		/// events to FormElement_Changed, the check box to neoChkNT_Changed, and the text boxes'
		/// and check box's KeyPressed to FormElement_KeyPressed.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Neo.forms.application.database.DBConnection));
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.btnServer = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cmbServer = new System.Windows.Forms.ComboBox();
			this.neoTxtBoxPwd = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxUsername = new ZalnoTra.NeoTextBox();
			this.neoChkNT = new ZalnoTra.NeoCheckBox();
			this.neoTxtBoxInstance = new ZalnoTra.NeoTextBox();
			this.neoTxtBoxName = new ZalnoTra.NeoTextBox();
			this.neoTitle = new ZalnoTra.NeoTitle();
			this.lblServer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(255, 247);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(172, 247);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(12, 247);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.TabIndex = 8;
			this.btnTest.Text = "btnTest";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// btnServer
			// 
			this.btnServer.Image = global::Neo.Properties.Resources._16_DATABASE_EDIT;
            this.btnServer.Location = new System.Drawing.Point(309, 98);
			this.btnServer.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.btnServer.Name = "btnServer";
			this.btnServer.Size = new System.Drawing.Size(21, 22);
			this.btnServer.TabIndex = 3;
			this.btnServer.UseVisualStyleBackColor = true;
			this.btnServer.Click += new System.EventHandler(this.btnServer_Click);
			// 
			// cmbServer
			// 
			this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(90, 99);
			this.cmbServer.Name = "cmbServer";
			this.cmbServer.Size = new System.Drawing.Size(213, 21);
			this.cmbServer.TabIndex = 2;
			this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.FormElement_Changed);
			this.cmbServer.TextChanged += new System.EventHandler(this.FormElement_Changed);
			// 
			// neoTxtBoxPwd
			// 
			this.neoTxtBoxPwd.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxPwd.ContentColor = System.Drawing.SystemColors.Window;
			this.neoTxtBoxPwd.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxPwd.HorizontalMultilineLayout = true;
			this.neoTxtBoxPwd.Label = "lblPassword";
			this.neoTxtBoxPwd.LabelWidth = 81;
            this.neoTxtBoxPwd.Location = new System.Drawing.Point(9, 210);
			this.neoTxtBoxPwd.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxPwd.MaxLength = 32767;
			this.neoTxtBoxPwd.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxPwd.Multiline = false;
			this.neoTxtBoxPwd.Name = "neoTxtBoxPwd";
			this.neoTxtBoxPwd.PasswordBox = true;
			this.neoTxtBoxPwd.ReadOnly = false;
			this.neoTxtBoxPwd.Size = new System.Drawing.Size(321, 23);
			this.neoTxtBoxPwd.TabIndex = 7;
			this.neoTxtBoxPwd.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
			this.neoTxtBoxPwd.Changed += new System.EventHandler(this.FormElement_Changed);
			// 
			// neoTxtBoxUsername
			// 
			this.neoTxtBoxUsername.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxUsername.ContentColor = System.Drawing.SystemColors.Window;
			this.neoTxtBoxUsername.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxUsername.HorizontalMultilineLayout = true;
			this.neoTxtBoxUsername.Label = "lblUsername";
			this.neoTxtBoxUsername.LabelWidth = 81;
            this.neoTxtBoxUsername.Location = new System.Drawing.Point(9, 182);
			this.neoTxtBoxUsername.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxUsername.MaxLength = 32767;
			this.neoTxtBoxUsername.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxUsername.Multiline = false;
			this.neoTxtBoxUsername.Name = "neoTxtBoxUsername";
			this.neoTxtBoxUsername.PasswordBox = false;
			this.neoTxtBoxUsername.ReadOnly = false;
			this.neoTxtBoxUsername.Size = new System.Drawing.Size(321, 23);
			this.neoTxtBoxUsername.TabIndex = 6;
			this.neoTxtBoxUsername.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
			this.neoTxtBoxUsername.Changed += new System.EventHandler(this.FormElement_Changed);
			// 
			// neoChkNT
			// 
			this.neoChkNT.BackColor = System.Drawing.Color.Transparent;
			this.neoChkNT.Checked = false;
			this.neoChkNT.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.neoChkNT.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoChkNT.Label = "lblUseNTSecurity";
            this.neoChkNT.Location = new System.Drawing.Point(9, 154);
			this.neoChkNT.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoChkNT.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoChkNT.Name = "neoChkNT";
			this.neoChkNT.Size = new System.Drawing.Size(129, 23);
			this.neoChkNT.TabIndex = 5;
			this.neoChkNT.ThreeState = false;
			this.neoChkNT.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
			this.neoChkNT.Changed += new System.EventHandler(this.neoChkNT_Changed);
			// 
			// neoTxtBoxInstance
			// 
			this.neoTxtBoxInstance.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxInstance.ContentColor = System.Drawing.SystemColors.Window;
			this.neoTxtBoxInstance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxInstance.HorizontalMultilineLayout = true;
			this.neoTxtBoxInstance.Label = "lblInstance";
			this.neoTxtBoxInstance.LabelWidth = 81;
            this.neoTxtBoxInstance.Location = new System.Drawing.Point(9, 126);
			this.neoTxtBoxInstance.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.neoTxtBoxInstance.MaxLength = 32767;
			this.neoTxtBoxInstance.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxInstance.Multiline = false;
			this.neoTxtBoxInstance.Name = "neoTxtBoxInstance";
			this.neoTxtBoxInstance.PasswordBox = false;
			this.neoTxtBoxInstance.ReadOnly = false;
			this.neoTxtBoxInstance.Size = new System.Drawing.Size(321, 23);
			this.neoTxtBoxInstance.TabIndex = 4;
			this.neoTxtBoxInstance.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
			this.neoTxtBoxInstance.Changed += new System.EventHandler(this.FormElement_Changed);
			// 
			// neoTxtBoxName
			// 
			this.neoTxtBoxName.BackColor = System.Drawing.Color.Transparent;
			this.neoTxtBoxName.ContentColor = System.Drawing.SystemColors.Window;
			this.neoTxtBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTxtBoxName.HorizontalMultilineLayout = true;
			this.neoTxtBoxName.Label = "lblName";
			this.neoTxtBoxName.LabelWidth = 81;
			this.neoTxtBoxName.Location = new System.Drawing.Point(9, 70);
			this.neoTxtBoxName.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.neoTxtBoxName.MaxLength = 32767;
			this.neoTxtBoxName.MinimumSize = new System.Drawing.Size(0, 23);
			this.neoTxtBoxName.Multiline = false;
			this.neoTxtBoxName.Name = "neoTxtBoxName";
			this.neoTxtBoxName.PasswordBox = false;
			this.neoTxtBoxName.ReadOnly = false;
			this.neoTxtBoxName.Size = new System.Drawing.Size(321, 23);
			this.neoTxtBoxName.TabIndex = 1;
			this.neoTxtBoxName.KeyPressed += new System.Windows.Forms.KeyPressEventHandler(this.FormElement_KeyPressed);
			this.neoTxtBoxName.Changed += new System.EventHandler(this.FormElement_Changed);
			// 
			// neoTitle
			// 
			this.neoTitle.BackColor = System.Drawing.Color.White;
			this.neoTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.neoTitle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.neoTitle.Location = new System.Drawing.Point(0, 0);
			this.neoTitle.Margin = new System.Windows.Forms.Padding(0);
			this.neoTitle.MaximumSize = new System.Drawing.Size(3000, 60);
			this.neoTitle.MinimumSize = new System.Drawing.Size(2, 60);
			this.neoTitle.Name = "neoTitle";
			this.neoTitle.Size = new System.Drawing.Size(342, 60);
			this.neoTitle.Subtitle = "lblSubtitle";
			this.neoTitle.TabIndex = 12;
			this.neoTitle.TabStop = false;
			this.neoTitle.Title = "lblTitle";
			this.neoTitle.TitleImage = ((System.Drawing.Image)(resources.GetObject("neoTitle.TitleImage")));
			// 
			// lblServer
			// 
			this.lblServer.AutoSize = true;
			this.lblServer.Location = new System.Drawing.Point(6, 103);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(49, 13);
			this.lblServer.TabIndex = 14;
			this.lblServer.Text = "lblServer";
			// 
			// DBConnection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(342, 280);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.cmbServer);
			this.Controls.Add(this.neoTxtBoxPwd);
			this.Controls.Add(this.neoTxtBoxUsername);
			this.Controls.Add(this.neoChkNT);
			this.Controls.Add(this.neoTxtBoxInstance);
			this.Controls.Add(this.neoTxtBoxName);
			this.Controls.Add(this.btnServer);
			this.Controls.Add(this.neoTitle);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(350, 314);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(350, 314);
			this.Name = "DBConnection";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "lblDBConnection";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
