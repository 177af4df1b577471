/*
 * Builds the job-structure window. The constructor reads from a system option whether editing is
 * allowed, loads localized strings, sets up the explorer tree and grid, fills the tree and reports
 * progress in steps from 0.2 up to 1. InitializeLabels reads every caption, tooltip and message
 * from the "labels" resource assembly into fields, and LoadI18N then copies the toolbar ones onto
 * the tools, so the two must run in that order. When editing is not allowed, the new and actions
 * tools are hidden and the tree's drag-and-drop handlers are detached. The grid selection handler
 * copies the rows picked in the grid back onto the tree, using the _changingNodes and
 * _changingState flags shared with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.Misc;

using Neo.forms;
using Neo.forms.orh.job;

using integradbaccess.DataAccess;

namespace Neo.forms.orh.job
{
    public partial class JobStruct : Form
    {
        /// <summary>
        /// Starts at 1 when the form is created; the constructor does not change it.
        /// </summary>
        int _selectedDataView = 1;

        /// <summary>
        /// Starts as the character 'A', the same letter used in the btnChangeStatusA tool whose
        /// caption is loaded below.
        /// </summary>
        char _selectedStatus = 'A';

        /// <summary>
        /// Created together with the form, so it is never null; the constructor adds nothing to it.
        /// </summary>
        List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();

        /// <summary>
        /// Each of these five patterns matches exactly one lowercase accented vowel; uppercase
        /// accented letters are not matched because no IgnoreCase option is given.
        /// RegexOptions.Compiled builds them once per form instance, which costs start-up time but
        /// speeds up repeated matching.
        /// </summary>
        Regex replace_a_Accents = new Regex("[á]", RegexOptions.Compiled);
        Regex replace_e_Accents = new Regex("[é]", RegexOptions.Compiled);
        Regex replace_i_Accents = new Regex("[í]", RegexOptions.Compiled);
        Regex replace_o_Accents = new Regex("[ó]", RegexOptions.Compiled);
        Regex replace_u_Accents = new Regex("[ú]", RegexOptions.Compiled);

        /// <summary>
        /// Constructor de la clase JobStruct
        /// </summary>
        /// <param name="view">Indica si esta en la ventana de historicos o de actuales</param>
        public JobStruct(int view)
        {
            // Stored before InitializeComponent and LoadJobTree run, so any code they call already
            // sees the requested view.
            this._selectedTreeView = view;
            // Stays true for the whole construction and is cleared only at the very end, so
            // handlers that read it can tell events raised during setup from later user actions.
            _loading = true;

            // The session is opened only around the option lookup and is disposed by the using
            // block before any UI work begins.
            using (new IntegraDBAccess.Core.NHSession())
            {
                // True only when EqualValue reports that the option WEB_CFG_ALLOWEDITJOBSTRUCT
                // equals "Y". The result is checked further down to hide the editing tools and the
                // drag-and-drop handlers.
                _allowEditJobStruct = new Gen_SystemOptionDao().EqualValue(
                    "WEB_CFG_ALLOWEDITJOBSTRUCT", "Y");
            }

            // Progress is reported as fractions of 1: 0.2 after the option read, 0.4 after
            // designer setup, then 0.5, 0.6, 0.7 and 0.9 as steps finish, and 1 once loading is
            // done.
            Program.SetProgressBarValue(0.2);

            // Creates the designer controls, so it must run before explorerToolbar or jobExplorer
            // is touched below.
            this.InitializeComponent();

            // Keeps this toolbar from being merged into the parent MDI container's toolbars, so
            // its tools stay on this form.
            explorerToolbar.MdiMergeable = false;
            jobExplorer.ShowAllTabs();

            Program.SetProgressBarValue(0.4);

            // Must come before LoadI18N and the desktop alert customization, because both read the
            // string fields filled here; run later, they would assign nulls.
            InitializeLabels();

            Program.SetProgressBarValue(0.5);

            LoadI18N();
            // The desktop alert strings are customized only when Program.CompanyName matches this
            // exact value; for any other name the library's built-in texts remain.
            if (Program.CompanyName == "CALNEREN")
            {
                this.UltraDesktopAlertInternationalization();
            }

            Program.SetProgressBarValue(0.6);

            Program.SetProgressBarValue(0.7);

            // Extended selection lets several tree nodes be selected at once. The override's
            // selection type is set again, to ExtendedAutoDrag, near the end of the constructor.
            jobExplorer.explorerTree.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            jobExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.ArrowKey;

            // The tree is filled after the selection settings and before the edit permission is
            // applied to the toolbar.
            LoadJobTree();

            Program.SetProgressBarValue(0.9);

            //Comprobar que la opcion de la gestion de las estructuras organizativas este habilitada en la BBDD
            if (!_allowEditJobStruct)
            {
                // Tools are found by their toolbar keys; changing SharedProps applies the change
                // to every instance of each tool.
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnItemActions"].SharedProps.Visible = false;
                // Each -= creates a new delegate, yet it still removes the existing subscription
                // because delegates compare equal when they point to the same method on the same
                // object. If a handler was never attached, the removal does nothing.
                jobExplorer.treeNodeDragDrop -= new DragEventHandler(jobExplorer_treeNodeDragDrop);
                jobExplorer.treeNodeQueryContinueDrag -= new QueryContinueDragEventHandler(jobExplorer_treeNodeQueryContinueDrag);
                jobExplorer.treeNodeDragOver -= new DragEventHandler(jobExplorer_treeNodeDragOver);
                jobExplorer.treeSelectionDragStart -= new EventHandler(jobExplorer_treeSelectionDragStart);
            }

            // Applied whatever the edit permission is, after the handler check above; with the
            // handlers detached, drag events on the tree reach none of these four methods.
            jobExplorer.explorerTree.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;
            jobExplorer.explorerTree.AllowDrop = true;

            // Hides the grid's group-by box, so rows cannot be grouped by dragging column headers
            // into it.
            jobExplorer.explorerGrid.GroupByBoxHidden = true;

            // Cleared only after every setup step above, including the tree load, has returned.
            _loading = false;

            Program.SetProgressBarValue(1);
        }


        /// <summary>
        /// Loads the assembly named "labels" and reads each string through a ResourceManager with
        /// base name "labels", so lookups follow the current UI culture and fall back to the
        /// neutral resources. Assembly.Load throws if the assembly cannot be found. GetString
        /// returns null for a key the resources lack, so a missing entry leaves its field null
        /// instead of failing here. The rm field is replaced on every call.
        /// </summary>
        void InitializeLabels()
        {
            Assembly assem = Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", assem);
            if (rm != null)
            {
                // Each field receives the resource whose key equals the field's own name, starting
                // with toolbar captions and tooltips and followed by messages, grid column titles
                // and panel labels.
                JobStruct_explorerToolbar_btnNew_Caption = rm.GetString("JobStruct_explorerToolbar_btnNew_Caption");
                JobStruct_explorerToolbar_btnItemActions_Caption = rm.GetString("JobStruct_explorerToolbar_btnItemActions_Caption");
                JobStruct_explorerToolbar_btnDeleteJob_Caption = rm.GetString("JobStruct_explorerToolbar_btnDeleteJob_Caption");
                JobStruct_explorerToolbar_btnEditJob_Caption = rm.GetString("JobStruct_explorerToolbar_btnEditJob_Caption");

                JobStruct_explorerToolbar_btnNew_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnNew_ToolTip");
                JobStruct_explorerToolbar_btnItemActions_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnItemActions_ToolTip");
                JobStruct_explorerToolbar_btnDeleteJob_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnDeleteJob_ToolTip");
                JobStruct_explorerToolbar_btnEditJob_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnEditJob_ToolTip");
                JobStruct_explorerToolbar_btnChangeJobStatus_Caption = rm.GetString("JobStruct_explorerToolbar_btnChangeJobStatus_Caption");
                JobStruct_explorerToolbar_btnChangeStatusA_Caption = rm.GetString("JobStruct_explorerToolbar_btnChangeStatusA_Caption");
                JobStruct_explorerToolbar_btnChangeStatusH_Caption = rm.GetString("JobStruct_explorerToolbar_btnChangeStatusH_Caption");
                JobStruct_explorerToolbar_lblViews_Caption = rm.GetString("JobStruct_explorerToolbar_lblViews_Caption");
                JobStruct_comboList_option0 = rm.GetString("JobStruct_comboList_option0");
                JobStruct_comboList_option1 = rm.GetString("JobStruct_comboList_option1");
                JobStruct_explorerToolbar_btnNewChildJob_Caption = rm.GetString("JobStruct_explorerToolbar_btnNewChildJob_Caption");
                JobStruct_explorerToolbar_btnNewChildJob_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnNewChildJob_ToolTip");
                JobStruct_explorerToolbar_btnNewBrotherJob_Caption = rm.GetString("JobStruct_explorerToolbar_btnNewBrotherJob_Caption");
                JobStruct_explorerToolbar_btnNewBrotherJob_ToolTipText = rm.GetString("JobStruct_explorerToolbar_btnNewBrotherJob_ToolTipText");
                JobStruct_explorerToolbar_btnAtachEmployee_Caption = rm.GetString("JobStruct_explorerToolbar_btnAtachEmployee_Caption");
                JobStruct_explorerToolbar_btnAtachEmployee_ToolTipText = rm.GetString("JobStruct_explorerToolbar_btnAtachEmployee_ToolTipText");
                JobStruct_explorerToolbar_btnEditEmployee_Caption = rm.GetString("JobStruct_explorerToolbar_btnEditEmployee_Caption");
                JobStruct_explorerToolbar_btnEditEmployee_ToolTipText = rm.GetString("JobStruct_explorerToolbar_btnEditEmployee_ToolTipText");
                JobStruct_explorerToolbar_btnDetachEmployeeFromJob_Caption = rm.GetString("JobStruct_explorerToolbar_btnDetachEmployeeFromJob_Caption");
                JobStruct_explorerToolbar_btnDetachEmployeeFromJob_ToolTipText = rm.GetString("JobStruct_explorerToolbar_btnDetachEmployeeFromJob_ToolTipText");
                JobStruct_explorerToolbar_btnReplaceEmployee_Caption = rm.GetString("JobStruct_explorerToolbar_btnReplaceEmployee_Caption");
                JobStruct_explorerToolbar_btnReplaceEmployee_ToolTipText = rm.GetString("JobStruct_explorerToolbar_btnReplaceEmployee_ToolTipText");
                JobStruct_explorerToolbar_btnView_Caption = rm.GetString("JobStruct_explorerToolbar_btnView_Caption");
                JobStruct_explorerToolbar_btnActualJobs_Caption = rm.GetString("JobStruct_explorerToolbar_btnActualJobs_Caption");
                JobStruct_explorerToolbar_btnHistoricJobs_Caption = rm.GetString("JobStruct_explorerToolbar_btnHistoricJobs_Caption");
                JobStruct_explorerToolbar_btnOrgChart_Caption = rm.GetString("JobStruct_explorerToolbar_btnOrgChart_Caption");
                JobStruct_explorerToolbar_btnSuggestedEmployees_Caption = rm.GetString("JobStruct_explorerToolbar_btnSuggestedEmployees_Caption");
                JobStruct_explorerToolbar_btnSuggestedEmployees_Tooltip = rm.GetString("JobStruct_explorerToolbar_btnSuggestedEmployees_Tooltip");
                // These three search strings are the ones LoadI18N assigns to the btnSearch and
                // tbSearch tools.
                JobStruct_explorerToolbar_btnSearch = rm.GetString("JobStruct_explorerToolbar_btnSearch"); //Search
                JobStruct_explorerToolbar_btnSearch_ToolTip = rm.GetString("JobStruct_explorerToolbar_btnSearch_ToolTip"); //Search
                JobStruct_explorerToolbar_tbSearch_ToolTip = rm.GetString("JobStruct_explorerToolbar_tbSearch_ToolTip"); //Search

                JobStruct_str_strEnterTextToSearch = rm.GetString("JobStruct_str_strEnterTextToSearch"); //Search
                JobStruct_explorerToolbar_MessageNoItemsSelected = rm.GetString("JobStruct_explorerToolbar_MessageNoItemsSelected");

                JobStruct_explorerToolbar_MessageSuccessfulOperation = rm.GetString("JobStruct_explorerToolbar_MessageSuccessfulOperation");
                JobStruct_explorerToolbar_MessageCancel = rm.GetString("JobStruct_explorerToolbar_MessageCancel");
                JobStruct_explorerToolbar_MessageSuccessfulStatusChange = rm.GetString("JobStruct_explorerToolbar_MessageSuccessfulStatusChange");
                JobStruct_str_MessageMustSelectNode = rm.GetString("JobStruct_str_MessageMustSelectNode");
                JobStruct_str_MessageMustSelectNotRootNode = rm.GetString("JobStruct_str_MessageMustSelectNotRootNode");
                JobStruct_str_MessageMustSelectOnlyOneNode = rm.GetString("JobStruct_str_MessageMustSelectOnlyOneNode");
                JobStruct_str_MessageErrorInsertingJobEmployees = rm.GetString("JobStruct_str_MessageErrorInsertingJobEmployees");
                JobStruct_str_MessageNodeIsNotLeaf = rm.GetString("JobStruct_str_MessageNodeIsNotLeaf");
                JobStruct_str_QuestionSureToDelete1 = rm.GetString("JobStruct_str_QuestionSureToDelete1");
                JobStruct_str_QuestionSureToDelete2 = rm.GetString("JobStruct_str_QuestionSureToDelete2");
                JobStruct_str_MessageError = rm.GetString("JobStruct_str_MessageError");
                JobStruct_str_MessageSelectedNodeVacancy = rm.GetString("JobStruct_str_MessageSelectedNodeVacancy");
                JobStruct_str_QuestionSureToChangeJob = rm.GetString("JobStruct_str_QuestionSureToChangeJob");
                JobStruct_str_QuestionSureToAssignToJob = rm.GetString("JobStruct_str_QuestionSureToAssignToJob");
                JobStruct_explorerToolbar_MessageNotAllowedDueToDependantActiveJobs = rm.GetString("JobStruct_explorerToolbar_MessageNotAllowedDueToDependantActiveJobs");
                JobStruct_explorerToolbar_MessageNotAllowedDueToDescendantGenericJobs = rm.GetString("JobStruct_explorerToolbar_MessageNotAllowedDueToDescendantGenericJobs");
                JobStruct_str_strMaxJobsReached = rm.GetString("JobStruct_str_strMaxJobsReached");
                JobStruct_str_strNoMatchesFound = rm.GetString("JobStruct_str_strNoMatchesFound"); //Search
                JobStruct_str_strNoMoreMatchesFound = rm.GetString("JobStruct_str_strNoMoreMatchesFound");
                JobStruct_str_strParentHasMoreThan1EmployeeAssigned = rm.GetString("JobStruct_str_strParentHasMoreThan1EmployeeAssigned");
                JobStruct_str_strErrorCantCreateMoreJobRoots = rm.GetString("JobStruct_str_strErrorCantCreateMoreJobRoots");
                JobStruct_explorerToolbar_MessageFail = rm.GetString("JobStruct_explorerToolbar_MessageFail");
                JobStruct_str_EmployeeAlreadyAssignedToJob = rm.GetString("JobStruct_str_EmployeeAlreadyAssignedToJob");
                JobStruct_str_SelectParentJobToActivateJob = rm.GetString("JobStruct_str_SelectParentJobToActivateJob");
                JobStruct_str_MessageCantMoveJobNode_DestinationNoDepartment = rm.GetString("JobStruct_str_MessageCantMoveJobNode_DestinationNoDepartment");
                JobStruct_str_MessageCantMoveJobNode_DestinationHasSeveralEmployees = rm.GetString("JobStruct_str_MessageCantMoveJobNode_DestinationHasSeveralEmployees");
                JobStruct_str_MessageQuestionSureToMoveJob = rm.GetString("JobStruct_str_MessageQuestionSureToMoveJob");

                JobStruct_explorerToolbar_MessageOneItemSelectedToDelete = rm.GetString("JobStruct_explorerToolbar_MessageOneItemSelectedToDelete");
                JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete = rm.GetString("JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete");
                JobStruct_explorerToolbar_CloseOpenedJobForms = rm.GetString("JobStruct_explorerToolbar_CloseOpenedJobForms");
                JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate = rm.GetString("JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate");
                JobStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate = rm.GetString("JobStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate");
                JobStruct_explorerToolbar_MessageOneItemSelectedToDeactivate = rm.GetString("JobStruct_explorerToolbar_MessageOneItemSelectedToDeactivate");
                JobStruct_explorerToolbar_MessageOneItemSelectedToActivate = rm.GetString("JobStruct_explorerToolbar_MessageOneItemSelectedToActivate");

                JobStruct_explorerToolbar_MessageConfirmChangingStatus = rm.GetString("JobStruct_explorerToolbar_MessageConfirmChangingStatus");


                // The fourteen column titles, numbered 0 to 13, use keys that differ only in their
                // final index.
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_0 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_0");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_1 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_1");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_2 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_2");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_3 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_3");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_4 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_4");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_5 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_5");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_6 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_6");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_7 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_7");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_8 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_8");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_9 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_9");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_10 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_10");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_11 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_11");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_12 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_12");
                JobStruct_neoDG_neoUltraGrid1_ColumnTitle_13 = rm.GetString("JobStruct_neoDG_neoUltraGrid1_ColumnTitle_13");

                JobStruct_lbl_lblJobFormTitle = rm.GetString("JobStruct_lbl_lblJobFormTitle");
                JobStruct_str_strFraudulentAttempt = rm.GetString("JobStruct_str_strFraudulentAttempt");

                JobStruct_lbl_lblJobOrganizativeStructure = rm.GetString("JobStruct_lbl_lblJobOrganizativeStructure");
                JobStruct_lbl_lblJobStructureHistorical = rm.GetString("JobStruct_lbl_lblJobStructureHistorical");
                JobStruct_lbl_lblOrgChart = rm.GetString("JobStruct_lbl_lblOrgChart");

                JobStruct_lbl_lblGenericJobTitle = rm.GetString("JobStruct_lbl_lblGenericJobTitle");
                JobStruct_lbl_lblMissionTitle = rm.GetString("JobStruct_lbl_lblMissionTitle");
                JobStruct_lbl_lblRespTitle = rm.GetString("JobStruct_lbl_lblRespTitle");
                JobStruct_lbl_lblNoGenericJob = rm.GetString("JobStruct_lbl_lblNoGenericJob");
                JobStruct_lbl_lblNoMission = rm.GetString("JobStruct_lbl_lblNoMission");
                JobStruct_lbl_lblNoResp = rm.GetString("JobStruct_lbl_lblNoResp");
                JobStruct_str_strTipTitle = rm.GetString("JobStruct_str_strTipTitle");
                JobStruct_str_strTipText = rm.GetString("JobStruct_str_strTipText");
                JobStruct_DesktopAlertCloseButtonUIElement_ToolTipText = rm.GetString("JobStruct_DesktopAlertCloseButtonUIElement_ToolTipText");

                JobStruct_str_MessageQuestionSureToMoveJobToRoot = rm.GetString("JobStruct_str_MessageQuestionSureToMoveJobToRoot");
            }
        }


        /// <summary>
        /// Carga los valores del i18n en los objetos graficos
        /// </summary>
        private void LoadI18N()
        {
            // Only toolbar tools receive text here; the message, column-title and label fields
            // from InitializeLabels are not applied in this method. Each value comes straight from
            // its field, so a field left null by a missing resource is assigned as null.
            explorerToolbar.Tools["btnNew"].SharedProps.Caption = JobStruct_explorerToolbar_btnNew_Caption; //"Nuevo";
            explorerToolbar.Tools["btnNew"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnNew_ToolTip; //"Crear nuevo puesto y nuevas funciones/responsabilidades que culminarán en un expediente";

            explorerToolbar.Tools["btnEditJob"].SharedProps.Caption = JobStruct_explorerToolbar_btnEditJob_Caption; //"Editar" 
            explorerToolbar.Tools["btnEditJob"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnEditJob_ToolTip;
            explorerToolbar.Tools["btnItemActions"].SharedProps.Caption = JobStruct_explorerToolbar_btnItemActions_Caption; //"Acciones"
            explorerToolbar.Tools["btnItemActions"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnItemActions_ToolTip;

            explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Caption = JobStruct_explorerToolbar_btnChangeJobStatus_Caption; //"Cambiar estado";
            // The status tools, btnChangeJobStatus and lblViews get captions only; no tooltip is
            // set for them.
            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Caption = JobStruct_explorerToolbar_btnChangeStatusA_Caption; //"Activo";
            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Caption = JobStruct_explorerToolbar_btnChangeStatusH_Caption; //"Inactivo";

            explorerToolbar.Tools["btnDeleteJob"].SharedProps.Caption = JobStruct_explorerToolbar_btnDeleteJob_Caption; //"Eliminar";
            explorerToolbar.Tools["btnDeleteJob"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnDeleteJob_ToolTip;
            explorerToolbar.Tools["lblViews"].SharedProps.Caption = JobStruct_explorerToolbar_lblViews_Caption; //"Vistas";


            //Childs actions for New option:
            explorerToolbar.Tools["btnNewChildJob"].SharedProps.Caption = JobStruct_explorerToolbar_btnNewChildJob_Caption; //"Nuevo subpuesto";
            explorerToolbar.Tools["btnNewChildJob"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnNewChildJob_ToolTip; //"Crear y añadir un nuevo subpuesto al nodo seleccionado en la estructura organizativa";
            explorerToolbar.Tools["btnNewBrotherJob"].SharedProps.Caption = JobStruct_explorerToolbar_btnNewBrotherJob_Caption; //"Nuevo puesto y funciones";
            explorerToolbar.Tools["btnNewBrotherJob"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnNewBrotherJob_ToolTipText; //"Crear y añadir un nuevo puesto y funciones a la estructura organizativa";
            // The four employee tools (attach, edit, detach, replace) each get both a caption and
            // a tooltip.
            explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Caption = JobStruct_explorerToolbar_btnAtachEmployee_Caption; //"Añadir empleado";
            explorerToolbar.Tools["btnAtachEmployee"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnAtachEmployee_ToolTipText; //"Añadir un empleado a un nodo existente en la estructura organizativa"
            explorerToolbar.Tools["btnEditEmployee"].SharedProps.Caption = JobStruct_explorerToolbar_btnEditEmployee_Caption; //"Editar empleado"
            explorerToolbar.Tools["btnEditEmployee"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnEditEmployee_ToolTipText; //"Modificar un empleado que ya se encuentra en la estructura organizativa"
            explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Caption = JobStruct_explorerToolbar_btnDetachEmployeeFromJob_Caption; //"Desasociar empleado";
            explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnDetachEmployeeFromJob_ToolTipText; //"Desasociar los empleados del nodo seleccionado de la Estructura organizativa";
            explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Caption = JobStruct_explorerToolbar_btnReplaceEmployee_Caption; //"Sustituir empleado";
            explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnReplaceEmployee_ToolTipText; //"Sustituir un empleado por otro en la Estructura organizativa";

            // The two view tools and the org-chart tool get captions only.
            explorerToolbar.Tools["btnActualJobs"].SharedProps.Caption = JobStruct_explorerToolbar_btnActualJobs_Caption; //"Estructura organizativa (Actual)";
            explorerToolbar.Tools["btnHistoricJobs"].SharedProps.Caption = JobStruct_explorerToolbar_btnHistoricJobs_Caption; //"Estructura organizativa (Histórica)";
            explorerToolbar.Tools["btnOrgChart"].SharedProps.Caption = JobStruct_explorerToolbar_btnOrgChart_Caption; //"Organigrama de la estructura organizativa actual";

            // btnSearch takes its caption from a field without the _Caption suffix, and the text
            // box tbSearch gets only a tooltip.
            explorerToolbar.Tools["btnSearch"].SharedProps.Caption = JobStruct_explorerToolbar_btnSearch; //Buscar
            explorerToolbar.Tools["btnSearch"].SharedProps.ToolTipText = JobStruct_explorerToolbar_btnSearch_ToolTip; //Botón para realizar la busqueda
            explorerToolbar.Tools["tbSearch"].SharedProps.ToolTipText = JobStruct_explorerToolbar_tbSearch_ToolTip; //Campo donde se escribe el texto a buscar
        }


        /// <summary>
        /// Cambia las etiquetas del DesktopAlert 
        /// </summary>
        private void UltraDesktopAlertInternationalization()
        {
            // Customizer belongs to the Infragistics.Win.Misc resources shared by the whole
            // process, so these overrides affect every desktop alert created afterwards, not just
            // this form's.
            Infragistics.Shared.ResourceCustomizer customizer = Infragistics.Win.Misc.Resources.Customizer;

            // Uses the localized field filled by InitializeLabels, which is why the constructor
            // calls this method only after InitializeLabels and LoadI18N.
            customizer.SetCustomizedString("DesktopAlertCloseButtonUIElement_ToolTipText", JobStruct_DesktopAlertCloseButtonUIElement_ToolTipText); //"Cerrar";
            customizer.SetCustomizedString("DesktopAlertLinkUIElement_Caption_ToolTipText_Office2007", "");
            customizer.SetCustomizedString("DesktopAlertLinkUIElement_Text_ToolTipText_Office2007", "");
        }


        /// <summary>
        /// Evento que actualiza las caracteristicas de los nodos cada vez que el grid cambia la selección
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jobExplorer_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            // Set for the whole handler, so code that reads _changingNodes can tell tree selection
            // changes made here from ones the user makes directly. It is set and cleared even when
            // _changingState skips the sync.
            _changingNodes = true;

            // While _changingState is true, the tree selection is left untouched and only the flag
            // is toggled.
            if (!_changingState)
            {
                // The selected nodes are copied first because clearing Selected changes the
                // SelectedNodes collection, and changing a collection while a foreach is
                // enumerating it would break that loop.
                List<UltraTreeNode> temporalList = new List<UltraTreeNode>();
                foreach (UltraTreeNode auxNode in jobExplorer.explorerTree.SelectedNodes)
                {
                    temporalList.Add(auxNode);
                }

                // Every previously selected node is cleared, so afterwards the tree selection
                // depends only on the grid rows handled next.
                foreach (UltraTreeNode auxNode in temporalList)
                {
                    auxNode.Selected = false;
                }
                // sender is cast to UltraGrid, so this handler works only when it is wired to a
                // grid's selection event. The rows are taken from that grid's current selection.
                foreach (UltraGridRow row in ((UltraGrid)sender).Selected.Rows)
                {
                    if (row.Cells != null)
                    {
                        // Convert.ToInt32 turns a null cell value into 0 and accepts numbers or
                        // numeric strings; the key pk_JobIDColumn must exist in the row's cells.
                        int jobIdCurrent = Convert.ToInt32(row.Cells["pk_JobIDColumn"].Value);
                        // Each search starts from the first root node only. For selected rows with
                        // IDs 12 and 40, the tree is cleared first, then LocateJobInNode runs with
                        // 12 and then with 40, both starting from that root.
                        LocateJobInNode(jobIdCurrent, jobExplorer.explorerTree.RootNodes[0]);
                    }
                }
            }
            // Reset on both paths, whether or not the sync above ran.
            _changingNodes = false;
        }
    }
}
