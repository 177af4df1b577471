/*
 * Loads development plan entries for the period picked in the toolbar into the second grid, and
 * writes that grid's edits and deletions back through the same data access class. BindGrid2
 * queries the rows inside an NHSession, copies them into a new display table with computed
 * columns, and then configures the grid so that only Description, ExpectedResults and Send can be
 * edited. SaveGrid2 walks every data row and acts on the hidden Flag column: "U" reloads the plan
 * and updates its two text fields, and "X" deletes the plan. Because each bind resets Flag to
 * empty, a row is written only once its Flag has later been set to "U" or "X". The fields
 * _settingGrid2Info and _grid2Modified are shared with the rest of the form: the first is true
 * while the grid is being rebuilt, and the second is cleared on each bind and after a save that
 * succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;

namespace Neo.forms.orh.development
{
    public partial class DevelopmentPlanDalbetroForm : Form
    {
        /// <summary>
        /// Rebuilds the grid from the database, so _grid2Modified is reset at the start.
        /// _settingGrid2Info stays true from here until the final line.
        /// </summary>
        private void BindGrid2()
        {
            Log.Write("DevelopmentPlanDalbetroForm.BindGrid2()", Log.DEBUG);
            _settingGrid2Info = true;
            _grid2Modified = false;
            Program.SetProgressBarValue(0.45);

            DataTable dt = new DataTable();

            ComboBoxTool cmbPeriod = (ComboBoxTool)ultraToolbarsManager1.Tools["cmbPeriod"];
            using (new NHSession())
            {
              // The selected period item's text is converted to an int, which throws if nothing is
              // selected or the text is not numeric. The session is disposed as soon as the query
              // returns.
              dt = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriod(Convert.ToInt32(cmbPeriod.SelectedItem.ToString()));
            }

            Program.SetProgressBarValue(0.65);
            // Every column defaults to string except Send and CompIsLateral, which are booleans.
            // Grid lookups and SaveGrid2 find columns by these exact names, so renaming one here
            // means changing it everywhere else too.
            DataTable table = new DataTable();
            DataColumn auxCol = new DataColumn();
            auxCol.ColumnName = "PlanID"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();

            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpID"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol = new DataColumn();
            auxCol.ColumnName = "CompID"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "CompName";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_Competence; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "Employee";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_Employee; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpLevel"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobLevel"; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpBasicLevel";
            // The Basic/Medium/Advanced/Expert columns get one-letter captions to fit the 18-pixel
            // widths set below.
            auxCol.Caption = "B"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpMediumLevel";
            auxCol.Caption = "M"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpAdvancedLevel";
            auxCol.Caption = "A"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpExpertLevel";
            auxCol.Caption = "E"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "EmpLevelName";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_EmpLevel; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobBasicLevel";
            auxCol.Caption = "B"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobMediumLevel";
            auxCol.Caption = "M"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobAdvancedLevel";
            auxCol.Caption = "A"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobExpertLevel";
            auxCol.Caption = "E"; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "JobLevelName";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_JobLevel; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "Details";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_Details; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "Description";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_Description; table.Columns.Add(auxCol);
            auxCol = new DataColumn();
            auxCol.ColumnName = "ExpectedResults";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_ExpectedResults; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.DataType = Type.GetType("System.Boolean");
            auxCol.ColumnName = "Send";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_Send; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "CourseInfoRequestDate";
            auxCol.Caption = DevelopmentPlanDalbetroForm_grid_Column_CourseInfoRequestDate; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "CompIsLateral";
            auxCol.DataType = Type.GetType("System.Boolean");
            table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "CompRemarks"; table.Columns.Add(auxCol);

            auxCol = new DataColumn();
            auxCol.ColumnName = "Flag";
            auxCol.Caption = "Flag"; table.Columns.Add(auxCol);

            DateTime dtAux;
            foreach (DataRow dr in dt.Rows)
            {
              DataRow row = table.NewRow();
              row["PlanID"] = dr["PlanID"];
              row["EmpID"] = dr["EmpID"];
              // Builds a display name as surname, comma, name, so "Smith" and "Ann" become "Smith,
              // Ann". A DBNull part concatenates as an empty string.
              row["Employee"] = dr["EmpSurname"] + ", " + dr["EmpName"];
              row["CompID"] = dr["CompID"];
              row["CompName"] = dr["CompName"];
              row["EmpLevel"] = dr["EmpLevel"];
              row["JobLevel"] = dr["JobLevel"];
              row["Description"] = dr["Description"];
              row["ExpectedResults"] = dr["ExpectedResults"];
              // An empty or DBNull value is stored as false, so the boolean column never gets an
              // empty value from the query.
              row["CompIsLateral"] = string.IsNullOrEmpty(dr["CompIsLateral"].ToString()) ? false : dr["CompIsLateral"];
              row["CompRemarks"] = dr["CompRemarks"];
              // Only values that parse as dates are stored, formatted as a short date in the
              // current culture. Any other value leaves the cell empty.
              if (DateTime.TryParse(dr["CourseInfoRequestDate"].ToString(), out dtAux))
              {
                row["CourseInfoRequestDate"] = dtAux.ToShortDateString();
              }
              // Details gets the text only when either profile marker is exactly "0". Otherwise
              // the cell stays empty.
              if (dr["CompInPersonProfile"].ToString() == "0" || dr["CompInEmpJobsProfile"].ToString() == "0")
              {
                row["Details"] = DevelopmentPlanDalbetroForm_str_strIsACompromise;
              }
              // Each bind starts with Send unchecked and Flag empty, so a freshly loaded grid has
              // nothing pending for SaveGrid2.
              row["Send"] = false;
              row["Flag"] = "";
              table.Rows.Add(row);
            }
            Program.SetProgressBarValue(0.75);
            neoUltraGrid2.DataSource = table;
            neoUltraGrid2.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGrid2.Column("CompName").Width = 220;
            neoUltraGrid2.Column("Employee").Width = 180;
            neoUltraGrid2.Column("Details").Width = 220;
            neoUltraGrid2.Column("EmpBasicLevel").Width = 18;
            neoUltraGrid2.Column("EmpMediumLevel").Width = 18;
            neoUltraGrid2.Column("EmpAdvancedLevel").Width = 18;
            neoUltraGrid2.Column("EmpExpertLevel").Width = 18;
            neoUltraGrid2.Column("JobBasicLevel").Width = 18;
            neoUltraGrid2.Column("JobMediumLevel").Width = 18;
            neoUltraGrid2.Column("JobAdvancedLevel").Width = 18;
            neoUltraGrid2.Column("JobExpertLevel").Width = 18;
            neoUltraGrid2.Column("Description").Width = 200;
            neoUltraGrid2.Column("ExpectedResults").Width = 200;
            neoUltraGrid2.Column("CourseInfoRequestDate").Width = 125;
            neoUltraGrid2.Column("Send").Width = 125;

            // Details was given a width of 220 above. This later assignment of 120 is the one that
            // stays.
            neoUltraGrid2.Column("Details").Width = 120;
            
            // Every column is first made read-only and locked against grouping, filtering and
            // moving. Edit access is then granted again below, so SetColumnsActivation must stay
            // after this loop or the loop would disable those columns again.
            foreach (UltraGridColumn col in neoUltraGrid2.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.AllowGroupBy = DefaultableBoolean.False;
                col.AllowRowFiltering = DefaultableBoolean.False;
                col.CellActivation = Activation.Disabled;
                col.Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            }
            // Hidden columns still carry the values that SaveGrid2 reads back: PlanID, CompID,
            // EmpID and Flag.
            neoUltraGrid2.SetHiddenColumns(new string[] 
            { 
              "PlanID",
              "EmpID",
              "JobLevel",
              "EmpLevel",
              "CompID",
              "CompIsLateral",
              "CompRemarks",
              "Flag"
            }, true);
            neoUltraGrid2.SetColumnsActivation(new string[] 
            { 
              "Description",
              "ExpectedResults",
              "Send"
            }, Activation.AllowEdit, false);
            neoUltraGrid2.SetFilteredColumns(new string[] 
            { 
              "EmpLevelName",
              "JobLevelName",
              "Details"
            }, true);
            neoUltraGrid2.SetGroupByColumns(new string[] 
            { 
              "Employee", "CompName"
            }, true);
            neoUltraGrid2.SetMultilineColumns(new string[] 
            { 
              "Description", "ExpectedResults"
            }, 3);

            neoUltraGrid2.Column("Description").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid2.Column("ExpectedResults").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGrid2.Column("Send").CellAppearance.BackColor = Color.LemonChiffon;
            // A default sort by Employee is added only when the band has no sorted columns yet, so
            // an existing sort is kept across rebinds. In that case the group button's text is set
            // to the competence label.
            if (neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Count == 0)
            {
              neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);
              btnGroupByGrid2.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
            }
            // In demo mode the sending feature is removed from view: the Send column, the request
            // date column and the toolbar send button.
            if (Program.IsDemo)
            {
              neoUltraGrid2.Column("Send").Hidden = true;
              neoUltraGrid2.Column("CourseInfoRequestDate").Hidden = true;
              neoUltraGrid2.toolBar.Items["btnSend"].Visible = false;
            }
            // Expands every row, including group rows created by grouping, so all entries are
            // visible after a rebind.
            neoUltraGrid2.Rows.ExpandAll(true);
            Program.SetProgressBarValue(0.9);

            Program.SetProgressBarValue(0.95);
            
            Program.SetProgressBarValue(1.0);
            // The flag is cleared only after all grid configuration is done.
            _settingGrid2Info = false;
        }

        /// <summary>
        /// Persists pending row changes in a single NHSession. Rows whose Flag is neither "U" nor
        /// "X" are skipped.
        /// </summary>
        private void SaveGrid2()
        {
            try
            {
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao daoClass = new Orh_Dev_DevelopmentPlanDalbetroDao();

                    // Enumerates data rows only, not group-by rows, so every entry is reached
                    // however the grid is grouped.
                    IEnumerable rows = neoUltraGrid2.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow);

                    int id=0;
                    int compId=0;
                    int empId=0;
                    Orh_Dev_DevelopmentPlanDalbetro devPlan;
                    int planId;
                    Orh_Dev_DevelopmentPlanDalbetro devPlanDel;

                    
                    foreach (UltraGridRow row in rows)
                    {
                      // The flag is compared through the cell's display text, which is
                      // case-sensitive: only an uppercase "U" or "X" matches.
                      if (row.Cells["Flag"].Text == "U")
                      {
                        id = Convert.ToInt32(row.Cells["PlanID"].Value);
                        compId = Convert.ToInt32(row.Cells["CompID"].Value);
                        empId = Convert.ToInt32(row.Cells["EmpID"].Value);

                        // Each update reloads the stored plan by PlanID and copies only the two
                        // editable text fields onto it. If no plan is found, the row is skipped
                        // silently.
                        devPlan = daoClass.Load(id);

                        if (devPlan != null)
                        {
                          // A cell holding DBNull is saved as an empty string, because DBNull
                          // converts to an empty string.
                          devPlan.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                          devPlan.Description = row.Cells["Description"].Value.ToString();
                          daoClass.Update(devPlan);
                        }
                      }
                      else if (row.Cells["Flag"].Text == "X")
                      {
                        planId = Convert.ToInt32(row.Cells["PlanID"].Value);
                        // Deletion also loads the entity first. A PlanID that no longer exists is
                        // ignored rather than treated as an error.
                        devPlanDel = daoClass.Load(planId);
                        if (devPlanDel != null)
                        {
                          daoClass.Delete(devPlanDel);
                        }
                      }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in loading, updating or deleting stops the loop, logs the exception,
                // shows a generic error and returns early. Changes already sent to the DAO earlier
                // in the loop are not undone here.
                Log.Write(ex.ToString(), Log.ERROR);
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanDalbetroForm_str_strError);
                return;
            }
            // The modified flag is cleared only when saving succeeded, so the form still prompts to
            // save edits that failed to save.
            _grid2Modified = false;
        }
    }
}
