/*
 * Lets the user create a new job (puesto) as a child of a chosen parent job, or as a root when the
 * parent ID is zero or less, and store it through the Orh_Job_Job data access classes. The
 * constructors read localized texts from the "labels" resource assembly and fill in the parent
 * job's name; the chooser button can then replace the parent through a tree dialog. Both save
 * buttons run the same checks and insert, then refresh the matching job-structure MDI child of the
 * parent form. Save keeps the form open to add more jobs under the same parent.
 * Save-and-open-profile closes the form and opens a card for the new job.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ILOG.Diagrammer.GraphLayout;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTree;
using Neo.forms.application;
using Neo.forms.orh.tree;
using Neo.Properties;
using System.Reflection;
using System.Resources;
using integradbaccess;
using NeoUtils;
using integradbaccess.util;
using System.Collections.Generic;
using integradbaccess.DataAccess;


/// <summary>
/// JobNewForm
/// </summary>
namespace Neo.forms.orh.job
{
    /// <summary>
    /// Class JobNewForm
    /// </summary>
    public partial class JobNewForm : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// MDI host form: its MdiChildren are searched for the tree views to refresh, and it
        /// becomes the MdiParent of the opened job card.
        /// </summary>
        private Form _parent;
        /// <summary>
        /// Parent job ID; a value of zero or less means a root job with no parent. The chooser
        /// dialog can replace it before a save.
        /// </summary>
        private int _parentJobID;
        /// <summary>
        /// 'X' marks that no status was passed (first constructor), so saving falls back to status
        /// 'A'.
        /// </summary>
        private char _status = 'X';

        /// <summary>
        /// Resource manager over the "labels" assembly; the string fields below cache its texts for
        /// this form.
        /// </summary>
        private ResourceManager rm;
        private String JobNewForm_lbl_lblTitle;
        private String JobNewForm_lbl_lblName;
        private String JobNewForm_btn_btnCancel;
        private String JobNewForm_btn_btnCancel_Tooltip;
        private String JobNewForm_btn_btnSave;
        private String JobNewForm_btn_btnSave_Tooltip;
        private String JobNewForm_btn_btnSaveOpenProfile;
        private String JobNewForm_btn_btnSaveOpenProfile_Tooltip;
        private String JobNewForm_str_strSaveOK;
        private String JobNewForm_str_strSaveFAIL;
        private String JobNewForm_groupBox_lblTitle;
        private String JobNewForm_lbl_lblTitle2;
        private String JobNewForm_lbl_lblSubtitle;
        private String JobNewForm_str_strFillAllFields;
        private String JobNewForm_str_strOnlyOneRootAllowed;
        private String JobNewForm_cb_cbDepartment;
        private String JobNewForm_lbl_lblJobParentName;
        private String JobNewForm_str_strCantAddChildDueToParentHasEmployees;
        private String JobNewForm_btn_btnChooseJobParent;
        private String JobNewForm_btn_btnChooseJobParent_Tooltip;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public JobNewForm(Form ParentForm, int parentJobID)
        {
            // Set before InitializeComponent, but only the second constructor uses it to show the
            // parent's name.
            _parentJobID = parentJobID;
            InitializeComponent();
            // Must run before LoadI18N, which copies these cached strings onto the controls;
            // reversed, every control text would be null.
            InitializeLabels();
            LoadI18N();
            this.Tag = "JobNewForm";
            // Overrides the window title that LoadI18N just set from resources.
            this.Text = Program.AppName;
            // Limits the job name to 200 characters, replacing the designer's 32767.
            neoTextBoxName.MaxLength = 200;
            neoTextBoxName.Focus();

            _parent = ParentForm;

            // Pressing Enter triggers btnSave_Click.
            this.AcceptButton = btnSave;
        }


        /// <summary>
        /// Variant used when the caller fixes the new job's status and decides whether the parent
        /// can be changed.
        /// </summary>
        public JobNewForm(Form ParentForm, int parentJobID, char status, bool isEnabledAddParentJobButton)
        {
            _status = status;
            _parentJobID = parentJobID;
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            this.Tag = "JobNewForm";
            this.Text = Program.AppName;
            neoTextBoxName.MaxLength = 200;
            neoTextBoxName.Focus();

            _parent = ParentForm;

            this.AcceptButton = btnSave;
            // The parent text box is display-only; the parent can change only through
            // btnChooseJobParent and the tree dialog.
            tbParentJob.Enabled = false;
            btnChooseJobParent.Enabled = isEnabledAddParentJobButton;

            // A positive ID loads the parent to show its name. If Load returns null the box stays
            // empty. Zero or less shows the fixed root-structure caption.
            if (parentJobID > 0)
            {
                using (new NHSession())
                {
                    // The lookup runs inside an NHSession scope that is disposed when the using
                    // block ends.
                    Orh_Job_Job job = new Orh_Job_JobDao().Load(parentJobID);
                    if (job!=null)
                    {
                        tbParentJob.Text = job.Name;
                    }
 
                }
            }
            else
            {
                tbParentJob.Text = "ESTRUCTURA DE PUESTOS";
            }

            
        }

        #endregion Constructor

        #region Overrides

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created ToolTip and is disposed only on an explicit
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// Initialize the labels
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the satellite assembly named "labels" by name; if it cannot be found,
            // Assembly.Load throws and the form cannot be built.
            rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                // ResourceManager.GetString returns null for a missing key, so a missing entry
                // leaves the matching control text empty instead of failing.
                JobNewForm_lbl_lblTitle = rm.GetString("JobNewForm_lbl_lblTitle");
                JobNewForm_lbl_lblName = rm.GetString("JobNewForm_lbl_lblName");
                JobNewForm_btn_btnCancel = rm.GetString("JobNewForm_btn_btnCancel");
                JobNewForm_btn_btnCancel_Tooltip = rm.GetString("JobNewForm_btn_btnCancel_Tooltip");
                JobNewForm_btn_btnSave = rm.GetString("JobNewForm_btn_btnSave");
                JobNewForm_btn_btnSave_Tooltip = rm.GetString("JobNewForm_btn_btnSave_Tooltip");
                JobNewForm_btn_btnSaveOpenProfile = rm.GetString("JobNewForm_btn_btnSaveOpenProfile");
                JobNewForm_btn_btnSaveOpenProfile_Tooltip = rm.GetString("JobNewForm_btn_btnSaveOpenProfile_Tooltip");
                JobNewForm_str_strSaveOK = rm.GetString("JobNewForm_str_strSaveOK");
                JobNewForm_str_strSaveFAIL = rm.GetString("JobNewForm_str_strSaveFAIL");
                JobNewForm_groupBox_lblTitle = rm.GetString("JobNewForm_groupBox_lblTitle");
                JobNewForm_lbl_lblTitle2 = rm.GetString("JobNewForm_lbl_lblTitle2");
                JobNewForm_lbl_lblSubtitle = rm.GetString("JobNewForm_lbl_lblSubtitle");
                JobNewForm_str_strFillAllFields = rm.GetString("JobNewForm_str_strFillAllFields");
                JobNewForm_str_strOnlyOneRootAllowed = rm.GetString("JobNewForm_str_strOnlyOneRootAllowed");
                JobNewForm_cb_cbDepartment = rm.GetString("JobNewForm_cb_cbDepartment");
                JobNewForm_lbl_lblJobParentName = rm.GetString("JobNewForm_lbl_lblJobParentName");
                JobNewForm_str_strCantAddChildDueToParentHasEmployees = rm.GetString("JobNewForm_str_strCantAddChildDueToParentHasEmployees");
                JobNewForm_btn_btnChooseJobParent_Tooltip = rm.GetString("JobNewForm_btn_btnChooseJobParent_Tooltip");
            }
        }

        /// <summary>
        /// Load internationalized labels and strings
        /// </summary>
        private void LoadI18N()
        {
            // The window title set here is replaced with Program.AppName by the constructors.
            this.Text = JobNewForm_lbl_lblTitle;
            neoTitle1.Title = JobNewForm_lbl_lblTitle2;
            neoTitle1.Subtitle = JobNewForm_lbl_lblSubtitle;
            neoTextBoxName.Label = JobNewForm_lbl_lblName;
            lblParentJob.Text = JobNewForm_lbl_lblJobParentName;
            btnCancel.Text = JobNewForm_btn_btnCancel;
            btnSave.Text = JobNewForm_btn_btnSave;
            btnSaveOpenProfile.Text = JobNewForm_btn_btnSaveOpenProfile;
            ultraGroupBox1.Text = JobNewForm_groupBox_lblTitle;
            cbDepartment.Text = JobNewForm_cb_cbDepartment;
            toolTip1.SetToolTip(btnCancel, JobNewForm_btn_btnCancel_Tooltip);
            toolTip1.SetToolTip(btnSave, JobNewForm_btn_btnSave_Tooltip);
            toolTip1.SetToolTip(btnSaveOpenProfile, JobNewForm_btn_btnSaveOpenProfile_Tooltip);
            toolTip1.SetToolTip(btnChooseJobParent, JobNewForm_btn_btnChooseJobParent_Tooltip);
        }

        /// <summary>
        /// btnCancel_Click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving; any job already saved with btnSave stays stored.
            Log.Write("JobNewForm.btnCancel_Click", Log.DEBUG);
            Close();
        }

        /// <summary>
        /// btnSave_Click
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Names made only of whitespace count as empty because of TrimStart; the name is
            // stored untrimmed.
            Log.Write("JobNewForm.btnSave_Click", Log.DEBUG);
            //Validamos que esten  completos los campos necesarios

            if (neoTextBoxName.Text.TrimStart().Length == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strFillAllFields);
                return;
            }

            bool error = false;
            Orh_Job_Job job;

            // All reads and the insert share one NHSession scope; the error message is shown only
            // after the scope has closed.
            using (new NHSession())
            {
                // Checks the parent's open assignments of type "EO" (EndDate null). Only a count
                // above one stops the save: with 2 matching rows the user is told the parent has
                // employees; with 0 or 1 the insert goes ahead.
                if (_parentJobID > 0) //los hijos no pueden tener empleados
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("ID.JobID", _parentJobID);
                    dic.Add("ID.Type", "EO");
                    dic.Add("EndDate", null);

                    R_Employee_JobDao jdao = new R_Employee_JobDao();
                    List<R_Employee_Job> results = jdao.ListByProperties(dic);

                    if (results.Count > 1)
                    {
                        NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strCantAddChildDueToParentHasEmployees);
                        return;
                    }
                }

                job = new Orh_Job_Job();
                job.Name = neoTextBoxName.Text;
                // The second constructor's status is used as given; the first constructor's 'X'
                // becomes 'A'.
                if (_status != 'X')
                {
                    job.Status = _status;
                }
                else
                {
                    job.Status = 'A';
                }
                // Code is always stored as an empty string here.
                job.Code = "";
                // A non-zero parent ID is loaded in the same session and linked as Parent; zero
                // makes a root job.
                if (_parentJobID != 0)
                {
                    Orh_Job_Job parentJob = new Orh_Job_JobDao().Load(_parentJobID);
                    job.Parent = parentJob;
                }
                else
                {
                    job.Parent = null;
                }
                if (cbDepartment.Checked)
                {
                    job.Department = true;
                }
                else
                {
                    job.Department = false;
                }

                // Insert returning null is the only failure signal checked; the flag is raised
                // here and reported after the session block.
                if (new Orh_Job_JobDao().Insert(job) == null)
                {
                    error = true;
                }
            }

            if (error)
            {
                NeoMessage.ShowError(Program.AppName, JobNewForm_str_strSaveFAIL);
                Log.Write("JobNewForm.btnSave_Click: Error al insertar nuevo puesto", Log.ERROR);
                return;
            }
            else
            {
                Log.Write("JobNewForm.btnSave_Click: new job created with jobID=" + job.ID, Log.DEBUG);
            }

            // After a save, the open job-tree view is rebuilt while keeping its selection. Status
            // 'A' targets the MDI child tagged "N0201", status 'G' the one tagged "N0203"; any
            // other status refreshes nothing.
            UltraTreeNode removedNode;
            if (job.Status == 'A')
            {
                foreach (Form form in _parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0201")
                    {
                        JobStruct form201 = (JobStruct)form;

                        // The selected node is read before RefreshTree so SelectNode can put it
                        // back once the tree and list are reloaded.
                        removedNode = form201.GetSelectedNode();
                        form201.RefreshTree();
                        form201.RefreshList();
                        form201.SelectNode(removedNode);
                        break;
                    }
                }
            }
            else if (job.Status == 'G')
            {
                foreach (Form form in _parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0203")
                    {
                        JobStruct form203 = (JobStruct)form;

                        removedNode = form203.GetSelectedNode();
                        form203.RefreshTree();
                        form203.RefreshList();
                        form203.SelectNode(removedNode);
                        break;
                    }
                }
            }

            // The form stays open; the cleared name box and kept _parentJobID let the user add
            // another sibling straight away.
            NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strSaveOK);

            //Limpiamos los datos, por si se quieren añadir mas puestos
            neoTextBoxName.Text = "";
            neoTextBoxName.Focus();
        }

        /// <summary>
        /// btnSaveOpenProfile_Click
        /// </summary>
        private void btnSaveOpenProfile_Click(object sender, EventArgs e)
        {
            // Runs the same validation, employee check and insert as btnSave_Click, then closes
            // the form and opens the new job's card instead of staying open.
            Log.Write("JobNewForm.btnSaveOpenProfile_Click", Log.DEBUG);
            if (neoTextBoxName.Text.TrimStart().Length == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strFillAllFields);
                return;
            }

            bool error = false;
            Orh_Job_Job job;

            using (new NHSession())
            {
                if (_parentJobID > 0) //los hijos no pueden tener empleados
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("ID.JobID", _parentJobID);
                    dic.Add("ID.Type", "EO");
                    dic.Add("EndDate", null);

                    R_Employee_JobDao jdao = new R_Employee_JobDao();
                    List<R_Employee_Job> results = jdao.ListByProperties(dic);

                    if (results.Count > 1)
                    {
                        NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strCantAddChildDueToParentHasEmployees);
                        return;
                    }
                }

                job = new Orh_Job_Job();
                job.Name = neoTextBoxName.Text;
                if (_status != 'X')
                {
                    job.Status = _status;
                }
                else
                {
                    job.Status = 'A';
                }
                job.Code = "";
                if (_parentJobID != 0)
                {
                    Orh_Job_Job parentJob = new Orh_Job_JobDao().Load(_parentJobID);
                    job.Parent = parentJob;
                }
                else
                {
                    job.Parent = null;
                }
                if (cbDepartment.Checked)
                {
                    job.Department = true;
                }
                else
                {
                    job.Department = false;
                }

                if (new Orh_Job_JobDao().Insert(job) == null)
                {
                    error = true;
                }
            }

            if (error)
            {
                NeoMessage.ShowError(Program.AppName, JobNewForm_str_strSaveFAIL);
                Log.Write("JobNewForm.btnSave_Click: Error al insertar nuevo puesto", Log.ERROR);
                // On a failed insert the form closes and no job card is opened.
                Close();
                return;
            }
            else
            {
                Log.Write("JobNewForm.btnSave_Click: new job created with jobID=" + job.ID, Log.DEBUG);
            }

            // DialogResult Yes tells a caller that opened this form modally that a job was
            // created.
            DialogResult = DialogResult.Yes;

            UltraTreeNode removedNode;
            if (job.Status == 'A')
            {
                foreach (Form form in _parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0201")
                    {
                        JobStruct form201 = (JobStruct)form;

                        removedNode = form201.GetSelectedNode();
                        form201.RefreshTree();
                        form201.RefreshList();
                        form201.SelectNode(removedNode);
                        break;
                    }
                }
            }
            else if (job.Status == 'G')
            {
                foreach (Form form in _parent.MdiChildren)
                {
                    if (form.Tag.ToString() == "N0203")
                    {
                        JobStruct form203 = (JobStruct)form;

                        removedNode = form203.GetSelectedNode();
                        form203.RefreshTree();
                        form203.RefreshList();
                        form203.SelectNode(removedNode);
                        break;
                    }
                }
            }

            NeoMessage.ShowInfo(Program.AppName, JobNewForm_str_strSaveOK);

            // The form closes before CreateJobCard runs; the card uses _parent and the job object,
            // not this form's controls.
            Close();

            //Create a new Job Card with the job just created
            CreateJobCard(job);
        }

        /// <summary>
        /// Opens a maximized job card as an MDI child of _parent, unless an open MDIMain reports
        /// its tab limit has been reached, in which case nothing opens.
        /// </summary>
        private void CreateJobCard(Orh_Job_Job job)
        {
            //Check if we have reached the max number of tabs
            foreach (Form f in Application.OpenForms)
            {
                if (f is MDIMain)
                {
                    MDIMain main = (MDIMain) f;
                    if (main.MaxTabsOpenedReached())
                    {
                        return;
                    }
                }
            }

            // The tag joins a prefix and the new ID, so job 42 gives "JobForm-42".
            String tag = "JobForm-" + job.ID;

            // The new job object from the insert is passed straight to the card; the false
            // argument's meaning is set by JobForm.
            JobForm newForm = new JobForm(job, false);

            newForm.MdiParent = _parent;
            newForm.WindowState = FormWindowState.Maximized;
            newForm.Text = job.Name;
            newForm.Tag = tag;
            newForm.Show();	
        }

        #endregion Methods

        /// <summary>
        /// Opens a modal tree of the active job structure; the choice comes back through the
        /// JobsAccepted handler below.
        /// </summary>
        private void btnChooseJobParent_Click(object sender, EventArgs e)
        {
            TreeDialog tree = new TreeDialog(TreeDialog.Type.ActiveJobsStructure);
            tree.MultiCheckingDescendantsEnabled = false;
            tree.SelectionType = SelectType.None;
            tree.AllowCheckRoot = true;
            tree.JobsAccepted += MDITree_JobActiveNodesSelectedAccepted;
            // For one specific Program.CompanyName value the dialog's org-chart pop-up button is
            // hidden.
            if (Program.CompanyName == "CALNEREN")
            {
                tree.HideDalbetroPopUpOrgChartButton();
            }
            tree.ShowDialog();
        }
        /// <summary>
        /// Applies the choice only when exactly one job is selected; zero or several leave the
        /// current parent and its shown name unchanged. The new ID is used by the next save.
        /// </summary>
        private void MDITree_JobActiveNodesSelectedAccepted(object sender, TreeDialog.TreeJobsSelectedEventArgs e)
        {
            if (e.SelectedJobs.Count == 1)
            {
                _parentJobID = e.SelectedJobs[0].ID;
                tbParentJob.Text = e.SelectedJobs[0].Name;
            }
        }
    }
}
