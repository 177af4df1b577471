/*
 * Shows a small dialog that either adds an administration item of one parameter type or renames an
 * existing one. The constructor used picks the mode: the parent/type constructor leaves _admItemID
 * at 0, which the accept handler reads as an insert, and the ID constructor loads the stored item
 * to get its name and type. Both constructors fill the localized string fields from a "labels"
 * resource assembly and only then copy them onto the controls. On accept, the name is checked for
 * blank and duplicate values within its type, then inserted or updated. Each database step opens
 * its own NHSession.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using IntegraDBAccess.Core;
using System.Reflection;
using ZalnoTra;
namespace Neo.forms.application.administration
{
	public class AdmItemEditFormSimpleProjects : Form
	{
		#region I18N
		/// <summary>
		/// Reads the "labels" resources; InitializeLabels copies each string into the fields below.
		/// </summary>
		private ResourceManager rm;
		String AdmItemEditFormSimpleProjects_btn_btnAccept;
		String AdmItemEditFormSimpleProjects_btn_btnAccept_Tooltip;
		String AdmItemEditFormSimpleProjects_btn_btnCancel;
		String AdmItemEditFormSimpleProjects_btn_btnCancel_Tooltip;
		string AdmItemEditFormSimpleProjects_lbl_lblName;
		string AdmItemEditFormSimpleProjects_str_NameAlreadyUsed;
		string AdmItemEditFormSimpleProjects_str_strConfirmSave;
		string AdmItemEditFormSimpleProjects_str_strError;
		string AdmItemEditFormSimpleProjects_str_strNameCompulsory;
		string AdmItemEditFormSimpleProjects_str_strSuccesfulChange;
		string AdmItemEditFormSimpleProjects_titleAdd;
		string AdmItemEditFormSimpleProjects_titleUpdate;
		/// <summary>
		/// Each resource key matches its field name. A key missing from the resources leaves its
		/// field null, because ResourceManager.GetString returns null for an unknown name.
		/// </summary>
		private void InitializeLabels()
		{
			Assembly myAssembly = Assembly.Load("labels");
			rm = new ResourceManager("labels", myAssembly);
			if (rm != null)
			{
				AdmItemEditFormSimpleProjects_btn_btnAccept = rm.GetString("AdmItemEditFormSimpleProjects_btn_btnAccept");
				AdmItemEditFormSimpleProjects_btn_btnAccept_Tooltip = rm.GetString("AdmItemEditFormSimpleProjects_btn_btnAccept_Tooltip");
				AdmItemEditFormSimpleProjects_btn_btnCancel = rm.GetString("AdmItemEditFormSimpleProjects_btn_btnCancel");
				AdmItemEditFormSimpleProjects_btn_btnCancel_Tooltip = rm.GetString("AdmItemEditFormSimpleProjects_btn_btnCancel_Tooltip");
				AdmItemEditFormSimpleProjects_lbl_lblName = rm.GetString("AdmItemEditFormSimpleProjects_lbl_lblName");
				AdmItemEditFormSimpleProjects_str_NameAlreadyUsed = rm.GetString("AdmItemEditFormSimpleProjects_str_NameAlreadyUsed");
				AdmItemEditFormSimpleProjects_str_strConfirmSave = rm.GetString("AdmItemEditFormSimpleProjects_str_strConfirmSave");
				AdmItemEditFormSimpleProjects_str_strError = rm.GetString("AdmItemEditFormSimpleProjects_str_strError");
				AdmItemEditFormSimpleProjects_str_strNameCompulsory = rm.GetString("AdmItemEditFormSimpleProjects_str_strNameCompulsory");
				AdmItemEditFormSimpleProjects_str_strSuccesfulChange = rm.GetString("AdmItemEditFormSimpleProjects_str_strSuccesfulChange");
				AdmItemEditFormSimpleProjects_titleAdd = rm.GetString("AdmItemEditFormSimpleProjects_titleAdd");
				AdmItemEditFormSimpleProjects_titleUpdate = rm.GetString("AdmItemEditFormSimpleProjects_titleUpdate");
			}
		}

		/// <summary>
		/// Needs InitializeComponent to have created the controls and InitializeLabels to have
		/// filled the fields, so both must run first, in that order.
		/// </summary>
		private void LoadI18N()
		{
			btnAccept.Text = AdmItemEditFormSimpleProjects_btn_btnAccept;
			btnCancel.Text = AdmItemEditFormSimpleProjects_btn_btnCancel;
			toolTip1.SetToolTip(btnAccept, AdmItemEditFormSimpleProjects_btn_btnAccept_Tooltip);
			toolTip1.SetToolTip(btnCancel, AdmItemEditFormSimpleProjects_btn_btnCancel_Tooltip);
			tbName.Label = AdmItemEditFormSimpleProjects_lbl_lblName;
		}
		#endregion
		#region Constructors
		/// <summary>
		/// Add mode. A null parentID makes the new item a top-level item. The 255 limit replaces
		/// the designer's 32767.
		/// </summary>
		public AdmItemEditFormSimpleProjects(int? parentID, String parameterTYPE)
		{
			Log.Write("AdmItemEditFormSimpleProjects", Log.DEBUG);
			InitializeComponent();
			InitializeLabels();
			LoadI18N();
			_parentID = parentID;
			_parameterTYPE = parameterTYPE;
			tbName.MaxLength = 255;
			Text = this.AdmItemEditFormSimpleProjects_titleAdd;
			Icon = Neo.Properties.Resources._16_TOOLS_ICO;
			tbName.TabIndex = 0;
			Focus();
			this.AcceptButton = this.btnAccept;
			tbName.Focus();
		}

		/// <summary>
		/// Edit mode. The item's type is read here so that the duplicate check in btnAccept_Click
		/// searches the same type. Only the item's name is used after its session ends.
		/// </summary>
		public AdmItemEditFormSimpleProjects(int admItemID)
		{
			Log.Write("AdmItemEditFormSimpleProjects; admItemID:" + admItemID, Log.DEBUG);
			InitializeComponent();
			InitializeLabels();
			LoadI18N();
			_admItemID = admItemID;
			tbName.MaxLength = 255;
			Text = this.AdmItemEditFormSimpleProjects_titleUpdate;
			Icon = Neo.Properties.Resources._16_TOOLS_ICO;
			Gen_AdministrationItem admItem;
			using (NHSession session = new NHSession())
			{
				admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);
				_parameterTYPE = admItem.Type.ID;
			}
			tbName.Text = admItem.Name;
			tbName.TabIndex = 0;
			Focus();

			tbName.Focus();
			this.AcceptButton = this.btnAccept;
		}
		#endregion

		#region Event Handlers
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Log.Write("AdmItemEditFormSimpleProjects.btnCancel_Click", Log.DEBUG);
			this.Close();
		}

		private void btnAccept_Click(object sender, EventArgs e)
		{
			Log.Write("AdmItemEditFormSimpleProjects.btnAccept_Click", Log.DEBUG);
			// Whitespace-only names are rejected here. The name that gets saved is tbName.Text
			// untrimmed, while the duplicate check below compares the trimmed text.
			if (tbName.Text.Trim() == "")
			{
				NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormSimpleProjects_str_strNameCompulsory);
				return;
			}

			using (NHSession session = new NHSession())
			{
				IList<Gen_AdministrationItem> list = new Gen_AdministrationItemDao().ListByType(_parameterTYPE);
				foreach (Gen_AdministrationItem item in list)
				{
					// Uses an exact, case-sensitive match. Skipping the edited item's own ID lets
					// a rename keep the current name. For example, item 7 can keep "Alpha", but a
					// new item named "Alpha" is refused.
					if (item.Name == tbName.Text.Trim() && item.ID != _admItemID)
					{
						// The localized message holds a $NAME$ placeholder, which is replaced with
						// the rejected name.
						NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormSimpleProjects_str_NameAlreadyUsed.Replace("$NAME$", tbName.Text.Trim()));
						tbName.Focus();
						tbName.Select();
						return;
					}
				}
			}
			if (_admItemID == 0)
			{
				using (NHSession session = new NHSession())
				{
					Gen_AdministrationItem admItem = new Gen_AdministrationItem();
					Gen_AdministrationItem admItemParent = null;
					// The parent row is loaded only when a parentID was given; otherwise Parent
					// stays null.
					if (_parentID != null) admItemParent = new Gen_AdministrationItemDao().Load(_parentID.Value);
					admItem.Parent = admItemParent;
					admItem.Name = tbName.Text;
					admItem.Type = new Gen_AdministrationParameterType(_parameterTYPE);
					if (admItem != null)
					{
						// A negative result from InsertEncryptedOrNot counts as a failure and only
						// shows an error. The dialog still closes afterwards.
						if (new Gen_AdministrationItemDao().InsertEncryptedOrNot(admItem) < 0)
							NeoMessage.ShowError(Program.AppName, AdmItemEditFormSimpleProjects_str_strError);
					}
				}
			}
			else
			{
				// Hides the form while the confirmation question is shown.
				this.Visible = false;
				if (NeoMessage.ShowQuestion(Program.AppName, AdmItemEditFormSimpleProjects_str_strConfirmSave) == DialogResult.Yes)
				{
					Gen_AdministrationItem admItem;
					using (NHSession session = new NHSession())
					{
						// Reads the current row in one session and writes the changed name in a
						// second session.
						admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);

					}
					if (admItem != null)
					{
						admItem.Name = tbName.Text;
						using (NHSession session = new NHSession())
						{
							if (!new Gen_AdministrationItemDao().UpdateEncryptedOrNot(admItem))
								NeoMessage.ShowError(Program.AppName, AdmItemEditFormSimpleProjects_str_strError);
						}
					}
				}
			}
			// Reached after either branch once validation passes, including when the user answers
			// No or an error was shown. The caller therefore always receives Yes at this point.
			DialogResult = DialogResult.Yes;
			this.Close();
		}
		#endregion
		#region Properties and variables
		/// <summary>
		/// Stays null in edit mode and for top-level items in add mode.
		/// </summary>
		int? _parentID = null;
		private String _parameterTYPE;
		/// <summary>
		/// 0 means add mode; any other value is the ID of the item being edited.
		/// </summary>
		int _admItemID = 0;
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container owns toolTip1, so disposing the container also releases the
			// tooltip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tbName = new ZalnoTra.NeoTextBox();
			this.SuspendLayout();
			//
			// btnAccept
			//
			this.btnAccept.Location = new System.Drawing.Point(169, 88);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(75, 25);
			this.btnAccept.TabIndex = 0;
			this.btnAccept.Text = "btnAccept";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(259, 88);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// tbName
			//
			this.tbName.BackColor = System.Drawing.Color.Transparent;
			this.tbName.ContentColor = System.Drawing.SystemColors.Window;
			this.tbName.Font = new System.Drawing.Font("Tahoma", 8F);
			this.tbName.HorizontalMultilineLayout = true;
			this.tbName.IsRequired = false;
			this.tbName.Label = "lblName";
			this.tbName.LabelWidth = 81;
			this.tbName.Location = new System.Drawing.Point(17, 34);
			this.tbName.Margin = new System.Windows.Forms.Padding(0);
			this.tbName.MaxLength = 32767;
			this.tbName.MinimumSize = new System.Drawing.Size(0, 25);
			this.tbName.Multiline = false;
			this.tbName.Name = "tbName";
			this.tbName.PasswordBox = false;
			this.tbName.ReadOnly = false;
			this.tbName.Size = new System.Drawing.Size(317, 25);
			this.tbName.TabIndex = 2;
			//
			// AdmItemEditFormSimpleSYREREN
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(352, 122);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAccept);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AdmItemEditFormSimpleSYREREN";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NewAdmItemForm";
			this.ResumeLayout(false);
		}

		private IContainer components;
		private Button btnAccept;
		private Button btnCancel;

		#endregion

		private NeoTextBox tbName;
		private ToolTip toolTip1;
	}
}
