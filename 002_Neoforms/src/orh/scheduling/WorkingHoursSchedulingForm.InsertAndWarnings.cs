/*
 * Builds the text and runs the checks for adding one individual working-hours slot for an employee
 * on a given day. InsertNewEmployeeScheduling first refuses the slot if the Monday-to-Sunday week
 * holding that day is closed, if the start is after the end, or if the employee cannot be loaded.
 * It then asks the schedule DAO for warnings and inserts only when none come back. SetWarnings
 * turns a warnings table into a numbered message, using FormatShifts to render shift times. Each
 * DAO call runs inside its own short-lived NHSession block.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        /// <summary>
        /// Format the shifts as a string
        /// </summary>
        private string FormatShifts(DateTime? shift1begin, DateTime? shift1end, DateTime? shift2begin, DateTime? shift2end)
        {
            Log.Write("WorkingHoursSchedulingForm.FormatShifts()", Log.DEBUG);

            // The result stays empty unless both ends of the first shift are given, so a missing
            // first shift hides any second shift too.
            string formatedShifts = "";
            if (shift1begin != null && shift1end != null)
            {
                // Whole hours print without minutes, e.g. 8:00 to 14:00 gives "8 - 14h." while
                // 8:30 to 14:15 gives "8:30 - 14:15h. ".
                formatedShifts += shift1begin.Value.Hour.ToString();
                if (shift1begin.Value.Minute == 0)
                {
                    formatedShifts += " - ";
                }
                else
                {
                    formatedShifts += ":" + shift1begin.Value.Minute.ToString() + " - ";
                }

                formatedShifts += shift1end.Value.Hour.ToString();
                if (shift1end.Value.Minute == 0)
                {
                    formatedShifts += "h.";
                }
                else
                {
                    formatedShifts += ":" + shift1end.Value.Minute.ToString() + "h. ";
                }

                // The second shift is appended only when it has both ends, is not zero-length, and
                // shares neither its begin with the first shift's begin nor its end with the first
                // shift's end. When a caller passes the same range twice, only one shift is
                // printed.
                if (shift2begin != null && shift2end != null && shift2begin != shift2end && shift1begin != shift2begin && shift1end != shift2end)
                {
                    formatedShifts += "; " + shift2begin.Value.Hour.ToString();
                    if (shift2begin.Value.Minute == 0)
                    {
                        formatedShifts += " - ";
                    }
                    else
                    {
                        formatedShifts += ":" + shift2begin.Value.Minute.ToString() + " - ";
                    }

                    formatedShifts += shift2end.Value.Hour.ToString();
                    if (shift2end.Value.Minute == 0)
                    {
                        formatedShifts += "h.";
                    }
                    else
                    {
                        formatedShifts += ":" + shift2end.Value.Minute.ToString() + "h. ";
                    }
                }
            }

            // Separate shifts are joined by "; ", for example "8 - 14h.; 16 - 20h.".
            return formatedShifts;
        }

        /// <summary>
        /// Returns true only when the DAO reports that the slot was stored. Every refusal returns
        /// false: a closed week, from later than to, an unknown employee, or any warning rows. Only
        /// the closed-week case tells the user and touches the progress bar here.
        /// </summary>
        private bool InsertNewEmployeeScheduling(int empID, int workingCalendarID, DateTime day, DateTime from, DateTime to)
        {
            Log.Write("WorkingHoursSchedulingForm.InsertNewEmployeeScheduling()", Log.DEBUG);

            DateTime startWeek = new DateTime();
            DateTime endWeek = new DateTime();
            // Finds the Monday and Sunday of the week holding the day, e.g. a Wednesday the 10th
            // gives Monday the 8th to Sunday the 14th. The time part of day is carried into both
            // bounds.
            switch (day.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    startWeek = day;
                    endWeek = day.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    startWeek = day.AddDays(-1);
                    endWeek = day.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    startWeek = day.AddDays(-2);
                    endWeek = day.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    startWeek = day.AddDays(-3);
                    endWeek = day.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    startWeek = day.AddDays(-4);
                    endWeek = day.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    startWeek = day.AddDays(-5);
                    endWeek = day.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    startWeek = day.AddDays(-6);
                    endWeek = day;
                    break;
            }

            bool closedScheduling;
            // Closure is checked against the working calendar for the whole week, not just the
            // single day.
            using(new NHSession())
            {   
                Orh_Sch_EmployeeScheduleRequestDao requestDao = new Orh_Sch_EmployeeScheduleRequestDao();
                closedScheduling = requestDao.IsClosedSchedulingByDates(workingCalendarID, startWeek, endWeek);
            }  

            // The progress bar is reset to 1 before leaving, so the caller's progress display does
            // not stay in the middle.
            if (closedScheduling)
            {
                //Inform about scheduling closed
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                Program.SetProgressBarValue(1);
                return false;
            }

            // The order check compares the full DateTime values, date included, before they are
            // reduced to times of day.
            if (from > to)
            {                
                return false;
            }

            //Load employee object
            Orh_Emp_Employee employee;
            // The employee is loaded only to confirm it exists; the object is not used after the
            // null check.
            using (new NHSession())
            {
                employee = (new Orh_Emp_EmployeeDao()).Load(empID);
            }      

            if (employee == null)             
                return false;

            //Check Warnings
          
            DataTable dtWarnings;
            // The times are moved onto 1 January 1900 with seconds dropped. The warning check and
            // the insert then compare times of day only, e.g. 2024-05-03 08:30:45 becomes
            // 1900-01-01 08:30:00.
            DateTime from2 = new DateTime(1900, 1, 1, from.Hour, from.Minute, 0);
            DateTime to2 = new DateTime(1900, 1, 1, to.Hour, to.Minute, 0);
            using (new NHSession())
            {
                // The same normalized range, day, calendar and employee are used below for the
                // insert, so what gets added matches what was checked.
                dtWarnings = (new Orh_Sch_EmployeeScheduleRequestDao()).CheckWarningsAddingEmployeeIndividualSchedule(workingCalendarID, day, from2, to2, empID);
            }

            bool updated = false;
            bool addIndividualSchedule = false;
            // A null table is treated like an empty one, so the slot is added when the DAO returns
            // no warnings at all.
            if (dtWarnings != null && dtWarnings.Rows != null)
            {
                // With several warnings the user sees them in a modal list. With one warning it is
                // shown as a message box. In both cases nothing is inserted, and updated stays
                // false.
                if (dtWarnings.Rows.Count > 1)
                {
                    // The single range is passed as both desired shifts.
                    WarningsForm warningsForm = new WarningsForm(dtWarnings, from2, to2, from2, to2, true);
                    warningsForm.ShowDialog();
                }
                else if (dtWarnings.Rows.Count == 1)
                {
                    // The requested range is passed twice, so FormatShifts prints it as a single
                    // shift in the message.
                    string strWarnings = SetWarnings(dtWarnings, from2, to2, from2, to2);

                    NeoMessage.ShowInfo("", strWarnings);
                }
                else
                {
                    addIndividualSchedule = true;
                }
            }
            else
            {
                addIndividualSchedule = true;
            }

            if (addIndividualSchedule)
            {
                // The add call runs the DAO's own warning-aware insert; its boolean result becomes
                // the method's return value.
                using (new NHSession())
                {
                    updated = (new Orh_Sch_EmployeeScheduleRequestDao()).AddEmployeeIndividualScheduleCheckingWarnings(workingCalendarID, day, from2, to2, empID);
                }
            }

            return updated;
        }

        /// <summary>
        /// Builds one string with one numbered line per warning row. Each line starts with "\r\n",
        /// so a non-empty result begins with a line break. Message templates are picked by the
        /// row's CodeID and their $...$ placeholders are filled from the row. The result is an
        /// empty string when the table is null or has no rows.
        /// </summary>
        private string SetWarnings(DataTable warningsTable, DateTime desiredBegin1, DateTime desiredEnd1,
            DateTime desiredBegin2, DateTime desiredEnd2)
        {
            Log.Write("WorkingHoursSchedulingForm.SetWarnings()", Log.DEBUG);

            string strWarnings = "";
            // The desired shifts are rendered once and reused for every row that needs them.
            string desiredShifts = FormatShifts(desiredBegin1, desiredEnd1, desiredBegin2, desiredEnd2);
            if (warningsTable != null && warningsTable.Rows != null && warningsTable.Rows.Count > 0)
            {
                string warningDate;
                DateTime? warningShift1Begin;
                DateTime? warningShift1End;
                DateTime? warningShift2Begin;
                DateTime? warningShift2End;
                int warningEmpID;
                int count = 0;
                string warningCenterName = "";

                // Rows whose CodeID is null or empty are skipped entirely and do not advance the
                // numbering.
                foreach (DataRow row in warningsTable.Rows)
                {
                    if (row["CodeID"] != null && !string.IsNullOrEmpty(row["CodeID"].ToString()))
                    {
                        // A database NULL in a DataRow cell is DBNull.Value, whose ToString() is
                        // empty. The IsNullOrEmpty checks below therefore catch NULL columns and
                        // map them to null, 0 or "".
                        if (row["WarningDate"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningDate"].ToString()))
                            {
                                // Only the text before the first space of the cell's string form
                                // is kept, which drops the time part of a date such as "03/05/2024
                                // 0:00:00".
                                warningDate = row["WarningDate"].ToString().Split(' ')[0];
                            }
                            else
                            {
                                warningDate = "";
                            }
                        }
                        else
                        {
                            warningDate = "";
                        }
                        // The shift columns are cast straight to DateTime when not empty, so they
                        // must hold DateTime values.
                        if (row["WarningShift1Begin"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningShift1Begin"].ToString()))
                            {
                                warningShift1Begin = (DateTime)row["WarningShift1Begin"];
                            }
                            else
                            {
                                warningShift1Begin = null;
                            }
                        }
                        else
                        {
                            warningShift1Begin = null;
                        }
                        if (row["WarningShift1End"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningShift1End"].ToString()))
                            {
                                warningShift1End = (DateTime)row["WarningShift1End"];
                            }
                            else
                            {
                                warningShift1End = null;
                            }
                        }
                        else
                        {
                            warningShift1End = null;
                        }
                        if (row["WarningShift2Begin"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningShift2Begin"].ToString()))
                            {
                                warningShift2Begin = (DateTime)row["WarningShift2Begin"];
                            }
                            else
                            {
                                warningShift2Begin = null;
                            }
                        }
                        else
                        {
                            warningShift2Begin = null;
                        }
                        if (row["WarningShift2End"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningShift2End"].ToString()))
                            {
                                warningShift2End = (DateTime)row["WarningShift2End"];
                            }
                            else
                            {
                                warningShift2End = null;
                            }
                        }
                        else
                        {
                            warningShift2End = null;
                        }
                        // A missing employee id becomes 0, which is then passed to the employee
                        // lookup in the codes that need a name.
                        if (row["WarningEmpID"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningEmpID"].ToString()))
                            {
                                warningEmpID = Convert.ToInt32(row["WarningEmpID"].ToString());
                            }
                            else
                            {
                                warningEmpID = 0;
                            }
                        }
                        else
                        {
                            warningEmpID = 0;
                        }
                        // The center name decides between the two code 3 messages further down.
                        if (row["WarningWorkCenterName"] != null)
                        {
                            if (!string.IsNullOrEmpty(row["WarningWorkCenterName"].ToString()))
                            {
                                warningCenterName = row["WarningWorkCenterName"].ToString();
                            }
                            else
                            {
                                warningCenterName = "";

                            }
                        }
                        else
                        {
                            warningCenterName = "";
                        }

                        // The number is taken by every row with a CodeID, including a code 15 row
                        // whose employee is not found and so adds no line. The next line's number
                        // then skips one.
                        count = count + 1;
                        // The row's own shifts are formatted for every row, though only code 0
                        // places them in its message.
                        string centerShifts = FormatShifts(warningShift1Begin, warningShift1End, warningShift2Begin, warningShift2End);                        
                        string strSpecificWarning = "";
                        // CodeID is read through its string form and converted to an int, so it
                        // must hold a whole number.
                        switch (Convert.ToInt32(row["CodeID"].ToString()))
                        {
                            // Code 0 is the only message that shows both the requested shifts and
                            // the existing ones.
                            case 0://Employee schedule overlapping a vacation
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage0;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strSpecificWarning = strSpecificWarning.Replace("$desiredShifts$",desiredShifts);
                                strSpecificWarning = strSpecificWarning.Replace("$centerShifts$", centerShifts);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 1://WARNING_CODE_EMPLOYEE_SCHEDULE_ALREADY_EXISTS_FOR_THAT_DAY_AND_SHIFTS
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage1;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 2://WARNING_CODE_HAS_CRONOS_TIMEREGISTERS_IN_THE_ADDED_DAY
                                // Codes 2, 3 and 8 look up the employee named in the row, not the
                                // one being scheduled. If that lookup fails, the line is still
                                // appended with an empty text after its number.
                                Orh_Emp_Employee cEmployee1;
                                using (new NHSession())
                                {
                                    cEmployee1 = (new Orh_Emp_EmployeeDao()).Load(warningEmpID);
                                }
                                if (cEmployee1 != null)
                                {
                                    strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage2;
                                    strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                    strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee1.Name + " " + cEmployee1.Surname);
                                }
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 3://WARNING_CODE_EMPLOYEE_HAS_ALREADY_AN_SCHEDULE_FOR_THAT_DAY
                                Orh_Emp_Employee cEmployee;
                                using (new NHSession())
                                {
                                    cEmployee = (new Orh_Emp_EmployeeDao()).Load(warningEmpID);
                                }
                                if (cEmployee != null)
                                {
                                    // With a center name, the longer message also shows the center
                                    // and the first shift's hours, so WarningShift1Begin and
                                    // WarningShift1End must be present for such rows.
                                    if (!string.IsNullOrEmpty(warningCenterName))
                                    {
                                        strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage3bis;
                                        strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                        strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee.Name + " " + cEmployee.Surname);
                                        strSpecificWarning = strSpecificWarning.Replace("$CENTERNAME$", warningCenterName);
                                        // The hours use the current culture's short time format,
                                        // e.g. "08:00 - 14:00".
                                        strSpecificWarning = strSpecificWarning.Replace("$HOURS$", warningShift1Begin.Value.ToShortTimeString() + " - " + warningShift1End.Value.ToShortTimeString());
                                    }
                                    else
                                    {
                                        strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage3;
                                        strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                        strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee.Name + " " + cEmployee.Surname);
                                    }
                                }
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 4://Employee vacation incompatible with the schedule time
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage4;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 5: //WARNING_CODE_NATIONAL_HOLIDAY
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage5;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                            case 6: //WARNING_CODE_REGIONAL_HOLIDAY
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage6;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;                            
                            case 7: //WARNING_CODE_LOCAL_HOLIDAY
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage7;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;                            
                            case 8://WARNING_CODE_EMPLOYEE_ASSIGNED_TO_ANOTHER_CONTROL_CENTER
                                Orh_Emp_Employee cEmployee8;
                                using (new NHSession())
                                {
                                    cEmployee8 = (new Orh_Emp_EmployeeDao()).Load(warningEmpID);
                                }
                                if (cEmployee8 != null)
                                {
                                    strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage8;
                                    strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                    strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee8.Name + " " + cEmployee8.Surname);
                                }
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;                          
                            case 9: //WARNING_CODE_ANTICIPATED_FINANCING_IS_CERO
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage9;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;                           
                            // Code 15 also names the row's employee, but unlike codes 2, 3 and 8
                            // it appends its line only when the employee is found.
                            case 15:
                                Orh_Emp_Employee cEmployee15;
                                using (new NHSession())
                                {
                                    cEmployee15 = (new Orh_Emp_EmployeeDao()).Load(warningEmpID);
                                }
                                if (cEmployee15 != null)
                                {
                                    // When the first shift starts and ends at 00:00, the shorter
                                    // message without times is used. Otherwise both times are
                                    // filled in. Either branch needs WarningShift1Begin and
                                    // WarningShift1End to be set.
                                    if (warningShift1Begin.Value.ToShortTimeString() == warningShift1End.Value.ToShortTimeString() && warningShift1Begin.Value.Hour == 0 && warningShift1Begin.Value.Minute == 0)
                                    {
                                        strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage15bis;
                                        strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                        strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee15.Name + " " + cEmployee15.Surname);
                                    }
                                    else
                                    {
                                        strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage15;
                                        strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                        strSpecificWarning = strSpecificWarning.Replace("$empName$", cEmployee15.Name + " " + cEmployee15.Surname);
                                        strSpecificWarning = strSpecificWarning.Replace("$begin$", warningShift1Begin.Value.ToShortTimeString());
                                        strSpecificWarning = strSpecificWarning.Replace("$end$", warningShift1End.Value.ToShortTimeString());
                                    }
                                    strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                }
                                break;
                            // Any code not listed above, such as 10 to 14 or anything from 16 up,
                            // gets the generic message with only the date filled in.
                            default:
                                strSpecificWarning = WorkingHoursSchedulingForm_msg_warningMessage10;
                                strSpecificWarning = strSpecificWarning.Replace("$date$", warningDate);
                                strWarnings = strWarnings + "\r\n" + count.ToString() + ")  " + strSpecificWarning;
                                break;
                        }
                    }
                }
            }
            // The text is returned without the leading line break removed, so callers receive it
            // exactly as built.
            return strWarnings;
        }       
    }
}
