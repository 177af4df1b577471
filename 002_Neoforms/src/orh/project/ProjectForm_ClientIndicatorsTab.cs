/*
 * Manages the client indicators grid and saves it. Each row carries a Flag cell: "A" means added,
 * "U" updated, "X" deleted, and empty means unchanged. The add, delete and cell-update handlers
 * set this flag. UpdateClientIndicators later reads it and inserts, updates or deletes indicators,
 * along with their target and history records, through the DAOs. It then reloads the tab and
 * clears its modified marker. The _settingClientIndicatorsData flag is held true while code
 * changes the grid, so the cell handlers skip those changes. The grid can also be exported to
 * Excel, and edits to type and name are validated before they are committed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using NeoUtils;
using ZalnoTra;
using System.Diagnostics;
using System.IO;


namespace Neo.forms.orh.project
{
    /// <summary>
    /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
    /// </summary>
    public partial class ProjectForm
    {
      

        /// <summary>
        /// Update Client Indicators
        /// </summary>
        private Boolean UpdateClientIndicators()
        {
            // This result is returned, and it also decides whether the tab is reloaded and
            // unmarked.
            Boolean somethingSaved = false;

            if (_clientIndicatorsTabModified)
            {
                Prj_ActionPlanIndicator ind;
                Prj_ActionPlanIndicatorDao indicatorDao = new Prj_ActionPlanIndicatorDao();

                // Group-by is cleared so that Rows enumerates data rows rather than group rows.
                neoUltraGridClientIndicators.Grid.DisplayLayout.ClearGroupByColumns();
                using (NHSession session = new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridClientIndicators.Rows)
                    {
                        if (row.Cells != null)
                        {
                            // The Flag text selects the action. Rows with any other value,
                            // including empty, are skipped.
                            switch (row.Cells["Flag"].Text)
                            {
                                case "A":   //----------------------------------------------------
                                            // INDICATOR ADDED
                                            //----------------------------------------------------
                                    if (System.DBNull.Value.Equals(row.Cells["IndicatorTypeColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorTypeColumn"].Value.ToString())
                                       || System.DBNull.Value.Equals(row.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        // A row missing its type or name produces one message and
                                        // is skipped. It keeps its flag, so the next save tries it
                                        // again.
                                        NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                        continue;
                                    }

                                    // A new indicator gets defaults: not fixed, target 0, revision
                                    // schedule 120, no reference indicator and trend 'I'.
                                    ind = new Prj_ActionPlanIndicator();
                                    ind.ActionPlanItem = this._proj;
                                    ind.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
                                    ind.IsFixed = false;
                                    ind.Type = Convert.ToChar(row.Cells["IndicatorTypeColumn"].Value);
                                    ind.DateReference = DateTime.Now;
                                    ind.Target = 0;
                                    ind.RevisionSchedule = 120;
                                    ind.ReferenceIndicator = null;
                                    ind.Remarks = row.Cells["RemarksColumn"].Value.ToString();
                                    ind.Trend = 'I'; //Por defecto se pone 'incremento'

                                    // The indicator is inserted first because the target key below
                                    // uses ind.ID.
                                    indicatorDao.Insert(ind);

                                    //SE CREA OBJETIVO Y UN HISTORIAL INCIALES

                                    
                                    Prj_ActionPlanIndicatorsTarget.DomainObjectID targetID = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(ind.ID, _proj.PlannedEnd.Value);

                                    // The initial target is keyed by the indicator ID and the
                                    // project's PlannedEnd. PlannedEnd.Value throws if the project
                                    // has no planned end.
                                    Prj_ActionPlanIndicatorsTarget target = new Prj_ActionPlanIndicatorsTarget(targetID);
                                    target.CreationDate = DateTime.Now;
                                    if (Program.User.Employee != null)
                                    {
                                        // The author is recorded as "Surname, Name", or as the
                                        // login when the user has no employee.
                                        target.Employee = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                    }
                                    else
                                    {
                                        target.Employee = Program.User.User.Login;
                                    }
                                    target.Remarks = "";
                                    if (string.IsNullOrEmpty(row.Cells["TargetValueColumn"].Value.ToString()))
                                    {
                                        target.Value = 0;
                                    }
                                    else
                                    {
                                        target.Value = Convert.ToDouble(row.Cells["TargetValueColumn"].Value.ToString());
                                    }

                                    Prj_ActionPlanIndicatorsTargetDao targetDao = new Prj_ActionPlanIndicatorsTargetDao();
                                    targetDao.Insert(target);

                                    //------------
                                    Prj_ActionPlanIndicatorsHistory.DomainObjectID historyID = new Prj_ActionPlanIndicatorsHistory.DomainObjectID(ind, _proj.PlannedEnd.Value);

                                    // The history key takes the indicator object rather than its
                                    // ID, with the same PlannedEnd date.
                                    Prj_ActionPlanIndicatorsHistory history = new Prj_ActionPlanIndicatorsHistory(historyID);
                                    history.CreationDate = DateTime.Now;
                                    if (Program.User.Employee != null)
                                    {
                                        history.Employee = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                                    }
                                    else
                                    {
                                        history.Employee = Program.User.User.Login;
                                    }
                                    history.Remarks = "";
                                    // An empty current-value cell becomes 0, as with the target.
                                    if (string.IsNullOrEmpty(row.Cells["CurrentValueColumn"].Value.ToString()))
                                    {
                                        history.Value = 0;
                                    }
                                    else
                                    {
                                        history.Value = Convert.ToDouble(row.Cells["CurrentValueColumn"].Value.ToString());
                                    }

                                    Prj_ActionPlanIndicatorsHistoryDao historyDao = new Prj_ActionPlanIndicatorsHistoryDao();
                                    historyDao.Insert(history);


                                    somethingSaved = true;
                                    break;

                                case "U":   //----------------------------------------------------
                                            // INDICATOR UPDATED
                                            //----------------------------------------------------

                                    if (System.DBNull.Value.Equals(row.Cells["IndicatorTypeColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorTypeColumn"].Value.ToString())
                                        || System.DBNull.Value.Equals(row.Cells["IndicatorNameColumn"].Value) || string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))
                                    {
                                        NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                                        continue;
                                    }

                                    // The stored indicator is loaded by IndicatorIDColumn and
                                    // given the same fixed defaults as an insert. Trend is not
                                    // reassigned, so the stored trend is kept.
                                    ind = indicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));
                                    ind.Name = row.Cells["IndicatorNameColumn"].Value.ToString();
                                    ind.IsFixed = false;
                                    ind.Type = Convert.ToChar(row.Cells["IndicatorTypeColumn"].Value);
                                    ind.DateReference = DateTime.Now;
                                    ind.Target = 0;
                                    ind.RevisionSchedule = 120;
                                    ind.ReferenceIndicator = null;
                                    ind.Remarks = row.Cells["RemarksColumn"].Value.ToString();

                                    indicatorDao.Update(ind);

                                    //Comprobamos si existen objetivos e hist
                                    Prj_ActionPlanIndicatorsTargetDao objTargetDao = new Prj_ActionPlanIndicatorsTargetDao();
                                    // The target is synced only when exactly one exists. With none
                                    // or several, targets are left untouched.
                                    List<Prj_ActionPlanIndicatorsTarget> listTarget = objTargetDao.ListByIndicator(ind);
                                    double txtTargetValue = 0;

                                    if ((listTarget != null) && (listTarget.Count == 1))
                                    {
                                        Prj_ActionPlanIndicatorsTarget objTarget = listTarget[0];

                                        if (!string.IsNullOrEmpty(row.Cells["TargetValueColumn"].Value.ToString()))
                                        {
                                            txtTargetValue = Convert.ToDouble(row.Cells["TargetValueColumn"].Value.ToString());
                                        }
                                        // The target is written only when its value differs. An
                                        // empty cell compares as 0, so clearing the cell sets the
                                        // target to 0.
                                        if (objTarget.Value != txtTargetValue)
                                        {
                                            //Se modifico
                                            objTarget.Value = txtTargetValue;

                                            Prj_ActionPlanIndicatorsTargetDao updTargetDao = new Prj_ActionPlanIndicatorsTargetDao();
                                            updTargetDao.Update(objTarget);
                                        }
                                    }

                                    //Actualizamos los valores del historial

                                    Prj_ActionPlanIndicatorsHistoryDao objHistoryDao = new Prj_ActionPlanIndicatorsHistoryDao();
                                    // History follows the same rule: it is synced only when
                                    // exactly one record exists, and updated only when the value
                                    // differs.
                                    List<Prj_ActionPlanIndicatorsHistory> listHistory = objHistoryDao.ListByIndicator(ind);
                                    double txtHistoryValue = 0;

                                    if ((listHistory != null) && (listHistory.Count == 1))
                                    {
                                        Prj_ActionPlanIndicatorsHistory   objHistory = listHistory[0];

                                        if (!string.IsNullOrEmpty(row.Cells["CurrentValueColumn"].Value.ToString()))
                                        {
                                            txtHistoryValue = Convert.ToDouble(row.Cells["CurrentValueColumn"].Value.ToString());
                                        }
                                        if (objHistory.Value != txtHistoryValue)
                                        {
                                            //Se modifico
                                            objHistory.Value = txtHistoryValue;

                                            Prj_ActionPlanIndicatorsHistoryDao objDao = new Prj_ActionPlanIndicatorsHistoryDao();
                                            objDao.Update(objHistory);

                                           
                                        }
 
                                    }


                                    somethingSaved = true;
                                    break;

                                case "X":   //----------------------------------------------------
                                            // INDICATOR DELETED
                                            //----------------------------------------------------
                                    ind = indicatorDao.Load(Convert.ToInt32(row.Cells["IndicatorIDColumn"].Value));
                                    // Deleted rows are loaded by ID and deleted, with no field
                                    // validation.
                                    indicatorDao.Delete(ind);
                                    somethingSaved = true;
                                    break;
                            }
                        }
                    }
                }
               
     
            }

            	
            

            if (somethingSaved)
            {
                // After any save the tab is reloaded from the database, so row flags start empty
                // again.
                SetClientIndicatorsTabData();
                _clientIndicatorsTabModified = false;
                // Replace strips every "* " occurrence from the tab title.
                ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Text = ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Text.Replace("* ", "");
            }
            return somethingSaved;
        }
        
        /// <summary>
        /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
        /// </summary>
        private void neoUltraGridClientIndicators_addEvent(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.neoUltraGridClientIndicators_addEvent",integradbaccess.util.Log.DEBUG);

            // The guard flag is raised so cell handlers ignore the Flag value written for the new
            // row.
            _settingClientIndicatorsData = true;

            //SI EL GANTT ESTA MARCADO COMO NUEVO NO SE PUEDEN AÑADIR INDICADORES
            if (this.TAG_STATE == NEW)
            {
                // A project still marked NEW cannot get indicators yet.
                NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_msg_BeforeIndicatorCreateProject);
                return;
            }

            foreach (UltraGridRow row in neoUltraGridClientIndicators.Rows)
            {
                // While an added row still has no name, no further row is added. This allows only
                // one blank new row at a time.
                if ((row.IsDataRow) && ((row.Cells["Flag"].Value.ToString() == "A") && (string.IsNullOrEmpty(row.Cells["IndicatorNameColumn"].Value.ToString()))))
                {
                    _settingClientIndicatorsData = false;
                    return;
                }
            }

            try
            {
                // The new row gets the added image and Flag "A", so the save inserts it. It is
                // left unselected.
                UltraGridRow newRow = neoUltraGridClientIndicators.AddRow();
                neoUltraGridClientIndicators.SetRowAddedImage(newRow);
                newRow.Cells["Flag"].Value = "A";
                newRow.Selected = false;
                SetClientIndicatorsInfoModified();
            }
            catch(Exception ex)
            {
                // Failures while adding are only logged. The user sees no message.
                integradbaccess.util.Log.Write("ProjectForm.neoUltraGridClientIndicators_addEvent: " + ex.ToString(), integradbaccess.util.Log.ERROR);
            }

            _settingClientIndicatorsData = false;
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
        /// </summary>
        private void neoUltraGridClientIndicators_deleteEvent(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("EditIndicatorsForm.neoUltraGridClientIndicators_deleteEvent",integradbaccess.util.Log.DEBUG);
            List<UltraGridRow> selectedRows = neoUltraGridClientIndicators.GetSelectedRows();

            if ((selectedRows.Count > 0) && (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_str_strIndicatorToDelete, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
            {

                foreach (UltraGridRow row in selectedRows)
                {
                    // Rows that exist only in the grid are removed outright. Stored rows are
                    // flagged "X" and have their cells disabled, staying visible until saved.
                    if (row.Cells["Flag"].Text == "A")
                    {
                        row.Delete(false);
                    }
                    else
                    {
                        neoUltraGridClientIndicators.SetRowDeletedImage(row);
                        row.Cells["Flag"].Value = "X";

                        foreach (UltraGridCell cell in row.Cells)
                        {
                            cell.Activation = Activation.Disabled;
                        }
                        // Commits the flag change to the row's data source.
                        row.Update();

                        SetClientIndicatorsInfoModified();
                    }
                }
            }

            
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
        /// </summary>
        private void neoUltraGridClientIndicators_exportToExcelEvent(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("ProjectForm.neoUltraGridClientIndicators_exportToExcelEvent", integradbaccess.util.Log.DEBUG);
            _settingClientIndicatorsData = true;

            // Export runs only after the save dialog returns OK, with the wait cursor raised and
            // lowered around it.
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
					neoUltraGridClientIndicators.ExportToExcel(saveExcelDialog.FileName);

                    // The file is opened only if the user agrees and the file exists. It is
                    // started by its file name.
                    if ((NeoMessage.Show(2, Program.AppName, "", this.ProjectForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) && (File.Exists(saveExcelDialog.FileName)))
                    {
                        Process pr = new Process();
                        pr.StartInfo.FileName = saveExcelDialog.FileName;
                        pr.Start();
                    }              
                }
                catch
                {
                    // Any failure in exporting or opening shows the same generic error.
                    NeoMessage.ShowError(Program.AppName, this.ProjectForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }

            _settingClientIndicatorsData = false;

        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
        /// </summary>
        private void neoUltraGridClientIndicators_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // Changes made by code are skipped. The guard is also raised while Flag is written, so
            // that write does not re-enter this handler.
            if (!_settingClientIndicatorsData)
            {
                _settingClientIndicatorsData = true;
                // Only unchanged rows, with an empty Flag, become "U". Rows flagged "A" or "X"
                // keep their flag, so added rows are still inserted.
                if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                {
                    neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                    e.Cell.Row.Cells["Flag"].Value = "U";
                }
                SetClientIndicatorsInfoModified();

                _settingClientIndicatorsData = false;
            }
        }

        /// <summary>
        /// Neo.forms.orh.project.ProjectForm_ClientIndicatorsTab
        /// </summary>
        private void neoUltraGridClientIndicators_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            // Runs before the value is committed. Setting Cancel keeps the old value.
            if (!_settingClientIndicatorsData)
            {
                _settingClientIndicatorsData = true;
               

                switch (e.Cell.Column.Key)
                {
                    case "IndicatorTypeColumn":
                        //Nunca puede estar nulo es ComboBox
                        if ((e.NewValue == null) || (string.IsNullOrEmpty(e.NewValue.ToString())))
                        {
                            NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                            e.Cancel = true;
                        }
                        break;
                    case "IndicatorNameColumn":
                        //No puede estar nulo
                        if ((e.NewValue == null) || (string.IsNullOrEmpty(e.NewValue.ToString())))
                        {
                            NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strFillReferenceIndicatorAndName);
                            e.Cancel = true;
                        }
                        else
                        {
                            //No puede estar repetido
                            foreach (UltraGridRow itr in neoUltraGridClientIndicators.Rows)
                            {
                                // The new name is compared with every other row's text, including
                                // rows flagged "X". An exact match cancels the edit.
                                if ((itr.Cells != null) && (itr.Cells["IndicatorNameColumn"].Text == e.NewValue.ToString()) && (itr.Index != e.Cell.Row.Index))
                                {
                                    NeoMessage.ShowInfo(Program.AppName, this.ProjectForm_str_strIndicatorAlreadyExists.Replace("$NAME$",e.NewValue.ToString()));
                                    e.Cancel = true;
                                }
                            }
                        }

                        break;

                }


                // The guard is lowered once validation has finished.
                _settingClientIndicatorsData = false;
            }
        }
    }
}
