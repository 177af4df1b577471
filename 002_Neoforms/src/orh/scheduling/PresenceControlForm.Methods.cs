using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm
    {
        /// <summary>
        /// Loads the selected work centre, its parent and its calendar links, paints the calendar
        /// and reloads the list. A work centre ID of 0 means all centres.
        /// </summary>
        private void RefreshData()
        {
            Log.Write("PresenceControlForm.RefreshData()");
            Program.SetProgressBarValue(1);

            if (((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).ValueList != null)
            {
                int iIdWorkCenter = 0;
                if (!string.IsNullOrEmpty(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value.ToString()))
                {
                    iIdWorkCenter = Convert.ToInt32(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbWorkCenter"]).Value);
                }
                if (iIdWorkCenter != 0)
                {
                    using (new NHSession())
                    {
                        _workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(iIdWorkCenter);

                        // The centre's parent, when it has one, is the one whose employees can be added.
                        DataTable dtWorkCenter = _workCentersTable.Copy();
                        dtWorkCenter.DefaultView.RowFilter = "CenterID = " + iIdWorkCenter;
                        dtWorkCenter = dtWorkCenter.DefaultView.ToTable();
                        if (dtWorkCenter.Rows.Count == 1 && !string.IsNullOrEmpty(dtWorkCenter.Rows[0]["ParentCenterID"].ToString()))
                        {
                            _parentWorkCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(Convert.ToInt32(dtWorkCenter.Rows[0]["ParentCenterID"].ToString()));
                        }
                        else
                        {
                            _parentWorkCenter = null;
                        }

                        var parametros = new Dictionary<string, object> { { "ID.WorkCenterID", _workCenter.ID } };
                        _rCalendarCenterList = new R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(parametros);
                    }

                    if (_rCalendarCenterList.Count == 0)
                    {
                        NeoMessage.ShowInfo("", PresenceControlForm_str_strNoCalendarForWorkCenter);
                        _workingCalendar = null;
                        ultraCalendarLook1.ResetDaysOfYearLook();
                    }
                    else
                    {
                        ReloadCalendar();
                    }
                }

                RefreshList();
            }

            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Adds to the presence control of the selected calendar the employees chosen in the tree,
        /// for every day of begin..end up to today that has no reality for them yet.
        /// </summary>
        private void AddEmployeeByDates(DateTime begin, DateTime end)
        {
            Log.Write("PresenceControlForm.AddEmployeeByDates()", Log.DEBUG);

            if (_workingCalendar == null)
            {
                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorNoDefinedCalendar);
                return;
            }
            // Realities are entered for past days only, as in the planning row's apply action.
            if (DateTime.Today < begin.Date)
            {
                NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorTooLateDateToAddEmps);
                return;
            }

            Neo.forms.orh.tree.TreeDialog treeDialog = new Neo.forms.orh.tree.TreeDialog(
                Neo.forms.orh.tree.TreeDialog.Type.AllEmployeesByDates, (_parentWorkCenter == null ? _workCenter.ID : _parentWorkCenter.ID), begin, end);
            treeDialog.ShowDialog();

            if (treeDialog._canceled || treeDialog._selectedFromAllEmployeesInOutInfo == null || treeDialog._selectedFromAllEmployeesInOutInfo.Count == 0)
            {
                return;
            }

            // One "empId-date" entry per employee and day, as the planning form sends them.
            string empsToInsert = "";
            using (new NHSession())
            {
                for (DateTime actualDate = begin.Date; actualDate <= end.Date && actualDate <= DateTime.Today; actualDate = actualDate.AddDays(1))
                {
                    foreach (string[] selectedInOutInfo in treeDialog._selectedFromAllEmployeesInOutInfo)
                    {
                        if (string.IsNullOrEmpty(selectedInOutInfo[1]))
                        {
                            continue;
                        }
                        int intId = Convert.ToInt32(selectedInOutInfo[1]);
                        List<Orh_Sch_EmployeeScheduleReality> realities = new Orh_Sch_EmployeeScheduleRealityDao().
                            ListByEmployeeByDateRangeByWorkingCalendar(intId, actualDate, actualDate, _workingCalendar.ID);
                        if (realities == null || realities.Count == 0)
                        {
                            empsToInsert += intId + "-" + actualDate.ToShortDateString() + ",";
                        }
                    }
                }
            }

            if (empsToInsert.Length > 0)
            {
                empsToInsert = empsToInsert.Remove(empsToInsert.Length - 1);
                if (!InsertNotPlannifiedEmployees(empsToInsert, _workingCalendar.ID))
                {
                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorCreatingReality);
                }
            }

            RefreshList();
        }

        /// <summary>
        /// Deletes, after the user confirms, the employee's realities of the day in the calendar.
        /// </summary>
        private void DeleteEmpRealityFromGrid(int empID, DateTime date, string name, int calendarID)
        {
            Log.Write("PresenceControlForm.DeleteEmpRealityFromGrid()", Log.DEBUG);

            string message = PresenceControlForm_str_strQuestionDeleteFromGrid;
            message = message.Replace("$NAME$", name);
            message = message.Replace("$DAY$", date.ToShortDateString());
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                List<int> listIds = new List<int>();
                listIds.Add(empID);
                bool result;
                using (new NHSession())
                {
                    // Begin and end are both the day, with every weekday flag set.
                    result = new Orh_Sch_EmployeeScheduleRealityDao().DeleteEmployeeRealityMassiveWithEmpList(calendarID, date, date,
                        true, true, true, true, true, true, true, listIds);
                }

                if (result)
                {
                    RefreshList();
                    NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulChange);
                }
                else
                {
                    NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorDeletingReality);
                }
            }
        }

        /// <summary>
        /// Loads the job colours of the employees (a comma-separated ID list) for begin..end and
        /// appends them to _colorsTable.
        /// </summary>
        private void AddToColorsTable(DateTime begin, DateTime end, string empsToAdd)
        {
            // A stored procedure call: no session of its own, which would close the one its
            // callers are reading their entities in.
            DataTable empJobTable = new R_Employee_JobDao().ListEmployeeJobsAndColorsByDatesByEmpList(begin, end, empsToAdd);
            if (empJobTable != null)
            {
                foreach (DataRow dataRow in empJobTable.Rows)
                {
                    _colorsTable.ImportRow(dataRow);
                }
            }
        }

        /// <summary>
        /// Marks in red the hours of a reality row that differ from the planning row of the same
        /// employee, day and calendar.
        /// </summary>
        private void FindDifferencesInReality(UltraGridRow realityRow)
        {
            if (realityRow == null || realityRow.Cells == null || realityRow.Cells["TypeOfRowColumn"].Value.ToString() != PresenceControlForm_str_strReality)
            {
                return;
            }

            foreach (UltraGridRow r in neoUltraGrid1.Rows)
            {
                if (r.Cells["TypeOfRowColumn"].Value.ToString() == PresenceControlForm_str_strPlanning &&
                    r.Cells["DateColumn"].Value.ToString() == realityRow.Cells["DateColumn"].Value.ToString() &&
                    r.Cells["EmpIDColumn"].Value.ToString() == realityRow.Cells["EmpIDColumn"].Value.ToString() &&
                    r.Cells["CalendarIDColumn"].Value.ToString() == realityRow.Cells["CalendarIDColumn"].Value.ToString())
                {
                    for (int i = 0; i <= 23; i++)
                    {
                        string hour = i + "h";
                        double planned = string.IsNullOrEmpty(r.Cells[hour].Value.ToString()) ? 0 : Convert.ToDouble(r.Cells[hour].Value);
                        double real = string.IsNullOrEmpty(realityRow.Cells[hour].Value.ToString()) ? 0 : Convert.ToDouble(realityRow.Cells[hour].Value);
                        realityRow.Cells[hour].Appearance.ForeColor = (planned != real) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Row of the table where the employee appears on the date in the calendar, or -1.
        /// </summary>
        private int SearchInTable(DataTable table, int empID, DateTime date, int calendarID)
        {
            DateTime checkedDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow nr = table.Rows[i];
                if ((nr["EmpIDColumn"].ToString() == empID.ToString()) && (Convert.ToDateTime(nr["DateColumn"].ToString()) == checkedDate)
                    && (nr["CalendarIDColumn"].ToString() == calendarID.ToString()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Row of the table where the employee appears on the date, or -1.
        /// </summary>
        private int SearchInTable(DataTable table, int empID, DateTime date)
        {
            DateTime checkedDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow nr = table.Rows[i];
                if ((nr["EmpIDColumn"].ToString() == empID.ToString()) && (Convert.ToDateTime(nr["DateColumn"].ToString()) == checkedDate))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Lays out the bound grid: the key columns are hidden, the hour columns centred, the
        /// button columns drawn as buttons, and the rows expanded when _expandAll is set.
        /// </summary>
        private void FormatList()
        {
            Log.Write("PresenceControlForm.FormatList()", Log.DEBUG);

            if (neoUltraGrid1.DataSource == null || neoUltraGrid1.Grid.DisplayLayout.Bands.Count == 0)
            {
                return;
            }

            neoUltraGrid1.ResetHiddenColumns();
            // The columns hidden here are what RefreshList tells apart from the user's own choices.
            _tableView_HiddenColumnsByCenterScheduleList = new List<string>(new string[] { "RequestIDColumn", "CalendarIDColumn", "EmpIDColumn", "ColorColumn", "TypeOfRowColumn", "EmployeeTypeColumn", "TypeOfAbsenceColumn", "ExtraHoursPayedID", "WorkCenterIDColumn", "WorkingCalendarIDColumn" });
            neoUltraGrid1.SetHiddenColumns(_tableView_HiddenColumnsByCenterScheduleList.ToArray(), true);
            neoUltraGrid1.SetHiddenColumns(_tableView_HiddenColumnsByUserList.ToArray(), true);
            neoUltraGrid1.SetHiddenColumns(_tableView_VisibleColumnsByUserList.ToArray(), false);

            string[] hourColumns = new string[24];
            for (int i = 0; i <= 23; i++)
            {
                hourColumns[i] = i + "h";
            }
            neoUltraGrid1.SetColumnsHAlign(hourColumns, Infragistics.Win.HAlign.Center);

            foreach (string buttonColumn in new string[] { "btnCell", "btnDeleteColumn", "btnPayColumn" })
            {
                if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns.Exists(buttonColumn))
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[buttonColumn].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[buttonColumn].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                }
            }

            if (_expandAll)
            {
                neoUltraGrid1.Grid.Rows.ExpandAll(true);
            }
        }
    }
}
