/*
 * Shows a small fixed-size dialog for adding or editing one administration item's name and code
 * within a parameter type. The add constructor keeps a parent ID and type ID. The edit constructor
 * loads the item by ID and takes the type from it. Both constructors build the controls, read
 * localized strings from the "labels" resource assembly, and then push those strings onto the
 * controls. On accept, btnAccept_Click checks that both fields are non-blank and unique within the
 * type, inserts or updates the item inside short-lived NHSession scopes, then sets
 * DialogResult.Yes and closes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using NeoUtils;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTabControl;
using System.Resources;
using System.Reflection;


namespace Neo.forms.application.administration
{
    public class AdmItemEditFormProjects : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private ZalnoTra.NeoTextBox tbName;
        private System.Windows.Forms.ToolTip toolTip1;
        private ZalnoTra.NeoTextBox tbCode;

        /// <summary>
        /// Parent for a newly added item; null leaves the new item without a parent. Only the add
        /// path reads it.
        /// </summary>
        private System.Nullable<int> _parentID;
        /// <summary>
        /// Type ID used both to list sibling items for the uniqueness check and to type a new item;
        /// in edit mode it comes from the loaded item.
        /// </summary>
        private String _parameterTYPE;
        /// <summary>
        /// Stays 0 in add mode, which btnAccept_Click treats as "insert"; it is also the ID
        /// excluded from duplicate checks, so in edit mode the item may keep its own name and code.
        /// </summary>
        private int _admItemID;

        // Variables for I18N
        private ResourceManager rm;
        /// <summary>
        /// Filled by InitializeLabels from keys identical to the field names;
        /// ResourceManager.GetString yields null for a missing key.
        /// </summary>
        private string AdmItemEditFormProjects_btn_btnAccept;
        private string AdmItemEditFormProjects_btn_btnAccept_Tooltip;
        private string AdmItemEditFormProjects_btn_btnCancel;
        private string AdmItemEditFormProjects_btn_btnCancel_Tooltip;
        private string AdmItemEditFormProjects_lbl_lblCode;
        private string AdmItemEditFormProjects_lbl_lblName;
        private string AdmItemEditFormProjects_str_ItemCodeAlreadyUsed;
        private string AdmItemEditFormProjects_str_NameAlreadyUsed;
        private string AdmItemEditFormProjects_str_strChanged;
        private string AdmItemEditFormProjects_str_strCodeCompulsory;
        private string AdmItemEditFormProjects_str_strError;
        private string AdmItemEditFormProjects_str_strNameCompulsory;
        private string AdmItemEditFormProjects_str_strQuestionSave;
        private string AdmItemEditFormProjects_titleAdd;
        private string AdmItemEditFormProjects_titleUpdate;

        /// <summary>
        /// Add mode. InitializeLabels must run before LoadI18N because LoadI18N only copies the
        /// fields InitializeLabels sets.
        /// </summary>
        public AdmItemEditFormProjects(System.Nullable<int> parentID, String parameterTYPE)
        {
            Log.Write("AdmItemEditFormProjects.btnAccept_Click", Log.DEBUG);
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _parentID = parentID;
            _parameterTYPE = parameterTYPE;

            // Caps the name at 255 characters, overriding the designer's 32767; the code box keeps
            // 32767.
            tbName.MaxLength = 255;
            this.Text = AdmItemEditFormProjects_titleAdd;
            this.Icon = Properties.Resources._16_TOOLS_ICO;
            
            // The designer gave both text boxes TabIndex 2, so this puts the name box first in the
            // tab order.
            tbName.TabIndex = 0;  
            this.Focus();          
            // Pressing Enter in the dialog then runs btnAccept_Click and its validation.
            this.AcceptButton = btnAccept;
	        this.tbName.Focus();
        }
        /// <summary>
        /// Edit mode: loads the existing item so its name and code prefill the boxes and its type
        /// drives the uniqueness check.
        /// </summary>
        public AdmItemEditFormProjects(int admItemID)
        {
            Log.Write("AdmItemEditFormProjects.btnAccept_Click; admItemID:" + admItemID, Log.DEBUG);
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _admItemID = admItemID;
            
            tbName.MaxLength = 255;
            this.Text = AdmItemEditFormProjects_titleUpdate;
            this.Icon = Properties.Resources._16_TOOLS_ICO;

            Gen_AdministrationItem admItem;
            using (NHSession session = new NHSession())
            {
                admItem = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);
                // The type ID is read while the session scope is still open; the name and code are
                // copied after the scope ends.
                _parameterTYPE = admItem.Type.ID;
            }
            tbName.Text = admItem.Name;
			tbCode.Text = admItem.ItemCode;
            tbName.TabIndex = 0;
            this.Focus();
            this.tbName.Focus();
            this.AcceptButton = btnAccept;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the placeholder button texts and labels set here are replaced by
        /// LoadI18N.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tbName = new ZalnoTra.NeoTextBox();
            this.tbCode = new ZalnoTra.NeoTextBox();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(169, 115);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(259, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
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
            // tbCode
            // 
            this.tbCode.BackColor = System.Drawing.Color.Transparent;
            this.tbCode.ContentColor = System.Drawing.SystemColors.Window;
            this.tbCode.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbCode.HorizontalMultilineLayout = true;
            this.tbCode.IsRequired = false;
            this.tbCode.Label = "lblCode";
            this.tbCode.LabelWidth = 81;
            this.tbCode.Location = new System.Drawing.Point(17, 69);
            this.tbCode.Margin = new System.Windows.Forms.Padding(0);
            this.tbCode.MaxLength = 32767;
            this.tbCode.MinimumSize = new System.Drawing.Size(0, 25);
            this.tbCode.Multiline = false;
            this.tbCode.Name = "tbCode";
            this.tbCode.PasswordBox = false;
            this.tbCode.ReadOnly = false;
            this.tbCode.Size = new System.Drawing.Size(317, 25);
            this.tbCode.TabIndex = 2;
            // 
            // AdmItemEditFormProjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(356, 155);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdmItemEditFormSYREREN";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NewAdmItemFormSYREREN";
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Closes without setting DialogResult; a modal form closed this way returns Cancel, never
        /// the Yes that a save path sets.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("AdmItemEditFormProjects.btnAccept_Click", Log.DEBUG);
			Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Log.Write("AdmItemEditFormProjects.btnAccept_Click", Log.DEBUG);
            // Trimming makes whitespace-only input count as empty, e.g. "   " becomes "" and is
            // rejected before any database access.
            if (tbName.Text.Trim() == "")
            {               
                NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormProjects_str_strNameCompulsory);
                tbName.Focus();
                tbName.Select();
                return;
            }
            if (tbCode.Text.Trim() == "")
            {                
                NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormProjects_str_strCodeCompulsory);
                tbCode.Focus();
                tbCode.Select();
                return;
            }
            using (NHSession session = new NHSession())
            {
                // Each item of the same type is compared against the trimmed inputs with exact,
                // case-sensitive string equality. Per item, the name is checked before the code,
                // and the first conflict found stops the save. Example: when editing item 7,
                // another item 9 named "Alpha" blocks the name "Alpha", while item 7's own current
                // name does not.
                List<Gen_AdministrationItem> l = new Gen_AdministrationItemDao().ListByType(_parameterTYPE);
                foreach (Gen_AdministrationItem ai in l)
                {
                    if ((ai.Name == tbName.Text.Trim()) && (ai.ID != _admItemID))
                    {
                        NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormProjects_str_NameAlreadyUsed.Replace("$NAME$", tbName.Text.Trim()));
                        tbName.Focus();                        
                        tbName.Select();                        
                        return;

                    }
                    if ((ai.ItemCode == tbCode.Text.Trim()) && (ai.ID != _admItemID))
                    {

                        NeoMessage.ShowInfo(Program.AppName, AdmItemEditFormProjects_str_ItemCodeAlreadyUsed.Replace("$CODE$", tbCode.Text.Trim()));
						tbCode.Focus();
						tbCode.Select();
                        return;
                    }
                }
            }

            // Zero means the add constructor was used, so a new item is inserted; otherwise the
            // loaded item is updated.
            if (_admItemID == 0)
            {
                using (NHSession sessionn = new NHSession())
                {
                    Gen_AdministrationItem admItem = new Gen_AdministrationItem();
                    Gen_AdministrationItem parent = null;
                    if (_parentID.HasValue)
                    {
                        // The parent is fetched by ID only when one was supplied; otherwise Parent
                        // stays null.
                        parent = new Gen_AdministrationItemDao().Load(_parentID.Value);
                    }
                    admItem.Parent = parent;
                    admItem.Name = tbName.Text.Trim();
                    admItem.ItemCode = tbCode.Text.Trim();
                    // The type is set from its ID alone, the same ID used for the uniqueness list
                    // above.
                    admItem.Type = new Gen_AdministrationParameterType(_parameterTYPE);
                    // A negative return from the insert is reported as an error; the dialog still
                    // closes with DialogResult.Yes afterwards.
                    if (admItem != null && new Gen_AdministrationItemDao().InsertEncryptedOrNot(admItem) < 0)
                    {
                        NeoMessage.ShowError(Program.AppName, AdmItemEditFormProjects_str_strError);
                    }
                }                    
            }
            else
            {
                // The form is hidden while the save confirmation is shown; answering anything but
                // Yes skips the update entirely.
                Visible = false;
                if (NeoMessage.ShowQuestion(Program.AppName, AdmItemEditFormProjects_str_strQuestionSave) == DialogResult.Yes)
                {
                    Gen_AdministrationItem admItemUpdate;
                    using (NHSession sessionn = new NHSession())
                    {
                        // The item is re-read fresh in one session, changed in memory, and written
                        // back in a second session.
                        admItemUpdate = new Gen_AdministrationItemDao().GetEncryptedOrNot(_admItemID);
                    }
                    if (admItemUpdate != null)
                    {
                        admItemUpdate.Name = tbName.Text.Trim();
                        admItemUpdate.ItemCode = tbCode.Text.Trim();
                        using (NHSession sessionn = new NHSession())
                        {
                            if (!new Gen_AdministrationItemDao().UpdateEncryptedOrNot(admItemUpdate))
                            {
                                NeoMessage.ShowError(Program.AppName, AdmItemEditFormProjects_str_strError);
                            }
                        }
                    }
                }
            }
            // Reached after every path past validation, including a failed insert or update and a
            // declined confirmation.
            DialogResult = DialogResult.Yes;
            Close();
        }
        /// <summary>
        /// Loads the satellite assembly named "labels" by name and reads every UI string once into
        /// the fields above.
        /// </summary>
        private void InitializeLabels()
        {
            Assembly a = Assembly.Load("labels");

            this.rm = new ResourceManager("labels", a);


            if (rm != null)
            {
                AdmItemEditFormProjects_btn_btnAccept = rm.GetString("AdmItemEditFormProjects_btn_btnAccept");
                AdmItemEditFormProjects_btn_btnAccept_Tooltip = rm.GetString("AdmItemEditFormProjects_btn_btnAccept_Tooltip");
                AdmItemEditFormProjects_btn_btnCancel = rm.GetString("AdmItemEditFormProjects_btn_btnCancel");
                AdmItemEditFormProjects_btn_btnCancel_Tooltip = rm.GetString("AdmItemEditFormProjects_btn_btnCancel_Tooltip");
                AdmItemEditFormProjects_lbl_lblCode = rm.GetString("AdmItemEditFormProjects_lbl_lblCode");
                AdmItemEditFormProjects_lbl_lblName = rm.GetString("AdmItemEditFormProjects_lbl_lblName");
                AdmItemEditFormProjects_str_ItemCodeAlreadyUsed = rm.GetString("AdmItemEditFormProjects_str_ItemCodeAlreadyUsed");
                AdmItemEditFormProjects_str_NameAlreadyUsed = rm.GetString("AdmItemEditFormProjects_str_NameAlreadyUsed");
                AdmItemEditFormProjects_str_strChanged = rm.GetString("AdmItemEditFormProjects_str_strChanged");
                AdmItemEditFormProjects_str_strCodeCompulsory = rm.GetString("AdmItemEditFormProjects_str_strCodeCompulsory");
                AdmItemEditFormProjects_str_strError = rm.GetString("AdmItemEditFormProjects_str_strError");
                AdmItemEditFormProjects_str_strNameCompulsory = rm.GetString("AdmItemEditFormProjects_str_strNameCompulsory");
                AdmItemEditFormProjects_str_strQuestionSave = rm.GetString("AdmItemEditFormProjects_str_strQuestionSave");
                AdmItemEditFormProjects_titleAdd = rm.GetString("AdmItemEditFormProjects_titleAdd");
                AdmItemEditFormProjects_titleUpdate = rm.GetString("AdmItemEditFormProjects_titleUpdate");
            }
        }
        /// <summary>
        /// Applies the strings loaded by InitializeLabels to the buttons, tooltips and text box
        /// labels, so it must be called after it.
        /// </summary>
        private void LoadI18N()
        {
            this.btnAccept.Text = AdmItemEditFormProjects_btn_btnAccept;
            this.btnCancel.Text = AdmItemEditFormProjects_btn_btnCancel;
            this.toolTip1.SetToolTip(this.btnAccept, AdmItemEditFormProjects_btn_btnAccept_Tooltip);
            this.toolTip1.SetToolTip(this.btnCancel, AdmItemEditFormProjects_btn_btnCancel_Tooltip);            
            this.tbName.Label = AdmItemEditFormProjects_lbl_lblName;
            this.tbCode.Label = AdmItemEditFormProjects_lbl_lblCode;
        }

    }
}
