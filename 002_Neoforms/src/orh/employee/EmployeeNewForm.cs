/*
 * Collects a new employee's name, surname and email, checks the count of active employees against
 * a limit kept as an encrypted system option, and inserts the employee with status 'A' and an
 * empty code. The constructor builds the controls, reads localized strings from the "labels"
 * resource assembly into string fields, and then applies them to the controls. The plain save
 * clears the fields and refreshes a window tagged "N0101" among the parent's MDI children, so
 * several employees can be entered in a row. The save-and-open path instead opens the new
 * employee's profile as an MDI child of the parent, sets DialogResult to Yes and closes this form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ZalnoTra;
using NeoUtils;
using System.Reflection;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using Neo.forms.application;

namespace Neo.forms.orh.employee
{
    /// <summary>
    /// Modal-style entry form for a new employee. The constructor's ParentForm is used as the MDI
    /// parent for the staff-structure refresh and for the opened profile, so it must be an MDI
    /// container.
    /// </summary>
    public class EmployeeNewForm : Form
    {
        // displayed variables
        private Form _parent;        

        /// <summary>
        /// Created by InitializeLabels and used nowhere else in this class.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Localized texts that InitializeLabels fills from resource keys spelled like the field
        /// names. LoadI18N applies them to the controls, and the click handlers pass them to
        /// message boxes. A key missing from the resources leaves its field null, because
        /// ResourceManager.GetString returns null for an unknown name.
        /// </summary>
        private string EmployeeNewForm_lbl_lblTitle;
        private string EmployeeNewForm_lbl_lblName;
        private string EmployeeNewForm_lbl_lblSurname;
        private string EmployeeNewForm_lbl_lblEmail;
        private string EmployeeNewForm_btn_btnCancel;
        private string EmployeeNewForm_btn_btnCancel_Tooltip;
        private string EmployeeNewForm_btn_btnSave;
        private string EmployeeNewForm_btn_btnSave_Tooltip;
        private string EmployeeNewForm_btn_btnSaveOpenProfile;
        private string EmployeeNewForm_btn_btnSaveOpenProfile_Tooltip;
        private string EmployeeNewForm_str_strSaveOK;
        private string EmployeeNewForm_str_strSaveFAIL;
        private string EmployeeNewForm_groupBox_lblTitle;
        private string EmployeeNewForm_lbl_lblTitle2;
        private string EmployeeNewForm_lbl_lblSubtitle;
        private string EmployeeNewForm_str_strFillAllFields;
        /// <summary>
        /// Holds the placeholder $1, which both save handlers replace with the decrypted limit
        /// string before showing the message.
        /// </summary>
        private string EmployeeNewForm_str_strErrorMaxEmployeesReached;
        private string EmployeeNewForm_str_strFraudulentAttempt;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Composite labeled text boxes. LoadI18N sets their Label, and the constructor narrows
        /// their MaxLength after InitializeComponent.
        /// </summary>
        private ZalnoTra.PeldevioTextBox peldevioTextBoxName;
        private ZalnoTra.PeldevioTextBox peldevioTextBoxSurname;
        private ZalnoTra.PeldevioTextBox peldevioTextBoxEmail;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// The Click handlers for all three buttons are wired in InitializeComponent, and the
        /// constructor also makes btnSave the AcceptButton.
        /// </summary>
        private System.Windows.Forms.Button btnSaveOpenProfile;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;

        private System.Windows.Forms.ToolTip toolTip1;
        private ZalnoTra.PeldevioTitle peldevioTitle1;
        /// <summary>
        /// Action: create the EmployeeNewForm
        /// </summary>
        public EmployeeNewForm(Form ParentForm)
        {
            // Order matters: controls must exist before LoadI18N sets their text, and
            // InitializeLabels must fill the string fields that LoadI18N reads.
            this.InitializeComponent();
            this.InitializeLabels();
            this.LoadI18N();

            // show icon
            this.Icon = global::Neo.Properties.Resources._16_USER_ADD_ICO;

            // tag form
            this.Tag = "EmployeeNewForm";

            // set title
            this.Text = Program.AppName;

            // set properties
            this.peldevioTextBoxName.MaxLength = 50;
            // These limits replace the 32767 set in InitializeComponent, so they only hold because
            // they run after it.
            this.peldevioTextBoxSurname.MaxLength = 80;
            this.peldevioTextBoxEmail.MaxLength = 70;

            // set focus
            this.peldevioTextBoxName.Focus();
            // Select makes the name box the form's active control, so it has the caret when the
            // form first appears; Focus alone has no effect while the form is still hidden.
            this.peldevioTextBoxName.Select();

            // Used later in two places: btnSave_Click walks its MdiChildren, and
            // CreateEmployeeCard assigns it as the profile's MdiParent.
            this._parent = ParentForm;

            // Enter triggers the plain save, which keeps the form open for the next entry; it
            // never takes the open-profile path.
            this.AcceptButton = this.btnSave;

        }

        /// <summary>
        /// Action: Initialize form labels
        /// </summary>
        private void InitializeLabels()
        {
            // load i18n
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {


                EmployeeNewForm_lbl_lblTitle = rm.GetString("EmployeeNewForm_lbl_lblTitle");
                EmployeeNewForm_lbl_lblName = rm.GetString("EmployeeNewForm_lbl_lblName");
                EmployeeNewForm_lbl_lblSurname = rm.GetString("EmployeeNewForm_lbl_lblSurname");
                EmployeeNewForm_lbl_lblEmail = rm.GetString("EmployeeNewForm_lbl_lblEmail");
                EmployeeNewForm_btn_btnCancel = rm.GetString("EmployeeNewForm_btn_btnCancel");
                EmployeeNewForm_btn_btnCancel_Tooltip = rm.GetString("EmployeeNewForm_btn_btnCancel_Tooltip");
                EmployeeNewForm_btn_btnSave = rm.GetString("EmployeeNewForm_btn_btnSave");
                EmployeeNewForm_btn_btnSave_Tooltip = rm.GetString("EmployeeNewForm_btn_btnSave_Tooltip");
                EmployeeNewForm_btn_btnSaveOpenProfile = rm.GetString("EmployeeNewForm_btn_btnSaveOpenProfile");
                EmployeeNewForm_btn_btnSaveOpenProfile_Tooltip = rm.GetString("EmployeeNewForm_btn_btnSaveOpenProfile_Tooltip");
                EmployeeNewForm_str_strSaveOK = rm.GetString("EmployeeNewForm_str_strSaveOK"); 
                EmployeeNewForm_groupBox_lblTitle = rm.GetString("EmployeeNewForm_groupBox_lblTitle"); 
                EmployeeNewForm_str_strSaveFAIL = rm.GetString("EmployeeNewForm_str_strSaveFAIL"); 
                EmployeeNewForm_lbl_lblTitle2 = rm.GetString("EmployeeNewForm_lbl_lblTitle2");
                EmployeeNewForm_lbl_lblSubtitle = rm.GetString("EmployeeNewForm_lbl_lblSubtitle");
                EmployeeNewForm_str_strFillAllFields = rm.GetString("EmployeeNewForm_str_strFillAllFields");
                EmployeeNewForm_str_strErrorMaxEmployeesReached = rm.GetString("EmployeeNewForm_str_strErrorMaxEmployeesReached");
                EmployeeNewForm_str_strFraudulentAttempt = rm.GetString("EmployeeNewForm_str_strFraudulentAttempt");                    
            }
        }

        /// <summary>
        /// Action: Initialize form labels
        /// </summary>
        private void LoadI18N()
        {
            // The constructor assigns Program.AppName to Text after this call returns, so the
            // application name replaces this caption.
            this.Text = EmployeeNewForm_lbl_lblTitle;
            this.peldevioTitle1.Title = EmployeeNewForm_lbl_lblTitle2;
            this.peldevioTitle1.Subtitle = EmployeeNewForm_lbl_lblSubtitle;
            this.peldevioTextBoxName.Label = EmployeeNewForm_lbl_lblName;
            this.peldevioTextBoxSurname.Label = EmployeeNewForm_lbl_lblSurname;
            this.peldevioTextBoxEmail.Label = EmployeeNewForm_lbl_lblEmail;
            this.ultraGroupBox1.Text = EmployeeNewForm_groupBox_lblTitle;

            this.btnCancel.Text = EmployeeNewForm_btn_btnCancel;
            this.btnSave.Text = EmployeeNewForm_btn_btnSave;
            this.btnSaveOpenProfile.Text = EmployeeNewForm_btn_btnSaveOpenProfile;

            // The shared toolTip1 belongs to the components container, so Dispose releases it
            // together with the form.
            this.toolTip1.SetToolTip(btnCancel, EmployeeNewForm_btn_btnCancel_Tooltip);
            this.toolTip1.SetToolTip(btnSave, EmployeeNewForm_btn_btnSave_Tooltip);
            this.toolTip1.SetToolTip(btnSaveOpenProfile, EmployeeNewForm_btn_btnSaveOpenProfile_Tooltip);
        }

        /// <summary>
        /// Action: Cancel creation of new employee
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeNewForm.btnCancel_Click", Log.DEBUG);

            // close
            this.Close();
        }

        /// <summary>
        /// Action: Save employee
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeNewForm.btnSave_Click", Log.DEBUG);

            // check inputs
            if (this.peldevioTextBoxName.Text.TrimStart().Length == 0 ||
                this.peldevioTextBoxSurname.Text.TrimStart().Length == 0
                )

            {
                // information is missing
                NeoMessage.ShowInfo(Program.AppName, EmployeeNewForm_str_strFillAllFields);

                // do not continue
                return;
            }

            #region check number of employees

            // The count and the limit are read in their own session, which is disposed before the
            // insert session opens.
            int intCurrentEmployees;
            Gen_SystemOption gensyAux;
            using (NHSession session = new NHSession())
            {
                intCurrentEmployees = new Orh_Emp_EmployeeDao().CountActiveEmployees();
                // The same option key is read in btnSaveOpenProfile_Click. Its Value holds the
                // encrypted limit, not a plain number.
                gensyAux = new Gen_SystemOptionDao().Load("CALNEREN_MAXEMPLOYEES");
            }

            // The stored limit is decrypted before use. Any result that does not parse as an int
            // stops the save with the tampering message, and nothing is inserted.
            string intMaxEmployees = RijndaelMethod.Decrypt(gensyAux.Value, "YOUR_LICENSE_DECRYPTION_KEY");
            int intMaxEmployeesValue;
            // With a decrypted "50", intMaxEmployeesValue becomes 50. The limit message shows the
            // decrypted string itself, not the parsed int.
            if (!int.TryParse(intMaxEmployees, out intMaxEmployeesValue))
            {
                // suspicion of fraudulent activity
                NeoMessage.ShowError(Program.AppName, EmployeeNewForm_str_strFraudulentAttempt);

                // do not continue
                return;
            }

            // The limit is inclusive. With a limit of 50, the save goes ahead at 49 active
            // employees and is refused at 50.
            if (intCurrentEmployees >= intMaxEmployeesValue)
            {
                // max number of employees reached
                NeoMessage.ShowInfo(Program.AppName, EmployeeNewForm_str_strErrorMaxEmployeesReached.Replace("$1", intMaxEmployees));

                // do not continue
                return;
            }
            #endregion

            // The flag is set inside the session and checked after it is disposed, so any error
            // message appears with no session open.
            bool boSaveError = false;        
            Orh_Emp_Employee emp;
            using (NHSession session = new NHSession())
            {
                // insert

                emp = new Orh_Emp_Employee();
                // Text is stored exactly as typed. The emptiness check above trimmed only a copy,
                // so leading and trailing spaces are kept. Email is not checked at all and may be
                // empty.
                emp.Name = this.peldevioTextBoxName.Text;
                emp.Surname = this.peldevioTextBoxSurname.Text;
                emp.Email = this.peldevioTextBoxEmail.Text;
                // The counted total is read in a separate session before this insert opens its
                // own.
                emp.Status = 'A';
                emp.Code = "";

                // A null result from Insert is the only failure signal checked here.
                if (new Orh_Emp_EmployeeDao().Insert(emp) == null)
                    boSaveError = true;
            }
            
            // check result
            if (boSaveError)
            {
                // error    
                NeoMessage.ShowError(Program.AppName, EmployeeNewForm_str_strSaveFAIL);

                // The form stays open with the typed values untouched, so the user can correct the
                // entry and try again.
                Log.Write("EmployeeNewForm.btnSave_Click: Error al insertar nuevo empleado", Log.ERROR);
                // do not continue
                return;
            }


            // emp.ID is read after the session has been disposed, so it has to be assigned during
            // Insert.
            Log.Write("EmployeeNewForm.btnSave_Click: new employee created with empID=" + emp.ID, Log.DEBUG);

            // refresh Employee Struct Form
            foreach (Form frm in _parent.MdiChildren)
                if (frm.Tag.ToString() == "N0101")
                {
                    ((EmployeeStruct)frm).RefreshEmployeeStructForm();
                    // Only the first child tagged "N0101" is refreshed. If no such window is open,
                    // nothing is refreshed, and the save is still reported as successful.
                    break;
                }
            

            // Saved ok
            NeoMessage.ShowInfo(Program.AppName, EmployeeNewForm_str_strSaveOK);

            // reset controls
            this.peldevioTextBoxName.Text = "";
            this.peldevioTextBoxSurname.Text = "";
            this.peldevioTextBoxEmail.Text = "";

            // focus
            this.peldevioTextBoxName.Focus();
            // Focus returns to the first field for the next entry, and Enter still maps to this
            // handler through AcceptButton.
            this.peldevioTextBoxName.Select();
        }

        /// <summary>
        /// Action: Save and open employee card
        /// </summary>
        private void btnSaveOpenProfile_Click(object sender, EventArgs e)
        {
            // Runs the same input check, limit check and insert as btnSave_Click. It then passes
            // the employee to CreateEmployeeCard instead of clearing the fields, and it does not
            // refresh the "N0101" window.
            Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click", Log.DEBUG);

            // check inputs
            if (this.peldevioTextBoxName.Text.TrimStart().Length == 0 ||
                this.peldevioTextBoxSurname.Text.TrimStart().Length == 0
                )

            {
                // information is missing
                NeoMessage.ShowInfo(Program.AppName, EmployeeNewForm_str_strFillAllFields);

                // do not continue
                return;
            }

            #region check number of employees

            int intCurrentEmployees;
            Gen_SystemOption gensyAux;
            using (NHSession session = new NHSession())
            {
                intCurrentEmployees = new Orh_Emp_EmployeeDao().CountActiveEmployees();
                gensyAux = new Gen_SystemOptionDao().Load("CALNEREN_MAXEMPLOYEES");
            }

            // Same limit check as the plain save. Both paths must change together.
            string intMaxEmployees = RijndaelMethod.Decrypt(gensyAux.Value, "YOUR_LICENSE_DECRYPTION_KEY");
            int intMaxEmployeesValue;
            if (!int.TryParse(intMaxEmployees, out intMaxEmployeesValue))
            {
                // suspicion of fraudulent activity
                NeoMessage.ShowError(Program.AppName, EmployeeNewForm_str_strFraudulentAttempt);

                // do not continue
                return;
            }

            if (intCurrentEmployees >= intMaxEmployeesValue)
            {
                // max number of employees reached
                NeoMessage.ShowInfo(Program.AppName, EmployeeNewForm_str_strErrorMaxEmployeesReached.Replace("$1", intMaxEmployees));

                // do not continue
                return;
            }
            #endregion

            bool boSaveError = false;            

            Orh_Emp_Employee emp;
            using (NHSession session = new NHSession())
            {
                // insert

                emp = new Orh_Emp_Employee();
                emp.Name = this.peldevioTextBoxName.Text;
                emp.Surname = this.peldevioTextBoxSurname.Text;
                emp.Email = this.peldevioTextBoxEmail.Text;
                emp.Status = 'A';
                emp.Code = "";

                // As in the plain save, only a null returned by Insert counts as a failure.
                if (new Orh_Emp_EmployeeDao().Insert(emp) == null)
                    boSaveError = true;
            }
            
            // check result
            if (boSaveError)
            {
                // error
                NeoMessage.ShowError(Program.AppName, EmployeeNewForm_str_strSaveFAIL);

                // Unlike the plain save, a failed insert here closes the form, so the typed values
                // are lost.
                Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click: Error al insertar nuevo empleado", Log.ERROR);

                // close this form
                this.Close();
                                
                // do not continue
                return;
            }

            // emp.ID is read here after its session is disposed, and CreateEmployeeCard also
            // builds the profile's tag from it.
            Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click: new employee created with empID=" + emp.ID, Log.DEBUG);

            // create employee card
            this.CreateEmployeeCard(emp);

            // close and say that all went well
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            // DialogResult is set to Yes even when CreateEmployeeCard returned without opening
            // anything. Closing this form leaves the profile open, because the profile's MdiParent
            // is _parent and not this form.
            this.Close();
        }

        /// <summary>
        /// Opens the saved employee's profile as a maximized MDI child of _parent. It shows nothing
        /// if MDIMain reports too many open tabs.
        /// </summary>
        private void CreateEmployeeCard(Orh_Emp_Employee emp)
        {
            EmployeeForm employeeForm;
            string strFormID;
            string strSURNAMEandNAME;

            // check if we have not reached the max number of tabs opened simultaneously
            foreach (Form frm in Application.OpenForms)
            {
                // Every open MDIMain is checked, and any one of them reporting the tab limit stops
                // the profile from being created.
                if (frm is MDIMain)
                {
                    MDIMain m = (MDIMain)frm;
                    // The return is silent, and the caller cannot tell that no profile was opened.
                    if (m.MaxTabsOpenedReached())
                        return; // do not continue
                }
            }

            // create employee form            
            strFormID = "EmployeeForm-" + emp.ID;
            // A surname of "Smith" and a name of "Anna" give the caption "Smith, Anna".
            strSURNAMEandNAME = emp.Surname + ", " + emp.Name;

            // The same instance that was just inserted is handed to the profile, together with its
            // assigned ID.
            employeeForm = new EmployeeForm(emp);
            // Windows Forms throws if _parent is not an MDI container.
            employeeForm.MdiParent = this._parent;
            employeeForm.WindowState = FormWindowState.Maximized;
            employeeForm.Text = strSURNAMEandNAME;
            // For an ID of 17, the tag is "EmployeeForm-17".
            employeeForm.Tag = strFormID;
            // Show is non-modal, so control comes straight back and the caller goes on to close
            // this form.
            employeeForm.Show();
        }

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Disposes the components container, which owns toolTip1, before the base Form disposes
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed 372 by 293 window with the title strip docked at the top, the
        /// three text boxes inside the group box, and the three buttons below it. The placeholder
        /// texts set here, such as "btnSave" and "lblName", are replaced later by LoadI18N.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmployeeNewForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveOpenProfile = new System.Windows.Forms.Button();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.peldevioTextBoxName = new ZalnoTra.PeldevioTextBox();
            this.peldevioTextBoxSurname = new ZalnoTra.PeldevioTextBox();
            this.peldevioTextBoxEmail = new ZalnoTra.PeldevioTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.peldevioTitle1 = new ZalnoTra.PeldevioTitle();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(279, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(13, 222);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveOpenProfile
            // 
            this.btnSaveOpenProfile.Location = new System.Drawing.Point(124, 222);
            this.btnSaveOpenProfile.Name = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.Size = new System.Drawing.Size(118, 23);
            this.btnSaveOpenProfile.TabIndex = 4;
            this.btnSaveOpenProfile.Text = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.UseVisualStyleBackColor = true;
            this.btnSaveOpenProfile.Click += new System.EventHandler(this.btnSaveOpenProfile_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.peldevioTextBoxName);
            this.ultraGroupBox1.Controls.Add(this.peldevioTextBoxSurname);
            this.ultraGroupBox1.Controls.Add(this.peldevioTextBoxEmail);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 81);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(341, 117);
            this.ultraGroupBox1.TabIndex = 6;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // peldevioTextBoxName
            // 
            this.peldevioTextBoxName.BackColor = System.Drawing.Color.Transparent;
            this.peldevioTextBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.peldevioTextBoxName.HorizontalMultilineLayout = true;
            this.peldevioTextBoxName.Label = "lblName";
            this.peldevioTextBoxName.LabelWidth = 81;
            this.peldevioTextBoxName.Location = new System.Drawing.Point(14, 22);
            this.peldevioTextBoxName.Margin = new System.Windows.Forms.Padding(0);
            this.peldevioTextBoxName.MaxLength = 32767;
            this.peldevioTextBoxName.MinimumSize = new System.Drawing.Size(0, 23);
            this.peldevioTextBoxName.Multiline = false;
            this.peldevioTextBoxName.Name = "peldevioTextBoxName";
            this.peldevioTextBoxName.PasswordBox = false;
            this.peldevioTextBoxName.ReadOnly = false;
            this.peldevioTextBoxName.Size = new System.Drawing.Size(314, 23);
            this.peldevioTextBoxName.TabIndex = 0;
            // 
            // peldevioTextBoxSurname
            // 
            this.peldevioTextBoxSurname.BackColor = System.Drawing.Color.Transparent;
            this.peldevioTextBoxSurname.Font = new System.Drawing.Font("Tahoma", 8F);
            this.peldevioTextBoxSurname.HorizontalMultilineLayout = true;
            this.peldevioTextBoxSurname.Label = "lblSurname";
            this.peldevioTextBoxSurname.LabelWidth = 81;
            this.peldevioTextBoxSurname.Location = new System.Drawing.Point(14, 52);
            this.peldevioTextBoxSurname.Margin = new System.Windows.Forms.Padding(0);
            this.peldevioTextBoxSurname.MaxLength = 32767;
            this.peldevioTextBoxSurname.MinimumSize = new System.Drawing.Size(0, 23);
            this.peldevioTextBoxSurname.Multiline = false;
            this.peldevioTextBoxSurname.Name = "peldevioTextBoxSurname";
            this.peldevioTextBoxSurname.PasswordBox = false;
            this.peldevioTextBoxSurname.ReadOnly = false;
            this.peldevioTextBoxSurname.Size = new System.Drawing.Size(314, 23);
            this.peldevioTextBoxSurname.TabIndex = 1;
            // 
            // peldevioTextBoxEmail
            // 
            this.peldevioTextBoxEmail.BackColor = System.Drawing.Color.Transparent;
            this.peldevioTextBoxEmail.Font = new System.Drawing.Font("Tahoma", 8F);
            this.peldevioTextBoxEmail.HorizontalMultilineLayout = true;
            this.peldevioTextBoxEmail.Label = "lblEmail";
            this.peldevioTextBoxEmail.LabelWidth = 81;
            this.peldevioTextBoxEmail.Location = new System.Drawing.Point(14, 82);
            this.peldevioTextBoxEmail.Margin = new System.Windows.Forms.Padding(0);
            this.peldevioTextBoxEmail.MaxLength = 32767;
            this.peldevioTextBoxEmail.MinimumSize = new System.Drawing.Size(0, 23);
            this.peldevioTextBoxEmail.Multiline = false;
            this.peldevioTextBoxEmail.Name = "peldevioTextBoxEmail";
            this.peldevioTextBoxEmail.PasswordBox = false;
            this.peldevioTextBoxEmail.ReadOnly = false;
            this.peldevioTextBoxEmail.Size = new System.Drawing.Size(314, 23);
            this.peldevioTextBoxEmail.TabIndex = 2;
            // 
            // peldevioTitle1
            // 
            this.peldevioTitle1.BackColor = System.Drawing.Color.White;
            this.peldevioTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.peldevioTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.peldevioTitle1.Location = new System.Drawing.Point(0, 0);
            this.peldevioTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.peldevioTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.peldevioTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.peldevioTitle1.Name = "peldevioTitle1";
            this.peldevioTitle1.Size = new System.Drawing.Size(366, 60);
            this.peldevioTitle1.Subtitle = "lblSubtitle";
            this.peldevioTitle1.TabIndex = 7;
            this.peldevioTitle1.TabStop = false;
            this.peldevioTitle1.Title = "lblTitle";
            // 
            // EmployeeNewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(366, 261);
            this.Controls.Add(this.peldevioTitle1);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.btnSaveOpenProfile);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(372, 293);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(372, 293);
            this.Name = "EmployeeNewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EmployeeNewForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
