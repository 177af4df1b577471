/*
 * Keeps the development-plan grid in step with the database and sends course-information request
 * mails from it. Each row's Flag cell records its pending change: an empty string means unchanged,
 * "U" edited, "A" added, "X" marked for deletion. SaveGridPlanInfo reads those flags later and
 * turns them into updates, inserts and deletes. While the code itself writes to the grid, it sets
 * _settingGridPlanInfo so that edit tracking ignores those writes, and _gridPlanInfoModified tells
 * the form there are unsaved changes. Adding rows needs two dialogs in order: the competence
 * choice first, then the employees. Their accept handlers fill _selectedCompetences and
 * _selectedEmpsList, which the add handler reads back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Neo.forms.orh.tree;
using System.Collections;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using System.Xml.XPath;
using NeoUtils;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinGrid;
using Infragistics.UltraChart.Data.Series;
using Infragistics.Documents.Report.Document;
using Infragistics.Documents.Report.Text;
using IntegraDBAccess.Core;
using integradbaccess.util;
using SelectType = Infragistics.Win.UltraWinTree.SelectType;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2 : Form
    {
        /// <summary>
        /// Marks a row as updated ("U") only when the user edits ExpectedResults or Description and
        /// the row's Flag is still empty. Rows already flagged "A" or "X" keep their flag, so an
        /// added row is still inserted rather than updated. The guard flag is raised before the
        /// Flag cell is written, so the update event fired by that write is ignored.
        /// </summary>
        private void neoUltraGridPlan_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGridPlanInfo)
            {
                _settingGridPlanInfo = true;

                String nameColum = e.Cell.Column.Key;
                if (nameColum == "ExpectedResults" || nameColum == "Description")
                {
                    // Only a Flag holding exactly the empty string counts as unchanged; any other
                    // value, "A" or "X" included, leaves the row as it is.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        neoUltraGridPlan.SetRowModifiedImage(e.Cell.Row, "Employee");
                        e.Cell.Row.Cells["Flag"].Value = "U";

                        _gridPlanInfoModified = true;
                    }
                }
                
                _settingGridPlanInfo = false;
            }
        }

        /// <summary>
        /// Walks every data row of band 0, including rows nested under group-by rows, and persists
        /// each one according to its Flag. A single NHSession wraps the whole loop. The first
        /// exception stops the loop, so later rows are not processed; it is logged and an error
        /// message is shown. The Flag cells on the grid are not reset here.
        /// </summary>
        private void SaveGridPlanInfo()
        {
            try
            {
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao planDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    IEnumerable rows = this.neoUltraGridPlan.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow);


                    foreach (UltraGridRow row in rows)
                    {
                        // An edited row writes its texts and request date onto the stored plan. If
                        // the plan can no longer be loaded, nothing is updated, but the competence
                        // is still added to the employee's profile.
                        if (row.Cells["Flag"].Text == "U")
                        {
                            int planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                            int compID = Convert.ToInt32(row.Cells["CompID"].Value);
                            int empID = Convert.ToInt32(row.Cells["EmpID"].Value);


                            Orh_Dev_DevelopmentPlanDalbetro plan = planDao.Load(planID);
                            if (plan != null)
                            {
                                plan.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                                plan.Description = row.Cells["Description"].Value.ToString();
                                // A DBNull or empty cell stores a null date. Any other value goes
                                // through Convert.ToDateTime, so a short date string such as the
                                // one the send handlers write is parsed with the current culture.
                                if (DBNull.Value.Equals(row.Cells["CourseInfoRequestDate"].Value) || String.IsNullOrEmpty(row.Cells["CourseInfoRequestDate"].Value.ToString()))
                                {
                                    plan.CourseInfoRequestDate = null;
                                }
                                else
                                {
                                    plan.CourseInfoRequestDate = Convert.ToDateTime(row.Cells["CourseInfoRequestDate"].Value);
                                }
                                planDao.Update(plan);
                            }


                            // Keeps the employee's competence profile consistent with the plan by
                            // creating the employee-competence link when it does not exist.
                            InsertCompInProfileIfNotExists(compID, empID);
                        }
                        else if (row.Cells["Flag"].Text == "X")
                        {
                            // A row marked for deletion is deleted only if its plan still loads; a
                            // missing plan is skipped silently.
                            int planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                            Orh_Dev_DevelopmentPlanDalbetro plan = planDao.Load(planID);
                            if (plan != null)
                            {
                                planDao.Delete(plan);
                            }
                        }
                        else if (row.Cells["Flag"].Text == "A")
                        {
                            // An added row has no stored plan yet (its PlanID cell holds "0"), so
                            // a new plan is built from the row's cells.
                            int compID = Convert.ToInt32(row.Cells["CompID"].Value);
                            int empID = Convert.ToInt32(row.Cells["EmpID"].Value);


                            Orh_Dev_DevelopmentPlanDalbetro newPlan = new Orh_Dev_DevelopmentPlanDalbetro();
                            newPlan.Employee = new Orh_Emp_Employee(empID);
                            newPlan.Competence = new Orh_Com_Competence(compID);
                            // The levels were written into the cells as integers by the add
                            // handler and are stored here as doubles.
                            newPlan.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                            newPlan.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);
                            newPlan.Description = row.Cells["Description"].Value.ToString();
                            newPlan.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                            // The period is taken from the form's current period selection, not
                            // from the row, so that combo must hold a value convertible to an
                            // integer.
                            newPlan.Period = Convert.ToInt32(cmbPeriod.SelectedItem);
                            newPlan.JobName = "";
                            if (DBNull.Value.Equals(row.Cells["CourseInfoRequestDate"].Value) || String.IsNullOrEmpty(row.Cells["CourseInfoRequestDate"].Value.ToString()))
                            {
                                newPlan.CourseInfoRequestDate = null;
                            }
                            else
                            {
                                newPlan.CourseInfoRequestDate = Convert.ToDateTime(row.Cells["CourseInfoRequestDate"].Value);
                            }


                            planDao.Insert(newPlan);

                            InsertCompInProfileIfNotExists(compID, empID);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                integradbaccess.util.Log.Write(exc.ToString(), integradbaccess.util.Log.ERROR);
                NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_lbl_messageSaveError);
            }

            // Cleared even when saving failed, so a failed save is not retried automatically.
            _gridPlanInfoModified = false;
        }
        private void InsertCompInProfileIfNotExists(int compID, int empID)
        {
            // si el profile no tiene la competencia se añade al mismo
            R_Employee_CompetenceDao empCompDao = new R_Employee_CompetenceDao();

            // The employee-competence link is looked up by the composite key of employee ID and
            // competence ID.
            R_Employee_Competence.DomainObjectID empCompDOId = new R_Employee_Competence.DomainObjectID(empID, compID);

            R_Employee_Competence empComp = empCompDao.Load(empCompDOId);
            if (empComp == null)
            {
                R_Employee_Competence.DomainObjectID empCompId = new R_Employee_Competence.DomainObjectID(empID, compID);
                R_Employee_Competence newComp = new R_Employee_Competence(empCompId);
                // A newly linked competence starts at level "0", with empty remarks and the
                // current time as its last update. It runs inside the caller's NHSession.
                newComp.Level = "0";
                newComp.Remarks = "";
                newComp.LastUpdate = DateTime.Now;
                newComp = empCompDao.Insert(newComp);
            }
        }
        /// <summary>
        /// Gives every row the same button caption and tooltip in its SendRequest cell; Update
        /// commits the change to the row.
        /// </summary>
        private void neoUltraGridPlan_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["SendRequest"].ToolTipText = CompetenceFilterChartForm2_grid_Column_SendRequest_tooltip;
            e.Row.Cells["SendRequest"].Value = CompetenceFilterChartForm2_grid_Column_SendRequest;
            e.Row.Update();
        }
        /// <summary>
        /// Deletes the selected rows after a Yes/No confirmation. Rows added in this session ("A")
        /// are removed from the grid outright, because nothing exists in the database for them yet.
        /// Any other row is only flagged "X", shown with the deleted image and has every cell
        /// disabled, so it cannot be edited again before saving. The guard flag covers the whole
        /// method, including the path where nothing is selected.
        /// </summary>
        private void neoUltraGridPlan_deleteEvent(object sender, EventArgs e)
        {
            _settingGridPlanInfo = true;

            List<UltraGridRow> rows = neoUltraGridPlan.GetSelectedRows();
            if (rows.Count > 0)
            {
                DialogResult dr = NeoMessage.Show(2, Program.AppName, "", CompetenceFilterChartForm2_uGrid_confirmDeleteMessage,
                    this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    foreach (UltraGridRow row in rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // Passing false suppresses the grid's own delete prompt, since the
                                // user has already confirmed.
                                row.Delete(false);
                                _gridPlanInfoModified = true;
                                break;
                            default:
                                neoUltraGridPlan.SetRowDeletedImage(row);
                                row.Cells["Flag"].Value = "X";

                                foreach (UltraGridCell cell in row.Cells)
                                    cell.Activation = Activation.Disabled;
                                row.Update();

                                _gridPlanInfoModified = true;
                                break;
                        }
                    }
                }
            }

            _settingGridPlanInfo = false;
        }

        /// <summary>
        /// Adds one plan row per chosen employee for a single chosen competence. Both selections
        /// are reset to null first, so leftovers from an earlier add are never reused. If either
        /// dialog is cancelled or returns an empty selection, the grid is left unchanged.
        /// </summary>
        private void neoUltraGridPlan_addEvent(object sender, EventArgs e)
        {
            _selectedEmpsList = null;
            _selectedCompetences = null;

            TreeDialog dlgCompetences = new TreeDialog(TreeDialog.Type.Competences);
            dlgCompetences.ExclusiveCheckingStyle = true;
            // Root nodes are made option buttons here, but FormatCompetenceTree runs afterwards
            // and resets every node's SelectionType to None unless its Tag ends with "AA"; the
            // option-button style set here remains.
            dlgCompetences.neoUltraTree1.RootNodes[0].Override.NodeStyle = NodeStyle.OptionButton;
            dlgCompetences.neoUltraTree1.RootNodes[0].Override.SelectionType = SelectType.ExtendedAutoDrag;
            dlgCompetences.neoUltraTree1.RootNodes[1].Override.NodeStyle = NodeStyle.OptionButton;
            dlgCompetences.neoUltraTree1.RootNodes[1].Override.SelectionType = SelectType.ExtendedAutoDrag;

            this.FormatCompetenceTree(dlgCompetences.neoUltraTree1.RootNodes);

            // Together with ExclusiveCheckingStyle, this limits the competence dialog to checking
            // rather than selecting nodes. Only the first accepted competence is used.
            dlgCompetences.SelectionType = SelectType.None;
            dlgCompetences.MultiCheckingDescendantsEnabled = false;
            dlgCompetences.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(this.MDITree_CompetencesAccepted);

            if (dlgCompetences.ShowDialog() == DialogResult.OK)
            {
                if (_selectedCompetences != null && _selectedCompetences.Count > 0) 
                {
                    TreeDialog dlgEmployees = new TreeDialog(TreeDialog.Type.ActiveEmployees);
                    dlgEmployees.EmployeesAccepted += new TreeDialog.EmployeesAcceptHandler(this.MDIActiveEmployees_EmployeesAccepted);
                    if (dlgEmployees.ShowDialog() == DialogResult.OK)
                    {
                        if (_selectedEmpsList != null && _selectedEmpsList.Count > 0)
                        {
                            // Entries of the selected competence list are indexed by position:
                            // index 2 holds the competence ID and index 3 its name.
                            int compID = Convert.ToInt32(_selectedCompetences[0][2]);
                            string compName = _selectedCompetences[0][3];

                            _settingGridPlanInfo = true;

                            List<Int32> empsIdList = new List<Int32>();
                            foreach (Orh_Emp_Employee emp in _selectedEmpsList)
                            {
                                empsIdList.Add(emp.ID);
                            }

                            Orh_Dev_DevelopmentPlanDalbetroDao empDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                            // The levels of all chosen employees for this competence are fetched
                            // in a single query and then filtered per employee.
                            DataTable levelsInfo = empDao.GetLevelsInfoByEmpIdsByCompetence(compID, empsIdList);

                            foreach (Orh_Emp_Employee emp in _selectedEmpsList)
                            {
                                // Only the first matching DataRow is read for each employee.
                                DataRow[] rows = levelsInfo.Select("EmpID=" + emp.ID);


                                // Sorting and grouping are cleared before each AddRow and restored
                                // afterwards, so the new row is added to a flat band and the grid
                                // ends grouped by CompName again.
                                this.neoUltraGridPlan.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
                                this.neoUltraGridPlan.Grid.DisplayLayout.ClearGroupByColumns();

                                UltraGridRow row = this.neoUltraGridPlan.AddRow();
                                this.neoUltraGridPlan.SetRowAddedImage(row, "Employee");
                                // "0" is a placeholder, because the insert path in
                                // SaveGridPlanInfo never reads PlanID.
                                row.Cells["PlanID"].Value = "0";
                                row.Cells["EmpID"].Value = emp.ID;
                                row.Cells["CompID"].Value = compID;
                                row.Cells["CompName"].Value = compName;
                                row.Cells["Employee"].Value = emp.Surname + ", " + emp.Name;

                                Int32 empLevel = 0;
                                // TryParse leaves 0 when the text is not an integer. For example,
                                // a DBNull level becomes "" and then 0, which GetLevelName then
                                // converts.
                                Int32.TryParse(rows[0]["EmpLevel"].ToString(), out empLevel);
                                Int32 jobLevel = 0;
                                Int32.TryParse(rows[0]["JobLevel"].ToString(), out jobLevel);

                                row.Cells["EmpLevel"].Value = empLevel;
                                row.Cells["JobLevel"].Value = jobLevel;
                                row.Cells["EmpLevelName"].Value = GetLevelName(empLevel);
                                row.Cells["JobLevelName"].Value = GetLevelName(jobLevel);

                                row.Cells["Description"].Value = "";
                                row.Cells["ExpectedResults"].Value = "";
                                row.Cells["Flag"].Value = "A";

                                // The third argument makes CompName a group-by column, so each
                                // competence becomes a group-by row. The send-all handler depends
                                // on this grouping.
                                this.neoUltraGridPlan.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);

                                // no se puede enviar petición de un curso de una competencia nueva
                                row.Cells["SendRequest"].Activation = Activation.Disabled;

                                // ParentRow is the group-by row holding the new row; expanding it
                                // keeps the added row visible.
                                row.ParentRow.ExpandAll();
                                
                            }

                            _settingGridPlanInfo = false;
                            // Set only after every row has been added, and only when at least one
                            // employee was chosen.
                            _gridPlanInfoModified = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends one summary mail for the whole period after the user confirms. For each competence
        /// group it counts the rows per JobLevel. If the mail succeeds, every data row is stamped
        /// with today's date, and the current period's request dates are updated in the database.
        /// Demo builds only show a notice.
        /// </summary>
        private void neoUltraGridPlan_sendEvent(object sender, EventArgs e)
        {
            if (Program.IsDemo)
            {
                NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_strNotAvailableOnDemoVersion);
            }
            else
            {
                if (neoUltraGridPlan.Rows.Count > 0)
                {
                    if (NeoMessage.ShowQuestion(Program.AppName, CompetenceFilterChartForm2_strSureToSendEmailAllPeriod) == DialogResult.Yes)
                    {
                        //Obtengo en esta tabla, el nombre de la competencia, el número de empleados que piden cada nivel, y los que no se han evaluado
                        IEnumerable groupRows = this.neoUltraGridPlan.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.GroupByRow);
                        DataTable dtCompetences = new DataTable();
                        dtCompetences.Columns.Add("CompName");
                        dtCompetences.Columns.Add("numBasic");
                        dtCompetences.Columns.Add("numMedium");
                        dtCompetences.Columns.Add("numAdvanced");
                        dtCompetences.Columns.Add("numExpert");
                        dtCompetences.Columns.Add("numOthers");

                        foreach (UltraGridRow groupRow in groupRows)
                        {
                            int numBasic = 0;
                            int numMedium = 0;
                            int numAdvanced = 0;
                            int numExpert = 0;
                            int numOthers = 0;
                            foreach (UltraGridRow row in groupRow.ChildBands[0].Rows)
                            {
                                string jobLevel = row.Cells["JobLevel"].Value.ToString();
                                // JobLevel values "1" to "4" map to basic, medium, advanced and
                                // expert, and "0" counts as others; any other value is not
                                // counted. Example: levels 1, 1, 3, 0 give numBasic 2, numAdvanced
                                // 1 and numOthers 1.
                                switch (jobLevel) 
                                {
                                    case "1":
                                        {
                                            numBasic = numBasic + 1; break;
                                        }
                                    case "2":
                                        {
                                            numMedium = numMedium + 1; break;
                                        }
                                    case "3":
                                        {
                                            numAdvanced = numAdvanced + 1; break;
                                        }
                                    case "4":
                                        {
                                            numExpert = numExpert + 1; break;
                                        }
                                    case "0":
                                        {
                                            numOthers = numOthers + 1; break;
                                        }
                                }
                            }
                            DataRow drow = dtCompetences.NewRow();
                            // The competence name comes from the group's first child row, because
                            // all rows in a group share the same CompName.
                            drow["CompName"] = groupRow.ChildBands[0].Rows[0].Cells["CompName"].Value.ToString(); ;
                            drow["numBasic"] = numBasic;
                            drow["numMedium"] = numMedium;
                            drow["numAdvanced"] = numAdvanced;
                            drow["numExpert"] = numExpert;
                            drow["numOthers"] = numOthers;
                            dtCompetences.Rows.Add(drow);
                        }
                        bool sendEmailOK = false;
                        using (new NHSession())
                        {
                            sendEmailOK = MailSend.SendMailDalbetroDevelopmentPlanMultiplePersons(dtCompetences, Program.User.User.Login);
                        }


                        if (sendEmailOK)
                        {
                            IEnumerable rows = this.neoUltraGridPlan.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow);

                            // The date is kept as a short date string for display and parsed back
                            // with Convert.ToDateTime for the database, giving today at midnight
                            // in the current culture.
                            String currentStringDate = DateTime.Now.ToShortDateString();
                            foreach (UltraGridRow row in rows)
                            {
                                row.Cells["CourseInfoRequestDate"].Value = currentStringDate;
                                row.Cells["CourseInfoRequestDate"].Appearance.Image = Neo.Properties.Resources.check2;
                                row.Cells["CourseInfoRequestDate"].Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                            }
                            using (new NHSession())
                            {
                                // Run in its own session after the mail session has closed, so the
                                // database is updated only after a successful send.
                                new Orh_Dev_DevelopmentPlanDalbetroDao().UpdateRequestDateCurrentPeriod(Convert.ToDateTime(currentStringDate));
                            }
                            NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_strSendEmailOK);
                        }
                        else
                        {
                            NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_strSendEmailError);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handles the per-row SendRequest button: it mails this row's competence, job level name,
        /// description and expected results, and on success stamps the request date. Rows added in
        /// this session have the button disabled, so a placeholder PlanID is not used here.
        /// </summary>
        private void neoUltraGridPlan_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "SendRequest")
            {
                if (Program.IsDemo)
                {
                    NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_strNotAvailableOnDemoVersion);
                }
                else
                {

                    if (NeoMessage.ShowQuestion(Program.AppName, CompetenceFilterChartForm2_strSureToSendEmail) == DialogResult.Yes)
                    {
                        String competence = e.Cell.Row.Cells["CompName"].Value.ToString();
                        String level = e.Cell.Row.Cells["JobLevelName"].Value.ToString();
                        String description = e.Cell.Row.Cells["Description"].Value.ToString();
                        String expectedResults = e.Cell.Row.Cells["ExpectedResults"].Value.ToString();
                        bool sendEmailOK = false;
                        using (new NHSession())
                        {
                            sendEmailOK = MailSend.SendMailDalbetroDevelopmentPlanSinglePerson(competence, level, description, expectedResults, Program.User.User.Login);
                        }


                        if (sendEmailOK)
                        {

                            using (new NHSession())
                            {

                                int planID = Convert.ToInt32(e.Cell.Row.Cells["PlanID"].Value);
                                Orh_Dev_DevelopmentPlanDalbetroDao dao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                                Orh_Dev_DevelopmentPlanDalbetro plan = dao.Load(planID);

                                // The grid cell is stamped even when the plan fails to load; the
                                // stored plan is updated only when it exists.
                                e.Cell.Row.Cells["CourseInfoRequestDate"].Value = DateTime.Now.ToShortDateString();
                                e.Cell.Row.Cells["CourseInfoRequestDate"].Appearance.Image = Neo.Properties.Resources.check2;
                                e.Cell.Row.Cells["CourseInfoRequestDate"].Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;

                                if (plan != null)
                                {
                                    // The date goes through its short string form, so its time
                                    // part is midnight, matching what the send-all path stores.
                                    plan.CourseInfoRequestDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                                    dao.Update(plan);
                                }                               
                            }
                            NeoMessage.ShowInfo(Program.AppName, CompetenceFilterChartForm2_strSendEmailOK);
                        }
                        else
                        {
                            NeoMessage.ShowError(Program.AppName, CompetenceFilterChartForm2_strSendEmailError);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Recursively walks the whole competence tree. Selection is turned off on every node, and
        /// only nodes whose Tag text ends with "AA" become selectable option buttons, so only those
        /// can be picked as the single competence.
        /// </summary>
        private void FormatCompetenceTree(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                node.Override.SelectionType = SelectType.None;

                if (node.Tag != null)
                {
                    string info = node.Tag.ToString();

                    if (info.EndsWith("AA"))
                    {
                        node.Override.NodeStyle = NodeStyle.OptionButton;
                        node.Override.SelectionType = SelectType.ExtendedAutoDrag;
                    }
                }

                FormatCompetenceTree(node.Nodes);
            }
        }

        /// <summary>
        /// Accepts the employees chosen in the employee dialog. A null list leaves the field
        /// unchanged, and because the add handler clears it first, it then stays null.
        /// </summary>
        private void MDIActiveEmployees_EmployeesAccepted(object sender, TreeDialog.EmployeesAcceptEventArgs e)
        {
            if (e.SelectedEmpsList != null)
            {
                _selectedEmpsList = e.SelectedEmpsList;
            }
        }

        /// <summary>
        /// Accepts the competences chosen in the competence dialog; a null list is ignored in the
        /// same way as the employee handler above.
        /// </summary>
        private void MDITree_CompetencesAccepted(object sender, TreeDialog.CompetencesAcceptEventArgs e)
        {
            if (e.SelectedCompetencesList != null)
            {
                _selectedCompetences = e.SelectedCompetencesList;
            }
        }

        /// <summary>
        /// When the user changes the period, pending changes are saved before the results grid is
        /// rebound; while data is loading, both steps are skipped.
        /// </summary>
        private void cmbPeriodGridResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loadingData)
            {
                this.Save();
                this.BindResultsGrid();
            }
        }
    }
}
