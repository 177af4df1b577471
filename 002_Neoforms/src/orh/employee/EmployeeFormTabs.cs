/*
 * Loads, displays and saves an employee's cost records in the costs grid, and handles the salary
 * chart's image export and date filter buttons. SetCostsTabData builds a DataTable through
 * CreateDataTable_Costs, decrypting the stored amounts, binds it to the grid and then applies
 * FormatCostsList. UpdateCosts walks the grid rows and, depending on each row's Flag value,
 * inserts, updates or deletes the matching record with its amounts encrypted again. It then
 * rebinds the grid through SetCostsTabData so the view shows what the database holds. The hidden
 * EmployeeCost_Original column carries each loaded entity from load to save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System.IO;
using integradbaccess.Domain;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.util;
using NeoUtils;
using ZalnoTra;
using IntegraDBAccess.Core;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Rebinds the costs grid from the database and reapplies its layout. _settingCostsData is
        /// true only between these two assignments, which covers the rebind and the formatting. Any
        /// unsaved edits in the grid are replaced by the freshly loaded rows.
        /// </summary>
        private void SetCostsTabData()
        {
            Log.Write("EmployeeForm.SetCostsTabData", Log.DEBUG);

            _settingCostsData = true;

            // Turns off automatic column sizing before binding, because FormatCostsList sets
            // explicit widths after the bind.
            neoUltraGridCosts.AutoResizeColumns = false;
            neoUltraGridCosts.DataSource = CreateDataTable_Costs();
            FormatCostsList();

            _settingCostsData = false;
        }
        /// <summary>
        /// Builds the grid's source table, with one row per cost record of the current employee.
        /// Amounts are decrypted into Double columns and a total is computed. The date columns are
        /// untyped and hold short date strings, so UpdateCosts parses them back with
        /// Convert.ToDateTime under the current culture. An employee with no records yields a table
        /// that has the columns but no rows.
        /// </summary>
        private DataTable CreateDataTable_Costs() 
        {
            Log.Write("EmployeeForm.CreateDataTable_Costs", Log.DEBUG);
            List<Orh_Emp_EmployeeCost> employeeCostList = new List<Orh_Emp_EmployeeCost>();

            // The DAO call runs inside an NHSession scope, which is disposed as soon as the list
            // has been read.
            using(new NHSession())
                employeeCostList = new Orh_Emp_EmployeeCostDao().ListByEmployee(_empleado.ID);

            DataTable result = new DataTable();
            DataColumn column = new DataColumn();

            // Column order matters here: FormatCostsList formats columns by position from index 6,
            // and index 6 is Gross in this order.
            column.ColumnName = "EmployeeCostID";
            column.Caption = "";
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Year";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_Year;
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "BeginDate";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_BEGINDATE;
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EndDate";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_ENDDATE;
            result.Columns.Add(column);

            // FormatCostsList hides both OLD columns. They keep the dates as they were loaded,
            // unaffected by later edits to BeginDate and EndDate.
            column = new DataColumn();
            column.ColumnName = "BeginDateOLD";
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EndDateOLD";
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Gross";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_GROSS;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Variable";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_VARIABLE;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "SocialSecurity";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_SOCIALSECURITY;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Accidents";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_ACCIDENTS;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Training";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_TRAINING;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Bonus";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_BONUS;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "MedicalInsurance";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_MEDICALINSURANCE;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Others";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_OTHERS;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            // Read-only in the grid. Its value is the sum computed below when each row is built,
            // and nothing here recomputes it.
            column = new DataColumn();
            column.ColumnName = "TOTAL";
            column.Caption = EmployeeForm_uGrid_neoUltraGridCosts_column_TOTAL;
            column.DataType = Type.GetType("System.Double");
            result.Columns.Add(column);

            // Holds the loaded entity object itself, so UpdateCosts can update or delete that same
            // instance without looking it up again.
            column = new DataColumn();
            column.ColumnName = "EmployeeCost_Original";
            column.DataType = typeof(Orh_Emp_EmployeeCost);
            result.Columns.Add(column);

            // Hidden change marker. UpdateCosts inserts the row for "A", updates it for "U" and
            // deletes it for "X". It skips any other value, including the empty string set on
            // load.
            column = new DataColumn();
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            result.Columns.Add(column);

            DataRow row;
            double gross, variable, ssalary, accid, training, bonus, medins, others;

            foreach (Orh_Emp_EmployeeCost employeeCost in employeeCostList)
            {
                row = result.NewRow();
                row["EmployeeCost_Original"] = employeeCost;

                row["EmployeeCostID"]           = employeeCost.Employee.ID;
                // Year is derived from BeginDate only, so a record that begins in one year and
                // ends in the next is listed under its starting year.
                row["Year"]                     = employeeCost.BeginDate.Year.ToString();
                row["BeginDate"]                = employeeCost.BeginDate.ToShortDateString();
                row["BeginDateOLD"]             = employeeCost.BeginDate.ToShortDateString();
              
                // EndDate is nullable. An open-ended record leaves EndDate and EndDateOLD as
                // DBNull, which UpdateCosts reads back as an empty string and saves as null.
                if(employeeCost.EndDate != null)
                {
                    row["EndDate"]              = ((DateTime)employeeCost.EndDate).ToShortDateString();
                    row["EndDateOLD"]           = ((DateTime)employeeCost.EndDate).ToShortDateString();
                }

                // Each amount is stored encrypted as a string, and a null or empty value leaves
                // the cell DBNull. The decrypted text is assigned into a Double column, so the
                // DataTable converts it to that type.
                if (!string.IsNullOrEmpty(employeeCost.GrossSalary))
                    row["Gross"]                = RijndaelMethod.Decrypt(employeeCost.GrossSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.VariableSalary))
                    row["Variable"]             = RijndaelMethod.Decrypt(employeeCost.VariableSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.SocialSecurity))
                    row["SocialSecurity"]          = RijndaelMethod.Decrypt(employeeCost.SocialSecurity, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.Accidents))
                    row["Accidents"]            = RijndaelMethod.Decrypt(employeeCost.Accidents, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.Training))
                    row["Training"]             = RijndaelMethod.Decrypt(employeeCost.Training, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.Bonus))
                    row["Bonus"]            = RijndaelMethod.Decrypt(employeeCost.Bonus, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.MedicalInsurance))
                    row["MedicalInsurance"]     = RijndaelMethod.Decrypt(employeeCost.MedicalInsurance, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                if (!string.IsNullOrEmpty(employeeCost.Others))
                    row["Others"]               = RijndaelMethod.Decrypt(employeeCost.Others, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");

                // For a DBNull cell ToString gives "", so TryParse fails and sets the out value to
                // 0. Missing amounts therefore count as zero in the total. Example: Gross 30000,
                // Bonus 2000 and every other amount empty gives a Total of 32000.
                Double.TryParse(row["Gross"].ToString(), out gross);
                Double.TryParse(row["Variable"].ToString(), out variable);
                Double.TryParse(row["SocialSecurity"].ToString(), out ssalary);
                Double.TryParse(row["Accidents"].ToString(), out accid);
                Double.TryParse(row["Training"].ToString(), out training);
                Double.TryParse(row["Bonus"].ToString(), out bonus );
                Double.TryParse(row["MedicalInsurance"].ToString(), out medins);
                Double.TryParse(row["Others"].ToString(), out others);

                // "Total" reaches the TOTAL column because a DataTable column lookup by name falls
                // back to a case-insensitive match when there is no exact one.
                row["Total"]                    = gross + variable + ssalary + accid + training + bonus + medins + others;
                row["Flag"]                     = "";
                result.Rows.Add(row);
            }            
            
            return result;
        }
        /// <summary>
        /// Applies the costs grid layout. It relies on the column names and order produced by
        /// CreateDataTable_Costs. It must run after the data source is assigned, because it
        /// addresses the bound band's columns.
        /// </summary>
        private void FormatCostsList()
        {
            Log.Write("EmployeeForm.FormatCostsList", Log.DEBUG);

            // Hides the ID, entity and change-marker columns. They stay in the row data, where
            // UpdateCosts reads them.
            neoUltraGridCosts.SetHiddenColumns(new string[] { "Flag", "EmployeeCostID", "EmployeeCost_Original" }, true);
            // Dates are edited through a drop-down calendar and bounded by the application-wide
            // Program limits set below.
            neoUltraGridCosts.SetColumnsStyle (new string[] { "BeginDate", "EndDate" }, ColumnStyle.DropDownCalendar);
            neoUltraGridCosts.SetHiddenColumns(new string[] { "BeginDateOLD", "EndDateOLD" }, true);

            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].MaxValue = Program.MAXDATE;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].MinValue = Program.MINDATE;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["EndDate"].MaxValue = Program.MAXDATE;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["EndDate"].MinValue = Program.MINDATE;
            
            // ActivateOnly lets a cell in the total column be selected but not edited.
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["TOTAL"].CellActivation = Activation.ActivateOnly;
            // Fixed headers keep Year and both date columns pinned at the left while the amount
            // columns scroll horizontally. UseFixedHeaders switches that behaviour on for the
            // layout.
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["Year"].Header.Fixed = true;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].Header.Fixed = true;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["EndDate"].Header.Fixed = true;
            neoUltraGridCosts.Grid.DisplayLayout.UseFixedHeaders = true;
            // Year cannot be edited directly, because it is derived from BeginDate when the table
            // is built.
            neoUltraGridCosts.SetColumnsActivation(new string[] { "Year" }, Activation.NoEdit, true);
            // Group-by is disabled on the date columns here and on the amount columns in the loop
            // below, so Year remains groupable. UpdateCosts clears any grouping before it saves.
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["EndDate"].AllowGroupBy = DefaultableBoolean.False;
            // Starts at index 6, which is Gross in the table's column order, and runs to the last
            // column. Every amount column and TOTAL gets euro formatting with two decimals, a
            // range of 0 to 1,000,000,000 and right alignment. The hidden trailing columns fall
            // inside the loop as well.
            for (int i = 6; i <= neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
            {
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].Format = "#,##0.00 \u20ac";
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].MaxValue = 1000000000;
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].MinValue = 0;
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].Style = ColumnStyle.Double;
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].CellAppearance.TextHAlign = HAlign.Right;
                neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns[i].AllowGroupBy = DefaultableBoolean.False;

            }
            // The shaded background marks the computed total.
            neoUltraGridCosts.Grid.DisplayLayout.Bands[0].Columns["Total"].CellAppearance.BackColor = Color.WhiteSmoke;     
            neoUltraGridCosts.SetColumnsHAlign(new string[] { "Year", "BeginDate", "EndDate" }, HAlign.Center);

            // Clears any existing column filters before enabling filtering on Year alone.
            neoUltraGridCosts.ResetFilteredColumns();
            neoUltraGridCosts.SetFilteredColumns(new string[] { "Year" }, true);

            // ExtendLastColumn stretches the last visible column to fill the grid width, so Total
            // can end up wider than the 150 set below.
            neoUltraGridCosts.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridCosts.Column("Year").Width = 50;
            neoUltraGridCosts.Column("BeginDate").Width = 100;
            neoUltraGridCosts.Column("EndDate").Width = 100;
            neoUltraGridCosts.Column("Gross").Width = 120;
            neoUltraGridCosts.Column("Variable").Width = 120;
            neoUltraGridCosts.Column("SocialSecurity").Width = 120;
            neoUltraGridCosts.Column("Accidents").Width = 120;
            neoUltraGridCosts.Column("Training").Width = 120;
            neoUltraGridCosts.Column("Bonus").Width = 120;
            neoUltraGridCosts.Column("MedicalInsurance").Width = 120;
            neoUltraGridCosts.Column("Others").Width = 120;
            neoUltraGridCosts.Column("Total").Width = 150;
        }

        /// <summary>
        /// Marks the costs tab as changed in three steps: it sets the tab's own flag, marks the
        /// COSTS tab header and then marks the whole form as modified.
        /// </summary>
        void SetCostsModified()
        {
            Log.Write("EmployeeForm.SetCostsModified", Log.DEBUG);

            _costsTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["COSTS"]);
            SetModified();
        }

        /// <summary>
        /// Persists the flagged grid rows inside one NHSession and reloads the grid afterwards.
        /// Rows are processed in grid order. An exception on any row stops the loop, shows an error
        /// and skips the rest, and nothing here reverses the rows already processed. The reload at
        /// the end runs whether or not the save failed, which discards the remaining unsaved edits.
        /// </summary>
        private void UpdateCosts()
        {
            Log.Write("EmployeeForm.UpdateCosts", Log.DEBUG);

            // Clears grouping first, so the top-level Rows collection holds data rows with Flag
            // cells rather than group-by rows.
            neoUltraGridCosts.Grid.DisplayLayout.ClearGroupByColumns();
            try
            {
                using (new NHSession())
                {
                    // This starting value is never used, because both date variables are
                    // reassigned from each row before use.
                    DateTime oldBeginDate = new DateTime(1900, 01, 01);
                    DateTime? oldEndDate = null;
                    Orh_Emp_EmployeeCost employeeCost;
                    String strGross, strVariable, strSocialSecurity, strAccidentSalary, strTrainingSalary,
                           strBonusSalary, strMedicalInsurancySalary, strOthersSalary;

                    foreach (UltraGridRow row in neoUltraGridCosts.Rows)
                    {
                        // A row with an empty or unknown flag falls through the switch untouched.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // New record: the dates are parsed from the cell values, and the
                                // employee is attached by ID only.
                                employeeCost = new Orh_Emp_EmployeeCost();

                                oldBeginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                oldEndDate = null;
                                // An empty EndDate cell, DBNull or blank, saves an open-ended
                                // record with a null EndDate.
                                if(!string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    oldEndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);

                                employeeCost.BeginDate = oldBeginDate;
                                employeeCost.EndDate = oldEndDate;
                                employeeCost.Employee = new Orh_Emp_Employee(_empleado.ID);
                                
                                // Cell values are taken as text, so each double is formatted with
                                // the current culture before it is encrypted.
                                strGross        = row.Cells["Gross"].Value.ToString();
                                strVariable     = row.Cells["Variable"].Value.ToString();
                                strSocialSecurity  = row.Cells["SocialSecurity"].Value.ToString();
                                strAccidentSalary  = row.Cells["Accidents"].Value.ToString();
                                strTrainingSalary     = row.Cells["Training"].Value.ToString();
                                strBonusSalary   = row.Cells["Bonus"].Value.ToString();
                                strMedicalInsurancySalary = row.Cells["MedicalInsurance"].Value.ToString();
                                strOthersSalary          = row.Cells["Others"].Value.ToString();
                                // An empty amount cell stores null rather than an encrypted empty
                                // string.
                                if(!string.IsNullOrEmpty(strGross))
                                    employeeCost.GrossSalary = RijndaelMethod.Encrypt(strGross, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.GrossSalary = null;

                                if(!string.IsNullOrEmpty(strVariable))
                                    employeeCost.VariableSalary = RijndaelMethod.Encrypt(strVariable, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.VariableSalary = null;

                                if (!string.IsNullOrEmpty(strSocialSecurity))
                                    employeeCost.SocialSecurity = RijndaelMethod.Encrypt(strSocialSecurity, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.SocialSecurity = null;

                                if (!string.IsNullOrEmpty(strAccidentSalary))
                                    employeeCost.Accidents = RijndaelMethod.Encrypt(strAccidentSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Accidents = null;

                                if (!string.IsNullOrEmpty(strTrainingSalary))
                                    employeeCost.Training = RijndaelMethod.Encrypt(strTrainingSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Training = null;

                                if (!string.IsNullOrEmpty(strBonusSalary))
                                    employeeCost.Bonus = RijndaelMethod.Encrypt(strBonusSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Bonus = null;

                                if (!string.IsNullOrEmpty(strMedicalInsurancySalary))
                                    employeeCost.MedicalInsurance = RijndaelMethod.Encrypt(strMedicalInsurancySalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.MedicalInsurance = null;

                                if (!string.IsNullOrEmpty(strOthersSalary))
                                    employeeCost.Others = RijndaelMethod.Encrypt(strOthersSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Others = null;

                                // A new row whose eight amounts are all empty is skipped without
                                // an insert. Here continue applies to the foreach, so control
                                // moves straight to the next grid row.
                                if(employeeCost.GrossSalary == null && employeeCost.VariableSalary == null  && employeeCost.SocialSecurity == null  && employeeCost.Accidents == null  && 
                                    employeeCost.Training == null && employeeCost.Bonus == null && employeeCost.MedicalInsurance == null && employeeCost.Others == null)
                                    continue;
                                
                                new Orh_Emp_EmployeeCostDao().Insert(employeeCost);
                                break;

                            case "U":
                                // Changes the entity loaded with this row in place, giving it the
                                // edited dates and re-encrypted amounts. Unlike inserts, an update
                                // is still saved when every amount is empty, which clears them
                                // all.
                                employeeCost = (Orh_Emp_EmployeeCost)row.Cells["EmployeeCost_Original"].Value;

                                oldBeginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                oldEndDate = null;
                                if(!string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    oldEndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);

                                employeeCost.BeginDate = oldBeginDate;
                                employeeCost.EndDate = oldEndDate;

                                strGross = row.Cells["Gross"].Value.ToString();
                                strVariable = row.Cells["Variable"].Value.ToString();
                                strSocialSecurity = row.Cells["SocialSecurity"].Value.ToString();
                                strAccidentSalary = row.Cells["Accidents"].Value.ToString();
                                strTrainingSalary = row.Cells["Training"].Value.ToString();
                                strBonusSalary = row.Cells["Bonus"].Value.ToString();
                                strMedicalInsurancySalary = row.Cells["MedicalInsurance"].Value.ToString();
                                strOthersSalary = row.Cells["Others"].Value.ToString();
                                if (!string.IsNullOrEmpty(strGross))
                                    employeeCost.GrossSalary = RijndaelMethod.Encrypt(strGross, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.GrossSalary = null;

                                if (!string.IsNullOrEmpty(strVariable))
                                    employeeCost.VariableSalary = RijndaelMethod.Encrypt(strVariable, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.VariableSalary = null;

                                if (!string.IsNullOrEmpty(strSocialSecurity))
                                    employeeCost.SocialSecurity = RijndaelMethod.Encrypt(strSocialSecurity, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.SocialSecurity = null;

                                if (!string.IsNullOrEmpty(strAccidentSalary))
                                    employeeCost.Accidents = RijndaelMethod.Encrypt(strAccidentSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Accidents = null;

                                if (!string.IsNullOrEmpty(strTrainingSalary))
                                    employeeCost.Training = RijndaelMethod.Encrypt(strTrainingSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Training = null;

                                if (!string.IsNullOrEmpty(strBonusSalary))
                                    employeeCost.Bonus = RijndaelMethod.Encrypt(strBonusSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Bonus = null;

                                if (!string.IsNullOrEmpty(strMedicalInsurancySalary))
                                    employeeCost.MedicalInsurance = RijndaelMethod.Encrypt(strMedicalInsurancySalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.MedicalInsurance = null;

                                if (!string.IsNullOrEmpty(strOthersSalary))
                                    employeeCost.Others = RijndaelMethod.Encrypt(strOthersSalary, "SALARY_ENCRYPTION_KEY_PLACEHOLDER");
                                else
                                    employeeCost.Others = null;

                                new Orh_Emp_EmployeeCostDao().Update(employeeCost);
                                break;
                            // Deletes the loaded entity. Any edited values in the row are ignored.
                            case "X":
                                employeeCost = (Orh_Emp_EmployeeCost)row.Cells["EmployeeCost_Original"].Value;
                                new Orh_Emp_EmployeeCostDao().Delete(employeeCost);
                                break;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // The full exception text goes to the log. The message box shows only the generic
                // save error together with the costs section header.
                Log.Write("EmployeeForm.UpdateCosts " + error.ToString(), Log.ERROR);
                NeoMessage.Show(
                   NeoMessage.ERROR_BOX,
                   Program.AppName,
                   "",
                   string.Format("{0}: {1}", EmployeeForm_lbl_messageSaveError, EmployeeForm_uGrid_neoUltraGridCosts_Header),
                   this,
                   MessageBoxButtons.OK,
                   MessageBoxDefaultButton.Button1
                   );
            }
            // Reloads from the database, so the grid shows what was actually stored and every flag
            // is empty again.
            SetCostsTabData();
        }

        #region SALARYCHART
        /// <summary>
        /// Saves the salary chart as an image in the format chosen in the save dialog, then offers
        /// to open the saved file with the system's default program.
        /// </summary>
        private void btnSalaryChartExportImage_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnSalaryChartExportImage_Click:", Log.DEBUG);

            SaveFileDialog sd = new SaveFileDialog();
            sd.Filter = "Portable Network Graphics (*.png)|*.png|" +
                        "JPEG File Interchange Format (*.jpg)|*.jpg|" +
                        "Graphics Interchange Format (*.gif)|*.gif";

            if (sd.ShowDialog() != DialogResult.OK) return;

            System.Drawing.Imaging.ImageFormat format;
            // FilterIndex is 1-based and follows the order of the filter entries: 1 is PNG, 2 is
            // JPEG and 3 is GIF. Any other value falls back to PNG.
            switch (sd.FilterIndex)
            {
                case 1: format = System.Drawing.Imaging.ImageFormat.Png; break;
                case 2: format = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                case 3: format = System.Drawing.Imaging.ImageFormat.Gif; break;
                default: format = System.Drawing.Imaging.ImageFormat.Png; break;
            }

            try
            {
                // The format comes from the selected filter, not from the file name. A name ending
                // in .jpg saved with the PNG filter selected is therefore written as PNG.
                salaryChart.SaveTo(sd.FileName, format);

                // The file is opened only when the user answers Yes and the file exists on disk.
                if (NeoMessage.Show(
                        NeoMessage.QUESTION_BOX,
                        Program.AppName,
                        "",
                        EmployeeForm_salaryChart_msgconfirmOpenExcelFile,
                        this,
                        MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes &&
                        File.Exists(sd.FileName))
                {
                    // Starting a process with a document path opens the document in its associated
                    // application, because .NET Framework's ProcessStartInfo uses the shell by
                    // default.
                    Process proc = new Process();
                    proc.StartInfo.FileName = sd.FileName;
                    proc.Start();
                }
            }
            catch
            {
                // Any failure, whether in saving the image or in opening it, ends here. The
                // exception itself is not logged, only a fixed message.
                NeoMessage.Show(
                    NeoMessage.ERROR_BOX,
                    Program.AppName,
                    "",
                    EmployeeForm_salaryChart_msgExportToImageFAIL,
                    this,
                    MessageBoxButtons.OK,
                    MessageBoxDefaultButton.Button1
                    );
                Log.Write("EmployeeForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.ERROR);
            }
        }

        /// <summary>
        /// Opens the filter dialog modally and reloads the chart for the chosen begin and end
        /// dates. Cancelling leaves the chart as it is.
        /// </summary>
        private void btnSalaryChartFilter_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnSalaryChartFilter_Click:", Log.DEBUG);

            FilterSalaryChartEmployeeForm f = new FilterSalaryChartEmployeeForm();
            if (f.ShowDialog() != DialogResult.OK) return;

            SetSalaryChartTabData(f.BeginDate, f.EndDate);
        }

        private void InitializeSalaryChartTab()
        {
        }
        #endregion SALARYCHART
    }
}
