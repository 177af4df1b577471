/*
 * Shows a project's action-plan items in a Gantt chart inside an MDI child form, and writes edits
 * made by dragging bars back to the database. The constructor builds the designer controls and
 * reads localized strings from the "labels" resource assembly. It puts those strings on toolbar
 * buttons and table columns, then binds the supplied model and fits the timeline. When a bar or
 * its progress bar is dragged, the before-edit handler loads the matching item through its DAO,
 * may record a history variation, and saves new planned dates or a rounded progress. It then
 * refreshes any open project or task form of the same project. Toolbar clicks go through one
 * dispatcher to zoom, to toggle participant text, or to run a page-setup-then-preview print path.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ILOG.Views;
using ILOG.Views.Gantt.Data;
using ILOG.Views.Gantt.Windows.Forms;
using System.Reflection;
using System.Resources;
using ILOG.Views.Gantt.Windows.Forms.Printing;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Expects to be opened as an MDI child of MDIMain, because the edit handler casts ParentForm
    /// to that type and scans its MdiChildren to refresh related windows.
    /// </summary>
    public class GanttChartForm : System.Windows.Forms.Form
    {

        #region "Designer"
        
        #region Declaraciones de variables

            // Inicializar variables labels
            private System.Resources.ResourceManager rm;
            /// <summary>
            /// Localized texts filled by InitializeLabels. Each stays null when its key is missing.
            /// They must be loaded before LoadI18N and InitializeGantt read them for captions,
            /// column headers and tooltip expressions.
            /// </summary>
            private string GanttChartForm_btn_btnPrint;
            private string GanttChartForm_btn_btnZoomIn;
            private string GanttChartForm_btn_btnZoomOut;
            private string GanttChartForm_lbl_lblGantt;
            private string GanttChartForm_lbl_lblName;
            private string GanttChartForm_lbl_lblStartTime;
            private string GanttChartForm_lbl_lblEndTime;
            private string GanttChartForm_lbl_lblReservations;
            private string GanttChartForm_btn_btnShowParticipants;
            private string GanttChartForm_btn_btnHideParticipants;
            private string GanttChartForm_lbl_lblCompleted_toolTip;
            private string GanttChartForm_lbl_lblProgress;

        /// <summary>
        /// Model shown by the chart. The progress branch of the edit handler also looks activities
        /// up in it by ID to set WorkComplete, so the bar redraws with the saved percentage.
        /// </summary>
        private SimpleGanttModel _ganttModel;
        /// <summary>
        /// Print document built over the chart in InitializeGantt with landscape pages. The
        /// page-setup dialog, the preview and the print dialog all share it, so settings chosen in
        /// one carry over to the next.
        /// </summary>
        private GanttPrintDocument _ganttPrintDocument;
        /// <summary>
        /// Whether resource text is drawn to the right of bars. It starts false to match
        /// InitializeGantt clearing that text, and only the participants button flips it.
        /// </summary>
        private bool _showParticipantsInGantt = false;
        /// <summary>
        /// Project item whose state decides whether progress bars can be dragged and whether the
        /// history grid is refreshed. Its tasks are listed to find open forms to refresh.
        /// </summary>
        private integradbaccess.Domain.Prj_ActionPlanItem _project;
        /// <summary>
        /// Together with _progress and _changedActivityID, records the last progress edit: a flag,
        /// the rounded percentage and the activity ID. All three are set at the end of the progress
        /// branch of the edit handler.
        /// </summary>
        private bool _workCompleteEdited;
        private int _progress;

            /// <summary>
            /// Gantt control. Its bar styles are added in InitializeComponent in the order
            /// Activity, Progress, Summary, ProgressSummary, Milestone, so the indexes 0 and 2 used
            /// elsewhere mean Activity and Summary.
            /// </summary>
            private ILOG.Views.Gantt.Windows.Forms.GanttChart ganttChart;

            // Required by the Windows Form Designer
            private System.ComponentModel.IContainer components;

            // labels i18n
            private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
            /// <summary>
            /// Fill panel holding the chart. The four toolbar dock areas around it are all driven
            /// by ultraToolbarsManager1.
            /// </summary>
            private System.Windows.Forms.Panel GanttChartForm_Fill_Panel;
            private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GanttChartForm_Toolbars_Dock_Area_Left;
            private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GanttChartForm_Toolbars_Dock_Area_Right;
            private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GanttChartForm_Toolbars_Dock_Area_Top;
            private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GanttChartForm_Toolbars_Dock_Area_Bottom;
            private PrintPreviewDialog printPreviewDialog;
            private PrintDialog printDialog;
            private GanttPageSetupDialog ganttPageSetupDialog;
            private string _changedActivityID = "";

        #endregion

        #region Constructores
            
            /// <summary>
            /// The order of steps matters. Designer controls must exist before captions are
            /// applied, labels must be loaded before LoadI18N and InitializeGantt use them, and the
            /// model must be stored before BuildGanttDiagram binds it. ExpandAll and ZoomToFit then
            /// act on the bound rows. The title is the localized Gantt label, a space, then
            /// project.Name.
            /// </summary>
            public GanttChartForm(SimpleGanttModel model, integradbaccess.Domain.Prj_ActionPlanItem project)
            {
                integradbaccess.util.Log.Write("GanttChartForm.GanttChartForm");
                InitializeComponent();
                // Inicializar labels
                InitializeLabels();
                // labels i18n
                LoadI18N();
                this._ganttModel = model;
                this._project = project;
                this.InitializeGantt();
                this.BuildGanttDiagram();
                this.ganttChart.ExpandAll();
                this.ganttChart.GanttSheet.ZoomToFit(false);
                this.Text = GanttChartForm_lbl_lblGantt + " " + project.Name;
                this.Icon = Properties.Resources._16_GANTT_ICO;

            }

        #endregion

        #region 18n labels

            private void InitializeLabels()
            {
                // Loads the assembly named "labels" by display name and reads the resource set
                // with the same base name. Assembly.Load throws if that assembly cannot be found.
                Assembly executingAssembly = Assembly.Load("labels");
                this.rm = new ResourceManager("labels", executingAssembly);

                if (this.rm != null)
                {
                    // GetString looks the key up for the current UI culture and returns null when
                    // the resources lack it.
                    GanttChartForm_btn_btnPrint = this.rm.GetString("GanttChartForm_btn_btnPrint");
                    GanttChartForm_btn_btnZoomIn = this.rm.GetString("GanttChartForm_btn_btnZoomIn");
                    GanttChartForm_btn_btnZoomOut = this.rm.GetString("GanttChartForm_btn_btnZoomOut");
                    GanttChartForm_lbl_lblGantt = this.rm.GetString("GanttChartForm_lbl_lblGantt");
                    GanttChartForm_lbl_lblName = this.rm.GetString("GanttChartForm_lbl_lblName");
                    GanttChartForm_lbl_lblStartTime = this.rm.GetString("GanttChartForm_lbl_lblStartTime");
                    GanttChartForm_lbl_lblEndTime = this.rm.GetString("GanttChartForm_lbl_lblEndTime");
                    GanttChartForm_lbl_lblReservations = this.rm.GetString("GanttChartForm_lbl_lblReservations");
                    GanttChartForm_btn_btnShowParticipants = this.rm.GetString("GanttChartForm_btn_btnShowParticipants");
                    GanttChartForm_btn_btnHideParticipants = this.rm.GetString("GanttChartForm_btn_btnHideParticipants");
                    GanttChartForm_lbl_lblCompleted_toolTip = this.rm.GetString("GanttChartForm_lbl_lblCompleted_toolTip");
                    GanttChartForm_lbl_lblProgress = this.rm.GetString("GanttChartForm_lbl_lblProgress");
                }
            }

        #endregion

        #region i18n

            private void LoadI18N()
            {
                // Captions are set on tools by key. btnParticipants starts with the "show" text
                // because participant text starts hidden, and btnZoomToFit gets no caption here.
                this.ultraToolbarsManager1.Tools["btnPrint"].SharedProps.Caption = GanttChartForm_btn_btnPrint;
                this.ultraToolbarsManager1.Tools["btnZoomIn"].SharedProps.Caption = GanttChartForm_btn_btnZoomIn;
                this.ultraToolbarsManager1.Tools["btnZoomOut"].SharedProps.Caption = GanttChartForm_btn_btnZoomOut;
                this.ultraToolbarsManager1.Tools["btnParticipants"].SharedProps.Caption = GanttChartForm_btn_btnShowParticipants;
            }

        #endregion

        #region Propiedades

            /// <summary>
            /// Setting this only swaps the field; the chart keeps the old model until
            /// BuildGanttDiagram is called again.
            /// </summary>
            public SimpleGanttModel GanttModel
            {
                get { return this._ganttModel; }
                set { this._ganttModel = value; }
            }

        #endregion
       
        #region Eventos

            // labels i18n
            private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
            {
                // The caption is only logged and dispatch goes by Key, so translated captions
                // never change routing; a key not listed below is ignored.
                integradbaccess.util.Log.Write("GanttChartForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption);
                switch (e.Tool.Key)
                {
                    case "btnZoomIn":
                        this.ultraToolbarsManager1_buttonZoomInClick();
                        break;
                    case "btnZoomOut":
                        this.ultraToolbarsManager1_buttonZoomOutClick();
                        break;
                    case "btnPrint":
                        this.ultraToolbarsManager1_buttonPrintClick();
                        break;
                    case "btnZoomToFit":
                        this.ZoomToFit();
                        break;
                    case "btnParticipants":
                        this.ultraToolbarsManager1_buttonParticipantsClick();
                        break;
                }
            }

            /// <summary>
            /// Runs before the chart applies a dragged edit. The "Activity" style means the bar was
            /// moved or resized, so new planned dates are stored. The "Progress" style means its
            /// progress bar was dragged, so a rounded percentage is stored. After either case, and
            /// for any other style too, open project and task forms of this project are refreshed.
            /// </summary>
            private void ganttChart_BeforeEditActivity(object sender, ILOG.Views.Gantt.Windows.Forms.BeforeEditActivityEventArgs e)
            {
                if (e.Style.Name == "Activity")
                {
                    DateTime startDate = e.NewTimeInterval.Start;
                    DateTime endDate = e.NewTimeInterval.End;

                    // Each database step runs inside its own NHSession, disposed at the end of the
                    // using block.
                    using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                    {
                        // The activity ID's text is split on '|' and its first part is parsed as
                        // the item's key, so an ID "42|x" loads item 42. A non-numeric first part
                        // makes Convert.ToInt32 throw.
                        integradbaccess.Domain.Prj_ActionPlanItem actionPlanItem =
                            (new integradbaccess.DataAccess.Prj_ActionPlanItemDao()).Load(Convert.ToInt32(e.Activity.ID.ToString().Split('|')[0]));
                        if (actionPlanItem != null && actionPlanItem.ID != 0)
                        {
                            string employeeName;
                            char? state = actionPlanItem.State;
                            // A history variation is written only while the item's state is 'E'.
                            // It holds the new dates cut to midnight plus the item's current
                            // actual dates and progress. It is credited to the employee as
                            // "Surname, Name", or to the login when the user has no employee.
                            if (state.HasValue && state == 'E')
                            {
                                if (Program.User.Employee != null)
                                    employeeName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                else
                                    employeeName = Program.User.User.Login;

                                (new integradbaccess.DataAccess.Prj_ActionPlanItemInternalHistoryDao()).SaveVariation(actionPlanItem,
                                        new DateTime(startDate.Year, startDate.Month, startDate.Day), new DateTime(endDate.Year, endDate.Month, endDate.Day),
                                        actionPlanItem.ActualStart, actionPlanItem.ActualEnd, actionPlanItem.Progress, employeeName);
                            }
                        }

                        // Planned dates are saved with their full time of day, unlike the day-only
                        // copies sent to history. The object returned by the DAO replaces the
                        // local reference.
                        actionPlanItem.PlannedStart = startDate;
                        actionPlanItem.PlannedEnd = endDate;
                        actionPlanItem = (new integradbaccess.DataAccess.Prj_ActionPlanItemDao()).Update(actionPlanItem);
                    }
                }
                else if (e.Style.Name == "Progress")
                {
                    DateTime startDate = e.NewTimeInterval.Start;
                    DateTime endDate = e.NewTimeInterval.End;

                    // Progress is the distance from the activity start to the dragged end, divided
                    // by the activity's whole length, so the activity needs a non-zero length.
                    // Example: a 10-day activity whose progress end is dropped 3 days 8 hours in
                    // gives 80/240 = 0.333, rounded to 0.33 and scaled to 33.
                    TimeSpan dateDif = endDate.Subtract(e.Activity.StartTime);
                    TimeSpan activityDif = e.Activity.EndTime.Subtract(e.Activity.StartTime);

                    int completed = Convert.ToInt32(Math.Round(dateDif.TotalSeconds / activityDif.TotalSeconds, 2) * 100);
                    int rest;
                    Math.DivRem(completed, 5, out rest);
                    // A value that is not a multiple of 5 is raised to the next one, so 33
                    // becomes 35, while an exact multiple such as 40 stays as it is. A value
                    // above 100 is capped below.
                    if (rest != 0)
                        completed = completed + (5 - rest);
                    if (completed > 100)
                        completed = 100;

                    using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                    {
                        integradbaccess.Domain.Prj_ActionPlanItem actionPlanItem =
                            (new integradbaccess.DataAccess.Prj_ActionPlanItemDao()).Load(Convert.ToInt32(e.Activity.ID.ToString().Split('|')[0]));
                        if (actionPlanItem != null && actionPlanItem.ID != 0)
                        {
                            string employeeName;
                            char? state = actionPlanItem.State;
                            // This history entry keeps the current planned and actual dates but
                            // carries the new percentage, again only in state 'E'.
                            if (state.HasValue && state == 'E')
                            {
                                if (Program.User.Employee != null)
                                    employeeName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                else
                                    employeeName = Program.User.User.Login;
                                (new integradbaccess.DataAccess.Prj_ActionPlanItemInternalHistoryDao()).SaveVariation(actionPlanItem,
                                        actionPlanItem.PlannedStart, actionPlanItem.PlannedEnd, actionPlanItem.ActualStart,
                                        actionPlanItem.ActualEnd, completed, employeeName);
                            }

                            actionPlanItem.Progress = completed;
                            actionPlanItem = (new integradbaccess.DataAccess.Prj_ActionPlanItemDao()).Update(actionPlanItem);

                            // The model activity is updated too, so 35 becomes a WorkComplete of
                            // 0.35, which the Progress style uses as its bar end. FindActivity
                            // receives the full ID, not the parsed number.
                            BaseActivity activity = (BaseActivity)this._ganttModel.FindActivity(e.Activity.ID);
                            activity.WorkComplete = (float)((double)completed/100);
                            this._workCompleteEdited = true;
                            this._progress = completed;
                            this._changedActivityID = activity.ID.ToString();                            
                        }

                    }
                }

                // ficha proyecto, si la ventana esta abierta, actualizar el panel de planificacion
                ProjectForm projectForm;
                // Requires the form's parent to be MDIMain; otherwise this cast throws
                // InvalidCastException.
                Neo.forms.application.MDIMain mdiMain = (Neo.forms.application.MDIMain)this.ParentForm;
                List<integradbaccess.Domain.Prj_ActionPlanItem> projectActions;
                using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                {
                    // All tasks of the stored project are listed fresh from the database. Each is
                    // then matched to an open MDI child by Tag: "Edit-" plus the ID for type 'P',
                    // "TaskForm-" plus the ID for type 'T'. Example: item 42 of type 'P' matches a
                    // child tagged "Edit-42".
                    projectActions = (new integradbaccess.DataAccess.Prj_ActionPlanItemDao()).ListAllTasksInProject(this._project);
                }
                foreach (integradbaccess.Domain.Prj_ActionPlanItem activity in projectActions)
                {
                    if (activity.Type == 'P')
                    {
                        string tag = "Edit-" + activity.ID;
                        foreach (Form f in this.ParentForm.MdiChildren)
                        {
                            if (f.Tag.ToString() == tag)
                            {
                                projectForm = (ProjectForm)f;
                                // A matched project form reloads its planning tab, and also its
                                // history-check grid when this project is in state 'E'. The first
                                // match ends the search.
                                projectForm.SetPlaningTabData();
                                char? state = this._project.State;
                                if (state.HasValue && state == 'E')
                                    projectForm.BindGridHistoryChecking();
                                break;
                            }
                        }
                    }
                    else if (activity.Type == 'T')
                    {
                        string tag = "TaskForm-" + activity.ID;
                        foreach (Form f in this.ParentForm.MdiChildren)
                        {
                            if (f.Tag.ToString() == tag)
                            {
                                TaskForm taskForm = (TaskForm)f;
                                // A matched task form reloads its data; only the first child with
                                // that tag is refreshed.
                                taskForm.LoadData();
                                break;
                            }
                        }
                    }
                }
            }

            private void ganttChart_GanttSheetMouseHover(object sender, System.EventArgs e)
            {

            }

        #endregion
        
        #region Metodos publicos y privados

            /// <summary>
            /// Public, and also reached from the btnZoomToFit tool, which the designer hides. It
            /// fits the whole schedule into the visible sheet.
            /// </summary>
            public void ZoomToFit()
            {
                this.ganttChart.GanttSheet.ZoomToFit(false);
            }

            /// <summary>
            /// Binds the stored model to the chart and applies the short date pattern "d" to date
            /// columns. It also decides whether progress bars can be dragged. A project state of P,
            /// R, O, I, A, N or G locks them. Any other state leaves them draggable, and so does a
            /// project with no state, because null compares unequal to every letter.
            /// </summary>
            public void BuildGanttDiagram()
            {
                integradbaccess.util.Log.Write("GanttChartForm.BuildGanttDiagram");
                this.ganttChart.GanttModel = this._ganttModel;
                this.SetDateFormat("d");
                char? state = this._project.State;
                if (state == 'P' || state == 'R' || state == 'O' || state == 'I'
                    || state == 'A' || state == 'N' || state == 'G')
                {
                    this.ganttChart.ActivityBarStyles["Progress"].Interactive = false;
                }
                else
                {
                    this.ganttChart.ActivityBarStyles["Progress"].Interactive = true;
                }

            }

            /// <summary>
            /// Sets up the print document, edit permissions, the six table columns and the bar
            /// tooltips. It must run after InitializeLabels, because headers and tooltips read the
            /// label fields.
            /// </summary>
            private void InitializeGantt()
            {
                integradbaccess.util.Log.Write("GanttChartForm.InitializeGantt");
                this._ganttPrintDocument = new GanttPrintDocument();
                this._ganttPrintDocument = new GanttPrintDocument(this.ganttChart);
                this._ganttPrintDocument.DefaultPageSettings.Landscape = true;

                // Activities can be dragged, which is what raises BeforeEditActivity, but
                // constraints cannot be drawn between them.
                this.ganttChart.CanCreateConstraint = false;
                this.ganttChart.CanEditActivities = true;
                this.ganttChart.GanttSheet.InstantEditing = false;
                this.ganttChart.BackColor = Color.White;
                this.ganttChart.BackgroundColor = Color.White;

                // Columns are rebuilt from scratch. The icon column must be added first, because
                // later lines cast TableColumns[0] to InfoColumn.
                this.ganttChart.TableColumns.Clear();
                InfoColumn icon = new InfoColumn();
                icon.MappingName = "Icon";
                icon.HeaderText = "";
                icon.ReadOnly = true;
                icon.Width = 20;
                icon.NoteToolTip = "";

                TableColumn info = new TableColumn();
                info.MappingName = "Info";
                info.HeaderText = "Información";
                info.ReadOnly = true;
                // The "Info" column has width 0, so it is part of the table but takes no space.
                info.Width = 0;
                info.ShowToolTip = true;

                TreeColumn name = new TreeColumn();
                name.MappingName = "Name";
                name.HeaderText = GanttChartForm_lbl_lblName;
                name.ReadOnly = true;
                name.Width = 200;

                TreeColumn startTime = new TreeColumn();
                startTime.MappingName = "StartTime";
                startTime.HeaderText = GanttChartForm_lbl_lblStartTime;
                startTime.ReadOnly = true;
                startTime.Width = 100;

                TreeColumn endTime = new TreeColumn();
                endTime.MappingName = "EndTime";
                endTime.HeaderText = GanttChartForm_lbl_lblEndTime;
                endTime.ReadOnly = true;
                endTime.Width = 100;

                TreeColumn reservations = new TreeColumn();
                reservations.MappingName = "Reservations";
                reservations.HeaderText = GanttChartForm_lbl_lblReservations;
                reservations.ReadOnly = true;
                reservations.Width = 400;

                // Replaces the designer's splitter position of 260, giving the table pane 400
                // pixels.
                this.ganttChart.SplitterPosition = 400;
                this.ganttChart.TableColumns.Add(icon);
                this.ganttChart.TableColumns.Add(info);
                this.ganttChart.TableColumns.Add(name);
                this.ganttChart.TableColumns.Add(startTime);
                this.ganttChart.TableColumns.Add(endTime);
                this.ganttChart.TableColumns.Add(reservations);

                this.ganttChart.CanMoveTableColumns = false;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowActivityCalendarIcon = false;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowActivityConstraintIcon = false;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowCompletedIcon = true;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowInfoIcon = true;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowNotAffectedIcon = false;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).ShowViolatedConstraintIcon = false;
                ((InfoColumn)(this.ganttChart.TableColumns[0])).CompletedToolTip = GanttChartForm_lbl_lblCompleted_toolTip;

                this.ganttChart.ActivityToolTip = "";
                this.SetDateFormat("d");

                this.ganttChart.GanttSheet.EnableStyleToolTips = true;
                // Tooltips are expressions that the Gantt library evaluates per activity.
                // Localized labels are embedded as quoted literals, Name falls back to ID when
                // empty, and dates use format d. The C# "\\n" puts a \n escape into the expression
                // to separate lines. With a label "Name", the first part reads 'Name' + ' : ' +
                // ((Name != '')? Name : ID).
                this.ganttChart.ActivityBarStyles["Activity"].ToolTip =
                    "'" + GanttChartForm_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblStartTime + "' + ' : ' + {StartTime:d}+ '\\n' + " +
                    "'" + GanttChartForm_lbl_lblEndTime + "' + ' : ' + {EndTime:d} + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblReservations + "' + ' : ' + Reservations";
                // Progress tooltips show only the name and WorkComplete, the fraction the progress
                // branch sets, such as 0.35.
                this.ganttChart.ActivityBarStyles["Progress"].ToolTip = 
                    "'" + GanttChartForm_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblProgress + "' + ' : ' + WorkComplete";
                this.ganttChart.ActivityBarStyles["Summary"].ToolTip = 
                    "'" + GanttChartForm_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblStartTime + "' + ' : ' + {StartTime:d} + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblEndTime + "' + ' : ' + {EndTime:d} + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblReservations + "' + ' : ' + Reservations";
                this.ganttChart.ActivityBarStyles["ProgressSummary"].ToolTip = 
                    "'" + GanttChartForm_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                    "'" + GanttChartForm_lbl_lblProgress + "' + ' : ' + WorkComplete";
                this.ganttChart.GanttSheet.ShowEditingToolTips = false;

                // Indexes 0 and 2 are Activity and Summary. Clearing the right text the designer
                // set to Reservations starts the chart with participant text hidden, matching
                // _showParticipantsInGantt.
                this.ganttChart.ActivityBarStyles[0].RightText.Value = "";
                this.ganttChart.ActivityBarStyles[2].RightText.Value = "";

            }

            /// <summary>
            /// Sets the display and edit format on each column whose bound property is a DateTime;
            /// columns without a property descriptor are skipped. It runs both in InitializeGantt
            /// and after the model is bound in BuildGanttDiagram.
            /// </summary>
            private void SetDateFormat(string format)
            {
                integradbaccess.util.Log.Write("GanttChartForm.SetDateFormat, format: " + format);

                if (this.ganttChart.TableColumns != null)
                {
                    foreach (TableColumn col in this.ganttChart.TableColumns)
                    {
                        if (col.PropertyDescriptor != null && col.PropertyDescriptor.PropertyType == typeof(DateTime))
                        {
                            col.Format = format;
                            col.EditFormat = format;
                        }
                    }
                }
            }

            #endregion
        
#region Funciones adicionales (antes de 1.8)
            /// <summary>
            /// Zoom steps are left to the chart control; the zoom-to-fit tool returns to the whole
            /// schedule.
            /// </summary>
            private void ultraToolbarsManager1_buttonZoomInClick()
            {
                this.ganttChart.ZoomIn();
            }

        private void ultraToolbarsManager1_buttonZoomOutClick()
            {
                this.ganttChart.ZoomOut();    
            }

        /// <summary>
        /// Printing goes through page setup first. The preview appears only when that dialog
        /// returns OK; a setup failure returns No, so nothing is previewed.
        /// </summary>
        private void ultraToolbarsManager1_buttonPrintClick()
        {
            integradbaccess.util.Log.Write("GanttChartForm.ultraToolbarsManager1_buttonPrintClick");
            if (this.PageSetup() == DialogResult.OK)
                this.PrintPreview();
        }

            /// <summary>
            /// Flips the flag, then makes the button caption offer the opposite action, and sets or
            /// clears the right text on Activity and Summary bars. "Reservations" names the model
            /// property to draw, not a literal label.
            /// </summary>
            private void ultraToolbarsManager1_buttonParticipantsClick()
            {
                integradbaccess.util.Log.Write("GanttChartForm.ultraToolbarsManager1_buttonParticipantsClick");
                this._showParticipantsInGantt = !this._showParticipantsInGantt;

                if (this._showParticipantsInGantt)
                {
                    // labels i18n
                    this.ultraToolbarsManager1.Tools["btnParticipants"].SharedProps.Caption = GanttChartForm_btn_btnHideParticipants;
                }
                else
                {
                    // labels i18n
                    this.ultraToolbarsManager1.Tools["btnParticipants"].SharedProps.Caption = GanttChartForm_btn_btnShowParticipants;
                }

                if (this._showParticipantsInGantt)
                {
                    this.ganttChart.ActivityBarStyles[0].RightText.Value = "Reservations";
                    this.ganttChart.ActivityBarStyles[2].RightText.Value = "Reservations";
                }
                else
                {
                    this.ganttChart.ActivityBarStyles[0].RightText.Value = "";
                    this.ganttChart.ActivityBarStyles[2].RightText.Value = "";
                }
            }

        /// <summary>
        /// Reattaches the chart to the shared print document and asks for all pages before showing
        /// the preview modally. An exception is shown to the user in a message box and reported as
        /// No.
        /// </summary>
        private DialogResult PrintPreview()
        {
            try
            {
                this._ganttPrintDocument.Chart = this.ganttChart;
                this.printPreviewDialog.Document = this._ganttPrintDocument;
                this._ganttPrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;

                return this.printPreviewDialog.ShowDialog(this);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, exc.Message);
                return DialogResult.No;
            }
        }

        /// <summary>
        /// Computes the page count first, so the dialog's range can span 1 to that count, with all
        /// pages selected and a subrange allowed. The document prints only on OK, and any exception
        /// ends the method without a message.
        /// </summary>
        private void Print()
        {
            try
            {
                this._ganttPrintDocument.Chart = this.ganttChart;
                this.printDialog.Document = this._ganttPrintDocument;
                this._ganttPrintDocument.ComputeNumberOfPages();
                this._ganttPrintDocument.PrinterSettings.MaximumPage = this._ganttPrintDocument.Pages;
                this._ganttPrintDocument.PrinterSettings.MinimumPage = 1;
                this._ganttPrintDocument.PrinterSettings.FromPage = 1;
                this._ganttPrintDocument.PrinterSettings.ToPage = this._ganttPrintDocument.Pages;
                this._ganttPrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                this.printDialog.AllowSomePages = true;
                
                if (this.printDialog.ShowDialog(this) == DialogResult.OK)
                    this._ganttPrintDocument.Print();
            }
            catch (Exception exc)
            {
            }
        }

            /// <summary>
            /// Shows the Gantt page-setup dialog on the shared print document, so choices made
            /// there apply to the preview that follows. An exception gives No.
            /// </summary>
            private DialogResult PageSetup()
            {
                try
                {
                    this.ganttPageSetupDialog.Document = this._ganttPrintDocument;
                    return this.ganttPageSetupDialog.ShowDialog(this);
                }
                catch (Exception exc)
                {
                    return DialogResult.No;
                }
            }

#endregion
        
        #region Dispose

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // Only an explicit Dispose passes true. components owns the toolbars manager
                // created with it, so disposing it releases the toolbars.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The five bar styles are added in the order Activity, Progress, Summary, ProgressSummary,
        /// Milestone, which the index-based code relies on. Both progress styles draw from the
        /// start to WorkComplete, and the normal one cannot be edited from its start and shows a
        /// percent cursor. Each tool key appears twice: once on the toolbar and once in the
        /// manager's Tools, which hold the shared caption, image and display style. ToolClick and
        /// BeforeEditActivity are wired here.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle activityBarStyle1 = new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle();
            ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle activityBarStyle2 = new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle();
            ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle activityBarStyle3 = new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle();
            ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle activityBarStyle4 = new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle();
            ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle activityBarStyle5 = new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle();
            ILOG.Views.Gantt.Windows.Forms.CurrentDateIndicator currentDateIndicator1 = 
				new ILOG.Views.Gantt.Windows.Forms.CurrentDateIndicator();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanttChartForm));
            Infragistics.Win.UltraWinToolbars.UltraToolbar _DesignerToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool _bt_Participants = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnParticipants");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnZoomIn = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomIn");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnZoomOut = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomOut");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPrint");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnZoomToFit = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomToFit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomIn");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomOut");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnPrint");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnZoomToFit");
            Infragistics.Win.UltraWinToolbars.ButtonTool ultraToolbarsManager15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnParticipants");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            this.ganttChart = new ILOG.Views.Gantt.Windows.Forms.GanttChart();
            this.GanttChartForm_Fill_Panel = new System.Windows.Forms.Panel();
            this._GanttChartForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GanttChartForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GanttChartForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GanttChartForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.ganttPageSetupDialog = new ILOG.Views.Gantt.Windows.Forms.Printing.GanttPageSetupDialog();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ganttChart)).BeginInit();
            this.GanttChartForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ganttChart
            // 
            activityBarStyle1.Name = "Activity";
            activityBarStyle1.RightText.Value = "Reservations";
            activityBarStyle1.StyleFor = "Normal";
            activityBarStyle2.Bar.BottomMargin = 0.25F;
            activityBarStyle2.Bar.Color = System.Drawing.Color.ForestGreen;
            activityBarStyle2.Bar.TopMargin = 0.25F;
            activityBarStyle2.CanEditFromProperty = false;
            activityBarStyle2.Name = "Progress";
            activityBarStyle2.StyleFor = "Normal";
            activityBarStyle2.ToProperty = "WorkComplete";
            activityBarStyle3.EndSymbol.Color = System.Drawing.Color.LightSkyBlue;
            activityBarStyle3.EndSymbol.Shape = ILOG.Views.Gantt.Windows.Forms.BarSymbolShape.Pentagon90;
            activityBarStyle3.Name = "Summary";
            activityBarStyle3.RightText.Value = "Reservations";
            activityBarStyle3.StartSymbol.Color = System.Drawing.Color.LightSkyBlue;
            activityBarStyle3.StartSymbol.Shape = ILOG.Views.Gantt.Windows.Forms.BarSymbolShape.Pentagon90;
            activityBarStyle3.StyleFor = "IsSummary";
            activityBarStyle4.Bar.BottomMargin = 0.25F;
            activityBarStyle4.Bar.Color = System.Drawing.Color.ForestGreen;
            activityBarStyle4.Bar.TopMargin = 0.25F;
            activityBarStyle4.Name = "ProgressSummary";
            activityBarStyle4.StyleFor = "IsSummary";
            activityBarStyle4.ToProperty = "WorkComplete";
            activityBarStyle5.Bar.TopMargin = 1F;
            activityBarStyle5.Name = "Milestone";
            activityBarStyle5.RightText.Value = "{StartTime:m}";
            activityBarStyle5.StartSymbol.Shape = ILOG.Views.Gantt.Windows.Forms.BarSymbolShape.DiamondFull;
            activityBarStyle5.StyleFor = "Milestone";
            activityBarStyle5.ToProperty = "StartTime";
            activityBarStyle2.ToPropertyCursor = ILOG.Views.Gantt.Windows.Forms.GanttSheet.PercentCursor;
            this.ganttChart.ActivityBarStyles.Clear();
            this.ganttChart.ActivityBarStyles.AddRange(new ILOG.Views.Gantt.Windows.Forms.ActivityBarStyle[] {
            activityBarStyle1,
            activityBarStyle2,
            activityBarStyle3,
            activityBarStyle4,
            activityBarStyle5});
            this.ganttChart.ConstraintsColor = System.Drawing.Color.Black;
            currentDateIndicator1.Color = System.Drawing.Color.Black;
            this.ganttChart.DateIndicators.Add(currentDateIndicator1);
            this.ganttChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ganttChart.FirstVisibleTime = new System.DateTime(2009, 8, 26, 10, 15, 38, 595);
            this.ganttChart.Location = new System.Drawing.Point(0, 0);
            this.ganttChart.Name = "ganttChart";
            this.ganttChart.Size = new System.Drawing.Size(705, 477);
            this.ganttChart.SplitterPosition = 260;
            this.ganttChart.TabIndex = 0;
            this.ganttChart.TableColumns.Clear();
            this.ganttChart.TimeGrids.Clear();
            this.ganttChart.VisibleDuration = System.TimeSpan.Parse("18.08:00:00");
            this.ganttChart.BeforeEditActivity += new ILOG.Views.Gantt.Windows.Forms.BeforeEditActivityEventHandler(this.ganttChart_BeforeEditActivity);
            this.ganttChart.GanttSheetMouseHover += new System.EventHandler(this.ganttChart_GanttSheetMouseHover);
            // 
            // GanttChartForm_Fill_Panel
            // 
            this.GanttChartForm_Fill_Panel.Controls.Add(this.ganttChart);
            this.GanttChartForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.GanttChartForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GanttChartForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.GanttChartForm_Fill_Panel.Name = "GanttChartForm_Fill_Panel";
            this.GanttChartForm_Fill_Panel.Size = new System.Drawing.Size(705, 477);
            this.GanttChartForm_Fill_Panel.TabIndex = 0;
            // 
            // _GanttChartForm_Toolbars_Dock_Area_Left
            // 
            this._GanttChartForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GanttChartForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GanttChartForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._GanttChartForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GanttChartForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._GanttChartForm_Toolbars_Dock_Area_Left.Name = "_GanttChartForm_Toolbars_Dock_Area_Left";
            this._GanttChartForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 477);
            this._GanttChartForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GanttChartForm_Toolbars_Dock_Area_Right
            // 
            this._GanttChartForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GanttChartForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GanttChartForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._GanttChartForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GanttChartForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(705, 28);
            this._GanttChartForm_Toolbars_Dock_Area_Right.Name = "_GanttChartForm_Toolbars_Dock_Area_Right";
            this._GanttChartForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 477);
            this._GanttChartForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GanttChartForm_Toolbars_Dock_Area_Top
            // 
            this._GanttChartForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GanttChartForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GanttChartForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._GanttChartForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GanttChartForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._GanttChartForm_Toolbars_Dock_Area_Top.Name = "_GanttChartForm_Toolbars_Dock_Area_Top";
            this._GanttChartForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(705, 28);
            this._GanttChartForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GanttChartForm_Toolbars_Dock_Area_Bottom
            // 
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 505);
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.Name = "_GanttChartForm_Toolbars_Dock_Area_Bottom";
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(705, 0);
            this._GanttChartForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.ShowIcon = false;
            this.printPreviewDialog.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // ganttPageSetupDialog
            // 
            this.ganttPageSetupDialog.Name = "ganttPageSetupDialog";
            this.ganttPageSetupDialog.Text = "Page Setup";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            _DesignerToolbar1.DockedColumn = 0;
            _DesignerToolbar1.DockedRow = 0;
            _DesignerToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _bt_Participants,
            btnZoomIn,
            btnZoomOut,
            btnPrint,
            btnZoomToFit});
            _DesignerToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _DesignerToolbar1});
            appearance16.Image = global::Neo.Properties.Resources._16_ZOOM_IN;
            ultraToolbarsManager11.SharedProps.AppearancesSmall.Appearance = appearance16;
            ultraToolbarsManager11.SharedProps.Caption = "btnZoomIn";
            ultraToolbarsManager11.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance18.Image = global::Neo.Properties.Resources._16_ZOOM_OUT;
            ultraToolbarsManager12.SharedProps.AppearancesSmall.Appearance = appearance18;
            ultraToolbarsManager12.SharedProps.Caption = "btnZoomOut";
            ultraToolbarsManager12.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance20.Image = global::Neo.Properties.Resources._16_PRINTER2;
            ultraToolbarsManager13.SharedProps.AppearancesSmall.Appearance = appearance20;
            ultraToolbarsManager13.SharedProps.Caption = "btnPrint";
            ultraToolbarsManager13.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ultraToolbarsManager14.SharedProps.Caption = "btnZoomToFit";
            ultraToolbarsManager14.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            ultraToolbarsManager14.SharedProps.Visible = false;
            appearance22.Image = global::Neo.Properties.Resources._16_USER_GREEN;
            ultraToolbarsManager15.SharedProps.AppearancesSmall.Appearance = appearance22;
            ultraToolbarsManager15.SharedProps.Caption = "btnParticipants";
            ultraToolbarsManager15.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ultraToolbarsManager11,
            ultraToolbarsManager12,
            ultraToolbarsManager13,
            ultraToolbarsManager14,
            ultraToolbarsManager15});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// GanttChartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(705, 505);
            this.Controls.Add(this.GanttChartForm_Fill_Panel);
            this.Controls.Add(this._GanttChartForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._GanttChartForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._GanttChartForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._GanttChartForm_Toolbars_Dock_Area_Bottom);
            this.Name = "GanttChartForm";
            this.Text = "GanttChartForm";
			((System.ComponentModel.ISupportInitialize)(this.ganttChart)).EndInit();
            this.GanttChartForm_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        #endregion
}
}
