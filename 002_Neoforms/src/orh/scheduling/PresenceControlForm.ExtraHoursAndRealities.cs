/*
 * Builds the tables behind the presence-control screen's extra-hours, payments and report views,
 * and writes employee schedule realities through the DAOs. CreateNewExtraHoursTableAllCenters
 * reads three summaries while one NHSession is open. It then adds one row per payment-summary
 * record, merges planning rows into those rows by employee, month and centre, and finally derives
 * real and effective totals. The two payment and report builders only rename or recaption columns
 * that the DAOs return. InsertNewEmployeeReality and EditScheduleReality turn a returned CodeID 1
 * row into a message and a false result. SearchInWholeGrid marks one matching planned grid row as
 * applied.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinChart;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;

using ZalnoTra;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using NeoUtils;


#endregion

namespace Neo.forms.orh.scheduling
{
	public partial class PresenceControlForm : Form
	{
        #region Private methods

        /// <summary>
        /// Crea la tabla de objetivos con todos los centros que m
        /// uestra la pantalla de control de presencia,
        /// colocando las columnas adecuadas.
        /// </summary>
        /// <returns>Devuelve el DataTable recién creado.</returns>
        private DataTable CreateNewExtraHoursTableAllCenters(DateTime begin, DateTime end)
        {
            // result holds the per-employee payment summary that seeds the rows, and
            // workingPlanning holds the real and contract hours merged into them afterwards.
            DataTable result = null;
            DataTable workingPlanning = null;
            Log.Write("PresenceControlForm.CreateNewExtraHoursTable()", Log.DEBUG);

            // Columns are added by name, and the later steps look them up by these exact names, so
            // renaming one here means renaming every lookup below.
            DataTable returnTable = new DataTable();
            DataColumn col = new DataColumn();

            // The type lookup by name resolves to typeof(string); this column's caption is a fixed
            // text rather than a localized one.
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "WorkCenterIDColumn";
            col.Caption = "WorkCenterID";
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "WorkCenterNameColumn";
            col.Caption = PresenceControlForm_lbl_lblWorkCenterColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.DateTime");
            col.ColumnName = "MonthColumn";
            col.Caption = PresenceControlForm_lbl_lblMonthColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "EmpIDColumn";
            col.Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "EmployeeNameColumn";
            col.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "RealTotalColumn";
            col.Caption = PresenceControlForm_lbl_lblRealTotalColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "EffectiveTotalColumn";
            col.Caption = PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "ContractTotalHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblContractTotalHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "LExtraHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblLExtraHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "WExtraHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblWExtraHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "OExtraHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblOExtraHoursColumn_Caption;
            returnTable.Columns.Add(col);

            // No DataType is set, so the column keeps the DataColumn default of string; the double
            // summed into it later is stored as its text.
            col = new DataColumn();
            col.ColumnName = "DayExtraHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblDayExtraHoursColumn_Caption;
            returnTable.Columns.Add(col);

            // Like the day column, the night and total columns default to string, so their values
            // are kept as text.
            col = new DataColumn();
            col.ColumnName = "NExtraHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblNExtraHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "TotalColumn";
            col.Caption = PresenceControlForm_lbl_lblTotalColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HoursToPayColumn";
            col.Caption = PresenceControlForm_lbl_lblHoursToPayColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "MoneyToPayColumn";
            col.Caption = PresenceControlForm_lbl_lblMoneyToPayeColumn_Caption;
            returnTable.Columns.Add(col);

            // This string column is never filled here and stays DBNull in every row.
            col = new DataColumn();
            col.ColumnName = "btnPayColumn";
            col.Caption = PresenceControlForm_lbl_btnPayColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HoursAlreadyPayedColumn";
            col.Caption = PresenceControlForm_lbl_lblHoursAlreadyPayedColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "QuantityAlreadyPayedColumn";
            col.Caption = PresenceControlForm_lbl_lblQuantityAlreadyPayedColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HoursLeftColumn";
            col.Caption = PresenceControlForm_lbl_lblHoursLeftColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HoursLeftTotalColumn";
            col.Caption = PresenceControlForm_lbl_lblHoursLeftTotalColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "StatusColumn";
            col.Caption = PresenceControlForm_lbl_lblStatusColumn_Caption;
            returnTable.Columns.Add(col);

            // Holds a readable label for the StatusColumn code and shares its caption;
            // StatusColumn keeps the raw code.
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "DisplayedStatusColumn";
            col.Caption = PresenceControlForm_lbl_lblStatusColumn_Caption;
            returnTable.Columns.Add(col);

            // These four hour columns receive the hours from the planning merge, and the final
            // pass sums them into RealTotalColumn.
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "LHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblLHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "WHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblWHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "OHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblOHoursColumn_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "NHoursColumn";
            col.Caption = PresenceControlForm_lbl_lblNHoursColumn_Caption;
            returnTable.Columns.Add(col);

            // ExtraHoursPayedID and RemarksColumn also default to string.
            col = new DataColumn();
            col.ColumnName = "ExtraHoursPayedID";
            col.Caption = PresenceControlForm_lbl_lblExtraHoursPayedID_Caption;
            returnTable.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "RemarksColumn";
            col.Caption = PresenceControlForm_lbl_lblRemarksColumn_Caption;
            returnTable.Columns.Add(col);

            // The four extra-hour accumulators are overwritten for each summary row, not summed
            // across rows.
            DataRow newRow;
            double expLab = 0.0;
            double expWEnd = 0.0;
            double expFest = 0.0;
            double expNight = 0.0;

            DataTable workingPlanningOtherCenters = null;
            // The three DAO reads run while a single NHSession is open, and the session is
            // disposed before any row is processed.
            using (NHSession s = new NHSession())
            {
                result = new Orh_Sch_ExtraHoursToPayDao().GetSummaryAllCenters(begin, end);

                workingPlanning = new Orh_Sch_EmployeeScheduleRealityDao().GetRealAndContractSummaryByMonthAllCenters(begin, end);

                workingPlanningOtherCenters = new Orh_Sch_ExtraHoursToPayDao().GetOtherCentersHoursSummaryForAllCenters(begin, end);
            }

            // Phase one adds one table row per payment-summary record; when the summary is empty
            // or null, the table stays empty until the planning merge.
            if (result != null && result.Rows.Count > 0)
            {
                foreach (DataRow oResource in result.Rows)
                {
                    newRow = returnTable.NewRow();

                    // MonthNumber is read through its string form, so it must hold an integer from
                    // 1 to 12 for the DateTime built below.
                    int currentMonthNumber = System.Convert.ToInt32(oResource["MonthNumber"].ToString());
                    // The default value is replaced right away; with begin in November of year Y,
                    // MonthNumber 2 gives the 1st of February of Y+1, and MonthNumber 11 gives the
                    // 1st of November of Y.
                    DateTime currentMonth = new DateTime();
                    // The year is taken from begin, moving to the next year for months before
                    // begin's month, so the period is taken to span at most twelve months.
                    currentMonth = new DateTime(currentMonthNumber >= begin.Month ? begin.Year : begin.Year + 1, currentMonthNumber, 1);

                    newRow["WorkCenterIDColumn"] = oResource["WorkCenterID"];
                    newRow["WorkCenterNameColumn"] = oResource["WorkCenterName"];
                    newRow["MonthColumn"] = currentMonth;
                    newRow["EmpIDColumn"] = oResource["EmpID"];
                    // The display name is built as surname, comma, name; the planning merge writes
                    // the same format.
                    newRow["EmployeeNameColumn"] = oResource["EmpSurname"] + ", " + oResource["EmpName"];
                    expLab = System.Convert.ToDouble(oResource["HExtraLab"].ToString());
                    expWEnd = System.Convert.ToDouble(oResource["HExtraWeekEnd"].ToString());
                    expFest = System.Convert.ToDouble(oResource["HExtraFest"].ToString());
                    expNight = System.Convert.ToDouble(oResource["HExtraNight"].ToString());
                    newRow["LExtraHoursColumn"] = expLab;
                    newRow["WExtraHoursColumn"] = expWEnd;
                    newRow["OExtraHoursColumn"] = expFest;
                    // The day figure sums every component except the night one: labour 2, weekend
                    // 1 and other 0.5 give 3.5, and with night 1.5 TotalColumn becomes 5.
                    newRow["DayExtraHoursColumn"] = expLab + expWEnd + expFest;
                    newRow["NExtraHoursColumn"] = expNight;
                    newRow["TotalColumn"] = expLab + expWEnd + expFest + expNight;
                    newRow["HoursAlreadyPayedColumn"] = oResource["HExtraPayed"];
                    newRow["QuantityAlreadyPayedColumn"] = oResource["HExtraQuantityPayed"];
                    newRow["StatusColumn"] = oResource["StatusOfPayment"];

                    newRow["ExtraHoursPayedID"] = oResource["HoursPayedID"];

                    // The status is compared as a one-character string; C, E and V each get a
                    // label, and any other value, DBNull included, leaves DisplayedStatusColumn as
                    // DBNull.
                    if (oResource["StatusOfPayment"].ToString() == 'C'.ToString())
                    {
                        newRow["DisplayedStatusColumn"] = "En curso";
                    }
                    else if (oResource["StatusOfPayment"].ToString() == 'E'.ToString())
                    {
                        newRow["DisplayedStatusColumn"] = "Enviado a RRHH";
                    }
                    else if (oResource["StatusOfPayment"].ToString() == 'V'.ToString())
                    {
                        newRow["DisplayedStatusColumn"] = "Verificado por RRHH";
                    }


                    // The hour columns start at numeric zero because the planning merge adds to
                    // them by parsing their current value, and a DBNull there would not parse.
                    newRow["LHoursColumn"] = 0.0;
                    newRow["WHoursColumn"] = 0.0;
                    newRow["OHoursColumn"] = 0.0;
                    newRow["NHoursColumn"] = 0.0;
                    newRow["RealTotalColumn"] = 0.0;

                    // The hours still to pay for the month and the accumulated figure are copied
                    // unchanged from the summary.
                    newRow["HoursLeftColumn"] = oResource["HExtraMustPayThisMonth"];
                    newRow["HoursLeftTotalColumn"] = oResource["HExtraMustPayAcum"];

                    newRow["EffectiveTotalColumn"] = 0.0;

                    // Selects the other-centres rows for this employee, this month number and this
                    // row's centre; every value is compared as quoted text.
                    string filter = "((EmployeeID = '" + oResource["EmpID"].ToString()
                                                        + "') AND (MonthNum = '" + currentMonth.Date.Month
                                                        + "') AND (ThisWorkCenterID = '" + oResource["WorkCenterID"].ToString() + "'))";

                    // The filter is set on the shared table's DefaultView and replaces the
                    // previous row's filter; ToTable copies the matching rows, so the loop below
                    // works on a separate snapshot.
                    workingPlanningOtherCenters.DefaultView.RowFilter = filter;

                    DataTable otherCentersResult = workingPlanningOtherCenters.DefaultView.ToTable();

                    newRow["RemarksColumn"] = "";
                    string remarksValue = "";

                    // For each other-centre row, empty day or night hours count as zero before
                    // they are added together.
                    double otherHoursD = 0;
                    double otherHoursN = 0;
                    double otherHoursTotal = 0;

                    if (otherCentersResult.Rows.Count > 0)
                    {
                        foreach (DataRow r in otherCentersResult.Rows)
                        { 
                            if( !string.IsNullOrEmpty(r["DayHours"].ToString()) )
                            {
                                otherHoursD = Convert.ToDouble(r["DayHours"].ToString());
                            }
                            else
                            {
                                otherHoursD = 0;
                            }

                            if (!string.IsNullOrEmpty(r["NightHours"].ToString()))
                            {
                                otherHoursN = Convert.ToDouble(r["NightHours"].ToString());
                            }
                            else
                            {
                                otherHoursN = 0;
                            }

                            otherHoursTotal = otherHoursD + otherHoursN;

                            // Each entry reads centre name, total hours, then either an
                            // all-daytime note or the night count; 6 day and 2 night hours give
                            // the centre name followed by "- 8 h. (2 nocturnas)".
                            remarksValue += r["CenterName"].ToString() + " - " + otherHoursTotal.ToString() + " h.";

                            if (otherHoursN == 0)
                            {
                                remarksValue += " (todas  diurnas)";
                            }
                            else
                            {
                                remarksValue += " (" + otherHoursN.ToString() + " nocturnas)";
                            }
                            // Every entry ends with a newline, and the step below trims the last
                            // one.
                            remarksValue += "\n";

                        }// foreach (DataRow r in otherCentersResult.Rows)
                    }// if (otherCentersResult.Rows.Count > 0)

                    // Removes the final newline so the last entry has no trailing blank line; when
                    // there were no other-centre rows the remarks stay empty.
                    if (remarksValue.Length > 0)
                    {
                        remarksValue = remarksValue.Remove(remarksValue.Length - 1);
                    }
                    newRow["RemarksColumn"] = remarksValue;

                    returnTable.Rows.Add(newRow);

                }//foreach (DataRow oResource in result.Rows)
            }//if (result != null)


            // Phase two merges the planning rows, and it runs only when the planning query
            // returned rows.
            if (workingPlanning != null && workingPlanning.Rows.Count > 0)
            {
                foreach (DataRow oResource in workingPlanning.Rows)
                {
                    // When the payment summary gave no rows, returnTable is still empty here and
                    // each planning row is added as a new row.
                    if (returnTable != null)
                    {
                        // countRows ends as the index of the matching row, found by a linear scan,
                        // or equals the row count when nothing matches.
                        int countRows = 0;
                        bool encontrado = false;
                        int currentMonthNumber = Convert.ToInt32(oResource["MonthNumber"].ToString());

                        // Uses the same year rule as phase one, so matching months produce equal
                        // DateTime values.
                        DateTime currentMonth = new DateTime(currentMonthNumber >= begin.Month ? begin.Year : begin.Year + 1, currentMonthNumber, 1);

                        // The scan also covers rows added earlier in this phase, so several
                        // planning rows with the same employee, month and centre pile into one
                        // table row.
                        foreach (DataRow r in returnTable.Rows)
                        {
                            // Rows match on employee, month and work centre, so each centre's row
                            // receives that centre's planning.
                            if (r["EmpIDColumn"].ToString() == oResource["EmpID"].ToString() &&
                                r["MonthColumn"].ToString() == currentMonth.ToString() &&
                                r["WorkCenterIDColumn"].ToString() == oResource["WorkCenterID"].ToString())
                            {
                                encontrado = true;
                                break;
                            }

                            countRows++;
                        }

                        if (encontrado) // ...pues actualizo sus datos
                        {
                            // The matching row is updated in place; contract hours are overwritten
                            // rather than added, so the last planning row for that key sets the
                            // value.
                            newRow = returnTable.Rows[countRows];
                            newRow["ContractTotalHoursColumn"] = Math.Round(Convert.ToDouble(oResource["NumTotalHoursInContract"].ToString()), 2);
                            newRow["EmpIDColumn"] = oResource["EmpID"];
                            newRow["EmployeeNameColumn"] = oResource["EmpSurname"].ToString() + ", " + oResource["EmpName"].ToString();
                            newRow["MonthColumn"] = currentMonth;
                        }
                        else // caso contrario inserto uno nuevo alimentado con estos datos
                        {
                            // A planning-only row gets no payment data, so its extra-hour, status
                            // and remarks columns stay DBNull.
                            newRow = returnTable.NewRow();
                            newRow["WorkCenterIDColumn"] = oResource["WorkCenterID"];
                            newRow["ContractTotalHoursColumn"] = Math.Round(Convert.ToDouble(oResource["NumTotalHoursInContract"].ToString()), 2);
                            newRow["EmpIDColumn"] = oResource["EmpID"];
                            newRow["EmployeeNameColumn"] = oResource["EmpSurname"].ToString() + ", " + oResource["EmpName"].ToString();
                            newRow["MonthColumn"] = currentMonth;
                        }//if-else

                        double totalHours = 0;
                        double totalHoursN = 0;
                        // WorkTime and NightTime arrive as date-times that encode a duration, read
                        // through their day, hour and minute parts.
                        DateTime workHours = Convert.ToDateTime(oResource["WorkTime"].ToString());
                        DateTime nightHours = Convert.ToDateTime(oResource["NightTime"].ToString());
                        int workDay = workHours.Day;
                        int workHour = workHours.Hour;
                        int workMinute = workHours.Minute;
                        int nightDay = nightHours.Day;
                        int nightHour = nightHours.Hour;
                        int nightMinute = nightHours.Minute;

                        // The formula is (Day−1)·24 + Hour + Minute/60, written as Hour + 1 −
                        // (60−Minute)/60; Day 2, Hour 3, Minute 30 gives 24 + 3 + 1 − 0.5 = 27.5
                        // hours.
                        totalHours = ((double)workDay - 1.0) * 24.0 + (double)workHour + 1.0 - ((60.0 - (double)workMinute) / 60.0);
                        totalHoursN = ((double)nightDay - 1.0) * 24.0 + (double)nightHour + 1.0 - ((60.0 - (double)nightMinute) / 60.0);

                        totalHours = Math.Round(totalHours, 2);
                        totalHoursN = Math.Round(totalHoursN, 2);

                        // A new row gets zero in L, W and O so the addition below can parse them,
                        // and it takes the night hours directly; a matched row adds the night
                        // hours to its existing value.
                        if (!encontrado)
                        {
                            newRow["LHoursColumn"] = 0;
                            newRow["WHoursColumn"] = 0;
                            newRow["OHoursColumn"] = 0;
                            newRow["NHoursColumn"] = Math.Round(totalHoursN, 2);
                        }
                        else
                            newRow["NHoursColumn"] = Math.Round(Convert.ToDouble(newRow["NHoursColumn"].ToString()) + totalHoursN, 2);

                        // The day hours go to exactly one of L, W or O by TypeOfDay, and any other
                        // code adds no day hours; night hours were added above whatever the day
                        // type.
                        switch (oResource["TypeOfDay"].ToString())
                        {
                            case "L": newRow["LHoursColumn"] = Math.Round(Convert.ToDouble(newRow["LHoursColumn"].ToString()) + totalHours, 2);
                                break;
                            case "W": newRow["WHoursColumn"] = Math.Round(Convert.ToDouble(newRow["WHoursColumn"].ToString()) + totalHours, 2);
                                break;
                            case "O": newRow["OHoursColumn"] = Math.Round(Convert.ToDouble(newRow["OHoursColumn"].ToString()) + totalHours, 2);
                                break;
                        }

                        // The new row is added only after it is filled, and later planning rows
                        // with the same key then find it and add to it.
                        if (!encontrado)
                            returnTable.Rows.Add(newRow);


                    }//  if (returnTable != null)

                }//foreach (DataRow oResource in workingPlanning.Rows)

                // The final pass runs only when planning rows existed; otherwise both totals keep
                // the 0.0 set in phase one.
                double totalHrs = 0;

                foreach (DataRow o in returnTable.Rows)
                {
                    totalHrs = 0;
                    // Any empty hour cell is set to 0.0 so that the sum below can parse every
                    // column.
                    if (String.IsNullOrEmpty(o["LHoursColumn"].ToString()))
                        o["LHoursColumn"] = 0.0;
                    if (String.IsNullOrEmpty(o["WHoursColumn"].ToString()))
                        o["WHoursColumn"] = 0.0;
                    if (String.IsNullOrEmpty(o["OHoursColumn"].ToString()))
                        o["OHoursColumn"] = 0.0;
                    if (String.IsNullOrEmpty(o["NHoursColumn"].ToString()))
                        o["NHoursColumn"] = 0.0;

                    totalHrs = Convert.ToDouble(o["LHoursColumn"].ToString()) + Convert.ToDouble(o["WHoursColumn"].ToString()) + Convert.ToDouble(o["OHoursColumn"].ToString()) + Convert.ToDouble(o["NHoursColumn"].ToString());

                    o["RealTotalColumn"] = Math.Round(totalHrs, 2);

                    // Effective hours count O and night hours one and a half times: L 8, W 0, O 4
                    // and N 2 give a real total of 14 and an effective total of 14 + 2 + 1 = 17.
                    o["EffectiveTotalColumn"] = Math.Round(totalHrs + Convert.ToDouble(o["OHoursColumn"].ToString()) * 0.5 + Convert.ToDouble(o["NHoursColumn"].ToString()) * 0.5, 2);
                }
            }

            // When both sources are empty, the caller still gets the full schema with no rows.
            return returnTable;
        }

        /// <summary>
        /// Crea la tabla con los datos necesarios para mostrar el informe.
        /// </summary>
        /// <returns>Devuelve el DataTable recién creado.</returns>
        private DataTable CreateNewReportExtraHours(DateTime begin, DateTime end)
        {
            // The report table is used exactly as the DAO returns it; only the captions change.
            DataTable result = null;
            Log.Write("PresenceControlForm.CreateExtraPaymentsTable()", Log.DEBUG);

            using (NHSession s = new NHSession())
            {
                // Fetches the paid extra-hours report for every centre in the date range.
                result = new Orh_Sch_ExtraHoursPayedDao().GetExtraHoursReportAllCenters(begin, end);
            }

            // Columns are looked up by name, so the DAO result must contain all seven names; a
            // missing name returns null from the indexer, and setting its Caption throws.
            result.Columns["MonthPayed"].Caption = PresenceControlForm_lbl_lblMonthPayed_Caption;
            result.Columns["WorkingCalendar"].Caption = PresenceControlForm_lbl_lblWorkingCalendar_Caption;
            result.Columns["EmployeeID"].Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
            result.Columns["EmpName"].Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
            result.Columns["HoursPayed"].Caption = PresenceControlForm_lbl_lblHoursPayed_Caption;
            result.Columns["QuantityPayed"].Caption = PresenceControlForm_lbl_lblQuantityPayed_Caption;
            result.Columns["DateVerified"].Caption = PresenceControlForm_lbl_lblDateVerified_Caption;

            return result;
        }

        /// <summary>
        /// Crea la tabla de objetivos que muestra la pantalla de control de presencia,
        /// colocando las columnas adecuadas.
        /// </summary>
        /// <returns>Devuelve el DataTable recién creado.</returns>
        private DataTable CreateExtraPaymentsTable(DateTime begin, DateTime end)
        {
            // The result stays null when no working calendar is selected, and the method returns
            // that null without querying.
            DataTable result = null;
            Log.Write("PresenceControlForm.CreateExtraPaymentsTable()", Log.DEBUG);

            if (_workingCalendar != null)
            {
                using (NHSession s = new NHSession())
                {
                    // The summary is limited to the currently selected calendar's ID.
                    result = new Orh_Sch_ExtraHoursPayedDao().GetSummary(begin, end, _workingCalendar.ID);
                }
                // Columns are renamed by position, so the DAO's first four columns must come in
                // the order employee ID, name, date, hours paid.
                result.Columns[0].ColumnName = "EmployeeID";
                result.Columns[0].Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
                result.Columns[1].ColumnName = "EmpName";
                result.Columns[1].Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
                result.Columns[2].ColumnName = "Date";
                result.Columns[2].Caption = PresenceControlForm_lbl_lblDateColumn_Caption;
                result.Columns[3].ColumnName = "HoursPayed";
                result.Columns[3].Caption = PresenceControlForm_lbl_lblExtraPayedColumn_Caption;
            }

            return result;
        }

        /// <summary>
        /// Inserta una nueva realidad de calendario en la tabla de "EmployeeScheduleReality"
        /// </summary>
        /// <returns>
        /// Devuelve Boolean determinando si la inserción se realizó correctamente (TRUE);
        /// o no (FALSE)
        /// </returns>
        private bool InsertNewEmployeeReality(int empID, int calendarID, DateTime day, DateTime from, DateTime to)
        {
            // A false result covers a reversed range, an unknown user type, an empty or null DAO
            // result and an overlap warning; true needs at least one returned row and no row with
            // CodeID 1.
            Log.Write("PresenceControlForm.InsertNewEmployeeReality()", Log.DEBUG);

            // Compruebo que la fecha de inicio sea anterior a la fecha de fin.
            if (from > to)
            {
                return false;
            }

            // Equal from and to times pass the check above and reach the DAO.
            DataTable result = null;

            using (NHSession s = new NHSession())
            {
                // User type 0 calls the overload without a status, type 1 passes 'V', and any
                // other value leaves result null, so the method returns false without calling the
                // DAO.
                if (_typeOfUser == 0)
                {
                    result = new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(calendarID, day, from, to, empID);
                }
                else if (_typeOfUser == 1)
                {
                    result = new Orh_Sch_EmployeeScheduleRealityDao().AddEmpIndividualRealityCheckingWarnings(calendarID, day, from, to, empID, 'V');
                }
            }

            if (result != null)
            {
                if (result.Rows.Count > 0)
                {
                    // Only CodeID 1 is acted on; the method stops at the first such row, and rows
                    // with other codes are skipped, so a single row with code 0 gives true.
                    foreach (DataRow r in result.Rows)
                    {
                        int codeID = Convert.ToInt32(r["CodeID"].ToString());
                        if (codeID == 1)
                        {
                            // The warning row gives the other centre and the shift times, which
                            // are shown as short times in the current culture.
                            int centerID = Convert.ToInt32(r["WarningCenterID"].ToString());
                            string start = Convert.ToDateTime(r["WarningShiftBegin"].ToString()).ToShortTimeString();
                            string end = Convert.ToDateTime(r["WarningShiftEnd"].ToString()).ToShortTimeString();

                            string name = "";
                            string centerName = "";
                            // A second session is opened only to load the employee's and the
                            // centre's names for the message.
                            using (NHSession s = new NHSession())
                            {
                                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                                Gen_AdministrationItem center = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerID);
                                name = emp.Surname + ", " + emp.Name;
                                centerName = center.Name;
                            }

                            string warning = PresenceControlForm_lbl_lblEmployeeInOtherCenter;

                            // The localized template must contain the four tokens $NAME$,
                            // $CENTER$, $START$ and $END$; any token missing from it is just not
                            // filled.
                            warning = warning.Replace("$NAME$", name);
                            warning = warning.Replace("$CENTER$", centerName);
                            warning = warning.Replace("$START$", start);
                            warning = warning.Replace("$END$", end);
                            NeoMessage.ShowInfo("", warning);

                            // Returns on the first warning, so at most one message is shown per
                            // call.
                            return false;
                        }
                    }
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Inserta una serie de empleados, los cuales no tienen reality en el calendario seleccionado.
        /// </summary>
        /// <returns>
        /// Devuelve Boolean determinando si la inserción se realizó correctamente (TRUE);
        /// o no (FALSE)
        /// </returns>
        private bool InsertNotPlannifiedEmployees(string empsToInsert, int calendarID)
        {
            Log.Write("PresenceControlForm.InsertNotPlannifiedEmployees()", Log.DEBUG);

            // FECHAS POR DEFECTO
            DateTime fromDate = new DateTime(1900, 01, 01, 0, 0, 0);
            DateTime toDate = new DateTime(1900, 01, 01, 0, 0, 0);

            // Both bounds carry the same fixed midnight value and are passed unchanged to the DAO.
            bool result = false;
            using (NHSession s = new NHSession())
            {
                // The employee list string goes to the DAO as given, and the DAO's boolean is
                // returned unchanged.
                result = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRealityDao().AddEmployeesFromListCheckingWarnings(empsToInsert, calendarID, fromDate, toDate);
            }

            return result;
        }

        /// <summary>
        /// Inserta una serie de empleados, los cuales no tienen reality en el calendario seleccionado, con error.
        /// </summary>
        /// <returns>
        /// Devuelve Boolean determinando si la inserción se realizó correctamente (TRUE);
        /// o no (FALSE)
        /// </returns>
        private bool InsertNotPlannifiedEmployees(string empsToInsert, int calendarID, char status)
        {
            // Same as the two-argument overload, except that the status character is passed on to
            // the DAO.
            Log.Write("PresenceControlForm.InsertNotPlannifiedEmployees()", Log.DEBUG);

            // FECHAS POR DEFECTO
            DateTime fromDate = new DateTime(1900, 01, 01, 0, 0, 0);
            DateTime toDate = new DateTime(1900, 01, 01, 0, 0, 0);

            // The DAO's boolean is returned as is; no warning rows are checked here.
            bool result = false;
            using (NHSession s = new NHSession())
            {
                result = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRealityDao().AddEmployeesFromListCheckingWarnings(empsToInsert, calendarID, fromDate, toDate, status);
            }

            return result;
        }

        /// <summary>
        /// Edita la realidad del calendario seleccionado en la tabla de "EmployeeScheduleReality"
        /// </summary>
        /// <returns>
        /// Devuelve Boolean determinando si la actualización se realizó correctamente (TRUE);
        /// o no (FALSE)
        /// </returns>
        private bool EditScheduleReality(int realityToEditID, DateTime date, DateTime newStart, DateTime newEnd, int calendarID, int empID)
        {
            // The result is read as in InsertNewEmployeeReality: null or empty gives false, the
            // first CodeID 1 row shows a message and gives false, and otherwise the method returns
            // true.
            Log.Write("PresenceControlForm.EditScheduleReality()", Log.DEBUG);

            DataTable result;
            using (NHSession s = new NHSession())
            {
                // The DAO takes calendar, day, new start, new end, employee and reality ID, an
                // order that differs from this method's own parameters; unlike the insert, it has
                // no user-type branch.
                result = new integradbaccess.DataAccess.Orh_Sch_EmployeeScheduleRealityDao().EditEmpIndividualRealityCheckingWarnings(calendarID, date, newStart, newEnd, empID, realityToEditID);
            }

            if (result != null)
            {
                if (result.Rows.Count > 0) // si se ejecutó bien la sentencia de actualización
                {
                    foreach (DataRow r in result.Rows)
                    {
                        int codeID = Convert.ToInt32(r["CodeID"].ToString());
                        if (codeID == 1)
                        {
                            int centerID = Convert.ToInt32(r["WarningCenterID"].ToString());
                            string start = Convert.ToDateTime(r["WarningShiftBegin"].ToString()).ToShortTimeString();
                            string end = Convert.ToDateTime(r["WarningShiftEnd"].ToString()).ToShortTimeString();

                            string name = "";
                            string centerName = "";
                            // A separate session loads the employee's and the centre's names for
                            // the overlap message.
                            using (NHSession s = new NHSession())
                            {
                                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                                Gen_AdministrationItem center = new Gen_AdministrationItemDao().GetEncryptedOrNot(centerID);
                                name = emp.Surname + ", " + emp.Name;
                                centerName = center.Name;
                            }

                            string warning = PresenceControlForm_lbl_lblEmployeeInOtherCenter;

                            warning = warning.Replace("$NAME$", name);
                            warning = warning.Replace("$CENTER$", centerName);
                            warning = warning.Replace("$START$", start);
                            warning = warning.Replace("$END$", end);
                            NeoMessage.ShowInfo("", warning);

                            return false;
                        }
                    }
                }
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Localiza si existe ya en los datos de la grid el cálculo
        /// de las horas extra seleccionadas, para colocarle el icono de
        /// 'ya calculado' igual que a las demás que aparezcan.
        /// </summary>
        private void SearchInWholeGrid(UltraGridRow row)
        {
            // Marks at most one grid row, the first that matches, and leaves every other row
            // unchanged.
            Log.Write("PresenceControlForm.SearchInWholeGrid()", Log.DEBUG);
             
            // Date and employee are compared as cell text; the calendar ID is converted straight
            // from the cell value.
            string currentDate = row.Cells["DateColumn"].Value.ToString();
            string currentEmpID = row.Cells["EmpIDColumn"].Value.ToString();
            int currentCalendarID = Convert.ToInt32(row.Cells["CalendarIDColumn"].Value);

            // Scans the grid rows in order for one with the same date and employee whose status
            // equals _planning.
            foreach (UltraGridRow r in this.neoUltraGrid1.Rows)
            {
                if (r.Cells["DateColumn"].Value.ToString() == currentDate &&
                    r.Cells["EmpIDColumn"].Value.ToString() == currentEmpID &&
                    r.Cells["StatusColumn"].Value.ToString() == _planning)
                {
                    // The first match ends the scan either way; outside TABLE_VIEW, or when its
                    // calendar differs, nothing is changed even if a later row would fit.
                    if (_selectedView != TABLE_VIEW ||
                        Convert.ToInt32(r.Cells["CalendarIDColumn"].Value.ToString()) != currentCalendarID)
                        break;

                    // The button cell is emptied, made read-only, set to plain white and tagged
                    // with _applied.
                    r.Cells["btnCell"].Value = "";
                    r.Cells["btnCell"].ButtonAppearance.Image = null;
                    r.Cells["btnCell"].Activation = Activation.NoEdit;
                    r.Cells["btnCell"].Appearance.BackColor = Color.White;
                    r.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                    r.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                    r.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                    r.Cells["btnCell"].ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
                    r.Cells["btnCell"].Tag = _applied;

                    // Commits the row's pending cell changes to the grid's data source before the
                    // loop exits.
                    r.Update();
                    
                    break;
                }
            }
        }

        #endregion // Private methods
    }

}
