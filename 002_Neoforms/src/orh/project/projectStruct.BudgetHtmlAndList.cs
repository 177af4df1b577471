/*
 * Builds the project budget report and sets up the project list grid for the projectStruct form.
 * BuildHTMLBudget first loads a project, its budget totals and its monthly sums inside one
 * NHSession. It then picks a twelve-month window and fills placeholders in an HTML template with
 * captions, margins and Google Chart API image URLs. The finished page goes to the explorer's
 * embedded browser. The _showDecimals field decides throughout whether figures keep one decimal or
 * are rounded to whole numbers, while BindCenterTypes and FormatList prepare the center value list
 * and the explorer grid's columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
using System.IO;
using IntegraDBAccess.Core;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region *** LOAD ***

        /// <summary>
        /// Fills the budget browser with an HTML report for project proyID. All database reads
        /// happen first, then every figure is rounded, formatted and written into the template's
        /// placeholders. The income and expense line charts share one month window from dtStart to
        /// dtEnd, so each forward and backward month walk below must cover the same twelve months.
        /// </summary>
        private void BuildHTMLBudget(int proyID)
        {

            DateTime dtStart;
            DateTime dtEnd;
            // Midnight of the current day, obtained by a round trip through the short date string;
            // comparing it with dtStart and later copying it into dtEnd relies on it carrying no
            // time of day.
            DateTime today = Convert.ToDateTime(DateTime.Now.ToShortDateString());

            DataTable dtIncomeRealByMonth;
            DataTable dtExpenseRealByMonth;
            DataTable dtIncomeTargetByMonth;
            DataTable dtExpenseTargetByMonth;

            double totalIncomeReal = 0;
            double totalExpenseReal = 0;
            double totalIncomePlanned = 0;
            double totalExpensePlanned = 0;

            // Declared outside the session block because its Code and Name are read for the report
            // title after the session ends.
            Prj_ActionPlanItem project;

            // Everything read from the database is pulled into locals here, so the rest of the
            // method works without the session.
            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanIndicatorsHistoryDao dao = new Prj_ActionPlanIndicatorsHistoryDao();
                project = new Prj_ActionPlanItemDao().Load(proyID);

                // The window anchor prefers the actual start, then the planned start, then today.
                if (project.ActualStart != null)
                    dtStart = (DateTime)project.ActualStart;
                else if (project.PlannedStart != null)
                    dtStart = (DateTime)project.PlannedStart;
                else
                    dtStart = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                // Snaps the anchor to day 1 of its month, so the month arithmetic below lands on
                // month boundaries.
                dtStart = new DateTime(dtStart.Year, dtStart.Month, 1);
                // A project that has not started yet, or started less than twelve months ago,
                // shows twelve months from its start month. An older one shows the current month
                // and the eleven before it. For example, with the start in month 3 and today
                // twenty months later, the start month is dropped and the window ends with the
                // current month.
                if (today < dtStart)
                {
                    dtEnd = dtStart.AddMonths(11);
                }
                else
                {
                    // Today is passed first and the start second; only whether the result is below
                    // 12 matters here.
                    int diff = CalculateMonthDifference(today, dtStart);
                    if (diff < 12)
                    {
                        dtEnd = dtStart.AddMonths(11);
                    }
                    else
                    {
                        dtEnd = today;

                        // Goes eleven months back from today, then moves to day 1 by subtracting
                        // Day-1 days; for a today on day 17, AddDays(-16) gives day 1.
                        dtStart = today.AddMonths(-11);
                        dtStart = dtStart.AddDays(-dtStart.Day + 1);
                    }
                }
                // Moves dtEnd to the last minute of its month. It adds a month, steps back Day
                // days to the last day of the original month, then adds 1439 minutes. From day 1
                // of month 2 this gives day 1 of month 3, then the last day of month 2, then 23:59
                // of that day. In both branches the end month is eleven months after the start
                // month, which the backward target walks rely on.
                dtEnd = dtEnd.AddMonths(1);
                dtEnd = dtEnd.AddDays(-dtEnd.Day);
                dtEnd = dtEnd.AddMinutes(24 * 60 - 1);

                Prj_ActionPlanIndicatorDao daoBudget = new Prj_ActionPlanIndicatorDao();
                // Whole-project totals, not limited to the window; only row 0 is read, so the
                // result must hold at least one row.
                DataTable dtTotalBudget = daoBudget.CalculateBudgetByProject(proyID);
                totalIncomeReal = Convert.ToDouble(dtTotalBudget.Rows[0]["IncomeReal"]);
                totalExpenseReal = Convert.ToDouble(dtTotalBudget.Rows[0]["ExpenseReal"]);
                totalIncomePlanned = Convert.ToDouble(dtTotalBudget.Rows[0]["IncomePlanned"]);
                totalExpensePlanned = Convert.ToDouble(dtTotalBudget.Rows[0]["ExpensePlanned"]);

                // The totals are rounded once here, so the bar chart, its labels and the margins
                // below all use the same rounded numbers.
                if (_showDecimals)
                {
                    totalIncomeReal = Math.Round(totalIncomeReal, 1);
                    totalExpenseReal = Math.Round(totalExpenseReal, 1);
                    totalIncomePlanned = Math.Round(totalIncomePlanned, 1);
                    totalExpensePlanned = Math.Round(totalExpensePlanned, 1);
                }
                else
                {
                    totalIncomeReal = Math.Round(totalIncomeReal, 0);
                    totalExpenseReal = Math.Round(totalExpenseReal, 0);
                    totalIncomePlanned = Math.Round(totalIncomePlanned, 0);
                    totalExpensePlanned = Math.Round(totalExpensePlanned, 0);
                }

                // Real sums come from the history DAO and targets from the target DAO, each split
                // by indicator type 'I' or 'E' and limited to the window. Their rows are read
                // later through MonthNumber, with Total for real sums and TotalTarget for targets.
                dtIncomeRealByMonth = dao.GetMonthlySumByProjectByIndicatorType(proyID, 'I', dtStart, dtEnd);
                dtExpenseRealByMonth = dao.GetMonthlySumByProjectByIndicatorType(proyID, 'E', dtStart, dtEnd);

                Prj_ActionPlanIndicatorsTargetDao daoTarget = new Prj_ActionPlanIndicatorsTargetDao();
                dtIncomeTargetByMonth = daoTarget.GetMonthlySumByProjectByIndicatorType(proyID, 'I', dtStart, dtEnd);
                dtExpenseTargetByMonth = daoTarget.GetMonthlySumByProjectByIndicatorType(proyID, 'E', dtStart, dtEnd);
            }

            // The template is read from html\project under the startup folder; a missing file
            // throws before anything is shown.
            StreamReader objStreamReaderHtml = new StreamReader(Application.StartupPath
            + @"\html\project\projectBudget.html");
            string html = objStreamReaderHtml.ReadToEnd();
            objStreamReaderHtml.Close();

            // $PATH$ lets the template refer to files beside the application; the next
            // replacements insert localized captions and the project's code and name.
            html = html.Replace("$PATH$", Application.StartupPath);
            html = html.Replace("$INCOME$", projectStruct_str_BudgetReportTOTALINCOME);
            html = html.Replace("$OUTCOME$", projectStruct_str_BudgetReportTOTALOUTCOME);
            html = html.Replace("$STATE_TITLE$", projectStruct_str_BudgetReportSTATE);

            html = html.Replace("$PROJECTNAME$", project.Code + " - " + project.Name);

            // The larger of real income and real expense sets both the bar chart's axis range and
            // its data scaling; the int cast drops any decimal part.
            double max = totalIncomeReal;
            if (totalIncomeReal < totalExpenseReal)
                max = totalExpenseReal;

            // The real margin is income minus expense; its sign picks the icon in the $DIFF$ block
            // below.
            double diffRealValue = totalIncomeReal - totalExpenseReal;
            double realPercent = 0;

            if (totalExpenseReal > 0)
            {
                realPercent = diffRealValue / totalExpenseReal * 100;
                if (_showDecimals)
                    realPercent = Math.Round(realPercent, 1);
                else
                    realPercent = Math.Round(realPercent, 0);
            }

            double diffPlannedValue = (totalIncomePlanned - totalExpensePlanned);
            double plannedPercent = 0;
            if (totalExpensePlanned > 0)
            {
                plannedPercent = diffPlannedValue / totalExpensePlanned * 100;
                
                if(_showDecimals)
                    plannedPercent = Math.Round(plannedPercent, 1);
                else
                    plannedPercent = Math.Round(plannedPercent, 0);
            }

            // With decimals the value gets one decimal and any comma becomes a dot, because commas
            // separate values in the chart data. For example, 1234.5 formats as "1234,5" under a
            // comma culture and is sent as "1234.5". Without decimals the value is already whole,
            // so plain ToString gives no separator.
            string totalIncomeRealFormated = (_showDecimals ? totalIncomeReal.ToString("0.0").Replace(",", ".") : totalIncomeReal.ToString());
            string totalExpenseRealFormated = (_showDecimals ? totalExpenseReal.ToString("0.0").Replace(",", ".") : totalExpenseReal.ToString());
            // Grouped horizontal bar chart of the two real totals, with the localized captions as
            // axis labels and a euro text label on each bar.
            string stateURL = @"http://chart.apis.google.com/chart?cht=bhg&chs=400x120&chd=t:" + totalIncomeRealFormated + "," + totalExpenseRealFormated + @"&chxt=x,y&chxl=1:|" + projectStruct_str_BudgetReportTOTALOUTCOME + "|" + projectStruct_str_BudgetReportTOTALINCOME + @"&chxr=0,0," + (int)max + @"&chds=0," + (int)max + @"&chco=4d89f9|c6d9fd&chbh=30,0,15&chm=t" + totalIncomeRealFormated + @" € ,333333,0,0,11|t" + totalExpenseRealFormated + @" €  ,333333,0,1,11";
            html = html.Replace("$STATE_URL$", stateURL);

            string difference = "";

            // The real margin line shows a gray ball for zero, a red down arrow for a loss or a
            // green up arrow for a gain, then the formatted value in euros.
            if (diffRealValue == 0)
            {
                difference = "<img border='0' src='" + Application.StartupPath + "/html/project/include/ballGray.gif' /> " + projectStruct_str_BudgetReportREALMARGIN + ": <strong>" + (_showDecimals ? diffRealValue.ToString("0.0").Replace(",", ".") : diffRealValue.ToString()) + " € </strong>";
            }
            else if (diffRealValue < 0)
            {
                difference = "<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_down_red.gif' /> " + projectStruct_str_BudgetReportREALMARGIN + ": <strong>" + (_showDecimals ? diffRealValue.ToString("0.0").Replace(",",".") : diffRealValue.ToString()) + " € </strong>";
            }
            else
            {
                difference = "<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_up_green.gif' /> " + projectStruct_str_BudgetReportREALMARGIN + ": <strong>" + (_showDecimals ? diffRealValue.ToString("0.0").Replace(",", ".") : diffRealValue.ToString()) + " € </strong>";
            }

            // The planned margin is appended after two line breaks with the same icon rule, so
            // $DIFF$ ends up holding both margins.
            if (diffPlannedValue == 0)
            {
                difference = difference + "<br /><br />&nbsp;<img border='0' src='" + Application.StartupPath + "/html/project/include/ballGray.gif' /> &nbsp;" + projectStruct_str_BudgetReportPLANNEDMARGIN + ": <strong>" + (_showDecimals ? diffPlannedValue.ToString("0.0").Replace(",", ".") : diffPlannedValue.ToString()) + " €</strong>";
            }
            else if (diffPlannedValue < 0)
            {
                difference = difference + "<br /><br />&nbsp;&nbsp;<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_down_red.gif' /> &nbsp;" + projectStruct_str_BudgetReportPLANNEDMARGIN + ": <strong>" + (_showDecimals ? diffPlannedValue.ToString("0.0").Replace(",", ".") : diffPlannedValue.ToString()) + " €</strong>";
            }
            else
            {
                difference = difference + "<br /><br />&nbsp;&nbsp;<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_up_green.gif' /> &nbsp;" + projectStruct_str_BudgetReportPLANNEDMARGIN + ": <strong>" + (_showDecimals ? diffPlannedValue.ToString("0.0").Replace(",", ".") : diffPlannedValue.ToString()) + " €</strong>";
            }

            html = html.Replace("$DIFF$", difference);

            // Maps month number to rounded real income. MonthNumber must be unique in the result,
            // since Dictionary.Add throws ArgumentException on a repeated key. Keying by month
            // number alone works because the window spans twelve months, so each month number
            // occurs once.
            Dictionary<int, double> dicIncomeReal = new Dictionary<int, double>();
            foreach (DataRow row in dtIncomeRealByMonth.Rows)
            {
                if(_showDecimals)
                    dicIncomeReal.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["Total"].ToString()), 1));
                else
                    dicIncomeReal.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["Total"].ToString()), 0));
            }

            Dictionary<int, double> dicIncomeTarget = new Dictionary<int, double>();
            foreach (DataRow row in dtIncomeTargetByMonth.Rows)
            {
                if(_showDecimals)
                    dicIncomeTarget.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["TotalTarget"].ToString()), 1));
                else
                    dicIncomeTarget.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["TotalTarget"].ToString()), 0));
            }

            // Index 0 holds a filler entry, so month numbers 1 to 12 index the localized names
            // split from the resource string directly.
            string monthNames = projectStruct_str_strMonthNames;
            List<string> lMonthName = new List<string>();
            lMonthName.Add("000");
            foreach (string monthName in monthNames.Split('|'))
            {
                lMonthName.Add(monthName);
            }

            // Builds the income series, the x-axis labels and the top of the y range in one pass.
            // The pass starts at dtStart.Month and wraps from 12 to 1; for a start in month 11 it
            // visits 11, 12, 1 and so on up to 10.
            string xLegend = "|";
            string serie1Values = "";
            double lastIncome = 0;

            double maxData = 0;
            double[] serieTargetValues = new double[13];
            int monthIndex = dtStart.Month;
            double lumber;
            for (int i = 1; i <= 12; i++)
            {
                if (monthIndex > 12)
                {
                    monthIndex = 1;
                }

                // A month with no row repeats the previous month's value, or 0 before the first
                // row, so the line keeps its level instead of dropping.
                if (dicIncomeReal.TryGetValue(monthIndex, out lumber))
                {
                    lastIncome = lumber;

                    if (_showDecimals)
                        serie1Values += lumber.ToString("0.0").Replace(',', '.') + ",";
                    else
                        serie1Values += lumber.ToString() + ",";

                    if (lumber > maxData)
                        maxData = lumber;

                    // Only the label of the start month gets the last two digits of the start year
                    // appended.
                    xLegend += lMonthName[monthIndex] + (monthIndex == dtStart.Month ? "" + dtStart.Year.ToString().Substring(2) : "") + "|";
                }
                else
                {
                    if (_showDecimals)
                        serie1Values += lastIncome.ToString("0.0").Replace(',', '.') + ",";
                    else
                        serie1Values += lastIncome.ToString() + ",";

                    xLegend += lMonthName[monthIndex] + (monthIndex == dtStart.Month ? "" + dtStart.Year.ToString().Substring(2) : "") + "|";
                }

                // Targets also raise maxData, so the target line fits inside the same y range as
                // the real line.
                if (dicIncomeTarget.TryGetValue(monthIndex, out lumber) && lumber > maxData)
                {
                    maxData = lumber;
                }

                monthIndex++;
            }

            // Adds 1000 above the highest real or target value; the result becomes both the y-axis
            // range and the data scaling of the line chart.
            maxData = maxData + 1000;

            // Seed for the backward walk: the rounded TotalTarget of the table's last row fills
            // any trailing months that have no target row.
            double lastTarget = 0;
            if (dtIncomeTargetByMonth.Rows.Count > 0)
            {
                if (_showDecimals)
                    lastTarget = Math.Round(Convert.ToDouble(dtIncomeTargetByMonth.Rows[dtIncomeTargetByMonth.Rows.Count - 1]["TotalTarget"].ToString()), 1);
                else
                    lastTarget = Math.Round(Convert.ToDouble(dtIncomeTargetByMonth.Rows[dtIncomeTargetByMonth.Rows.Count - 1]["TotalTarget"].ToString()), 0);
            }

            // Walks backwards from the end month into slots 12 down to 1, wrapping from 1 to 12,
            // so slot i matches the i-th month of the forward walk. A month without a target takes
            // the value of the nearest later month that has one. For a window ending in month 8
            // with targets only in months 3 and 6, months 7 and 8 get the seed and 4 to 6 get
            // month 6's value. Month 3 and every earlier window month get month 3's value.
            int monthEndIndex = dtEnd.Month;
            double target;
            for (int i = 12; i > 0; i--)
            {
                if (monthEndIndex == 0)
                {
                    monthEndIndex = 12;
                }
                
                if (dicIncomeTarget.TryGetValue(monthEndIndex, out target))
                {
                    serieTargetValues[i] = target;
                    lastTarget = target;
                }
                else
                {
                    serieTargetValues[i] = lastTarget;
                }
                monthEndIndex--;
            }

            // Slot 0 of serieTargetValues is never filled or read; slots 1 to 12 become the second
            // data series, in window order.
            string serie2Values = "";
            for (int i = 1; i <= 12; i++)
            {
                if (_showDecimals)
                    serie2Values += serieTargetValues[i].ToString("0.0").Replace(',', '.') + ",";
                else
                    serie2Values += serieTargetValues[i].ToString() + ",";
            }

            // Strips the trailing separator from both series and from the label list before they
            // go into the URL.
            if (serie1Values.Length > 0)
            {
                serie1Values = serie1Values.Remove(serie1Values.Length - 1);
                xLegend = xLegend.Remove(xLegend.Length - 1);
                serie2Values = serie2Values.Remove(serie2Values.Length - 1);
            }
            // Splits the income values back into text pieces; the per-point markers below read
            // exactly twelve of them, which the fixed twelve-month walk supplies.
            string[] golValues = serie1Values.Split(',');
            // Line chart with real income and target as two series and month labels on the x axis.
            // Each of the twelve income points gets a text marker and a point marker. The text is
            // left blank when it equals the previous point's, so carried-forward months are not
            // labeled again.
            string incomeURL = "http://chart.apis.google.com/chart?cht=lc&chs=600x250&chd=t:" + serie1Values + "|" + serie2Values +
                "&chxr=1,0," + Convert.ToInt32(maxData) + "&chds=0," + Convert.ToInt32(maxData) + "&chco=4d89f9,FF0000" + 
                "&chxt=x,y&chxl=0:" + xLegend + "&chls=3,1,0&chm=t" + golValues[0].ToString() + ",4d89f9,0,0,10|d,4d89f9,0,0,12,0" +
                    "|t" + (golValues[1].ToString() == golValues[0].ToString() ? "" : golValues[1].ToString()) + ",4d89f9,0,1,10|d,4d89f9,0,1,12,0" +
                    "|t" + (golValues[2].ToString() == golValues[1].ToString() ? "" : golValues[2].ToString()) + ",4d89f9,0,2,10|d,4d89f9,0,2,12,0" +
                    "|t" + (golValues[3].ToString() == golValues[2].ToString() ? "" : golValues[3].ToString()) + ",4d89f9,0,3,10|d,4d89f9,0,3,12,0" +
                    "|t" + (golValues[4].ToString() == golValues[3].ToString() ? "" : golValues[4].ToString()) + ",4d89f9,0,4,10|d,4d89f9,0,4,12,0" +
                    "|t" + (golValues[5].ToString() == golValues[4].ToString() ? "" : golValues[5].ToString()) + ",4d89f9,0,5,10|d,4d89f9,0,5,12,0" +
                    "|t" + (golValues[6].ToString() == golValues[5].ToString() ? "" : golValues[6].ToString()) + ",4d89f9,0,6,10|d,4d89f9,0,6,12,0" +
                    "|t" + (golValues[7].ToString() == golValues[6].ToString() ? "" : golValues[7].ToString()) + ",4d89f9,0,7,10|d,4d89f9,0,7,12,0" +
                    "|t" + (golValues[8].ToString() == golValues[7].ToString() ? "" : golValues[8].ToString()) + ",4d89f9,0,8,10|d,4d89f9,0,8,12,0" +
                    "|t" + (golValues[9].ToString() == golValues[8].ToString() ? "" : golValues[9].ToString()) + ",4d89f9,0,9,10|d,4d89f9,0,9,12,0"+
                    "|t" + (golValues[10].ToString() == golValues[9].ToString() ? "" : golValues[10].ToString()) + ",4d89f9,0,10,10|d,4d89f9,0,10,12,0" +
                    "|t" + (golValues[11].ToString() == golValues[10].ToString() ? "" : golValues[11].ToString()) + ",4d89f9,0,11,10|d,4d89f9,0,11,12,0" +
                "&chg=9.1,20,1,5&chdl=" + projectStruct_str_BudgetReportTOTALINCOMEACCUMULATE + "|" + projectStruct_str_BudgetReportOBJECTIVE;
            html = html.Replace("$INCOME_URL$", incomeURL);

            // Expense real sums keyed by month, built the same way as for income; a repeated
            // MonthNumber throws here as well.
            Dictionary<int, double> dicExpenseReal = new Dictionary<int, double>();
            foreach (DataRow row in dtExpenseRealByMonth.Rows)
            {
                if(_showDecimals)
                    dicExpenseReal.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["Total"].ToString()), 1));
                else
                    dicExpenseReal.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["Total"].ToString()), 0));
            }

            // Expense targets keyed by month, rounded by the same rule as the other maps.
            Dictionary<int, double> dicExpenseTarget = new Dictionary<int, double>();
            foreach (DataRow row in dtExpenseTargetByMonth.Rows)
            {
                if(_showDecimals)
                    dicExpenseTarget.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["TotalTarget"].ToString()), 1));
                else
                    dicExpenseTarget.Add(Convert.ToInt32(row["MonthNumber"].ToString()), Math.Round(Convert.ToDouble(row["TotalTarget"].ToString()), 0));
            }

            // Resets the locals shared with the income chart, including a fresh target array, so
            // no income value leaks into the expense series; from here on lastIncome carries the
            // last expense value.
            xLegend = "|";
            serie1Values = "";
            lastIncome = 0;

            maxData = 0;
            serieTargetValues = new double[13];
            monthIndex = dtStart.Month;
            // Forward walk over the same twelve months as the income chart, carrying the last
            // expense value into months without a row and raising maxData from real and target
            // values.
            for (int i = 1; i <= 12; i++)
            {
                if (monthIndex > 12)
                {
                    monthIndex = 1;
                }

                if (dicExpenseReal.TryGetValue(monthIndex, out lumber))
                {
                    lastIncome = lumber;

                    if (_showDecimals)
                        serie1Values += lumber.ToString("0.0").Replace(',', '.') + ",";
                    else
                        serie1Values += lumber.ToString() + ",";

                    if (lumber > maxData)
                        maxData = lumber;

                    xLegend += lMonthName[monthIndex] + (monthIndex == dtStart.Month ? "" + dtStart.Year.ToString().Substring(2) : "") + "|";
                }
                else
                {
                    if (_showDecimals)
                        serie1Values += lastIncome.ToString("0.0").Replace(',', '.') + ",";
                    else
                        serie1Values += lastIncome.ToString() + ",";

                    xLegend += lMonthName[monthIndex] + (monthIndex == dtStart.Month ? "" + dtStart.Year.ToString().Substring(2) : "") + "|";
                }

                if (dicExpenseTarget.TryGetValue(monthIndex, out lumber) && lumber > maxData)
                {
                    maxData = lumber;
                }

                monthIndex++;
            }

            // Backward target walk as for income, with monthIndex reused as the countdown from the
            // end month and the last expense target row as the seed.
            lastTarget = 0;
            if (dtExpenseTargetByMonth.Rows.Count > 0)
            {
                if (_showDecimals)
                    lastTarget = Math.Round(Convert.ToDouble(dtExpenseTargetByMonth.Rows[dtExpenseTargetByMonth.Rows.Count - 1]["TotalTarget"].ToString()), 1);
                else
                    lastTarget = Math.Round(Convert.ToDouble(dtExpenseTargetByMonth.Rows[dtExpenseTargetByMonth.Rows.Count - 1]["TotalTarget"].ToString()), 0);
            }

            monthIndex = dtEnd.Month;
            for (int i = 12; i > 0; i--)
            {
                if (monthIndex == 0)
                {
                    monthIndex = 12;
                }

                if (dicExpenseTarget.TryGetValue(monthIndex, out target))
                {
                    serieTargetValues[i] = target;
                    lastTarget = target;
                }
                else
                {
                    serieTargetValues[i] = lastTarget;
                }
                monthIndex--;
            }

            serie2Values = "";
            for (int i = 1; i <= 12; i++)
            {
                if (_showDecimals)
                    serie2Values += serieTargetValues[i].ToString("0.0").Replace(',', '.') + ",";
                else
                    serie2Values += serieTargetValues[i].ToString() + ",";
            }

            if (serie1Values.Length > 0)
            {
                serie1Values = serie1Values.Remove(serie1Values.Length - 1);
                xLegend = xLegend.Remove(xLegend.Length - 1);
                serie2Values = serie2Values.Remove(serie2Values.Length - 1);
            }

            // The headroom is added after trimming here rather than before; the order has no
            // effect on the value.
            maxData = maxData + 1000;

            golValues = serie1Values.Split(',');
            // Same layout as the income chart but with the expense series, its own series colour
            // and the expense caption in the legend.
            string expensesURL = "http://chart.apis.google.com/chart?cht=lc&chs=600x250&chd=t:" + serie1Values + "|" + serie2Values +
                "&chxr=1,0," + Convert.ToInt32(maxData) + "&chds=0," + Convert.ToInt32(maxData) + "&chco=a3bee1,FF0000" +
                "&chxt=x,y&chxl=0:" + xLegend + "&chls=3,1,0&chm=t" + golValues[0].ToString() + ",a3bee1,0,0,10|d,a3bee1,0,0,12,0" +
                    "|t" + (golValues[1].ToString() == golValues[0].ToString() ? "" : golValues[1].ToString()) + ",a3bee1,0,1,10|d,a3bee1,0,1,12,0" +
                    "|t" + (golValues[2].ToString() == golValues[1].ToString() ? "" : golValues[2].ToString()) + ",a3bee1,0,2,10|d,a3bee1,0,2,12,0" +
                    "|t" + (golValues[3].ToString() == golValues[2].ToString() ? "" : golValues[3].ToString()) + ",a3bee1,0,3,10|d,a3bee1,0,3,12,0" +
                    "|t" + (golValues[4].ToString() == golValues[3].ToString() ? "" : golValues[4].ToString()) + ",a3bee1,0,4,10|d,a3bee1,0,4,12,0" +
                    "|t" + (golValues[5].ToString() == golValues[4].ToString() ? "" : golValues[5].ToString()) + ",a3bee1,0,5,10|d,a3bee1,0,5,12,0" +
                    "|t" + (golValues[6].ToString() == golValues[5].ToString() ? "" : golValues[6].ToString()) + ",a3bee1,0,6,10|d,a3bee1,0,6,12,0" +
                    "|t" + (golValues[7].ToString() == golValues[6].ToString() ? "" : golValues[7].ToString()) + ",a3bee1,0,7,10|d,a3bee1,0,7,12,0" +
                    "|t" + (golValues[8].ToString() == golValues[7].ToString() ? "" : golValues[8].ToString()) + ",a3bee1,0,8,10|d,a3bee1,0,8,12,0" +
                    "|t" + (golValues[9].ToString() == golValues[8].ToString() ? "" : golValues[9].ToString()) + ",a3bee1,0,9,10|d,a3bee1,0,9,12,0" +
                    "|t" + (golValues[10].ToString() == golValues[9].ToString() ? "" : golValues[10].ToString()) + ",a3bee1,0,10,10|d,a3bee1,0,10,12,0" +
                    "|t" + (golValues[11].ToString() == golValues[10].ToString() ? "" : golValues[11].ToString()) + ",a3bee1,0,11,10|d,a3bee1,0,11,12,0" + 
                "&chg=9.1,20,1,5&chdl=" + projectStruct_str_BudgetReportTOTALEXPENSEACCUMULATE + "|" + projectStruct_str_BudgetReportOBJECTIVE;
            html = html.Replace("$EXPENSES_URL$", expensesURL);

            // Setting DocumentText makes the browser load the finished page from the string.
            neoUltraExplorerProject1.webBrowserBudget.DocumentText = html;
        }

        #region *** DATA ***

        /// <summary>
        /// Fills _listCenter with an empty first entry, then one entry per administration item of
        /// type "PD", with the ID text as data value and Name as display text.
        /// </summary>
        private void BindCenterTypes()
        {
            using (new NHSession())
            {
                _listCenter.ValueListItems.Add("", "");

                using (new NHSession())
                {
                    List<Gen_AdministrationItem> adminList = new Gen_AdministrationItemDao().ListByType("PD");
                    foreach (Gen_AdministrationItem admin in adminList)
                    {
                        _listCenter.ValueListItems.Add(admin.ID.ToString(), admin.Name);
                    }
                }
            }
        }
        #endregion ***DATA***
        #endregion ***LOAD***

        #region *** FORM ***

        #region *** GRID ***
        /// <summary>
        /// Formats the explorer grid's columns by name. BeginUpdate and EndUpdate bracket the
        /// changes, so the grid is not repainted for each single change.
        /// </summary>
        private void FormatList()
        {
            neoUltraExplorerProject1.explorerGrid.Grid.BeginUpdate();

            // With ResizeAllColumns the grid resizes its columns to fill its width, so the widths
            // set below are adjusted to it.
            neoUltraExplorerProject1.explorerGrid.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

            string[] texts = {
			                 "Name", "Responsible", "Code", 
			                 "Purpose", "EndDate",
			                 "Progress", "StartDate", "StartRealDate"
			                 ,"EndRealDate"
			                 };

            // Left-aligns the text and date columns; Center, CancelDate and CancelBy keep their
            // default alignment.
            neoUltraExplorerProject1.explorerGrid.SetColumnsHAlign(texts, Infragistics.Win.HAlign.Left);

            neoUltraExplorerProject1.explorerGrid.Column("Name").Width = 200;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").Width = 200;
            neoUltraExplorerProject1.explorerGrid.Column("Code").Width = 150;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").Width = 80;
            neoUltraExplorerProject1.explorerGrid.Column("Center").Width = 200;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").Width = 80;
            neoUltraExplorerProject1.explorerGrid.Column("StartRealDate").Width = 80;
            neoUltraExplorerProject1.explorerGrid.Column("EndRealDate").Width = 80;
            neoUltraExplorerProject1.explorerGrid.Column("CancelDate").Width = 80;
            neoUltraExplorerProject1.explorerGrid.Column("CancelBy").Width = 150;

            // Every sized column is made read-only, so the list can be browsed but its cells
            // cannot be edited.
            neoUltraExplorerProject1.explorerGrid.Column("Name").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Responsible").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Code").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndDate").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("Center").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("StartDate").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("StartRealDate").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("EndRealDate").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("CancelDate").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            neoUltraExplorerProject1.explorerGrid.Column("CancelBy").CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;

            // ProyID and Type stay in the data but are hidden; CancelDate and CancelBy are sized
            // and made read-only above yet start hidden too.
            string[] hiddencols = {
                                      "ProyID", "Type",
                                      "CancelDate", "CancelBy"
			                 };
            neoUltraExplorerProject1.explorerGrid.SetHiddenColumns(hiddencols, true);

            neoUltraExplorerProject1.explorerGrid.Grid.EndUpdate();
        }
        #endregion
        #endregion

    }
}
