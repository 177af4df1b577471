/*
 * Handles the task form's participants grid: it adds employees picked in the tree dialog, marks
 * edited rows, deletes or marks rows as deleted, keeps a single responsible participant, exports
 * the grid to Excel and saves on close. Each row carries a Flag cell: "A" for added, "U" for
 * updated, "X" for marked deleted, and empty for unchanged. The _settingParticipantsData flag
 * stops the cell update handler from reacting to the code's own cell changes. _listMailEmployee
 * collects the employees whose participation was added or removed, and SetTabModified records that
 * the current tab has changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using integradbaccess.Domain;
using integradbaccess.util;
using integradbaccess.DataAccess;
using ZalnoTra;
using NeoUtils;
using integradbaccess.Core;
using Neo.forms.orh.tree;

namespace Neo.forms.orh.project
{
    public partial class TaskForm : Form
    {
        #region Methods:

        #region Events:

        private void MDITree_ParticipantsProjectsAccepted(Object sender, 
            TreeDialog.ParticipantsProjectsAcceptEventArgs e)
        {
            Log.Write("TaskForm.MDITree_ParticipantsProjectsAccepted", Log.DEBUG);

            foreach (string participantString in e.SelectedParticipantProjectsList)
            {
                Boolean fitsList = false;

                // Entries have the form "Last,First|ID"; for "Last,First|17" this gives lastName
                // "Last", firstName "First" and employeeID 17.
                string lastName = participantString.Split(new char[]{','})[0];
                string firstName = participantString.Split(new char[]{'|'})[0].Split(new char[]{','})[1];
                int employeeID = Convert.ToInt32(participantString.Split(new char[]{'|'})[1]);            

                // Every grid row is checked, whatever its Flag, so an employee already listed,
                // even one marked "X", is skipped rather than added twice.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in neoUltraGridParticipants.Rows)
                {
                    int participantID = Convert.ToInt32(gridRow.Cells["IDEmployee"].Value);
                    if(employeeID == participantID )
                    {
                        fitsList = true;
                        break;
                    }
                }            
                if (!fitsList)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridRow addedRow = neoUltraGridParticipants.AddRow();
                    // New rows get the "added" image and Flag "A", so saving can treat them as
                    // inserts, and deleting them before a save can drop them outright.
                    neoUltraGridParticipants.SetRowAddedImage(addedRow);
                    addedRow.Cells["Name"].Value = lastName + ", " + firstName;
                    addedRow.Cells["Flag"].Value = "A";
                    addedRow.Cells["IDEmployee"].Value = employeeID;
                    addedRow.Cells["Responsible"].Value = false;
                    // Privilege starts at 2; the role lookup below may replace it with a stored
                    // value or blank it.
                    addedRow.Cells["Privilege"].Value = 2;
                    addedRow.Update();

                    // No se puede cambiar el nombre del recurso participante en esta pestaña.
                    addedRow.Cells["Name"].Activation = Activation.Disabled;

                    using (NHSession session = new NHSession())
                    {
                        // The newly added employee is loaded and queued in _listMailEmployee.
                        _listMailEmployee.Add(new Orh_Emp_EmployeeDao().Load(
                                              Convert.ToInt32(addedRow.Cells["IDEmployee"].Value)));
                    }
                    // The stored role and privilege are only looked up when the Rol or permission
                    // column is shown.
                    if (_ShowColRol || _ShowColPermission)
                    {
                        Prj_ActionPlanItem itemProject;
                        using (NHSession session = new NHSession())
                        {
                            // The owning project is resolved from the parent item when there is
                            // one, otherwise from this task's own ID.
                            if (_parentID.HasValue)
                                itemProject = new Prj_ActionPlanItemDao().DependingProject(_parentID.Value);
                            else
                                itemProject = new Prj_ActionPlanItemDao().DependingProject(_taskID.Value);
                        }
                        R_ActionPlanItem_Employee.DomainObjectID domId;
                        R_ActionPlanItem_Employee itemRol;

                        using (NHSession session = new NHSession())
                        {
                            // The employee's link to the project is looked up by the composite key
                            // (project ID, employee ID); a null result means no stored role or
                            // privilege.
                            domId = new R_ActionPlanItem_Employee.DomainObjectID(itemProject.ID, employeeID);
                            itemRol = new R_ActionPlanItem_EmployeeDao().Load(domId);
                        }

                        if (itemRol != null)
                        {
                            if (itemRol.Role == null)
                            {
                                addedRow.Cells["Rol"].Value = "";
                                _rolOrigin = "";
                            }
                            else
                            {
                                using (NHSession session = new NHSession())
                                {
                                    Gen_AdministrationItem item = new Gen_AdministrationItemDao().Load(itemRol.Role.ID);
                                    addedRow.Cells["Rol"].Value = item.ID;
                                    // _rolOrigin keeps the role as loaded, as a string; with
                                    // several participants in one selection, the last one
                                    // processed sets it.
                                    _rolOrigin = Convert.ToString(item.ID);
                                }
                            }

                            if (itemRol.Privilege == null)
                            {
                                // When no privilege is stored, the default 2 stays only if
                                // _AssingPrivileges is set; otherwise the cell is blanked.
                                if (!_AssingPrivileges)
                                {
                                    addedRow.Cells["Privilege"].Value = "";
                                }
                            }
                            else
                            {
                                addedRow.Cells["Privilege"].Value = itemRol.Privilege.Value;
                            }

                        }
                        else
                        {
                            addedRow.Cells["Rol"].Value = "";
                            _rolOrigin = "";
                            // Same privilege rule as above when the employee has no stored link at
                            // all.
                            if (!_AssingPrivileges)
                            {                            
                                addedRow.Cells["Privilege"].Value = "";
                            }
                        }
                    }

                    // Called for each participant actually added, so a selection made only of
                    // existing participants leaves the tab unmodified.
                    SetTabModified(ultraTabControl1.SelectedTab.Key);                
                }
            }
        }

        private void neoUltraGridParticipants_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridParticipants_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + 
                          " Value=" + e.Cell.Value.ToString(), Log.DEBUG);
            
            // Setting the Flag cell below fires this event again; the flag makes that nested call
            // do nothing.
            if (!_settingParticipantsData)
            {
                _settingParticipantsData = true;

                if (e.Cell.Column.Key == "Notes" || e.Cell.Column.Key == "AnticipateHour" || e.Cell.Column.Key == "Rol"  ||
                    e.Cell.Column.Key == "Privilege" || e.Cell.Column.Key == "Responsible")
                {
                    // Only unchanged rows become "U"; rows already "A" or "X" keep their flag, so
                    // a new row is still saved as an insert.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        neoUltraGridParticipants.SetRowModifiedImage(e.Cell.Row);
                        e.Cell.Row.Cells["Flag"].Value = "U";
                    }
                    SetTabModified(ultraTabControl1.SelectedTab.Key);
                }
                _settingParticipantsData = false;
            }
        }

        private void neoUltraGridParticipants_deleteParticipant(object sender, EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridParticipants_deleteParticipant", Log.DEBUG);
            // Set for the whole deletion, so the Flag and Activation changes made here are not
            // marked as "U" by the cell update handler.
            _settingParticipantsData = true;
            List<UltraGridRow> deletedRows = neoUltraGridParticipants.GetSelectedRows();
            if (deletedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", TaskForm_uGrid_strSureToDelete, this,
                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow gridRow in deletedRows)
                    {
                        switch (gridRow.Cells["Flag"].Text)
                        {
                            case "A":
                                // A row added since the last save is not yet stored, so it is
                                // removed from the grid, and its employee is removed from the mail
                                // list. The loop runs backwards so RemoveAt does not skip entries,
                                // and it removes every entry with a matching ID.
                                for (int i = _listMailEmployee.Count - 1; i >= 0;i-- )
                                {
                                    if (Convert.ToInt32(_listMailEmployee[i].ID) == Convert.ToInt32(gridRow.Cells["IDEmployee"].Value))
                                        _listMailEmployee.RemoveAt(i);
                                }
                                // The argument false suppresses the grid's own delete prompt, as
                                // confirmation was already asked above.
                                gridRow.Delete(false);
                                break;

                            // Any other flag, including "U" or an existing "X", keeps the row but
                            // marks it "X" with the deleted image. It also queues the employee in
                            // the mail list and disables every cell, so the row can no longer be
                            // edited.
                            default:
                                int idEmployee = Convert.ToInt32(gridRow.Cells["IDEmployee"].Value);
                                gridRow.Cells["Flag"].Value = "X";
                                    neoUltraGridParticipants.SetRowDeletedImage(gridRow);

                                    using (NHSession session = new NHSession())
                                    {
                                        _listMailEmployee.Add(new Orh_Emp_EmployeeDao().Load(
                                                              Convert.ToInt32(gridRow.Cells["IDEmployee"].Value)));
                                    }
                                foreach (UltraGridCell cell in gridRow.Cells)
                                {
                                    cell.Activation = Activation.Disabled;
                                }
                                gridRow.Update();
                                break;
                        } 
                    }
                    SetTabModified(ultraTabControl1.SelectedTab.Key);
                }
            }
            else
            {
                NeoMessage.ShowInfo(Program.AppName, TaskForm_str_strNoDataGridSelected);
                // The guard is reset on this early return as well, otherwise later cell edits
                // would never be marked.
                _settingParticipantsData = false;
                return;
            }
            
            _settingParticipantsData = false;
        }

        private void neoUltraGridParticipants_clickCell(object sender, ClickCellEventArgs e)
        {
            // Clicking a Responsible cell clears it on every row and sets only the clicked one, so
            // at most one participant ends up responsible this way.
            if (e.Cell.Column.ToString() == "Responsible")
            {
                foreach (UltraGridRow uRow in neoUltraGridParticipants.Rows)
                {
                    uRow.Cells["Responsible"].Value = false;
                }
                e.Cell.Value = true;
            }
        }

        private void neoUltraGridParticipants_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("TaskForm.neoUltraGridParticipants_exportToExcelEvent", Log.DEBUG);
            // Held for the export so cell events raised meanwhile are not taken as user edits.
            _settingParticipantsData = true;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel(*.xls)|*.xls";
            dlg.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    // If the user agrees, the exported file is then started as a process, but only
                    // if the file exists.
                    neoUltraGridParticipants.ExportToExcel(dlg.FileName);

                    if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "",
                        TaskForm_uGrid_confirmOpenExcelFile, this, System.Windows.Forms.MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1))
                        if (File.Exists(dlg.FileName))
                        {
                            ProcessStartInfo processStartInfo = new ProcessStartInfo();
                            processStartInfo.FileName = dlg.FileName;
                            new Process { StartInfo = processStartInfo }.Start();
                        }
                }
                catch
                {
                    // Any failure, in the export or in starting the file, shows the same error
                    // message; the wait cursor is decremented afterwards in both cases.
                    NeoMessage.ShowError(Program.AppName, TaskForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingParticipantsData = false;
        }

        private void TaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A modified form is saved on close; if Save returns -1 the close is cancelled and the
            // form stays open with its changes.
            if (_taskFormModified)
            {            
                if (Save() == -1)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #endregion
    }
}
