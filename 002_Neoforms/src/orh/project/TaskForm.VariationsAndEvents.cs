/*
 * Backs the task form's change tracking, monitoring, attachment and participant features. When a
 * saved task is in state 'E', planning-date and progress changes are written to the task's
 * internal history with the current user's name. The change handlers mark the selected tab (or the
 * title) as modified. The monitoring and file grids share one row protocol in the "Flag" cell: ""
 * for unchanged, "A" for added, "U" for updated and "X" for marked as deleted. Each grid has a
 * _setting…Data flag that is raised while code writes cells or opens dialogs, so its own
 * cell-update handler ignores those writes.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Neo.forms.orh.tree;
using ZalnoTra;
using NeoUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinTree;

namespace Neo.forms.orh.project
{
    public partial class TaskForm : Form
    {
        #region PRIVATE METHODS

        /// <summary>
        /// Guarda las variaciones entre la planificación y la planificación real
        /// </summary>
        private void SavePlanningVariations()
        {
            // userName is the author stored with the history entry. Each nullable date stays null
            // when its picker is empty, so SaveVariation gets null rather than a default date.
            string userName;
            DateTime? planStart = null;
            DateTime? planEnd = null;
            DateTime? realStart = null;
            DateTime? realEnd = null;

            // History is written only for a task that already exists (nonzero ID) and whose State
            // is 'E'. For a new task, or for any other state, this method does nothing.
            if (_task != null && _task.ID != 0 && _task.State == 'E')
            {
                // A user linked to an employee is recorded as "Surname, Name". A user without an
                // employee falls back to the login.
                if (Program.User.Employee != null)
                {
                    userName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                }
                else
                {
                    userName = Program.User.User.Login;
                }

                // An empty picker can return a non-null value whose text is empty. Checking both
                // cases keeps Convert.ToDateTime from being called on empty text and leaves the
                // date null.
                if (datePickerPlanificationStart.Value != null && datePickerPlanificationStart.Value.ToString() != "")
                {
                    planStart = Convert.ToDateTime(datePickerPlanificationStart.Value);
                }

                if (datePickerPlanificationEnd.Value != null && datePickerPlanificationEnd.Value.ToString() != "")
                {
                    planEnd = Convert.ToDateTime(datePickerPlanificationEnd.Value);
                }

                if (datePickerRealStart.Value != null && datePickerRealStart.Value.ToString() != "")
                {
                    realStart = Convert.ToDateTime(datePickerRealStart.Value);
                }

                if (datePickerRealEnd.Value != null && datePickerRealEnd.Value.ToString() != "")
                {
                    realEnd = Convert.ToDateTime(datePickerRealEnd.Value);
                }

                // The dates come from the pickers as currently shown, while progress comes from
                // the stored _task.Progress. The entry pairs the edited dates with the task's
                // existing progress.
                new Prj_ActionPlanItemInternalHistoryDao()
                    .SaveVariation(_task, planStart, planEnd, realStart, realEnd, _task.Progress, userName);
            }
        }

        /// <summary>
        /// Guarda las variaciones del % de progreso
        /// </summary>
        private void SaveProgressVariations(int newProgressValue)
        {
            // Same guard as SavePlanningVariations: only a saved task in state 'E' gets a history
            // entry.
            if (_task != null && _task.ID != 0 && _task.State == 'E')
            {
                string userName;

                if (Program.User.Employee != null)
                {
                    userName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                }
                else
                {
                    userName = Program.User.User.Login;
                }

                // This mirrors SavePlanningVariations. The dates come from the stored _task fields
                // and only the progress comes from the argument, so a progress change is recorded
                // against the task's current stored dates.
                new Prj_ActionPlanItemInternalHistoryDao()
                    .SaveVariation(_task, _task.PlannedStart, _task.PlannedEnd, _task.ActualStart, _task.ActualEnd,
                                    newProgressValue, userName);
            }
        }

        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// Desabilita los componentes de la monitorización de la planificación
        /// </summary>
        public void DisablePlanningMonitoringElements()
        {
            // WhiteSmoke is the read-only background. EnablePlanningMonitoringElements restores
            // White.
            Color color = Color.WhiteSmoke;

            datePickerRealStart.ReadOnly = true;
            datePickerRealEnd.ReadOnly = true;
            // The percentage combo is disabled rather than made read-only, so its value cannot be
            // changed at all. That also stops its SelectedValueChanged handler from firing through
            // user action.
            cmbProgressPercentage.Enabled = false;

            datePickerRealEnd.ContentColor = color;
            datePickerRealStart.ContentColor = color;
            neoListBoxEvaluationStatus.ContentColor = color;
            cmbProgressPercentage.BackColor = color;

            // Disabling the monitoring grid blocks its add, delete and edit actions together.
            neoUltraGridMonitoring.Enabled = false;
        }

        /// <summary>
        /// Habilita los componentes de la monitorización de la planificación
        /// </summary>
        public void EnablePlanningMonitoringElements()
        {
            datePickerRealStart.ReadOnly = false;
            datePickerRealEnd.ReadOnly = false;
            neoListBoxEvaluationStatus.ReadOnly = false;
            cmbProgressPercentage.Enabled = true;

            datePickerRealStart.ContentColor = Color.White;
            datePickerRealEnd.ContentColor = Color.White;
            neoListBoxEvaluationStatus.ContentColor = Color.White;
            cmbProgressPercentage.BackColor = Color.White;

            neoUltraGridMonitoring.Enabled = true;
        }

        /// <summary>
        /// Devuelve los nodos que no han sido guardados para enviar el mail.
        /// </summary>
        /// <param name="nodes"></param>
        public void ReturnNodesToSendMail(List<UltraTreeNode> nodes)
        {
            // A new list is built from the argument, so later changes to the caller's list do not
            // affect _nodes. The UltraTreeNode objects themselves are shared, not copied.
            _nodes = new List<UltraTreeNode>(nodes);
        }

        #endregion


        #region EVENTS

        /// <summary>
        /// Evento que marca el panel acion plan como modificado cuando se introduce
        /// o modifica el texto de los campos Tarea y Descripción.
        /// </summary>
        private void tbTitle_Changed(object sender, EventArgs e)
        {
            // _loadingData is true while the form fills its controls. Text set during loading
            // therefore does not flag the form as modified.
            if (!_loadingData)
            {
                _taskFormModified = true;
                // Each keystroke raises this event. The StartsWith check keeps the "* " marker
                // from being prepended more than once.
                if (!this.Text.StartsWith("* "))
                {
                    this.Text = "* " + this.Text;
                }
            }
        }

        private void tbDescription_Changed(object sender, EventArgs e)
        {
            // The modified mark goes to whichever tab is selected, identified by its Key.
            SetTabModified(ultraTabControl1.SelectedTab.Key);
        }

        /// <summary>
        /// Evento que se lanza cuando se cambia el valor del
        /// combo de progreso %
        /// </summary>
        private void cmbProgressPercentage_SelectedValueChanged(object sender, EventArgs e)
        {
            // Items read like "50%". Removing "%" leaves "50", which is parsed and shown on the
            // progress bar as 50. If the text does not parse, TryParse leaves 0 and the bar drops
            // to 0.
            string val = cmbProgressPercentage.SelectedItem.ToString().Replace("%", "");
            int intValue = 0;

            int.TryParse(val, out intValue);
            ultraProgressBar1.Value = intValue;

            SetTabModified(ultraTabControl1.SelectedTab.Key);
        }

        /// <summary>
        /// Evento que se lanza cuando se cambia
        /// el valor de las fechas de planificación
        /// </summary>
        private void datePickerPlanificationDates_ValueChanged(object sender, EventArgs e)
        {
            // Assigning a picker's Value below raises ValueChanged again. The
            // _settingPlanificationDates flag makes that nested call return at once instead of
            // recursing.
            if (!_settingPlanificationDates)
            {
                _settingPlanificationDates = true;

                try
                {
                    // An empty end date takes the start date. If the start is later than the end,
                    // the end is moved up to the start, so the planned range never ends before it
                    // starts.
                    if (String.IsNullOrEmpty(datePickerPlanificationEnd.Value.ToString()))
                    {
                        datePickerPlanificationEnd.Value = datePickerPlanificationStart.Value;
                    }
                    else 
                    {
                        if (Convert.ToDateTime(datePickerPlanificationStart.Value) >
                            Convert.ToDateTime(datePickerPlanificationEnd.Value))
                        {
                            datePickerPlanificationEnd.Value = datePickerPlanificationStart.Value;
                        }
                    }
                }
                catch
                {
                    // If either value cannot be converted to a date, the end date falls back to
                    // the start date.
                    datePickerPlanificationEnd.Value = datePickerPlanificationStart.Value;
                }

                // The tab is marked modified even when neither date had to be adjusted.
                SetTabModified(ultraTabControl1.SelectedTab.Key);

                _settingPlanificationDates = false;
            }
        }

        /// <summary>
        /// Evento que se lanza cuando se cambia
        /// el valor de las fechas reales
        /// </summary>
        private void datePickerRealDates_ValueChanged(object sender, EventArgs e)
        {
            if (!_settingRealDates)
            {
                _settingRealDates = true;

                // Both real-date pickers are capped at today, so actual dates cannot be entered in
                // the future.
                DateTime now = DateTime.Now;
                datePickerRealEnd.MaxDate = new DateTime(now.Year, now.Month, now.Day, 23, 59, 0);
                // Converting today's short date string back gives today at 00:00. That is the
                // MaxDate left in effect for the real end picker.
                datePickerRealEnd.MaxDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                datePickerRealStart.MaxDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                try
                {
                    // With an empty end date nothing is adjusted. When the start is after the end,
                    // a start beyond the end's cap (today) is pulled back to the end; otherwise
                    // the end is pushed forward to the start.
                    if (!String.IsNullOrEmpty(datePickerRealEnd.Value.ToString()))
                    {
                        if (Convert.ToDateTime(datePickerRealStart.Value) >
                            Convert.ToDateTime(datePickerRealEnd.Value))
                        {
                            if (Convert.ToDateTime(datePickerRealStart.Value) > datePickerRealEnd.MaxDate)
                            {
                                datePickerRealStart.Value = datePickerRealEnd.Value;
                            }
                            else
                            {
                                datePickerRealEnd.Value = datePickerRealStart.Value;
                            }
                        }
                    }
                }
                catch
                {
                }

                SetTabModified(ultraTabControl1.SelectedTab.Key);

                _settingRealDates = false;
            }
        }

        /// <summary>
        /// Evento que se lanza cuando se cambia el valor del
        /// listbox de estado de evaluación
        /// </summary>
        private void neoListBoxEvaluationStatus_SelectionChanged(object sender, EventArgs e)
        {
            // Any change in the evaluation-status selection marks the current tab modified; the
            // value itself is read elsewhere.
            SetTabModified(ultraTabControl1.SelectedTab.Key);
        }

        #endregion


        #region TOOLBAR SAVE

        /// <summary>
        /// Only the "btnSave" tool is handled here; clicks on any other tool key are ignored.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnSave":
                    Save();
                    break;
            }
        }

        #endregion


        #region EVENTS MONITORING

        /// <summary>
        /// Adds a follow-up row stamped with the current user, progress and time. It only runs for
        /// a task that already has an ID.
        /// </summary>
        private void neoUltraGridMonitoring_addEvent(object sender,
            System.EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridMonitoring_addEvent");

            // A null _taskID means the task has not been saved yet. The user gets an information
            // message and no row is added.
            if (_taskID != null)
            {
                // The flag makes the afterCellUpdate handler ignore the cell values written below,
                // so the row's "A" flag is not changed to "U". Every return path resets it.
                _settingGridMonitoringData = true;

                UltraGridRow grdRow;

                //Al añadir nuevo seguimiento solo se puede añadir uno por hora.
                //Si se intenta añadir más el nuevo seguimiento se añadirá a la linea
                //ya existente en el grid. El motivo es que al guardar el Detalle el
                //ID de los seguimientos es el Time y no asumimos incrementos de BBDD(Identity)

                string timeNow = DateTime.Now.ToShortDateString() + " " +
                                 DateTime.Now.ToShortTimeString();

                // Only one unsaved ("A") row is allowed. If it already carries the current
                // minute's stamp, nothing happens. Otherwise its Date is refreshed: an unsaved row
                // stamped 10:15 becomes 10:40 when Add is pressed at 10:40, and no new row is
                // created.
                foreach (UltraGridRow r in neoUltraGridMonitoring.Rows)
                {
                    if (r.IsDataRow)
                    {
                        if (r.Cells["Flag"].Value.ToString() == "A")
                        {
                            if (r.Cells["Date"].Value.ToString() == timeNow)
                            {
                                _settingGridMonitoringData = false;
                                return;
                            }
                            else
                            {
                                r.Cells["Date"].Value = timeNow;
                                _settingGridMonitoringData = false;
                                return;
                            }
                        }
                    }
                }

                grdRow = neoUltraGridMonitoring.AddRow();
                neoUltraGridMonitoring.SetRowAddedImage(grdRow);

                // Employee and Date are disabled so the author and timestamp of a new follow-up
                // cannot be edited.
                grdRow.Cells["Employee"].Activation = Activation.Disabled;
                grdRow.Cells["Date"].Activation = Activation.Disabled;

                // As in the save methods, a user with no Employee is shown by login.
                grdRow.Cells["Employee"].Value = Program.User.Employee == null ? Program.User.User.Login : Program.User.Employee.Surname + ", " +
                                  Program.User.Employee.Name;
                // Progress is taken from the progress bar, which
                // cmbProgressPercentage_SelectedValueChanged keeps in step with the percentage
                // combo.
                grdRow.Cells["Progress"].Value = ultraProgressBar1.Value;
                grdRow.Cells["Info"].Value = "";
                grdRow.Cells["Date"].Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                // "A" marks the row as added. The duplicate check above and the delete handler
                // both rely on this value.
                grdRow.Cells["Flag"].Value = "A";

                SetTabModified(ultraTabControl1.SelectedTab.Key);

                // The second argument asks for a descending sort, so the newest follow-up appears
                // first.
                neoUltraGridMonitoring.Column("Date").Band.SortedColumns.Add("Date", true);
                _settingGridMonitoringData = false;
            }
            else
            {
                // Shown instead of adding a row while the task has no ID.
                NeoMessage.ShowInfo(Program.AppName, TaskForm_msg_BeforeWorkItemCreateProject);
            }
        }

        private void neoUltraGridMonitoring_deleteEvent(object sender,
            System.EventArgs e)
        {
            List<UltraGridRow> rows;

            Log.Write("TaskForm.neoUltraGridMonitoring_deleteEvent");

            // The selected rows are read before the guard flag is raised. The flag covers both the
            // confirmation prompt and the row changes.
            rows = neoUltraGridMonitoring.GetSelectedRows();
            _settingGridMonitoringData = true;

            // Nothing is changed when no row is selected or when the user does not answer Yes.
            if (rows.Count > 0 && DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, TaskForm_GridMonitoring_strSureToDelete))
            {
                foreach (UltraGridRow r in rows)
                {
                    // A never-saved "A" row is simply removed; Delete(false) skips the grid's own
                    // confirmation. A saved row stays visible but is flagged "X", shown with the
                    // deleted image and has every cell disabled. Update commits the change so
                    // saving can act on it.
                    switch (r.Cells["Flag"].Text)
                    {
                        case "A":
                            r.Delete(false);
                            break;

                        default:
                            neoUltraGridMonitoring.SetRowDeletedImage(r);
                            r.Cells["Flag"].Value = "X";

                            foreach (UltraGridCell c in r.Cells)
                            {
                                c.Activation = Activation.Disabled;
                            }

                            r.Update();
                            break;
                    }
                }
                SetTabModified(ultraTabControl1.SelectedTab.Key);
            }
            // The guard is cleared whether or not anything was deleted.
            _settingGridMonitoringData = false;
        }

        private void neoUltraGridMonitoring_exportToExcelEvent(object sender,
            System.EventArgs e)
        {
            SaveFileDialog saveDialog;

            Log.Write("TaskForm.neoUltraGridMonitoring_exportToExcelEvent");
            // The guard stays raised for the whole export so that no grid event fired in the
            // meantime is treated as a user edit.
            _settingGridMonitoringData = true;

            saveDialog = new SaveFileDialog();
            // Only the .xls extension is offered in the save dialog.
            saveDialog.Filter = "Excel(*.xls)|*.xls";
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor is taken before the try block and released after the catch, so
                // it is released whether or not the export fails.
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridMonitoring.ExportToExcel(saveDialog.FileName);
                    // After a successful export the user may open the file. Starting a Process
                    // with the file name opens it with its associated program, and only if the
                    // file is actually there.
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                            TaskForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (System.IO.File.Exists(saveDialog.FileName))
                        {
                            Process excelFile = new Process();
                            excelFile.StartInfo.FileName = saveDialog.FileName;
                            excelFile.Start();
                        }
                    }
                }
                catch
                {
                    // A failure in exporting or in opening the file produces the same single error
                    // message.
                    NeoMessage.ShowError(Program.AppName, TaskForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();

            }

            _settingGridMonitoringData = false;
        }

        private void neoUltraGridMonitoring_afterCellUpdateEvent(object sender,
            CellEventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridMonitoring_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString());

            // Cell writes made inside this handler raise it again. The guard makes those nested
            // calls do nothing.
            if (!_settingGridMonitoringData)
            {
                _settingGridMonitoringData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Progress":
                    case "Info":
                    case "Date":
                        // Only an unchanged row ("") becomes "U". An "A" row stays added and keeps
                        // its added image.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridMonitoring.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }

                        // A follow-up date edited into the future is reset to the current time.
                        // The guard keeps this write from re-entering the handler.
                        if (Convert.ToDateTime(e.Cell.Row.Cells["Date"].Value) > DateTime.Now)
                        {
                            e.Cell.Row.Cells["Date"].Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                        }

                        SetTabModified(ultraTabControl1.SelectedTab.Key);

                        // Columns are resized to fit the rows currently visible, after the edited
                        // value may have changed their width.
                        neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                }
                _settingGridMonitoringData = false;
            }
        }

        #endregion


        #region EVENTS FILES

        /// <summary>
        /// Adds a file picked from disk as an "A" row. The file content is not read here; only its
        /// path, name, size and time are stored in the row.
        /// </summary>
        private void neoUltraGridFiles_addEvent(object sender,
            System.EventArgs e)
        {
            OpenFileDialog openDialog;

            Log.Write("TaskForm.neoUltraGridFiles_addEvent");
            // The guard covers the dialog and all the cell writes below, so the files grid's
            // update handlers do not mark the new row "U".
            _settingFilesData = true;

            openDialog = new OpenFileDialog();
            openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                string filePath = openDialog.FileName;

                try
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    // The size is computed in KB. An empty file counts as 1 KB, and above 1024 KB
                    // it is shown in MB. For example, 20480 bytes give "20 KB", and 3145728 bytes
                    // give 3072 KB, which becomes "3 MB".
                    double size = fileInfo.Length / 1024d;
                    double mb = 0;
                    if (size == 0)
                    {
                        size = 1;
                    }

                    if (size > 1024)
                    {
                        mb = size / 1024;
                    }

                    // The row is created only after the file length has been read. If reading the
                    // length throws, no row is added.
                    UltraGridRow tmpRow = neoUltraGridFiles.AddRow();
                    neoUltraGridFiles.SetRowAddedImage(tmpRow);

                    tmpRow.Cells["Path"].Value = filePath;
                    // The file name is the text after the last backslash of the full path.
                    tmpRow.Cells["FileName"].Value = openDialog.FileName.Substring(
                                        openDialog.FileName.LastIndexOf(@"\")
                                        + 1);

                    // The TaskCode comes from the code label, which is empty for a task that has
                    // not been saved yet.
                    if (lblCodeValue.Text != "")
                    {
                        tmpRow.Cells["TaskCode"].Value = lblCodeValue.Text;
                    }
                    else
                    {
                        tmpRow.Cells["TaskCode"].Value = "";
                    }
                    
                    tmpRow.Cells["Description"].Value = "";

                    if (mb > 0)
                    {
                        tmpRow.Cells["Size"].Value = mb.ToString("#,#") + " MB";
                    }
                    else
                    {
                        tmpRow.Cells["Size"].Value = size.ToString("#,#") + " KB";
                    }

                    tmpRow.Cells["Date"].Value = DateTime.Now.ToShortDateString()
                                               + " " + DateTime.Now.ToShortTimeString();
                    tmpRow.Cells["Type"].Value = "";
                    tmpRow.Cells["Visibility"].Value = 'P';
                    tmpRow.Cells["Flag"].Value = "A";

                    // Size, Date and TaskCode become read-only. Focus then moves to Description so
                    // the user can type a description straight away.
                    neoUltraGridFiles.SetColumnsActivation(new string[] {"Size", "Date", "TaskCode"}, Activation.Disabled, true);
                    tmpRow.Selected = false;
                    tmpRow.Cells["Description"].Activate();

                    SetTabModified(ultraTabControl1.SelectedTab.Key);
                }
                catch (Exception fileDontExistException)
                {
                    // The failure is only logged, with no message to the user, and the grid is
                    // left without a new row.
                    Log.Write("TaskForm.neoUltraGridFiles_addEvent: " + fileDontExistException.ToString(), Log.ERROR);                    
                }
            }
            // The guard is cleared whether the dialog was accepted or cancelled.
            _settingFilesData = false;
        }

        /// <summary>
        /// Uses the same delete protocol as the monitoring grid: unsaved "A" rows are removed,
        /// saved rows are flagged "X", get the deleted image and are disabled.
        /// </summary>
        private void neoUltraGridFiles_deleteEvent(object sender,
            System.EventArgs e)
        {
            List<UltraGridRow> rows;

            Log.Write("TaskForm.neoUltraGridFiles_deleteEvent");

            rows = neoUltraGridFiles.GetSelectedRows();

            _settingFilesData = true;

            // Nothing is changed when no row is selected or when the user does not answer Yes.
            if (rows.Count > 0 && DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, TaskForm_uGrid_strSureToDelete))
            {
                foreach (UltraGridRow r in rows)
                {
                    switch (r.Cells["Flag"].Text)
                    {
                        case "A":
                            r.Delete(false);
                            break;

                        default:
                            neoUltraGridFiles.SetRowDeletedImage(r);
                            r.Cells["Flag"].Value = "X";

                            foreach (UltraGridCell c in r.Cells)
                            {
                                c.Activation = Activation.Disabled;
                            }

                            r.Update();
                            break;
                    }
                }
                SetTabModified(ultraTabControl1.SelectedTab.Key);
            }
            _settingFilesData = false;
        }

        private void neoUltraGridFiles_beforeCellUpdateEvent(object sender,
            BeforeCellUpdateEventArgs e)
        {
            // A FileName edit with a null or empty new value is cancelled, so the cell keeps its
            // previous name. Other columns pass through unchecked.
            if (!_settingFilesData)
            {
                _settingFilesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                        if (e.NewValue == null || String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            e.Cancel = true;
                        }
                        break;
                }
                _settingFilesData = false;
            }
        }

        private void neoUltraGridFiles_afterCellUpdateEvent(object sender,
            CellEventArgs e)
        {
            if (!_settingFilesData)
            {
                _settingFilesData = true;
                switch (e.Cell.Column.Key)
                {
                    case "FileName":
                    case "Visibility":
                    case "Type":
                    case "Description":
                        // As in the monitoring grid, only an unchanged row becomes "U". An "A" row
                        // keeps its added state.
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        // Only edits to FileName, Visibility, Type or Description mark the tab
                        // modified. The read-only columns never reach this point.
                        SetTabModified(ultraTabControl1.SelectedTab.Key);
                        break;
                }
                _settingFilesData = false;
            }
        }

        private void neoUltraGridFiles_exportToExcelEvent(object sender,
            System.EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridFiles_exportToExcelEvent");
            // Same export flow as the monitoring grid, guarded by the files flag.
            _settingFilesData = true;

            SaveFileDialog saveDialog;

            saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Excel(*.xls)|*.xls";
            saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor is taken before the try block and released after the catch, so
                // it is released even when the export fails.
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridFiles.ExportToExcel(saveDialog.FileName);

                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                            TaskForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (System.IO.File.Exists(saveDialog.FileName))
                        {
                            Process excelFile = new Process();
                            excelFile.StartInfo.FileName = saveDialog.FileName;
                            excelFile.Start();
                        }
                    }
                }
                catch
                {
                    // A failure in exporting or in opening the file shows one error message.
                    NeoMessage.ShowError(Program.AppName, TaskForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingFilesData = false;
        }

        /// <summary>
        /// Opens every selected file. Saved rows are loaded by ID and written to a temporary folder
        /// first; added rows are opened from their original path.
        /// </summary>
        private void neoUltraGridFiles_viewEvent(object sender,
            System.EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridFiles_viewEvent");

            try
            {
                List<UltraGridRow> rows;
                Prj_ActionPlanDocumentDao pdd = new Prj_ActionPlanDocumentDao();

                // The document loads run inside an NHSession opened by this using block and
                // disposed when it ends.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    rows = neoUltraGridFiles.GetSelectedRows();

                    if (rows.Count > 0)
                    {
                        foreach (UltraGridRow taskRow in rows)
                        {
                            // Rows not flagged "A" exist in storage, so their content is loaded by
                            // the value in the ID cell.
                            if (taskRow.Cells["Flag"].Text != "A")
                            {
                                Prj_ActionPlanDocument pad = pdd.Load(Convert.ToInt32(taskRow.Cells["ID"].Value));

                                if (pad != null)
                                {
                                    // Each view gets a folder under the temp path named from the
                                    // current time. Opening the same document twice is then
                                    // unlikely to collide with a file still open from before.
                                    string tempPath = Path.GetTempPath() + DateTime.Now.ToString("yyyyMMddHHmmfffff");

                                    if (!Directory.Exists(tempPath))
                                    {
                                        Directory.CreateDirectory(tempPath);
                                    }

                                    tempPath = tempPath + @"\" + pad.Name;
                                    //stream file to the temp directory
                                    using (Stream file = File.Create(tempPath))
                                    {
                                        // The whole stored byte array is written, and the stream
                                        // is closed before the file is handed to another program.
                                        file.Write(pad.File, 0, pad.File.Length);
                                    }

                                    try
                                    {
                                        //Show dialog windows to open a file with associated programs or the one the user choose.
                                        ProcessStartInfo myStart = null;
                                        // The "openas" verb asks the shell for its Open With
                                        // choice. If starting it throws, the catch opens the file
                                        // with its default associated program instead.
                                        myStart = new ProcessStartInfo(tempPath);
                                        myStart.Verb = "openas";
                                        Process.Start(myStart);
                                    } 
                                    catch
                                    {
                                        //Open file with the standard system program.
                                        ProcessStartInfo info = new ProcessStartInfo(tempPath);
                                        Process.Start(info);
                                    }
                                }
                            }
                            else if (taskRow.Cells["Flag"].Text == "A")
                            {
                                string filePath = taskRow.Cells["Path"].Value.ToString();

                                // An added row whose original file no longer exists is skipped
                                // without any message.
                                if (System.IO.File.Exists(filePath))
                                {
                                    try
                                    {
                                        //Show dialog windows to open a file with associated programs or the one the user choose.
                                        ProcessStartInfo myStart = null;
                                        myStart = new ProcessStartInfo(filePath);
                                        myStart.Verb = "openas";
                                        Process.Start(myStart);
                                    }
                                    catch
                                    {
                                        //Open file with the standard system program.
                                        ProcessStartInfo info = new ProcessStartInfo(filePath);
                                        Process.Start(info);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure in loading, writing or starting a file shows one error message.
                // Selected rows after the failing one are not opened.
                NeoMessage.ShowError(Program.AppName, TaskForm_str_strErrorOpeningFile);
            }
        }

        private void neoUltraGridFiles_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            // A double-click opens the file only when none of the editable cells is active, so
            // double-clicking to edit a name, description, visibility or type does not launch the
            // file.
            if (e.Row != null && e.Row.IsDataRow &&
                !e.Row.Cells["FileName"].IsActiveCell && !e.Row.Cells["Description"].IsActiveCell &&
                !e.Row.Cells["Visibility"].IsActiveCell && !e.Row.Cells["Type"].IsActiveCell)
            {
                // Null sender and arguments are enough, since the view handler only acts on the
                // grid's selected rows.
                neoUltraGridFiles_viewEvent(null, null);
            }
        }

        #endregion


        #region EVENTS NEOUltraGridParticipants

        private void neoUltraGridParticipants_addParticipant(object sender,
            System.EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridParticipants_addParticipant");
            // The flag stays raised while the modal participants dialog is open.
            _settingParticipantsData = true;

            TreeDialog td;

            // The dialog is scoped to the task's ID when a task is loaded, and to the parent ID
            // (converted to an integer) when there is no task.
            if (_task != null)
            {
                td = new TreeDialog(TreeDialog.Type.ParticipantsInProject, _task.ID);
            }
            else
            {
                td = new TreeDialog(TreeDialog.Type.ParticipantsInProject, Convert.ToInt32(_parentID));
            }
            // Accepted participants are delivered through this event. ShowDialog is modal, so the
            // handler runs before the tab is marked.
            td.ParticipantsProjectsAccepted += MDITree_ParticipantsProjectsAccepted;
            td.Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
            td.ShowDialog();

            // The tab is marked modified even when the dialog is closed without accepting
            // anything.
            SetTabModified(ultraTabControl1.SelectedTab.Key);
            _settingParticipantsData = false;
        }

        #endregion
    }
}
