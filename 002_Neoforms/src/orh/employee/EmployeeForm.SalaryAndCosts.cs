/*
 * Builds and saves the employee form's salary and cost grids. FormatSalaryList sets up the salary
 * grid's columns, and SetSalaryModified marks the salary tab as edited. UpdateSalary then writes
 * each flagged row ("A" add, "U" change, "X" remove) to the database and reloads the salary and
 * chart tabs. On the costs side, edits pass through a before-update handler that checks dates and
 * an after-update handler that flags the row and recomputes its Total. The add, delete and export
 * buttons set the shared _settingCostsData flag while they change the grid, so the two cell
 * handlers skip their own work during those programmatic changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ILOG.Diagrammer;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using ZalnoTra;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using System.Collections.Generic;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : System.Windows.Forms.Form
    {
        #region Salary
        private void FormatSalaryList()
        {
            Log.Write("EmployeeForm.FormatSalaryList", Log.DEBUG);

            // Ocultar columnas
            neoUltraGridSalary.SetHiddenColumns(new string[] { "Flag", "EmployeeSalaryID" }, true);
            // BeginDate and EndDate get a date editor. The Flag and ID columns above stay in the
            // data but out of view, because UpdateSalary reads the Flag.
            neoUltraGridSalary.SetColumnsStyle(new string[] { "BeginDate", "EndDate" }, Infragistics.Win.UltraWinGrid.ColumnStyle.Date);
            // BeginDateOLD and EndDateOLD keep the dates a row was loaded with. UpdateSalary
            // passes them to ListSalaryByEmployee to find the stored records, so they must stay in
            // the data even though they are hidden.
            neoUltraGridSalary.SetHiddenColumns(new string[] { "BeginDateOLD", "EndDateOLD" }, true);

            // Establecer límite entre fechas

            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].MaxValue = Program.MAXDATE;
            // Both date columns are limited to the range from Program.MINDATE to Program.MAXDATE,
            // so the grid editor refuses dates outside it.
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].MinValue = Program.MINDATE;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["EndDate"].MaxValue = Program.MAXDATE;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["EndDate"].MinValue = Program.MINDATE;

            // TOTAL1 and TOTAL2 cannot be edited and are shaded to show it. UpdateSalary skips
            // them when it inserts or updates concepts, so their values are never stored as salary
            // concepts.
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["TOTAL1"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["TOTAL2"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["TOTAL1"].CellAppearance.BackColor = Color.WhiteSmoke;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["TOTAL2"].CellAppearance.BackColor = Color.WhiteSmoke;
            // Fixing the Year and date headers keeps these columns in view while the amount
            // columns scroll horizontally. The fixed headers take effect only because
            // UseFixedHeaders is switched on just below.
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["Year"].Header.Fixed = true;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].Header.Fixed = true;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["EndDate"].Header.Fixed = true;
            neoUltraGridSalary.Grid.DisplayLayout.UseFixedHeaders = true;
            // Desactivar el campo de año
            neoUltraGridSalary.SetColumnsActivation(new string[] { "Year" }, Infragistics.Win.UltraWinGrid.Activation.ActivateOnly, true);

            // Grouping is turned off for the dates here and for every amount column in the loop
            // below, which leaves Year as the natural grouping key.
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["BeginDate"].AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns["EndDate"].AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            // Columnas con decimales
            for (int i = 5; i <= neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
            {
                // The column position decides which columns are amounts, not the key. Every column
                // from index 5 through the last gets the euro format, a range of 0 to
                // 1,000,000,000, a non-negative numeric editor and left alignment.
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].Format = "#,##0.00 €";
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].MaxValue = 1000000000;
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].MinValue = 0;
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DoubleNonNegative;
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns[i].AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            }

            // Se activan sólo las columnas que necesitan filtrado
            neoUltraGridSalary.ResetFilteredColumns();
            // Existing filters are reset first, so after this call only Year offers a filter.
            neoUltraGridSalary.SetFilteredColumns(new string[] { "Year" }, true);

            // Alineación de las columnas
            neoUltraGridSalary.SetColumnsHAlign(new string[] { "Year", "BeginDate", "EndDate" }, Infragistics.Win.HAlign.Center);

            // The last visible column stretches to fill the grid width. The other columns are
            // sized to fit the rows currently shown, not every row.
            neoUltraGridSalary.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            neoUltraGridSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
        }
        /// <summary>
        /// Records that the salary tab has pending changes. The flag, the marked tab caption and
        /// the form-level modified state are set together, so the tab and the form both show
        /// unsaved work.
        /// </summary>
        private void SetSalaryModified()
        {
            Log.Write("EmployeeForm.SetSalaryModified", Log.DEBUG);

            _salaryTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["SALARY"]);
            SetModified();
        }
        /// <summary>
        /// Saves the salary grid row by row, according to each row's Flag. "A" inserts one record
        /// per filled concept column. "U" moves or deletes the records stored under the row's old
        /// dates and inserts any newly filled columns. "X" deletes every record stored under the
        /// old dates. Rows with any other flag are left untouched. Nothing runs when the grid is
        /// empty.
        /// </summary>
        private void UpdateSalary()
        {
            Log.Write("EmployeeForm.UpdateSalary", Log.DEBUG);
            if (neoUltraGridSalary.Rows.Count > 0)
            {
                // Group-by columns are cleared so that Rows holds the data rows with their Cells,
                // rather than group-by header rows.
                neoUltraGridSalary.Grid.DisplayLayout.ClearGroupByColumns();
                // The column indexes of the two totals are read from the first row, so the insert
                // loops can skip those columns by position.
                int indexTotal1 = neoUltraGridSalary.Rows[0].Cells["TOTAL1"].Column.Index;
                int indexTotal2 = neoUltraGridSalary.Rows[0].Cells["TOTAL2"].Column.Index;
                // These six concept names are the only stored records the "U" branch updates or
                // deletes. Stored records with any other concept name under the same dates are
                // left as they are.
                List<string> conceptList = new List<string>();
                conceptList.Add("ADMITEM_SALARY_GROSS");
                conceptList.Add("ADMITEM_SALARY_VARIABLE");
                conceptList.Add("ADMITEM_SALARY_VARIABLE_BONUS");
                conceptList.Add("ADMITEM_SALARY_VARIABLE_INSURANCE");
                conceptList.Add("ADMITEM_SALARY_VARIABLE_OTHERS1");
                conceptList.Add("ADMITEM_SALARY_VARIABLE_OTHERS2");
                try
                {
                    // The DAO calls below run while this NHSession is open. The session is
                    // disposed when the block ends, even if an exception jumps to the catch.
                    using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                    {
                        List<string> types = new List<string>();
                        types.Add("SF");
                        types.Add("SV");
                        // Concepts of types "SF" and "SV" are loaded once and matched to grid
                        // columns by name. A filled column whose name matches no loaded concept is
                        // never saved.
                        List<Gen_AdministrationItem> concepts = new Gen_AdministrationItemDao().ListByTypes(types);
                        // These starting values are overwritten in each branch before they are
                        // used.
                        DateTime beginDate = new DateTime(1900, 1, 1);
                        DateTime? endDate = null;
                        DateTime beginDateOLD = new DateTime(1900, 1, 1);
                        DateTime? endDateOLD = null;

                        foreach (UltraGridRow row in neoUltraGridSalary.Rows)
                        {
                            // Each branch reads only the dates it needs. New rows have no OLD
                            // dates, and removed rows need only the OLD dates.
                            switch (row.Cells["Flag"].Text)
                            {
                                case "A": // Dar de alta
                                    beginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                    endDate = null;
                                    // An empty EndDate cell means an open-ended period, which is
                                    // stored as a null EndDate.
                                    if (!String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    {
                                        endDate = Convert.ToDateTime(row.Cells["EndDate"].Value);
                                    }
                                    // The loop runs from column 5 up to, but not including, the
                                    // last column. The two total columns are skipped, and empty
                                    // cells create no record.
                                    for (int i = 5; i < neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
                                    {
                                        if (i != indexTotal1 && i != indexTotal2 && (!String.IsNullOrEmpty(row.Cells[i].Value.ToString())))
                                        {
                                            Orh_Emp_EmployeeSalary salary = new Orh_Emp_EmployeeSalary();
                                            salary.BeginDate = beginDate;
                                            salary.EndDate = endDate;
                                            salary.Employee = new Orh_Emp_Employee(_empleado.ID);
                                            salary.ConceptValue = row.Cells[i].Value.ToString();
                                            foreach (Gen_AdministrationItem concept in concepts)
                                            {
                                                // The column's text is compared with the concept
                                                // Name. On the first match the record is inserted
                                                // with a reference built from the concept ID, and
                                                // the search stops, so one column inserts at most
                                                // one record.
                                                if (concept.Name == row.Cells[i].Column.ToString())
                                                {
                                                    salary.SalaryConcept = new Gen_AdministrationItem(concept.ID);
                                                    new Orh_Emp_EmployeeSalaryDao().Insert(salary);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "U":
                                    // Modificar
                                    beginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
                                    // The stored records are found by the dates the row had when
                                    // it was loaded, not by its edited dates. This lets a change
                                    // of BeginDate or EndDate move the existing records to the new
                                    // period.
                                    beginDateOLD = Convert.ToDateTime(row.Cells["BeginDateOLD"].Value);
                                    endDate = null;
                                    endDateOLD = null;
                                    if (!String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    {
                                        endDate = Convert.ToDateTime(row.Cells["EndDate"].Value);
                                    }
                                    if (!String.IsNullOrEmpty(row.Cells["EndDateOLD"].Value.ToString()))
                                    {
                                        endDateOLD = Convert.ToDateTime(row.Cells["EndDateOLD"].Value);
                                    }
                                    // This returns the employee's records stored under the old
                                    // period. Each one may then be re-dated, changed or deleted
                                    // below.
                                    List<Orh_Emp_EmployeeSalary> salaryList = new Orh_Emp_EmployeeSalaryDao().ListSalaryByEmployee(_empleado.ID, beginDateOLD, endDateOLD);
                                    List<string> conceptChanged = new List<string>();
                                    // Seeding the list with TOTAL1 and TOTAL2 keeps the insert
                                    // loop below from ever creating records for the total columns.
                                    conceptChanged.Add("TOTAL1");
                                    conceptChanged.Add("TOTAL2");
                                    foreach (Orh_Emp_EmployeeSalary salary in salaryList)
                                    {
                                        if (conceptList.Contains(salary.SalaryConcept.Name))
                                        {
                                            salary.BeginDate = beginDate;
                                            salary.EndDate = endDate;
                                            salary.Employee = new Orh_Emp_Employee(_empleado.ID);
                                            // The cell is looked up by the concept's name, so each
                                            // concept in conceptList needs a column with that
                                            // exact key. An emptied cell deletes the stored record
                                            // instead of saving an empty value.
                                            if (row.Cells[salary.SalaryConcept.Name].Value.ToString() != "")
                                            {
                                                salary.ConceptValue = row.Cells[salary.SalaryConcept.Name].Value.ToString();
                                                new Orh_Emp_EmployeeSalaryDao().Update(salary);
                                            }
                                            else
                                            {
                                                new Orh_Emp_EmployeeSalaryDao().Delete(salary);
                                            }
                                            // Every concept handled above is recorded here, so the
                                            // following loop inserts only columns that had no
                                            // stored record under the old dates.
                                            conceptChanged.Add(salary.SalaryConcept.Name);
                                        }
                                    }
                                    // Each filled column that is not in conceptChanged becomes a
                                    // new record under the new dates. For example, a bonus entered
                                    // on a row that had only a gross amount stored is inserted
                                    // here, while the gross amount was updated above.
                                    for (int i = 5; i < neoUltraGridSalary.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
                                    {
                                        if (!String.IsNullOrEmpty(row.Cells[i].Value.ToString()) && (!conceptChanged.Contains(row.Cells[i].Column.ToString())))
                                        {
                                            Orh_Emp_EmployeeSalary salary = new Orh_Emp_EmployeeSalary();
                                            salary.BeginDate = beginDate;
                                            salary.EndDate = endDate;
                                            salary.Employee = new Orh_Emp_Employee(_empleado.ID);
                                            salary.ConceptValue = row.Cells[i].Value.ToString();
                                            if (salary.ConceptValue != "")
                                            {
                                                foreach (Gen_AdministrationItem concept in concepts)
                                                {
                                                    if (concept.Name == row.Cells[i].Column.ToString())
                                                    {
                                                        salary.SalaryConcept = new Gen_AdministrationItem(concept.ID);
                                                        new Orh_Emp_EmployeeSalaryDao().Insert(salary);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "X":
                                    // A removed row is located only by its old dates.
                                    beginDateOLD = Convert.ToDateTime(row.Cells["BeginDateOLD"].Value);
                                    endDateOLD = null;
                                    if (!String.IsNullOrEmpty(row.Cells["EndDateOLD"].Value.ToString()))
                                    {
                                        endDateOLD = Convert.ToDateTime(row.Cells["EndDateOLD"].Value);
                                    }
                                    // Dar de baja
                                    List<Orh_Emp_EmployeeSalary> salaryListForDelete = new Orh_Emp_EmployeeSalaryDao().ListSalaryByEmployee(_empleado.ID, beginDateOLD, endDateOLD);
                                    foreach (Orh_Emp_EmployeeSalary salary in salaryListForDelete)
                                    {
                                        new Orh_Emp_EmployeeSalaryDao().Delete(salary);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and reported to the user. DAO calls that ran before
                    // the failure are not rolled back by any code here.
                    Log.Write("EmployeeForm.UpdateSalary " + ex.ToString(), Log.ERROR);
                    NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridSalary_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
                // Indicar que el tab no está cargado
                ultraTabControl1.Tabs["SALARYCHART"].Tag = TAB_IS_UNLOADED;
                // Recargar datos de los tabs de salario y gráfico
                SetSalaryTabData();
            }
        }
        #endregion Salary

        #region Costs
        /// <summary>
        /// Checks a costs cell before the grid accepts it and cancels the edit on bad input.
        /// _settingCostsData skips the checks while other code in the form is changing the grid.
        /// The flag is also set during the check and cleared on every exit path, so a cancelled
        /// edit does not leave it stuck.
        /// </summary>
        void Costs_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {

            Log.Write("EmployeeForm.Costs_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);
            if (!_settingCostsData)
            {
                _settingCostsData = true;
                string beginDate = "";
                string endDate = "";

                switch (e.Cell.Column.Key)
                {
                    case "BeginDate":
                        // An empty BeginDate is always refused. Every costs row must have a start
                        // date, because the other checks convert it without testing for empty.
                        if (!String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            beginDate = (string)e.NewValue;
                        }
                        else
                        {
                            e.Cancel = true;
                            _settingCostsData = false;
                            return;
                        }
                        if (!String.IsNullOrEmpty(beginDate))
                        {
                            // A value that does not parse as a date is refused.
                            try
                            {
                                // The value is converted only to test it; the result is thrown
                                // away.
                                Convert.ToDateTime(beginDate);
                            }
                            catch (FormatException)
                            {
                                e.Cancel = true;
                                _settingCostsData = false;
                                return;
                            }

                            //Se mira si el valor EndDate es diferente de null para ver si se hacen comparaciones de los Begin con los End
                            if (!String.IsNullOrEmpty(e.Cell.Row.Cells["EndDate"].Value.ToString()))
                            {
                                endDate = e.Cell.Row.Cells["EndDate"].Value.ToString();
                                // For a start date the end must be strictly later, so a start
                                // equal to the existing end is refused. When the end date is
                                // edited instead, an equal pair is accepted, because that check
                                // uses a strict greater-than.
                                if (Convert.ToDateTime(beginDate) >= Convert.ToDateTime(endDate))
                                {
                                    NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                    e.Cancel = true;
                                    Log.Write("EmployeeForm.neoUltraGridCosts_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
                                    _settingCostsData = false;
                                    return;
                                }
                            }

                            // No two cost rows may share a BeginDate. For example, typing a start
                            // date that is already used by another row shows the warning and
                            // restores the cell.
                            foreach (UltraGridRow row in neoUltraGridCosts.Rows)
                            {
                                if (row.Index != e.Cell.Row.Index)
                                {
                                    if (Convert.ToDateTime(row.Cells["BeginDate"].Value) == Convert.ToDateTime(e.NewValue))
                                    {
                                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_messageCostsBeginDateAlreadyExist, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        e.Cancel = true;
                                        Log.Write("EmployeeForm.neoUltraGridCosts_beforeCellUpdateEvent: Message Ya existe un salario con esa fecha inicial", Log.DEBUG);
                                        _settingCostsData = false;
                                        return;
                                    }
                                }
                            }
                        }
                        break;
                    case "EndDate":
                        // An empty new value leaves endDate as an empty string, so the order check
                        // below is skipped and the row counts as open.
                        if (!String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            endDate = (string)e.NewValue;
                        }
                        //Se mira si el valor BeginDate es diferente de null para ver si se hacen comparaciones de los Begin con los End
                        if (!String.IsNullOrEmpty(endDate) && !String.IsNullOrEmpty(e.Cell.Row.Cells["BeginDate"].Value.ToString()))
                        {
                            beginDate = e.Cell.Row.Cells["BeginDate"].Value.ToString();
                            // Only a start strictly after the end is refused, so a one-day period
                            // with equal dates is allowed here.
                            if (Convert.ToDateTime(beginDate) > Convert.ToDateTime(endDate))
                            {
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                Log.Write("EmployeeForm.neoUltraGridCosts_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
                                _settingCostsData = false;
                                return;
                            }
                        }
                        // This counts the periods still open: other rows with no EndDate or an
                        // EndDate after today, plus the edited row if its new EndDate is empty. A
                        // future EndDate on the edited row itself is not counted.
                        int validNumRowsEndNULL = 0;
                        foreach (UltraGridRow row in neoUltraGridCosts.Rows)
                        {
                            if (row.Index != e.Cell.Row.Index)
                            {
                                if (String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                {
                                    validNumRowsEndNULL += 1;
                                }
                                else
                                {
                                    DateTime aux = Convert.ToDateTime(row.Cells["EndDate"].Value.ToString());
                                    if (aux > DateTime.Today)
                                    {
                                        validNumRowsEndNULL += 1;
                                    }
                                }
                            }
                        }
                        if (String.IsNullOrEmpty(endDate))
                        {
                            validNumRowsEndNULL += 1;
                        }

                        //Se mira si es empelado activo o histórico para ver cuantas EndDate deben de ser Null o si todas deben de tener fecha
                        if (_empleado.Status == 'A')
                        {
                            if (validNumRowsEndNULL > 1)
                            {
                                e.Cancel = true;
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_messageCostsActiveEmployeeMustHaveOnlyOneOpen, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                Log.Write("EmployeeForm.neoUltraGridCosts_beforeCellUpdateEvent: Message CostsActiveEmployeeMustHaveOnlyOneOpen", Log.DEBUG);
                                _settingCostsData = false;
                                return;
                            }
                        }
                        else if (_empleado.Status == 'H')
                        {
                            if (validNumRowsEndNULL > 0)
                            {
                                e.Cancel = true;
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_messageCostsHistoricEmployeeMustHaveAllClosed, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                Log.Write("EmployeeForm.neoUltraGridCosts_beforeCellUpdateEvent: Message CostsHistoricEmployeeMustHaveAllClosed", Log.DEBUG);
                                _settingCostsData = false;
                                return;
                            }
                        }
                        break;
                }
                _settingCostsData = false;
            }
        }

        /// <summary>
        /// Returns true when the period from beginDate to endDate (null means open-ended) touches
        /// any other costs row's period, with the row at rowIndex skipped. Shared boundary days
        /// count as touching. For example, with another row running from the 1st to the 10th, a
        /// check starting on the 10th returns true, and one starting on the 11th with an end on the
        /// 20th returns false.
        /// </summary>
        private bool CostsDatesOverride(DateTime beginDate, DateTime? endDate, int rowIndex)
        {
            foreach (UltraGridRow row in neoUltraGridCosts.Rows)
            {
                if (row.Index != rowIndex)
                {
                    // Each other row must hold a parseable BeginDate; an empty one makes the
                    // conversion throw.
                    DateTime beginDateCompare = Convert.ToDateTime(row.Cells["BeginDate"].Value.ToString());
                    DateTime? endDateCompare = null;
                    if (!String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                    {
                        endDateCompare = Convert.ToDateTime(row.Cells["EndDate"].Value.ToString());
                    }

                    // Si la fecha inicial es menor o igual y la final es nula o mayor o igual que la fecha inicial que se comprueba
                    if (beginDateCompare <= beginDate && (endDateCompare == null || endDateCompare >= beginDate))
                    {
                        return true;
                    }
                    // Si la fecha inicial es mayor o igual y la final que se comprueba es mayor o igual que ella
                    if (beginDateCompare >= beginDate && (endDate != null && endDate >= beginDateCompare))
                    {
                        return true;
                    }
                    // When the checked period is open-ended, any row that starts on or after its
                    // start must fall inside it.
                    if (beginDateCompare >= beginDate && endDate == null)
                    {
                        return true;
                    }
                    // Si la fecha inicial es menor y la final es mayor o igual que la que se comprueba
                    if (beginDateCompare <= beginDate && endDate != null && endDateCompare != null && endDateCompare >= endDate)
                    {
                        // This catches a row that starts before the checked period and ends on or
                        // after the checked end, so it covers the whole checked period.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs after a costs cell is accepted. It keeps Year in step with BeginDate, marks
        /// unflagged rows as modified and recomputes Total. The guard flag stops the Year and Total
        /// writes below from running this handler again.
        /// </summary>
        void Costs_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.Costs_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);
            if (!_settingCostsData)
            {
                _settingCostsData = true;
                if (e.Cell.Column.Key == "BeginDate")
                {
                    DateTime parsedDate = new DateTime(1990, 1, 1);
                    // If the date does not parse, Year keeps its previous value.
                    if (DateTime.TryParse(e.Cell.Value.ToString(), out parsedDate))
                    {
                        e.Cell.Row.Cells["Year"].Value = parsedDate.Year.ToString();
                    }
                }
                // Only rows loaded unflagged become "U". New "A" rows and removed "X" rows keep
                // their flag, so the save still inserts or deletes them.
                if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                {
                    neoUltraGridCosts.SetRowModifiedImage(e.Cell.Row);
                    e.Cell.Row.Cells["Flag"].Value = "U";
                }

                double gross;
                // double.TryParse leaves 0 in its out value when parsing fails, so empty or
                // non-numeric amounts add nothing to the Total.
                double.TryParse(e.Cell.Row.Cells["Gross"].Value.ToString(), out gross);
                double variable;
                double.TryParse(e.Cell.Row.Cells["Variable"].Value.ToString(), out variable);
                double socialSecurity;
                double.TryParse(e.Cell.Row.Cells["SocialSecurity"].Value.ToString(), out socialSecurity);
                double accidents;
                double.TryParse(e.Cell.Row.Cells["Accidents"].Value.ToString(), out accidents);
                double training;
                double.TryParse(e.Cell.Row.Cells["Training"].Value.ToString(), out training);
                double bonus;
                double.TryParse(e.Cell.Row.Cells["Bonus"].Value.ToString(), out bonus);
                double medicalInsurance;
                double.TryParse(e.Cell.Row.Cells["MedicalInsurance"].Value.ToString(), out medicalInsurance);
                double others;
                double.TryParse(e.Cell.Row.Cells["Others"].Value.ToString(), out others);
                // Total is the sum of the eight cost columns. For example, Gross 30000, Bonus 2000
                // and the rest empty give 32000.
                e.Cell.Row.Cells["Total"].Value =
                    gross +
                    variable +
                    socialSecurity +
                    accidents +
                    training +
                    bonus +
                    medicalInsurance +
                    others;
                SetCostsModified();
                _settingCostsData = false;
            }
        }

        /// <summary>
        /// Adds a new costs row that starts the day after the latest EndDate. The add is refused
        /// while any row is still open, so there is at most one open row.
        /// </summary>
        private void btnAddCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddCosts_Click", Log.DEBUG);
            foreach (UltraGridRow row in neoUltraGridCosts.Rows)
            {
                if (String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                {
                    NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_messageCostsEndDateOpenAlreadyExists, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // maxd starts at DateTime.MinValue, so the first EndDate always replaces it. The check
            // above guarantees that every row has an EndDate.
            System.DateTime maxd = new System.DateTime();
            UltraGridRow addedRow;
            if (neoUltraGridCosts.Rows.Count > 0)
            {
                // Obtener la fecha máxima del EndDate y establecerla en el BeginDate de la línea a añadir
                foreach (UltraGridRow row in neoUltraGridCosts.Rows)
                {
                    if (Convert.ToDateTime(row.Cells["EndDate"].Value.ToString()) > maxd)
                    {
                        maxd = Convert.ToDateTime(row.Cells["EndDate"].Value.ToString());
                    }
                }
            }
            else
            {
                // With no rows, the new row starts today.
                maxd = Convert.ToDateTime(System.DateTime.Now.ToShortDateString());
            }
            // The day is added to start after the previous period. It is skipped when maxd is
            // already today, which covers the empty grid and also a latest EndDate of exactly
            // today.
            if (maxd != Convert.ToDateTime(DateTime.Now.ToShortDateString()))
            {
                maxd = maxd.AddDays(1);
            }

            // The flag keeps the cell handlers from validating or re-flagging the cells filled in
            // here. That means the date rules above are not applied to the generated BeginDate.
            _settingCostsData = true;
            {
                // Añadir una línea sólo con la fecha de inicio (beginDate)
                addedRow = neoUltraGridCosts.AddRow();
                neoUltraGridCosts.SetRowAddedImage(addedRow);
                // The row holds only its start date, Year and the "A" flag. EndDate and the
                // amounts are left for the user, and Year stays read-only.
                addedRow.Cells["BeginDate"].Value = maxd.ToShortDateString();
                addedRow.Cells["Year"].Value = maxd.Year.ToString();
                addedRow.Cells["Flag"].Value = "A";
                addedRow.Cells["Year"].Activation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
                addedRow.Selected = false;

                SetCostsModified();
                _settingCostsData = false;
            }
        }

        /// <summary>
        /// Removes the selected costs rows after the user confirms.
        /// </summary>
        private void btnDeleteCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteCosts_Click", Log.DEBUG);
            // The flag is set before anything changes, so the Flag and Activation changes below do
            // not trigger validation or the "U" marking.
            _settingCostsData = true;
            List<UltraGridRow> selectedRows = neoUltraGridCosts.GetSelectedRows();
            if (selectedRows.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in selectedRows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case "A": //Si éstá marcada como alta (nueva), se puede eliminar directamente, ya que no existe en base de datos.
                            // Only rows removed this way skip SetCostsModified.
                            row.Delete(false);
                            break;
                        default: //Si no lo está, se cambia el estado a X, para posteriormente borrar
                            //Cambio de color de la fila
                            neoUltraGridCosts.SetRowDeletedImage(row);
                            //Flag=X
                            row.Cells["Flag"].Value = "X";
                            //Desactivar todos los campos
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                cell.Activation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                            }

                            //Actualizar
                            row.Update();
                            SetCostsModified();
                            break;
                    }
                }
            }
            _settingCostsData = false;
        }

        /// <summary>
        /// Exports the costs grid to the Excel file the user picks, then offers to open it.
        /// </summary>
        private void btnExportCosts_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportCosts_Click", Log.DEBUG);
            _settingCostsData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The wait cursor is raised and lowered around the export. The catch swallows any
                // export or open error, so DecWaitCursor is still reached.
                Program.IncWaitCursor();

                try
                {
                    neoUltraGridCosts.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The file is opened only if it exists after the export. The process is
                        // started on the file name itself, not on a named program.
                        if (System.IO.File.Exists(saveExcelDialog.FileName))
                        {
                            System.Diagnostics.Process pathProc = new System.Diagnostics.Process();
                            pathProc.StartInfo.FileName = saveExcelDialog.FileName;
                            pathProc.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }

                Program.DecWaitCursor();

            }
            _settingCostsData = false;
        }


        private void InitializeCostsTab()
        {
        }
        #endregion Costs
    }
}
