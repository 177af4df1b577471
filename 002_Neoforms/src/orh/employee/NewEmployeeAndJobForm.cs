/*
 * Lets the user add employees one at a time, each optionally tied to a job given by name, and
 * keeps the form open for further entries. Saving first checks the active-employee limit and
 * inserts the employee, then finds or creates the job and records an open-ended "EO" employee–job
 * relation starting today. Each database step runs inside its own NHSession block, and
 * MaxJobsReached and AssignEmployeeToJob are called only from within an open session. The count of
 * employees inserted in _numCreated drives both the running label under the fields and, on
 * closing, the refresh of the parent's employee and job MDI windows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using Infragistics.Win.Misc;
using integradbaccess.util;
using System.Resources;
using System.Reflection;
using NeoUtils;

namespace Neo.forms.orh.employee
{
    public partial class NewEmployeeAndJobForm : Form
    {
        /// <summary>
        /// MDI container whose child windows are refreshed when this form closes; stays null with
        /// the default constructor, so nothing is refreshed then.
        /// </summary>
        Form _parent = null;
        /// <summary>
        /// Employees inserted while this form has been open; raised only when an employee insert
        /// succeeds.
        /// </summary>
        int _numCreated = 0;

        #region Multi-language (I18N)
        /// <summary>
        /// Reads the localized texts from the "labels" assembly.
        /// </summary>
        private ResourceManager rm;

        /// <summary>
        /// Each of these fields is filled by InitializeLabels from the resource key with the same
        /// name; a key missing from the resources leaves its field null.
        /// </summary>
        private string NewEmployeeAndJobForm_lbl_lblTitle;
        private string NewEmployeeAndJobForm_lbl_lblName;
        private string NewEmployeeAndJobForm_lbl_lblSurname;
        private string NewEmployeeAndJobForm_lbl_lblJob;
        private string NewEmployeeAndJobForm_btn_btnCancel;
        private string NewEmployeeAndJobForm_btn_btnCancel_Tooltip;
        private string NewEmployeeAndJobForm_btn_btnSave;
        private string NewEmployeeAndJobForm_btn_btnSave_Tooltip;
        private string NewEmployeeAndJobForm_str_strSaveOK;
        private string NewEmployeeAndJobForm_str_strSaveFAIL;
        private string NewEmployeeAndJobForm_groupBox_lblTitle;
        private string NewEmployeeAndJobForm_lbl_lblTitle2;
        private string NewEmployeeAndJobForm_lbl_lblSubtitle;
        private string NewEmployeeAndJobForm_str_strFillAllFields;
        private string NewEmployeeAndJobForm_str_strErrorMaxEmployeesReached;
        private string NewEmployeeAndJobForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent;
        private string NewEmployeeAndJobForm_str_strErrorMaxJobsReached;
        private string NewEmployeeAndJobForm_str_strErrorCreatingJob;
        private string NewEmployeeAndJobForm_str_strErrorCantAssignMoreThanOneEmp;
        private string NewEmployeeAndJobForm_str_strErrorAssigningEmployee;
        private string NewEmployeeAndJobForm_str_strFirstEmployeeCreated;
        private string NewEmployeeAndJobForm_str_strEmployeesCreated;
        private string NewEmployeeAndJobForm_str_strSaveEmpOK;
        private string NewEmployeeAndJobForm_str_strErrorSeveralJobsWithSameName;
        private string NewEmployeeAndJobForm_str_strFraudulentAttempt;
        #endregion
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public NewEmployeeAndJobForm()
        {
            // Used without a parent: no texts are loaded from resources and closing refreshes no
            // other window.
            InitializeComponent();
        }

        public NewEmployeeAndJobForm(Form ParentForm)
        {
            // Controls must exist before LoadI18N writes labels, captions and tooltips onto them.
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            this.Icon = Neo.Properties.Resources._16_USER_ADD_ICO;

            this.Tag = "EmployeeNewForm";
            // Replaces the window caption LoadI18N just set from the title resource.
            this.Text = Program.AppName;

            // These limits override the 32767 set in the designer, so the user cannot type more
            // than 50, 80 and 200 characters.
            neoTextBoxName.MaxLength = 50;
            neoTextBoxSurname.MaxLength = 80;
            neoTextBoxJob.MaxLength = 200;

            neoTextBoxName.Focus();

            _parent = ParentForm;

            // Pressing Enter in any field runs btnSave_Click.
            this.AcceptButton = btnSave;
            // Hidden until the first save fills it with the created count.
            lblInfo.Visible = false;
        }

        private void InitializeLabels()
        {
            // Builds the manager for the "labels" resource set; the lookups below go through it.
            rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                NewEmployeeAndJobForm_lbl_lblTitle = rm.GetString("NewEmployeeAndJobForm_lbl_lblTitle");
                NewEmployeeAndJobForm_lbl_lblName = rm.GetString("NewEmployeeAndJobForm_lbl_lblName");
                NewEmployeeAndJobForm_lbl_lblSurname = rm.GetString("NewEmployeeAndJobForm_lbl_lblSurname");
                NewEmployeeAndJobForm_lbl_lblJob = rm.GetString("NewEmployeeAndJobForm_lbl_lblJob");
                NewEmployeeAndJobForm_btn_btnCancel = rm.GetString("NewEmployeeAndJobForm_btn_btnCancel");
                NewEmployeeAndJobForm_btn_btnCancel_Tooltip = rm.GetString("NewEmployeeAndJobForm_btn_btnCancel_Tooltip");
                NewEmployeeAndJobForm_btn_btnSave = rm.GetString("NewEmployeeAndJobForm_btn_btnSave");
                NewEmployeeAndJobForm_btn_btnSave_Tooltip = rm.GetString("NewEmployeeAndJobForm_btn_btnSave_Tooltip");
                NewEmployeeAndJobForm_str_strSaveOK = rm.GetString("NewEmployeeAndJobForm_str_strSaveOK");
                NewEmployeeAndJobForm_str_strSaveFAIL = rm.GetString("NewEmployeeAndJobForm_str_strSaveFAIL");
                NewEmployeeAndJobForm_groupBox_lblTitle = rm.GetString("NewEmployeeAndJobForm_groupBox_lblTitle");
                NewEmployeeAndJobForm_lbl_lblTitle2 = rm.GetString("NewEmployeeAndJobForm_lbl_lblTitle2");
                NewEmployeeAndJobForm_lbl_lblSubtitle = rm.GetString("NewEmployeeAndJobForm_lbl_lblSubtitle");
                NewEmployeeAndJobForm_str_strFillAllFields = rm.GetString("NewEmployeeAndJobForm_str_strFillAllFields");
                NewEmployeeAndJobForm_str_strErrorMaxEmployeesReached = rm.GetString("NewEmployeeAndJobForm_str_strErrorMaxEmployeesReached");
                NewEmployeeAndJobForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent = rm.GetString("NewEmployeeAndJobForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent");
                NewEmployeeAndJobForm_str_strErrorMaxJobsReached = rm.GetString("NewEmployeeAndJobForm_str_strErrorMaxJobsReached");
                NewEmployeeAndJobForm_str_strErrorCreatingJob = rm.GetString("NewEmployeeAndJobForm_str_strErrorCreatingJob");
                NewEmployeeAndJobForm_str_strErrorCantAssignMoreThanOneEmp = rm.GetString("NewEmployeeAndJobForm_str_strErrorCantAssignMoreThanOneEmp");
                NewEmployeeAndJobForm_str_strErrorAssigningEmployee = rm.GetString("NewEmployeeAndJobForm_str_strErrorAssigningEmployee");
                NewEmployeeAndJobForm_str_strFirstEmployeeCreated = rm.GetString("NewEmployeeAndJobForm_str_strFirstEmployeeCreated");
                NewEmployeeAndJobForm_str_strEmployeesCreated = rm.GetString("NewEmployeeAndJobForm_str_strEmployeesCreated");
                NewEmployeeAndJobForm_str_strSaveEmpOK = rm.GetString("NewEmployeeAndJobForm_str_strSaveEmpOK");
                NewEmployeeAndJobForm_str_strErrorSeveralJobsWithSameName = rm.GetString("NewEmployeeAndJobForm_str_strErrorSeveralJobsWithSameName");
                NewEmployeeAndJobForm_str_strFraudulentAttempt = rm.GetString("NewEmployeeAndJobForm_str_strFraudulentAttempt");
            }
        }

        /// <summary>
        /// Pushes the strings read by InitializeLabels onto the form, so it has to run after
        /// InitializeLabels.
        /// </summary>
        private void LoadI18N()
        {
            this.Text = NewEmployeeAndJobForm_lbl_lblTitle;
            this.neoTitle1.Title = NewEmployeeAndJobForm_lbl_lblTitle2;
            this.neoTitle1.Subtitle = NewEmployeeAndJobForm_lbl_lblSubtitle;

            this.neoTextBoxName.Label = NewEmployeeAndJobForm_lbl_lblName;
            this.neoTextBoxSurname.Label = NewEmployeeAndJobForm_lbl_lblSurname;
            this.neoTextBoxJob.Label = NewEmployeeAndJobForm_lbl_lblJob;
            this.btnCancel.Text = NewEmployeeAndJobForm_btn_btnCancel;
            this.btnSave.Text = NewEmployeeAndJobForm_btn_btnSave;
            // The group box reuses the window title text.
            this.ultraGroupBox1.Text = NewEmployeeAndJobForm_lbl_lblTitle;

            this.toolTip1.SetToolTip(this.btnCancel, NewEmployeeAndJobForm_btn_btnCancel_Tooltip);
            this.toolTip1.SetToolTip(this.btnSave, NewEmployeeAndJobForm_btn_btnSave_Tooltip);
        }
        #region Buttons

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.Write("NewEmployeeAndJobForm.btnCancel_Click", Log.DEBUG);
            this.Close();
        }
        #endregion Buttons


        /// <summary>
        /// Runs only when at least one employee was created, so the parent's views show the new
        /// rows. Children tagged "N0101" are refreshed as EmployeeStruct windows; those tagged
        /// "N0201" are treated as JobStruct windows.
        /// </summary>
        private void NewEmployeeAndJobForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_parent != null && _numCreated > 0)
            {
                for (int i = 0; i < _parent.MdiChildren.Length; i++)
                {                    
                    if (_parent.MdiChildren[i].Tag.ToString() == "N0101")
                    {
                        ((EmployeeStruct)_parent.MdiChildren[i]).RefreshEmployeeStructForm();
                    }
                    else if (_parent.MdiChildren[i].Tag.ToString() == "N0201")
                    {
                        // The selected tree node is saved before the refresh and selected again
                        // afterwards, so the user keeps their place in the job tree.
                        Infragistics.Win.UltraWinTree.UltraTreeNode selectedNode;
                        selectedNode = ((Neo.forms.orh.job.JobStruct)_parent.MdiChildren[i]).GetSelectedNode();
                        ((Neo.forms.orh.job.JobStruct)_parent.MdiChildren[i]).RefreshTree();
                        ((Neo.forms.orh.job.JobStruct)_parent.MdiChildren[i]).RefreshList();
                        ((Neo.forms.orh.job.JobStruct)_parent.MdiChildren[i]).SelectNode(selectedNode);
                    }
                }
            }
        }
                
        /// <summary>
        /// Runs the whole save in a fixed order: required fields, employee limit, employee insert,
        /// then the optional job step, then the result message and form reset. Any failure after
        /// the employee insert leaves that employee saved; only the job part is abandoned.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool empCreated = false;
            bool jobOK = false;
            Log.Write("NewEmployeeAndJobForm.btnSave_Click", Log.DEBUG);
            // Name and surname made only of spaces count as empty; the job field is optional.
            if (neoTextBoxName.Text.TrimStart().Length == 0 || neoTextBoxSurname.Text.TrimStart().Length == 0)
            {                
                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strFillAllFields);
                return;
            }
            #region Check max employees
            int numEmployees;
            Gen_SystemOption sysOption;
            // Opens a session just for reading the current count and the limit option.
            using (NHSession session = new NHSession())
            {
                numEmployees = new Orh_Emp_EmployeeDao().CountActiveEmployees();
                Gen_SystemOptionDao optionDao = new Gen_SystemOptionDao();
                sysOption = optionDao.Load("CALNEREN_MAXEMPLOYEES");
            }
            // The stored limit is decrypted before use; the decrypted text must parse as an
            // integer.
            string max = RijndaelMethod.Decrypt(sysOption.Value, "<DECRYPTION_KEY>"); ;
            int iMax;
            // A value that does not parse stops the save with the strFraudulentAttempt message and
            // nothing is inserted.
            if (!int.TryParse(max, out iMax))
            {                                
                NeoMessage.ShowError(Program.AppName, NewEmployeeAndJobForm_str_strFraudulentAttempt);
                return;
            }
            // Example: with a limit of 50, a 50th active employee already present blocks the save;
            // with 49 the insert goes ahead.
            if (numEmployees >= iMax)
            {                
                // "$1" in the message is replaced by the decrypted limit.
                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorMaxEmployeesReached.Replace("$1", max));                
                return;
            }
            #endregion Check max employees
            #region Create employee
            bool errorSavingData = false;
            Orh_Emp_Employee emp;
            string empName = neoTextBoxName.Text;
            string empSurname = neoTextBoxSurname.Text;
            // Commas become spaces, e.g. "Ana,María" is saved as "Ana María".
            empName = empName.Replace(',', ' ');
            empSurname = empSurname.Replace(',', ' ');
            using (NHSession session = new NHSession())
            {
                emp = new Orh_Emp_Employee();
                emp.Name = empName;
                emp.Surname = empSurname;
                // Uses the same 'A' status value that the job queries below filter on; the code
                // starts empty.
                emp.Status = 'A';
                emp.Code = "";
                // The DAO signals a failed insert by returning null.
                if (new Orh_Emp_EmployeeDao().Insert(emp) == null)
                {
                    errorSavingData = true;
                }
                else
                {
                    empCreated = true;
                    // Counted as soon as the insert succeeds, whatever then happens to the job.
                    ++_numCreated;
                }
            }
            if (errorSavingData)
            {
                NeoMessage.ShowError(Program.AppName, NewEmployeeAndJobForm_str_strSaveFAIL);
                Log.Write("NewEmployeeAndJobForm.btnSave_Click: Error al insertar nuevo empleado", Log.ERROR);
                return;
            }
            Log.Write("NewEmployeeAndJobForm.btnSave_Click: new employee created with empID=" + emp.ID, Log.DEBUG);
            #endregion Create employee
            #region Add job            
            // Active root jobs of the tree; the first one is the default parent for a newly
            // created job.
            List<Orh_Job_Job> jobRootNode = null;
            // Ends up as the job to assign: a newly created one or the single existing job with
            // the typed name.
            Orh_Job_Job newJob = null;
            string jobName = neoTextBoxJob.Text;
            string message = "";
            // The job text is not trimmed, so only a truly empty box skips the job step and leaves
            // just the employee.
            if (!string.IsNullOrEmpty(jobName))
            {
                List<Orh_Job_Job> jobs = new List<Orh_Job_Job>();
                using (NHSession session = new NHSession())
                {
                    // An exact name match decides the branch: zero matches create a job, one match
                    // reuses it, more than one is an error because the job is ambiguous.
                    jobs = new Orh_Job_JobDao().ListByStatusByNameSearchExact('A', jobName); //We get jobs list filtered by status
                    jobRootNode = new Orh_Job_JobDao().ListByStatusRootNodes('A');
                    newJob = new Orh_Job_Job();
                    if (jobs.Count == 0)
                    {
                        newJob = new Orh_Job_Job();
                        newJob.Status = 'A';
                        newJob.Name = jobName;                        
                        // With no active root node the new job has no parent and the
                        // parent-occupancy check below is skipped.
                        if (jobRootNode != null && jobRootNode.Count != 0)
                        {
                            newJob.Parent = jobRootNode[0];
                        }
                        else
                            newJob.Parent = null;
                        if (!errorSavingData && newJob.Parent != null)
                        {
                            Dictionary<string, object> properties = new Dictionary<string, object>();
                            // Finds open ("EndDate" null) relations of type "EO" on the parent
                            // job; more than one such holder blocks creating a child job there.
                            properties.Add("ID.Type", "EO");
                            properties.Add("EndDate", null);
                            properties.Add("ID.JobID", newJob.Parent.ID);
                            List<R_Employee_Job> empsByJob = new R_Employee_JobDao().ListByProperties(properties);
                            if (empsByJob.Count > 1)
                            {
                                errorSavingData = true;
                                // "$NAME$" in the message is replaced by the typed job name.
                                message = NewEmployeeAndJobForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent.Replace("$NAME$", jobName);
                                NeoMessage.ShowInfo(Program.AppName, message);
                            }
                        }
                        if (!errorSavingData)
                        {
                            // MaxJobsReached queries within the session opened above.
                            if (MaxJobsReached())
                            {
                                errorSavingData = true;                                
                                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorMaxJobsReached);                               
                            }
                            else if (new Orh_Job_JobDao().Insert(newJob) == null)
                            {                                
                                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorCreatingJob);   
                                errorSavingData = true;
                            }
                            else
                            {
                                jobOK = true;
                            }
                        }
                    }
                    else if (jobs.Count == 1)
                    {
                        newJob = jobs[0];
                    }
                    else if (jobs.Count > 1)
                    {
                        errorSavingData = true;
                        message = NewEmployeeAndJobForm_str_strErrorSeveralJobsWithSameName.Replace("$NAME$", jobName);
                        NeoMessage.ShowInfo(Program.AppName, message);
                    }
                }
                // The assignment uses its own session, after the job lookup or creation above has
                // finished.
                if (!errorSavingData && newJob != null)
                {
                    using (NHSession session = new NHSession())
                    {
                        // Date only, so a repeat assignment of the same employee to the same job
                        // on the same day hits the same relation key in AssignEmployeeToJob.
                        DateTime begin = System.DateTime.Today;
                        bool empContainsJob = false;
                        Dictionary<string, object> properties = new Dictionary<string, object>();
                        properties.Add("ID.Type", "EO");
                        properties.Add("EndDate", null);
                        properties.Add("ID.JobID", newJob.ID);
                        // Current open "EO" holders of the chosen job.
                        List<R_Employee_Job> employeesByJob = new R_Employee_JobDao().ListByProperties(properties);

                        foreach (R_Employee_Job j in employeesByJob)
                        {
                            if (j.EmpID == emp.ID)
                            {
                                empContainsJob = true;
                                break;
                            }
                        }

                        // A job that already has an open holder other than this employee is not
                        // shared. If that job has active children, a new job with the same name is
                        // created beside it instead; otherwise the assignment is refused.
                        if (employeesByJob.Count >= 1 && !empContainsJob)
                        {
                            properties = new Dictionary<string, object>();
                            properties.Add("Status", 'A');
                            properties.Add("Parent", newJob);
                            // Active jobs whose parent is the chosen job, i.e. its children.
                            List<Orh_Job_Job> jobsWithParent = new Orh_Job_JobDao().ListByProperties(properties);
                            if (jobsWithParent.Count > 0)//Si el nuevo job tiene hijos
                            {
                                // A sibling job can only be created when a root node exists to
                                // fall back on.
                                if (jobRootNode != null && jobRootNode[0] != null)
                                {
                                    Orh_Job_Job parentJob;
                                    //Si el job añadido tenía algún padre, no queremos añadirlo en la raíz del árbol. Nos interesa que cuelgue del mismo padre que el job asignado
                                    if (newJob.Parent != null)
                                    {
                                        parentJob = newJob.Parent;
                                    }
                                    else//Si no, lo asignaremos directamente al árbol
                                    {
                                        parentJob = jobRootNode[0];
                                    }
                                    // The found job is replaced by a fresh object; parentJob was
                                    // captured first so the new job hangs from the found job's
                                    // parent, or from the first root when it had none.
                                    newJob = new Orh_Job_Job();
                                    Dictionary<string, object> properties2 = new Dictionary<string, object>();
                                    properties2.Add("ID.Type", "EO");
                                    properties2.Add("EndDate", null);
                                    properties2.Add("ID.JobID", jobRootNode[0].ID);
                                    // Open "EO" holders of the first root node; more than one
                                    // blocks creating the sibling job.
                                    List<R_Employee_Job> empsByJob = new R_Employee_JobDao().ListByProperties(properties2);

                                    if (empsByJob.Count > 1)
                                    {
                                        errorSavingData = true;
                                        NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorCantCreateJobIfMoreThanOneEmployeeInParent);
                                    }

                                    if (!errorSavingData)
                                    {
                                        newJob.Status = 'A';
                                        newJob.Name = jobName;
                                        newJob.Parent = parentJob;
                                        if (new Orh_Job_JobDao().Insert(newJob) == null)
                                        {
                                            errorSavingData = true;
                                            NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorCreatingJob);
                                        }
                                        else
                                        {
                                            jobOK = true;
                                        }
                                    }
                                }
                                else //No se puede crear el job porque ya tiene un empleado y no hay padres para añadir el nuevo job
                                {
                                    errorSavingData = true;
                                    // The message names the job that already has a holder.
                                    NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorCantAssignMoreThanOneEmp.Replace("$NAME$", newJob.Name));
                                }
                            }
                            else //No se puede crear el job porque ya tiene un empleado
                            {
                                errorSavingData = true;
                                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorCantAssignMoreThanOneEmp.Replace("$NAME$", newJob.Name));
                            }
                        }
                        if(!errorSavingData)
                        {
                            // Links the employee to the chosen job from today with no end date; a
                            // failure here only shows a message, the employee stays saved.
                            if (!AssignEmployeeToJob(begin, null, emp.ID, newJob.ID))
                            {
                                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strErrorAssigningEmployee);
                            }
                        }                       
                    }
                }
            }
            #endregion Add job
            // Picks the message: both saved, or only the employee when no job was given or the job
            // step failed.
            if (empCreated && jobOK)//Both employee and job are OK
            {
                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strSaveOK);
                Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click: new employee created with empID=" + emp.ID, Log.DEBUG);
            }
            else if (empCreated)//Only employee created
            {                
                NeoMessage.ShowInfo(Program.AppName, NewEmployeeAndJobForm_str_strSaveEmpOK);
                Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click: new employee created with empID=" + emp.ID, Log.DEBUG);
            }
            else
            {
                Log.Write("EmployeeNewForm.btnSaveOpenProfile_Click: Error al insertar nuevo empleado", Log.DEBUG);
            }
            // Clears the fields and returns focus to the name, so the next employee can be typed
            // straight away.
            this.neoTextBoxName.Text = "";
            this.neoTextBoxSurname.Text = "";
            this.neoTextBoxJob.Text = "";
            neoTextBoxName.Focus();
            lblInfo.Visible = true;
            // Example: after the third employee in this window "$num$" is replaced by "3"; the
            // first one gets its own message.
            if (_numCreated == 1)
            {
                lblInfo.Text = NewEmployeeAndJobForm_str_strFirstEmployeeCreated;
            }
            else
            {
                string text = NewEmployeeAndJobForm_str_strEmployeesCreated.Replace("$num$", _numCreated.ToString());
                lblInfo.Text = text;
            }
        }

        /// <summary>
        /// Compares the active-job count with the decrypted "CALNEREN_MAXJOBS" option. Example:
        /// limit 20 and 20 active jobs returns true; 19 returns false. It opens no session of its
        /// own, so callers must already be inside one.
        /// </summary>
        private bool MaxJobsReached()
        {
            int numJobs;
            numJobs = new Orh_Job_JobDao().CountActiveJobs();
            Gen_SystemOption sysOption;
            sysOption = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
            string max = RijndaelMethod.Decrypt(sysOption.Value, "<DECRYPTION_KEY>"); ;
            int iMax;
            // On an unparsable limit it shows the strFraudulentAttempt message and returns false.
            if (!int.TryParse(max, out iMax))
            {
                NeoMessage.ShowError(Program.AppName, NewEmployeeAndJobForm_str_strFraudulentAttempt);
                return false;
            }
            if (numJobs >= iMax)
                return true;
            return false;
        }

        /// <summary>
        /// Creates or updates the "EO" relation keyed by type, begin date, the false flag, employee
        /// and job. If that exact key already exists only its end date is overwritten, otherwise a
        /// new row is inserted; false means the DAO returned null on update or insert.
        /// </summary>
        private bool AssignEmployeeToJob(DateTime begin, DateTime? end,
            int empID, int jobID)
        {
            R_Employee_Job.DomainObjectID domainID = new R_Employee_Job.DomainObjectID("EO", begin, false, empID, jobID);
            // Load returns null when no relation with this key exists, which selects the insert
            // branch.
            R_Employee_Job domain = new R_Employee_JobDao().Load(domainID);
            if (domain != null)//if relation already created update enddate
            {
                domain.EndDate = end;
                if (new R_Employee_JobDao().Update(domain) == null)
                    return false;
            }
            else//create relation
            {
                domain = new R_Employee_Job(domainID);
                domain.EndDate = end;
                if (new R_Employee_JobDao().Insert(domain) == null)
                    return false;
            }
            return true;
        }
    }
}
