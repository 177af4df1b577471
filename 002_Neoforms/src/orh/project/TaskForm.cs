/*
 * Windows Forms dialog that shows and edits one project task, or prepares a blank one when no task
 * id is given. The constructor reads four Y/N system options inside a database session, builds the
 * controls, loads and applies the localized texts, and stores the task and parent ids. It then
 * sets which tabs are visible, fills the fixed combos and date ranges, and calls LoadData.
 * LoadData reads the task through the DAO layer, copies its fields into the controls, binds the
 * grids, enables or disables the planning controls by task or parent state, and looks up the
 * owning project's name. The _loadingData flag stays up for the whole load, and Program's progress
 * bar advances as it goes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars; 
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinSchedule;
using Neo.forms.orh.project;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.project{
    /// <summary>
    /// Datos de una tarea.
    /// </summary>
    public partial class TaskForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Read-only view of the parent id given to the constructor; it is null when the task has
        /// no parent.
        /// </summary>
        public int? ParentID { get { return _parentID; } }
        /* ATRIBUTOS ADICIONALES */
        private int _empID = -1;
        /// <summary>
        /// BindPercentagesCombo fills this list with keys "0" to "100" in steps of 5, each shown as
        /// "n %".
        /// </summary>
        private ValueList _progressValueList = new ValueList();
        private ValueList _documentTypesValueList = new ValueList();
        private ValueList _participantsRol = new ValueList();
        private ValueList _privilegesItem = new ValueList();
        private List<int> _listIDTask = new List<int>();
        private List<Orh_Emp_Employee> _listMailEmployee = new List<Orh_Emp_Employee>();

        /// <summary>
        /// Constructor. Inicia un nuevo formulario de una tarea.
        /// </summary>
        /// <param name="taskID">Identificador de la tarea. Si es null, se asume que es una tarea nueva.</param>
    /// <param name="parentID">Identificador de la tarea padre. Si es null, es que no tiene padre.</param>
    /// <param name="code">Código de la tarea a mostrar</param>
        public TaskForm(int? taskID, int? parentID,string code)
    {
        // The session is opened so the option DAOs below can query, and it is disposed as soon as
        // the four flags are read.
        using (NHSession session = new NHSession())
        {
            // Each flag is true only when EqualValue reports the named system option as "Y".
            _ShowColRol = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWROL","Y");
            _ShowColPermission = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWCOLPERMISSION","Y");
            _AssingPrivileges = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTASSIGNPRIVILEGEINTASK", "Y");
            _ShowColCostPerHour = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWCOSTPERHOUR","Y");
        }
        

            // Must run before InitializeLabels and LoadI18N, because LoadI18N writes into controls
            // created here.
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            this._taskID = taskID;
            this._parentID = parentID;
            // A code passed in is shown at once; for an existing task, LoadData later replaces it
            // with the stored code.
            if (!string.IsNullOrEmpty(code))
            {
                lblCodeValue.Text = code;
            }
            if (taskID != null)
            {
                ultraTabControl1.Tabs["PLANIFICATION"].Selected = true;
                // For an existing task, the title is not marked as required and both planned-date
                // pickers get a white content color.
                tbTitle.IsRequired = false;
                datePickerPlanificationStart.ContentColor = Color.White;
                datePickerPlanificationEnd.ContentColor = Color.White;
                int num;
                using (new NHSession())
                {

                   // Counts the task's internal history entries. With none, the REGISTRATION tab
                   // is hidden.
                   num = new Prj_ActionPlanItemInternalHistoryDao().GetNumberInternalHistory(Convert.ToInt32(taskID));
                }
                if (num == 0)
                {
                    ultraTabControl1.Tabs["REGISTRATION"].Visible = false;
                }
            }
            else
            {
                // A new task opens on the first tab, and the REGISTRATION tab is hidden because
                // the task has no history.
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[0];
                ultraTabControl1.Tabs["REGISTRATION"].Visible = false;
            }
            // The combos are filled before LoadData, which selects items such as "0 %" and the tag
            // P that must already exist.
            BindPercentagesCombo();
            BindEvaluationStatusCombo();
            BindDocumentTypes();
            //Cargar el rol
            BindComboPrivilegeGridParticipant();
            BindComboRolGridParticipant();
            #region Datos planificación
            datePickerPlanificationStart.MinDate = Program.MINDATE;
            datePickerPlanificationStart.MaxDate = Program.MAXDATE;
            datePickerPlanificationEnd.MinDate = Program.MINDATE;
            datePickerPlanificationEnd.MaxDate = Program.MAXDATE;
            // These defaults apply to new tasks; for an existing task, LoadData overwrites them
            // with the stored dates.
            datePickerPlanificationStart.Value = DateTime.Now;
            datePickerPlanificationEnd.Value = DateTime.Now;
            datePickerRealStart.Value = null;
            datePickerRealEnd.Value = null;
            DateTime now = DateTime.Now;
            // The real end date is capped at 23:59 today, so a later time on the same day is still
            // accepted but tomorrow is not.
            datePickerRealEnd.MaxDate =
                new DateTime(now.Year, now.Month, now.Day, 23, 59, 0);
            #endregion
            LoadData();
            this.Icon = Neo.Properties.Resources._16_TASK2_ICO;

        }
    
    /// <summary>
    /// Carga los datos de la tarea actual en el formulario
    /// </summary>
    public void LoadData()
    {
        // The progress bar fraction rises from 0.1 to 1 as the load proceeds.
        Program.SetProgressBarValue(.1);

            Prj_ActionPlanItem taskAssigned = null;
            // Cargar los datos de la tarea
            SetTabUnmodified();
            //desactivar el evento de cambio
            _loadingData = true;
            if (_taskID != null)
            {
                using (new NHSession())
                {
                    // Load may return null. In that case no field is copied, and the state check
                    // below falls to the parent branch.
                    taskAssigned = new Prj_ActionPlanItemDao().Load(_taskID.Value);
                }
                Program.SetProgressBarValue(.3);
                if (taskAssigned != null)
                {
                    // Datos de la tarea
                    lblCodeValue.Text = taskAssigned.Code;
                    this.tbTitle.Text = taskAssigned.Name;
                    // The window title is the task name cut to its first line and then to 50
                    // characters plus "...". For example, a 60-character single-line name becomes
                    // its first 50 characters followed by "...", 53 in all; a name of 50
                    // characters or fewer stays whole.
                    String texto = taskAssigned.Name;
                    if (texto.Contains("\n"))
                    {
                        texto = texto.Split('\n')[0];
                    }
                    if (texto.Length > 50)
                    {
                        texto = texto.Remove(50);
                        texto = texto + "...";
                    }

                    this.Text = texto;
                    this.tbDescription.Text = taskAssigned.Purpose;
                    this.datePickerPlanificationStart.Value = taskAssigned.PlannedStart;
                    this.datePickerPlanificationEnd.Value = taskAssigned.PlannedEnd;
                    // The flag is raised only while the stored real dates are assigned, which
                    // marks these assignments as part of loading.
                    _settingRealDates = true;
                    this.datePickerRealStart.Value = taskAssigned.ActualStart;
                    this.datePickerRealEnd.Value = taskAssigned.ActualEnd;
                    _settingRealDates = false;


                    if ((taskAssigned.Progress != null))
                    {
                        // The text must match an entry added by BindPercentagesCombo, and only
                        // multiples of 5 from 0 to 100 have one.
                        this.cmbProgressPercentage.SelectedItem = taskAssigned.Progress.Value + " %";
                    }
                    else
                    {
                        this.cmbProgressPercentage.SelectedItem = "0 %";
                    }

                    if (taskAssigned.EvaluationState != null)
                    {
                        // The state char becomes a tag string matched against the P, C, R and N
                        // tags from BindEvaluationStatusCombo; a null state falls back to P.
                        this.neoListBoxEvaluationStatus.SelectedItemTag = taskAssigned.EvaluationState.Value.ToString();
                    }
                    else
                    {
                        this.neoListBoxEvaluationStatus.SelectedItemTag = 'P'.ToString();
                    }
                    Program.SetProgressBarValue(.6);
                    // Acciones de la tarea	
                    this.BindGridMonitoring();
                    this.BindGridHistoryChecking();

                    Program.SetProgressBarValue(.8);
                    // Trabajos de la tarea
                    this.BindGridFiles();
                    this.BindGridParticipant();

                    Program.SetProgressBarValue(1);
                }
            }
            else
            {
                // New task: empty participant and file grids, 0 % progress, and evaluation state
                // P.
                Program.SetProgressBarValue(.5);
                // Estado por defecto
                BindGridParticipant();
                BindGridFiles();
                Program.SetProgressBarValue(.8);
                this.neoListBoxEvaluationStatus.SelectedItemTag = 'P'.ToString();
                // Index 0 is the "0 %" entry, the first one BindPercentagesCombo adds.
                this.cmbProgressPercentage.SelectedIndex = 0;
                this.ultraProgressBar1.Value = 0;
                Program.SetProgressBarValue(1);
            }

			if (taskAssigned!=null)
			{
                // Any state outside the seven letters P, R, O, I, A, N and G enables the planning
                // and monitoring controls, and any of those seven disables them. For example,
                // state C enables them and state P disables them.
                if (taskAssigned.State != 'P' &&
                    taskAssigned.State != 'R' &&
                    taskAssigned.State != 'O' &&
                    taskAssigned.State != 'I' &&
                    taskAssigned.State != 'A' &&
                    taskAssigned.State != 'N' &&
                    taskAssigned.State != 'G')
                {
                    EnablePlanningMonitoringElements();
                }
                else
                {
                    DisablePlanningMonitoringElements();
                }
			}
            else
            {
                //Obtener el padre si lo hay y comprobar si tiene permisos de escritura o no para esta tarea
                NHSession session = new NHSession();
                // With no loaded task, the parent's state decides by the same seven-letter rule.
                // With no parent, or when the parent cannot be loaded, neither method is called.
                try
                {
                    if (_parentID != null)
                    {

                        Prj_ActionPlanItem parentActionPlanItem = new Prj_ActionPlanItemDao().Load(_parentID.Value);
                        if (parentActionPlanItem != null)
                        {
                            if (parentActionPlanItem.State != 'P' &&
                                parentActionPlanItem.State != 'R' &&
                                parentActionPlanItem.State != 'O' &&
                                parentActionPlanItem.State != 'I' &&
                                parentActionPlanItem.State != 'A' &&
                                parentActionPlanItem.State != 'N' &&
                                parentActionPlanItem.State != 'G')
                            {
                                EnablePlanningMonitoringElements();
                            }
                            else
                            {
                                DisablePlanningMonitoringElements();
                            }
                        }
                    }
                }
                finally
                {
                    // The session is disposed whether or not the parent lookup throws.
                    if (session != null)
                        ((IDisposable)session).Dispose();
                }
            }
            //Obtener el proyecto al que pertenece
            lblProjectNameValue.Text = "";
            // The project name comes from the Name column of the first row returned by
            // GetDependingProject; with no rows, the label stays empty.
            if (_taskID != null)
            {
                NHSession session = new NHSession();
                try
                {
                    DataTable projectData = new Prj_ActionPlanItemDao().GetDependingProject(_taskID.Value);
                    if (projectData != null && projectData.Rows.Count > 0)
                    {
                        lblProjectNameValue.Text = projectData.Rows[0]["Name"].ToString();
                    }
                }
                finally
                {
                    if (session != null)
                        ((IDisposable)session).Dispose();
                }
            }
            else if (_parentID!=null)
            {
                // With no task id, the project is found through the parent task instead.
                DataTable projectData = new Prj_ActionPlanItemDao().GetDependingProject(_parentID.Value);
                if (projectData != null && projectData.Rows.Count > 0)
                {
                    lblProjectNameValue.Text = projectData.Rows[0]["Name"].ToString();
                }
            }
            //activar el evento de cambio
            _loadingData = false;
        }

        /// <summary>
		/// Añade los elementos al combo de porcentage
		/// </summary>
		private void BindPercentagesCombo()
		{
			// Produces 21 entries: 0, 5, 10 and so on up to 100.
			for(int idx = 0; idx <= 100; idx+=5)
			{
				this.cmbProgressPercentage.Items.Add(idx + " %");
                // The ValueList keeps the plain number as its data value and the percent text for
                // display, while the combo itself holds only the text.
                _progressValueList.ValueListItems.Add(idx.ToString(), idx.ToString() + " %");
			}
		}
        /// <summary>
		/// Añade los elementos al combo de estado de evaluación
		/// </summary>
		private void BindEvaluationStatusCombo()
		{
            // Tags are single letters. P is the one LoadData selects for new tasks and for tasks
            // without an evaluation state.
            this.neoListBoxEvaluationStatus.AddItem(TaskForm_str_EvaluateStateNO_RATED, 'P'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(TaskForm_str_EvaluateStateMEET, 'C'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(TaskForm_str_EvaluateStateNO_POSIBLE_MEET, 'R'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(TaskForm_str_EvaluateStateNO_MEET, 'N'.ToString());
        }
    }
}
