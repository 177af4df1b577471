/*
 * Loads project items into the form's Gantt chart and saves edits made on it back to the database.
 * InitializeGantt sets up the table columns, bar tooltips and edit rules, then hooks the edit
 * event. AddProjectToGanttModel and AddChildTasksToGanttModel turn rows of _ganttTable into
 * activities, resources and reservations in _ganttModel, following ParentID links recursively.
 * When a bar or its progress bar is dragged, ganttChart_BeforeEditActivity stores the new planned
 * dates or progress, logs a variation for items in state 'E', and refreshes open MDI child forms
 * for tasks of the same project. PrintPreview, Print and PageSetup all use the one
 * _ganttPrintDocument created in InitializeGantt, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using ZalnoTra;
using NeoUtils;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;

using ILOG.Views;
using ILOG.Views.Gantt;
using ILOG.Views.Gantt.Windows.Forms;
using ILOG.Views.Gantt.Data;
using ILOG.Views.Gantt.Windows.Forms.Printing;
using Neo.forms.application;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region Inicialización del Diagrama

        /// <summary>
        /// Sets up the chart before any data is shown. Columns are cleared and then added in a
        /// fixed order, because later lines cast TableColumns[0] to InfoColumn and so need the icon
        /// column to be first.
        /// </summary>
        private void InitializeGantt()
        {
            neoUltraExplorerProject1.ShowGanttTab();

            _ganttPrintDocument = new GanttPrintDocument();
            // Binds the shared print document to the chart. PrintPreview and Print set Chart again
            // before each use, so they still work if the chart is rebuilt.
            _ganttPrintDocument = new GanttPrintDocument(neoUltraExplorerProject1.ganttChart);

            // Landscape is set once on the shared document, so page setup, preview and print all
            // start from it.
            _ganttPrintDocument.DefaultPageSettings.Landscape = true;

            // Activities stay editable because BeforeEditActivity is where dragged dates and
            // progress are written to the database. Users cannot create links between activities.
            neoUltraExplorerProject1.ganttChart.CanCreateConstraint = false;
            neoUltraExplorerProject1.ganttChart.CanEditActivities = true;
            neoUltraExplorerProject1.ganttChart.GanttSheet.InstantEditing = false;
            neoUltraExplorerProject1.ganttChart.BackColor = Color.White;
            neoUltraExplorerProject1.ganttChart.BackgroundColor = Color.White;

            // Clearing the built-in columns makes the InfoColumn added next land at index 0.
            neoUltraExplorerProject1.ganttChart.TableColumns.Clear();

            // The icon column shows the completed and info icons configured below, with an empty
            // header and a fixed 20 pixel width.
            InfoColumn icon = new InfoColumn();
            icon.MappingName = "Icon";
            icon.HeaderText = "";
            icon.ReadOnly = true;
            icon.Width = 20;
            icon.NoteToolTip = "";

            // Bound to activity.Info, which the loaders fill with the missing-dates message. A
            // width of 0 gives it no room in the table.
            TableColumn info = new TableColumn();
            info.MappingName = "Info";
            info.HeaderText = "Información";
            info.ReadOnly = true;
            info.Width = 0;

            // MappingName must match the activity properties Name, StartTime, EndTime and
            // Reservations. Headers come from the form's projectStruct_lbl_* label fields.
            TreeColumn columnName = new TreeColumn();
            columnName.MappingName = "Name";
            columnName.HeaderText = projectStruct_lbl_lblName;
            columnName.ReadOnly = true;
            columnName.Width = 200;

            TreeColumn columnStart = new TreeColumn();
            columnStart.MappingName = "StartTime";
            columnStart.HeaderText = projectStruct_lbl_lblStart;
            columnStart.ReadOnly = true;
            columnStart.Width = 100;

            TreeColumn columnEnd = new TreeColumn();
            columnEnd.MappingName = "EndTime";
            columnEnd.HeaderText = projectStruct_lbl_lblEnd;
            columnEnd.ReadOnly = true;
            columnEnd.Width = 100;

            TreeColumn columnResources = new TreeColumn();
            columnResources.MappingName = "Reservations";
            columnResources.HeaderText = projectStruct_lbl_lblResources;
            columnResources.ReadOnly = true;
            columnResources.Width = 400;

            //// Añadimos las columnas de la tabla también la del icono
            neoUltraExplorerProject1.ganttChart.SplitterPosition = 400;
            // Add order sets each column's index, and index 0 must be the icon column.
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(icon);
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(info);
            //// Columna del nombre
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(columnName);
            //// Columna de la fecha de inicio
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(columnStart);
            //// Columna de la fecha de fin
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(columnEnd);
            //// Columna de los recursos
            neoUltraExplorerProject1.ganttChart.TableColumns.Add(columnResources);
            //// No dejamos cambiar el orden de columnas
            neoUltraExplorerProject1.ganttChart.CanMoveTableColumns = false;
            ////// Desactivamos los iconos por defecto sustituyendonolos por otros
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowActivityCalendarIcon = false;
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowActivityConstraintIcon = false;
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowCompletedIcon = true;
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowInfoIcon = true;
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowNotAffectedIcon = false;
            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).ShowViolatedConstraintIcon = false;

            ((InfoColumn)neoUltraExplorerProject1.ganttChart.TableColumns[0]).CompletedToolTip = projectStruct_lbl_lblCompleted;
            neoUltraExplorerProject1.SelectGanttTab();
            neoUltraExplorerProject1.ganttChart.ActivityToolTip = "";
            // Runs after the columns exist, because SetDateFormat only walks the columns already
            // in TableColumns. "d" is the short date pattern of the current culture.
            SetDateFormat("d");
            neoUltraExplorerProject1.ganttChart.GanttSheet.EnableStyleToolTips = true;
            // Each tooltip is an expression string that the chart evaluates. Labels are placed
            // inside single quotes, Name falls back to ID when it is empty, and {StartTime:d}
            // formats the date. The C# escape '\\n' places a backslash-n line break in the
            // expression itself.
            neoUltraExplorerProject1.ganttChart.ActivityBarStyles["Activity"].ToolTip =
                "'" + projectStruct_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                "'" + projectStruct_lbl_lblStart + "' + ' : ' + {StartTime:d}+ '\\n' + " +
                "'" + projectStruct_lbl_lblEnd + "' + ' : ' + {EndTime:d} + '\\n' + " +
                "'" + projectStruct_lbl_lblResources + "' + ' : ' + Reservations";
            // WorkComplete holds the 0–1 fraction built from the stored percentage divided by 100,
            // so the tooltip shows that fraction.
            neoUltraExplorerProject1.ganttChart.ActivityBarStyles["Progress"].ToolTip =
                "'" + projectStruct_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                "'" + projectStruct_lbl_lblProgress + "' + ' : ' + WorkComplete";
            neoUltraExplorerProject1.ganttChart.ActivityBarStyles["Summary"].ToolTip =
                "'" + projectStruct_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                "'" + projectStruct_lbl_lblStart + "' + ' : ' + {StartTime:d} + '\\n' + " +
                "'" + projectStruct_lbl_lblEnd + "' + ' : ' + {EndTime:d} + '\\n' + " +
                "'" + projectStruct_lbl_lblResources + "' + ' : ' + Reservations";
            // Style index 3 gets the same name and progress tooltip as "Progress".
            neoUltraExplorerProject1.ganttChart.ActivityBarStyles[3].ToolTip =
                "'" + projectStruct_lbl_lblName + "' + ' : ' + ((Name != '')? Name : ID) + '\\n' + " +
                "'" + projectStruct_lbl_lblProgress + "' + ' : ' + WorkComplete";

            neoUltraExplorerProject1.ganttChart.GanttSheet.ShowEditingToolTips = false;
            
            // Clears the text drawn to the right of the bars for styles 0 and 2, so only the
            // tooltips describe those bars.
            neoUltraExplorerProject1.GanttActivityBarStyles[0].RightText.Value = "";
            neoUltraExplorerProject1.GanttActivityBarStyles[2].RightText.Value = "";
            // Fits the time scale so the whole loaded plan is visible.
            neoUltraExplorerProject1.ganttChart.GanttSheet.ZoomToFit(true);
            //// Añadimos el evento que se lanza antes de cambiar las fechas que modificamos con cada cambio
            neoUltraExplorerProject1.ganttChart.BeforeEditActivity += new BeforeEditActivityEventHandler(ganttChart_BeforeEditActivity);
            neoUltraExplorerProject1.ganttChart.GanttSheetMouseHover += new EventHandler(ganttChart_GanttSheetMouseHover);
        }

        #region Eventos

        void ganttChart_GanttSheetMouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento saltando antes de modificar las fechas de una actividad
        /// </summary>
        void ganttChart_BeforeEditActivity(object sender, BeforeEditActivityEventArgs e)
        {
            // someItem stays null unless the edited style is "Activity" or "Progress". In that
            // case the handler returns before refreshing other forms.
            Prj_ActionPlanItem someItem = null;
            string UserName;

            // "Activity" means the whole bar was moved or resized, so NewTimeInterval holds the
            // proposed start and end.
            if (e.Style.Name == "Activity")
            {
                // Obtenemos las fechas de inicio y final
                DateTime activityStartTime = e.NewTimeInterval.Start;
                DateTime activityEndTime = e.NewTimeInterval.End;

                // Each database step runs inside its own NHSession using block, so the session
                // ends when the block exits.
                using (NHSession session = new NHSession())
                {

                    //UPDATE 01/08/2013 --> Sempre que es tanca i es torna a obrir l'ActionPlan apareixia l'error de FK amb els updates puntuals sense utilitzar aquest Daos
                    Prj_ActionPlanItemDao actionPlanItemDao = new Prj_ActionPlanItemDao();
                    
                    // Get item (action or task)
                    someItem = actionPlanItemDao.Load(Convert.ToInt32(e.Activity.ID.ToString().Split('|')[0]));
                    // A history variation is logged only for an item that loaded with a non-zero
                    // ID and whose State is 'E'.
                    if (someItem != null && someItem.ID != 0)
                    {
                        // Si el proyecto está en estado "Enviado"
                        // guardamos la variación en el historial
                        if (someItem.State.HasValue && someItem.State == 'E')
                        {
                            // The author name is "Surname, Name" when the user has an Employee
                            // record. Otherwise it is the login.
                            Prj_ActionPlanItemInternalHistoryDao apiHDao = new Prj_ActionPlanItemInternalHistoryDao();

                            // Get the user.
                            if (Program.User.Employee != null)
                                UserName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                            else
                                UserName = Program.User.User.Login;

                            // Cambio en el valor de la fecha de finalización planificada
                            // save variation
                            apiHDao.SaveVariation(someItem, new DateTime(activityStartTime.Year, activityStartTime.Month, activityStartTime.Day),
                                                new DateTime(activityEndTime.Year, activityEndTime.Month, activityEndTime.Day),
                                                someItem.ActualStart,
                                                someItem.ActualEnd, someItem.Progress, UserName);
                        }
                    }

                    // Change item data
                    // save the new state of the Gantt Diagram
                    someItem.PlannedStart = new DateTime(activityStartTime.Year, activityStartTime.Month, activityStartTime.Day, 0, 0, 0);
                    // Only the calendar day of the drop is kept. Start becomes 00:00:00 and end
                    // becomes 23:59:00, so a bar dropped to end mid-afternoon is stored as ending
                    // late that same day.
                    someItem.PlannedEnd = new DateTime(activityEndTime.Year, activityEndTime.Month, activityEndTime.Day, 23, 59, 00);
                    someItem = actionPlanItemDao.Update(someItem);
                }
            }
            else if (e.Style.Name == "Progress")
            {
                // Progress is the share of the activity's length covered by the dragged progress
                // bar, measured from the activity's start.
                TimeSpan progressDuration = e.NewTimeInterval.End.Subtract(e.Activity.StartTime);
                TimeSpan activityDuration = e.Activity.EndTime.Subtract(e.Activity.StartTime);
                
                // Example: a 10-day activity with the progress end dragged to 4.3 days gives 0.43.
                // Rounding to 2 decimals and multiplying by 100 gives 43.
                int activityProgress = (Convert.ToInt32(Math.Round(progressDuration.TotalSeconds / activityDuration.TotalSeconds, 2) * 100));

                // si el progreso es superior al más cercano múltiplo de 5 te lo suma lo suficiente como para sumarselo
                int r;
                // Rounds up to the next multiple of 5. For 43 the remainder is 3, so 2 is added
                // and the result is 45. A value of 98 becomes 100.
                Math.DivRem(activityProgress, 5, out r);
                if (r != 0) activityProgress += (5 - r);
                // Caps the result at 100 when rounding up, or a drag past the end, goes over the
                // full length.
                if (activityProgress > 100) activityProgress = 100;
                if (activityProgress > 100) activityProgress = 100;

                using (NHSession session = new NHSession())
                {
                    // Same key lookup as the "Activity" branch: the database ID is the part of the
                    // activity ID before '|'.
                    Prj_ActionPlanItemDao actionPlanItemDao = new Prj_ActionPlanItemDao();
                    // Get item (action or task)
                    someItem = actionPlanItemDao.Load(Convert.ToInt32(e.Activity.ID.ToString().Split('|')[0]));
                    if (someItem != null && someItem.ID != 0)
                    {
                        // Si el proyecto está en estado "Enviado"
                        // guardamos la variación en el historial
                        if (someItem.State.HasValue && someItem.State == 'E')
                        {
                            // For items in state 'E', the variation keeps the current planned and
                            // actual dates and records only the new progress.
                            Prj_ActionPlanItemInternalHistoryDao apiHDao = new Prj_ActionPlanItemInternalHistoryDao();

                            // Get the user.
                            if (Program.User.Employee != null)
                                UserName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                            else
                                UserName = Program.User.User.Login;

                            // Cambio en el valor de actualEnd
                            // save variation
                            apiHDao.SaveVariation(someItem, someItem.PlannedStart, someItem.PlannedEnd,
                                                someItem.ActualStart,
                                                someItem.ActualEnd, activityProgress, UserName);
                        }

                        // Change item data
                        // save the new state of the Gantt Diagram
                        someItem.Progress = activityProgress;
                        //Update to DB
                        someItem = actionPlanItemDao.Update(someItem);

                        // Updates the in-memory activity to the saved value, as a fraction, so the
                        // chart matches the database. The last progress value and activity ID are
                        // kept in the form fields _progress and _changedActivityID.
                        ILOG.Views.Gantt.Data.BaseActivity baseActivity = (ILOG.Views.Gantt.Data.BaseActivity)_ganttModel.FindActivity(e.Activity.ID);
                        baseActivity.WorkComplete = (float)(activityProgress / 100.0);
                        _progress = activityProgress;
                        _changedActivityID = baseActivity.ID.ToString();
                    }
                }
            }

            // Nothing was loaded, so there is no project whose forms need refreshing.
            if (someItem == null)
                return;

            MDIMain parent = ((MDIMain)this.ParentForm);

            #region Update tasks and activities with mirror lines

            Prj_ActionPlanItem containerProject;
            List<Prj_ActionPlanItem> taskOfMirror;

            // Reloads the saved item in a fresh session, then finds the project that contains it
            // and every task in that project.
            using (NHSession session = new NHSession())
            {
                someItem = new Prj_ActionPlanItemDao().Load(someItem.ID);

                containerProject = new Prj_ActionPlanItemDao().DependingProject(someItem);

                taskOfMirror = new Prj_ActionPlanItemDao().ListAllTasksInProject(containerProject);
            }

            // Any open MDI child that shows one of these items is refreshed, so other windows
            // reflect the change just saved.
            foreach (Prj_ActionPlanItem task in taskOfMirror)
            {
                // Items of type 'P' are matched to a ProjectForm whose Tag is "Edit-<ID>". Its
                // planning tab is reloaded, and its history grid is rebound when the container
                // project is in state 'E'.
                if (task.Type == 'P')
                {
                    String FormTag = "Edit-" + task.ID;

                    foreach (Form parentForm in this.ParentForm.MdiChildren)
                    {
                        // Calls Tag.ToString on each MDI child. The loop stops at the first match,
                        // so only one form is refreshed per item.
                        if (parentForm.Tag.ToString() == FormTag)
                        {
                            (((ProjectForm)parentForm)).SetPlaningTabData();
                            if (containerProject.State.HasValue && containerProject.State == 'E')
                            {
                                (((ProjectForm)parentForm)).BindGridHistoryChecking();
                            }
                            break;
                        }
                    }
                }
                else if (task.Type == 'T')
                {
                    // Items of type 'T' are matched to a TaskForm tagged "TaskForm-<ID>", which
                    // reloads its data.
                    String FormTag = "TaskForm-" + task.ID;
                    foreach (Form parentForm in this.ParentForm.MdiChildren)
                    {
                        if (parentForm.Tag.ToString() == FormTag)
                        {
                            (((TaskForm)parentForm)).LoadData();
                            break;
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Applies one display and edit format to every column bound to a DateTime property.
        /// Columns without a property descriptor are skipped.
        /// </summary>
        void SetDateFormat(String format)
        {
            if (neoUltraExplorerProject1.ganttChart.TableColumns != null)
                foreach (TableColumn column in neoUltraExplorerProject1.ganttChart.TableColumns)
                    if (column.PropertyDescriptor != null &&
                      column.PropertyDescriptor.PropertyType == typeof(DateTime))
                    {
                        column.Format = format;
                        column.EditFormat = format;
                    }
        }

        #endregion

        #endregion

        #region Funciones

        /// <summary>
        /// Shows a preview of the shared document after rebinding the chart and selecting all
        /// pages. Any exception is shown in a message box and No is returned, so callers see No for
        /// both a failure and that dialog result.
        /// </summary>
        private DialogResult PrintPreview()
        {
            try
            {
                _ganttPrintDocument.Chart = neoUltraExplorerProject1.ganttChart;
                printPreviewDialog.Document = _ganttPrintDocument;
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.PrintRange =
                    PrintRange.AllPages;

                return printPreviewDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return DialogResult.No;
            }
        }

        /// <summary>
        /// System print dialog
        /// </summary>
        void
        Print()
        {
            try
            {
                _ganttPrintDocument.Chart = neoUltraExplorerProject1.ganttChart;
                printDialog.Document = _ganttPrintDocument;
                // The page count must be computed before Pages is read for the page range limits
                // below.
                _ganttPrintDocument.ComputeNumberOfPages();
                // Prepare the printDialog.
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.MaximumPage =
                    _ganttPrintDocument.Pages;
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.MinimumPage =
                    1;
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.FromPage =
                    1;
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.ToPage =
                    _ganttPrintDocument.Pages;
                ((PrintDocument)_ganttPrintDocument).PrinterSettings.PrintRange =
                    PrintRange.AllPages;
                // The range starts as 1 to Pages; for example, 3 pages gives 1 to 3. The user may
                // then narrow it in the dialog.
                printDialog.AllowSomePages = true;

                // Prints only when the dialog returns OK. Any exception ends Print without a
                // message.
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    ((PrintDocument)_ganttPrintDocument).Print();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Edits the shared print document, so page settings chosen here carry over to later
        /// previews and prints.
        /// </summary>
        private DialogResult PageSetup()
        {
            try
            {
                ganttPageSetupDialog.Document = _ganttPrintDocument;

                return ganttPageSetupDialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
                return DialogResult.No;
            }
        }

        /// <summary>
        /// Builds the top-level activity from the row at indexInTable, then adds its descendants by
        /// recursion. The ID is "itemID|0", and BeforeEditActivity reads the part before '|' as the
        /// database key.
        /// </summary>
        private void AddProjectToGanttModel(int itemID, int indexInTable)
        {
            BaseActivity activity = (BaseActivity)_ganttModel.NewActivity();
            // If true and that the length of one the activity is different from its duration,
            // then the activity is split in several segments
            activity.Adjusting = false;
            // Does not allow an activity to contain children
            // in addition to other children.
            activity.AllowSummary = false;

            activity.Name = _ganttTable.Rows[indexInTable]["ItemName"].ToString();

            // A DBNull cell becomes an empty string through ToString, so a missing Progress gives
            // 0. A value of "40" gives 0.4.
            if (!String.IsNullOrEmpty(_ganttTable.Rows[indexInTable]["Progress"].ToString()))
                activity.WorkComplete = (float)(Convert.ToDouble(_ganttTable.Rows[indexInTable]["Progress"].ToString()) / 100.0);
            else activity.WorkComplete = 0;
            // A missing start or end falls back to today and puts the missing-dates message in
            // Info, which the hidden Info column is bound to.
            if (!String.IsNullOrEmpty(_ganttTable.Rows[indexInTable]["ItemStart"].ToString()))
                activity.StartTime = Convert.ToDateTime(_ganttTable.Rows[indexInTable]["ItemStart"].ToString());
            else
            {
                activity.StartTime = DateTime.Today;
                activity.Info = projectStruct_lbl_lblStartOrEndWithoutDefinition;
            }
            if (!String.IsNullOrEmpty(_ganttTable.Rows[indexInTable]["ItemEnd"].ToString()))
            {
                activity.EndTime = Convert.ToDateTime(_ganttTable.Rows[indexInTable]["ItemEnd"].ToString());
                // Extends the end to 23:59:59 of its day so the bar covers the whole last day; for
                // example, an end at midnight stretches to the last second of that day.
                activity.EndTime = activity.EndTime.AddHours(23).AddMinutes(59).AddSeconds(59);
            }
            else
            {
                activity.EndTime = DateTime.Today;
                activity.Info = projectStruct_lbl_lblStartOrEndWithoutDefinition;
            }

            int index = 0;
            activity.ID = itemID.ToString() + "|" + index.ToString();
            _ganttModel.Activities.Add(activity);

            // Create resource
            IResource resource;
            IReservation reservation;

            string responsible = _ganttTable.Rows[indexInTable]["Responsible"].ToString();
            // A leading comma is removed, so ",Ana" becomes "Ana". The responsible person is shown
            // in brackets.
            if (responsible.Length > 0 && responsible[0] == ',') responsible = responsible.Remove(0, 1);
            string participants = _ganttTable.Rows[indexInTable]["Participants"].ToString();
            
            if (!String.IsNullOrEmpty(responsible))
            {
                resource = _ganttModel.NewResource();
                resource.Name = "[" + responsible + "]";
                reservation = _ganttModel.NewReservation(activity, resource);
                _ganttModel.Resources.Add(resource);
                _ganttModel.Reservations.Add(reservation);
            }
            // Participants are split on commas. Empty pieces and the name equal to the responsible
            // person are skipped, so "Ana,Luis" with responsible "Ana" adds "[Ana]" and "Luis". A
            // new resource is made for each activity, even when the same name appears on several.
            string[] students = participants.Split(',');
            foreach (string student in students)
            {
                if (!String.IsNullOrEmpty(student) && student != responsible)
                {
                    resource = _ganttModel.NewResource();
                    resource.Name = student;
                    reservation = _ganttModel.NewReservation(activity, resource);
                    _ganttModel.Resources.Add(resource);
                    _ganttModel.Reservations.Add(reservation);
                }
            }


            // The RowFilter changes the table's shared DefaultView. ToTable copies the matching
            // rows, so the recursive calls can reset the filter without disturbing this loop over
            // the copy.
            string filter = "ParentID = " + itemID;
            DataTable table = null;
            _ganttTable.DefaultView.RowFilter = filter;
            table = _ganttTable.DefaultView.ToTable();
            
            index = 0;

            if (table != null)
            {
                //// Recorremos los hijos de dicho proyecto o accion y los incluimos en el modelo usando
                //// recursividad
                foreach (DataRow childTaskRow in table.Rows)
                {
                    // index is the child's position among its siblings, which MoveActivity uses to
                    // order it under the parent.
                    AddChildTasksToGanttModel(childTaskRow, activity, index);
                    index++;
                }
            }
        }

        /// <summary>
        /// Función a la que pasamos un objeto tarea o accion hija y lo incluye en el modelo del
        /// diagrama de ILOG usando recursividad
        /// </summary>
        private void AddChildTasksToGanttModel(DataRow childTaskRow, IActivity parentActivity, int index)
        {
            #region Add child item to model
            // Builds one child activity from a row, places it under parentActivity at position
            // index, and then repeats this for the row's own children.
            BaseActivity activity = (BaseActivity)_ganttModel.NewActivity();
            // If true and that the length of one the activity is different from its duration,
            // then the activity is split in several segments
            activity.Adjusting = false;
            // Does not allow an activity to contain children
            // and other children.
            activity.AllowSummary = false;

            activity.Name = childTaskRow["ItemName"].ToString();

            if (!String.IsNullOrEmpty(childTaskRow["Progress"].ToString()))
                activity.WorkComplete = (float)(Convert.ToDouble(childTaskRow["Progress"].ToString()) / 100.0);
            else activity.WorkComplete = 0;
            // A missing start uses the parent's StartTime, and so does a missing end. Both set the
            // missing-dates message in Info.
            if (!String.IsNullOrEmpty(childTaskRow["ItemStart"].ToString()))
                activity.StartTime = Convert.ToDateTime(childTaskRow["ItemStart"].ToString());
            else
            {
                activity.StartTime = parentActivity.StartTime;
                activity.Info = projectStruct_lbl_lblStartOrEndWithoutDefinition;
            }

            if (!String.IsNullOrEmpty(childTaskRow["ItemEnd"].ToString()))
            {
                activity.EndTime = Convert.ToDateTime(childTaskRow["ItemEnd"].ToString());
                activity.EndTime = activity.EndTime.AddHours(23).AddMinutes(59).AddSeconds(59);
            }
            else
            {
                activity.EndTime = parentActivity.StartTime;
                activity.Info = projectStruct_lbl_lblStartOrEndWithoutDefinition;
            }

            // The ID is "ItemID|siblingIndex". The suffix only keeps IDs apart, and the database
            // key is the part before '|'.
            activity.ID = childTaskRow["ItemID"].ToString() + "|" + index.ToString();
            _ganttModel.Activities.Add(activity);

            // Create resource
            IResource resource;
            IReservation reservation;

            string responsible = childTaskRow["Responsible"].ToString();
            string participants = childTaskRow["Participants"].ToString();
            // Resources follow the same rules as the top level: the leading comma is stripped, the
            // responsible person is bracketed, and duplicate or empty participant names are
            // skipped.
            if (responsible.Length > 0 && responsible[0] == ',') responsible = responsible.Remove(0, 1);
            if (!String.IsNullOrEmpty(responsible))
            {
                resource = _ganttModel.NewResource();
                resource.Name = "[" + responsible + "]";
                reservation = _ganttModel.NewReservation(activity, resource);
                _ganttModel.Resources.Add(resource);
                _ganttModel.Reservations.Add(reservation);
            }
            string[] students = participants.Split(',');
            foreach (string student in students)
            {
                if (!String.IsNullOrEmpty(student) && student != responsible)
                {
                    resource = _ganttModel.NewResource();
                    resource.Name = student;
                    reservation = _ganttModel.NewReservation(activity, resource);
                    _ganttModel.Resources.Add(resource);
                    _ganttModel.Reservations.Add(reservation);
                }
            }

            // add activity to de parent activity in the Position index
            _ganttModel.MoveActivity(activity, parentActivity, index);
            #endregion

            // Selects rows whose ParentID is this item's ItemID, copying them before recursing
            // because each call overwrites the shared RowFilter. The depth of the tree follows the
            // ParentID chain.
            string filter = "ParentID = " + childTaskRow["ItemID"];
            DataTable table = null;
            _ganttTable.DefaultView.RowFilter = filter;
            table = _ganttTable.DefaultView.ToTable();


            if (table != null)
            {
                // The sibling index starts again at 0 for each parent's children.
                index = 0;
                foreach (DataRow tChildTaskRow in table.Rows)
                {
                    AddChildTasksToGanttModel(tChildTaskRow, activity, index);
                    index++;
                }
            }
        }
        #endregion
    }
}
