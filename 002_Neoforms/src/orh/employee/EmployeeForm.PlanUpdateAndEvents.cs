/*
 * Saves the employee's development-plan grid and handles the form's tab, toolbar, grid-error and
 * closing events. UpdateDevelopmentPlan walks the grid rows and uses each row's Flag cell to
 * insert, update or delete a plan record. It then reloads the tab through
 * SetDevelopmentPlanTabData, whether or not the save succeeded. Tab selection loads each tab's
 * data on its first visit only, marking it through its Tag, and records the last tab used in each
 * group. The Refresh and Save tools and form closing share one pattern: ask about unsaved changes,
 * require a name and surname, then call UpdateEmployeeForm.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using NeoUtils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Excel;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using IntegraDBAccess.Core;


namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {


        #region Component constants


	#endregion

        #region Fields for member EmployeeForm


        #endregion

        #region Properties for member EmployeeForm



        #endregion    

        #region Methods

        /// <summary>
        /// Persists the pending row changes of neoUltraGridDevelopmentPlan in a single NHSession.
        /// Rows whose Flag is not "A", "U" or "X", including blank, are left untouched. The first
        /// failure ends the loop, so rows after the failing one are not processed.
        /// </summary>
        private void UpdateDevelopmentPlan()
        {
            integradbaccess.util.Log.Write("EmployeeForm.UpdateDevelopmentPlan");
            // Group-by columns are removed first so that the Rows collection yields the data rows
            // themselves rather than group-by header rows, which have no Flag cell.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.ClearGroupByColumns();
            Orh_Dev_DevelopmentPlanDalbetro objDev;
            Orh_Dev_DevelopmentPlanDalbetroDao developmentPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
            try
            {
                using  (NHSession session=new NHSession())
                {
                    foreach (UltraGridRow row in neoUltraGridDevelopmentPlan.Rows)
                    {

                        // The Flag cell records what the user did to the row: "A" for a new row,
                        // "U" for an edited row and "X" for a deleted row.
                        switch (row.Cells["Flag"].Text)
                        {
                            // A new row builds a fresh entity, with the employee and competence
                            // referenced only by ID.
                            case "A": //insert
                                objDev = new Orh_Dev_DevelopmentPlanDalbetro();
                                objDev.Employee = new Orh_Emp_Employee(_empleado.ID);
                                objDev.Competence = new Orh_Com_Competence(Convert.ToInt32(row.Cells["CompID"].Value));

                                objDev.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                                objDev.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);
                                objDev.JobName = row.Cells["JobName"].Value.ToString();
                                // Period is trimmed before parsing. A blank period makes
                                // Convert.ToInt32 throw a FormatException, which the catch below
                                // reports as a save error.
                                string period = row.Cells["Period"].Value.ToString().Trim();
                                objDev.Period = Convert.ToInt32(period);
                                
                                objDev.Description = row.Cells["Description"].Value.ToString();
                                objDev.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                                objDev.ObtainedResults = row.Cells["ObtainedResults"].Value.ToString();

                                // Either a DBNull cell or an empty cell text means the plan has no
                                // date.
                                if (DBNull.Value.Equals(row.Cells["Date"].Value) ||
                                    string.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
                                {
                                    objDev.Date = null;
                                }
                                else
                                {
                                    objDev.Date = Convert.ToDateTime(row.Cells["Date"].Value);
                                }
                                // A blank level after the plan is stored as null instead of zero.
                                // For example, " 3.5 " parses to 3.5 using the current culture.
                                string lev = row.Cells["EmpLevelAfterPlan"].Value.ToString().Trim();
                                if (lev != "")
                                {
                                    objDev.EmpLevelAfterPlan = Convert.ToDouble(lev);
                                }
                                else
                                {
                                    objDev.EmpLevelAfterPlan = null;
                                }
                                // A null result from Insert counts as a failure. The exception is
                                // thrown only to leave the loop and reach the error message in the
                                // catch.
                                if (developmentPlanDao.Insert(objDev) == null)
                                {
                                    Log.Write(
                                        "DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + objDev.ID +
                                        " empID=" + objDev.Employee.ID, Log.ERROR);
                                    throw new Exception();
                                }
                                Log.Write(
                                    "DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + objDev.ID +
                                    " empID=" + objDev.Employee.ID);
                                break;
                            // An edited row changes in place the entity object held in the hidden
                            // "_Original" cell. Only the employee, the text fields, period, date
                            // and level after plan are reassigned, so the competence and the
                            // levels and job name keep their loaded values.
                            case "U": //update
                                objDev = (Orh_Dev_DevelopmentPlanDalbetro)row.Cells["Orh_Dev_DevelopmentPlanDalbetro_Original"].Value;
                                // The employee is reloaded through its DAO, not referenced by ID
                                // as in the insert case.
                                objDev.Employee = new Orh_Emp_EmployeeDao().Load(_empleado.ID);

                                objDev.Description = row.Cells["Description"].Value.ToString();
                                objDev.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                                objDev.ObtainedResults = row.Cells["ObtainedResults"].Value.ToString();

                                string period2 = row.Cells["Period"].Value.ToString().Trim();
                                objDev.Period = Convert.ToInt32(period2);


                                if (DBNull.Value.Equals(row.Cells["Date"].Value) ||
                                    string.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
                                {
                                    objDev.Date = null;
                                }
                                else
                                {
                                    objDev.Date = Convert.ToDateTime(row.Cells["Date"].Value);
                                }
                                string lev2 = row.Cells["EmpLevelAfterPlan"].Value.ToString().Trim();
                                if (lev2 != "")
                                {
                                    objDev.EmpLevelAfterPlan = Convert.ToDouble(lev2);
                                }
                                else
                                {
                                    objDev.EmpLevelAfterPlan = null;
                                }
                                // A null result from Update is treated as a failure, the same way
                                // as for Insert.
                                if (developmentPlanDao.Update(objDev) == null)
                                {
                                    Log.Write(
                                        "DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + objDev.ID +
                                        " empID=" + objDev.Employee.ID, Log.ERROR);
                                    throw new Exception();
                                }
                                Log.Write(
                                    "DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + objDev.ID +
                                    " empID=" + objDev.Employee.ID);
                                // Only the update path makes sure the plan's competence also
                                // exists in the employee's competence profile.
                                InsertCompInProfileIfNotExists(objDev.Competence.ID);
                                break;
                            // A deleted row passes its original entity to Delete. The result is
                            // not checked.
                            case "X": //delete
                                objDev = (Orh_Dev_DevelopmentPlanDalbetro)row.Cells["Orh_Dev_DevelopmentPlanDalbetro_Original"].Value;
                                developmentPlanDao.Delete(objDev);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether raised by the DAOs, by a failed conversion or by the
                // explicit throws above, is logged in full and shown as a save error for the
                // development-plan tab.
                integradbaccess.util.Log.Write("EmployeeForm.UpdateDevelopmentPlan " + ex.ToString(), integradbaccess.util.Log.ERROR);
                NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.ERROR_BOX, Program.AppName, "",
                    EmployeeForm_lbl_messageSaveError+": "+EmployeeForm_ultraTabControl_tabDevelopmentPlan_title,
                    this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }
            // Runs after both success and failure, so the grid is rebuilt from stored data and the
            // Flag markers are cleared.
            SetDevelopmentPlanTabData();
        }

        /// <summary>
        /// Adds the employee and competence pair to R_Employee_Competence only when no record
        /// exists under the composite key (employee ID, compID). A new record starts with level
        /// "0", empty remarks and the current time as LastUpdate. An existing record is left
        /// unchanged.
        /// </summary>
        private void InsertCompInProfileIfNotExists(int compID)
        {
            R_Employee_CompetenceDao competenceDao = new R_Employee_CompetenceDao();
            if ((competenceDao.Load(new R_Employee_Competence.DomainObjectID(_empleado.ID, compID))) == null)
            {
                R_Employee_Competence.DomainObjectID empComp = new R_Employee_Competence.DomainObjectID(_empleado.ID, compID);
                R_Employee_Competence empCompCompetence = new R_Employee_Competence(empComp);
                empCompCompetence.Level = "0";
                empCompCompetence.Remarks = "";
                empCompCompetence.LastUpdate = DateTime.Now;
                empCompCompetence = competenceDao.Insert(empCompCompetence);
            }
        }

        #endregion

        #region Events for EmployeeForm

        /// <summary>
        /// Shared handler for grid cell data errors. It shows the generic data-error message, then
        /// selects the whole content of the active cell so the user can type over the rejected
        /// value. It assumes sender is an UltraGrid.
        /// </summary>
        private void General_dataErrorEvent(object sender, CellDataErrorEventArgs e)
        {
            DataErrorMessage();
            if (sender != null && ((UltraGrid)sender).ActiveCell != null)
            {
                ((UltraGrid)sender).ActiveCell.SelectAll();
            }
        }
        /// <summary>
        /// Loads tabs lazily. A tab whose Tag still equals TAB_IS_UNLOADED has its data loaded once
        /// and is then marked TAB_IS_LOADED, so later visits skip the load. The second switch runs
        /// on every selection.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {

            if (e.Tab.Tag.ToString().Equals(TAB_IS_UNLOADED) == true)
            {
                // The wait cursor is counted up and down around the load.
                Program.IncWaitCursor();
                switch (e.Tab.Key)
                {
                    case "PERSONALINFO":
                        SetPersonalInfoTabData();
                        break;
                    case "PROFESSIONALINFO":
                        SetProfessionalInfoTabData();
                        break;
                    case "FAMILYINFO":
                        SetFamilyInfoTabData();
                        break;
                    case "QUALIFICATIONS":
                        SetQualificationsTabData();
                        break;
                    case "LANGUAGES":
                        SetLanguagesTabData();
                        break;
                    case "EXTTRAINING":
                        SetExtTrainingTabData();
                        break;
                    case "EXTEXPERIENCE":
                        SetExtExperienceTabData();
                        break;
                    case "REMARKS":
                        SetRemarksData();
                        break;
                    case "JOBHISTORY":
                        SetJobHistoryTabData();
                        break;
                    case "FILESPROFESSIONAL":
                        SetFilesProfessionalTabData();
                        break;
                    case "FILESPERSONAL":
                        SetFilesPersonalTabData();
                        break;
                    case "FILESCV":
                        SetFilesCVTabData();
                        break;
                    case "FILESCOMPETENCES":
                        SetFilesCompetencesTabData();
                        break;
                    case "FILESSALARY":
                        SetFilesSalaryTabData();
                        break;
                    case "CONTRACTS":
                        SetContractsTabData();
                        break;
                    case "COMPETENCES":
                        SetCompetencesTabData();
                        break;
                    case "SALARY":
                        SetSalaryTabData();
                        break;
                    case "SALARYCHART":
                        // Converting the short date string back to a DateTime removes the time of
                        // day. The chart then covers midnight today minus five years through
                        // midnight today plus three years.
                        DateTime actual = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                        SetSalaryChartTabData(actual.AddYears(-5), actual.AddYears(3));
                        break;
                    case "COMPETENCESCHART":
                        SetCompetencesChartTabData();
                        break;
                    case "COSTS":
                        SetCostsTabData();
                        break;
                    case "FILESCOSTS":
                        SetFilesCostsTabData();
                        break;
                    case "DEVELOPMENTPLAN":
                        SetDevelopmentPlanTabData();
                        break;
                }
                // Marked as loaded only after the switch. A tab key not listed above is still
                // marked, although nothing was loaded for it.
                e.Tab.Tag = TAB_IS_LOADED;
                Program.DecWaitCursor();
            }
            // Records the last tab selected within each tab group, such as personal, professional,
            // CV, competences, salary and costs. This applies whether or not the tab was just
            // loaded. Keys not listed leave all six fields unchanged.
            switch (e.Tab.Key)
            {
                case "PERSONALINFO":
                case "FILESPERSONAL":
                    _lastTabSelectedInPersonal = e.Tab.Key;
                    break;
                case "PROFESSIONALINFO":
                case "JOBHISTORY":
                case "CONTRACTS":
                case "FILESPROFESSIONAL":
                    _lastTabSelectedInProfessional = e.Tab.Key;
                    break;
                case "QUALIFICATIONS":
                case "LANGUAGES":
                case "EXTTRAINING":
                case "EXTEXPERIENCE":
                case "REMARKS":
                case "FILESCV":
                    _lastTabSelectedInCV = e.Tab.Key;
                    break;
                case "COMPETENCES":
                case "FILESCOMPETENCES":
                case "COMPETENCESCHART":
                case "DEVELOPMENTPLAN":
                    _lastTabSelectedInCompetences = e.Tab.Key;
                    break;
                case "FILESSALARY":
                case "SALARY":
                case "SALARYCHART":
                    _lastTabSelectedInSalary = e.Tab.Key;
                    break;
                case "COSTS":
                case "FILESCOSTS":
                    _lastTabSelectedInCosts = e.Tab.Key;
                    break;
            }
        }
        /// <summary>
        /// Dispatches toolbar clicks by tool key. Unknown keys are only logged.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            Log.Write("EmployeeForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.Key);
            DialogResult result;
            switch (e.Tool.Key)
            {
                case "Refresh":
                    // Refresh with unsaved changes asks Yes/No/Cancel. Yes saves, provided the
                    // name and surname are present, and does not reload afterwards. No discards
                    // the changes by reloading. Cancel does nothing. Without changes, Refresh
                    // reloads directly.
                    if (_employeeFormModified)
                    {
                        // "$1" in the message template is replaced with "Surname,Name" of the
                        // loaded employee.
                        result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                            EmployeeForm_lbl_SaveChangesMessage.Replace(
                            "$1", this._empleado.Surname + "," + this._empleado.Name),
                            this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            if (neoTxtName.Text.Trim() == "" || neoTxtSurname.Text.Trim() == "")
                            {
                                NeoMessage.ShowInfo(Program.AppName, EmployeeForm_strFillNameOrSurname);
                            }
                            else
                            {
                                UpdateEmployeeForm();
                            }
                        }
                        else if (result == DialogResult.No)
                        {
                            RefreshData();
                        }
                    }
                    else
                    {
                        RefreshData();
                    }
                    break;
                case "Save":
                    // Save is refused while the name or surname is blank or whitespace, before any
                    // question is asked.
                    if (neoTxtName.Text.Trim() == "" || neoTxtSurname.Text.Trim() == "")
                    {
                        NeoMessage.ShowInfo(Program.AppName, EmployeeForm_strFillNameOrSurname);
                        return;
                    }
                    // Focus moves to the header before _employeeFormModified is read, so the
                    // previously focused control has already lost focus when the check runs.
                    ultraGroupBoxHeader.Focus();
                    // Save writes only when something changed and the user confirms. When nothing
                    // is modified the click has no effect.
                    if (_employeeFormModified && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                        EmployeeForm_lbl_SaveChangesMessage.Replace(
                        "$1", this._empleado.Surname + "," + this._empleado.Name), this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                    {
                        UpdateEmployeeForm();
                    }
                    break;
                case "Photo":
                    // Reuses the picture box double-click handler. It passes null arguments, so
                    // that handler must not rely on sender or e.
                    pictureBox1_DoubleClick(null, null);
                    break;
            }
        }
        /// <summary>
        /// Asks about unsaved changes before closing. The question is skipped when nothing is
        /// modified, when the close comes from Application.Exit, or when _closeWithoutSave is set.
        /// </summary>
        private void EmployeeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_employeeFormModified == true &&
                e.CloseReason != CloseReason.ApplicationExitCall && _closeWithoutSave == false)
            {
                DialogResult result = NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                    EmployeeForm_lbl_SaveChangesMessage.Replace(
                    "$1", this._empleado.Surname + "," + this._empleado.Name),
                    this, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                // Yes keeps the form open if the name or surname is blank or if UpdateEmployeeForm
                // returns false. Otherwise the form closes after saving.
                if (result == DialogResult.Yes)
                {
                    if (neoTxtName.Text.Trim() == "" || neoTxtSurname.Text.Trim() == "")
                    {
                        NeoMessage.ShowInfo(Program.AppName, EmployeeForm_strFillNameOrSurname);
                        e.Cancel = true;
                    }
                    else if (UpdateEmployeeForm() == false)
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Resets the remembered tab of each group to the first key listed for that group in the
        /// selection handler's second switch.
        /// </summary>
        private void InitLastSelectedTabs()
        {
            _lastTabSelectedInPersonal = "PERSONALINFO";
            _lastTabSelectedInProfessional = "PROFESSIONALINFO";
            _lastTabSelectedInCV = "QUALIFICATIONS";
            _lastTabSelectedInCompetences = "COMPETENCES";
            _lastTabSelectedInSalary = "SALARY";
            _lastTabSelectedInCosts = "COSTS";
        }

        #endregion
    }
}
