/*
 * Lets the user create a job in a hierarchical job structure, or edit the name and department flag
 * of an existing one. One of three constructors builds the form, sets the mode through
 * _creatingNewJob and shows the parent job's name. The save button checks the name and routes to
 * CreateNewJob or EditJob, which write through the job DAOs inside an NHSession. After a write,
 * the matching open JobStruct MDI child of the parent form is refreshed and keeps its selection.
 * The parent search button opens a TreeDialog whose accept event replaces _parentJobID, which only
 * CreateNewJob reads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using NeoUtils;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Neo.forms.orh.tree;
using ZalnoTra;

using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.util;
using integradbaccess.Domain;

namespace Neo.forms.orh.job
{
    public class JobEditForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resource manager over the "labels" assembly; it is created in InitializeLabels and used
        /// only to fill the localized string fields below.
        /// </summary>
        private ResourceManager rm = null;

        // proyecto
        private string JobEditFormProject_lbl_lblTitle;
        /// <summary>
        /// Localized texts are filled by InitializeLabels and applied to controls by LoadI18N;
        /// ResourceManager.GetString gives null for a missing key, so a missing key leaves its
        /// field null.
        /// </summary>
        private string JobEditFormProject_lbl_lblName;
        private string JobEditFormProject_btn_btnCancel;
        private string JobEditFormProject_btn_btnCancel_Tooltip;
        private string JobEditFormProject_btn_btnSave;
        private string JobEditFormProject_btn_btnSave_Tooltip;
        private string JobEditFormProject_btn_btnSaveOpenProfile;
        private string JobEditFormProject_btn_btnSaveOpenProfile_Tooltip;
        private string JobEditFormProject_str_strSaveOK;
        private string JobEditFormProject_str_strSaveFAIL;
        private string JobEditFormProject_groupBox_lblTitle;
        private string JobEditFormProject_lbl_lblTitle2;
        private string JobEditFormProject_lbl_lblSubtitle;
        private string JobEditFormProject_str_strFillAllFields;
        private string JobEditFormProject_str_strOnlyOneRootAllowed;
        private string JobEditFormProject_cb_cbDepartment;
        private string JobEditFormProject_lbl_lblJobParentName;
        private string JobEditFormProject_str_strCantAddChildDueToParentHasEmployees;
        private string JobEditFormProject_btn_btnChooseJobParent;
        private string JobEditFormProject_btn_btnChooseJobParent_Tooltip;


        private System.ComponentModel.IContainer components;
        private NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private ZalnoTra.NeoTextBox neoTextBoxName;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSaveOpenProfile;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbDepartment;
        private string JobEditForm_str_strEditOK;
        private System.Windows.Forms.Button btnChooseJobParent;
        private System.Windows.Forms.TextBox tbParentJob;
        private System.Windows.Forms.Label lblParentJob;
        /// <summary>
        /// Main form whose MdiChildren are searched after saving to refresh an open job structure
        /// window; it is set in every constructor path that builds the form.
        /// </summary>
        private Form _parent;
        /// <summary>
        /// Job under which a new job is created. Above zero, it is looked up to show the parent's
        /// name; zero creates the job without a parent. It is replaced when the user picks a job in
        /// the tree dialog.
        /// </summary>
        private int _parentJobID;
        /// <summary>
        /// Job being edited; it is set only by the edit branch of the third constructor, and
        /// EditJob reads it only for its ID.
        /// </summary>
        private Orh_Job_Job _job;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseńador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobEditForm));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tbParentJob = new System.Windows.Forms.TextBox();
            this.lblParentJob = new System.Windows.Forms.Label();
            this.btnChooseJobParent = new System.Windows.Forms.Button();
            this.cbDepartment = new System.Windows.Forms.CheckBox();
            this.neoTextBoxName = new ZalnoTra.NeoTextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveOpenProfile = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tbParentJob);
            this.ultraGroupBox1.Controls.Add(this.lblParentJob);
            this.ultraGroupBox1.Controls.Add(this.btnChooseJobParent);
            this.ultraGroupBox1.Controls.Add(this.cbDepartment);
            this.ultraGroupBox1.Controls.Add(this.neoTextBoxName);
            this.ultraGroupBox1.Location = new System.Drawing.Point(13, 81);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(375, 136);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "ultraGroupBox1";
            // 
            // tbParentJob
            // 
            this.tbParentJob.Location = new System.Drawing.Point(100, 93);
            this.tbParentJob.Name = "tbParentJob";
            this.tbParentJob.Size = new System.Drawing.Size(239, 21);
            this.tbParentJob.TabIndex = 5;
            // 
            // lblParentJob
            // 
            this.lblParentJob.AutoSize = true;
            this.lblParentJob.Location = new System.Drawing.Point(13, 96);
            this.lblParentJob.Name = "lblParentJob";
            this.lblParentJob.Size = new System.Drawing.Size(66, 13);
            this.lblParentJob.TabIndex = 4;
            this.lblParentJob.Text = "lblParentJob";
            // 
            // btnChooseJobParent
            // 
            this.btnChooseJobParent.Image = global::Neo.Properties.Resources._16_SEARCH;
            this.btnChooseJobParent.Location = new System.Drawing.Point(342, 92);
            this.btnChooseJobParent.Name = "btnChooseJobParent";
            this.btnChooseJobParent.Size = new System.Drawing.Size(22, 22);
            this.btnChooseJobParent.TabIndex = 2;
            this.btnChooseJobParent.UseVisualStyleBackColor = true;
            this.btnChooseJobParent.Click += new System.EventHandler(this.btnChooseJobParent_Click);
            // 
            // cbDepartment
            // 
            this.cbDepartment.AutoSize = true;
            this.cbDepartment.Location = new System.Drawing.Point(100, 62);
            this.cbDepartment.Name = "cbDepartment";
            this.cbDepartment.Size = new System.Drawing.Size(77, 17);
            this.cbDepartment.TabIndex = 1;
            this.cbDepartment.Text = "checkBox1";
            this.cbDepartment.UseVisualStyleBackColor = true;
            // 
            // neoTextBoxName
            // 
            this.neoTextBoxName.BackColor = System.Drawing.Color.Transparent;
            this.neoTextBoxName.ContentColor = System.Drawing.SystemColors.Window;
            this.neoTextBoxName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTextBoxName.HorizontalMultilineLayout = true;
            this.neoTextBoxName.IsRequired = false;
            this.neoTextBoxName.Label = "lblName";
            this.neoTextBoxName.LabelWidth = 83;
            this.neoTextBoxName.Location = new System.Drawing.Point(16, 36);
            this.neoTextBoxName.Margin = new System.Windows.Forms.Padding(0);
            this.neoTextBoxName.MaxLength = 32767;
            this.neoTextBoxName.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoTextBoxName.Multiline = false;
            this.neoTextBoxName.Name = "neoTextBoxName";
            this.neoTextBoxName.PasswordBox = false;
            this.neoTextBoxName.ReadOnly = false;
            this.neoTextBoxName.Size = new System.Drawing.Size(346, 23);
            this.neoTextBoxName.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(232, 242);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveOpenProfile
            // 
            this.btnSaveOpenProfile.Location = new System.Drawing.Point(13, 242);
            this.btnSaveOpenProfile.Name = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.Size = new System.Drawing.Size(118, 23);
            this.btnSaveOpenProfile.TabIndex = 3;
            this.btnSaveOpenProfile.Text = "btnSaveOpenProfile";
            this.btnSaveOpenProfile.UseVisualStyleBackColor = true;
            this.btnSaveOpenProfile.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.neoTitle1.Size = new System.Drawing.Size(400, 60);
            this.neoTitle1.Subtitle = "Introduce los datos del nuevo puesto";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            this.neoTitle1.TitleImage = null;
            // 
            // JobEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(400, 278);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveOpenProfile);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 300);
            this.Name = "JobEditFormProject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JobNewForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 'X' marks that no status was passed in, which is the case only with the first
        /// constructor; CreateNewJob then stores 'A'.
        /// </summary>
        char _status = 'X';
        /// <summary>
        /// Chooses between CreateNewJob and EditJob on save; only the third constructor can set it
        /// to false.
        /// </summary>
        bool _creatingNewJob = true;

        /// <summary>
        /// Create mode with the default status: _status stays 'X', the parent text box is left
        /// empty and the search button stays enabled as the designer set it. InitializeLabels must
        /// run before LoadI18N, which copies the fields it fills, and the Text set afterwards
        /// replaces the localized window title with the application name.
        /// </summary>
        public JobEditForm(Form ParentForm, int parentJobID)
        {
            _parentJobID = parentJobID;
            _creatingNewJob = true;

            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            this.Tag = "JobEditFormProjects";
            this.Text = Program.AppName;
            // Replaces the designer's limit of 32767, so names longer than 200 characters cannot
            // be typed.
            this.neoTextBoxName.MaxLength = 200;
            this.neoTextBoxName.Focus();
            _parent = ParentForm;
            // Pressing Enter in the form runs btnSave_Click, including its empty-name check.
            this.AcceptButton = btnSave;
        }

        /// <summary>
        /// Create mode with an explicit status; the parent text box is disabled, and the search
        /// button follows isEnabledAddParentJobButton.
        /// </summary>
        public JobEditForm(Form ParentForm, int parentJobID, char status, bool isEnabledAddParentJobButton)
        {
            _status = status;
            _parentJobID = parentJobID;
            _creatingNewJob = true;

            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            this.Tag = "JobEditFormProjects";
            this.Text = Program.AppName;
            this.neoTextBoxName.MaxLength = 200;
            this.neoTextBoxName.Focus();
            _parent = ParentForm;
            this.AcceptButton = btnSave;

            tbParentJob.Enabled = false;
            btnChooseJobParent.Enabled = isEnabledAddParentJobButton;
            // A positive ID is loaded in its own session only to show the parent's name; if the
            // load yields null, the box stays empty.
            if (parentJobID > 0)
            {
                using (NHSession session = new NHSession())
                {
                    Orh_Job_Job parentJob = new Orh_Job_JobDao().Load(parentJobID);
                    if (parentJob != null)
                        tbParentJob.Text = parentJob.Name;
                }
            }
            else
            {
                // Zero or a negative ID shows this root label instead of a job name.
                tbParentJob.Text = "ESTRUCTURA DE PUESTOS";
            }
        }


        /// <summary>
        /// Create or edit mode, chosen by creatingNewJob. In create mode it behaves like the
        /// four-argument constructor and ignores job. In edit mode with a non-null job, the form is
        /// built the same way, prefilled from job and titled for editing. With a null job, only an
        /// info message is shown and InitializeComponent is not called.
        /// </summary>
        public JobEditForm(Form ParentForm, int parentJobID, Orh_Job_Job job, char status, bool isEnabledAddParentJobButton, bool creatingNewJob)
        {
            _creatingNewJob = creatingNewJob;

            if (creatingNewJob)
            {
                _status = status;
                _parentJobID = parentJobID;

                InitializeComponent();
                InitializeLabels();
                LoadI18N();

                this.Tag = "JobEditFormProjects";
                this.Text = Program.AppName;
                this.neoTextBoxName.MaxLength = 200;
                this.neoTextBoxName.Focus();
                _parent = ParentForm;
                this.AcceptButton = btnSave;

                tbParentJob.Enabled = false;
                btnChooseJobParent.Enabled = isEnabledAddParentJobButton;
                if (parentJobID > 0)
                {
                    using (NHSession session = new NHSession())
                    {
                        Orh_Job_Job parentJob = new Orh_Job_JobDao().Load(parentJobID);
                        if (parentJob != null)
                            tbParentJob.Text = parentJob.Name;
                    }
                }
                else
                {
                    tbParentJob.Text = "ESTRUCTURA DE PUESTOS";
                }
            }
            else
            {
                if (job != null)
                {
                    _job = job;
                    _status = status;
                    _parentJobID = parentJobID;

                    InitializeComponent();
                    InitializeLabels();
                    LoadI18N();

                    this.Tag = "JobEditFormProjects";
                    this.Text = Program.AppName;
                    this.neoTextBoxName.MaxLength = 200;
                    this.neoTextBoxName.Focus();
                    _parent = ParentForm;
                    this.AcceptButton = btnSave;

                    tbParentJob.Enabled = false;
                    btnChooseJobParent.Enabled = isEnabledAddParentJobButton;
                    if (parentJobID > 0)
                    {
                        using (NHSession session = new NHSession())
                        {
                            Orh_Job_Job parentJob = new Orh_Job_JobDao().Load(parentJobID);
                            if (parentJob != null)
                                tbParentJob.Text = parentJob.Name;
                        }
                    }
                    else
                    {
                        tbParentJob.Text = "ESTRUCTURA DE PUESTOS";
                    }

                    // The prefill comes from the passed object, not from the database; EditJob
                    // reloads the row by ID before saving.
                    neoTextBoxName.Text = job.Name;

                    if (job.Department)
                        cbDepartment.CheckState = CheckState.Checked;
                    else
                        cbDepartment.CheckState = CheckState.Unchecked;

                    // These fixed texts are set after LoadI18N, so they replace the localized
                    // create-mode title and subtitle.
                    neoTitle1.Subtitle = "Puedes editar los datos del puesto.";
                    neoTitle1.Title = "Editar puesto";
                }
                else
                {
                    NeoMessage.ShowInfo(Program.AppName, "Error abriendo el formulario de edición del puesto.");
                }
            }
        }

        #region Language

        /// <summary>
        /// Loads the assembly named "labels" and reads each key into its matching field, looked up
        /// for the current UI culture.
        /// </summary>
        private void InitializeLabels()
        {
            rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                // proyecto
                JobEditFormProject_lbl_lblTitle = rm.GetString("JobEditFormProject_lbl_lblTitle");
                JobEditFormProject_lbl_lblName = rm.GetString("JobEditFormProject_lbl_lblName");
                JobEditFormProject_btn_btnCancel = rm.GetString("JobEditFormProject_btn_btnCancel");
                JobEditFormProject_btn_btnCancel_Tooltip = rm.GetString("JobEditFormProject_btn_btnCancel_Tooltip");
                JobEditFormProject_btn_btnSave = rm.GetString("JobEditFormProject_btn_btnSave");
                JobEditFormProject_btn_btnSave_Tooltip = rm.GetString("JobEditFormProject_btn_btnSave_Tooltip");
                JobEditFormProject_btn_btnSaveOpenProfile = rm.GetString("JobEditFormProject_btn_btnSaveOpenProfile");
                JobEditFormProject_btn_btnSaveOpenProfile_Tooltip = rm.GetString("JobEditFormProject_btn_btnSaveOpenProfile_Tooltip");
                JobEditFormProject_str_strSaveOK = rm.GetString("JobEditFormProject_str_strSaveOK");
                JobEditFormProject_str_strSaveFAIL = rm.GetString("JobEditFormProject_str_strSaveFAIL");
                JobEditFormProject_groupBox_lblTitle = rm.GetString("JobEditFormProject_groupBox_lblTitle");
                JobEditFormProject_lbl_lblTitle2 = rm.GetString("JobEditFormProject_lbl_lblTitle2");
                JobEditFormProject_lbl_lblSubtitle = rm.GetString("JobEditFormProject_lbl_lblSubtitle");
                JobEditFormProject_str_strFillAllFields = rm.GetString("JobEditFormProject_str_strFillAllFields");
                JobEditFormProject_str_strOnlyOneRootAllowed = rm.GetString("JobEditFormProject_str_strOnlyOneRootAllowed");
                JobEditFormProject_cb_cbDepartment = rm.GetString("JobEditFormProject_cb_cbDepartment");
                JobEditFormProject_lbl_lblJobParentName = rm.GetString("JobEditFormProject_lbl_lblJobParentName");
                JobEditFormProject_str_strCantAddChildDueToParentHasEmployees = rm.GetString("JobEditFormProject_str_strCantAddChildDueToParentHasEmployees");
                JobEditFormProject_btn_btnChooseJobParent_Tooltip = rm.GetString("JobEditFormProject_btn_btnChooseJobParent_Tooltip");

                // The field named JobEditForm_str_strEditOK is filled from the key with the
                // JobEditFormProject prefix; EditJob shows it after an update.
                JobEditForm_str_strEditOK = rm.GetString("JobEditFormProject_str_strEditOK"); // proyecto
            }
        }

        /// <summary>
        /// Overwrites the designer placeholder texts and sets the tooltips; each control it touches
        /// must already exist, so it runs after InitializeComponent.
        /// </summary>
        private void LoadI18N()
        {
            // proyecto
            this.Text = JobEditFormProject_lbl_lblTitle;
            this.neoTitle1.Title = JobEditFormProject_lbl_lblTitle2;
            this.neoTitle1.Subtitle = JobEditFormProject_lbl_lblSubtitle;
            this.neoTextBoxName.Label = JobEditFormProject_lbl_lblName;
            this.lblParentJob.Text = JobEditFormProject_lbl_lblJobParentName;
            this.btnCancel.Text = JobEditFormProject_btn_btnCancel;
            this.btnSave.Text = JobEditFormProject_btn_btnSave;
            this.btnSaveOpenProfile.Text = JobEditFormProject_btn_btnSaveOpenProfile;
            this.ultraGroupBox1.Text = JobEditFormProject_groupBox_lblTitle;
            this.cbDepartment.Text = JobEditFormProject_cb_cbDepartment;
            this.toolTip1.SetToolTip(this.btnCancel, JobEditFormProject_btn_btnCancel_Tooltip);
            this.toolTip1.SetToolTip(this.btnSave, JobEditFormProject_btn_btnSave_Tooltip);
            this.toolTip1.SetToolTip(this.btnSaveOpenProfile, JobEditFormProject_btn_btnSaveOpenProfile_Tooltip);
            this.toolTip1.SetToolTip(this.btnChooseJobParent, JobEditFormProject_btn_btnChooseJobParent_Tooltip);
        }

        #endregion Language

        #region methods
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("JobEditFormProject.btnCancel_Click", Log.DEBUG);
            // Setting DialogResult before Close lets a caller using ShowDialog see Cancel.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("JobEditFormProject.btnSave_Click", Log.DEBUG);

            // TrimStart makes a name of only spaces count as empty: "   " gives length 0, so the
            // message shows and nothing is saved.
            if (neoTextBoxName.Text.TrimStart().Length == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, JobEditFormProject_str_strFillAllFields);
                return;
            }

            if (_creatingNewJob)
                CreateNewJob();
            else
                EditJob();
        }

        /// <summary>
        /// Builds a job from the form and inserts it inside one NHSession; on success it refreshes
        /// the open structure window and reports OK. If the employee query for the parent returns
        /// more than one row, it shows a message, creates nothing and leaves DialogResult
        /// unchanged.
        /// </summary>
        public void CreateNewJob()
        {
            bool err = false;
            Orh_Job_Job job;
            using (NHSession session = new NHSession())
            {
                /* El puesto padre debe estar vacío
                 * si no hay datos, devuelve null
                 * */
                if (_parentJobID > 0)
                {
                    // Filter handed to ListByProperties, keyed by property path: the parent's ID,
                    // the type "EO" and a null EndDate.
                    System.Collections.Generic.Dictionary<string, object> ht = new System.Collections.Generic.Dictionary<string, object>();
                    // Recuperamos de la base de datos el padre
                    ht["ID.JobID"] = _parentJobID;
                    ht["ID.Type"] = "EO";
                    ht["EndDate"] = null;
                    System.Collections.Generic.List<R_Employee_Job> employees = new R_Employee_JobDao().ListByProperties(ht);
                    // With more than one matching row the insert is refused; returning inside the
                    // using block still disposes the session.
                    if (employees.Count > 1)
                    {
                        NeoMessage.ShowInfo(Program.AppName, JobEditFormProject_str_strCantAddChildDueToParentHasEmployees);
                        return;
                    }
                }
                // preparación del puesto
                job = new Orh_Job_Job();
                job.Name = neoTextBoxName.Text;
                // The first constructor leaves 'X', so its jobs get 'A'; the other constructors
                // pass their status through, so 'H' stays 'H'.
                if (_status != 'X')
                    job.Status = _status;
                else
                    job.Status = 'A';
                // Code is always stored as an empty string.
                job.Code = "";
                
                // Any non-zero ID loads the parent entity in the same session, so it can be
                // assigned as the job's Parent reference.
                if (_parentJobID != 0)
                {
                    Orh_Job_Job parent = new Orh_Job_JobDao().Load(_parentJobID);
                    job.Parent = parent;

                }
                else
                    job.Parent = null;

                if (cbDepartment.Checked)
                    job.Department = true;
                else
                    job.Department = false;

                // A null result from Insert counts as failure; the flag holds the error message
                // until the session has been disposed.
                if (new Orh_Job_JobDao().Insert(job) == null)
                {
                    err = true;
                }
            }


            if (err)
            {
                NeoMessage.ShowError(Program.AppName, JobEditFormProject_str_strSaveFAIL);
                Log.Write("JobEditFormProject.btnSave_Click: Error al insertar nuevo puesto", Log.ERROR);
                // Cancel is reported to the caller; on a form shown with ShowDialog, this also
                // closes it.
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                Log.Write("JobEditFormProject.btnSave_Click: new job created with jobID=" + job.ID, Log.DEBUG);

                // Si no estamos en postMode, se inserta sólo en la estructura activa
                if (job.Status == 'A')
                {
                    UltraTreeNode selectedNode;
                    // Only the first MDI child whose Tag is "N0201" is refreshed, cast to
                    // JobStruct; if none is open, nothing is refreshed.
                    foreach (Form form in this._parent.MdiChildren)
                    {
                        if (form.Tag.ToString() == "N0201")
                        {
                            // The selected node is read before RefreshTree rebuilds the tree, then
                            // passed back to SelectNode to restore the user's position.
                            selectedNode = ((JobStruct)form).GetSelectedNode();
                            ((JobStruct)form).RefreshTree();
                            ((JobStruct)form).RefreshList();
                            ((JobStruct)form).SelectNode(selectedNode);
                            break;
                        }
                    }
                }

                NeoMessage.ShowInfo(Program.AppName, JobEditFormProject_str_strSaveOK);
                // Clearing and refocusing the name box readies another entry if the form stays
                // open; setting OK closes it when it is shown modally.
                neoTextBoxName.Text = "";
                neoTextBoxName.Focus();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Reloads the job by _job.ID in a new session, applies the trimmed name and the department
        /// flag, and updates it. Status, code and parent are left as stored, and the parent chosen
        /// on the form is not used. Which structure window is refreshed afterwards depends on the
        /// stored status.
        /// </summary>
        public void EditJob()
        {
            Orh_Job_Job jobFromDB;
            

            // Recuperamos de la base de datos el puesto
            using (NHSession session = new NHSession())
            {
                jobFromDB = new Orh_Job_JobDao().Load(_job.ID);
                // Trim removes leading and trailing spaces here, whereas CreateNewJob stores the
                // text as typed.
                jobFromDB.Name = neoTextBoxName.Text.Trim();
                if (cbDepartment.Checked)
                    jobFromDB.Department = true;
                else
                    jobFromDB.Department = false;
                new Orh_Job_JobDao().Update(jobFromDB);
            }

            
            UltraTreeNode selectedNode;
            // Status 'A' refreshes the "N0201" window and 'H' refreshes the "N0202" window; any
            // other status refreshes none. Each is cast to JobStruct and keeps its selection as in
            // CreateNewJob.
            if (jobFromDB.Status == 'A')
            {
                foreach (Form form in this._parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0201")
                    {
                        selectedNode = ((JobStruct)form).GetSelectedNode();
                        ((JobStruct)form).RefreshTree();
                        ((JobStruct)form).RefreshList();
                        ((JobStruct)form).SelectNode(selectedNode);   
                        break;
                    }
                }
            }
            else if (jobFromDB.Status == 'H')
            {
                foreach (Form form in this._parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0202")
                    {
                        selectedNode = ((JobStruct)form).GetSelectedNode();
                        ((JobStruct)form).RefreshTree();
                        ((JobStruct)form).RefreshList();
                        ((JobStruct)form).SelectNode(selectedNode);
                        break;
                    }
                }
            }

            // The success message and the OK result come after the session has been closed.
            NeoMessage.ShowInfo(Program.AppName, JobEditForm_str_strEditOK);
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Opens the tree dialog modally over the active jobs structure, with descendant
        /// multi-checking disabled and the root checkable; accepted jobs arrive through the
        /// JobsAccepted event.
        /// </summary>
        private void btnChooseJobParent_Click(object sender, EventArgs e)
        {
            TreeDialog tree = new TreeDialog(TreeDialog.Type.ActiveJobsStructure);
            tree.MultiCheckingDescendantsEnabled = false;
            tree.SelectionType = SelectType.None;
            tree.AllowCheckRoot = true;
            tree.JobsAccepted += new TreeDialog.JobsAcceptHandler(MDITree_JobActiveNodesSelectedAccepted);
            tree.ShowDialog();
        }
        #endregion methods

        #region eventhandlers
        /// <summary>
        /// Applies the choice only when exactly one job was accepted. One job with ID 42 sets
        /// _parentJobID to 42 and shows its name; zero or several jobs leave the current parent
        /// unchanged.
        /// </summary>
        private void MDITree_JobActiveNodesSelectedAccepted(object sender, TreeDialog.TreeJobsSelectedEventArgs e)
        {
            if (e.SelectedJobs.Count == 1)
            {
                _parentJobID = e.SelectedJobs[0].ID;
                this.tbParentJob.Text = e.SelectedJobs[0].Name;
            }
        }
        #endregion eventhandlers
    }
}
