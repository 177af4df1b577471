/*
 * Draws the Gantt chart for the project that contains a chosen task, renders an HTML work-time
 * report for a project, and opens report tabs from the explorer tree or from employee links in the
 * report pages. CreateGanttDiagram caches the shown project and its model in _projectInGantt,
 * _ganttTable and _ganttModel, and pushes the model to a matching open Gantt MDI child.
 * BuildHTMLWorkTime reads DAO queries for a twelve-month window and fills an HTML template with
 * chart image query strings and an employee table, then puts the result in the work-time browser.
 * The click handlers take the project ID from the selected tree node's Tag. They either bring
 * forward an open report tab, found by its string Tag, or open a new ReportsForm carrying that
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using NeoUtils;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinTree;
using ILOG.Views.Gantt.Windows.Forms;
using ILOG.Views.Gantt.Data;
using System.IO;
using Infragistics.Win.UltraWinExplorerBar;
using IntegraDBAccess.Core;


namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Builds or reuses the Gantt model for the project that contains taskID, selects that
        /// task's row, and refreshes the chart view and any open Gantt form for the same project.
        /// The model is rebuilt only when the containing project differs from the one cached in
        /// _projectInGantt, so repeated calls for tasks of one project only move the selection.
        /// </summary>
        public void CreateGanttDiagram(int taskID)
        {
            // The DAO calls run inside this NHSession scope, which is disposed when the block
            // ends; the row selection and the MDI refresh below run after it.
            using (new NHSession())
            {
                integradbaccess.Domain.Prj_ActionPlanItem projectInGantt = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().DependingProject(taskID);
                if (projectInGantt != this._projectInGantt)
                {
                    _projectInGantt = projectInGantt;
                    // For the seven state codes listed, the Progress bar style is made
                    // non-interactive; any other state sets it back to interactive, which matters
                    // because the same style object stays on the chart across calls for different
                    // projects.
                    if (_projectInGantt.State == 'P'
                        || _projectInGantt.State == 'R'
                        || _projectInGantt.State == 'O'
                        || _projectInGantt.State == 'I'
                        || _projectInGantt.State == 'A'
                        || _projectInGantt.State == 'N'
                        || _projectInGantt.State == 'G')
                    {
                        neoUltraExplorerProject1.ganttChart.ActivityBarStyles["Progress"].Interactive = false;
                    }                    
                    else
                    {
                        neoUltraExplorerProject1.ganttChart.ActivityBarStyles["Progress"].Interactive = true;
                    }
                    // _ganttTable keeps the flat row list of the project's items;
                    // AddProjectToGanttModel receives the index of the root row within it.
                    this._ganttTable = new integradbaccess.DataAccess.Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListProjectGanttInfo(_projectInGantt.ID);
                    
                    // posicio ends as the index of the first row whose ParentID is empty: if rows
                    // 0 and 1 have parents and row 2 has none, the root is added with posicio 2.
                    // If every row has a parent, no new model is created and the previous
                    // _ganttModel is assigned below.
                    int posicio = 0;
                    foreach (DataRow dr in _ganttTable.Rows)
                    {
                        // ParentID is read through ToString, so both DBNull and an empty string
                        // count as no parent.
                        if ((String.IsNullOrEmpty(dr["ParentID"].ToString())))
                        {
                            _ganttModel = new SimpleGanttModel();
                            AddProjectToGanttModel(_projectInGantt.ID, posicio);
                            break;
                        }
                        posicio= posicio + 1;
                    }
                    
                    neoUltraExplorerProject1.ganttChart.GanttModel = _ganttModel;
                   
                }
            }
            
            // Selects the first chart row, in display order, whose activity ID up to the first '|'
            // (the whole ID if there is none) equals taskID.
            for (int i = 0; i < neoUltraExplorerProject1.ganttChart.RowCount; i++)
            {
                IActivity act = neoUltraExplorerProject1.ganttChart.GetActivityAt(i);
                if (act.ID.Split('|')[0].ToString().Equals(taskID.ToString()))
                {
                    neoUltraExplorerProject1.ganttChart.SetSelected(i, true);
                    break;
                }
            }

            // The date format and zoom are applied on every call, including when the cached model
            // was kept.
            SetDateFormat("d");

            ((GanttSheet)neoUltraExplorerProject1.ganttChart.GanttSheet).ZoomToFit(false);

            // An open Gantt MDI child is recognised only by its Tag string "GanttForm-" plus the
            // project ID, and every MDI child must have a non-null Tag since ToString is called on
            // each; the return just ends the scan once that form has the new model and has been
            // rebuilt.
            string ganttFormID = "GanttForm-" + this._projectInGantt.ID;
            application.MDIMain mdiParent = (application.MDIMain)this.ParentForm;
            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                if (childForm.Tag.ToString() == ganttFormID)
                {
                    ((GanttChartForm)childForm).GanttModel = this._ganttModel;
                    ((GanttChartForm)childForm).BuildGanttDiagram();
                    return;
                }
            }
        }

        /// <summary>
        /// Construeix l'informe HTML de temps incorregut
        /// </summary>
        private void BuildHTMLWorkTime(int proyID)
        {
            DataTable data;
            DataTable dataEmployees;
            // Today's date with the time cut off, obtained by formatting and reparsing the short
            // date string in the current culture.
            DateTime currentDate = System.Convert.ToDateTime(DateTime.Now.ToShortDateString()); //la data actual sense hores
            DateTime endDate;//data final per obtenir les dades desde el inici del projecte fins la data actual
            DateTime startDate;//data inicial per obtenir les dades desde el inici del projecte fins la data actual
            DataTable monthData;

            // Everything the report needs is read in this session: the totals row, per-employee
            // hours, the project item for its dates, and monthly invested hours for the window
            // computed below.
            using (new NHSession())
            {
                integradbaccess.DataAccess.Prj_ActionPlanItemDao dao = new integradbaccess.DataAccess.Prj_ActionPlanItemDao();
                //Obtenim les dades del projecte
                data = dao.GetPlannedAndInvestedHoursByProject(proyID);
                dataEmployees = dao.GetEmployeesAndHoursByProject(proyID);

                integradbaccess.Domain.Prj_ActionPlanItem proj = dao.Load(proyID);
                // The window is anchored on ActualStart, else PlannedStart, else today.
                if (proj.ActualStart != null)
                    startDate = (DateTime)proj.ActualStart;
                else
                    if (proj.PlannedStart != null)
                        startDate = (DateTime)proj.PlannedStart;
                    else  //si no hi ha ni data esperada, ni data actual ni data d'inici del projecte , mirem la data actual
                        startDate = System.Convert.ToDateTime(DateTime.Now.ToShortDateString());

                // Dropping the day makes the window start on day 1 of that month at midnight.
                startDate = new DateTime(startDate.Year, startDate.Month, 1);


                // The window always spans twelve months. A project that has not started, or
                // started fewer than 12 months ago, shows its first twelve months: start month 5
                // and today month 8 of the same year give a difference of 3 and a window from
                // month 5 to month 4 of the next year. Older projects show the twelve months
                // ending with today's month.
                if (currentDate < startDate)
                {
                //El projecte encara no ha comenc6t, només hi ha una previsió i calculem aquesta   
                    endDate = startDate.AddMonths(11);
                }
                else
                {
                    // The difference counts calendar months only, so 0 to 11 means today falls
                    // within the first twelve months from the start month.
                    int difMonths = CalculateMonthDifference(currentDate, startDate);
                    if (difMonths < 12)
                    {
                        endDate = startDate.AddMonths(11);
                    }
                    else
                    {
                        endDate = currentDate;
                        // Eleven months back from today, then moved to day 1 by subtracting Day -
                        // 1 days; with today in month 8 the window starts on day 1 of month 9 of
                        // the previous year.
                        startDate = currentDate.AddMonths(-11);
                        startDate = startDate.AddDays(-startDate.Day + 1);

                    }
                }

                // Moves endDate to the last day of its own month and then to 23:59 on it: from day
                // 15 of month 4, AddMonths(1) gives day 15 of month 5, subtracting 15 days gives
                // the last day of month 4, and 1439 minutes add 23 h 59 min to that midnight.
                endDate = endDate.AddMonths(1);
                endDate = endDate.AddDays(-endDate.Day);
                endDate = endDate.AddMinutes(1439);

                monthData = dao.GetInvestedHoursByMonth(proyID, startDate, endDate);
            }


            #region template

            // The template is read from the html\project folder under the application start path,
            // and $PATH$ is replaced with that start path.
            StreamReader templateReader = new StreamReader(Application.StartupPath + @"\html\project\projectWorkTime.html");
            string template = templateReader.ReadToEnd();
            templateReader.Close();

            template = template.Replace("$PATH$", Application.StartupPath);


            #region Traduccions
            
            // Placeholder names must match the template text exactly, including their spelling, or
            // the caption stays unreplaced.
            template = template.Replace("$PEOPLE_TITLE$",projectStruct_str_WorkTimeReportPEOPLETITLE);
            template = template.Replace("$EMPLOYEE$",projectStruct_str_WorkTimeReportEMPLOYEE);
            template = template.Replace("$INVESTEDHOURS$",projectStruct_str_WorkTimeReportHOURSINVESTED);
            template = template.Replace("$PLANNNEDHOURS$",projectStruct_str_WorkTimeReportHOURSPLANNED);
            template = template.Replace("$STATE_TITLE$", projectStruct_str_WorkTimeReportSTATE);
            #endregion


            // When the totals query returns no row, only the path and caption placeholders are
            // replaced and every other placeholder stays in the HTML unchanged.
            if (data != null && data.Rows.Count > 0)
            {
                //obtenim les dades
                string projectName = data.Rows[0]["ActionPlanItemName"].ToString();

                // Only the first row of the totals table is used. Here and for every value below,
                // rounding is to one decimal when _showDecimals is set and to whole hours
                // otherwise.
                double totalHoursPlanned = System.Convert.ToDouble(data.Rows[0]["TotalHoursPlanned"]);
                double totalInvestedHours = System.Convert.ToDouble(data.Rows[0]["TotalHoursInvested"]);
                string codeProject = data.Rows[0]["ActionPlanItemCode"].ToString();
                if (_showDecimals)
                {
                    totalHoursPlanned = Math.Round(totalHoursPlanned, 1);
                    totalInvestedHours = Math.Round(totalInvestedHours, 1);
                }
                else
                {
                    totalHoursPlanned = Math.Round(totalHoursPlanned, 0);
                    totalInvestedHours = Math.Round(totalInvestedHours, 0);
                }

                
                template = template.Replace("$PROJECTNAME$",codeProject + " - "+ projectName);

                // The bar chart scale runs from 0 to the larger of the planned and invested
                // totals, truncated to int in the query string: 120.6 planned and 98 invested give
                // a range of 0 to 120.
                double maxYValue = totalHoursPlanned;
                if (totalHoursPlanned < totalInvestedHours)
                    maxYValue = totalInvestedHours;

                double diff = System.Convert.ToDouble(data.Rows[0]["Diff"]);
                double diffPercentage = System.Convert.ToDouble(data.Rows[0]["Percentage"]);
                if (_showDecimals)
                {
                    diff = Math.Round(diff, 1);
                    diffPercentage = Math.Round(diffPercentage, 1);
                }
                else
                {
                    diff = Math.Round(diff, 0);
                    diffPercentage = Math.Round(diffPercentage, 0);
                }

                // diffPerc stays empty when no hours are planned, so the deviation line below uses
                // the gray icon and shows hours without a percentage.
                string diffPerc = "";
                if (totalHoursPlanned == 0)
                    diffPerc = "";
                else
                {
                    if (_showDecimals)
                        diffPerc = diffPercentage.ToString("0.0");
                    else
                        diffPerc = diffPercentage.ToString();
                }

                //barres del procentatges
                string totalInvested = (_showDecimals) ? totalInvestedHours.ToString("0.0").Replace(",", ".") : totalInvestedHours.ToString();
                // With _showDecimals the value gets one decimal and any decimal comma becomes a
                // dot, since the chart query string separates values with commas; whole numbers
                // need no change.
                string totalPlanned = (_showDecimals) ? totalHoursPlanned.ToString("0.0").Replace(",", ".") : totalHoursPlanned.ToString();
                // Chart image query for two horizontal grouped bars, invested first and planned
                // second, each with a text marker at its end showing its hours and the localized
                // hour label.
                string barResult =
                    "http://chart.apis.google.com/chart?" +
                    "cht=bhg" +
                    "&chs=220x112" +
                    "&chd=t:" + totalInvested + "," + totalPlanned +
                    "&chxt=x,y" +
                    "&chxl=1:|Planificado|Real" +
                    "&chxr=0,0," + (int)maxYValue +   //valor eix de les x
                    "&chds=0," + (int)maxYValue +     //valor que te la barra
                    "&chco=4d89f9|c6d9fd" +
                    "&chbh=30,0,15" +
                    "&chm=t" + totalInvested + " "+projectStruct_str_WorkTimeReportHour+" ,333333,0,0,11" +
                    "|t" + totalPlanned + " " + projectStruct_str_WorkTimeReportHour + " ,333333,0,1,11"; //numero que mostra al final de la barra

                template = template.Replace("$STATE_URL$", barResult);


                // Icon choice: gray when diffPerc is empty, red up arrow when diff is positive,
                // green down arrow when diff is zero or negative. The percentage is appended in
                // parentheses only when diffPerc is not empty.
                string diffResult = "";
                if (diffPerc == "")
                {
                    diffResult = "<img border='0' src='" + Application.StartupPath + "/html/project/include/ballGray.gif' /> Desfase: <strong>" + ((_showDecimals == true) ? diff.ToString("0.0") : diff.ToString()) + " " + projectStruct_str_WorkTimeReportHour + ((String.IsNullOrEmpty(diffPerc) == true) ? "" : "(" + diffPerc + " %)") + "</strong>";
                }
                else
                {
                    if (diff > 0)
                        diffResult = "<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_up_red.gif' /> Desfase: <strong>" + ((_showDecimals == true) ? diff.ToString("0.0") : diff.ToString()) + " " + projectStruct_str_WorkTimeReportHour + ((String.IsNullOrEmpty(diffPerc) == true) ? "" : "(" + diffPerc + " %)") + "</strong>";
                    else
                        diffResult = "<img border='0' src='" + Application.StartupPath + "/html/project/include/nav_down_green.gif' /> Desfase: <strong>" + ((_showDecimals == true) ? diff.ToString("0.0") : diff.ToString()) + " " + projectStruct_str_WorkTimeReportHour + ((String.IsNullOrEmpty(diffPerc) == true) ? "" : "(" + diffPerc + " %)") + "</strong>";
                }
                template = template.Replace("$DIFF$", diffResult);


                //Mesos que s'han de mostrar
                Dictionary<int, double> months = new Dictionary<int, double>();
                // Keyed by month number only, without the year, which works because the
                // twelve-month window never repeats a month number; a repeated MonthNumber in
                // monthData would make Dictionary.Add throw.
                foreach (DataRow r in monthData.Rows)
                {
                    if (_showDecimals)
                        months.Add(System.Convert.ToInt32(r["MonthNumber"].ToString()), Math.Round(System.Convert.ToDouble(r["TotalInvestedHours"].ToString()), 1));
                    else
                        months.Add(System.Convert.ToInt32(r["MonthNumber"].ToString()), Math.Round(System.Convert.ToDouble(r["TotalInvestedHours"].ToString()), 0));

                }

                // The localized names are split on '|' and shifted by a placeholder at index 0 so
                // that monthStrings[n] names month n; the resource must hold twelve names in
                // calendar order.
                string[] strMonths = projectStruct_str_strMonthNames.Split('|');
                List<string> monthStrings = new List<string>();
                monthStrings.Add("000"); //El mes Zero no te nom
                foreach (string month in strMonths)
                {
                    monthStrings.Add(month); //El cal que estiguin del 1 al 12
                }

                //Mostrem els ultims dotze mesos
                string listMonthHours = "";
                string valorsYDades = "|";
                double maxValueGraphic = 0;
                // Walks twelve calendar months from the window's start month, wrapping from 12 to
                // 1: starting at 11 it visits 11, 12, 1, … 10. A month with no row in monthData
                // contributes 0.
                int blocMonth = startDate.Month;

                for (int i = 1; i <= 12; i++)
                {
                    if (blocMonth > 12)
                        blocMonth = 1;

                    double value;
                    if (months.TryGetValue(blocMonth, out value) == true)
                    {
                        if (_showDecimals)
                            listMonthHours += value.ToString("0.0").Replace(',', '.') + ",";
                        else
                            listMonthHours += value.ToString() + ",";

                        if (value > maxValueGraphic)
                            maxValueGraphic = value;

                        // Axis label for the month, with the last two digits of the start year
                        // appended only to the start month's label.
                        valorsYDades = valorsYDades + monthStrings[blocMonth] + (blocMonth == startDate.Month ? startDate.Year.ToString().Substring(2) : "") + "|";
                    }
                    else
                    {
                        listMonthHours += "0,";

                        valorsYDades = valorsYDades + monthStrings[blocMonth] + (blocMonth == startDate.Month ? startDate.Year.ToString().Substring(2) : "") + "|";
                    }
                    blocMonth++;
                }

                // Drops the trailing comma from the values and the trailing '|' from the labels;
                // after twelve iterations both strings are non-empty, so this branch always runs.
                if (listMonthHours.Length > 0)
                {
                    listMonthHours = listMonthHours.Remove(listMonthHours.Length - 1);
                    valorsYDades = valorsYDades.Remove(valorsYDades.Length - 1);

                }
                // Always twelve entries, one per month, which the fixed indexes 0 to 11 in the
                // marker list below rely on.
                string[] dades = listMonthHours.Split(',');

                // Line chart query scaled from 0 to the largest month value, with a diamond marker
                // on every point. A point's text label is left empty when its value equals the
                // previous one, so values 5, 5, 8 are labelled 5, blank, 8.
                string monthsResult = "http://chart.apis.google.com/chart?" +
                    "cht=lc" +
                    "&chs=330x200" +
                    "&chd=t:" + listMonthHours +
                    "&chxr=1,0," + Convert.ToInt32(maxValueGraphic) + //valor eix de les x
                    "&chds=0," + Convert.ToInt32(maxValueGraphic) + //valor que te la barra
                    "&chco=4d89f9" +
                    "&chxt=x,y" +
                    "&chxl=0:" + valorsYDades +
                    "&chls=3,1,0" +
                    "&chm=t" + dades[0].ToString() + ",333333,0,0,10" +
                            "|d,4d89f9,0,0,12,0" +
                            "|t" + (dades[1].ToString() == dades[0].ToString() ? "" : dades[1].ToString()) + ",333333,0,1,10" +
                            "|d,4d89f9,0,1,12,0" +
                            "|t" + (dades[2].ToString() == dades[1].ToString() ? "" : dades[2].ToString()) + ",333333,0,2,10" +
                            "|d,4d89f9,0,2,12,0" +
                            "|t" + (dades[3].ToString() == dades[2].ToString() ? "" : dades[3].ToString()) + ",333333,0,3,10" +
                            "|d,4d89f9,0,3,12,0" +
                            "|t" + (dades[4].ToString() == dades[3].ToString() ? "" : dades[4].ToString()) + ",333333,0,4,10" +
                            "|d,4d89f9,0,4,12,0" +
                            "|t" + (dades[5].ToString() == dades[4].ToString() ? "" : dades[5].ToString()) + ",333333,0,5,10" +
                            "|d,4d89f9,0,5,12,0" +
                            "|t" + (dades[6].ToString() == dades[5].ToString() ? "" : dades[6].ToString()) + ",333333,0,6,10" +
                            "|d,4d89f9,0,6,12,0" +
                            "|t" + (dades[7].ToString() == dades[6].ToString() ? "" : dades[7].ToString()) + ",333333,0,7,10" +
                            "|d,4d89f9,0,7,12,0" +
                            "|t" + (dades[8].ToString() == dades[7].ToString() ? "" : dades[8].ToString()) + ",333333,0,8,10" +
                            "|d,4d89f9,0,8,12,0" +
                            "|t" + (dades[9].ToString() == dades[8].ToString() ? "" : dades[9].ToString()) + ",333333,0,9,10" +
                            "|d,4d89f9,0,9,12,0" +
                            "|t" + (dades[10].ToString() == dades[9].ToString() ? "" : dades[10].ToString()) + ",333333,0,10,10" +
                            "|d,4d89f9,0,10,12,0" +
                            "|t" + (dades[11].ToString() == dades[10].ToString() ? "" : dades[11].ToString()) + ",333333,0,11,10" +
                            "|d,4d89f9,0,11,12,0" +
                            "&chg=9.1,20,1,5";


                template = template.Replace("$MONTHS_URL$", monthsResult);


                //es mostren les dades dels empleats

                int contador = 0;
                // Each row's anchor carries the employee ID as its id attribute, which
                // Click_Link_WorkTimeEmployeeDetails reads back to open the per-employee report.
                string listEmployees = "";
                if (dataEmployees != null)
                {
                    foreach (DataRow r in dataEmployees.Rows)
                    {
                        string employeeName = r["Employee"].ToString();

                        string hoursInvested = "";
                        string hoursPlanned = "";
                        if (_showDecimals)
                        {
                            hoursInvested = Math.Round(System.Convert.ToDouble(r["TotalHoursInvested"].ToString()), 1).ToString("0.0");
                            hoursPlanned = Math.Round(System.Convert.ToDouble(r["TotalHoursPlanned"].ToString()), 1).ToString("0.0");
                        }
                        else
                        {
                            hoursInvested = Math.Round(System.Convert.ToDouble(r["TotalHoursInvested"].ToString()), 0).ToString();
                            hoursPlanned = Math.Round(System.Convert.ToDouble(r["TotalHoursPlanned"].ToString()), 0).ToString();
                        }

                        // The 'odd' row class is written when contador is even, that is for the
                        // 1st, 3rd, 5th rows counted from one.
                        if (contador % 2 == 0)
                            listEmployees = listEmployees + "<tr class='odd'>";

                        listEmployees = listEmployees + "<td><a id='" + r["EmpID"].ToString() + "' name='Employee' style='cursor:pointer' >" + employeeName + "</a></td><td style=text-align:center>" + hoursInvested + "</td><td style=text-align:center>" + hoursPlanned + "</td></tr>";
                        contador = contador + 1;

                    }
                }
                // Without an employee table the placeholder is replaced by an empty string.
                template = template.Replace("$TABLE_EMPLOYEES_TBODY$", listEmployees);

            }
            #endregion

            // The page is rendered from the string in memory; icon paths inside it are absolute
            // paths under the start path.
            neoUltraExplorerProject1.webBrowserWorkTime.DocumentText = template;
        }

        /// <summary>
        /// Returns oldCode with one leading space when the number after its last '.' is below 10,
        /// otherwise unchanged: "1.2.3" becomes " 1.2.3" and "1.2.15" stays as is. A code with no
        /// dot, or whose only dot is at index 0, comes back unchanged because sign stays 0. The
        /// text after the last dot must parse as an int, or Convert.ToInt32 throws.
        /// </summary>
        private string CreateNameNode(string oldCode)
        {

            int sign = 0;
            for (int i = oldCode.Length - 1; i >= 0; i--)
            {
                if (oldCode[i] == '.')
                {
                    sign = i;
                    break;
                }
            }
            if (sign == 0)
                return oldCode;
            else
            {
                string auxString = oldCode.Substring(sign + 1, oldCode.Length - sign - 1);

                if (Convert.ToInt32(auxString) < 10)
                    return " " + oldCode;
                else
                    return oldCode;
            }



        }

        /// <summary>
        /// Calcula la diferencia en meses entre 2 fechas.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        public int CalculateMonthDifference(DateTime startDate, DateTime endDate)
        {
            // Counts calendar months between the two dates, ignoring days, and returns the
            // absolute value so argument order does not matter: month 3 of one year against month
            // 11 of the previous year gives 12 + 3 - 11 = 4.
            int months = 12 * (startDate.Year - endDate.Year) + startDate.Month - endDate.Month;
            return Math.Abs(months);
        }


        /// <summary>
        /// Visualitzem l'informe de temps de treball 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Button_WorkTimeDetails(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("projectStruct.Click_Button_WorkTimeDetails", integradbaccess.util.Log.DEBUG);

            // The first selected tree node supplies the project, whose ID is the part of its Tag
            // before the first '|'; at least one node must be selected.
            UltraTreeNode parentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

            String nodeCode = parentNode.Key.ToString().Split('|')[1];
            String nodeTag = parentNode.Tag.ToString().Split('|')[0];

            int proyID = System.Convert.ToInt32(nodeTag);



            // Report tabs are found by this Tag string, so there is one WorkTimeByProject form per
            // project; an open one is moved to the right of this form's tab and activated instead
            // of opening another.
            string reportFormID = "WorkTimeByProject-" + proyID;
            bool bOpen = false;
            application.MDIMain mdiParent = (application.MDIMain) this.ParentForm;
            
            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                // Every MDI child must have a non-null Tag, since ToString is called on each one
                // during the search.
                if (childForm.Tag.ToString() == reportFormID)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = mdiParent.ultraTabbedMdiManager1.TabFromForm(childForm);
                    mdiTab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                
                    childForm.Activate();
                    bOpen = true;
                    break;
                }
            }

            if (bOpen == false)
            {
                // When the MDI parent reports its tab limit, nothing is opened.
                if (mdiParent.MaxTabsOpenedReached())
                    return;

                application.reports.ReportsForm reportForm = new application.reports.ReportsForm(application.reports.ReportsForm.ReportType.WorkTimeByProject, proyID);
                // Setting Tag before Show lets later clicks find this form through the loop above.
                reportForm.Tag = reportFormID;
                reportForm.MdiParent = this.ParentForm;
                reportForm.Show();
            }
        }

        /// <summary>
        /// Visualitzem l'informe de actyuacions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Button_ActionsDetails(object sender, EventArgs e)
        {
            integradbaccess.util.Log.Write("projectStruct.Click_Button_ActionsDetails", integradbaccess.util.Log.DEBUG);

            UltraTreeNode parentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

            String nodeCode = parentNode.Key.ToString().Split('|')[1];
            String nodeTag = parentNode.Tag.ToString().Split('|')[0];

            int proyID = System.Convert.ToInt32(nodeTag);


            // Same flow as the work-time handler, with its own Tag prefix and report type so the
            // two reports for one project never match each other's tabs.
            string reportFormID = "ActionsByProject-" + proyID;
            bool bOpen = false;
            application.MDIMain mdiParent = (application.MDIMain) this.ParentForm;

            foreach (Form childForm in this.ParentForm.MdiChildren)
            {
                if (childForm.Tag.ToString() == reportFormID)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = mdiParent.ultraTabbedMdiManager1.TabFromForm(childForm);
                    mdiTab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);

                    childForm.Activate();
                    bOpen = true;
                    break;
                }
            }

            if (bOpen == false)
            {
                if (mdiParent.MaxTabsOpenedReached())
                    return;


                application.reports.ReportsForm reportForm = new application.reports.ReportsForm(application.reports.ReportsForm.ReportType.ActionsByProject, proyID);
                reportForm.Tag = reportFormID;
                reportForm.MdiParent = this.ParentForm;
                reportForm.Show();
            }
        }

        /// <summary>
        /// Visualitzem l'informe de temps incorregut per empleat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Link_WorkTimeEmployeeDetails(object sender, EventArgs e)
        {


            // The employee ID comes from the HTML of the focused element in the work-time browser:
            // its InnerHtml is split on spaces, and the text after '=' in the first token starting
            // with "id=" is parsed as an int.
            HtmlElement link = neoUltraExplorerProject1.webBrowserWorkTime.Document.ActiveElement;
            String stringId = "";
            String stringIdNumber = "";
            int idEmployee = 0;

            string linkText = link.InnerHtml;

            string[] splits = linkText.Split(' ');
            foreach (string attribute in splits)
            {
                if (attribute.StartsWith("id="))
                {
                    stringId = attribute;
                    break;
                }
            }

            if (!String.IsNullOrEmpty(stringId))
                stringIdNumber = stringId.Split('=')[1];

            // When no id token is found, idEmployee stays 0 and the method does nothing further.
            if (!String.IsNullOrEmpty(stringIdNumber))
                idEmployee = System.Convert.ToInt32(stringIdNumber);

            //Ara obtenim l'id del projecte actiu
            if (idEmployee != 0)
            {
                UltraTreeNode parentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

                String nodeCode = parentNode.Key.ToString().Split('|')[1]; ;
                String nodeTag = parentNode.Tag.ToString().Split('|')[0];

                int proyID = System.Convert.ToInt32(nodeTag);

                // The Tag holds both project and employee IDs, so each employee of a project gets
                // a separate report tab.
                string reportFormID = "WorkTimeByProjectByEmployee-" + proyID + "-" + idEmployee;
                bool bOpen = false;
                application.MDIMain mdiParent = (application.MDIMain)this.ParentForm;

                foreach (Form childForm in this.ParentForm.MdiChildren)
                {
                    if (childForm.Tag.ToString() == reportFormID)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = mdiParent.ultraTabbedMdiManager1.TabFromForm(childForm);
                        mdiTab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);

                        childForm.Activate();
                        bOpen = true;
                        break;
                    }
                }

                if (bOpen == false)
                {
                    if (mdiParent.MaxTabsOpenedReached())
                        return;

                    application.reports.ReportsForm reportForm = new application.reports.ReportsForm(application.reports.ReportsForm.ReportType.WorkTimeByProjectByEmployee, proyID, idEmployee);
                    reportForm.Tag = reportFormID;
                    reportForm.MdiParent = this.ParentForm;
                    reportForm.Show();
                }

            }
        }

        /// <summary>
        /// Visualitzem l'informe d'actuacions per empleat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Click_Link_ActionsEmployeeDetails(object sender, EventArgs e)
        {


            // Same parsing as the work-time employee handler, but it reads the focused element of
            // the actions browser and opens the ActionsByProjectByEmployee report.
            HtmlElement link = neoUltraExplorerProject1.webBrowserActions.Document.ActiveElement;
            String stringId = "";
            String stringIdNumber = "";
            int idEmployee = 0;

            string linkText = link.InnerHtml;

            string[] splits = linkText.Split(' ');
            foreach (string attribute in splits)
            {
                if (attribute.StartsWith("id="))
                {
                    stringId = attribute;
                    break;
                }
            }

            if (!String.IsNullOrEmpty(stringId))
                stringIdNumber = stringId.Split('=')[1];

            if (!String.IsNullOrEmpty(stringIdNumber))
                idEmployee = System.Convert.ToInt32(stringIdNumber);

            //Ara obtenim l'id del projecte actiu
            if (idEmployee != 0)
            {
                UltraTreeNode parentNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

                String nodeCode = parentNode.Key.ToString().Split('|')[1]; ;
                String nodeTag = parentNode.Tag.ToString().Split('|')[0];

                int proyID = System.Convert.ToInt32(nodeTag);


                // Keyed by project and employee like the work-time variant, with a different
                // prefix so the two per-employee reports never match each other's tabs.
                string reportFormID = "ActionsByProjectByEmployee-" + proyID + "-" + idEmployee;
                bool bOpen = false;
                application.MDIMain mdiParent = (application.MDIMain)this.ParentForm;

                foreach (Form childForm in this.ParentForm.MdiChildren)
                {
                    if (childForm.Tag.ToString() == reportFormID)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = mdiParent.ultraTabbedMdiManager1.TabFromForm(childForm);
                        mdiTab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                        
                        childForm.Activate();
                        bOpen = true;
                        break;
                    }
                }

                if (bOpen == false)
                {
                    if (mdiParent.MaxTabsOpenedReached())
                        return;


                    application.reports.ReportsForm reportForm = new application.reports.ReportsForm(application.reports.ReportsForm.ReportType.ActionsByProjectByEmployee, proyID, idEmployee);
                    reportForm.Tag = reportFormID;
                    reportForm.MdiParent = this.ParentForm;
                    reportForm.Show();
                }

            }

        }
    }
}
